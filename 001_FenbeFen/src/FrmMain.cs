/*
 * Main wizard window that holds one reused instance of each page and shows the active page inside
 * panelInhalt. Its Next, Previous, Help and Remove buttons are forwarded to whichever page last
 * ran Init. A column of five squares on the left panel shows progress: AnzahlSchritte decides how
 * many squares are visible and AktuellerSchritt colours them, and both redraw at once. When the
 * form is first shown it loads the license state, then prefills the contact page from two text
 * files that the contact page itself writes. Program.retCode carries the exit result, and the
 * closing handler asks for confirmation only while that value is still -1.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen
{
	/// <summary>
	/// Hauptformular des EVDANIA-Lizenzassistent.
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// State of one indicator square: its fill colour and whether it is drawn at all.
		/// </summary>
		class Rect 
		{
			public Color Farbe;
			public bool Sichtbar;

			public Rect(){}
		}

		/// <summary>
		/// Every page is created once with the form and kept for the form's lifetime, so text
		/// entered on a page survives moving back and forth.
		/// </summary>
		internal PageStart pageStart=new PageStart();
		internal PageLizenzAnfordern pageLizenzAnfordern=new PageLizenzAnfordern();
		internal PageLizenzVerwenden pageLizenzVerwenden=new PageLizenzVerwenden();
		internal PageLizenzinformation pageLizenzinformation=new PageLizenzinformation();
		internal PageCodeFestlegen pageCodeFestlegen=new PageCodeFestlegen();
		internal PageKontaktdaten pageKontaktangaben=new PageKontaktdaten();
		internal PageDatenSenden pageDatenSenden=new PageDatenSenden();
		internal PageAktivierung pageAktivierung=new PageAktivierung();
		internal PageEnde pageEnde=new PageEnde();
		internal PageReset pageReset=new PageReset();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelLinks;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button btnHelp;
		internal System.Windows.Forms.Button btnNext;
		internal System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblHeader;
		internal System.Windows.Forms.Panel panelInhalt;
		private System.Windows.Forms.PictureBox pictureEvdania;
		private System.Windows.Forms.Label lblVersion;
		internal System.Windows.Forms.ToolTip toolTip1;
		internal System.Windows.Forms.Button btnAbort;
		internal System.Windows.Forms.Button btnRemove;
		internal System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Set by BasisSeite.Init. The button handlers call into this page without a null check.
		/// </summary>
		internal BasisSeite currentPage;
		/// <summary>
		/// True when the settings always allow a reset, or when the license state is
		/// LizenzFehlerhaft. It is computed once, in the Shown handler.
		/// </summary>
		internal bool resetMoeglich;
		internal bool useLicLocation;
		internal string pfadLizenzdatei="";
		private int anzahlSchritte;
		private int aktuellerSchritt;
		private System.Collections.Generic.List<Rect> rechteckListe;
		private System.Drawing.Bitmap hintergrund;

		/// <summary>
		/// Cleans up all used resources.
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

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.panelLinks = new System.Windows.Forms.Panel();
			this.pictureEvdania = new System.Windows.Forms.PictureBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnAbort = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.panelInhalt = new System.Windows.Forms.Panel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelLinks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEvdania)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelLinks
			// 
			this.panelLinks.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.panelLinks, "panelLinks");
			this.panelLinks.Controls.Add(this.pictureEvdania);
			this.panelLinks.Name = "panelLinks";
			this.panelLinks.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLinks_Paint);
			// 
			// pictureEvdania
			// 
			this.pictureEvdania.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.pictureEvdania, "pictureEvdania");
			this.pictureEvdania.Image = global::FenbeFen.Properties.Resources.logo_50_86_transp;
			this.pictureEvdania.Name = "pictureEvdania";
			this.pictureEvdania.TabStop = false;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnRemove);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.btnAbort);
			this.panelButtons.Controls.Add(this.btnNext);
			this.panelButtons.Controls.Add(this.btnPrevious);
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Name = "panelButtons";
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.toolTip1.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnAbort
			// 
			resources.ApplyResources(this.btnAbort, "btnAbort");
			this.btnAbort.Name = "btnAbort";
			this.toolTip1.SetToolTip(this.btnAbort, resources.GetString("btnAbort.ToolTip"));
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// btnNext
			// 
			resources.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.Name = "btnNext";
			this.toolTip1.SetToolTip(this.btnNext, resources.GetString("btnNext.ToolTip"));
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			resources.ApplyResources(this.btnPrevious, "btnPrevious");
			this.btnPrevious.Name = "btnPrevious";
			this.toolTip1.SetToolTip(this.btnPrevious, resources.GetString("btnPrevious.ToolTip"));
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.lblStatus);
			this.panelTop.Controls.Add(this.lblVersion);
			this.panelTop.Controls.Add(this.lblHeader);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			this.panelTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTop_Paint);
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.Name = "lblStatus";
			// 
			// lblVersion
			// 
			resources.ApplyResources(this.lblVersion, "lblVersion");
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.DoubleClick += new System.EventHandler(this.lblVersion_DoubleClick);
			// 
			// lblHeader
			// 
			resources.ApplyResources(this.lblHeader, "lblHeader");
			this.lblHeader.Name = "lblHeader";
			// 
			// panelInhalt
			// 
			resources.ApplyResources(this.panelInhalt, "panelInhalt");
			this.panelInhalt.Name = "panelInhalt";
			// 
			// FrmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelInhalt);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.panelLinks);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "FrmMain";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Shown += new System.EventHandler(this.FrmMain_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
			this.panelLinks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureEvdania)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//----------------------------------------------------------------------------
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// The step counter moves only when the page reports that it changed pages. A failed
			// validation returns false and leaves the counter alone.
			if( currentPage.Next() )
			{
				AktuellerSchritt+=1;
			}
		}

		//----------------------------------------------------------------------------
		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(Resources.Abbruch,Resources.UeberschriftMeldungen,MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				// The code is set before Close so that FormClosing sees a value other than -1 and
				// does not ask a second time.
				Program.retCode=10;  // Abbruch durch Benutzer
				Close();
			}
		}

		//----------------------------------------------------------------------------
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			if( currentPage.Previous() )
			{
				AktuellerSchritt-=1;
			}
		}

		//----------------------------------------------------------------------------
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			currentPage.Help();
		}

		//----------------------------------------------------------------------------
		internal int AnzahlSchritte
		{
			get {return anzahlSchritte;}
			set
			{
				anzahlSchritte=value;
				// Squares are counted from 0 here, so a value of 3 shows squares 0 to 2 and hides
				// 3 and 4. A value of 5 or more shows all squares, and 0 or less hides all of
				// them.
				int i=0;
				foreach(Rect myRect in this.rechteckListe)
				{
					if(i<anzahlSchritte)
					{
						myRect.Sichtbar=true;
					}
					else
					{
						myRect.Sichtbar=false;
					}
					i++;
				}
				// Drawing through CreateGraphics updates the panel immediately instead of waiting
				// for a Paint event. Unlike AktuellerSchritt, drawing errors here are not caught.
				using(Graphics g=panelLinks.CreateGraphics()) this.RedrawStep(g);
			}
		}

		//----------------------------------------------------------------------------
		internal int AktuellerSchritt
		{
			get {return aktuellerSchritt;}
			set
			{
				aktuellerSchritt=value;
				// Counting starts at 1 here. For a value of 3, squares 1 and 2 turn green, square
				// 3 turns yellow, and squares 4 and 5 turn red; only squares that AnzahlSchritte
				// made visible are drawn in colour.
				int i = 1;
				foreach(Rect myRect in this.rechteckListe)
				{
					if(i<aktuellerSchritt)
					{
						myRect.Farbe=Color.Green; // OK
					}
					else if(i==aktuellerSchritt)
					{
						myRect.Farbe=Color.Yellow; // aktueller Schritt
					}
					else
					{
						myRect.Farbe=Color.Red; // noch nicht erreichbar
					}
					i++;
				}
				try
				{
					// Errors while drawing are caught and dropped, so a step change never fails
					// because of painting.
					using(Graphics g=panelLinks.CreateGraphics()) this.RedrawStep(g);
				}
				catch(Exception)
				{}
			}        
		}
		#region Startup + Shutdown

		//----------------------------------------------------------------------------
		/// <summary>
		/// Eigentlicher Konstruktor.
		/// </summary>
		public FrmMain()
		{
			InitializeComponent();
			// The title becomes the designer title, a dash, the program name, two spaces and the
			// version, with the name and version taken from the settings.
			this.Text=String.Format("{0} - {1}  {2}",this.Text,Settings.Default.Programmbezeichnung,Settings.Default.ProgrammVersion);

			// main page
			pageStart.Formular=this;

			// navigationsbuttons erzeugen
			bool isFirst=true;
			hintergrund = new Bitmap(panelLinks.Width,panelLinks.Height-pictureEvdania.Height);
			
			// Five squares are created. Only the first starts out visible and green.
			rechteckListe = new System.Collections.Generic.List<Rect>(5);
			rechteckListe.Add(new Rect());
			rechteckListe.Add(new Rect());
			rechteckListe.Add(new Rect());
			rechteckListe.Add(new Rect());
			rechteckListe.Add(new Rect());
			foreach(Rect myRect in this.rechteckListe)
			{
				if(isFirst)
				{
					myRect.Farbe=System.Drawing.Color.Green;
					isFirst=false;
					myRect.Sichtbar=true;     
				}
				else
				{
					myRect.Sichtbar=false;
				}
			}
			// Formular-Inhalt wird auf die Startseite gesetzt.
			// ACHTUNG: muss wegen des UserControl::Init()
			// danach passieren.
			panelInhalt.Controls.Add(pageStart);
		}

		//----------------------------------------------------------------------------
		private void FrmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A value of -1 means that neither the abort button nor the load-failure path has set
			// an exit code, so the user is asked before the window closes.
			if(Program.retCode==-1)
			{
				if(MessageBox.Show(Resources.Abbruch,Resources.UeberschriftMeldungen,MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)
				{
					// Abort aufgehoben.
					e.Cancel=true;
					return;
				}

				// Abbruch durch Benuter
				Program.retCode=10;
			}
		}


		private void FrmMain_Shown(object sender, System.EventArgs e)
		{
			// The indicator is reset to one visible square, marked yellow as the current step,
			// before the license state is loaded.
			AnzahlSchritte=1;
			AktuellerSchritt=1;
			try
			{
				Program.State.NameLizenzdatei=Settings.Default.NameLizenzdatei;
				Program.State.ProgrammBezeichnung=Settings.Default.Programmbezeichnung;
				Program.State.ProgrammVersion	  =Settings.Default.ProgrammVersion;

				// The license component is initialised with the two-letter UI language code, for
				// example "de" for a German UI. It then receives the shared state object, and only
				// after that is the state refreshed.
				Program.Lizenz.Init(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
				Program.Lizenz.Status=Program.State;
				Program.State.Refresh();
			}
			catch (Exception ex)
			{
				Program.DebugMeldungen.Add("Lizenzpfad: "+Program.State.Lizenzpfad);
				Program.DebugMeldungen.Add("Lizenzdatei: "+Program.State.Lizenzdatei);
				Program.DebugMeldungen.Add(String.Format(FenbeFen.Properties.Resources.FehlerLizenzDll,ex.Message));
				MessageBox.Show(String.Format(FenbeFen.Properties.Resources.FehlerLizenzDll,ex.Message),FenbeFen.Properties.Resources.UeberschriftMeldungen);
				// Exit code 12 is set before Close so that FormClosing does not ask for
				// confirmation.
				Program.retCode=12; // Fehler
				this.Close();
				return;
			}

			string msg=string.Empty;
			msg=Program.Lizenz.Prepare();
			// A non-empty message from Prepare is shown and logged, but the wizard still
			// continues.
			if(msg.Length>0)
			{
				MessageBox.Show(msg,FenbeFen.Properties.Resources.UeberschriftMeldungen);
				Program.DebugMeldungen.Add(msg);
			}

			if (Settings.Default.ResetImmerZulassen)
			{
				resetMoeglich=true;
			}
			else
			{
				resetMoeglich=(Program.State.Status==CheckStatus.EStatus.LizenzFehlerhaft);
			}

			// The start page is initialised only after the license state and resetMoeglich have
			// been set.
			pageStart.Init();

			// The file name is appended directly to Lizenzpfad. The file is used only if its first
			// line matches the expected header, and its second line becomes the license number on
			// the contact page.
			if (System.IO.File.Exists(Program.State.Lizenzpfad+"Lizenznummer.txt"))
			{
				using(StreamReader reader=new StreamReader(Program.State.Lizenzpfad+"Lizenznummer.txt"))
				{
					try
					{
						if(reader.ReadLine()=="EVDANIA Lizenznummer")
							this.pageKontaktangaben.txtLizenz.Text=reader.ReadLine();
					}
					catch (Exception ex)
					{
						Program.DebugMeldungen.Add("Lizenznummer.txt: "+ex.Message);
					}
				}
			}

			//versuche das Kundeninfo-File aus dem AppData-Verzeichnis zu öffnen
			if(System.IO.File.Exists(Application.UserAppDataPath + @"\KundenInfo.txt"))
			{
				using(StreamReader lizAssReader=new StreamReader(Application.UserAppDataPath + @"\KundenInfo.txt"))
				{
					try
					{
						// This is the layout that PageKontaktdaten.Next writes: a header line,
						// then the customer number, email and phone, one per line.
						if(lizAssReader.ReadLine()=="EVDANIA Kundeninformation")
						{
							pageKontaktangaben.txtKundennummer.Text=lizAssReader.ReadLine();
							pageKontaktangaben.txtEmail.Text=lizAssReader.ReadLine();
							pageKontaktangaben.txtTelefon.Text=lizAssReader.ReadLine();
						}
					}
					catch (Exception ex)
					{
						Program.DebugMeldungen.Add("KundenInfo.txt: "+ex.Message);
					}
				}
			}
		}
		#endregion

		#region Navigation
		private void RedrawStep(Graphics g)
		{
			// Squares are 10 by 10 pixels at x 39, stacked 50 pixels apart from y 68, so the five
			// squares start at y 68, 118, 168, 218 and 268.
			int startX=39;
			int startY=68;
			int step=50;
			int dotsize=10;
			Brush brush;
			foreach(Rect myRect in this.rechteckListe)
			{
				if(myRect.Sichtbar)
				{
					brush=new SolidBrush(myRect.Farbe);
				}
				else
				{
					// Hidden squares are painted in the panel's background colour, which erases a
					// square that was visible before.
					brush=new SolidBrush(panelLinks.BackColor);
				}
				g.FillRectangle(brush,startX,startY,dotsize,dotsize);
				brush.Dispose();
				startY+=step;
			}
		}

		private void panelLinks_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.RedrawStep(e.Graphics);
		}

		private void panelTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			
			System.Drawing.Pen bluePen=new Pen(Color.DarkBlue);
			// Draws a dark blue separator at y 32, from x 5 to x 521, below the header.
			g.DrawLine(bluePen,5,32,521,32);
			bluePen.Dispose();

		}
		#endregion

		
		#region Lizenz löschen
		/// <summary>
		/// The result of Entfernen is ignored, so the step indicator never changes here.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// aktuelle Seite versuchen Lizenzdatei zu entfernen
			currentPage.Entfernen();
		}
		private void lblVersion_DoubleClick(object sender, System.EventArgs e)
		{
		}

		#endregion
	}
}
