/*
 * Runs the main window of the reporting application: a form whose shortcut bar switches between
 * available reports, a report archive and a report scheduler, with a tree view and a list view
 * showing the available-report menu. Both constructors license and theme five Xtreme global
 * settings objects before InitializeComponent builds the controls; the second also records a
 * parent container and a menu-mode flag. Most event handlers are thin wrappers that call helpers
 * such as LoadForm, RunReport, DeleteMenuItem and RenameAvalableItem, and show any exception in a
 * translated error box. Tree and list selections both write NodeName and parentSubGroup, which
 * later commands read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml;

using SRS_Reporting_Services_Server.CodeJock;
using SRS_Reporting_Services_Server.OpenOtherMenu;

using SRS_Reporting_Services_Server.Scheduler.SchedulerForms;
using XtremeDockingPane;
namespace SRS_Reporting_Services_Server
{
    public partial class frmMain : Form
    {
        #region Variables
        #region Declerations
        private SYSPROSRSServer.SYSPROSRSServer_Class client;
        private bool isReportDesignFormCall = false;
        /// <summary>
        /// Set only by the constructor that takes a parent window, so it stays null when the form
        /// is built with the parameterless constructor.
        /// </summary>
        private frmContainer ContainerForm = null;
        /// <summary>
        /// Set only by the second constructor and read on every activation, where its negation is
        /// passed to ActivateDeactiveOtherMenu.
        /// </summary>
        private bool IsOtherMenu = false;
        #endregion
        public XmlDocument xmlMenu;
        #region Form Variables
        /// <summary>
        /// These five global settings objects are created by field initializers, which run before
        /// either constructor body, so the constructors can assign their licenses and load theme
        /// resources straight away.
        /// </summary>
        public XtremeReportControl.ReportControlGlobalSettings c_ReportControl = new XtremeReportControl.ReportControlGlobalSettingsClass();
        public XtremeShortcutBar.ShortcutBarGlobalSettings m_ShortCut = new XtremeShortcutBar.ShortcutBarGlobalSettingsClass();
        public XtremeCommandBars.CommandBarsGlobalSettings c_ShortCut = new XtremeCommandBars.CommandBarsGlobalSettingsClass();
        public XtremeCalendarControl.CalendarGlobalSettings m_CalenderControl = new XtremeCalendarControl.CalendarGlobalSettingsClass();
        public XtremeDockingPane.DockingPaneGlobalSettings d_DockingPane = new XtremeDockingPane.DockingPaneGlobalSettingsClass();
        private Panel pnlAvailableReport;
        public TreeView trvMenu;//tree view for available reports
        private ToolStrip tsAvail;
        private ToolStrip tsArchive;
        private Panel pnlReportArchive;
        public TreeView trvArchive;//tree view for report archive
        /// <summary>
        /// Column positions used for the name, date run, operator and type columns; they start at
        /// 1, not 0.
        /// </summary>
        private int NameIndex = 1;
        private int DateRunIndex = 2;
        private int OperatorIndex = 3;
        private int TypeIndex = 4;
        private int itemChecked = 100;
        /// <summary>
        /// Holds the name of the level-1 tree group that the current selection belongs to.
        /// CheckIfIsSecondLevelNode writes it, from the tree or, as a fallback, from the list
        /// view's group.
        /// </summary>
        private String parentSubGroup = "";
        private OperatorItemCollection operatorItemCollection;
        private List<string> OperGroups;
        private String PDF;
        private String RPT;
        /// <summary>
        /// The sort column and direction start as Name, ascending.
        /// </summary>
        private String ColumnSortedName = "Name";
        private System.Windows.Forms.SortOrder ColumnSortedOrder = System.Windows.Forms.SortOrder.Ascending;
        private int FilterFormatType = 99999;
        private String SecurityArcFilterType = "A";
        private String SecurityArcFilterValue = "";
        private ToolStripComboBox tiFilterCombo;
        private ToolStripButton tiPurgeArchive;
        private ToolStrip tsSchedule;
        private Panel pnlReportSchedule;
        private SRS_Reporting_Services_Server.Controls.CalenderControl dayControl;
        private ToolStripComboBox tiScheduleCombo;
        private int TimeScale = 1;
        private ToolStripButton tiStatusButton;
        public XtremeCalendarControl.CalendarEvent ContextEvent;
        private SRS_Reporting_Services_Server.Scheduler.SchedulerForms.frmScheduleReport FrmScheduleReport;
        private XtremeCalendarControl.CalendarDataProvider pCalendarData;
        private ToolStripButton tiDayView;
        private ToolStripButton tiWeekView;
        private ToolStripButton tiMonthView;
        private ToolStripButton tiShowCaption;
        private string showScheduleView = "1";
        private int m_LastEventID;
        /// <summary>
        /// Built once, during field initialization, from the user's temp folder followed by
        /// ScheduleGuid, so both must be available before the form is constructed.
        /// </summary>
        public String ConnectionString = "Provider=XML;Data Source=" + System.IO.Path.GetTempPath() + ScheduleGuid;
        private String reportControlStatus = "";
        /// <summary>
        /// The translated status words are fetched at construction time, so
        /// clsHelper.getTranslation must be usable before any frmMain is created.
        /// </summary>
        private String sSucceded = clsHelper.getTranslation("Successful", true);
        private String sFailed = clsHelper.getTranslation("Failed", true);
        private bool FirstTime = true;
        private XmlDocument xmlStoredList;
        private bool CheckedEventsMatch;
        private Boolean MovingItem = false;
        private bool FormDeactivated = false;
        /// <summary>
        /// Static, so the last right-clicked report row and its control are shared by every frmMain
        /// instance, not held per window.
        /// </summary>
        public static AxXtremeReportControl._DReportControlEvents_RowRClickEvent rightClickReportItem;
        private static AxXtremeReportControl.AxReportControl rightClickReportControl;
        /// <summary>
        /// Holds the moment the form was constructed until other code assigns it.
        /// </summary>
        DateTime hitTestDateTime = System.DateTime.Now;
        /// <summary>
        /// Written by both trvMenu_AfterSelect and lvMenu_Click, so it holds the key of whichever
        /// item was selected last in either view.
        /// </summary>
        private string NodeName = string.Empty;
        private string FullReportName = string.Empty;
        /// <summary>
        /// When true, sbMain_SelectedChanged stores the report control's settings before switching
        /// panes, and then sets the flag back to false.
        /// </summary>
        private bool ReportControlCreated = false;
        private string ToUseTemplateName = string.Empty;
        private string[] _Subreports;
        private String Type;
        private string TempDir;
        private string SaveTemplateName;
        private string FullXmlName = "";
        private string FullSchemaName = "";
        private XtremeCommandBars.StatusBar StatusBar;
        private XtremeCommandBars.StatusBarPane Pane;
        private XtremeDockingPane.Pane dpLeftPane;
        private XtremeDockingPane.Pane dpRightPane;
        private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
        private XtremeShortcutBar.ShortcutBarItem ItemAvailableReports;
        private XtremeShortcutBar.ShortcutBarItem ItemReportArchive;
        private XtremeShortcutBar.ShortcutBarItem ItemReportScheduler;
        private string DocXml;
        private string DocXsd;
        private string ReportType;
        private string ReportCode;
        private XmlDocument SCCalenderXML;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private AxXtremeCommandBars.AxImageManager ImageManager;
        private ContextMenuStrip cmMenu;
        private ToolStripMenuItem cmRunReport;
        private ToolStripSeparator cmMenuSep1;
        private ToolStripMenuItem cmAddSRSMenuItem;
        private ToolStripMenuItem cmAddOtherMenuItem;
        private ToolStripMenuItem cmRenameMenuItem;
        private ToolStripMenuItem cmDeleteMenuItem;
        private ToolStripSeparator cmMenuSep2;
        private ToolStripMenuItem cmDesignForm;
        private ToolStripMenuItem cmDesignReport;
        private ImageList ilMain;
        private ToolStripMenuItem cmReportControl;
        private ContextMenuStrip cmArchive;
        private ToolStripMenuItem cmArchiveShow;
        public ToolStripMenuItem cmArchiveAllFormats;
        public ToolStripMenuItem cmArchivePDF;
        public ToolStripMenuItem cmArchiveRPT;
        private AxXtremeCalendarControl.AxDatePicker monthCalender;
        private ContextMenuStrip cmSchedule;
        private ToolStripMenuItem cmScheduleReport;
        private ToolStripMenuItem cmScheduleEdit;
        private ToolStripMenuItem cmScheduleDelete;
        private ToolStripMenuItem cmDeleteScheduled;
        private ToolStripMenuItem cmRefreshStatus;
        private ToolStripSeparator cmMenuSep3;
        private ToolStripMenuItem cmExportReport;
        private ToolStripMenuItem cmImportReport;
        private ToolStripMenuItem cmClearStatus;
        private ToolStripSeparator cmMenuSep4;
        private ToolStripMenuItem cmDefaultPaperSize;
        private ToolStripMenuItem cmDefPaperSizeDefault;
        private ToolStripMenuItem cmDefPaperSizeLetter;
        private ToolStripMenuItem cmDefPaperSizeA4;
        private ToolStripMenuItem cmAddNewFolder;
        private ToolStripSeparator cmMenuSep5;
        private SRS_Reporting_Services_Server.BELMEVELReportControl.BELMEVELReportControl srsRcArchive;
        public AxXtremeShortcutBar.AxShortcutBar sbMain;
        private Panel leftPanel;
        private Panel rightPanel;
        public ListView lvMenu;
        private ColumnHeader chDummy;
        public AxXtremeCommandBars.AxCommandBars CommandBars;
        private ToolStripMenuItem cmRepDelete;
        private ToolStripMenuItem emailToolStripMenuItem;
        #endregion
        #endregion

        #region Form
        /// <summary>
        /// Builds the form for stand-alone use. Licenses and theme images are assigned to the
        /// global settings first, and InitializeComponent, which creates the controls, runs last.
        /// ContainerForm stays null and IsOtherMenu stays false.
        /// </summary>
        public frmMain()
        {
            //constructor for stand alone form

            //Licenses
            c_ReportControl.License = clsHelper.ReportControl();
            m_ShortCut.License = clsHelper.CaptionShortCutBarLicense();
            c_ShortCut.License = clsHelper.CaptionBarLicense();
            m_CalenderControl.License = clsHelper.CalenderLicence();
            d_DockingPane.License = clsHelper.DockingpaneLicense();

            //Styles
            c_ReportControl.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            m_ShortCut.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_ShortCut.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            m_CalenderControl.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            d_DockingPane.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            InitializeComponent();
        }

        /// <summary>
        /// Builds the form as an MDI child. It does the same licensing and theming as the
        /// stand-alone constructor, then InitializeComponent, and then records the parent container
        /// and the other-menu flag.
        /// </summary>
        public frmMain(frmContainer ParentWindow, Boolean bIsOtherMenu)
        {
            //Licenses
            c_ReportControl.License = clsHelper.ReportControl();
            m_ShortCut.License = clsHelper.CaptionShortCutBarLicense();
            c_ShortCut.License = clsHelper.CaptionBarLicense();
            m_CalenderControl.License = clsHelper.CalenderLicence();
            d_DockingPane.License = clsHelper.DockingpaneLicense();

            //Styles
            c_ReportControl.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            m_ShortCut.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_ShortCut.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            m_CalenderControl.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            d_DockingPane.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            //constructor for MDI child form
            InitializeComponent();

            ContainerForm = ParentWindow;
            IsOtherMenu = bIsOtherMenu;
            // This only clears the local parameter; ContainerForm and the caller's own reference
            // still point to the window.
            ParentWindow = null;

        }

        /// <summary>
        /// Any exception from LoadForm is caught and shown here, so the form still opens, with
        /// whatever LoadForm managed to set up before the failure.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // ClosingForm's return value decides whether the close is cancelled: true keeps
                // the form open. If it throws, e.Cancel keeps its earlier value and the error is
                // shown.
                e.Cancel = ClosingForm(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs after the form has closed; MainFormClosed's exceptions are shown rather than
        /// allowed to escape the event.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                MainFormClosed();            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Passes the inverse of IsOtherMenu. For example, a form built with bIsOtherMenu true
        /// calls ActivateDeactiveOtherMenu(false), and a stand-alone form calls it with true.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            try
            {
                if (IsOtherMenu)
                {
                    ActivateDeactiveOtherMenu(false);
                }
                else
                {
                    ActivateDeactiveOtherMenu(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Activate", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void frmMain_Deactivate(object sender, EventArgs e)
        {
            try
            {
                DeactivateForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Activate", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Short Cut Bar

        /// <summary>
        /// When the shortcut bar selection changes, settings of a report control that is still live
        /// are stored first, because the flag describes the pane being left. Then the new pane is
        /// shown by item id, and the flag is cleared so the next switch does not store again unless
        /// something sets it.
        /// </summary>
        private void sbMain_SelectedChanged(object sender, AxXtremeShortcutBar._DShortcutBarEvents_SelectedChangedEvent e)
        {
            try
            {
                if (ReportControlCreated)
                {
                    StoreReportControlSettings();
                }
                
                ShortCutIndexChanged(e.item.Id);
                ReportControlCreated = false;

                // Only for item 103 is the archive's report control refreshed and redrawn after
                // the switch.
                if (e.item.Id == 103) //run report form archive
                {
                    ((Control)srsRcArchive.wndReportControl).Refresh();
                    srsRcArchive.wndReportControl.Redraw();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Report Available

        /// <summary>
        /// Adds a folder only while a tree node is selected; with no selection the click does
        /// nothing.
        /// </summary>
        private void tiAvailAddFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (trvMenu.SelectedNode != null)
                {
                    AddAvailFolder();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Add", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Records the selected node's key in NodeName before AfterSelectAvailableTreeview runs.
        /// </summary>
        private void trvMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                NodeName = trvMenu.SelectedNode.Name;
                AfterSelectAvailableTreeview(e.Node);                

            }
            catch (Exception ex)
            {
                // Exceptions whose message is empty or one character long are swallowed without a
                // message box.
                if (ex.Message.Length > 1)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Sets parentSubGroup for a level-1 node, meaning a direct child of a root, since
        /// TreeNode.Level counts from 0. It scans the children of the first root: if aNode is one
        /// of them, its Name becomes parentSubGroup. Otherwise the group name of the first selected
        /// list view item is used. For example, a level-1 node under the second root is not found
        /// in the scan, so the list view's group decides.
        /// </summary>
        private void CheckIfIsSecondLevelNode(TreeNode aNode)
        {
            // Returns early without changing parentSubGroup for null input, for any level other
            // than 1, or when the tree is null.
            if (aNode == null || aNode.Level != 1 || trvMenu == null || trvMenu.Nodes[0] == null) return;
          
            TreeNodeCollection nodeGroup1 = trvMenu.Nodes[0].Nodes;
            foreach (TreeNode TN in nodeGroup1)
            {
                if (aNode == TN && TN.Level == 1)
                {
                    parentSubGroup = aNode.Name;
                    return;
                }
            }
             
            if (lvMenu != null && lvMenu.SelectedItems != null)
            {
                parentSubGroup = lvMenu.SelectedItems[0].Group.Name;
            }
        }

        /// <summary>
        /// Updates item enablement only when the clicked node is already the selected one; a click
        /// that changes the selection is handled through AfterSelect. Exceptions are passed on to
        /// the caller.
        /// </summary>
        private void trvMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node.IsSelected)
                {
                    DisableEnableAllAvailableItems(e.Node);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// On any mouse button release, the node under the pointer becomes the selected node, so
        /// commands that read trvMenu.SelectedNode act on it. Releasing over empty space leaves the
        /// selection unchanged.
        /// </summary>
        private void trvMenu_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                System.Drawing.Point OP = new System.Drawing.Point(e.X, e.Y);
                TreeNode hitTest = trvMenu.GetNodeAt(OP);

                if (hitTest != null)
                {
                    trvMenu.SelectedNode = hitTest;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        private void lvMenu_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking a list item goes through AfterSelectAvailableListview, which
                // works from the list view's own selection.
                AfterSelectAvailableListview();
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 1)
                {
                    MessageBox.Show(ex.Message,clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
               }
            }
        }
        
        private void trvMenu_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // ReportType is cleared before every double-click, so a value left from an earlier
                // run does not carry over even when nothing is run.
                clsHelper.ReportType = null;

                // Only nodes with image index 2 are passed to RunReport, with the node's key and
                // its display text; double-clicking any other node only clears ReportType.
                if (trvMenu.SelectedNode != null && trvMenu.SelectedNode.ImageIndex == 2)
                {
                    RunReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 1)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Mirrors a tree selection for a list item. It stores the item's key, finds the matching
        /// tree node, sets parentSubGroup from that node's ancestors, and updates which commands
        /// are enabled.
        /// </summary>
        private void lvMenu_Click(object sender, EventArgs e)
        {
            try
            {              
                if (lvMenu.SelectedItems.Count > 0 && lvMenu.SelectedItems[0] != null)
                {
                    NodeName = lvMenu.SelectedItems[0].Name;

                    TreeNode SelectedNode = GetTreeNodeFromListItem();
                    SetParentSubGroupFromChildNode(SelectedNode);
                    // GetTreeNodeFromListItem may return null; in that case the enablement update
                    // is skipped, and SetParentSubGroupFromChildNode returns without doing
                    // anything.
                    if (SelectedNode != null)
                    {
                        DisableEnableAllAvailableItems(SelectedNode);
                    }
                    SelectedNode = null;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 1)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Walks up the tree until it reaches the level-1 ancestor, then lets
        /// CheckIfIsSecondLevelNode set parentSubGroup from it. For example, a level-3 node
        /// recurses to its level-2 parent and then to the level-1 grandparent, which is checked.
        /// Root nodes (level 0) and null are ignored.
        /// </summary>
        private void SetParentSubGroupFromChildNode(TreeNode node)
        {
            if (node == null || node.Level < 1) return;

            if (node.Level == 1) 
            {
                CheckIfIsSecondLevelNode(node);
            }

            if (node.Level > 1)
            {
                SetParentSubGroupFromChildNode(node.Parent);
            }
        }

        private void tiMoveItemUp_Click(object sender, EventArgs e)
        {
            try
            {
                // -1 moves the selected available item up one position; the Down button passes 1.
                MoveAvailable(-1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Move", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void tiMoveItemDown_Click(object sender, EventArgs e)
        {
            try
            {
                MoveAvailable(1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Move", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void tiRenameItem_Click(object sender, EventArgs e)
        {
            try
            {
                RenameAvalableItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on rename", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void cmRenameMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RenameAvalableItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on rename", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// F2 and Return are checked independently. F2 starts a rename; Return runs the selected
        /// node as a report, but only while the tree has focus and the node has image index 2, the
        /// same rule as double-click.
        /// </summary>
        private void trvMenu_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F2)
                {
                    RenameAvalableItem();
                }

                if (e.KeyCode == Keys.Return)
                {
                    if (trvMenu.Focused && trvMenu.SelectedNode != null && trvMenu.SelectedNode.ImageIndex == 2)
                    {
                        RunReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on rename", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void lvMenu_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F2)
                {
                    RenameAvalableItem();
                }

                if (e.KeyCode == Keys.Return)
                {

                    // Return runs a list item only when the list has focus, an item is selected
                    // and that item has image index 2; the item's key and text go to RunReport.
                    if (lvMenu.Focused && lvMenu.SelectedItems.Count > 0 && lvMenu.SelectedItems[0] != null && lvMenu.SelectedItems[0].ImageIndex == 2)
                    {
                        RunReport(lvMenu.SelectedItems[0].Name, lvMenu.SelectedItems[0].Text);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on rename", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The toolbar delete deletes from the list ("L") when the list view has focus, and from
        /// the tree ("T") otherwise.
        /// </summary>
        private void tiDeleteMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvMenu.Focused)
                {
                    DeleteMenuItem("L");
                }
                else
                {
                    DeleteMenuItem("T");
                }
            }
            catch (Exception ex)
            {
                // An exception with an empty message ends the handler without a message box.
                if (ex.Message == "") return;
               
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Delete", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void cmDeleteMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The context-menu delete chooses list or tree by which control opened the menu,
                // matched by the control's Name, not by focus as the toolbar button does.
                if (cmMenu.SourceControl.Name == "lvMenu")
                {
                    DeleteMenuItem("L");
                }
                else
                {
                    DeleteMenuItem("T");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message == "") return;

                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Delete", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Tree and list label edits both end in AfterAvailableRename, which is given each view's
        /// own event arguments.
        /// </summary>
        private void trvMenu_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                AfterAvailableRename(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on rename", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void lvMenu_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                AfterAvailableRename(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on rename", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }   
        }

        private void cmMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Opening the menu on the list view with nothing selected is cancelled, so no
                // command runs without a target; on the tree view the menu always opens.
                if (cmMenu.SourceControl.Name == "lvMenu")
                {
                    if (lvMenu.SelectedItems.Count == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The context menu and the toolbar button share AddBELMEVELMenuItem, so both add an item
        /// the same way.
        /// </summary>
        private void cmAddSRSMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AddBELMEVELMenuItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on add BELMEVEL Item", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void tiAddSRSMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AddBELMEVELMenuItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on add BELMEVEL Item", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void tiAddOtherMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AddOtherMenuItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on add Other Item", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Same action as the toolbar's add-other button; both call AddOtherMenuItem.
        /// </summary>
        private void cmAddOtherMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AddOtherMenuItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on add Other Item", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void tiReportControl_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the control file, passing true.
                ShowControlFile(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Control Display", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
    }
}
