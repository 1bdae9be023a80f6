namespace SRS_Reporting_Services_Server.AddMenuItem
{
    partial class frmAddBELMEVELItem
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddBELMEVELItem));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Available Menus");
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.cmReport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmAddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmConfirmItemToAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmConfirmItemAdded = new System.Windows.Forms.ToolStripMenuItem();
            this.trvReports = new System.Windows.Forms.TreeView();
            this.tsReport = new System.Windows.Forms.ToolStrip();
            this.tiAddMenuItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmReport.SuspendLayout();
            this.tsReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Magenta;
            this.ilMain.Images.SetKeyName(0, "srs.bmp");
            this.ilMain.Images.SetKeyName(1, "Folder.png");
            this.ilMain.Images.SetKeyName(2, "Print.png");
            this.ilMain.Images.SetKeyName(3, "MainMenu.png");
            // 
            // cmReport
            // 
            this.cmReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmAddMenuItem,
            this.toolStripSeparator2,
            this.cmConfirmItemToAdd,
            this.cmConfirmItemAdded});
            this.cmReport.Name = "cmReport";
            this.cmReport.Size = new System.Drawing.Size(214, 76);
            // 
            // cmAddMenuItem
            // 
            this.cmAddMenuItem.Enabled = false;
            this.cmAddMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cmAddMenuItem.Image")));
            this.cmAddMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmAddMenuItem.Name = "cmAddMenuItem";
            this.cmAddMenuItem.Size = new System.Drawing.Size(213, 22);
            this.cmAddMenuItem.Text = "&Add Selected Menu Item";
            this.cmAddMenuItem.Click += new System.EventHandler(this.cmAddMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(210, 6);
            // 
            // cmConfirmItemToAdd
            // 
            this.cmConfirmItemToAdd.Checked = true;
            this.cmConfirmItemToAdd.CheckOnClick = true;
            this.cmConfirmItemToAdd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmConfirmItemToAdd.Name = "cmConfirmItemToAdd";
            this.cmConfirmItemToAdd.Size = new System.Drawing.Size(213, 22);
            this.cmConfirmItemToAdd.Text = "Confirm &item to add";
            // 
            // cmConfirmItemAdded
            // 
            this.cmConfirmItemAdded.Checked = true;
            this.cmConfirmItemAdded.CheckOnClick = true;
            this.cmConfirmItemAdded.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmConfirmItemAdded.Name = "cmConfirmItemAdded";
            this.cmConfirmItemAdded.Size = new System.Drawing.Size(213, 22);
            this.cmConfirmItemAdded.Text = "&Confirm when item added";
            // 
            // trvReports
            // 
            this.trvReports.ContextMenuStrip = this.cmReport;
            this.trvReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvReports.ImageIndex = 0;
            this.trvReports.ImageList = this.ilMain;
            this.trvReports.Location = new System.Drawing.Point(0, 25);
            this.trvReports.Name = "trvReports";
            treeNode1.Name = "Main";
            treeNode1.Text = "Available Menus";
            this.trvReports.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.trvReports.SelectedImageIndex = 0;
            this.trvReports.Size = new System.Drawing.Size(342, 391);
            this.trvReports.TabIndex = 2;
            this.trvReports.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trvReports_MouseUp);
            this.trvReports.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvReports_AfterSelect);
            // 
            // tsReport
            // 
            this.tsReport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiAddMenuItem,
            this.toolStripSeparator1});
            this.tsReport.Location = new System.Drawing.Point(0, 0);
            this.tsReport.Name = "tsReport";
            this.tsReport.Size = new System.Drawing.Size(342, 25);
            this.tsReport.TabIndex = 3;
            this.tsReport.Text = "toolStrip1";
            // 
            // tiAddMenuItem
            // 
            this.tiAddMenuItem.Enabled = false;
            this.tiAddMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("tiAddMenuItem.Image")));
            this.tiAddMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiAddMenuItem.Name = "tiAddMenuItem";
            this.tiAddMenuItem.Size = new System.Drawing.Size(157, 22);
            this.tiAddMenuItem.Text = "Add Selected Menu Item";
            this.tiAddMenuItem.Click += new System.EventHandler(this.tiAddMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(209, 105);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "button1";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(209, 145);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "button1";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // frmAddBELMEVELItem
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(342, 416);
            this.Controls.Add(this.trvReports);
            this.Controls.Add(this.tsReport);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddBELMEVELItem";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add SRS Menu Item to";
            this.Load += new System.EventHandler(this.frmAddBELMEVELItem_Load);
            this.cmReport.ResumeLayout(false);
            this.tsReport.ResumeLayout(false);
            this.tsReport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ImageList ilMain;
        private System.Windows.Forms.ContextMenuStrip cmReport;
        private System.Windows.Forms.ToolStripMenuItem cmAddMenuItem;
        private System.Windows.Forms.TreeView trvReports;
        private System.Windows.Forms.ToolStrip tsReport;
        private System.Windows.Forms.ToolStripButton tiAddMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmConfirmItemAdded;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmConfirmItemToAdd;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnAdd;
    }
}
