/*
 * Exercises the XML schema validator, its dialogs and the command-line tool against small files
 * written into a fresh temporary folder. The constructor writes one schema and two XML documents,
 * and the tests drive the forms by clicking their buttons. Dialoge.Bedienen runs an action, hands
 * every window opened meanwhile to the handler and returns the messages shown. XmlValidator
 * results feed FormQuest and FrmValidationErrors, and ArgParser rules are checked on their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Evdania.ObtaRo;
using Evdania.OiValidXml;
using Xunit;

namespace Evdania.Tests
{
  /// <summary>
  /// 002 (Evdania.ObtaRo) and 003 (OiValidXml).
  /// </summary>
  public class XmlValidierungTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own folder, and Dispose
    /// removes it with everything written inside.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "xmlval-" + Guid.NewGuid().ToString("N"));
    readonly string schema, gut, schlecht;

    public XmlValidierungTests()
    {
      Directory.CreateDirectory(dir);
      // The schema accepts only root/order with one or more item elements of type xs:int.
      schema = Datei("S.xsd", "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"root\"><xs:complexType><xs:sequence>"
        + "<xs:element name=\"order\"><xs:complexType><xs:sequence><xs:element name=\"item\" type=\"xs:int\" maxOccurs=\"unbounded\"/></xs:sequence></xs:complexType></xs:element>"
        + "</xs:sequence></xs:complexType></xs:element></xs:schema>");
      gut = Datei("gut.xml", "<root>\n<order>\n<item>1</item>\n</order>\n</root>");
      schlecht = Datei("schlecht.xml", "<root>\n<order>\n<item>x</item>\n<item>2</item>\n<item>y</item>\n</order>\n</root>");
    }

    string Datei(string name, string inhalt)
    {
      string pfad = Path.Combine(dir, name);
      File.WriteAllText(pfad, inhalt);
      return pfad;
    }

    public void Dispose()
    {
      Directory.Delete(dir, true);
    }

    const string OiValidXml = "OiValidXml.exe";

    [Fact]
    public void GueltigeDateiEndetOhneFensterMitNull()
    {
      Assert.Equal(0, Dialoge.Ausfuehren(OiValidXml, "/schema:" + schema + " /xml:" + gut));
    }

    [Fact]
    public void FalscherAufrufZeigtMeldungUndEndetMitMinusEins()
    {
      // Both a missing /schema argument and a nonexistent XML file must end with exit code 255.
      Assert.Equal(255, Dialoge.Ausfuehren(OiValidXml, "/xml:" + gut, true));
      Assert.Equal(255, Dialoge.Ausfuehren(OiValidXml, "/schema:" + schema + " /xml:" + dir + "/fehlt.xml", true));
    }

    [Fact]
    public void FrageDialogJaNeinUndFehlerAnzeigen()
    {
      XmlValidator xv = new XmlValidator(schema, schlecht);
      Assert.False(xv.Validate());
      using (FormQuest fq = new FormQuest(xv))
      {
        fq.Show();
        int zeilen = -1;
        // The error list opens from the question dialog and is closed in the handler; the question
        // dialog must still be showing afterwards.
        Dialoge.Bedienen(() => ((Button)fq.Controls["cmdFehlerAnzeigen"]).PerformClick(), behandeln: f =>
        {
          zeilen = ((ListView)f.Controls["lvErrors"]).Items.Count;
          f.Close();
        });
        Assert.Equal(2, zeilen);
        Assert.True(fq.Visible);
        ((Button)fq.Controls["cmdNein"]).PerformClick();
        Assert.Equal(DialogResult.No, fq.DialogResult);
      }
      // A fresh FormQuest is needed because the first one has already been answered with No.
      using (FormQuest fq = new FormQuest(xv))
      {
        fq.Show();
        ((Button)fq.Controls["cmdJa"]).PerformClick();
        Assert.Equal(DialogResult.Yes, fq.DialogResult);
      }
    }

    [Fact]
    public void FehlerlisteKopierenUndSpeichern()
    {
      List<XMLError> fehler = new List<XMLError>
      {
        new XMLError(3, "Wert falsch", XmlSeverityType.Error, "/root/order/"),
        new XMLError(7, "Hinweis", XmlSeverityType.Warning, "/root/")
      };
      string csv = Path.Combine(dir, "fehler.csv");
      using (FrmValidationErrors frm = new FrmValidationErrors(fehler))
      {
        frm.Show();
        Application.DoEvents();
        ListView lv = (ListView)frm.Controls["lvErrors"];
        // Each row reads row number, severity, message and path, with the severity shown in German
        // (Error becomes Fehler).
        Assert.Equal(new[] { "3", "Fehler", "Wert falsch", "/root/order/" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        Assert.Equal("Warnung", lv.Items[1].SubItems[1].Text);

        ((Button)frm.Controls["cmdCopy"]).PerformClick();
        // Copy leaves out the severity column, joins fields with semicolons and ends every line,
        // the last included, with CRLF.
        Assert.Equal("3;Wert falsch;/root/order/\r\n7;Hinweis;/root/\r\n", Clipboard.GetText());

        // The handler picks the target path in the save dialog; the file is read only after the
        // form is disposed.
        Dialoge.Bedienen(() => ((Button)frm.Controls["cmdSave"]).PerformClick(), behandeln: f => Dialoge.DateiWaehlen(f, csv));
      }
      Assert.Equal(new[] { "3;Wert falsch;/root/order/", "7;Hinweis;/root/" }, File.ReadAllLines(csv));
    }

    [Fact]
    public void MehrAlsZehntausendFehlerZeigenDieErsten()
    {
      // 10001 errors are one more than the display limit.
      List<XMLError> fehler = Enumerable.Range(1, 10001).Select(i => new XMLError(i, "F", XmlSeverityType.Error, "/")).ToList();
      using (FrmValidationErrors frm = new FrmValidationErrors(fehler))
      {
        // Showing the form must raise exactly one message naming both counts, and only the first
        // 10000 errors are listed.
        List<string> meldungen = Dialoge.Bedienen(() => { frm.Show(); Application.DoEvents(); });
        Assert.Equal("Es wurden 10001 Fehler gefunden. Es werden aber nur die ersten 10000 angezeigt.", meldungen.Single());
        Assert.Equal(10000, ((ListView)frm.Controls["lvErrors"]).Items.Count);
      }
    }

    [Fact]
    public void BeispielPrueftDieEingabenUndZeigtDasErgebnis()
    {
      XmlValidator xv = new XmlValidator();
      List<string> eingaben = new List<string>();
      // Only FormXmlValidator is handled. The first OK has no schema, the second has a schema but
      // no XML file, and each message is collected by its own nested Bedienen call. The third OK
      // goes through, so the outer list holds just the validation result.
      List<string> meldungen = Dialoge.Bedienen(() => xv.ShowGUI(), behandeln: f =>
      {
        if (!(f is FormXmlValidator))
          return;
        Button ok = (Button)f.Controls["cmdOk"];
        List<string> m = Dialoge.Bedienen(() => ok.PerformClick());
        f.Controls["panelSchema"].Controls["txtSchema"].Text = schema;
        m.AddRange(Dialoge.Bedienen(() => ok.PerformClick()));
        f.Controls["txtXmlDatei"].Text = gut;
        eingaben.AddRange(m);
        ok.PerformClick();
      });
      Assert.Equal(new[] { "kein Schemaname gesetzt", "kein XmlFileName gesetzt" }, eingaben);
      Assert.Equal(new[] { "Keine Fehler gefunden" }, meldungen);
    }

    [Fact]
    public void DialogMitSchemaNimmtNurDieXmlDatei()
    {
      // With a schema given, the schema panel stays hidden and the schema is taken as it was
      // passed.
      using (FormXmlValidator f = new FormXmlValidator(schema))
      {
        f.Show();
        Assert.False(f.Controls["panelSchema"].Visible);
        f.Controls["txtXmlDatei"].Text = gut;
        Assert.Empty(Dialoge.Bedienen(() => ((Button)f.Controls["cmdOk"]).PerformClick()));
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Equal(schema, f.SchemaDatei);
      }
    }

    [Fact]
    public void ValidatorMeldetZeileUndPfadUndLeertDieListe()
    {
      // A file that is not well-formed throws, yet is closed again and leaves no path behind.
      XmlValidator xv = new XmlValidator(schema, Datei("kaputt.xml", "<root>\n<order>\n<item>1</item>"));
      Assert.Throws<XmlException>(() => xv.Validate());
      // Rewriting the malformed file only works if Validate released it despite the exception.
      File.WriteAllText(xv.Datei, "<root/>");
      xv.Datei = schlecht;
      Assert.False(xv.Validate());
      Assert.Equal(new long[] { 3, 5 }, xv.XmlErrors.Select(e => e.Row));
      // Paths end with a slash and name the failing element itself.
      Assert.All(xv.XmlErrors, e => Assert.Equal("/root/order/item/", e.XPath));
      Assert.Equal(XmlSeverityType.Error, xv.XmlErrors[0].Severity);

      // A second run must replace the list, not add to it: still 2 errors, then 0 for the valid
      // file.
      xv.Validate();
      Assert.Equal(2, xv.ErrorCount);
      xv.Datei = gut;
      Assert.True(xv.Validate());
      Assert.Equal(0, xv.ErrorCount);
    }

    [Fact]
    public void ValidatorVerweigertLeerenPfadUndFehlendeDatei()
    {
      XmlValidator xv = new XmlValidator(schema, gut);
      xv.Datei = "  ";
      // A path of only whitespace counts as unset.
      Assert.Equal("kein FileName gesetzt", Assert.Throws<Exception>(() => xv.Validate()).Message);
      xv.Datei = Path.Combine(dir, "fehlt.xml");
      Assert.Throws<FileNotFoundException>(() => xv.Validate());
      // The constructor checks the file as well, not just Validate.
      Assert.Throws<FileNotFoundException>(() => new XmlValidator(schema, xv.Datei));
    }

    [Fact]
    public void ArgParserRegeln()
    {
      string datei = Datei("a.txt", "/xml:aus-datei.xml\r\n-b\r\nfrei\n");
      // Both "/" and "-" start a key. Arguments after "@" are read from that file line by line, in
      // their place in the sequence. A missing response file does not stop parsing.
      ArgParser ap = new ArgParser(new[] { "/xml:C:\\a.xml", "/schema:s:1", "/Schema:gross", "@" + datei, "/schema:letzter", "@fehlt.txt" }, "/-", ':');

      // The first value delimiter splits; the last value of a repeated key wins.
      Assert.Equal("letzter", ap["schema"].Value);
      // The response file's /xml comes after the command-line /xml, so it wins.
      Assert.Equal("aus-datei.xml", ap["xml"].Value);
      Assert.True(ap.Exists("b"));
      // A key without a delimiter exists with an empty value.
      Assert.Equal("", ap["b"].Value);
      // Lines without a prefix become simple arguments, including one empty entry.
      Assert.Equal(new[] { "frei", "" }, ap.SimpleArgs);
      // Keys are case-sensitive.
      Assert.Equal("gross", ap["Schema"].Value);
      Assert.False(ap.Exists("SCHEMA"));
      // An unknown key yields an empty value instead of throwing.
      Assert.Equal("", ap["fehlt"].Value);

      // Only the first colon splits key from value, so "s:1" stays whole.
      Assert.Equal("s:1", new ArgParser(new[] { "/schema:s:1" }, "/-", ':')["schema"].Value);
    }
  }
}
