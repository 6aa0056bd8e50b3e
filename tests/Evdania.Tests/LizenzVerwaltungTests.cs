/*
 * Tests for the other start choices. They cover using an existing licence file by local or network
 * path, resetting the licence from its .demo template, a refused activation key, and the licence
 * information tree with removal of a user. They also check the help button and the CheckStatus
 * methods that write, read and delete the liclocation pointer file. As in the other test classes,
 * Dispose reinstalls the fixture after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FenbeFen;
using Xunit;

namespace Evdania.Tests
{
  /// <summary>
  /// 001 (FenbeFen): licence file, reset, activation key, licence information and help.
  /// </summary>
  public class LizenzVerwaltungTests : IDisposable
  {
    public void Dispose()
    {
      Assistent.Installieren();
    }

    [Fact]
    public void LizenzdateiVerwenden()
    {
      FrmMain form = Assistent.Waehlen("rbVerwenden");
      PageLizenzVerwenden seite = form.pageLizenzVerwenden;
      TextBox txtDatei = (TextBox)seite.Controls["txtDatei"];
      // Next without a file is refused with a prompt.
      Assert.Equal(new[] { "Bitte wählen Sie die Lizenzdatei aus, die verwendet werden soll." }, Assistent.Weiter(form));
      string dir = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      string datei = Path.Combine(dir, "x.lic");
      txtDatei.Text = datei;
      // A missing file gets the same message as an empty one.
      Assert.Equal(new[] { "Die Datei \"" + datei + "\" existiert nicht oder ist leer." }, Assistent.Weiter(form));
      File.WriteAllText(datei, "Lizenz");
      txtDatei.Text = "";
      // The browse button opens a file dialog, DateiWaehlen picks datei there, and the path lands
      // in the text box.
      Dialoge.Bedienen(() => ((Button)seite.Controls["btnDatei"]).PerformClick(), behandeln: f => Dialoge.DateiWaehlen(f, datei));
      Assert.Equal(datei, txtDatei.Text);

      // The licence library refuses the file, and the page stays.
      Assert.Equal(new[] { "Die Lizenzdatei \"" + datei + "\" ist ungültig." }, Assistent.Weiter(form));
      Assert.Same(seite, form.currentPage);

      // Network: a local path is no network path.
      ((RadioButton)seite.Controls["rbNetzlizenz"]).Checked = true;
      Assert.Equal(new[] { "Der Pfad \"" + datei + "\" ist kein Netzwerkpfad." }, Assistent.Weiter(form));
      Assert.False(File.Exists(Assistent.Lizenzpfad + "liclocation"));

      // A UNC path (\\tmp\... is /tmp/... under Mono's MONO_IOMAP) becomes the licence location.
      string unc = "\\" + dir.Replace('/', '\\') + "\\x.lic";
      txtDatei.Text = unc;
      // A pending request is written first, to show that using a network licence file removes it.
      Program.State.WriteAnforderung();
      Assert.Empty(Assistent.Weiter(form));
      Assert.Same(form.pageEnde, form.currentPage);
      Assert.Equal(unc, File.ReadAllLines(Assistent.Lizenzpfad + "liclocation")[0]);
      Assert.False(File.Exists(Assistent.Lizenzpfad + "lizenzanforderung"));
      Directory.Delete(dir, true);
      Assistent.Beenden(form);
    }

    [Fact]
    public void ZuruecksetzenAusDerDemoKopie()
    {
      FrmMain form = Assistent.Waehlen("rbReset");
      // The reset page opens with the current reason, here the licence file that the library finds
      // invalid.
      Assert.Equal("Die Lizenzdatei \"" + Program.State.Lizenzdatei + "\" ist ungültig.", form.pageReset.Controls["txtMeldung"].Text);
      // The licence file is altered and a request written, so the reset must both restore the file
      // from its template and remove the request.
      File.WriteAllText(Assistent.Lizenzdatei, "verändert");
      Program.State.WriteAnforderung();
      Assert.Equal(new[] { "Soll die Lizenz wirklich zurückgesetzt werden?" }, Assistent.Weiter(form, "Yes"));
      Assert.Same(form.pageEnde, form.currentPage);
      Assert.Equal("Die Aktion \"Zurücksetzen\" wurde ausgeführt.", form.pageEnde.txtSummary.Text);
      Assert.Equal("Platzhalter", File.ReadAllText(Assistent.Lizenzdatei));
      Assert.False(File.Exists(Assistent.Lizenzpfad + "lizenzanforderung"));
      Assistent.Beenden(form);

      form = Assistent.Waehlen("rbReset");
      // Without the .demo template the reset shows an error as the last dialog and stays on its
      // page.
      File.Delete(Assistent.Lizenzdatei + ".demo");
      List<string> meldungen = Dialoge.Bedienen(() => form.btnNext.PerformClick(), "Yes");
      Assert.Equal("Die Vorlage der Lizenzdatei \"" + Program.State.Lizenzpfad + "Demoprogramm.lic.demo\" existiert nicht.", meldungen.Last());
      Assert.Same(form.pageReset, form.currentPage);
      Assistent.Beenden(form);
    }

    [Fact]
    public void AktivierungsschluesselWirdVonDerBibliothekAbgelehnt()
    {
      FrmMain form = Assistent.Waehlen("rbActivation");
      Assert.Equal("Aktivieren", form.btnNext.Text);
      TextBox txt = (TextBox)form.pageAktivierung.Controls["txtActivation"];
      string falsch = "Der Aktivierungsschlüssel besteht aus sechs Gruppen zu je fünf Zeichen (XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX).";
      // Five groups fail the format check before the library is asked. Six groups of five, even
      // with lowercase letters and an underscore, pass it and reach the library, which refuses the
      // key.
      txt.Text = "AB12C-DE34F-GH56I-JK78L-MN90P";
      Assert.Equal(new[] { falsch }, Assistent.Weiter(form));
      txt.Text = "ab12c-DE34F-GH56I-JK78L-MN90P-QR_2S";
      Assert.Equal(new[] { "Der Aktivierungsschlüssel ist ungültig." }, Assistent.Weiter(form));
      Assert.Same(form.pageAktivierung, form.currentPage);
      form.btnPrevious.PerformClick();
      // Leaving the activation page restores the normal Next text.
      Assert.Equal("&Weiter >", form.btnNext.Text);
      Assistent.Beenden(form);
    }

    [Fact]
    public void LizenzinformationUndEntfernenJeEbene()
    {
      FrmMain form = Assistent.Waehlen("rbInformation");
      TreeView baum = form.pageLizenzinformation.treeview;
      // The tree has three top nodes. With the refused licence the holder entries carry no values
      // and no modules are listed.
      Assert.Equal(new[] { "Lizenznehmer", "Module", "Systemdaten" }, baum.Nodes.Cast<TreeNode>().Select(n => n.Text));
      Assert.Equal(new[] { "Hersteller: ", "Programm: ", "Kunde: " }, baum.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
      Assert.Empty(baum.Nodes[1].Nodes);
      // GetInstallationCode(0) must give the same code as the Code0 line in the tree.
      string code = Program.Lizenz.GetInstallationCode(0);
      Assert.Equal(new[] { "Installationscode (Code0): " + code, "Lizenzdatei: " + Program.State.Lizenzdatei, "ID der Lizenzdatei: 0", "Version der Lizenzdatei: 0" },
        baum.Nodes[2].Nodes.Cast<TreeNode>().Take(4).Select(n => n.Text));
      Assert.True(form.btnRemove.Visible);
      Assert.False(form.btnRemove.Enabled);

      // Only a user, a node of level 2, can be removed.
      TreeNode modul = baum.Nodes[1].Nodes.Add("Modul");
      TreeNode benutzer = modul.Nodes.Add("anna");
      benutzer.Tag = "M1";
      baum.SelectedNode = benutzer;
      Assert.True(form.btnRemove.Enabled);
      baum.SelectedNode = modul;
      Assert.False(form.btnRemove.Enabled);

      baum.SelectedNode = benutzer;
      // Confirming the removal calls the library, which refuses the licence file, so the user node
      // stays in its module.
      List<string> meldungen = Dialoge.Bedienen(() => form.btnRemove.PerformClick(), "Yes");
      Assert.Equal(new[] { "Soll der Benutzer \"anna\" aus der Lizenz entfernt werden?", "Die Lizenzdatei \"" + Program.State.Lizenzdatei + "\" ist für diesen Schlüssel nicht gültig." }, meldungen);
      Assert.Same(modul, benutzer.Parent);

      form.btnPrevious.PerformClick();
      Assert.Same(form.pageStart, form.currentPage);
      Assert.False(form.btnRemove.Visible);
      form.btnNext.PerformClick();
      // From the information page Next becomes Schließen and closes the wizard with return code 0.
      Assert.Equal("Schließen", form.btnNext.Text);
      form.btnNext.PerformClick();
      Assert.Equal(0, Program.retCode);
      Assert.True(form.IsDisposed || !form.Visible);
    }

    [Fact]
    public void HilfeOeffnetDieSeiteImHilfeprogramm()
    {
      string log = Path.GetTempFileName();
      File.Delete(log);
      // MONO_HELP_VIEWER names the script that is started as help viewer, and HELPVIEWER_LOG names
      // the file the test reads afterwards.
      Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/helpviewer.sh")));
      Environment.SetEnvironmentVariable("HELPVIEWER_LOG", log);
      FrmMain form = Assistent.Waehlen("rbActivation");
      ((Button)Dialoge.Alle(form).First(c => c.Name == "btnHelp")).PerformClick();
      // The viewer runs in its own process, so the test waits up to five seconds for the log and
      // then 200 ms more for it to be complete.
      for (int i = 0; i < 50 && !File.Exists(log); i++)
        Thread.Sleep(100);
      Thread.Sleep(200);
      // The activation page asks for topic 1030 in the help file.
      Assert.Equal(new[] { "Hilfe: file:Lizenzassistent.chm Thema: 1030" }, File.ReadAllLines(log));
      File.Delete(log);
      Assistent.Beenden(form);
    }

    [Fact]
    public void LicLocationSchreibenUndLoeschen()
    {
      string dir = Path.Combine(Path.GetTempPath(), "loc-" + Guid.NewGuid().ToString("N")) + "/";
      Directory.CreateDirectory(dir);
      CheckStatus st = new CheckStatus { Lizenzpfad = dir, NameLizenzdatei = "x.lic" };
      // Program.State is set to st as well, so the state in use points at this test folder.
      Program.State = st;
      // The shared file by its UNC path, as PageCodeFestlegen writes it (MONO_IOMAP maps it to dir).
      string netz = "\\" + dir.Replace('/', '\\');
      string lokal = dir + "x.lic", geteilt = netz + "geteilt.lic";
      File.WriteAllText(lokal, "lokal");

      // The local file becomes the template once and seeds a missing shared file; .old backs it up.
      Assert.Equal("", st.WriteLicLocation(geteilt, true));
      Assert.Equal(CheckStatus.EStatus.NetzLizenzAngefordert, st.Status);
      Assert.Equal(geteilt, File.ReadAllLines(dir + "liclocation")[0]);
      Assert.Equal(netz, st.ReadNetzwerkDirectory() + "\\");
      Assert.Equal("lokal", File.ReadAllText(geteilt));
      File.WriteAllText(lokal, "neu");
      File.WriteAllText(geteilt, "geteilt");
      // On a second write the existing template and the shared file stay unchanged, and the
      // current local file is backed up to .old.
      Assert.Equal("", st.WriteLicLocation(geteilt, false));
      Assert.Equal("lokal", File.ReadAllText(lokal + ".demo"));
      Assert.Equal("geteilt", File.ReadAllText(geteilt));
      Assert.Equal("neu", File.ReadAllText(lokal + ".old"));

      // Reset overwrites the licence file in use from the template.
      Assert.Equal("", st.ResetLizenzdatei());
      Assert.Equal("lokal", File.ReadAllText(geteilt));

      // Deleting the pointer falls back to the local file, recreated from the template.
      File.Delete(lokal);
      // Deleting the pointer sends the state back to the local file and recreates that file from
      // the template.
      Assert.Equal("", st.DeleteLicLocation());
      Assert.False(File.Exists(dir + "liclocation"));
      Assert.Equal("", st.ReadNetzwerkDirectory());
      Assert.Equal(lokal, st.Lizenzdatei);
      Assert.Equal("lokal", File.ReadAllText(lokal));

      // Without the template: each reports it, and a new pointer is removed again.
      File.Delete(lokal);
      File.Delete(lokal + ".demo");
      string fehlt = "Die Vorlage der Lizenzdatei \"" + lokal + ".demo\" existiert nicht.";
      // Without the template every method returns the same message, and WriteLicLocation leaves no
      // pointer behind.
      Assert.Equal(fehlt, st.WriteLicLocation(geteilt, false));
      Assert.False(File.Exists(dir + "liclocation"));
      Assert.Equal(fehlt, st.DeleteLicLocation());
      Assert.Equal(fehlt, st.ResetLizenzdatei());
      // A pointer holding only a newline yields an empty network folder.
      File.WriteAllText(dir + "liclocation", "\n");
      Assert.Equal("", st.ReadNetzwerkDirectory());
      Directory.Delete(dir, true);
    }
  }
}
