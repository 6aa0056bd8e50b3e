using System.Windows.Forms;

namespace FenbeFen
{
  partial class PageReset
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageReset));
      this.txtMeldung = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // txtMeldung
      // 
      resources.ApplyResources(this.txtMeldung, "txtMeldung");
      this.txtMeldung.Name = "txtMeldung";
      this.txtMeldung.ReadOnly = true;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.txtMeldung);
      this.Header = "Lizenzdatei zurücksetzen";
      this.HelpId = 1035;
      this.Name = "PageReset";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox txtMeldung;

  }
}
