using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SRS_Reporting_Services_Server.BELMEVELReportControl;
using SRS_Reporting_Services_Server.Properties;

namespace SRS_Reporting_Services_Server
{
    public partial class frmMain : System.Windows.Forms.Form
    {

        #region data

        /// <summary>
        /// Evaluated once per process, so every use of this path within a run names the same file;
        /// a new run gets a new name.
        /// </summary>
        public static string ScheduleGuid = "SRS_Schedule\\" + Guid.NewGuid().ToString() + ".xml";

        #endregion

        #region designer

        /// <summary>
        /// Designer-generated layout; the ActiveX controls are restored from their saved OcxState
        /// resources between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.cmArchive = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmArchiveShow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmArchiveAllFormats = new System.Windows.Forms.ToolStripMenuItem();
            this.cmArchivePDF = new System.Windows.Forms.ToolStripMenuItem();
            this.cmArchiveRPT = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmRunReport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMenuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmAddNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMenuSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.cmAddSRSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmAddOtherMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRenameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmReportControl = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMenuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmDesignForm = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDesignReport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMenuSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmExportReport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmImportReport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmMenuSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmDefaultPaperSize = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDefPaperSizeDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDefPaperSizeLetter = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDefPaperSizeA4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.cmSchedule = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmScheduleReport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmScheduleEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmScheduleDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteScheduled = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRefreshStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.cmClearStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.monthCalender = new AxXtremeCalendarControl.AxDatePicker();
            this.ImageManager = new AxXtremeCommandBars.AxImageManager();
            this.sbMain = new AxXtremeShortcutBar.AxShortcutBar();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.lvMenu = new System.Windows.Forms.ListView();
            this.chDummy = new System.Windows.Forms.ColumnHeader();
            this.srsRcArchive = new SRS_Reporting_Services_Server.BELMEVELReportControl.BELMEVELReportControl();
            this.cmRepDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.emailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmArchive.SuspendLayout();
            this.cmMenu.SuspendLayout();
            this.cmSchedule.SuspendLayout();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthCalender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbMain)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            this.SuspendLayout();
            // 
            // cmArchive
            // 
            this.cmArchive.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmArchiveShow});
            this.cmArchive.Name = "cmArchive";
            this.cmArchive.Size = new System.Drawing.Size(104, 26);
            // 
            // cmArchiveShow
            // 
            this.cmArchiveShow.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Legend;
            this.cmArchiveShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmArchiveShow.Name = "cmArchiveShow";
            this.cmArchiveShow.Size = new System.Drawing.Size(103, 22);
            this.cmArchiveShow.Text = "&Show";
            this.cmArchiveShow.Click += new System.EventHandler(this.cmArchiveShow_Click);
            // 
            // cmArchiveAllFormats
            // 
            this.cmArchiveAllFormats.Checked = true;
            this.cmArchiveAllFormats.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmArchiveAllFormats.Name = "cmArchiveAllFormats";
            this.cmArchiveAllFormats.Size = new System.Drawing.Size(254, 24);
            this.cmArchiveAllFormats.Tag = "0";
            this.cmArchiveAllFormats.Text = "All formats";
            this.cmArchiveAllFormats.Click += new System.EventHandler(this.cmArchiveAllFormats_Click);
            // 
            // cmArchivePDF
            // 
            this.cmArchivePDF.ImageTransparentColor = System.Drawing.Color.White;
            this.cmArchivePDF.Name = "cmArchivePDF";
            this.cmArchivePDF.Size = new System.Drawing.Size(254, 24);
            this.cmArchivePDF.Tag = "1";
            this.cmArchivePDF.Text = "Portable document format";
            this.cmArchivePDF.Click += new System.EventHandler(this.cmArchivePDF_Click);
            // 
            // cmArchiveRPT
            // 
            this.cmArchiveRPT.Name = "cmArchiveRPT";
            this.cmArchiveRPT.Size = new System.Drawing.Size(254, 24);
            this.cmArchiveRPT.Tag = "2";
            this.cmArchiveRPT.Text = "Crystal report format";
            this.cmArchiveRPT.Click += new System.EventHandler(this.cmArchiveRPT_Click);
            // 
            // cmMenu
            // 
            this.cmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmRunReport,
            this.cmMenuSep1,
            this.cmAddNewFolder,
            this.cmMenuSep5,
            this.cmAddSRSMenuItem,
            this.cmAddOtherMenuItem,
            this.cmRenameMenuItem,
            this.cmDeleteMenuItem,
            this.cmReportControl,
            this.cmMenuSep2,
            this.cmDesignForm,
            this.cmDesignReport,
            this.cmMenuSep3,
            this.cmExportReport,
            this.cmImportReport,
            this.cmMenuSep4,
            this.cmDefaultPaperSize});
            this.cmMenu.Name = "cmMenu";
            this.cmMenu.Size = new System.Drawing.Size(226, 298);
            this.cmMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmMenu_Opening);
            // 
            // cmRunReport
            // 
            this.cmRunReport.Image = global::SRS_Reporting_Services_Server.Properties.Resources.FormRun;
            this.cmRunReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmRunReport.Name = "cmRunReport";
            this.cmRunReport.Size = new System.Drawing.Size(225, 22);
            this.cmRunReport.Text = "&Run Report";
            this.cmRunReport.Click += new System.EventHandler(this.cmRunReport_Click);
            // 
            // cmMenuSep1
            // 
            this.cmMenuSep1.Name = "cmMenuSep1";
            this.cmMenuSep1.Size = new System.Drawing.Size(222, 6);
            // 
            // cmAddNewFolder
            // 
            this.cmAddNewFolder.Enabled = false;
            this.cmAddNewFolder.Image = global::SRS_Reporting_Services_Server.Properties.Resources.folder1;
            this.cmAddNewFolder.ImageTransparentColor = System.Drawing.Color.White;
            this.cmAddNewFolder.Name = "cmAddNewFolder";
            this.cmAddNewFolder.Size = new System.Drawing.Size(225, 22);
            this.cmAddNewFolder.Text = "Add New Folder";
            this.cmAddNewFolder.Click += new System.EventHandler(this.cmAddNewFolder_Click);
            // 
            // cmMenuSep5
            // 
            this.cmMenuSep5.Name = "cmMenuSep5";
            this.cmMenuSep5.Size = new System.Drawing.Size(222, 6);
            // 
            // cmAddSRSMenuItem
            // 
            this.cmAddSRSMenuItem.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewReport;
            this.cmAddSRSMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmAddSRSMenuItem.Name = "cmAddSRSMenuItem";
            this.cmAddSRSMenuItem.Size = new System.Drawing.Size(225, 22);
            this.cmAddSRSMenuItem.Text = "&Add SRS Menu Item...";
            this.cmAddSRSMenuItem.Click += new System.EventHandler(this.cmAddSRSMenuItem_Click);
            // 
            // cmAddOtherMenuItem
            // 
            this.cmAddOtherMenuItem.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewDocument;
            this.cmAddOtherMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmAddOtherMenuItem.Name = "cmAddOtherMenuItem";
            this.cmAddOtherMenuItem.Size = new System.Drawing.Size(225, 22);
            this.cmAddOtherMenuItem.Text = "Add &Other Menu Item...";
            this.cmAddOtherMenuItem.Click += new System.EventHandler(this.cmAddOtherMenuItem_Click);
            // 
            // cmRenameMenuItem
            // 
            this.cmRenameMenuItem.Image = global::SRS_Reporting_Services_Server.Properties.Resources.RenameFolder;
            this.cmRenameMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmRenameMenuItem.Name = "cmRenameMenuItem";
            this.cmRenameMenuItem.Size = new System.Drawing.Size(225, 22);
            this.cmRenameMenuItem.Text = "&Rename Menu Item";
            this.cmRenameMenuItem.Click += new System.EventHandler(this.cmRenameMenuItem_Click);
            // 
            // cmDeleteMenuItem
            // 
            this.cmDeleteMenuItem.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.cmDeleteMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmDeleteMenuItem.Name = "cmDeleteMenuItem";
            this.cmDeleteMenuItem.Size = new System.Drawing.Size(225, 22);
            this.cmDeleteMenuItem.Text = "&Delete Menu Item(s)";
            this.cmDeleteMenuItem.Click += new System.EventHandler(this.cmDeleteMenuItem_Click);
            // 
            // cmReportControl
            // 
            this.cmReportControl.Image = global::SRS_Reporting_Services_Server.Properties.Resources.ReportControl;
            this.cmReportControl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmReportControl.Name = "cmReportControl";
            this.cmReportControl.Size = new System.Drawing.Size(225, 22);
            this.cmReportControl.Text = "Report &Control";
            this.cmReportControl.Click += new System.EventHandler(this.cmReportControl_Click);
            // 
            // cmMenuSep2
            // 
            this.cmMenuSep2.Name = "cmMenuSep2";
            this.cmMenuSep2.Size = new System.Drawing.Size(222, 6);
            // 
            // cmDesignForm
            // 
            this.cmDesignForm.Image = global::SRS_Reporting_Services_Server.Properties.Resources.DesignForm;
            this.cmDesignForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmDesignForm.Name = "cmDesignForm";
            this.cmDesignForm.Size = new System.Drawing.Size(225, 22);
            this.cmDesignForm.Text = "Design &Form";
            this.cmDesignForm.Click += new System.EventHandler(this.cmDesignForm_Click);
            // 
            // cmDesignReport
            // 
            this.cmDesignReport.Image = global::SRS_Reporting_Services_Server.Properties.Resources.DesignReport;
            this.cmDesignReport.ImageTransparentColor = System.Drawing.Color.White;
            this.cmDesignReport.Name = "cmDesignReport";
            this.cmDesignReport.Size = new System.Drawing.Size(225, 22);
            this.cmDesignReport.Text = "Design &Report";
            this.cmDesignReport.Click += new System.EventHandler(this.cmDesignReport_Click);
            // 
            // cmMenuSep3
            // 
            this.cmMenuSep3.Name = "cmMenuSep3";
            this.cmMenuSep3.Size = new System.Drawing.Size(222, 6);
            // 
            // cmExportReport
            // 
            this.cmExportReport.Image = ((System.Drawing.Image)(resources.GetObject("cmExportReport.Image")));
            this.cmExportReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmExportReport.Name = "cmExportReport";
            this.cmExportReport.Size = new System.Drawing.Size(225, 22);
            this.cmExportReport.Text = "Export Report Configuration";
            this.cmExportReport.ToolTipText = "Export report configuration";
            this.cmExportReport.Click += new System.EventHandler(this.cmExportReport_Click);
            // 
            // cmImportReport
            // 
            this.cmImportReport.Image = ((System.Drawing.Image)(resources.GetObject("cmImportReport.Image")));
            this.cmImportReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmImportReport.Name = "cmImportReport";
            this.cmImportReport.Size = new System.Drawing.Size(225, 22);
            this.cmImportReport.Text = "Import Report Configuration";
            this.cmImportReport.ToolTipText = "Import report configuration";
            this.cmImportReport.Click += new System.EventHandler(this.cmImportReport_Click_1);
            // 
            // cmMenuSep4
            // 
            this.cmMenuSep4.Name = "cmMenuSep4";
            this.cmMenuSep4.Size = new System.Drawing.Size(222, 6);
            // 
            // cmDefaultPaperSize
            // 
            this.cmDefaultPaperSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmDefPaperSizeDefault,
            this.cmDefPaperSizeLetter,
            this.cmDefPaperSizeA4});
            this.cmDefaultPaperSize.Image = global::SRS_Reporting_Services_Server.Properties.Resources.PrintSetup;
            this.cmDefaultPaperSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmDefaultPaperSize.Name = "cmDefaultPaperSize";
            this.cmDefaultPaperSize.Size = new System.Drawing.Size(225, 22);
            this.cmDefaultPaperSize.Text = "Default Paper Size";
            // 
            // cmDefPaperSizeDefault
            // 
            this.cmDefPaperSizeDefault.Name = "cmDefPaperSizeDefault";
            this.cmDefPaperSizeDefault.Size = new System.Drawing.Size(206, 22);
            this.cmDefPaperSizeDefault.Text = "Report Default Paper Size";
            this.cmDefPaperSizeDefault.Click += new System.EventHandler(this.cmDefPaperSizeDefault_Click);
            // 
            // cmDefPaperSizeLetter
            // 
            this.cmDefPaperSizeLetter.Name = "cmDefPaperSizeLetter";
            this.cmDefPaperSizeLetter.Size = new System.Drawing.Size(206, 22);
            this.cmDefPaperSizeLetter.Text = "Letter";
            this.cmDefPaperSizeLetter.Click += new System.EventHandler(this.cmDefPaperSizeLetter_Click);
            // 
            // cmDefPaperSizeA4
            // 
            this.cmDefPaperSizeA4.Name = "cmDefPaperSizeA4";
            this.cmDefPaperSizeA4.Size = new System.Drawing.Size(206, 22);
            this.cmDefPaperSizeA4.Text = "A4";
            this.cmDefPaperSizeA4.Click += new System.EventHandler(this.cmDefPaperSizeA4_Click);
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Magenta;
            this.ilMain.Images.SetKeyName(0, "");
            this.ilMain.Images.SetKeyName(1, "Folder.png");
            this.ilMain.Images.SetKeyName(2, "Print.png");
            this.ilMain.Images.SetKeyName(3, "MoveUp.png");
            this.ilMain.Images.SetKeyName(4, "MoveDown.png");
            this.ilMain.Images.SetKeyName(5, "RenameFolder.png");
            this.ilMain.Images.SetKeyName(6, "Delete.png");
            this.ilMain.Images.SetKeyName(7, "NewReport.png");
            this.ilMain.Images.SetKeyName(8, "NewDocument.png");
            this.ilMain.Images.SetKeyName(9, "ReportControl.png");
            this.ilMain.Images.SetKeyName(10, "Copy.png");
            this.ilMain.Images.SetKeyName(11, "Suggestion - Operators2.png");
            this.ilMain.Images.SetKeyName(12, "RemoveFromList.png");
            this.ilMain.Images.SetKeyName(13, "Company.png");
            this.ilMain.Images.SetKeyName(14, "Year.png");
            this.ilMain.Images.SetKeyName(15, "Suggestion - Month.png");
            this.ilMain.Images.SetKeyName(16, "Legend.png");
            this.ilMain.Images.SetKeyName(17, "Suggestion - appwindow_database_16.png");
            this.ilMain.Images.SetKeyName(18, "1.png");
            this.ilMain.Images.SetKeyName(19, "5.png");
            this.ilMain.Images.SetKeyName(20, "7.png");
            this.ilMain.Images.SetKeyName(21, "31.png");
            this.ilMain.Images.SetKeyName(22, "ExportReport.png");
            this.ilMain.Images.SetKeyName(23, "ImportReport.png");
            this.ilMain.Images.SetKeyName(24, "Suggestion - HTMLPassword.png");
            this.ilMain.Images.SetKeyName(25, "Refresh.png");
            this.ilMain.Images.SetKeyName(26, "Database-Delete.png");
            // 
            // cmSchedule
            // 
            this.cmSchedule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmScheduleReport,
            this.cmScheduleEdit,
            this.cmScheduleDelete,
            this.cmDeleteScheduled,
            this.cmRefreshStatus,
            this.cmClearStatus});
            this.cmSchedule.Name = "cmSchedule";
            this.cmSchedule.Size = new System.Drawing.Size(252, 136);
            // 
            // cmScheduleReport
            // 
            this.cmScheduleReport.Image = global::SRS_Reporting_Services_Server.Properties.Resources.NewDocument;
            this.cmScheduleReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmScheduleReport.Name = "cmScheduleReport";
            this.cmScheduleReport.Size = new System.Drawing.Size(251, 22);
            this.cmScheduleReport.Text = "&Create Schedule";
            this.cmScheduleReport.Click += new System.EventHandler(this.cmScheduleReport_Click);
            // 
            // cmScheduleEdit
            // 
            this.cmScheduleEdit.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Legend;
            this.cmScheduleEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmScheduleEdit.Name = "cmScheduleEdit";
            this.cmScheduleEdit.Size = new System.Drawing.Size(251, 22);
            this.cmScheduleEdit.Text = "&Edit Schedule";
            this.cmScheduleEdit.Click += new System.EventHandler(this.cmScheduleEdit_Click);
            // 
            // cmScheduleDelete
            // 
            this.cmScheduleDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.cmScheduleDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmScheduleDelete.Name = "cmScheduleDelete";
            this.cmScheduleDelete.Size = new System.Drawing.Size(251, 22);
            this.cmScheduleDelete.Text = "&Delete Schedule";
            this.cmScheduleDelete.Click += new System.EventHandler(this.cmScheduleDelete_Click);
            // 
            // cmDeleteScheduled
            // 
            this.cmDeleteScheduled.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.cmDeleteScheduled.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmDeleteScheduled.Name = "cmDeleteScheduled";
            this.cmDeleteScheduled.Size = new System.Drawing.Size(251, 22);
            this.cmDeleteScheduled.Text = "Delete Scheduled Status Item";
            this.cmDeleteScheduled.Click += new System.EventHandler(this.cmDeleteScheduled_Click);
            // 
            // cmRefreshStatus
            // 
            this.cmRefreshStatus.Image = global::SRS_Reporting_Services_Server.Properties.Resources.RefreshDocView;
            this.cmRefreshStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmRefreshStatus.Name = "cmRefreshStatus";
            this.cmRefreshStatus.Size = new System.Drawing.Size(251, 22);
            this.cmRefreshStatus.Text = "&Refresh Scheduled Status";
            this.cmRefreshStatus.Click += new System.EventHandler(this.cmRefreshStatus_Click);
            // 
            // cmClearStatus
            // 
            this.cmClearStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmClearStatus.Name = "cmClearStatus";
            this.cmClearStatus.Size = new System.Drawing.Size(251, 22);
            this.cmClearStatus.Text = "&Clear All Scheduled Status Item(s)";
            this.cmClearStatus.Click += new System.EventHandler(this.cmClearStatus_Click);
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.leftPanel.Controls.Add(this.monthCalender);
            this.leftPanel.Controls.Add(this.ImageManager);
            this.leftPanel.Controls.Add(this.sbMain);
            this.leftPanel.Location = new System.Drawing.Point(396, 5);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(200, 194);
            this.leftPanel.TabIndex = 3;
            // 
            // monthCalender
            // 
            this.monthCalender.Location = new System.Drawing.Point(61, 7);
            this.monthCalender.Name = "monthCalender";
            this.monthCalender.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("monthCalender.OcxState")));
            this.monthCalender.Size = new System.Drawing.Size(170, 129);
            this.monthCalender.TabIndex = 2;
            this.monthCalender.SelectionChanged += new System.EventHandler(this.monthCalender_SelectionChanged);
            // 
            // ImageManager
            // 
            this.ImageManager.Enabled = true;
            this.ImageManager.Location = new System.Drawing.Point(12, 7);
            this.ImageManager.Name = "ImageManager";
            this.ImageManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ImageManager.OcxState")));
            this.ImageManager.Size = new System.Drawing.Size(24, 24);
            this.ImageManager.TabIndex = 0;
            // 
            // sbMain
            // 
            this.sbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sbMain.Location = new System.Drawing.Point(12, 7);
            this.sbMain.Name = "sbMain";
            this.sbMain.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("sbMain.OcxState")));
            this.sbMain.Size = new System.Drawing.Size(220, 184);
            this.sbMain.TabIndex = 1;
            this.sbMain.SelectedChanged += new AxXtremeShortcutBar._DShortcutBarEvents_SelectedChangedEventHandler(this.sbMain_SelectedChanged);
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.rightPanel.Controls.Add(this.CommandBars);
            this.rightPanel.Controls.Add(this.lvMenu);
            this.rightPanel.Controls.Add(this.srsRcArchive);
            this.rightPanel.Location = new System.Drawing.Point(88, 133);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(200, 127);
            this.rightPanel.TabIndex = 4;
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(88, 51);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 14;
            this.CommandBars.ResizeEvent += new System.EventHandler(this.CommandBars_ResizeEvent);
            // 
            // lvMenu
            // 
            this.lvMenu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDummy});
            this.lvMenu.ContextMenuStrip = this.cmMenu;
            this.lvMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMenu.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvMenu.HideSelection = false;
            this.lvMenu.Location = new System.Drawing.Point(0, 0);
            this.lvMenu.MultiSelect = false;
            this.lvMenu.Name = "lvMenu";
            this.lvMenu.Size = new System.Drawing.Size(200, 127);
            this.lvMenu.SmallImageList = this.ilMain;
            this.lvMenu.TabIndex = 7;
            this.lvMenu.UseCompatibleStateImageBehavior = false;
            this.lvMenu.View = System.Windows.Forms.View.Details;
            this.lvMenu.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvMenu_AfterLabelEdit);
            this.lvMenu.Click += new System.EventHandler(this.lvMenu_Click);
            this.lvMenu.DoubleClick += new System.EventHandler(this.lvMenu_DoubleClick);
            this.lvMenu.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvMenu_KeyUp);
            // 
            // chDummy
            // 
            this.chDummy.Name = "chDummy";
            this.chDummy.Width = 256;
            // 
            // srsRcArchive
            // 
            this.srsRcArchive._BrowseButtonParent = null;
            this.srsRcArchive.ActualTextBoxName = null;
            this.srsRcArchive.AutoSize = true;
            this.srsRcArchive.ContainerForm = null;
            this.srsRcArchive.Location = new System.Drawing.Point(0, 0);
            this.srsRcArchive.Margin = new System.Windows.Forms.Padding(4);
            this.srsRcArchive.Name = "srsRcArchive";
            this.srsRcArchive.Size = new System.Drawing.Size(200, 127);
            this.srsRcArchive.TabIndex = 12;
            // 
            // cmRepDelete
            // 
            this.cmRepDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.cmRepDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmRepDelete.Name = "cmRepDelete";
            this.cmRepDelete.Size = new System.Drawing.Size(152, 24);
            this.cmRepDelete.Text = "&Delete";
            this.cmRepDelete.ToolTipText = "Deletes the selection from the repository";
            // 
            // emailToolStripMenuItem
            // 
            this.emailToolStripMenuItem.Name = "emailToolStripMenuItem";
            this.emailToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.emailToolStripMenuItem.Text = "&Email";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(692, 466);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Main Menu";
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.cmArchive.ResumeLayout(false);
            this.cmMenu.ResumeLayout(false);
            this.cmSchedule.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.monthCalender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbMain)).EndInit();
            this.rightPanel.ResumeLayout(false);
            this.rightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
