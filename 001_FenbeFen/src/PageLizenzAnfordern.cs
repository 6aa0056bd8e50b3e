/*
 * A wizard page that offers a single-seat or a network licence, with single seat preselected. Next
 * always moves on to the code page and Previous back to the start page, and both report success.
 */
namespace FenbeFen
{
  /// <summary>
  /// Choice of the licence type to request: single seat or network.
  /// </summary>
  public class PageLizenzAnfordern : BasisSeite
  {
    internal System.Windows.Forms.RadioButton rbEinzelplatz;
    /// <summary>
    /// Internal, so the wizard form and the tests can read or set the chosen licence type.
    /// </summary>
    internal System.Windows.Forms.RadioButton rbNetzwerk;
    private System.ComponentModel.IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageLizenzAnfordern));
      this.rbEinzelplatz = new System.Windows.Forms.RadioButton();
      this.rbNetzwerk = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // rbEinzelplatz
      // 
      resources.ApplyResources(this.rbEinzelplatz, "rbEinzelplatz");
      this.rbEinzelplatz.Checked = true;
      this.rbEinzelplatz.Name = "rbEinzelplatz";
      this.rbEinzelplatz.TabStop = true;
      this.rbEinzelplatz.UseVisualStyleBackColor = true;
      // 
      // rbNetzwerk
      // 
      resources.ApplyResources(this.rbNetzwerk, "rbNetzwerk");
      this.rbNetzwerk.Name = "rbNetzwerk";
      this.rbNetzwerk.UseVisualStyleBackColor = true;
      // 
      // PageLizenzAnfordern
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.rbNetzwerk);
      this.Controls.Add(this.rbEinzelplatz);
      this.Header = "Lizenzart wählen";
      this.HelpId = 1011;
      this.Name = "PageLizenzAnfordern";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public PageLizenzAnfordern()
    {
      InitializeComponent();
    }

    public override bool Next()
    {
      ShowPage(form.pageCodeFestlegen);
      return true;
    }

    public override bool Previous()
    {
      ShowPage(form.pageStart);
      return true;
    }
  }
}
