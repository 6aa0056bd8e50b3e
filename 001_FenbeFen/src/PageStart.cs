/*
 * The start page of the licence wizard offers five radio buttons, each leading to one page, with
 * the request choice preselected. Init enables the reset choice only when the form allows it and
 * shows the current licence status. Next sets the form's step count for the chosen way before
 * showing that way's first page.
 */
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen
{
  /// <summary>
  /// Start page: one choice for each way into the wizard.
  /// </summary>
  public class PageStart : BasisSeite
  {
    private System.Windows.Forms.RadioButton rbAnfordern;
    private System.Windows.Forms.RadioButton rbVerwenden;
    private System.Windows.Forms.RadioButton rbInformation;
    /// <summary>
    /// Internal, unlike the other choices, so code outside the page can select the activation way.
    /// </summary>
    internal System.Windows.Forms.RadioButton rbActivation;
    private System.Windows.Forms.RadioButton rbReset;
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageStart));
      this.rbAnfordern = new System.Windows.Forms.RadioButton();
      this.rbVerwenden = new System.Windows.Forms.RadioButton();
      this.rbInformation = new System.Windows.Forms.RadioButton();
      this.rbActivation = new System.Windows.Forms.RadioButton();
      this.rbReset = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // rbAnfordern
      // 
      resources.ApplyResources(this.rbAnfordern, "rbAnfordern");
      this.rbAnfordern.Checked = true;
      this.rbAnfordern.Name = "rbAnfordern";
      this.rbAnfordern.TabStop = true;
      this.rbAnfordern.UseVisualStyleBackColor = true;
      // 
      // rbVerwenden
      // 
      resources.ApplyResources(this.rbVerwenden, "rbVerwenden");
      this.rbVerwenden.Name = "rbVerwenden";
      this.rbVerwenden.UseVisualStyleBackColor = true;
      // 
      // rbInformation
      // 
      resources.ApplyResources(this.rbInformation, "rbInformation");
      this.rbInformation.Name = "rbInformation";
      this.rbInformation.UseVisualStyleBackColor = true;
      // 
      // rbActivation
      // 
      resources.ApplyResources(this.rbActivation, "rbActivation");
      this.rbActivation.Name = "rbActivation";
      this.rbActivation.UseVisualStyleBackColor = true;
      // 
      // rbReset
      // 
      resources.ApplyResources(this.rbReset, "rbReset");
      this.rbReset.Name = "rbReset";
      this.rbReset.UseVisualStyleBackColor = true;
      // 
      // PageStart
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.rbReset);
      this.Controls.Add(this.rbActivation);
      this.Controls.Add(this.rbInformation);
      this.Controls.Add(this.rbVerwenden);
      this.Controls.Add(this.rbAnfordern);
      this.Header = "Was möchten Sie tun?";
      this.HelpId = 1010;
      this.Name = "PageStart";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public PageStart()
    {
      InitializeComponent();
    }

    public override void Init()
    {
      base.Init();
      // resetMoeglich is read from the form on every Init, so the reset choice follows the current
      // state each time the page is shown.
      rbReset.Enabled = form.resetMoeglich;
      // Shows the status name of the shared state, for example LizenzFehlerhaft.
      form.lblStatus.Text = Program.State.Status.ToString();
    }

    /// <summary>
    /// Shows the page of the chosen way; the step markers count the pages on that way.
    /// </summary>
    public override bool Next()
    {
      if (rbAnfordern.Checked)
      {
        // Without a choice of licence type the request starts with the code page.
        if (Settings.Default.NurEinzelplatz)
        {
          // Example: single-seat only skips the licence type page, so the request way has four
          // steps instead of five.
          form.AnzahlSchritte = 4;
          ShowPage(form.pageCodeFestlegen);
        }
        else
        {
          form.AnzahlSchritte = 5;
          ShowPage(form.pageLizenzAnfordern);
        }
      }
      else if (rbVerwenden.Checked)
      {
        form.AnzahlSchritte = 2;
        ShowPage(form.pageLizenzVerwenden);
      }
      else if (rbInformation.Checked)
      {
        form.AnzahlSchritte = 2;
        ShowPage(form.pageLizenzinformation);
      }
      else if (rbActivation.Checked)
      {
        form.AnzahlSchritte = 3;
        ShowPage(form.pageAktivierung);
      }
      else
      {
        form.AnzahlSchritte = 2;
        ShowPage(form.pageReset);
      }
      return true;
    }
  }
}
