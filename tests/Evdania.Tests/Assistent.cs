using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FenbeFen;

namespace Evdania.Tests
{
  /// <summary>
  /// Starts the wizard as Program.Main does, on a licence folder that the product's stand-in
  /// installation (stubs/install-licence.sh) would create.
  /// </summary>
  static class Assistent
  {
    public static string Lizenzpfad = "/usr/share/Evdania/Demoprogramm/1.0/";
    public static string Lizenzdatei = Lizenzpfad + "Demoprogramm.lic";
    public static List<string> StartMeldungen;

    public static void Installieren()
    {
      if (Directory.Exists(Lizenzpfad))
        Directory.Delete(Lizenzpfad, true);
      Directory.CreateDirectory(Lizenzpfad);
      File.WriteAllText(Lizenzdatei, "Platzhalter");
      File.Copy(Lizenzdatei, Lizenzdatei + ".demo");
    }

    public static FrmMain Starten()
    {
      Installieren();
      Program.retCode = -1;
      Program.State = new CheckStatus();
      Program.Lizenz = new Lizenz();
      Program.Lizenz.SetKey("Invalid");
      FrmMain form = new FrmMain();
      StartMeldungen = Dialoge.Bedienen(() =>
      {
        form.Show();
        Application.DoEvents();
      });
      return form;
    }
  }
}
