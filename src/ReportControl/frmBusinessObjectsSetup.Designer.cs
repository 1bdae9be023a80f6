namespace SRS_Reporting_Services_Server.ReportControl
{
    partial class frmBusinessObjectsSetup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBusinessObjectsSetup));
            this.tsBOSetup = new System.Windows.Forms.ToolStrip();
            this.tsbtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsbtnChange = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiStartAt = new System.Windows.Forms.ToolStripButton();
            this.msBOSetup = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mmiStart = new System.Windows.Forms.ToolStripMenuItem();
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miChange = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.wndReportControl = new AxXtremeReportControl.AxReportControl();
            this.tsBOSetup.SuspendLayout();
            this.msBOSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tsBOSetup
            // 
            this.tsBOSetup.AllowMerge = false;
            this.tsBOSetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnNew,
            this.tsbtnChange,
            this.tsbtnDelete,
            this.toolStripSeparator2,
            this.tiStartAt});
            this.tsBOSetup.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsBOSetup.Location = new System.Drawing.Point(0, 24);
            this.tsBOSetup.Name = "tsBOSetup";
            this.tsBOSetup.Size = new System.Drawing.Size(775, 23);
            this.tsBOSetup.TabIndex = 1;
            // 
            // tsbtnNew
            // 
            this.tsbtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNew.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewDocument;
            this.tsbtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNew.Name = "tsbtnNew";
            this.tsbtnNew.Size = new System.Drawing.Size(23, 20);
            this.tsbtnNew.ToolTipText = "Add New Business Object";
            this.tsbtnNew.Click += new System.EventHandler(this.tsbtnNew_Click);
            // 
            // tsbtnChange
            // 
            this.tsbtnChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnChange.Image = global::SRS_Reporting_Services_Server.Properties.Resources.CHANGE;
            this.tsbtnChange.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbtnChange.Name = "tsbtnChange";
            this.tsbtnChange.Size = new System.Drawing.Size(23, 20);
            this.tsbtnChange.ToolTipText = "Change";
            this.tsbtnChange.Click += new System.EventHandler(this.tsbtnChange_Click);
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Size = new System.Drawing.Size(23, 20);
            this.tsbtnDelete.ToolTipText = "Delete";
            this.tsbtnDelete.Click += new System.EventHandler(this.tsbtnDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // tiStartAt
            // 
            this.tiStartAt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiStartAt.Image = ((System.Drawing.Image)(resources.GetObject("tiStartAt.Image")));
            this.tiStartAt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiStartAt.Name = "tiStartAt";
            this.tiStartAt.Size = new System.Drawing.Size(23, 20);
            this.tiStartAt.ToolTipText = "Start at";
            this.tiStartAt.Click += new System.EventHandler(this.tiStartAt_Click);
            // 
            // msBOSetup
            // 
            this.msBOSetup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit});
            this.msBOSetup.Location = new System.Drawing.Point(0, 0);
            this.msBOSetup.Name = "msBOSetup";
            this.msBOSetup.Size = new System.Drawing.Size(775, 24);
            this.msBOSetup.TabIndex = 5;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmiStart,
            this.miNew,
            this.toolStripSeparator3,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            // 
            // mmiStart
            // 
            this.mmiStart.Image = ((System.Drawing.Image)(resources.GetObject("mmiStart.Image")));
            this.mmiStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mmiStart.Name = "mmiStart";
            this.mmiStart.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mmiStart.Size = new System.Drawing.Size(152, 22);
            this.mmiStart.Text = "&Start at";
            this.mmiStart.Click += new System.EventHandler(this.mmiStart_Click);
            // 
            // miNew
            // 
            this.miNew.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewDocument;
            this.miNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miNew.Name = "miNew";
            this.miNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.miNew.Size = new System.Drawing.Size(151, 22);
            this.miNew.Text = "&New";
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(148, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(151, 22);
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miChange,
            this.miDelete});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(39, 20);
            this.miEdit.Text = "&Edit";
            // 
            // miChange
            // 
            this.miChange.Image = global::SRS_Reporting_Services_Server.Properties.Resources.CHANGE;
            this.miChange.ImageTransparentColor = System.Drawing.Color.White;
            this.miChange.Name = "miChange";
            this.miChange.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.miChange.Size = new System.Drawing.Size(157, 22);
            this.miChange.Text = "&Change";
            this.miChange.Click += new System.EventHandler(this.miChange_Click);
            // 
            // miDelete
            // 
            this.miDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.miDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miDelete.Name = "miDelete";
            this.miDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.miDelete.Size = new System.Drawing.Size(157, 22);
            this.miDelete.Text = "&Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // wndReportControl
            // 
            this.wndReportControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wndReportControl.Location = new System.Drawing.Point(0, 47);
            this.wndReportControl.Name = "wndReportControl";
            this.wndReportControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndReportControl.OcxState")));
            this.wndReportControl.Size = new System.Drawing.Size(775, 333);
            this.wndReportControl.TabIndex = 6;
            this.wndReportControl.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.wndReportControl_KeyDownEvent);
            // 
            // frmBusinessObjectsSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(775, 380);
            this.Controls.Add(this.wndReportControl);
            this.Controls.Add(this.tsBOSetup);
            this.Controls.Add(this.msBOSetup);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBusinessObjectsSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Business Object Setup";
            this.Load += new System.EventHandler(this.frmBusinessObjectsSetup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBusinessObjectsSetup_FormClosing);
            this.tsBOSetup.ResumeLayout(false);
            this.tsBOSetup.PerformLayout();
            this.msBOSetup.ResumeLayout(false);
            this.msBOSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsBOSetup;
        private System.Windows.Forms.ToolStripButton tsbtnNew;
        private System.Windows.Forms.ToolStripButton tsbtnDelete;
        private System.Windows.Forms.ToolStripButton tsbtnChange;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tiStartAt;
        private System.Windows.Forms.MenuStrip msBOSetup;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem mmiStart;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miChange;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        public AxXtremeReportControl.AxReportControl wndReportControl;
    }
}
