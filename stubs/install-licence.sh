#!/bin/sh
# Stand-in for the licensed product's installation (the host program that calls the wizard).
# It creates the licence folder CommonApplicationData/Evdania/<Programmbezeichnung>/<ProgrammVersion>/
# (/usr/share/Evdania/... under Mono) with a placeholder licence file, named by NameLizenzdatei,
# and the ".demo" copy that a reset starts from. The values come from the wizard's config file.
# Usage: stubs/install-licence.sh [path of FenbeFen.exe.config or App.config] [base folder]
cfg=${1:-$(dirname "$0")/../001_FenbeFen/src/App.config}
base=${2:-/usr/share}
val() { sed -n "/name=\"$1\"/{n;s/.*<value>\(.*\)<\/value>.*/\1/p;}" "$cfg"; }
dir="$base/Evdania/$(val Programmbezeichnung)/$(val ProgrammVersion)"
lic="$dir/$(val NameLizenzdatei)"
mkdir -p "$dir"
[ -f "$lic" ] || echo "Platzhalter der Lizenzdatei, angelegt von stubs/install-licence.sh; keine gültige Lizenz." > "$lic"
[ -f "$lic.demo" ] || cp "$lic" "$lic.demo"
echo "$dir"
