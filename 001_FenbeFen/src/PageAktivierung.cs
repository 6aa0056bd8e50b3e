/*
 * Wizard page where the user enters an activation key for the license file. Next checks the key's
 * format, applies it to the shared Program.Lizenz between Prepare and Quit, and then shows the
 * license information page. Previous returns to the start page.
 */
using System.Windows.Forms;

using FenbeFen.Properties;

namespace FenbeFen
{
  public class PageAktivierung : BasisSeite
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtActivation;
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageAktivierung));
      this.label1 = new System.Windows.Forms.Label();
      this.txtActivation = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // txtActivation
      // 
      resources.ApplyResources(this.txtActivation, "txtActivation");
      this.txtActivation.Name = "txtActivation";
      // 
      // PageAktivierung
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.txtActivation);
      this.Controls.Add(this.label1);
      this.Header = "Lizenzdatei mit Aktivierungsschlüssel erweitern";
      this.HelpId = 1030;
      this.Name = "PageAktivierung";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    public PageAktivierung()
    {
      InitializeComponent();
    }

    public override void Init()
    {
      base.Init();
      // Next is relabelled as "activate" here; both Previous and Next restore it.
      SetButtonNext(Resources.Aktivieren, Resources.TooltipAktivieren);
    }

    public override bool Previous()
    {
      ResetButtonNext();
      ShowPage(form.pageStart);
      return true;
    }

    public override bool Next()
    {
      // Six groups of exactly five word characters (letters, digits or underscore) joined by
      // hyphens, 35 characters in all.
      System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\w{5,5}\-\w{5,5}\-\w{5,5}\-\w{5,5}\-\w{5,5}\-\w{5,5}$");
      if (!regex.Match(txtActivation.Text).Success)
      {
        MessageBox.Show(Resources.IllegalerActivationKey, Resources.UeberschriftMeldungen);
        return false;
      }

      Program.Lizenz.Prepare();
      string strError = Program.Lizenz.ApplyActivation(txtActivation.Text);
      if (strError.Length > 0)
      {
        MessageBox.Show(strError, Resources.UeberschriftMeldungen);
        return false;
      }

      Program.Lizenz.Quit();

      // Cleared so the next visit to this page starts with an empty key.
      txtActivation.Text = "";
      ResetButtonNext();
      ShowPage(form.pageLizenzinformation);
      return true;
    }
  }
}
