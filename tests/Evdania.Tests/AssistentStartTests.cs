/*
 * xUnit tests that drive the wizard's start through its form. They cover the state shown at start,
 * each start choice and the way back, closing with or without confirmation, and the exit code when
 * the config file is missing. They also check how CheckStatus and Lizenz derive the licence state
 * from the files. xUnit creates a new instance for every test, so Dispose runs
 * Assistent.Installieren after each one. Dialogs are answered through Dialoge.Bedienen, which
 * returns the texts that were shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FenbeFen;
using Xunit;

namespace Evdania.Tests
{
  /// <summary>
  /// 001 (FenbeFen): the start, the licence state and closing.
  /// </summary>
  public class AssistentStartTests : IDisposable
  {
    public void Dispose()
    {
      Assistent.Installieren();
    }

    [Fact]
    public void StartZeigtZustandUndJedeWahlFuehrtZuIhrerSeite()
    {
      FrmMain form = Assistent.Starten();
      // The installed licence file is refused for the current key, so the start reports this once
      // and the state becomes LizenzFehlerhaft.
      Assert.Equal(new[] { "Die Lizenzdatei \"" + Program.State.Lizenzdatei + "\" ist für diesen Schlüssel nicht gültig." }, Assistent.StartMeldungen);
      Assert.Same(form.pageStart, form.currentPage);
      Assert.Equal("LizenzFehlerhaft", form.lblStatus.Text);
      Assert.False(form.btnRemove.Visible);
      // Reset is enabled in this state, taken from form.resetMoeglich by PageStart.Init.
      Assert.True(form.pageStart.Controls["rbReset"].Enabled);

      Dictionary<string, Type> wege = new Dictionary<string, Type>
      {
        { "rbAnfordern", typeof(PageLizenzAnfordern) }, { "rbVerwenden", typeof(PageLizenzVerwenden) },
        { "rbInformation", typeof(PageLizenzinformation) }, { "rbActivation", typeof(PageAktivierung) }, { "rbReset", typeof(PageReset) }
      };
      foreach (KeyValuePair<string, Type> weg in wege)
      {
        ((RadioButton)form.pageStart.Controls[weg.Key]).Checked = true;
        form.btnNext.PerformClick();
        Assert.IsType(weg.Value, form.currentPage);
        // The first page of every way is step 2, whatever AnzahlSchritte the choice set, and going
        // back returns to step 1.
        Assert.Equal(2, form.AktuellerSchritt);
        form.btnPrevious.PerformClick();
        Assert.Same(form.pageStart, form.currentPage);
        Assert.Equal(1, form.AktuellerSchritt);
      }

      List<string> meldungen = Dialoge.Bedienen(() => form.btnAbort.PerformClick(), "Yes");
      Assert.Equal(new[] { "Möchten Sie den Lizenzassistenten wirklich beenden?" }, meldungen);
      // Confirming the abort ends with return code 10, and the form is either disposed or hidden.
      Assert.Equal(10, Program.retCode);
      Assert.True(form.IsDisposed || !form.Visible);
    }

    [Fact]
    public void SchliessenFragtUndEndetMitZehn()
    {
      FrmMain form = Assistent.Starten();
      Dialoge.Bedienen(() => form.Close(), "No");
      Assert.True(form.Visible);
      // Answering No keeps the form open and leaves retCode at -1.
      Assert.Equal(-1, Program.retCode);
      Dialoge.Bedienen(() => form.Close(), "Yes");
      Assert.Equal(10, Program.retCode);
    }

    [Fact]
    public void OhneKonfigurationEndetMitElf()
    {
      // The program and its DLLs are copied without the config file and run as a separate process,
      // which must exit with 11.
      string dir = Path.Combine(Path.GetTempPath(), "ohne-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      foreach (string datei in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
        File.Copy(datei, Path.Combine(dir, Path.GetFileName(datei)));
      File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenbeFen.exe"), Path.Combine(dir, "FenbeFen.exe"));
      Assert.Equal(11, Dialoge.Ausfuehren(Path.Combine(dir, "FenbeFen.exe"), "", true));
      Directory.Delete(dir, true);
    }

    [Fact]
    public void RefreshErmitteltDenZustandAusDenDateien()
    {
      Assistent.Installieren();
      // With the key set to Invalid, the library refuses the installed licence file.
      new Lizenz().SetKey("Invalid");
      CheckStatus st = new CheckStatus { ProgrammBezeichnung = "Demoprogramm", ProgrammVersion = "1.0", NameLizenzdatei = "Demoprogramm.lic" };

      // A licence file that the library refuses, then none at all.
      st.Refresh();
      Assert.Equal(CheckStatus.EStatus.LizenzFehlerhaft, st.Status);
      Assert.Equal(Assistent.Lizenzdatei, st.Lizenzdatei.Replace('\\', '/'));
      File.Delete(Assistent.Lizenzdatei);
      st.Refresh();
      Assert.Equal(CheckStatus.EStatus.LizenzFehlerhaft, st.Status);

      // A pending request wins over the licence file.
      st.WriteAnforderung();
      st.Refresh();
      Assert.Equal(CheckStatus.EStatus.EinzelLizenzAngefordert, st.Status);
      File.WriteAllText(Assistent.Lizenzpfad + "liclocation", "/srv/lic/Demoprogramm.lic\n");
      st.Refresh();
      Assert.Equal(CheckStatus.EStatus.NetzLizenzAngefordert, st.Status);
      Assert.Equal("/srv/lic/Demoprogramm.lic", st.Lizenzdatei);

      // An empty pointer file comes first.
      File.WriteAllText(Assistent.Lizenzpfad + "liclocation", "");
      st.Refresh();
      Assert.Equal(CheckStatus.EStatus.LicLocationFehlerhaft, st.Status);
    }

    [Fact]
    public void PrepareMeldetFehlendeLizenzdatei()
    {
      Assistent.Installieren();
      CheckStatus st = new CheckStatus { ProgrammBezeichnung = "Demoprogramm", ProgrammVersion = "1.0", NameLizenzdatei = "Demoprogramm.lic" };
      Lizenz lz = new Lizenz();
      lz.SetKey("Invalid");
      lz.Init("de");
      lz.Status = st;
      st.Refresh();
      string datei = st.Lizenzdatei;
      File.Delete(Assistent.Lizenzdatei);
      // The status is forced to present, so Prepare has to find the file missing. It returns the
      // not-found message and lowers the status to LizenzFehlerhaft.
      st.Status = CheckStatus.EStatus.EinzelLizenzVorhanden;
      Assert.Equal("Die Lizenzdatei \"" + datei + "\" wurde nicht gefunden.", lz.Prepare(true));
      Assert.Equal(CheckStatus.EStatus.LizenzFehlerhaft, st.Status);
    }
  }
}
