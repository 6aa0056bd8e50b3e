using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FenbeFen;

namespace Evdania.Tests
{
  /// <summary>
  /// Starts the wizard as Program.Main does, on the licence folder that the product's stand-in
  /// installation (stubs/install-licence.sh) creates.
  /// </summary>
  static class Assistent
  {
    public const string Lizenzpfad = "/usr/share/Evdania/Demoprogramm/1.0/";
    public const string Lizenzdatei = Lizenzpfad + "Demoprogramm.lic";
    public static List<string> StartMeldungen;

    public static void Installieren()
    {
      if (Directory.Exists(Lizenzpfad))
        Directory.Delete(Lizenzpfad, true);
      Directory.CreateDirectory(Lizenzpfad);
      File.WriteAllText(Lizenzdatei, "Platzhalter");
      File.Copy(Lizenzdatei, Lizenzdatei + ".demo");
    }

    public static FrmMain Starten(bool installieren = true)
    {
      if (installieren)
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

    /// <summary>
    /// Chooses a way on the start page and goes to its first page.
    /// </summary>
    public static FrmMain Waehlen(string radioButton)
    {
      FrmMain form = Starten();
      ((RadioButton)form.pageStart.Controls[radioButton]).Checked = true;
      form.btnNext.PerformClick();
      return form;
    }

    /// <summary>
    /// Clicks Next and answers what it opens; returns the message texts.
    /// </summary>
    public static List<string> Weiter(FrmMain form, string antwort = "OK", string datei = null)
    {
      return Dialoge.Bedienen(() => form.btnNext.PerformClick(), antwort, f => Dialoge.DateiWaehlen(f, datei));
    }

    public static void Beenden(FrmMain form)
    {
      Program.retCode = 0;
      form.Close();
      form.Dispose();
    }
  }
}
