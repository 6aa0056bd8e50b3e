namespace Evdania.ObtaRo
{
    partial class FrmValidationErrors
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmValidationErrors));
            this.lvErrors = new System.Windows.Forms.ListView();
            this.Row = new System.Windows.Forms.ColumnHeader();
            this.Type = new System.Windows.Forms.ColumnHeader();
            this.Message = new System.Windows.Forms.ColumnHeader();
            this.origin = new System.Windows.Forms.ColumnHeader();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvErrors
            // 
            this.lvErrors.AllowColumnReorder = true;
            resources.ApplyResources(this.lvErrors, "lvErrors");
            this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Row,
            this.Type,
            this.Message,
            this.origin});
            this.lvErrors.GridLines = true;
            this.lvErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvErrors.HideSelection = false;
            this.lvErrors.Name = "lvErrors";
            this.lvErrors.ShowItemToolTips = true;
            this.lvErrors.UseCompatibleStateImageBehavior = false;
            this.lvErrors.View = System.Windows.Forms.View.Details;
            // 
            // Row
            // 
            resources.ApplyResources(this.Row, "Row");
            // 
            // Type
            // 
            resources.ApplyResources(this.Type, "Type");
            // 
            // Message
            // 
            resources.ApplyResources(this.Message, "Message");
            // 
            // origin
            // 
            resources.ApplyResources(this.origin, "origin");
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCopy
            // 
            resources.ApplyResources(this.cmdCopy, "cmdCopy");
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.UseVisualStyleBackColor = true;
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // cmdSave
            // 
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // FrmValidationErrors
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCopy);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.lvErrors);
            this.Name = "FrmValidationErrors";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmValidationErrors_Load);
            this.SizeChanged += new System.EventHandler(this.FrmValidationErrors_SizeChanged);
            this.Shown += new System.EventHandler(this.FrmValidationErrors_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvErrors;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.ColumnHeader Row;
        private System.Windows.Forms.ColumnHeader Message;
        private System.Windows.Forms.ColumnHeader origin;
        private System.Windows.Forms.Button cmdCopy;
        private System.Windows.Forms.ColumnHeader Type;
        private System.Windows.Forms.Button cmdSave;
    }
}
