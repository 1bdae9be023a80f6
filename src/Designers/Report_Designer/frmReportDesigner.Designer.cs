namespace SRS_Reporting_Services_Server.Designers.Report_Designer {
    partial class frmReportDesigner {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportDesigner));
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCopy = new System.Windows.Forms.ToolStripButton();
            this.tsDelete = new System.Windows.Forms.ToolStripButton();
            this.tsDesign = new System.Windows.Forms.ToolStripButton();
            this.tsSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmTreeReports = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiTreeCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiTreeDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmTreeDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.panelA = new System.Windows.Forms.Panel();
            this.trvReports = new System.Windows.Forms.TreeView();
            this.ilMaintain = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.frmPanel = new System.Windows.Forms.Panel();
            this.panelB = new System.Windows.Forms.Panel();
            this.wndReportControl = new AxXtremeReportControl.AxReportControl();
            this.axImageManager1 = new AxXtremeCommandBars.AxImageManager();
            this.DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
            this.msMain.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.cmTreeReports.SuspendLayout();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            //
            // msMain
            //
            this.msMain.AllowMerge = false;
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miView,
            this.miHelp});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(721, 24);
            this.msMain.TabIndex = 1;
            //
            // miFile
            //
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.miFileExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(89, 6);
            //
            // miFileExit
            //
            this.miFileExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miFileExit.Name = "miFileExit";
            this.miFileExit.Size = new System.Drawing.Size(92, 22);
            this.miFileExit.Text = "Exit";
            this.miFileExit.Click += new System.EventHandler(this.miFileExit_Click);
            //
            // miEdit
            //
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEditCopy,
            this.miEditDelete,
            this.miEditDesign});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(39, 20);
            this.miEdit.Text = "&Edit";
            //
            // miEditCopy
            //
            this.miEditCopy.Image = SRS_Reporting_Services_Server.Properties.Resources.Copy;
            this.miEditCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEditCopy.Name = "miEditCopy";
            this.miEditCopy.Size = new System.Drawing.Size(148, 22);
            this.miEditCopy.Text = "&Copy";
            this.miEditCopy.Click += new System.EventHandler(this.miEditCopy_Click);
            //
            // miEditDelete
            //
            this.miEditDelete.Image = SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.miEditDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEditDelete.Name = "miEditDelete";
            this.miEditDelete.Size = new System.Drawing.Size(148, 22);
            this.miEditDelete.Text = "&Delete";
            this.miEditDelete.Click += new System.EventHandler(this.miEditDelete_Click);
            //
            // miEditDesign
            //
            this.miEditDesign.Image = SRS_Reporting_Services_Server.Properties.Resources.DesignReport;
            this.miEditDesign.ImageTransparentColor = System.Drawing.Color.White;
            this.miEditDesign.Name = "miEditDesign";
            this.miEditDesign.Size = new System.Drawing.Size(148, 22);
            this.miEditDesign.Text = "&Design Report";
            this.miEditDesign.Click += new System.EventHandler(this.miEditDesign_Click);
            //
            // miView
            //
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewPreview});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(44, 20);
            this.miView.Text = "&View";
            this.miView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // miViewPreview
            //
            this.miViewPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miViewPreview.Name = "miViewPreview";
            this.miViewPreview.Size = new System.Drawing.Size(153, 22);
            this.miViewPreview.Text = "&Report Preview";
            this.miViewPreview.Click += new System.EventHandler(this.miViewPreview_Click);
            //
            // miHelp
            //
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelpContents});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(44, 20);
            this.miHelp.Text = "&Help";
            this.miHelp.Click += new System.EventHandler(this.miHelp_Click);
            //
            // miHelpContents
            //
            this.miHelpContents.Image = SRS_Reporting_Services_Server.Properties.Resources.Help;
            this.miHelpContents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miHelpContents.Name = "miHelpContents";
            this.miHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.miHelpContents.Size = new System.Drawing.Size(141, 22);
            this.miHelpContents.Text = "&Contents";
            //
            // tsMain
            //
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSep1,
            this.tsCopy,
            this.tsDelete,
            this.tsDesign,
            this.tsSep2});
            this.tsMain.Location = new System.Drawing.Point(0, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(721, 25);
            this.tsMain.TabIndex = 2;
            this.tsMain.Text = "toolStrip1";
            //
            // tsSep1
            //
            this.tsSep1.Name = "tsSep1";
            this.tsSep1.Size = new System.Drawing.Size(6, 25);
            //
            // tsCopy
            //
            this.tsCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsCopy.Image = SRS_Reporting_Services_Server.Properties.Resources.Copy;
            this.tsCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCopy.Name = "tsCopy";
            this.tsCopy.Size = new System.Drawing.Size(23, 22);
            this.tsCopy.Text = "Copy";
            this.tsCopy.Click += new System.EventHandler(this.tsCopy_Click);
            //
            // tsDelete
            //
            this.tsDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsDelete.Image = SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.tsDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(23, 22);
            this.tsDelete.Text = "Delete";
            this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
            //
            // tsDesign
            //
            this.tsDesign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsDesign.Image = SRS_Reporting_Services_Server.Properties.Resources.DesignReport;
            this.tsDesign.ImageTransparentColor = System.Drawing.Color.White;
            this.tsDesign.Name = "tsDesign";
            this.tsDesign.Size = new System.Drawing.Size(23, 22);
            this.tsDesign.Text = "Design Report";
            this.tsDesign.Click += new System.EventHandler(this.tsDesign_Click);
            //
            // tsSep2
            //
            this.tsSep2.Name = "tsSep2";
            this.tsSep2.Size = new System.Drawing.Size(6, 25);
            //
            // cmTreeReports
            //
            this.cmTreeReports.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiTreeCopy,
            this.cmiTreeDelete,
            this.cmTreeDesign});
            this.cmTreeReports.Name = "cmReports";
            this.cmTreeReports.Size = new System.Drawing.Size(149, 70);
            this.cmTreeReports.Text = "R&estore ";
            //
            // cmiTreeCopy
            //
            this.cmiTreeCopy.Image = SRS_Reporting_Services_Server.Properties.Resources.Copy;
            this.cmiTreeCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmiTreeCopy.Name = "cmiTreeCopy";
            this.cmiTreeCopy.Size = new System.Drawing.Size(148, 22);
            this.cmiTreeCopy.Text = "&Copy";
            this.cmiTreeCopy.Click += new System.EventHandler(this.cmiTreeCopy_Click);
            //
            // cmiTreeDelete
            //
            this.cmiTreeDelete.Image = SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.cmiTreeDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmiTreeDelete.Name = "cmiTreeDelete";
            this.cmiTreeDelete.Size = new System.Drawing.Size(148, 22);
            this.cmiTreeDelete.Text = "&Delete";
            this.cmiTreeDelete.Click += new System.EventHandler(this.cmiTreeDelete_Click);
            //
            // cmTreeDesign
            //
            this.cmTreeDesign.Image = SRS_Reporting_Services_Server.Properties.Resources.DesignReport;
            this.cmTreeDesign.ImageTransparentColor = System.Drawing.Color.White;
            this.cmTreeDesign.Name = "cmTreeDesign";
            this.cmTreeDesign.Size = new System.Drawing.Size(148, 22);
            this.cmTreeDesign.Text = "&Design Report";
            this.cmTreeDesign.Click += new System.EventHandler(this.cmTreeDesign_Click);
            //
            // panelA
            //
            this.panelA.BackColor = System.Drawing.Color.White;
            this.panelA.Controls.Add(this.trvReports);
            this.panelA.Location = new System.Drawing.Point(103, 139);
            this.panelA.Name = "panelA";
            this.panelA.Size = new System.Drawing.Size(200, 100);
            this.panelA.TabIndex = 5;
            //
            // trvReports
            //
            this.trvReports.ContextMenuStrip = this.cmTreeReports;
            this.trvReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvReports.HideSelection = false;
            this.trvReports.ImageIndex = 0;
            this.trvReports.ImageList = this.ilMaintain;
            this.trvReports.Location = new System.Drawing.Point(0, 0);
            this.trvReports.Name = "trvReports";
            this.trvReports.SelectedImageIndex = 0;
            this.trvReports.Size = new System.Drawing.Size(200, 100);
            this.trvReports.TabIndex = 2;
            this.trvReports.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.trvReports_AfterCollapse);
            this.trvReports.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.trvReports_AfterExpand);
            this.trvReports.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvReports_BeforeSelect);
            this.trvReports.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvReports_AfterSelect);
            this.trvReports.Click += new System.EventHandler(this.trvReports_Click);
            this.trvReports.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trvReports_MouseUp);
            //
            // ilMaintain
            //
            this.ilMaintain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMaintain.ImageStream")));
            this.ilMaintain.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMaintain.Images.SetKeyName(0, "srs.ico");
            this.ilMaintain.Images.SetKeyName(1, "Folder.png");
            this.ilMaintain.Images.SetKeyName(2, "DesignReport.png");
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(149, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            //
            // frmPanel
            //
            this.frmPanel.Location = new System.Drawing.Point(34, 89);
            this.frmPanel.Name = "frmPanel";
            this.frmPanel.Size = new System.Drawing.Size(54, 75);
            this.frmPanel.TabIndex = 7;
            //
            // panelB
            //
            this.panelB.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelB.Controls.Add(this.wndReportControl);
            this.panelB.Location = new System.Drawing.Point(318, 139);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(233, 214);
            this.panelB.TabIndex = 8;
            //
            // wndReportControl
            //
            this.wndReportControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wndReportControl.Location = new System.Drawing.Point(0, 0);
            this.wndReportControl.Name = "wndReportControl";
            this.wndReportControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndReportControl.OcxState")));
            this.wndReportControl.Size = new System.Drawing.Size(233, 214);
            this.wndReportControl.TabIndex = 9;
            this.wndReportControl.RowRClick += new AxXtremeReportControl._DReportControlEvents_RowRClickEventHandler(this.wndReportControl_RowRClick);
            this.wndReportControl.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.wndReportControl_RowDblClick);
            this.wndReportControl.SelectionChanged += new System.EventHandler(this.wndReportControl_SelectionChanged);
            //
            // axImageManager1
            //
            this.axImageManager1.Enabled = true;
            this.axImageManager1.Location = new System.Drawing.Point(348, 227);
            this.axImageManager1.Name = "axImageManager1";
            this.axImageManager1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageManager1.OcxState")));
            this.axImageManager1.Size = new System.Drawing.Size(24, 24);
            this.axImageManager1.TabIndex = 10;
            //
            // DockingPaneManager
            //
            this.DockingPaneManager.Enabled = true;
            this.DockingPaneManager.Location = new System.Drawing.Point(248, 401);
            this.DockingPaneManager.Name = "DockingPaneManager";
            this.DockingPaneManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DockingPaneManager.OcxState")));
            this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
            this.DockingPaneManager.TabIndex = 11;
            //
            // frmReportDesigner
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(721, 478);
            this.Controls.Add(this.DockingPaneManager);
            this.Controls.Add(this.axImageManager1);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.frmPanel);
            this.Controls.Add(this.panelA);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.msMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MainMenuStrip = this.msMain;
            this.Name = "frmReportDesigner";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Designer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReportDesigner_FormClosing);
            this.Load += new System.EventHandler(this.frmReportDesigner_Load);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.cmTreeReports.ResumeLayout(false);
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miFileExit;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miEditCopy;
        private System.Windows.Forms.ToolStripMenuItem miEditDelete;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miViewPreview;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miHelpContents;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripSeparator tsSep1;
        private System.Windows.Forms.ToolStripSeparator tsSep2;
        private System.Windows.Forms.ToolStripButton tsCopy;
        private System.Windows.Forms.ToolStripButton tsDelete;
        private System.Windows.Forms.ContextMenuStrip cmTreeReports;
        private System.Windows.Forms.ToolStripMenuItem cmiTreeCopy;
        private System.Windows.Forms.ToolStripMenuItem cmiTreeDelete;
        private System.Windows.Forms.Panel panelA;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel frmPanel;
        private System.Windows.Forms.ImageList ilMaintain;
        private System.Windows.Forms.Panel panelB;
        private AxXtremeReportControl.AxReportControl wndReportControl;
        private System.Windows.Forms.ToolStripMenuItem miEditDesign;
        private System.Windows.Forms.ToolStripMenuItem cmTreeDesign;
        private System.Windows.Forms.ToolStripButton tsDesign;
        private System.Windows.Forms.TreeView trvReports;
        private AxXtremeCommandBars.AxImageManager axImageManager1;
        private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
    }
}
