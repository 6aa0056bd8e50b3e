/*
 * Tests for the licence request way. They cover a single-seat request saved to a file, the order
 * of checks on the contact page, and the code type chosen on the code page, including the network
 * folder checks. The last test posts a form to a local form mailer. Most tests start from
 * Assistent.Waehlen, which returns the form on the first page of a start choice. Assistent.Weiter
 * presses Next and returns the dialog texts it met, with an optional answer and file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using FenbeFen;
using Xunit;

namespace Evdania.Tests
{
  /// <summary>
  /// 001 (FenbeFen): requesting a licence.
  /// </summary>
  public class LizenzAnforderungTests : IDisposable
  {
    public void Dispose()
    {
      Assistent.Installieren();
    }

    /// <summary>
    /// Fills the four contact fields directly; their checks run only when Next is pressed.
    /// </summary>
    static void Kontaktdaten(FrmMain form, string lizenz, string kunde, string email, string telefon)
    {
      form.pageKontaktangaben.txtLizenz.Text = lizenz;
      form.pageKontaktangaben.txtKundennummer.Text = kunde;
      form.pageKontaktangaben.txtEmail.Text = email;
      form.pageKontaktangaben.txtTelefon.Text = telefon;
    }

    [Fact]
    public void EinzelplatzAnforderungInDateiSpeichern()
    {
      FrmMain form = Assistent.Waehlen("rbAnfordern");
      Assert.IsType<PageLizenzAnfordern>(form.currentPage);
      form.btnNext.PerformClick();
      // Leaves the code page with its default choice, which moves the wizard to the contact page.
      Assistent.Weiter(form);
      Assert.Same(form.pageKontaktangaben, form.currentPage);
      string code = form.pageCodeFestlegen.Code;

      Kontaktdaten(form, "AB-1234", "K100", "kunde@example.org", "+49 30 1234");
      form.btnNext.PerformClick();
      Assert.Same(form.pageDatenSenden, form.currentPage);
      string zusammenfassung = form.pageDatenSenden.txtZusammenfassung.Text;
      // Line ends are normalized to CRLF, so the comparison holds whatever line ends the text box
      // returns.
      Assert.Equal("Programm: Demoprogramm\r\nVersion: 1.0\r\nLizenzart: Einzelplatzlizenz\r\nInstallationscode (Code2): " + code
        + "\r\nKunde: K100\r\nLizenznummer: AB-1234\r\nTelefon: +49 30 1234\r\nE-Mail: kunde@example.org\r\n", zusammenfassung.Replace("\r\n", "\n").Replace("\n", "\r\n"));

      ((RadioButton)form.pageDatenSenden.Controls["rbDatei"]).Checked = true;
      // Choosing to save to a file renames the Next button to Speichern.
      Assert.Equal("Speichern", form.btnNext.Text);
      string datei = Path.Combine(Path.GetTempPath(), "anforderung-" + Guid.NewGuid().ToString("N") + ".txt");
      Assistent.Weiter(form, datei: datei);
      Assert.Same(form.pageEnde, form.currentPage);
      Assert.Equal(0, Program.retCode);
      // The saved file holds the summary followed by one newline.
      Assert.Equal(zusammenfassung + Environment.NewLine, File.ReadAllText(datei));
      File.Delete(datei);

      // Saving also leaves the request marker and a licence number file with a title line and the
      // number, which make Refresh report a single-seat request.
      Assert.True(File.Exists(Assistent.Lizenzpfad + "lizenzanforderung"));
      Assert.Equal(new[] { "EVDANIA Lizenznummer", "AB-1234" }, File.ReadAllLines(Assistent.Lizenzpfad + "Lizenznummer.txt"));
      Program.State.Refresh();
      Assert.Equal(CheckStatus.EStatus.EinzelLizenzAngefordert, Program.State.Status);
      form.btnNext.PerformClick();
      Assert.True(form.IsDisposed || !form.Visible);

      // The next start fills in the contact data again.
      form = Assistent.Starten(false);
      Assert.Equal("AB-1234", form.pageKontaktangaben.txtLizenz.Text);
      Assert.Equal("K100", form.pageKontaktangaben.txtKundennummer.Text);
      Assert.Equal("+49 30 1234", form.pageKontaktangaben.txtTelefon.Text);
      Assistent.Beenden(form);
    }

    [Fact]
    public void KontaktdatenDasErsteFalscheFeldGewinnt()
    {
      FrmMain form = Assistent.Waehlen("rbAnfordern");
      form.btnNext.PerformClick();
      Assistent.Weiter(form);
      PageKontaktdaten seite = form.pageKontaktangaben;
      // Each row makes the fields before it valid and breaks one field. The message and the focus
      // therefore show that the checks run in field order: licence number, customer number,
      // e-mail, telephone.
      string[][] faelle =
      {
        new[] { "A-1234", "", "x", "y", "Bitte geben Sie eine gültige Lizenznummer ein (z. B. AB-1234)." },
        new[] { "AB-1234", "", "x", "y", "Bitte geben Sie Ihre Kundennummer ein." },
        new[] { "AB-1234", "K1", "kunde@example", "y", "Bitte geben Sie eine gültige E-Mail-Adresse ein." },
        new[] { "AB-1234", "K1", "kunde@example.org", "030 12a", "Bitte geben Sie eine gültige Telefonnummer ein." }
      };
      TextBox[] felder = { seite.txtLizenz, seite.txtKundennummer, seite.txtEmail, seite.txtTelefon };
      for (int i = 0; i < faelle.Length; i++)
      {
        Kontaktdaten(form, faelle[i][0], faelle[i][1], faelle[i][2], faelle[i][3]);
        Assert.Equal(new[] { faelle[i][4] }, Assistent.Weiter(form));
        Assert.Same(seite, form.currentPage);
        // The field in error receives the focus, and the page stays.
        Assert.Same(felder[i], seite.ActiveControl);
      }
      Assistent.Beenden(form);
    }

    [Fact]
    public void CodeArtJeWahlUndNetzwerkverzeichnis()
    {
      FrmMain form = Assistent.Waehlen("rbAnfordern");
      form.btnNext.PerformClick();
      PageCodeFestlegen seite = form.pageCodeFestlegen;
      Assistent.Weiter(form);
      // On single seat the default choice gives code type 2 and the alternative gives 1.
      Assert.Equal(2, seite.CodeArt);
      form.btnPrevious.PerformClick();
      seite.rbAlternativCode.Checked = true;
      Assistent.Weiter(form);
      Assert.Equal(1, seite.CodeArt);
      form.btnPrevious.PerformClick();
      form.btnPrevious.PerformClick();

      // Network: the folder must be given and exist.
      form.pageLizenzAnfordern.rbNetzwerk.Checked = true;
      form.btnNext.PerformClick();
      // With a network licence the standard code choice stays disabled until a valid network
      // folder is given.
      Assert.False(seite.rbStandardCode.Enabled);
      Assert.Equal(new[] { "Bitte geben Sie das Netzwerkverzeichnis für die Lizenzdatei an." }, Assistent.Weiter(form));
      string netz = Path.Combine(Path.GetTempPath(), "netz-" + Guid.NewGuid().ToString("N"));
      seite.txtNetzwerklizenz.Text = netz;
      Assert.Equal(new[] { "Das Verzeichnis \"" + netz + "\" existiert nicht." }, Assistent.Weiter(form));
      Directory.CreateDirectory(netz);
      // A local folder is no network path: said once.
      Assert.Equal("Der Pfad \"" + netz + "/\" ist kein Netzwerkpfad.", string.Join("|", Dialoge.Bedienen(() => seite.txtNetzwerklizenz.Text = netz + "/")));
      // The folder by its UNC path (\\tmp\... is /tmp/... under Mono's MONO_IOMAP).
      string unc = "\\" + netz.Replace('/', '\\');
      Assert.Empty(Dialoge.Bedienen(() => seite.txtNetzwerklizenz.Text = unc));
      Assert.True(seite.rbStandardCode.Enabled);
      seite.rbStandardCode.Checked = true;
      // With a UNC folder and the standard code, Next succeeds with code type 5. It writes the
      // licence path into liclocation and places a copy of the installed licence file in the
      // folder.
      Assert.Empty(Assistent.Weiter(form));
      Assert.Equal(5, seite.CodeArt);
      Assert.Same(form.pageKontaktangaben, form.currentPage);
      Assert.Equal(unc + "\\Demoprogramm.lic", File.ReadAllLines(Assistent.Lizenzpfad + "liclocation")[0]);
      Assert.Equal("Platzhalter", File.ReadAllText(Path.Combine(netz, "Demoprogramm.lic")));

      // Back on the page, the folder keeps its UNC form, and the licence file now in it is
      // reported as present.
      Assert.Empty(Dialoge.Bedienen(() => form.btnPrevious.PerformClick()));
      Assert.Equal(unc, seite.txtNetzwerklizenz.Text);
      seite.rbAlternativCode.Checked = true;
      // An alternative code with a licence already present asks for confirmation, and Yes gives
      // code type 6.
      Assert.Equal(new[] { "Unter \"" + unc + "\\Demoprogramm.lic\" ist bereits eine Lizenz vorhanden. Soll trotzdem eine neue Lizenz angefordert werden?" }, Assistent.Weiter(form, "Yes"));
      Assert.Equal(6, seite.CodeArt);
      Directory.Delete(netz, true);
      Assistent.Beenden(form);
    }

    [Fact]
    public void PostSubmitterGegenDenFormularMailer()
    {
      // Binding to port 0 lets the system pick a free port, which is released again and reused for
      // the form mailer.
      TcpListener frei = new TcpListener(IPAddress.Loopback, 0);
      frei.Start();
      int port = ((IPEndPoint)frei.LocalEndpoint).Port;
      frei.Stop();
      string mails = Path.GetTempFileName();
      HttpListener mailer = FormMailer.FormMailer.Start(port, mails);
      try
      {
        PostSubmitter ps = new PostSubmitter("http://127.0.0.1:" + port + "/asp/mail.asp");
        ps.Add("I_mailto", "lizenz@example.org");
        ps.Add("I_subject", "Lizenzanforderung");
        ps.Add("Name", "Mueller");
        bool ok = false;
        // Post returns the reply text and sets ok, and the reply contains the posted values.
        string antwort = ps.Post(ref ok);
        Assert.True(ok);
        Assert.Contains("Mueller", antwort);

        string falsch = "http://127.0.0.1:" + port + "/asp/fehlt.asp";
        // An unknown form path gives ok false and a fixed not-found message.
        antwort = new PostSubmitter(falsch).Post(ref ok);
        Assert.False(ok);
        Assert.Equal("Das Webformular \"" + falsch + "\" wurde nicht gefunden.", antwort);
      }
      finally
      {
        mailer.Stop();
        File.Delete(mails);
      }

      // Once the mailer has stopped, nothing listens on the port, so Post must fail with a
      // message. erreicht starts as true to show that Post clears it.
      bool erreicht = true;
      string meldung = new PostSubmitter("http://127.0.0.1:" + port + "/asp/mail.asp").Post(ref erreicht);
      Assert.False(erreicht);
      Assert.NotEmpty(meldung);
    }
  }
}
