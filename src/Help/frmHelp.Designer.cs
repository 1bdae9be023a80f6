namespace SRS_Reporting_Services_Server.Help
{
    partial class frmHelp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHelp));
            this.msHelp = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.miClose = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miBack = new System.Windows.Forms.ToolStripMenuItem();
            this.miFoward = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miHelpHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.miStop = new System.Windows.Forms.ToolStripMenuItem();
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsHelp = new System.Windows.Forms.ToolStrip();
            this.tiSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiOpen = new System.Windows.Forms.ToolStripButton();
            this.tiSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiBack = new System.Windows.Forms.ToolStripButton();
            this.tiFoward = new System.Windows.Forms.ToolStripButton();
            this.tiCancel = new System.Windows.Forms.ToolStripButton();
            this.tiRefresh = new System.Windows.Forms.ToolStripButton();
            this.tiHome = new System.Windows.Forms.ToolStripButton();
            this.tiSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tiPrint = new System.Windows.Forms.ToolStripButton();
            this.tiSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.msHelp.SuspendLayout();
            this.tsHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // msHelp
            // 
            this.msHelp.AllowMerge = false;
            this.msHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miView});
            this.msHelp.Location = new System.Drawing.Point(0, 0);
            this.msHelp.Name = "msHelp";
            this.msHelp.Size = new System.Drawing.Size(612, 24);
            this.msHelp.TabIndex = 0;
            this.msHelp.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpen,
            this.miFileSep1,
            this.miPrint,
            this.miFileSep2,
            this.miClose});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            // 
            // miOpen
            // 
            this.miOpen.Image = ((System.Drawing.Image)(resources.GetObject("miOpen.Image")));
            this.miOpen.ImageTransparentColor = System.Drawing.Color.White;
            this.miOpen.Name = "miOpen";
            this.miOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.miOpen.Size = new System.Drawing.Size(155, 22);
            this.miOpen.Text = "&Open...";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // miFileSep1
            // 
            this.miFileSep1.Name = "miFileSep1";
            this.miFileSep1.Size = new System.Drawing.Size(152, 6);
            // 
            // miPrint
            // 
            this.miPrint.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Print;
            this.miPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miPrint.Name = "miPrint";
            this.miPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.miPrint.Size = new System.Drawing.Size(155, 22);
            this.miPrint.Text = "&Print...";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // miFileSep2
            // 
            this.miFileSep2.Name = "miFileSep2";
            this.miFileSep2.Size = new System.Drawing.Size(152, 6);
            // 
            // miClose
            // 
            this.miClose.Name = "miClose";
            this.miClose.Size = new System.Drawing.Size(155, 22);
            this.miClose.Text = "&Close";
            this.miClose.Click += new System.EventHandler(this.miClose_Click);
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBack,
            this.miFoward,
            this.miViewSep1,
            this.miHelpHomePage,
            this.miViewSep2,
            this.miStop,
            this.miRefresh});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(44, 20);
            this.miView.Text = "&View";
            // 
            // miBack
            // 
            this.miBack.Image = ((System.Drawing.Image)(resources.GetObject("miBack.Image")));
            this.miBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miBack.Name = "miBack";
            this.miBack.Size = new System.Drawing.Size(164, 22);
            this.miBack.Text = "&Back";
            this.miBack.Click += new System.EventHandler(this.miBack_Click);
            // 
            // miFoward
            // 
            this.miFoward.Image = ((System.Drawing.Image)(resources.GetObject("miFoward.Image")));
            this.miFoward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miFoward.Name = "miFoward";
            this.miFoward.Size = new System.Drawing.Size(164, 22);
            this.miFoward.Text = "&Foward";
            this.miFoward.Click += new System.EventHandler(this.miFoward_Click);
            // 
            // miViewSep1
            // 
            this.miViewSep1.Name = "miViewSep1";
            this.miViewSep1.Size = new System.Drawing.Size(161, 6);
            // 
            // miHelpHomePage
            // 
            this.miHelpHomePage.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Home;
            this.miHelpHomePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miHelpHomePage.Name = "miHelpHomePage";
            this.miHelpHomePage.Size = new System.Drawing.Size(164, 22);
            this.miHelpHomePage.Text = "&Help Home Page";
            this.miHelpHomePage.Click += new System.EventHandler(this.miHelpHomePage_Click);
            // 
            // miViewSep2
            // 
            this.miViewSep2.Name = "miViewSep2";
            this.miViewSep2.Size = new System.Drawing.Size(161, 6);
            // 
            // miStop
            // 
            this.miStop.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Refresh_Cancel;
            this.miStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miStop.Name = "miStop";
            this.miStop.Size = new System.Drawing.Size(164, 22);
            this.miStop.Text = "&Stop";
            this.miStop.Click += new System.EventHandler(this.miStop_Click);
            // 
            // miRefresh
            // 
            this.miRefresh.Image = ((System.Drawing.Image)(resources.GetObject("miRefresh.Image")));
            this.miRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.miRefresh.Size = new System.Drawing.Size(164, 22);
            this.miRefresh.Text = "&Refresh";
            this.miRefresh.Click += new System.EventHandler(this.miRefresh_Click);
            // 
            // tsHelp
            // 
            this.tsHelp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiSep1,
            this.tiOpen,
            this.tiSep2,
            this.tiBack,
            this.tiFoward,
            this.tiCancel,
            this.tiRefresh,
            this.tiHome,
            this.tiSep3,
            this.tiPrint,
            this.tiSep4});
            this.tsHelp.Location = new System.Drawing.Point(0, 24);
            this.tsHelp.Name = "tsHelp";
            this.tsHelp.Size = new System.Drawing.Size(612, 25);
            this.tsHelp.TabIndex = 1;
            this.tsHelp.Text = "toolStrip1";
            this.tsHelp.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsHelp_ItemClicked);
            // 
            // tiSep1
            // 
            this.tiSep1.Name = "tiSep1";
            this.tiSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tiOpen
            // 
            this.tiOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiOpen.Image = global::SRS_Reporting_Services_Server.Properties.Resources.folder1;
            this.tiOpen.ImageTransparentColor = System.Drawing.Color.White;
            this.tiOpen.Name = "tiOpen";
            this.tiOpen.Size = new System.Drawing.Size(23, 22);
            this.tiOpen.Text = "toolStripButton1";
            this.tiOpen.ToolTipText = "Open";
            // 
            // tiSep2
            // 
            this.tiSep2.Name = "tiSep2";
            this.tiSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tiBack
            // 
            this.tiBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiBack.Image = ((System.Drawing.Image)(resources.GetObject("tiBack.Image")));
            this.tiBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiBack.Name = "tiBack";
            this.tiBack.Size = new System.Drawing.Size(23, 22);
            this.tiBack.Text = "toolStripButton1";
            this.tiBack.ToolTipText = "Back";
            // 
            // tiFoward
            // 
            this.tiFoward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiFoward.Image = ((System.Drawing.Image)(resources.GetObject("tiFoward.Image")));
            this.tiFoward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiFoward.Name = "tiFoward";
            this.tiFoward.Size = new System.Drawing.Size(23, 22);
            this.tiFoward.Text = "toolStripButton2";
            this.tiFoward.ToolTipText = "Forward";
            // 
            // tiCancel
            // 
            this.tiCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiCancel.Image = ((System.Drawing.Image)(resources.GetObject("tiCancel.Image")));
            this.tiCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiCancel.Name = "tiCancel";
            this.tiCancel.Size = new System.Drawing.Size(23, 22);
            this.tiCancel.Text = "toolStripButton1";
            this.tiCancel.ToolTipText = "Cancel";
            // 
            // tiRefresh
            // 
            this.tiRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiRefresh.Image = global::SRS_Reporting_Services_Server.Properties.Resources.RefreshDocView;
            this.tiRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiRefresh.Name = "tiRefresh";
            this.tiRefresh.Size = new System.Drawing.Size(23, 22);
            this.tiRefresh.Text = "toolStripButton2";
            this.tiRefresh.ToolTipText = "Refresh";
            // 
            // tiHome
            // 
            this.tiHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiHome.Image = ((System.Drawing.Image)(resources.GetObject("tiHome.Image")));
            this.tiHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiHome.Name = "tiHome";
            this.tiHome.Size = new System.Drawing.Size(23, 22);
            this.tiHome.Text = "toolStripButton3";
            this.tiHome.ToolTipText = "Home";
            // 
            // tiSep3
            // 
            this.tiSep3.Name = "tiSep3";
            this.tiSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // tiPrint
            // 
            this.tiPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiPrint.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Print;
            this.tiPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiPrint.Name = "tiPrint";
            this.tiPrint.Size = new System.Drawing.Size(23, 22);
            this.tiPrint.Text = "toolStripButton1";
            this.tiPrint.ToolTipText = "Print";
            // 
            // tiSep4
            // 
            this.tiSep4.Name = "tiSep4";
            this.tiSep4.Size = new System.Drawing.Size(6, 25);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 49);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(612, 417);
            this.webBrowser1.TabIndex = 2;
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 466);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.tsHelp);
            this.Controls.Add(this.msHelp);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msHelp;
            this.Name = "frmHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BELMEVEL Report Services Help";
            this.Load += new System.EventHandler(this.frmHelp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHelp_FormClosing);
            this.msHelp.ResumeLayout(false);
            this.msHelp.PerformLayout();
            this.tsHelp.ResumeLayout(false);
            this.tsHelp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msHelp;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripSeparator miFileSep1;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private System.Windows.Forms.ToolStripSeparator miFileSep2;
        private System.Windows.Forms.ToolStripMenuItem miClose;
        private System.Windows.Forms.ToolStripMenuItem miBack;
        private System.Windows.Forms.ToolStripMenuItem miFoward;
        private System.Windows.Forms.ToolStripSeparator miViewSep1;
        private System.Windows.Forms.ToolStripMenuItem miHelpHomePage;
        private System.Windows.Forms.ToolStripSeparator miViewSep2;
        private System.Windows.Forms.ToolStripMenuItem miStop;
        private System.Windows.Forms.ToolStripMenuItem miRefresh;
        private System.Windows.Forms.ToolStrip tsHelp;
        private System.Windows.Forms.ToolStripSeparator tiSep1;
        private System.Windows.Forms.ToolStripButton tiOpen;
        private System.Windows.Forms.ToolStripSeparator tiSep2;
        private System.Windows.Forms.ToolStripButton tiBack;
        private System.Windows.Forms.ToolStripButton tiFoward;
        private System.Windows.Forms.ToolStripButton tiCancel;
        private System.Windows.Forms.ToolStripButton tiRefresh;
        private System.Windows.Forms.ToolStripButton tiHome;
        private System.Windows.Forms.ToolStripSeparator tiSep3;
        private System.Windows.Forms.ToolStripButton tiPrint;
        private System.Windows.Forms.ToolStripSeparator tiSep4;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
