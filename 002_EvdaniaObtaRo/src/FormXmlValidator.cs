/*
 * A modal dialog where the user enters or picks an XSD schema path and an XML file path.
 * XmlValidator.ShowGUI fills SchemaDatei before showing it and reads SchemaDatei and XmlDatei back
 * after the dialog returns OK. The OK button closes the dialog only when both paths name existing
 * files; Cancel always closes it with DialogResult.Cancel. When the dialog is shown, it takes its
 * owner's icon.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
	/// <summary>
	/// Zusammenfassung für FormXmlValidator
	/// </summary>
	internal partial class FormXmlValidator : System.Windows.Forms.Form
	{
		public FormXmlValidator()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Throws FileNotFoundException before any control is created when the schema path does not
		/// exist, so no dialog is built around a missing schema.
		/// </summary>
		public FormXmlValidator(String strSchema)
		{
			if (File.Exists(strSchema) == false)
			{
				throw new FileNotFoundException();
			}
			InitializeComponent();
			// Keeps the given schema and hides its row so that only the XML file can be picked.
			this.txtSchema.Text = strSchema;
			panelSchema.Visible = false;
		}

		/// <summary>
		/// Reads and writes the schema text box directly, so any text typed by the user is returned
		/// as is.
		/// </summary>
		public string SchemaDatei
		{
			get
			{
				return this.txtSchema.Text;
			}
			set
			{
				this.txtSchema.Text = value;
			}
		}

		public string XmlDatei
		{
			get
			{
				return this.txtXmlDatei.Text;
			}
		}

		private void cmdSelectSchema_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = Resource.DateifilterXSD;
				ofd.CheckFileExists = true;
				ofd.FilterIndex = 0;
				ofd.Multiselect = false;
				ofd.RestoreDirectory = true;
				
				// The text box changes only when the user confirms the dialog; cancelling keeps
				// the earlier path.
				if (ofd.ShowDialog(this) == DialogResult.OK)
				{
					this.txtSchema.Text = ofd.FileName;
				}
			}
		}

		private void cmdSelectXmlFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = Resource.DateiFilterXML;
				ofd.CheckFileExists = true;
				ofd.FilterIndex = 0;
				ofd.Multiselect = false;
				ofd.RestoreDirectory = true;
				
				if (ofd.ShowDialog(this) == DialogResult.OK)
				{
                    this.txtXmlDatei.Text = ofd.FileName;
				}
			}
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			// The schema is checked first, so when both files are missing only the schema message
			// appears. Returning without setting DialogResult keeps the dialog open.
			if (File.Exists(this.txtSchema.Text) == false)
			{
				MessageBox.Show(Resource.SchemaNichtGesetzt, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			} 
			
			if (File.Exists(this.txtXmlDatei.Text) == false)
			{
				MessageBox.Show(Resource.XmlDateiNichtGesetzt, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// Callers of ShowDialog test for this OK result before reading the paths.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
		}

		private void FormXmlValidator_Shown(object sender, EventArgs e)
		{
			SetIconOfParentDialog();
		}

		/// <summary>
		/// Setzt durch Abfragen wenn der Owner ein Icon besitzt, dieses auch für diesen Dialog
		/// </summary>
		private void SetIconOfParentDialog()
		{
			// Any failure while copying the icon is swallowed, so it cannot stop the dialog from
			// showing.
			try
			{
				if (Owner != null)
				{
					if (Owner != null && Owner.ShowIcon == true)
					{
						this.Icon = Owner.Icon;
						this.ShowIcon = true;
					}
				}
			}
			catch
			{ }
		}
	}
}
