/*
 * Wizard page where the user picks either a licence file to install or a network licence location,
 * by typing, browsing or dropping a path. Next checks that the file exists and is not empty. In
 * file mode it then validates the file through Program.Lizenz, asks before accepting a demo or
 * replacing an existing licence, and installs it through Program.State. In network mode it stores
 * the universal path as the licence location. Both modes then clear pending requests and end with
 * ShowEnde, and any failed check returns false to keep the page open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace FenbeFen
{
  public partial class PageLizenzVerwenden : BasisSeite
  {
    public PageLizenzVerwenden()
    {
      InitializeComponent();
    }

    public override void Init()
    {
      base.Init();
      SetButtonNext(Properties.Resources.Verwenden, Properties.Resources.TooltipLizenzdateiVerwenden);
      // The network option is disabled when the settings allow single-seat licences only.
      if (Properties.Settings.Default.NurEinzelplatz)
        rbNetzlizenz.Enabled = false;
      else
        rbNetzlizenz.Enabled = true;
      InitLabel();
    }

    /// <summary>
    /// Sets the prompt for the chosen mode; Next also shows this text when no path was entered.
    /// </summary>
    private void InitLabel()
    {
      if (rbNetzlizenz.Checked)
        lblArt.Text = Properties.Resources.AuswahlNetzdatei;
      else
        lblArt.Text = Properties.Resources.AuswahlLizenzdatei;
    }

    public override bool Previous()
    {
      ResetButtonNext();
      ShowPage(form.pageStart);
      return true;
    }

    public override bool Next()
    {
      if (txtDatei.Text.Length == 0)
      {
        MessageBox.Show(lblArt.Text, Properties.Resources.UeberschriftMeldungen);
        return false;
      }

      // This check applies to both modes, so a network location must also name an existing,
      // non-empty file.
      FileInfo info = new FileInfo(txtDatei.Text);
      if (!info.Exists || info.Length == 0)
      {
        MessageBox.Show(String.Format(Properties.Resources.DateiExistiertNicht, txtDatei.Text), Properties.Resources.UeberschriftMeldungen);
        return false;
      }
      if (!rbNetzlizenz.Checked)
      {
        form.Cursor = Cursors.WaitCursor;
        LizenzStatus status = Program.Lizenz.CheckLizenzstatus(txtDatei.Text);
        form.Cursor = Cursors.Default;
        if (!status.Ok)
        {
          MessageBox.Show(String.Format(Properties.Resources.LizenzdateiUngueltig, txtDatei.Text), Properties.Resources.UeberschriftMeldungen);
          return false;
        }
        else
        {
          if (status.Demo)
          {
            if (MessageBox.Show(String.Format(Properties.Resources.LizenzIstDemo, txtDatei.Text), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
              return false;
          }
          // An existing single licence, or an existing network licence replaced by a non-network
          // file, gets the general overwrite question. Network over network gets its own question
          // below.
          if ((Program.State.Status == CheckStatus.EStatus.NetzLizenzvorhanden && status.Netzwerk == false) || Program.State.Status == CheckStatus.EStatus.EinzelLizenzVorhanden)
          {
            if (MessageBox.Show(String.Format(Properties.Resources.LizenzUeberschreiben, Program.State.Lizenzdatei), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
              return false;
          }
          // Hinweis: LizenzEinzel->Netzlizenz wird durch den Weg Anwendung beenden->Installieren->Anwenden abdeckt
          if (Program.State.Status == CheckStatus.EStatus.NetzLizenzvorhanden && status.Netzwerk == true)
          {
            if (MessageBox.Show(String.Format(Properties.Resources.Netzlizenzueberschreiben, Program.State.Lizenzdatei), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
              return false;
          }
          // A network licence file is stored under its universal name when one can be resolved; if
          // resolving fails, the typed path is kept.
          if (status.Netzwerk)
          {
            try
            { 
              txtDatei.Text = CheckStatus.GetUniversalName(info.FullName, false);
            }
            catch (Exception) 
            {
            }
          }
          // The comparison uses the path FileInfo resolved from the text as entered, not the
          // universal name set just above.
          if (info.FullName == Program.State.Lizenzdatei)
          {
            MessageBox.Show(String.Format(Properties.Resources.LizenzdateiBereitsBenutzt, info.FullName), Properties.Resources.UeberschriftMeldungen);
            return false;
          }

          // A network licence needs an existing licence location.
          if (status.Netzwerk && !Program.State.ExistLicLocation())
          {
            MessageBox.Show(Properties.Resources.NoLicLocation, Properties.Resources.UeberschriftMeldungen);
            return false;
          }

          form.Cursor = Cursors.WaitCursor;
          // Installs the file; a non-empty return is an error text.
          String meldung = Program.State.LizenzdateiVerwenden(txtDatei.Text);
          form.Cursor = Cursors.Default;
          if (meldung.Length > 0)
          {
            MessageBox.Show(meldung, Properties.Resources.UeberschriftMeldungen);
            return false;
          }
        }
      }
      else
      {
        String netzpfad = String.Empty;
        // Only Win32Exception is caught here; other exception types from GetUniversalName
        // propagate.
        try
        {
          netzpfad = CheckStatus.GetUniversalName(txtDatei.Text, false);
        }
        catch (System.ComponentModel.Win32Exception ex)
        {
          if (ex.NativeErrorCode == 1200 && txtDatei.Text.StartsWith("\\\\"))
          {
            // Win32 Error Code für nicht gemapptes Netzlaufwerk wurde von GetUniversalName geliefert oder Pfad zeigt ins Netzwerk
          }
          else
          {
            MessageBox.Show(String.Format(Properties.Resources.KeinNetzwerk, txtDatei.Text), Properties.Resources.UeberschriftMeldungen);
            return false;
          }
        }

        // When no universal name came back, e.g. after the tolerated error above, the typed path
        // is stored as it is.
        if (netzpfad.Length == 0)
          netzpfad = txtDatei.Text;
        Program.State.WriteLicLocation(netzpfad, false);
      }
      form.Cursor = Cursors.WaitCursor;
      Program.State.ClearAnforderung();
      form.Cursor = Cursors.Default;

      ShowEnde(Properties.Resources.FertigVerwenden);      
      return true;
    }

    private void rbNeueLizenz_CheckedChanged(object sender, EventArgs e)
    {
      InitLabel();
    }

    private void rbNetzlizenz_CheckedChanged(object sender, EventArgs e)
    {
      InitLabel();
    }

    private void btnDatei_Click(object sender, EventArgs e)
    {
      openFileDialog1.Title = lblArt.Text;
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        // In network mode a failed conversion shows a message and leaves the text box unchanged.
        if (rbNetzlizenz.Checked)
        {
          try
          {
            txtDatei.Text = CheckStatus.GetUniversalName(openFileDialog1.FileName, false);
          }
          catch (Exception)
          {
            MessageBox.Show(String.Format(Properties.Resources.KeinNetzwerk, openFileDialog1.FileName), Properties.Resources.UeberschriftMeldungen);
          }
        }
        else
        {
          txtDatei.Text = openFileDialog1.FileName;
        }
      }
    }

    private void txtDatei_DragOver(object sender, DragEventArgs e)
    {
      // Offers Copy only, and only when the source allows it, so the dropped file stays where it
      // is. Otherwise the drop effect stays None.
      if (e.Data.GetDataPresent(DataFormats.FileDrop) && (e.AllowedEffect & DragDropEffects.Copy) != 0)
        e.Effect = DragDropEffects.Copy;
    }

    private void txtDatei_DragDrop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        // Bei Multifileauswahl wird nur die erste Datei verwendet. 
        // Dies entupricht dem Verhalten des Windows Explorers.
        string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
        // Applies the same conversion as btnDatei_Click to the first dropped path.
        if (rbNetzlizenz.Checked)
        {
          try
          {
            txtDatei.Text = CheckStatus.GetUniversalName(paths[0], false);
          }
          catch (Exception)
          {
            MessageBox.Show(String.Format(Properties.Resources.KeinNetzwerk, paths[0]), Properties.Resources.UeberschriftMeldungen);
          }
        }
        else
        {
          txtDatei.Text = paths[0];
        }
      }
    }
  }
}
