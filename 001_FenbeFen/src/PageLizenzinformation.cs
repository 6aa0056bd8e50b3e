/*
 * Shows the license's customer, module and system data in a tree with three fixed top nodes and
 * lets the user remove a user entry from a module. Init refills the tree from Program.Lizenz
 * between Prepare(true) and Quit. Selecting a third-level node enables the remove button, and
 * Entfernen passes that node's module ID and text to Lizenz.Remove. Next closes the form with exit
 * code 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen
{
  public class PageLizenzinformation : BasisSeite
  {
    private System.Windows.Forms.ToolTip toolTip1;
    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.TreeView treeview;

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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageLizenzinformation));
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.treeview = new System.Windows.Forms.TreeView();
      this.SuspendLayout();
      // 
      // treeview
      // 
      resources.ApplyResources(this.treeview, "treeview");
      this.treeview.Name = "treeview";
      this.treeview.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeview.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeview.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeview.Nodes2")))});
      this.treeview.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeview_AfterSelect);
      // 
      // PageLizenzinformation
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.treeview);
      this.Header = "Lizenzinformation anzeigen";
      this.HelpId = 1025;
      this.Name = "PageLizenzinformation";
      this.ResumeLayout(false);

    }

     public PageLizenzinformation()
    {
      InitializeComponent();
      // Mono drops a TreeNode's Name when it reads the node from the resources.
      treeview.Nodes[0].Name = "NodeKunde";
      treeview.Nodes[1].Name = "NodeModule";
      treeview.Nodes[2].Name = "NodeSystem";
    }

    public override void Init()
    {
      // Wait cursor while the license is read and the tree is filled.
      form.Cursor = Cursors.WaitCursor;

      base.Init();

      // The remove button is shown but stays disabled until treeview_AfterSelect sees a user node
      // selected.
      form.btnRemove.Visible = true;
      form.btnRemove.Enabled = false;
      SetButtonNext(Resources.Schliessen, Resources.TooltipBeenden);

      Program.Lizenz.Prepare(true);

      TreeNode node = treeview.Nodes["NodeKunde"];
      // Each branch is cleared first so that calling Init again does not duplicate entries.
      node.Nodes.Clear();
      node.Nodes.Add(string.Format(Resources.MeldungHersteller, Program.Lizenz.Hersteller));
      node.Nodes.Add(string.Format(Resources.MeldungProgramm, Program.Lizenz.Projekt));
      node.Nodes.Add(string.Format(Resources.MeldungKunde, Program.Lizenz.Kunde));

      List<ModulInfo> modules = Program.Lizenz.Module;
      node = treeview.Nodes["NodeModule"];
      node.Nodes.Clear();
      string strNode;
      TreeNode nodeModul;
      // Example: Total 5 with Demo and Days 30 gives "Name  (5, <DemoVersion>)" followed by
      // GueltigBis filled with 30. Total 0 only appends NichtVorhanden, and Days -1 adds no expiry
      // text.
      foreach (ModulInfo info in modules)
      {
        strNode = info.Name;
        if (info.Total == 0)
        {
          strNode += Resources.NichtVorhanden;
        }
        else
        {
          strNode += "  (" + info.Total.ToString();
          if (info.Demo)
          {
            strNode += ", " + Resources.DemoVersion;
          }
          strNode += ")";

          if (info.Days != -1)
          {
            strNode += string.Format(Resources.GueltigBis, info.Days);
          }
        }

        nodeModul = node.Nodes.Add(strNode);
        foreach (string benutzer in info.Benutzer)
        {
          TreeNode subNode = nodeModul.Nodes.Add(benutzer);
          // The module ID kept in the user node's Tag is what Entfernen sends to Lizenz.Remove.
          subNode.Tag = info.ID;
        }
      }

      node = treeview.Nodes["NodeSystem"];
      node.Nodes.Clear();

      node.Nodes.Add(string.Format(Resources.MeldungLizenzcode, Program.Lizenz.CopyProtectionCode,
        Program.Lizenz.GetInstallationCode(Program.Lizenz.CopyProtectionCode)));
      node.Nodes.Add(string.Format(Resources.MeldungLizenzdatei, Program.Lizenz.Lizenzdatei));
      node.Nodes.Add(string.Format(Resources.MeldungLizenzdateiID, Program.Lizenz.LizenzdateiID));
      node.Nodes.Add(string.Format(Resources.MeldungLizenzdateiVersion, Program.Lizenz.LizenzdateiVersion));
      node.Nodes.Add(string.Format(Resources.MeldungLizenzdateiDatum, Program.Lizenz.LizenzdateiDatum.ToString()));

      Program.Lizenz.Quit();

      this.treeview.Nodes["NodeModule"].Expand();

      form.Cursor = Cursors.Default;

      // When the start page chose activation, Previous becomes "new key" and leads back to the
      // activation page.
      if (form.pageStart.rbActivation.Checked)
      {
        SetButtonPrevious(Resources.NeuerSchluessel, Resources.TooltipNeuerSchluessel);
      }
    }

    public override bool Next()
    {
      // Main returns this value as the exit code once Application.Run ends; returning false keeps
      // the wizard from moving on.
      Program.retCode = 0;
      form.Close();
      return false;
    }

    public override bool Previous()
    {
      form.btnRemove.Visible = false;
      ResetButtonNext();
      if (form.pageStart.rbActivation.Checked)
      {
        ResetButtonPrevious();
        ShowPage(form.pageAktivierung);
      }
      else
      {
        ShowPage(form.pageStart);
      }

      return true;
    }

    private void treeview_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Expand and collapse actions are ignored. Level 2 nodes are the users under a module, below
      // the top nodes (0) and the module lines (1).
      if (e.Action != TreeViewAction.Collapse &&
        e.Action != TreeViewAction.Expand &&
        e.Node.IsSelected)
      {
        if (e.Node.Level == 2)
        {
          form.btnRemove.Enabled = true;
        }
        else
        {
          form.btnRemove.Enabled = false;
        }
      }
    }

    public override bool Entfernen()
    {
      TreeNode node = treeview.SelectedNode;
      if (node != null)
      {
        if (MessageBox.Show(string.Format(Resources.BenutzerEntfernen, node.Text), Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          string strError = Program.Lizenz.Remove(node.Tag as string, node.Text);
          if (strError.Length > 0)
          {
            MessageBox.Show(strError, Resources.UeberschriftMeldungen);
          }
          else
          {
            // The tree node is removed only when Remove reported no error.
            node.Remove();
          }
        }
      }

      return true;
    }
  }
}
