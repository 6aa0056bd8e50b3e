/*
 * Wizard page on which the user picks the kind of installation code to request and, for a network
 * license, the directory that holds the license file. Init copies the license kind from the
 * license-request page and enables either the directory controls or the two code buttons. The
 * text-changed handler checks the directory and enables the code buttons only for an existing one.
 * Next validates the directory, maps the choice to a numeric code type and gets the code from
 * Program.Lizenz before showing the contact page. CodeArt and Code are internal so that the
 * data-sending page can put them into its summary and request.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace FenbeFen
{
    public class PageCodeFestlegen : BasisSeite
    {
        /// <summary>
        /// Set only in Init from the network radio button of the license-request page; Next and
        /// Init branch on this copy.
        /// </summary>
        private bool netzwerklizenz;
        /// <summary>
        /// Numeric code type chosen in Next: 2 (standard) or 1 (alternative) for a single-seat
        /// license, 5 (standard) or 6 (alternative) for a network license. It is passed to
        /// GetInstallationCode and later shown and sent by the data-sending page.
        /// </summary>
        internal int CodeArt;
        /// <summary>
        /// Filled in Next from GetInstallationCode; an empty result is reported and keeps the
        /// wizard on this page.
        /// </summary>
        internal string Code;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblNetzwerklizenz;
        internal System.Windows.Forms.TextBox txtNetzwerklizenz;
        private System.Windows.Forms.Button btnNetzwerklizenz;
        internal System.Windows.Forms.RadioButton rbStandardCode;
        internal System.Windows.Forms.RadioButton rbAlternativCode;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblVorhanden;

        public PageCodeFestlegen()
            : base()
        {
            this.InitializeComponent();
        }

        public override bool Next()
        {
            if (this.netzwerklizenz)
            {
                // An empty path is rejected here, before DirectoryInfo is built, because
                // DirectoryInfo throws on an empty string.
                if (this.txtNetzwerklizenz.Text.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.NetzwerkpfadEingeben, Properties.Resources.UeberschriftMeldungen);
                    return false;
                }

                // The directory must already exist; this page never creates it.
                DirectoryInfo di = new DirectoryInfo(this.txtNetzwerklizenz.Text);
                if (!di.Exists)
                {
                    MessageBox.Show(string.Format(Properties.Resources.VerzeichnisExistiertNicht, this.txtNetzwerklizenz.Text), Properties.Resources.UeberschriftMeldungen);
                    return false;
                }
            }

            // Example: a network license with the alternative button checked gives 6, and a
            // single-seat license with the standard button gives 2.
            if (this.rbStandardCode.Checked)
            {
                this.CodeArt = this.netzwerklizenz ? 5 : 2;
            }
            else
            {
                this.CodeArt = this.netzwerklizenz ? 6 : 1;
            }

            // Directory text, a backslash and the configured license file name; it is written only
            // for a network license and otherwise used only in the confirmation below.
            string LicLocation = this.txtNetzwerklizenz.Text + "\\" + Properties.Settings.Default.NameLizenzdatei;

            // LicLocation wieder anlegen
            if (this.netzwerklizenz)
            {
                // If storing the location fails, the exception message is shown and the step stops
                // before any code is requested.
                try
                {
                    Program.State.WriteLicLocation(LicLocation, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Properties.Resources.FehlerLicLocation, ex.Message), Properties.Resources.UeberschriftMeldungen);
                    return false;
                }
            }

            // anderen Pfad übernehmen
            if (this.lblVorhanden.Visible)
            {
                // lblVorhanden is made visible by the text-changed handler when a non-demo license
                // file already exists at the path; answering No keeps the user on this page.
                if (MessageBox.Show(string.Format(Properties.Resources.Lizenzwechsel, LicLocation), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo) == DialogResult.No)
                    return false;
            }

            // Prepare runs before GetInstallationCode, and Quit follows once a non-empty code has
            // been obtained.
            Program.Lizenz.Prepare();

            this.Code = Program.Lizenz.GetInstallationCode(this.CodeArt);
            if (this.Code.Length == 0)
            {
                MessageBox.Show(string.Format(Properties.Resources.CodeBestimmungFehlerhaft, this.CodeArt), Properties.Resources.UeberschriftMeldungen);
                return false;
            }

            Program.Lizenz.Quit();

            this.ShowPage(form.pageKontaktangaben);
            return true;
        }

        public override bool Previous()
        {
            // "LizenzAnfordern"-Seite überspringen, falls nur Einzelplatzlizenz unterstützt wird.
            if (!Properties.Settings.Default.NurEinzelplatz)
            {
                this.ShowPage(form.pageLizenzAnfordern);
            }
            else
            {
                this.ShowPage(form.pageStart);
            }
            return true;
        }

        public override void Init()
        {
            base.Init();

            this.netzwerklizenz = form.pageLizenzAnfordern.rbNetzwerk.Checked;

            // The directory controls are usable only for a network license and the code buttons
            // only for a single-seat one; for a network license, the handler call below then
            // decides whether the code buttons are enabled.
            this.lblNetzwerklizenz.Enabled = this.netzwerklizenz;
            this.txtNetzwerklizenz.Enabled = this.netzwerklizenz;
            this.btnNetzwerklizenz.Enabled = this.netzwerklizenz;
            this.rbStandardCode.Enabled = !this.netzwerklizenz;
            this.rbAlternativCode.Enabled = !this.netzwerklizenz;

            if (this.netzwerklizenz)
            {
                this.rbStandardCode.Text = Properties.Resources.CodeNetzwerkStandard;
                this.rbAlternativCode.Text = Properties.Resources.CodeNetzwerkAlternativ;
            }
            else
            {
                this.rbStandardCode.Text = Properties.Resources.CodeEinzelplatzStandard;
                this.rbAlternativCode.Text = Properties.Resources.CodeEinzelplatzAlternativ;
            }

            if (this.netzwerklizenz)
            {
                // The handler is also called directly because assigning an unchanged text raises
                // no TextChanged event, which would leave the buttons and label as Init set them.
                this.txtNetzwerklizenz.Text = Program.State.ReadNetzwerkDirectory();
                this.txtNetzwerklizenz_TextChanged(this, null);
            }
        }

        /// <summary>
        /// Keeps the code buttons and the existing-license label in step with the path: both
        /// buttons are enabled only while the text names an existing directory, otherwise both are
        /// disabled and the label is hidden.
        /// </summary>
        private void txtNetzwerklizenz_TextChanged(object sender, EventArgs e)
        {
            if (this.txtNetzwerklizenz.Text.Length > 0 && Directory.Exists(this.txtNetzwerklizenz.Text))
            {
                this.rbAlternativCode.Enabled = true;
                this.rbStandardCode.Enabled = true;
                try
                {
                    // Replaces the path with the result of CheckStatus.GetUniversalName; if that
                    // changes the text, this handler runs again for the new value. A failure only
                    // shows a message, and the checks go on with the path as typed.
                    this.txtNetzwerklizenz.Text = CheckStatus.GetUniversalName(this.txtNetzwerklizenz.Text, true);
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, this.txtNetzwerklizenz.Text), Properties.Resources.UeberschriftMeldungen);
                }

                string filename = this.txtNetzwerklizenz.Text + "\\" + Properties.Settings.Default.NameLizenzdatei;
                if (File.Exists(filename))
                {
                    // The label is shown only for an existing license file whose status is not
                    // demo; a missing file or a demo license hides it.
                    LizenzStatus ls = Program.Lizenz.CheckLizenzstatus(filename);
                    if (!ls.Demo)
                        this.lblVorhanden.Visible = true;
                    else
                        this.lblVorhanden.Visible = false;
                }
                else
                {
                    this.lblVorhanden.Visible = false;
                }
            }
            else
            {
                this.rbAlternativCode.Enabled = false;
                this.rbStandardCode.Enabled = false;
                this.lblVorhanden.Visible = false;
            }
        }

        /// <summary>
        /// The chosen folder is converted as in the text-changed handler; if the conversion throws,
        /// the text box keeps its old text.
        /// </summary>
        private void btnNetzwerklizenz_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.txtNetzwerklizenz.Text = CheckStatus.GetUniversalName(this.folderBrowserDialog1.SelectedPath, true);
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, this.folderBrowserDialog1.SelectedPath), Properties.Resources.UeberschriftMeldungen);
                }
            }
        }

        private void txtNetzwerklizenz_DragOver(object sender, DragEventArgs e)
        {
            // Offers the move effect only for file drops while the box is enabled and the source
            // allows moving; otherwise the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && this.txtNetzwerklizenz.Enabled && (e.AllowedEffect & DragDropEffects.Move) != 0)
                e.Effect = DragDropEffects.Move;
        }

        private void txtNetzwerklizenz_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first dropped item is used, and only if it is a directory; a dropped
                // file is ignored without a message.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                try
                {
                    if (Directory.Exists(files[0]))
                        this.txtNetzwerklizenz.Text = CheckStatus.GetUniversalName(files[0], true);
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, files[0]), Properties.Resources.UeberschriftMeldungen);
                }
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageCodeFestlegen));
            this.lblNetzwerklizenz = new System.Windows.Forms.Label();
            this.txtNetzwerklizenz = new System.Windows.Forms.TextBox();
            this.btnNetzwerklizenz = new System.Windows.Forms.Button();
            this.rbStandardCode = new System.Windows.Forms.RadioButton();
            this.rbAlternativCode = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblVorhanden = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNetzwerklizenz
            // 
            resources.ApplyResources(this.lblNetzwerklizenz, "lblNetzwerklizenz");
            this.lblNetzwerklizenz.Name = "lblNetzwerklizenz";
            // 
            // txtNetzwerklizenz
            // 
            this.txtNetzwerklizenz.AllowDrop = true;
            resources.ApplyResources(this.txtNetzwerklizenz, "txtNetzwerklizenz");
            this.txtNetzwerklizenz.Name = "txtNetzwerklizenz";
            this.txtNetzwerklizenz.TextChanged += new System.EventHandler(this.txtNetzwerklizenz_TextChanged);
            this.txtNetzwerklizenz.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtNetzwerklizenz_DragDrop);
            this.txtNetzwerklizenz.DragOver += new System.Windows.Forms.DragEventHandler(this.txtNetzwerklizenz_DragOver);
            // 
            // btnNetzwerklizenz
            // 
            resources.ApplyResources(this.btnNetzwerklizenz, "btnNetzwerklizenz");
            this.btnNetzwerklizenz.Name = "btnNetzwerklizenz";
            this.btnNetzwerklizenz.UseVisualStyleBackColor = true;
            this.btnNetzwerklizenz.Click += new System.EventHandler(this.btnNetzwerklizenz_Click);
            // 
            // rbStandardCode
            // 
            resources.ApplyResources(this.rbStandardCode, "rbStandardCode");
            this.rbStandardCode.Checked = true;
            this.rbStandardCode.Name = "rbStandardCode";
            this.rbStandardCode.TabStop = true;
            this.rbStandardCode.UseVisualStyleBackColor = true;
            // 
            // rbAlternativCode
            // 
            resources.ApplyResources(this.rbAlternativCode, "rbAlternativCode");
            this.rbAlternativCode.Name = "rbAlternativCode";
            this.rbAlternativCode.TabStop = true;
            this.rbAlternativCode.UseVisualStyleBackColor = true;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // lblVorhanden
            // 
            resources.ApplyResources(this.lblVorhanden, "lblVorhanden");
            this.lblVorhanden.Name = "lblVorhanden";
            // 
            // PageCodeFestlegen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblVorhanden);
            this.Controls.Add(this.rbAlternativCode);
            this.Controls.Add(this.rbStandardCode);
            this.Controls.Add(this.btnNetzwerklizenz);
            this.Controls.Add(this.txtNetzwerklizenz);
            this.Controls.Add(this.lblNetzwerklizenz);
            this.Header = "Code festlegen";
            this.HelpId = 1012;
            this.Name = "PageCodeFestlegen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
