namespace SRS_Reporting_Services_Server.Browses
{
    partial class frmNoLimitBrowse
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNoLimitBrowse));
            this.btnClose = new System.Windows.Forms.Button();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiSelect = new System.Windows.Forms.ToolStripButton();
            this.tiShowAll = new System.Windows.Forms.ToolStripButton();
            this.tsSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.tiStartAt = new System.Windows.Forms.ToolStripButton();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdd = new System.Windows.Forms.Button();
            this.wndReportControl = new AxXtremeReportControl.AxReportControl();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.tsMain.SuspendLayout();
            this.msMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(378, 247);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.tiSelect,
            this.tiShowAll,
            this.tsSeperator,
            this.tiStartAt});
            this.tsMain.Location = new System.Drawing.Point(0, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(542, 25);
            this.tsMain.TabIndex = 10;
            this.tsMain.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tiSelect
            // 
            this.tiSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiSelect.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Select;
            this.tiSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiSelect.Name = "tiSelect";
            this.tiSelect.Size = new System.Drawing.Size(23, 22);
            this.tiSelect.Text = "toolStripButton1";
            this.tiSelect.ToolTipText = "Select";
            this.tiSelect.Click += new System.EventHandler(this.tiSelect_Click);
            // 
            // tiShowAll
            // 
            this.tiShowAll.AutoToolTip = false;
            this.tiShowAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tiShowAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiShowAll.Name = "tiShowAll";
            this.tiShowAll.Size = new System.Drawing.Size(55, 22);
            this.tiShowAll.Text = "Show all";
            this.tiShowAll.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tiShowAll.Click += new System.EventHandler(this.tiShowAll_Click);
            // 
            // tsSeperator
            // 
            this.tsSeperator.Name = "tsSeperator";
            this.tsSeperator.Size = new System.Drawing.Size(6, 25);
            // 
            // tiStartAt
            // 
            this.tiStartAt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiStartAt.Image = ((System.Drawing.Image)(resources.GetObject("tiStartAt.Image")));
            this.tiStartAt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiStartAt.Name = "tiStartAt";
            this.tiStartAt.Size = new System.Drawing.Size(23, 22);
            this.tiStartAt.ToolTipText = "Start At";
            this.tiStartAt.Click += new System.EventHandler(this.tiStartAt_Click);
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miHelp});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(542, 24);
            this.msMain.TabIndex = 9;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelect,
            this.toolStripSeparator2,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            // 
            // miSelect
            // 
            this.miSelect.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Select;
            this.miSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miSelect.Name = "miSelect";
            this.miSelect.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.miSelect.Size = new System.Drawing.Size(145, 22);
            this.miSelect.Text = "&Select";
            this.miSelect.Click += new System.EventHandler(this.miSelect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(142, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(145, 22);
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(44, 20);
            this.miHelp.Text = "&Help";
            // 
            // miAbout
            // 
            this.miAbout.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Help;
            this.miAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miAbout.Name = "miAbout";
            this.miAbout.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.miAbout.Size = new System.Drawing.Size(158, 22);
            this.miAbout.Text = "&About...";
            // 
            // btnAdd
            // 
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdd.Location = new System.Drawing.Point(378, 204);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // wndReportControl
            // 
            this.wndReportControl.Location = new System.Drawing.Point(0, 52);
            this.wndReportControl.Name = "wndReportControl";
            this.wndReportControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndReportControl.OcxState")));
            this.wndReportControl.Size = new System.Drawing.Size(542, 264);
            this.wndReportControl.TabIndex = 17;
            this.wndReportControl.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.wndReportControl_RowDblClick);
            this.wndReportControl.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.wndReportControl_KeyDownEvent);
            // 
            // CommandBars
            // 
            this.CommandBars.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(0, 322);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 16;
            this.CommandBars.ResizeEvent += new System.EventHandler(this.CommandBars_ResizeEvent);
            // 
            // frmNoLimitBrowse
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(542, 346);
            this.Controls.Add(this.wndReportControl);
            this.Controls.Add(this.CommandBars);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.msMain);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNoLimitBrowse";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Browse";
            this.Load += new System.EventHandler(this.frmNoLimitBrowse_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNoLimitBrowse_FormClosed);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tiSelect;
        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miSelect;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ToolStripButton tiShowAll;
        private System.Windows.Forms.ToolStripSeparator tsSeperator;
        private System.Windows.Forms.ToolStripButton tiStartAt;
        public AxXtremeCommandBars.AxCommandBars CommandBars;
        public AxXtremeReportControl.AxReportControl wndReportControl;
    }
}
