namespace SRS_Reporting_Services_Server.OpenOtherMenu
{
    partial class frmMaintainMenu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaintainMenu));
            this.msMaintainMenus = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miToolStripSep = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miChange = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMaintainMenus = new System.Windows.Forms.ToolStrip();
            this.tsAdd = new System.Windows.Forms.ToolStripButton();
            this.tsChange = new System.Windows.Forms.ToolStripButton();
            this.tsDelete = new System.Windows.Forms.ToolStripButton();
            this.trvMaintainMenus = new System.Windows.Forms.TreeView();
            this.cmMaintainMenus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmNewReportMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cmChange = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.msMaintainMenus.SuspendLayout();
            this.tsMaintainMenus.SuspendLayout();
            this.cmMaintainMenus.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMaintainMenus
            // 
            this.msMaintainMenus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit});
            this.msMaintainMenus.Location = new System.Drawing.Point(0, 0);
            this.msMaintainMenus.Name = "msMaintainMenus";
            this.msMaintainMenus.Size = new System.Drawing.Size(326, 24);
            this.msMaintainMenus.TabIndex = 0;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNew,
            this.miToolStripSep,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            // 
            // miNew
            // 
            this.miNew.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewDocument;
            this.miNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miNew.Name = "miNew";
            this.miNew.Size = new System.Drawing.Size(152, 22);
            this.miNew.Text = "&New";
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            // 
            // miToolStripSep
            // 
            this.miToolStripSep.Name = "miToolStripSep";
            this.miToolStripSep.Size = new System.Drawing.Size(149, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(152, 22);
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
            this.miChange.Size = new System.Drawing.Size(152, 22);
            this.miChange.Text = "&Change";
            this.miChange.Click += new System.EventHandler(this.miChange_Click);
            // 
            // miDelete
            // 
            this.miDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.miDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miDelete.Name = "miDelete";
            this.miDelete.Size = new System.Drawing.Size(152, 22);
            this.miDelete.Text = "&Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // tsMaintainMenus
            // 
            this.tsMaintainMenus.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMaintainMenus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAdd,
            this.tsChange,
            this.tsDelete});
            this.tsMaintainMenus.Location = new System.Drawing.Point(0, 24);
            this.tsMaintainMenus.Name = "tsMaintainMenus";
            this.tsMaintainMenus.Size = new System.Drawing.Size(326, 25);
            this.tsMaintainMenus.TabIndex = 1;
            this.tsMaintainMenus.Text = "Add";
            // 
            // tsAdd
            // 
            this.tsAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsAdd.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewDocument;
            this.tsAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAdd.Name = "tsAdd";
            this.tsAdd.Size = new System.Drawing.Size(23, 22);
            this.tsAdd.Text = "New";
            this.tsAdd.Click += new System.EventHandler(this.tsAdd_Click);
            // 
            // tsChange
            // 
            this.tsChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsChange.Image = global::SRS_Reporting_Services_Server.Properties.Resources.CHANGE;
            this.tsChange.ImageTransparentColor = System.Drawing.Color.White;
            this.tsChange.Name = "tsChange";
            this.tsChange.Size = new System.Drawing.Size(23, 22);
            this.tsChange.Text = "Change";
            this.tsChange.ToolTipText = "Change";
            this.tsChange.Click += new System.EventHandler(this.tsChange_Click);
            // 
            // tsDelete
            // 
            this.tsDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.tsDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(23, 22);
            this.tsDelete.Text = "Delete";
            this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
            // 
            // trvMaintainMenus
            // 
            this.trvMaintainMenus.ContextMenuStrip = this.cmMaintainMenus;
            this.trvMaintainMenus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvMaintainMenus.ImageIndex = 0;
            this.trvMaintainMenus.ImageList = this.ilMain;
            this.trvMaintainMenus.Location = new System.Drawing.Point(0, 49);
            this.trvMaintainMenus.Name = "trvMaintainMenus";
            this.trvMaintainMenus.SelectedImageIndex = 0;
            this.trvMaintainMenus.Size = new System.Drawing.Size(326, 380);
            this.trvMaintainMenus.TabIndex = 0;
            this.trvMaintainMenus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trvMaintainMenus_MouseUp);
            this.trvMaintainMenus.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvMaintainMenus_AfterSelect);
            this.trvMaintainMenus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvMaintainMenus_KeyDown);
            // 
            // cmMaintainMenus
            // 
            this.cmMaintainMenus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmNewReportMenu,
            this.cmChange,
            this.cmDelete});
            this.cmMaintainMenus.Name = "cmMaintainMenus";
            this.cmMaintainMenus.Size = new System.Drawing.Size(153, 92);
            // 
            // cmNewReportMenu
            // 
            this.cmNewReportMenu.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewDocument;
            this.cmNewReportMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmNewReportMenu.Name = "cmNewReportMenu";
            this.cmNewReportMenu.Size = new System.Drawing.Size(152, 22);
            this.cmNewReportMenu.Text = "New";
            this.cmNewReportMenu.Click += new System.EventHandler(this.cmNewReportMenu_Click);
            // 
            // cmChange
            // 
            this.cmChange.Image = global::SRS_Reporting_Services_Server.Properties.Resources.CHANGE;
            this.cmChange.ImageTransparentColor = System.Drawing.Color.White;
            this.cmChange.Name = "cmChange";
            this.cmChange.Size = new System.Drawing.Size(152, 22);
            this.cmChange.Text = "Change";
            this.cmChange.Click += new System.EventHandler(this.cmChange_Click);
            // 
            // cmDelete
            // 
            this.cmDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.cmDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmDelete.Name = "cmDelete";
            this.cmDelete.Size = new System.Drawing.Size(152, 22);
            this.cmDelete.Text = "Delete";
            this.cmDelete.Click += new System.EventHandler(this.cmDelete_Click);
            // 
            // ilMain
            // 
            this.ilMain.ImageSize = global::SRS_Reporting_Services_Server.Properties.Settings.Default.ImageSize;
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMain.Images.SetKeyName(0, "");
            this.ilMain.Images.SetKeyName(1, "Folder.png");
            this.ilMain.Images.SetKeyName(2, "MainMenu.png");
            // 
            // frmMaintainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 429);
            this.Controls.Add(this.trvMaintainMenus);
            this.Controls.Add(this.tsMaintainMenus);
            this.Controls.Add(this.msMaintainMenus);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msMaintainMenus;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMaintainMenu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Maintain Report Menus";
            this.Load += new System.EventHandler(this.frmMaintainMenu_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMaintainMenu_KeyDown);
            this.msMaintainMenus.ResumeLayout(false);
            this.msMaintainMenus.PerformLayout();
            this.tsMaintainMenus.ResumeLayout(false);
            this.tsMaintainMenus.PerformLayout();
            this.cmMaintainMenus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMaintainMenus;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStrip tsMaintainMenus;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripButton tsAdd;
        private System.Windows.Forms.ToolStripButton tsChange;
        private System.Windows.Forms.ToolStripButton tsDelete;
        private System.Windows.Forms.ToolStripMenuItem miChange;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripSeparator miToolStripSep;
        private System.Windows.Forms.TreeView trvMaintainMenus;
        private System.Windows.Forms.ImageList ilMain;
        private System.Windows.Forms.ContextMenuStrip cmMaintainMenus;
        private System.Windows.Forms.ToolStripMenuItem cmChange;
        private System.Windows.Forms.ToolStripMenuItem cmDelete;
        private System.Windows.Forms.ToolStripMenuItem cmNewReportMenu;
    }
}
