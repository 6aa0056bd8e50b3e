using System;
using System.Windows.Forms;

namespace FenbeFen
{
  partial class PageLizenzVerwenden
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageLizenzVerwenden));
      this.rbNetzlizenz = new System.Windows.Forms.RadioButton();
      this.rbNeueLizenz = new System.Windows.Forms.RadioButton();
      this.lblArt = new System.Windows.Forms.Label();
      this.txtDatei = new System.Windows.Forms.TextBox();
      this.btnDatei = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.SuspendLayout();
      // 
      // rbNetzlizenz
      // 
      resources.ApplyResources(this.rbNetzlizenz, "rbNetzlizenz");
      this.rbNetzlizenz.Name = "rbNetzlizenz";
      this.rbNetzlizenz.UseVisualStyleBackColor = true;
      this.rbNetzlizenz.CheckedChanged += new System.EventHandler(this.rbNetzlizenz_CheckedChanged);
      // 
      // rbNeueLizenz
      // 
      resources.ApplyResources(this.rbNeueLizenz, "rbNeueLizenz");
      this.rbNeueLizenz.Checked = true;
      this.rbNeueLizenz.Name = "rbNeueLizenz";
      this.rbNeueLizenz.TabStop = true;
      this.rbNeueLizenz.UseVisualStyleBackColor = true;
      this.rbNeueLizenz.CheckedChanged += new System.EventHandler(this.rbNeueLizenz_CheckedChanged);
      // 
      // lblArt
      // 
      resources.ApplyResources(this.lblArt, "lblArt");
      this.lblArt.Name = "lblArt";
      // 
      // txtDatei
      // 
      this.txtDatei.AllowDrop = true;
      resources.ApplyResources(this.txtDatei, "txtDatei");
      this.txtDatei.Name = "txtDatei";
      this.txtDatei.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtDatei_DragDrop);
      this.txtDatei.DragOver += new System.Windows.Forms.DragEventHandler(this.txtDatei_DragOver);
      // 
      // btnDatei
      // 
      resources.ApplyResources(this.btnDatei, "btnDatei");
      this.btnDatei.Name = "btnDatei";
      this.btnDatei.UseVisualStyleBackColor = true;
      this.btnDatei.Click += new System.EventHandler(this.btnDatei_Click);
      // 
      // openFileDialog1
      // 
      resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnDatei);
      this.Controls.Add(this.txtDatei);
      this.Controls.Add(this.lblArt);
      this.Controls.Add(this.rbNeueLizenz);
      this.Controls.Add(this.rbNetzlizenz);
      this.Header = "Lizenzdatei verwenden";
      this.HelpId = 1020;
      this.Name = "PageLizenzVerwenden";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.RadioButton rbNetzlizenz;
    private System.Windows.Forms.RadioButton rbNeueLizenz;
    private System.Windows.Forms.Label lblArt;
    private System.Windows.Forms.TextBox txtDatei;
    private System.Windows.Forms.Button btnDatei;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
  }
}
