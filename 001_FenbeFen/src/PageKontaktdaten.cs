/*
 * Page that collects the license number, customer number, email and phone. Next checks the fields
 * in that order and stops at the first invalid one, showing a message and focusing that field.
 * Only when all of them pass does it save the values to the two text files that FrmMain reads on
 * startup, and then it moves on to the data-sending page.
 */
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen
{
	/// <summary>
	/// Seite für die Eingabe der Kontaktdaten.
	/// </summary>
	public class PageKontaktdaten : BasisSeite
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		internal System.Windows.Forms.TextBox txtLizenz;
		internal System.Windows.Forms.TextBox txtKundennummer;
		internal System.Windows.Forms.TextBox txtEmail;
		internal System.Windows.Forms.TextBox txtTelefon;

		/// <summary>
		/// Eigentlicher Konstruktor.
		/// </summary>
		public PageKontaktdaten()
		{
			InitializeComponent();
		}

		public override void Init()
		{
			base.Init();
			txtLizenz.Focus();
		}

		public override bool Next()
		{
			// Two letters, then any single character, then exactly four digits; "AB-1234" and
			// "AB.1234" both match.
			Regex regLizNr = new Regex(@"^[a-zA-Z]{2,2}.[0-9]{4,4}$");
			Regex regEmail = new Regex(@"^([\w\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w\-]+\.)+))([\w]{2,4}|[0-9]{1,3})(\]?)$");
			// At least one character, made only of digits, parentheses, hyphen, plus, dot,
			// whitespace or slash, so "+49 (30) 123-45" passes and an empty field fails.
			Regex regPhone = new Regex(@"^[0-9\(\)\-\+\.\s\/]+$");

			if( !regLizNr.IsMatch(txtLizenz.Text) )
			{
				MessageBox.Show(Resources.IllegaleLizenznummer, Resources.UeberschriftMeldungen);
				txtLizenz.Focus();
				return false;
			}

			// The customer number only has to be non-empty.
			if( txtKundennummer.Text.Length == 0 )
			{
				MessageBox.Show(Resources.KundennummerFehlt, Resources.UeberschriftMeldungen);
				txtKundennummer.Focus();
				return false;
			}

			if( !regEmail.IsMatch(txtEmail.Text) )
			{
				MessageBox.Show(Resources.IllegaleEmail, Resources.UeberschriftMeldungen);
				txtEmail.Focus();
				return false;
			}

			if( !regPhone.IsMatch(txtTelefon.Text) )
			{
				MessageBox.Show(Resources.IllegaleTelefonnummer, Resources.UeberschriftMeldungen);
				txtTelefon.Focus();
				return false;
			}

			// Any existing file is overwritten, so only the latest values remain for the next
			// start.
			using(StreamWriter licNrFile=new StreamWriter(Program.State.Lizenzpfad+"Lizenznummer.txt"))
			{
				licNrFile.WriteLine("EVDANIA Lizenznummer");
				licNrFile.WriteLine(txtLizenz.Text);
			}

			// standardmäßig im AppData-Verzeichnis abspeichern
			string path = Application.UserAppDataPath + @"\KundenInfo.txt";

			using(StreamWriter outfile = new StreamWriter(path))
			{
				outfile.WriteLine("EVDANIA Kundeninformation");
				outfile.WriteLine(txtKundennummer.Text);
				outfile.WriteLine(txtEmail.Text);
				outfile.WriteLine(txtTelefon.Text);
			}

			// Returning true after ShowPage lets FrmMain move the indicator one step forward.
			ShowPage(form.pageDatenSenden);
			return true;
		}

		public override bool Previous()
		{
			// Returning true makes FrmMain move the indicator one step back.
			ShowPage(form.pageCodeFestlegen);
			return true;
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
		

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageKontaktdaten));
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txtLizenz = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtTelefon = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtKundennummer = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// txtLizenz
			// 
			resources.ApplyResources(this.txtLizenz, "txtLizenz");
			this.txtLizenz.Name = "txtLizenz";
			this.toolTip1.SetToolTip(this.txtLizenz, resources.GetString("txtLizenz.ToolTip"));
			// 
			// txtEmail
			// 
			resources.ApplyResources(this.txtEmail, "txtEmail");
			this.txtEmail.Name = "txtEmail";
			this.toolTip1.SetToolTip(this.txtEmail, resources.GetString("txtEmail.ToolTip"));
			// 
			// txtTelefon
			// 
			resources.ApplyResources(this.txtTelefon, "txtTelefon");
			this.txtTelefon.Name = "txtTelefon";
			this.toolTip1.SetToolTip(this.txtTelefon, resources.GetString("txtTelefon.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtKundennummer
			// 
			resources.ApplyResources(this.txtKundennummer, "txtKundennummer");
			this.txtKundennummer.Name = "txtKundennummer";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// PageKontaktdaten
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtTelefon);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtKundennummer);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtLizenz);
			this.Controls.Add(this.label1);
			this.Header = "Kontaktangaben";
			this.HelpId=1014;
			this.Name = "PageKontaktdaten";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
