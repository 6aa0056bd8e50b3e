/*
 * Last data page of the wizard: it shows a read-only summary of the license request and passes it
 * on in the way chosen with four radio buttons, namely posting it to the license server, copying
 * it to the clipboard, saving it to a file or printing it. Init builds the summary from the code
 * page and the contact page, and SetButton relabels the wizard's Next button to match the chosen
 * way. Next carries out that way; a declined confirmation, a cancelled dialog or a failure returns
 * false and keeps the wizard here. After the clipboard, file or print path the request is recorded
 * with Program.State.WriteAnforderung before the end page is shown. A successful post instead goes
 * straight to the end page with the server's reply.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace FenbeFen
{
    public class PageDatenSenden : BasisSeite
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbInternet;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton rbZwischenablage;
        private System.Windows.Forms.RadioButton rbDatei;
        private System.Windows.Forms.RadioButton rbDrucken;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox txtZusammenfassung;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;

        public PageDatenSenden()
            : base()
        {
            this.InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            // Relabels Next for whichever way is checked now; on the first visit that is the
            // internet post, which the designer checks.
            SetButton();

            // One line per entry from resource format strings; the license kind is the text of the
            // checked radio button on the request page, and the code line carries both CodeArt and
            // Code.
            System.Text.StringBuilder s = new System.Text.StringBuilder();

            s.AppendLine(string.Format(Properties.Resources.MeldungProgramm, Properties.Settings.Default.Programmbezeichnung));
            s.AppendLine(string.Format(Properties.Resources.MeldungVersion, Properties.Settings.Default.ProgrammVersion));
            s.AppendLine(string.Format(Properties.Resources.MeldungLizenzart, form.pageLizenzAnfordern.rbEinzelplatz.Checked ? form.pageLizenzAnfordern.rbEinzelplatz.Text : form.pageLizenzAnfordern.rbNetzwerk.Text));
            s.AppendLine(string.Format(Properties.Resources.MeldungLizenzcode, form.pageCodeFestlegen.CodeArt, form.pageCodeFestlegen.Code));
            s.AppendLine(string.Format(Properties.Resources.MeldungKunde, form.pageKontaktangaben.txtKundennummer.Text));
            s.AppendLine(string.Format(Properties.Resources.MeldungLizenznummer, form.pageKontaktangaben.txtLizenz.Text));
            s.AppendLine(string.Format(Properties.Resources.MeldungTelefon, form.pageKontaktangaben.txtTelefon.Text));
            s.AppendLine(string.Format(Properties.Resources.MeldungEmail, form.pageKontaktangaben.txtEmail.Text));

            // The clipboard, file and print paths pass on exactly this text; the post shows it
            // only for confirmation and sends the individual fields.
            this.txtZusammenfassung.Text = s.ToString();
        }

        public override bool Next()
        {
            // The radio buttons share one container, so only one branch runs; a completed
            // clipboard, file or print branch falls through to the common end of Next.
            if (this.rbInternet.Checked)
            {
                if (MessageBox.Show(Properties.Resources.InternetSenden + "\n" + this.txtZusammenfassung.Text, Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Fixed form fields come first, then the request data; Add stores into a
                    // dictionary, so a repeated field name would replace the earlier value.
                    PostSubmitter ps = new PostSubmitter(Properties.Settings.Default.LizenzServerUrl);

                    ps.Add("I_mailto", "lizenz@lizenzserver.example");
                    ps.Add("I_redirectURL", "../private/confirm-lizenz.htm");
                    ps.Add("I_subject", "Lizenzanforderung");
                    ps.Add("VTI-GROUP", "0");

                    ps.Add("Produktwahl", Properties.Settings.Default.Programmbezeichnung + Properties.Settings.Default.ProgrammVersion);
                    ps.Add("Lizenznummer", form.pageKontaktangaben.txtLizenz.Text);
                    ps.Add("Installationscode", form.pageCodeFestlegen.Code);
                    // The code type is sent as text, for example CodeArt 5 becomes Code5.
                    ps.Add("TypDesCodes", "Code" + form.pageCodeFestlegen.CodeArt.ToString());
                    ps.Add("Name", form.pageKontaktangaben.txtKundennummer.Text);
                    ps.Add("E_Mail", form.pageKontaktangaben.txtEmail.Text);
                    ps.Add("Telefon", form.pageKontaktangaben.txtTelefon.Text);

                    ps.Add("I_submit", "E-Mail abschicken");
                    bool ok = false;
                    // Post sets ok; on success the reply body goes to the end page, otherwise
                    // ergebnis holds an error message, which is shown while the page stays.
                    string ergebnis = ps.Post(ref ok);
                    if (ok)
                    {
                        this.ShowEnde(ergebnis, true);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(ergebnis, Properties.Resources.UeberschriftMeldungen);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            if (this.rbZwischenablage.Checked)
            {
                try
                {
                    if (MessageBox.Show(Properties.Resources.ZwischenablageSpeichern + "\n" + this.txtZusammenfassung.Text, Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The clipboard is cleared first and then gets the summary as plain text
                        // only.
                        Clipboard.Clear();
                        Clipboard.SetText(this.txtZusammenfassung.Text, TextDataFormat.Text);
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.UeberschriftMeldungen);
                    return false;
                }
            }

            if (this.rbDatei.Checked)
            {
                // The page header becomes the dialog title, and DefaultExt gives a name typed
                // without an extension the .txt extension.
                saveFileDialog1.Title = this.m_Header;
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // A file that cannot be opened or written is reported, and the wizard stays on
                    // this page.
                    try
                    {
                        using (StreamWriter sw = new StreamWriter(this.saveFileDialog1.OpenFile()))
                        {
                            // WriteLine adds one more line break after the summary, which already
                            // ends with one from AppendLine.
                            sw.WriteLine(this.txtZusammenfassung.Text);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.UeberschriftMeldungen);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            if (this.rbDrucken.Checked)
            {
                // The document is attached before the dialog, so the printer chosen there is the
                // one Print uses.
                this.printDialog1.Document = this.printDocument1;
                if (this.printDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Print raises PrintPage; that handler never requests further pages, so
                        // exactly one page is printed.
                        this.printDocument1.Print();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.UeberschriftMeldungen);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Reached only after the clipboard, file or print path has finished; the end-page
            // message names the action through the current Next button text.
            Program.State.WriteAnforderung();
            this.ShowEnde(string.Format(Properties.Resources.AktionErledigt, form.btnNext.Text));
            return true;
        }

        public override bool Previous()
        {
            // Restores the Next button that SetButton relabelled, before going back to the contact
            // page.
            this.ResetButtonNext();
            this.ShowPage(form.pageKontaktangaben);
            return true;
        }

        /// <summary>
        /// Separate ifs: with one button checked exactly one call runs, and with none checked the
        /// Next button keeps its current label.
        /// </summary>
        private void SetButton()
        {
            if (this.rbInternet.Checked) SetButtonNext(Properties.Resources.Senden, Properties.Resources.TooltipSenden);
            if (this.rbZwischenablage.Checked) SetButtonNext(Properties.Resources.Kopieren, Properties.Resources.TooltipKopieren);
            if (this.rbDatei.Checked) SetButtonNext(Properties.Resources.Speichern, Properties.Resources.TooltipSpeichern);
            if (this.rbDrucken.Checked) SetButtonNext(Properties.Resources.Drucken, Properties.Resources.TooltipDrucken);
        }

        /// <summary>
        /// CheckedChanged fires for the button that is unchecked as well as for the one that is
        /// checked; SetButton reads all four states, so both calls give the same label.
        /// </summary>
        private void rbInternet_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        private void rbZwischenablage_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        private void rbDatei_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        private void rbDrucken_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        /// <summary>
        /// Draws the heading at (60, 60) in 16 pt and the phone and fax line at (60, 90) in 10 pt,
        /// then one summary line every 25 units from y = 120. With eight summary lines, the last
        /// text line starts at 120 + 7 × 25 = 295. Splitting on '\n' also yields an empty element
        /// after the final line break.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Font p = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);
            string[] zeilen = this.txtZusammenfassung.Text.Split('\n');

            System.Drawing.Font pB = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular);
            System.Drawing.Font pS = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
            e.Graphics.DrawString(Properties.Resources.DruckenUeberschrift, pB, System.Drawing.Brushes.Black, 60, 60);
            e.Graphics.DrawString(string.Format(Properties.Resources.DruckenEvdania, Properties.Settings.Default.EvdaniaTelefon, Properties.Settings.Default.EvdaniaFax), pS, System.Drawing.Brushes.Black, 60, 90);

            float y = 120;
            foreach (string zeile in zeilen)
            {
                e.Graphics.DrawString(zeile, p, System.Drawing.Brushes.Black, 60, y);
                y += 25;
            }
            // The three fonts are created for each page and disposed once it is drawn.
            p.Dispose();
            pB.Dispose();
            pS.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageDatenSenden));
            this.rbInternet = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbZwischenablage = new System.Windows.Forms.RadioButton();
            this.rbDatei = new System.Windows.Forms.RadioButton();
            this.rbDrucken = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtZusammenfassung = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // rbInternet
            // 
            resources.ApplyResources(this.rbInternet, "rbInternet");
            this.rbInternet.Checked = true;
            this.rbInternet.Name = "rbInternet";
            this.rbInternet.TabStop = true;
            this.toolTip1.SetToolTip(this.rbInternet, resources.GetString("rbInternet.ToolTip"));
            this.rbInternet.UseVisualStyleBackColor = true;
            this.rbInternet.CheckedChanged += new System.EventHandler(this.rbInternet_CheckedChanged);
            // 
            // rbZwischenablage
            // 
            resources.ApplyResources(this.rbZwischenablage, "rbZwischenablage");
            this.rbZwischenablage.Name = "rbZwischenablage";
            this.rbZwischenablage.TabStop = true;
            this.toolTip1.SetToolTip(this.rbZwischenablage, resources.GetString("rbZwischenablage.ToolTip"));
            this.rbZwischenablage.UseVisualStyleBackColor = true;
            this.rbZwischenablage.CheckedChanged += new System.EventHandler(this.rbZwischenablage_CheckedChanged);
            // 
            // rbDatei
            // 
            resources.ApplyResources(this.rbDatei, "rbDatei");
            this.rbDatei.Name = "rbDatei";
            this.rbDatei.TabStop = true;
            this.toolTip1.SetToolTip(this.rbDatei, resources.GetString("rbDatei.ToolTip"));
            this.rbDatei.UseVisualStyleBackColor = true;
            this.rbDatei.CheckedChanged += new System.EventHandler(this.rbDatei_CheckedChanged);
            // 
            // rbDrucken
            // 
            resources.ApplyResources(this.rbDrucken, "rbDrucken");
            this.rbDrucken.Name = "rbDrucken";
            this.rbDrucken.TabStop = true;
            this.toolTip1.SetToolTip(this.rbDrucken, resources.GetString("rbDrucken.ToolTip"));
            this.rbDrucken.UseVisualStyleBackColor = true;
            this.rbDrucken.CheckedChanged += new System.EventHandler(this.rbDrucken_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtZusammenfassung
            // 
            resources.ApplyResources(this.txtZusammenfassung, "txtZusammenfassung");
            this.txtZusammenfassung.Name = "txtZusammenfassung";
            this.txtZusammenfassung.ReadOnly = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // printDialog1
            // 
            this.printDialog1.AllowCurrentPage = true;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Lizenzanforderung";
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // PageDatenSenden
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtZusammenfassung);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbDrucken);
            this.Controls.Add(this.rbDatei);
            this.Controls.Add(this.rbZwischenablage);
            this.Controls.Add(this.rbInternet);
            this.Header = "Lizenzdaten übertragen";
            this.HelpId = 1016;
            this.Name = "PageDatenSenden";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
