using System.Windows.Forms;

namespace FenbeFen
{
  partial class PageEnde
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
      this.txtSummary = new System.Windows.Forms.TextBox();
      this.browser = new System.Windows.Forms.WebBrowser();
      this.SuspendLayout();
      //
      // txtSummary
      //
      this.txtSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtSummary.Location = new System.Drawing.Point(25, 0);
      this.txtSummary.Multiline = true;
      this.txtSummary.Name = "txtSummary";
      this.txtSummary.ReadOnly = true;
      this.txtSummary.Size = new System.Drawing.Size(448, 168);
      this.txtSummary.TabIndex = 0;
      this.txtSummary.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // browser
      // 
      this.browser.Location = new System.Drawing.Point(25, 0);
      this.browser.MinimumSize = new System.Drawing.Size(20, 20);
      this.browser.Name = "browser";
      this.browser.ScriptErrorsSuppressed = true;
      this.browser.Size = new System.Drawing.Size(448, 165);
      this.browser.TabIndex = 1;
      this.browser.Visible = false;
      //
      // PageEnde
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.browser);
      this.Controls.Add(this.txtSummary);
      this.Header = "Durchgeführte Aktionen";
      this.HelpId = 1038;
      this.Name = "PageEnde";
      this.Size = new System.Drawing.Size(494, 168);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    internal System.Windows.Forms.TextBox txtSummary;
    internal System.Windows.Forms.WebBrowser browser;
  }
}
