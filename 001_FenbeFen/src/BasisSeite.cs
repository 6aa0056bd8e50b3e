/*
 * Base for the wizard pages that are swapped into the content panel of one shared main form. Every
 * page reaches that form through a static field, so assigning Formular on any one page makes the
 * form available to all of them. Derived pages override Next, Previous and Entfernen, and call
 * ShowPage or ShowEnde to hand control to another page. Init has to run each time a page appears,
 * because it publishes the page as the form's current page. The button helpers swap the captions
 * and tooltips of the form's Next and Previous buttons for a while and restore them later.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen
{
	/// <summary>
	/// Basisklasse fuer alle Seiten, die im Lizenzassistent angezeigt werden.
	/// </summary>
	public class BasisSeite : UserControl
	{
		/// <summary>
		/// Static, so one form reference serves every page instance. It stays null until Formular
		/// is assigned, and every method that touches the form depends on it.
		/// </summary>
		protected static FrmMain form;
		private System.ComponentModel.IContainer components;
		private string btnNextText=String.Empty;
		private string btnNextTooltip=String.Empty;
		private string btnPreviousText=String.Empty;
		private string btnPreviousTooltip=String.Empty;
		private int m_HelpId=-1;
		protected string m_Header="";

		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BasisSeite()
		{
			// Fuer Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		public FrmMain Formular
		{
			set {form=value;}
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// Weiter ueberladen.
		/// </summary>
		/// <returns></returns>
		public virtual bool Next()
		{
			// The default false tells FrmMain that the page did not move, so the step indicator
			// stays as it is; Previous and Entfernen behave the same way.
			return false;
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// Zurueck ueberladen.
		/// </summary>
		/// <returns></returns>
		public virtual bool Previous()
		{
			return false;
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// Lizenz entfernen.
		/// </summary>
		/// <returns></returns>
		public virtual bool Entfernen()
		{
			return false;
		}

		//----------------------------------------------------------------------------
		protected void SetButtonNext(string caption, string tooltip)
		{
			// The original caption is saved only while the saved value is empty, so repeated calls
			// keep the first caption. Init refreshes the saved caption each time the page is
			// shown.
			if( btnNextText.Length == 0 ) {
				btnNextText=form.btnNext.Text;
			}

			form.btnNext.Text=caption;
			// The tooltip is saved once per page instance and is never refreshed, unlike the
			// caption.
			if( btnNextTooltip.Length == 0 ) {
				btnNextTooltip=form.toolTip1.GetToolTip(form.btnNext);
			}

			form.toolTip1.SetToolTip(form.btnNext, tooltip);
		}

		//----------------------------------------------------------------------------
		protected void ResetButtonNext()
		{
			form.btnNext.Text=btnNextText;
			form.toolTip1.SetToolTip(form.btnNext, btnNextTooltip);
		}

		//----------------------------------------------------------------------------
		protected void SetButtonPrevious(string caption, string tooltip)
		{
			// Unlike SetButtonNext, this saves the current caption and tooltip on every call, so
			// ResetButtonPrevious restores whatever the button showed just before the most recent
			// call.
			btnPreviousText=form.btnPrevious.Text;
			form.btnPrevious.Text=caption;
			btnPreviousTooltip=form.toolTip1.GetToolTip(form.btnPrevious);
			form.toolTip1.SetToolTip(form.btnPrevious, tooltip);
		}

		//----------------------------------------------------------------------------
		protected void ResetButtonPrevious()
		{
			form.btnPrevious.Text=btnPreviousText;
			form.toolTip1.SetToolTip(form.btnPrevious, btnPreviousTooltip);
		}

		//----------------------------------------------------------------------------
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		virtual public string Header
		{
			get {return m_Header;}
			set {m_Header=value;}
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// Wird bei jedem Anzeigen der Seite im Formular (Hauptdialog) aufgerufen.
		/// </summary>
		virtual public void Init()
		{
			// Setting currentPage here is what routes the form's Next, Previous, Help and Remove
			// buttons to this page.
			form.lblHeader.Text=m_Header;
			form.currentPage=this;

			// aktuellen Text des Next-Buttons sichern
			btnNextText=form.btnNext.Text;
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// Zeigt die angegebene Seite im Formular an (Hauptdialog).
		/// </summary>
		protected void ShowPage(BasisSeite page)
		{
			// Layout is suspended so that removing this page and adding the next one are laid out
			// in a single pass.
			form.SuspendLayout();
			form.panelInhalt.Controls.Remove(this);
			form.panelInhalt.Controls.Add(page);
			// Init runs after the page has been added, so the page is already in the panel when it
			// becomes the form's current page.
			page.Init();
			form.ResumeLayout();
		}

		//----------------------------------------------------------------------------
		protected void ShowEnde(String text)
		{
			form.SuspendLayout();
			form.panelInhalt.Controls.Remove(this);
			form.panelInhalt.Controls.Add(form.pageEnde);
			form.pageEnde.Init();
			// The summary is set after Init, so nothing Init does can overwrite it.
			form.pageEnde.txtSummary.Text=text;
			form.ResumeLayout();
		}

		//----------------------------------------------------------------------------
		protected void ShowEnde(String text, bool mitBrowser)
		{
			form.SuspendLayout();
			form.panelInhalt.Controls.Remove(this);
			form.panelInhalt.Controls.Add(form.pageEnde);
			form.pageEnde.Init();
			if(mitBrowser)
			{
				form.pageEnde.txtSummary.Visible=false;
				form.pageEnde.browser.Visible=true;
				// The text is encoded as UTF-8 bytes and passed to the browser as a stream, so the
				// HTML is rendered from memory without a file.
				UTF8Encoding encoding = new System.Text.UTF8Encoding();
				Byte[] bytes = encoding.GetBytes(text);
		        MemoryStream ms = new MemoryStream( bytes );
				form.pageEnde.browser.DocumentStream=ms;
				form.pageEnde.browser.AllowNavigation=false;
			}
			else
			{
				// Both controls' visibility is set in each branch because the same end page may
				// already have been shown in the other mode.
				form.pageEnde.txtSummary.Visible=true;
				form.pageEnde.browser.Visible=false;
				form.pageEnde.txtSummary.Text=text;
			}
			form.ResumeLayout();
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// HelpId definieren. Wenn ungleich -1 wird der Topic in der CHM-Datei gewählt.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		virtual public int HelpId
		{
			get {return m_HelpId;}
			set {m_HelpId=value;}
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// Zeigt die jeweils korrekte Hilfeseite an.
		/// </summary>
		public void Help()
		{
			try
			{
				// A value of -1 means no topic, and the help file opens at its default page. Any
				// other value is passed as its decimal string to select a topic.
				if (m_HelpId!=-1)
				{
					// Mono opens a topic only through the keyword overload (viewer argument "file::/topic").
					System.Windows.Forms.Help.ShowHelp(form, "file:Lizenzassistent.chm", m_HelpId.ToString());
				}
				else
				{
					System.Windows.Forms.Help.ShowHelp(form, "file:Lizenzassistent.chm");					
				}
			}
			catch (Exception e)
			{
				// Any failure to open help is reported in a message box instead of reaching the
				// button handler.
				MessageBox.Show(e.Message,Resources.UeberschriftMeldungen,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// AbstrakteSeite
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AbstrakteSeite";
			this.Size = new System.Drawing.Size(204, 77);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
