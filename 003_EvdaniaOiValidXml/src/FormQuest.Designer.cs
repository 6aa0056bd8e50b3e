namespace Evdania.OiValidXml
{
    partial class FormQuest
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuest));
            this.cmdFehlerAnzeigen = new System.Windows.Forms.Button();
            this.cmdJa = new System.Windows.Forms.Button();
            this.cmdNein = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdFehlerAnzeigen
            // 
            this.cmdFehlerAnzeigen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFehlerAnzeigen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdFehlerAnzeigen.Location = new System.Drawing.Point(376, 152);
            this.cmdFehlerAnzeigen.Name = "cmdFehlerAnzeigen";
            this.cmdFehlerAnzeigen.Size = new System.Drawing.Size(112, 23);
            this.cmdFehlerAnzeigen.TabIndex = 16;
            this.cmdFehlerAnzeigen.Text = "&Fehler anzeigen";
            this.cmdFehlerAnzeigen.UseVisualStyleBackColor = true;
            this.cmdFehlerAnzeigen.Click += new System.EventHandler(this.cmdFehlerAnzeigen_Click);
            // 
            // cmdJa
            // 
            this.cmdJa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdJa.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdJa.Location = new System.Drawing.Point(134, 123);
            this.cmdJa.Name = "cmdJa";
            this.cmdJa.Size = new System.Drawing.Size(103, 24);
            this.cmdJa.TabIndex = 15;
            this.cmdJa.Text = "&Ja";
            this.cmdJa.UseVisualStyleBackColor = true;
            this.cmdJa.Click += new System.EventHandler(this.cmdJa_Click);
            // 
            // cmdNein
            // 
            this.cmdNein.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNein.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdNein.Location = new System.Drawing.Point(257, 123);
            this.cmdNein.Name = "cmdNein";
            this.cmdNein.Size = new System.Drawing.Size(96, 24);
            this.cmdNein.TabIndex = 14;
            this.cmdNein.Text = "&Nein";
            this.cmdNein.UseVisualStyleBackColor = true;
            this.cmdNein.Click += new System.EventHandler(this.cmdNein_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(38, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(405, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Die Validierung hat ergeben, dass die Datei nicht Schemakonform ist. ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(426, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Eine detaillierte Auflistung der Fehler ist über die Schaltfläche 'Fehler anzeigen' verfügbar.";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(38, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(392, 30);
            this.label3.TabIndex = 20;
            this.label3.Text = "Das Programm kann trotz der Fehler versuchen, die Datei zu importieren. Dies kann jedoch zu unverhersehbaren Problemen führen.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(121, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(243, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Soll die Datei trotzdem importiert werden?";
            // 
            // FormQuest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 178);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdFehlerAnzeigen);
            this.Controls.Add(this.cmdJa);
            this.Controls.Add(this.cmdNein);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Frage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdFehlerAnzeigen;
        private System.Windows.Forms.Button cmdJa;
        private System.Windows.Forms.Button cmdNein;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
