/*
 * Displays a list of XMLError entries in a details list view. The user can copy them to the
 * clipboard or save them as a UTF-8 file with one semicolon-separated line per error. The list is
 * passed in through the constructor, and rows are filled in only once the form is shown. The view
 * is capped at 10000 rows, but copy and save always use the full list. Both outputs write row,
 * message and XPath, and leave out the severity that the view shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Text;
using System.IO;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
	/// <summary>
	/// Zusammenfassung für FrmValidationErrors.
	/// </summary>
	internal partial class FrmValidationErrors : System.Windows.Forms.Form
	{
		#region Fields

		/// <summary>
		/// Set only by the constructor and read by FillList, cmdCopy_Click and cmdSave_Click.
		/// </summary>
		private List<XMLError> m_lstErrors;
		#endregion

		#region Methods
		/// <summary>
		/// Ruft den c'tor ensprechend auf.
		/// </summary>
		public FrmValidationErrors()
		{
			// Always throws, so the form can only be built with an error list.
			throw new InvalidOperationException();
		}

		public FrmValidationErrors(List<XMLError> lstErrors)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			m_lstErrors = lstErrors;
		}



		private void cmdOk_Click(object sender, EventArgs e)
		{
			this.Close();
		}



		private void FrmValidationErrors_Load(object sender, EventArgs e)
		{
		}

		private void FrmValidationErrors_SizeChanged(object sender, EventArgs e)
		{
		}

		private void cmdCopy_Click(object sender, EventArgs e)
		{
            StringBuilder sb = new StringBuilder();

            try
            {
                foreach (XMLError error in m_lstErrors)
                {
                    // Each error becomes a line such as 12;message;/a/b/.
                    sb.Append(error.Row.ToString() + ";" + error.ErrorMsg + ";" + error.XPath + "\r\n");
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, ex.Message, string.Empty);
            }

            // This runs even after the catch, so the clipboard gets whatever rows were appended
            // before a failure.
            Clipboard.SetText(sb.ToString());
		}

		private void FrmValidationErrors_Shown(object sender, EventArgs e)
		{
			SetIconOfParentDialog();
			FillList();
		}

		/// <summary>
		/// Setzt durch Abfragen wenn der Owner ein Icon besitzt, dieses auch für diesen Dialog
		/// </summary>
		private void SetIconOfParentDialog()
		{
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

		private void FillList()
		{
			int iMaxErrorCount = 10000;
			// With 12500 errors, iCount is 10000 and the message reports 12500 and 10000. With 30
			// errors, iCount is 30 and no message appears.
			int iCount = Math.Min(m_lstErrors.Count, iMaxErrorCount);

			if (iMaxErrorCount < m_lstErrors.Count)
			{
				MessageBox.Show(this, string.Format(Resource.ZuvieleFehler, m_lstErrors.Count, iMaxErrorCount), string.Empty);
			}

			// Mono's list view lays out again after each added row unless updates are suspended.
			this.lvErrors.BeginUpdate();
			try
			{
				XMLError error = null;
				for (int i = 0; i < iCount; i++)
				{
					error = m_lstErrors[i];
					// The text and the three sub-items must follow the column order Row, Type,
					// Message, origin.
					ListViewItem objItem = new ListViewItem(error.Row.ToString());
					objItem.SubItems.Add(error.SeverityDescription);
					objItem.SubItems.Add(error.ErrorMsg);
					objItem.SubItems.Add(error.XPath);
					objItem.ToolTipText = error.Row.ToString() + " - " + error.ErrorMsg + " - " + error.XPath;
					this.lvErrors.Items.Add(objItem);
				}
			}
			catch
			{
			}
			// This sits after the catch, so the list view resumes drawing even when adding a row
			// failed.
			this.lvErrors.EndUpdate();
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.CheckPathExists = true;
			sfd.Filter = Resource.FilterCSVDateien;

			if (sfd.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					using (StreamWriter sw = new StreamWriter(sfd.FileName, false, Encoding.UTF8))
					{
						// Writes every error, including any beyond the 10000 shown, and overwrites
						// an existing file.
						foreach (XMLError error in m_lstErrors)
						{
							sw.WriteLine(error.Row.ToString() + ";" + error.ErrorMsg + ";" + error.XPath);
						}
						sw.Close();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, string.Empty);
				}
			}

		}

		private void cmdHilfe_Click(object sender, EventArgs e)
		{
		}
		#endregion
	}
}
