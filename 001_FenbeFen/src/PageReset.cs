/*
 * Wizard page that explains, based on Program.State.Status, why the licence should be reset and
 * performs the reset after the user confirms. Init sets deleteLicLocation to decide whether Next
 * deletes the licence location or resets the licence file.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace FenbeFen
{
  public partial class PageReset : BasisSeite
  {
    /// <summary>
    /// Set in Init on every visit, so a choice from an earlier visit never carries over.
    /// </summary>
    private bool deleteLicLocation;

    public PageReset()
    {
      InitializeComponent();
    }

    public override void Init()
    {
      base.Init();
      deleteLicLocation = false;
      SetButtonNext(Properties.Resources.Zuruecksetzen, Properties.Resources.TooltipReset);

      String lizenzFile = Program.State.Lizenzdatei;
      txtMeldung.Text = "";
      switch(Program.State.Status)
      {
        case CheckStatus.EStatus.LizenzFehlerhaft:
          // A faulty licence whose file still exists gets a reset of the file. A missing file
          // means the stored location is deleted instead.
          if (File.Exists(lizenzFile))
            txtMeldung.Text = String.Format(Properties.Resources.LizenzdateiUngueltig, lizenzFile);
          else
          {
            txtMeldung.Text = String.Format(Properties.Resources.LizenzdateiNichtGefunden, lizenzFile);
            txtMeldung.Text += Properties.Resources.LicLocationReset;
            this.deleteLicLocation = true;
          }
          break;
        case CheckStatus.EStatus.LicLocationFehlerhaft:
          // The name is appended to Lizenzpfad without a separator, so the shown path is complete
          // only when Lizenzpfad ends in one.
          txtMeldung.Text = String.Format(Properties.Resources.LicLocationFehler, Program.State.Lizenzpfad + "liclocation"); 
          txtMeldung.Text += Properties.Resources.LicLocationReset;
          this.deleteLicLocation = true;
          break;
        case CheckStatus.EStatus.SystemdatumManipuliert:
                    txtMeldung.Text = Properties.Resources.SystemdatumManipuliert;
                    break;
        default:
          txtMeldung.Text = String.Format(Properties.Resources.MeldungLizenzdatei, lizenzFile);
          break;
      }
    }


    public override bool Previous()
    {
      ResetButtonNext();
      ShowPage(form.pageStart);
      return true;
    }

    /// <summary>
    /// Returns false in every branch, even after a successful reset, which finishes through
    /// ShowEnde. A No answer keeps the page open with nothing changed.
    /// </summary>
    public override bool Next()
    {
      if (MessageBox.Show(Properties.Resources.NachfrageReset, Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
      {
        if (this.deleteLicLocation)
        {
          String meldung = Program.State.DeleteLicLocation();
          if (meldung.Length > 0)
          {
            MessageBox.Show(meldung, Properties.Resources.UeberschriftMeldungen);
            return false;
          }
        }
        else
        { 
          String meldung = Program.State.ResetLizenzdatei();
          if (meldung.Length > 0)
          {
            MessageBox.Show(meldung, Properties.Resources.UeberschriftMeldungen);
            return false;
          }
        }
        Program.State.ClearAnforderung();
        // The message names the action by the current text of the next button.
        ShowEnde(String.Format(Properties.Resources.AktionErledigt, form.btnNext.Text));
      }
      return false;
    }
  }
}
