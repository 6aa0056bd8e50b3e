/*
 * Modal question shown after a failed validation: Ja and Nein set DialogResult to Yes or No and
 * close the form, while the error button asks the validator to show its error list owned by this
 * form, leaving the question open.
 */
using System;
using System.Windows.Forms;
using Evdania.ObtaRo;

namespace Evdania.OiValidXml
{
    public partial class FormQuest : Form
    {
        XmlValidator m_xv;

        public FormQuest(XmlValidator xv)
        {
            InitializeComponent();
            m_xv = xv;
        }

        private void cmdJa_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void cmdNein_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void cmdFehlerAnzeigen_Click(object sender, EventArgs e)
        {
            m_xv.ShowErrorDialog(this);
        }
    }
}
