namespace SRS_Reporting_Services_Server
{
    partial class frmContainer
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
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveMenuFor = new System.Windows.Forms.ToolStripMenuItem();
            this.miMaintainMenus = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenOtherArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miArchiveFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.miArchiveAllFormats = new System.Windows.Forms.ToolStripMenuItem();
            this.miArchivePDF = new System.Windows.Forms.ToolStripMenuItem();
            this.miArchiveRPT = new System.Windows.Forms.ToolStripMenuItem();
            this.miReportSchedulerStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.miReportQueue = new System.Windows.Forms.ToolStripMenuItem();
            this.miSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.miReportOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.miBusinessObjectSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.miMaintainCustomisedReports = new System.Windows.Forms.ToolStripMenuItem();
            this.miReportDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewReport = new System.Windows.Forms.ToolStripMenuItem();
            this.miPurgeRepository = new System.Windows.Forms.ToolStripMenuItem();
            this.miSearchWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.miWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tiSave = new System.Windows.Forms.ToolStripButton();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.slStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.msMain.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.ssMain.SuspendLayout();
            this.SuspendLayout();
            //
            // msMain
            //
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miView,
            this.miSetup,
            this.miWindow,
            this.miHelp});
            this.msMain.MdiWindowListItem = this.miWindow;
            this.msMain.Name = "msMain";
            //
            // miFile
            //
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSaveMenu,
            this.miSaveMenuFor,
            this.miMaintainMenus,
            this.miOpenOtherArchive,
            this.miFileSeparator,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Text = "&File";
            this.miSaveMenu.Enabled = false;
            this.miSaveMenu.Name = "miSaveMenu";
            this.miSaveMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.miSaveMenu.Text = "&Save Menu";
            this.miSaveMenu.Click += new System.EventHandler(this.miSaveMenu_Click);
            this.miSaveMenuFor.Name = "miSaveMenuFor";
            this.miSaveMenuFor.Text = "Save Menu &For...";
            this.miSaveMenuFor.Click += new System.EventHandler(this.miSaveMenuFor_Click);
            this.miMaintainMenus.Name = "miMaintainMenus";
            this.miMaintainMenus.Text = "&Maintain Report Menus...";
            this.miMaintainMenus.Click += new System.EventHandler(this.miMaintainMenus_Click);
            this.miOpenOtherArchive.Name = "miOpenOtherArchive";
            this.miOpenOtherArchive.Text = "Open Other User's &Archive...";
            this.miOpenOtherArchive.Click += new System.EventHandler(this.miOpenOtherArchive_Click);
            this.miExit.Name = "miExit";
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            //
            // miView
            //
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miArchiveFormat,
            this.miReportSchedulerStatus,
            this.miReportQueue});
            this.miView.Name = "miView";
            this.miView.Text = "&View";
            this.miArchiveFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miArchiveAllFormats,
            this.miArchivePDF,
            this.miArchiveRPT});
            this.miArchiveFormat.Name = "miArchiveFormat";
            this.miArchiveFormat.Text = "Archive &Format";
            this.miArchiveAllFormats.Checked = true;
            this.miArchiveAllFormats.Name = "miArchiveAllFormats";
            this.miArchiveAllFormats.Text = "&All Formats";
            this.miArchiveAllFormats.Click += new System.EventHandler(this.miArchiveFormat_Click);
            this.miArchivePDF.Name = "miArchivePDF";
            this.miArchivePDF.Text = "&PDF";
            this.miArchivePDF.Click += new System.EventHandler(this.miArchiveFormat_Click);
            this.miArchiveRPT.Name = "miArchiveRPT";
            this.miArchiveRPT.Text = "&RPT";
            this.miArchiveRPT.Click += new System.EventHandler(this.miArchiveFormat_Click);
            this.miReportSchedulerStatus.Name = "miReportSchedulerStatus";
            this.miReportSchedulerStatus.Text = "Report &Scheduler Status";
            this.miReportSchedulerStatus.Click += new System.EventHandler(this.miReportSchedulerStatus_Click);
            this.miReportQueue.Name = "miReportQueue";
            this.miReportQueue.Text = "Report &Queue...";
            this.miReportQueue.Click += new System.EventHandler(this.miReportQueue_Click);
            //
            // miSetup
            //
            this.miSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miReportOptions,
            this.miBusinessObjectSetup,
            this.miMaintainCustomisedReports,
            this.miReportDesigner,
            this.miNewReport,
            this.miPurgeRepository,
            this.miSearchWindows});
            this.miSetup.Name = "miSetup";
            this.miSetup.Text = "&Setup";
            this.miReportOptions.Name = "miReportOptions";
            this.miReportOptions.Text = "Report &Options...";
            this.miReportOptions.Click += new System.EventHandler(this.miReportOptions_Click);
            this.miBusinessObjectSetup.Name = "miBusinessObjectSetup";
            this.miBusinessObjectSetup.Text = "&Business Object Setup...";
            this.miBusinessObjectSetup.Click += new System.EventHandler(this.miBusinessObjectSetup_Click);
            this.miMaintainCustomisedReports.Name = "miMaintainCustomisedReports";
            this.miMaintainCustomisedReports.Text = "Maintain &Customised Reports...";
            this.miMaintainCustomisedReports.Click += new System.EventHandler(this.miMaintainCustomisedReports_Click);
            this.miReportDesigner.Name = "miReportDesigner";
            this.miReportDesigner.Text = "Report &Designer";
            this.miReportDesigner.Click += new System.EventHandler(this.miReportDesigner_Click);
            this.miNewReport.Name = "miNewReport";
            this.miNewReport.Text = "&New Report...";
            this.miNewReport.Click += new System.EventHandler(this.miNewReport_Click);
            this.miPurgeRepository.Name = "miPurgeRepository";
            this.miPurgeRepository.Text = "&Purge Repository...";
            this.miPurgeRepository.Click += new System.EventHandler(this.miPurgeRepository_Click);
            this.miSearchWindows.Name = "miSearchWindows";
            this.miSearchWindows.Text = "Search &Windows...";
            this.miSearchWindows.Click += new System.EventHandler(this.miSearchWindows_Click);
            //
            // miWindow
            //
            this.miWindow.Name = "miWindow";
            this.miWindow.Text = "&Window";
            //
            // miHelp
            //
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelpContents});
            this.miHelp.Name = "miHelp";
            this.miHelp.Text = "&Help";
            this.miHelpContents.Name = "miHelpContents";
            this.miHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.miHelpContents.Text = "&Help";
            this.miHelpContents.Click += new System.EventHandler(this.miHelpContents_Click);
            //
            // tsMain
            //
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiSave});
            this.tsMain.Name = "tsMain";
            this.tiSave.Enabled = false;
            this.tiSave.Name = "tiSave";
            this.tiSave.Text = "Save Menu";
            this.tiSave.Click += new System.EventHandler(this.miSaveMenu_Click);
            //
            // ssMain
            //
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slStatus});
            this.ssMain.Name = "ssMain";
            this.slStatus.Name = "slStatus";
            this.slStatus.Text = "Ready";
            //
            // frmContainer
            //
            this.ClientSize = new System.Drawing.Size(1024, 740);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.msMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.msMain;
            this.Name = "frmContainer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reporting Services";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmContainer_Load);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        public System.Windows.Forms.ToolStripMenuItem miSaveMenu;
        private System.Windows.Forms.ToolStripMenuItem miSaveMenuFor;
        private System.Windows.Forms.ToolStripMenuItem miMaintainMenus;
        private System.Windows.Forms.ToolStripMenuItem miOpenOtherArchive;
        private System.Windows.Forms.ToolStripSeparator miFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miArchiveFormat;
        public System.Windows.Forms.ToolStripMenuItem miArchiveAllFormats;
        public System.Windows.Forms.ToolStripMenuItem miArchivePDF;
        public System.Windows.Forms.ToolStripMenuItem miArchiveRPT;
        public System.Windows.Forms.ToolStripMenuItem miReportSchedulerStatus;
        private System.Windows.Forms.ToolStripMenuItem miReportQueue;
        private System.Windows.Forms.ToolStripMenuItem miSetup;
        private System.Windows.Forms.ToolStripMenuItem miReportOptions;
        private System.Windows.Forms.ToolStripMenuItem miBusinessObjectSetup;
        private System.Windows.Forms.ToolStripMenuItem miMaintainCustomisedReports;
        private System.Windows.Forms.ToolStripMenuItem miReportDesigner;
        private System.Windows.Forms.ToolStripMenuItem miNewReport;
        private System.Windows.Forms.ToolStripMenuItem miPurgeRepository;
        private System.Windows.Forms.ToolStripMenuItem miSearchWindows;
        private System.Windows.Forms.ToolStripMenuItem miWindow;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miHelpContents;
        private System.Windows.Forms.ToolStrip tsMain;
        public System.Windows.Forms.ToolStripButton tiSave;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripStatusLabel slStatus;
    }
}
