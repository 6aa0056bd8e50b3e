#!/bin/sh
# Stand-in for the system's help viewer, a host program. Mono's Help.ShowHelp starts the program
# named by MONO_HELP_VIEWER with "helpfile" or "helpfile::/topic". No help file ships with the
# sources, so this only reports which file and topic it was asked to open: on stdout and in the
# file named by HELPVIEWER_LOG (default: helpviewer.log in the current folder).
arg="$1"
file="${arg%%::*}"
topic=""
case "$arg" in *::*) topic="${arg#*::/}" ;; esac
echo "Hilfe: $file Thema: ${topic:-Inhalt}" | tee -a "${HELPVIEWER_LOG:-helpviewer.log}"
