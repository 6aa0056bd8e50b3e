/*
 * Last wizard page. Init sets the program's return code to 0 and hides the back, abort and status
 * controls, and Next closes the main form.
 */
using System.Windows.Forms;


namespace FenbeFen
{
  public partial class PageEnde : BasisSeite
  {
    public PageEnde()
    {
      InitializeComponent();
    }

    public override void Init()
    {
      Program.retCode = 0;
      base.Init();
      SetButtonNext(Properties.Resources.Schliessen, Properties.Resources.TooltipSchliessen);
      form.btnPrevious.Visible = false;
      form.btnAbort.Visible = false;

      form.lblStatus.Visible = false;
    }

    public override bool Next()
    {
      form.Close();
      return true;
    }
  }
}
