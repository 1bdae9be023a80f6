/*
 * Drives a report-template maintenance window that runs in one of three modes, chosen by the
 * constructor: browsing all standard and customised templates, opening one named report, or a
 * standalone document mode keyed by module, type and id. Load reads saved window preferences,
 * builds a docking layout that hosts a tree panel and a list panel, and then pulls data from the
 * server through clsHelper.callBOQuery, using XML requests that BuildQueryXml opens and each
 * caller closes. The tree selection decides what the list shows and which copy, delete and design
 * commands are enabled. Copy, delete and design fetch control and template files into a per-form
 * temporary directory. A file watcher, started by the first design request, reloads the tree when
 * a signal file appears. Closing the form writes window, expansion and docking state back into
 * clsHelper.xmlPreference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using SRS_Reporting_Services_Server.CodeJock;

namespace SRS_Reporting_Services_Server.Designers.Report_Designer {
    public partial class frmReportDesigner : Form {

        /// <summary>
        /// Global settings objects for the docking-pane, report-control and command-bar components.
        /// Every constructor assigns their license values and resource images before
        /// InitializeComponent, so the hosted controls are created with these settings already in
        /// place.
        /// </summary>
        public XtremeDockingPane.DockingPaneGlobalSettings d_DockingPane = new XtremeDockingPane.DockingPaneGlobalSettingsClass();
        XtremeReportControl.ReportControlGlobalSettings r_ReportControl =
                    new XtremeReportControl.ReportControlGlobalSettingsClass();
        XtremeCommandBars.CommandBarsGlobalSettings c_Commandbars =
                    new XtremeCommandBars.CommandBarsGlobalSettingsClass();
        /// <summary>
        /// NodeText is the display text appended to the window title outside browse mode; the
        /// standalone path also sets it to the document template name. NodeName is rewritten by
        /// several lookups from the current selection and is the base of the ctl_ control-file
        /// names sent to the server.
        /// </summary>
        string NodeText = "";
        string NodeName = "";
        /// <summary>
        /// Keys (TreeNode.Name) of the root node and the two group nodes. SetupOnSelect,
        /// SetCollapseState, DeleteDocument and the preference handlers find or compare nodes by
        /// these keys, so they must match what LoadReportTree and AddTreeItems assign.
        /// </summary>
        const string RootName = "Root";
        const string StandardName = "Standard";
        const string CustomName = "Custom";
        /// <summary>
        /// Name handed to the designer for saving, built by GenerateSaveTemplateName. It is the
        /// template name itself when that name already carries a level suffix, and otherwise the
        /// name plus _system.
        /// </summary>
        string SaveTemplateName;
        /// <summary>
        /// Data file and schema output names with their .xml and .xsd extensions removed. They name
        /// the copies placed under the schemas folder beside the application.
        /// </summary>
        string DocXml;
        string DocXsd;
        /// <summary>
        /// Watcher created lazily by the first DesignReportTemplate call and disposed when the form
        /// closes; it stays null until then.
        /// </summary>
        FileSystemWatcher FSW = null;
        /// <summary>
        /// Full local path of the template being previewed or designed. It is public, so code
        /// outside the class can read or set it. SelectAfterAction deletes the file with the same
        /// name from TempDir.
        /// </summary>
        public string FullReportName = "";
        /// <summary>
        /// Local paths of the last downloaded XML data file and schema, set by GetXML and GetXSD.
        /// LoadTheReport uses them as the sources of its copies into the schemas folder.
        /// </summary>
        string FullXmlName = "";
        string FullSchemaName = "";
        /// <summary>
        /// Template name recorded by GenerateSaveTemplateName before any suffix is added.
        /// DesignReportTemplate writes it back into the control node's Template attribute.
        /// </summary>
        string ToUseTemplateName = "";
        /// <summary>
        /// Report type from the control node's Type attribute. S and G fetch schema and data files,
        /// 3 is used when the attribute is missing, and the standalone constructor presets S.
        /// </summary>
        string Type = "";
        /// <summary>
        /// Per-form temporary directory under the system temp path. It stays empty until
        /// BuildTempDirectory or GetDocumentXMLXSD creates it, and each directory created is listed
        /// under DeleteDirectories in the preferences.
        /// </summary>
        string TempDir = "";

        /// <summary>
        /// True only for the parameterless constructor. The form then loads the full report tree
        /// and shows the edit and view menus.
        /// </summary>
        bool ShowAllReports;

        /// <summary>
        /// Expansion flags for the two group nodes and the root. They are read from the preference
        /// attributes at load and updated by the collapse and expand handlers.
        /// </summary>
        bool _StandardExpanded;
        bool _CustomExpanded;
        /// <summary>
        /// When set, the next AfterSelect skips refreshing the list and clears the flag.
        /// </summary>
        bool _cancelSelect;
        bool _RootExpanded;
        /// <summary>
        /// False while SelectTreeviewItem rebuilds the list, so SelectListItem ignores list
        /// selections made during the rebuild. Its finally block sets the flag back to true.
        /// </summary>
        bool _SetupComplete = true;
        /// <summary>
        /// Command-bar host created in CreateDockingPanes rather than by the designer code.
        /// BuildStatusBar, UpdateStatusBar and SetUIThemes rely on it existing.
        /// </summary>
        AxXtremeCommandBars.AxCommandBars CommandBars;
        /// <summary>
        /// Preview-panel option, loaded from and saved to the ShowPreview preference attribute and
        /// mirrored in the View menu check mark.
        /// </summary>
        bool _ShowPreview;
        /// <summary>
        /// True only for the module/type/id constructor. That mode loads document files, counts the
        /// user through clsHelper, shows the form in the taskbar and pushes preferences to the
        /// server on close.
        /// </summary>
        bool StandAlone;
        /// <summary>
        /// Public flag. Outside browse and standalone modes, a true value at load time makes the
        /// Load handler skip LoadTheReport.
        /// </summary>
        public bool IsNewReport;
        /// <summary>
        /// Tree node whose children are currently listed in the report control. SelectListItem
        /// looks up a double-clicked row's Tag among this node's children.
        /// </summary>
        TreeNode ListParentNode;
        /// <summary>
        /// Node that was selected just before the latest tree selection change, captured in
        /// BeforeSelect. GetControlFile moves focus to the tree when this is set and clears it
        /// afterwards.
        /// </summary>
        TreeNode _PreviousNode;
        /// <summary>
        /// Sub-report names split on ';' from the control node's SubReports attribute. It is reset
        /// to null before each parse and stays null when the attribute is missing or empty.
        /// </summary>
        string[] Subreports = null;
        /// <summary>
        /// Module, document type and report ids given to the standalone constructor, plus the
        /// template name looked up from them. They pick the nodes to read in the DM and DC server
        /// documents.
        /// </summary>
        string DocModuleId = null;
        string DocType = null;
        string DocReportId = null;
        string DocTemplate = null;
        /// <summary>
        /// Saved restore bounds and window state read from preferences. _WindowState holds the
        /// numeric FormWindowState: 2 for maximized and 0 otherwise.
        /// </summary>
        Point _Location;
        Size _Size;
        int _WindowState;
        // Avoiding uninitialized data warning
        XtremeDockingPane.Pane paneA = null;
        /// <summary>
        /// Docking panes with ids 1 and 2. Through their window handles they host panelA, which
        /// holds the tree, and panelB, which holds the report list.
        /// </summary>
        XtremeDockingPane.Pane paneB = null;
        /// <summary>
        /// Last status-bar pane added by BuildStatusBar, and the status bar itself; both references
        /// are released on close.
        /// </summary>
        XtremeCommandBars.StatusBarPane StatusBarPane = null;
        XtremeCommandBars.StatusBar CJStatusBar = null;
        /// <summary>
        /// Label prefixes for the two status-bar counts. UpdateStatusBar appends ': ' and the
        /// group's child count, giving for example 'Standard reports: 12'.
        /// </summary>
        string standard = "Standard reports";
        string customised = "Customised reports";
        /// <summary>
        /// True only while CopyDocument runs. During that time, the selection lookups in
        /// CheckifControlExistsonServer and GetControlNode take the report name from the tree even
        /// when the tree does not have focus.
        /// </summary>
        bool BLNodeAddedToTree;

        //Constructor
        public frmReportDesigner() {
            // Browse-all constructor. The license and resource-image setup is repeated in every
            // constructor and has to stay ahead of InitializeComponent.
            d_DockingPane.License = clsHelper.DockingpaneLicense();
            r_ReportControl.License = clsHelper.ReportControl();
            c_Commandbars.License = clsHelper.CaptionBarLicense();
            d_DockingPane.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            r_ReportControl.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_Commandbars.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();
            ShowAllReports = true;
        }

        //Constructor
        public frmReportDesigner(string sNodeName, string sNodeText) {
            d_DockingPane.License = clsHelper.DockingpaneLicense();
            r_ReportControl.License = clsHelper.ReportControl();
            c_Commandbars.License = clsHelper.CaptionBarLicense();
            d_DockingPane.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            r_ReportControl.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_Commandbars.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();
            // Single-report mode. The node name and text identify one report, LoadTheReport later
            // finds its control file from NodeName, and SetupForm keeps the edit and view menus
            // hidden.
            NodeName = sNodeName;
            NodeText = sNodeText;
            IsNewReport = false;
            ShowAllReports = false;
        }

        //Constructor
        public frmReportDesigner(string sModuleId, string sType, string sId) {
            d_DockingPane.License = clsHelper.DockingpaneLicense();
            r_ReportControl.License = clsHelper.ReportControl();
            c_Commandbars.License = clsHelper.CaptionBarLicense();
            d_DockingPane.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            r_ReportControl.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_Commandbars.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();
            // Standalone document mode. The ids are kept for LoadStandAlone, and Type is preset to
            // S before any control file is read.
            StandAlone = true;
            DocModuleId = sModuleId;
            DocType = sType;
            DocReportId = sId;
            Type = "S";
            ShowAllReports = false;
        }

        #region Form Builder
        /// <summary>
        /// The order of steps matters. Preferences must be read before SetFormSizeLocation applies
        /// them, BuidDockingPane creates CommandBars before BuildStatusBar uses it, and the data
        /// load runs after the panes exist. At most one of the three data paths runs, picked by
        /// testing ShowAllReports, then StandAlone, then IsNewReport.
        /// </summary>
        private void frmReportDesigner_Load(object sender, EventArgs e) {
            try {
                getFormPreferrences();
                SetFormSizeLocation();
                translateFormItems();
                BuidDockingPane();
                BuildReportControl();
                BuildStatusBar();

                // Browse mode fills the tree, and selecting the tree root during that load already
                // fills the list and sets the command states.
                if (ShowAllReports) {
                    LoadAllReports();
                }
                else if (StandAlone) {
                    // Standalone mode also registers the user with clsHelper.AddToUserCount once
                    // the document files are in place.
                    LoadStandAlone();
                    clsHelper.AddToUserCount();
                }
                else if (!IsNewReport) {
                    LoadTheReport();
                }
                SetupForm();
                // Only browse-all mode builds the tree the status bar counts.
                if (ShowAllReports) {
                    UpdateStatusBar();
                }
                // Without maintain permission, the design command is hidden in all three places it
                // appears: the tree context menu, the toolbar and the Edit menu.
                if (clsHelper.allowedToMaintainReport == false) {
                    cmTreeDesign.Visible = false;
                    tsDesign.Visible = false;
                    miEditDesign.Visible = false;
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                // Themes are applied in finally, so the form is styled even when a load step
                // throws; this step needs the CommandBars object created by BuidDockingPane.
                SetUIThemes();
            }
        }

        /// <summary>
        /// Switches to manual positioning so the saved values take effect instead of the designer's
        /// CenterParent start position. A saved state of 2 casts to Maximized, and the stored size
        /// and location are then not applied; a state of 0 (Normal) applies them directly.
        /// </summary>
        void SetFormSizeLocation() {
            try {
                this.StartPosition = FormStartPosition.Manual;
                this.WindowState = (FormWindowState)_WindowState;
                if (this.WindowState != FormWindowState.Maximized) {
                    this.Size = _Size;
                    this.Location = _Location;
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Adds two stretching, borderless panes with ids 0 and 1, which UpdateStatusBar later
        /// finds by those ids. In browse mode UpdateStatusBar overwrites the initial texts. The
        /// status bar ends up hidden, and failures are shown in a message box instead of stopping
        /// the load.
        /// </summary>
        void BuildStatusBar() {
            try {
                CJStatusBar = CommandBars.StatusBar;
                CommandBars.StatusBar.Visible = false;
                CommandBars.ToolTipContext.Style = XtremeCommandBars.XTPToolTipStyle.xtpToolTipOffice2007;
                StatusBarPane = CJStatusBar.AddPane(0);
                StatusBarPane.Style = XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneNoBorders |
                    XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneStretch;
                StatusBarPane.Text = "Standard Reports: 300";
                StatusBarPane.Width = 0;
                StatusBarPane.Visible = true;
                StatusBarPane.Width = 0;

                StatusBarPane = CJStatusBar.AddPane(1);
                StatusBarPane.Style = XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneNoBorders |
                    XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneStretch;
                StatusBarPane.Text = "Customised Reports: 10";
                StatusBarPane.Width = 0;
                StatusBarPane.Visible = true;
                StatusBarPane.Width = 0;
                CommandBars.StatusBar.Visible = false;
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Build StatusBar", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes both pane texts from the current tree. It is called after the browse load,
        /// after deletions and copies, and after watcher reloads.
        /// </summary>
        void UpdateStatusBar() {
            try {
                // Position 0 is the Standard group and position 1 the Customised group, the order
                // in which LoadReportTree adds them; a list without the Customised group counts 0
                // there. A failure here is shown as a message rather than thrown.
                CommandBars.StatusBar.FindPane(0).Text = standard + ": " + trvReports.Nodes[0].Nodes[0].Nodes.Count.ToString();
                CommandBars.StatusBar.FindPane(1).Text = customised + ": " + (trvReports.Nodes[0].Nodes.Count > 1 ? trvReports.Nodes[0].Nodes[1].Nodes.Count : 0).ToString();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Update StatusBar", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// DockingPaneManager here is the instance built in CreateDockingPanes, since that method
        /// replaced the one from the designer code. The list column style is set together with the
        /// two themes.
        /// </summary>
        void SetUIThemes() {
            DockingPaneManager.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetDockingPaneTheme;
            CommandBars.VisualTheme = CodeJock.SRSCodeJockThemescs.GetCommandBarsTheme;
            wndReportControl.PaintManager.ColumnStyle = XtremeReportControl.XTPReportColumnStyle.xtpColumnResource;
        }

        /// <summary>
        /// In browse mode the title is the translated caption alone. Otherwise the translated node
        /// text is appended in braces, so a NodeText of invoice gives something like 'Report
        /// Designer {invoice}' after translation. Menu texts pass true to getTranslation, while
        /// titles and toolbar texts pass false.
        /// </summary>
        void translateFormItems() {
            try {
                if (ShowAllReports) {
                    this.Text = clsHelper.getTranslation(this.Text, false);
                }
                else {
                    this.Text = clsHelper.getTranslation(this.Text, false) + " {" + clsHelper.getTranslation(NodeText, false) + "}";
                }
                miFile.Text = clsHelper.getTranslation(miFile.Text, true);
                miFileExit.Text = clsHelper.getTranslation(miFileExit.Text, false);

                miEdit.Text = clsHelper.getTranslation(miEdit.Text, true);
                miEditCopy.Text = clsHelper.getTranslation(miEditCopy.Text, true);
                miEditDelete.Text = clsHelper.getTranslation(miEditDelete.Text, true);
                miEditDesign.Text = clsHelper.getTranslation(miEditDesign.Text, true);

                miView.Text = clsHelper.getTranslation(miView.Text, true);
                // Both branches set the same preview text; a missing maintain permission also
                // disables the three design commands.
                if (!clsHelper.allowedToMaintainReport) {
                    miViewPreview.Text = clsHelper.getTranslation("Preview panel", true);
                    tsDesign.Enabled = false;
                    cmTreeDesign.Enabled = false;
                    miEditDesign.Enabled = false;
                }
                else {
                    miViewPreview.Text = clsHelper.getTranslation("Preview panel", true);
                }

                miHelp.Text = clsHelper.getTranslation(miHelp.Text, true);
                miHelpContents.Text = clsHelper.getTranslation(miHelpContents.Text, true);

                tsCopy.Text = clsHelper.getTranslation(tsCopy.Text, false);
                tsCopy.ToolTipText = clsHelper.getTranslation(tsCopy.Text, false);
                tsDelete.Text = clsHelper.getTranslation(tsDelete.Text, false);
                tsDelete.ToolTipText = clsHelper.getTranslation(tsDelete.Text, false);
                tsDesign.ToolTipText = clsHelper.getTranslation(tsDesign.Text, false);

                cmiTreeCopy.Text = clsHelper.getTranslation(cmiTreeCopy.Text, true);
                cmiTreeDelete.Text = clsHelper.getTranslation(cmiTreeDelete.Text, true);
                cmTreeDesign.Text = clsHelper.getTranslation(cmTreeDesign.Text, true);

            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// The Edit and View menus and the copy and delete buttons appear only for the browse-all
        /// tree. Standalone windows are also shown in the taskbar.
        /// </summary>
        void SetupForm() {
            try {
                this.miEdit.Visible = ShowAllReports;
                this.miView.Visible = ShowAllReports;
                this.tsSep2.Visible = ShowAllReports;
                this.tsCopy.Visible = ShowAllReports;
                this.tsDelete.Visible = ShowAllReports;
                if (ShowAllReports) {
                    miViewPreview.Checked = _ShowPreview;
                }
                else if (StandAlone) {
                    this.ShowInTaskbar = true;
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }
        /// <summary>
        /// Standalone loading. The schema and data names come from the DM document and the template
        /// name from the DC document. The existing template is downloaded only when the server
        /// reports it as present.
        /// </summary>
        void LoadStandAlone() {
            try {
                GetDocumentXMLXSD();
                GetDocumentTemplate();
                if (DocumentExists()) {
                    GetExistingDocumentTemplate();
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Asks the server whether the document template named by DocTemplate exists, using file
        /// type DE. The answer is the text of //FileExists/DocumentExists: Y in either case gives
        /// true and any other text gives false. A reply without that node makes the InnerText
        /// access throw.
        /// </summary>
        bool DocumentExists() {
            StringBuilder sbQueryIn = null;
            XmlDocument xmlResult = null;
            XmlNode xmlNode = null;
            try {
                sbQueryIn = new StringBuilder();
                // BuildQueryXml leaves the FunctionData element open. The appended parameter and
                // query parts go inside it, and the last append closes FunctionData and Report.
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>DE</FileType>");
                sbQueryIn.Append("<filename><![CDATA[" + DocTemplate + "]]></filename></Key></Query>");
                sbQueryIn.Append("</FunctionXMLIn></FunctionData></Report>");
                xmlResult = new XmlDocument();
                // With XmlResolver set to null, LoadXml does not resolve external references in
                // the server reply.
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(clsHelper.callBOQuery(sbQueryIn.ToString()));
                xmlNode = xmlResult.SelectSingleNode("//FileExists/DocumentExists");
                bool returnVal = false;
                if (xmlNode.InnerText.ToUpper() == "Y") {
                    returnVal = true;
                }
                return returnVal;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
                xmlResult = null;
                xmlNode = null;
            }
        }

        /// <summary>
        /// Replaces the docking manager from the designer code with a new instance placed inside
        /// frmPanel, and creates the command-bar host on the form itself. The ResizeEvent hook
        /// keeps frmPanel sized to the command bars' client area below the tool strip, so the panes
        /// dock inside that rectangle.
        /// </summary>
        void CreateDockingPanes() {
            try {
                this.DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
                this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
                this.Controls.Add(this.CommandBars);
                this.DockingPaneManager.Enabled = true;
                this.DockingPaneManager.Location = new System.Drawing.Point(1, 1);
                this.DockingPaneManager.Name = "DockingPaneManager";
                this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
                this.DockingPaneManager.TabIndex = 0;
                this.frmPanel.Controls.Add(this.DockingPaneManager);
                this.CommandBars.ResizeEvent += new EventHandler(this.CommandBars_ResizeEvent);
                this.DockingPaneManager.Options.ThemedFloatingFrames = true;
                this.DockingPaneManager.Options.LunaColors = true;
                this.DockingPaneManager.PaintManager.HighlightActiveCaption = true;
                this.DockingPaneManager.TabPaintManager.OneNoteColors = false;
                this.DockingPaneManager.PanelPaintManager.OneNoteColors = false;
                this.DockingPaneManager.TabPaintManager.ClientFrame = XtremeDockingPane.XTPTabClientFrame.xtpTabFrameNone;
                this.DockingPaneManager.Options.ShowDockingContextStickers = false;
                // The alpha docking context is turned on when the operating system's major version
                // is 5 or higher.
                this.DockingPaneManager.Options.AlphaDockingContext = Environment.OSVersion.Version.Major >= 5;
                this.DockingPaneManager.Options.ShowCaptionMaximizeButton = false;
                this.DockingPaneManager.Options.HideGroupOnButtonClick = true;
                this.DockingPaneManager.Options.ShowContentsWhileDragging = false;
                this.DockingPaneManager.Options.UseSplitterTracker = true;
                this.DockingPaneManager.Options.StickerStyle = XtremeDockingPane.DockingContextStickerStyle.xtpPaneStickerStyleVisualStudio2005Beta;
                // Floating frames take the form's caption as it is at this point, which is after
                // translateFormItems has set it.
                this.DockingPaneManager.Options.FloatingFrameCaption = this.Text;
                this.DockingPaneManager.EnableKeyboardNavigate(XtremeDockingPane.DockingPaneKeyboardNavigate.xtpPaneKeyboardUseCtrlTab);
                this.DockingPaneManager.Options.HideClient = true;
                this.DockingPaneManager.Options.SideDocking = false;
                this.DockingPaneManager.Dock = DockStyle.None;
                this.DockingPaneManager.Resize += new EventHandler(this.DockingPaneManager_Resize);
                this.DockingPaneManager.ScaleMode = XtremeDockingPane.XTPScaleMode.xtpScaleTwips;
            }
            catch (Exception theException) { throw theException; }
        }

        /// <summary>
        /// Sizes frmPanel to the command bars' client rectangle minus the tool strip height.
        /// Example: a client rectangle with left 0, top 30, right 721 and bottom 478, and a
        /// 25-pixel tool strip, gives x 0, y 55, width 721 and height 423.
        /// </summary>
        void CommandBars_ResizeEvent(object sender, EventArgs e) {
            try {
                int left, top, right, bottom;
                this.CommandBars.GetClientRect(out left, out top, out right, out bottom);
                frmPanel.SetBounds(left, top + tsMain.Height, right - left, bottom - (top + tsMain.Height));
            }
            catch (Exception theException) { throw theException; }
        }

        void DockingPaneManager_Resize(object sender, EventArgs e) {
        }

        //Docking Panel builder
        void BuidDockingPane() {
            // Restores a saved layout when the preferences hold a DockingPane element, and
            // otherwise creates the default two-pane layout. In both branches panes 1 and 2
            // receive the handles of panelA and panelB, so the ids used here must match between
            // CreatePane and FindPane.
            try {
                CreateDockingPanes();
                //Use Ready made Layout
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Maintain/ReportPreferences/DockingPane") != null) {
                    string DockingPane = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Maintain/ReportPreferences/DockingPane").InnerText;
                    // SaveFormPreferences wraps the layout string in CDATA. These replacements
                    // remove any literal CDATA markers left in the text before it is passed to
                    // LoadStateFromString.
                    DockingPane = DockingPane.Replace("<![CDATA[", "");
                    DockingPane = DockingPane.Replace("]]>", "");
                    DockingPaneManager.LoadStateFromString(DockingPane);
                    // Restored panes are looked up by ids 1 and 2. A saved layout without those
                    // ids returns no pane, and the Handle assignments below then throw.
                    paneA = DockingPaneManager.FindPane(1);
                    paneB = DockingPaneManager.FindPane(2);
                    paneA.Handle = this.panelA.Handle.ToInt32();
                    paneB.Handle = this.panelB.Handle.ToInt32();
                    DockingPane = null;
                }
                else {
                    // Default layout: the template tree pane docks on the left and the list pane
                    // docks to its right. Both panes are barred from closing, hiding and floating,
                    // so the two panels stay in view.
                    paneA = DockingPaneManager.CreatePane(1, 230, 233, XtremeDockingPane.DockingDirection.xtpPaneDockLeft);
                    paneA.Title = clsHelper.getTranslation("Report Templates", false);
                    paneA.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable | XtremeDockingPane.PaneOptions.xtpPaneNoHideable |
                        XtremeDockingPane.PaneOptions.xtpPaneNoFloatable | XtremeDockingPane.PaneOptions.xtpPaneNoFloatableByTabDoubleClick;
                    paneA.Maximized = false;
                    paneA.Handle = this.panelA.Handle.ToInt32();

                    paneB = DockingPaneManager.CreatePane(2, 330, 233,
                        XtremeDockingPane.DockingDirection.xtpPaneDockRight, paneA);
                    paneB.Title = clsHelper.getTranslation("Report Preview", false);
                    paneB.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable | XtremeDockingPane.PaneOptions.xtpPaneNoHideable |
                        XtremeDockingPane.PaneOptions.xtpPaneNoFloatable | XtremeDockingPane.PaneOptions.xtpPaneNoFloatableByTabDoubleClick;
                    paneB.Maximized = false;
                    paneB.Handle = this.panelB.Handle.ToInt32();
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// The list has one column that cannot be removed, 10 pixels narrower than the control at
        /// build time; the designer's width of 233 gives 223. Record icons set in ShowTreeList are
        /// indexes into the icon set taken from the image manager.
        /// </summary>
        void BuildReportControl() {
            try {
                this.wndReportControl.Icons = (XtremeReportControl.ImageManagerIcons)axImageManager1.Icons;
                this.wndReportControl.Columns.Add(0, clsHelper.getTranslation("Available Reports", false),
                                this.wndReportControl.Width - 10, true);
                this.wndReportControl.Columns.get_Column(0).AllowRemove = false;
                this.wndReportControl.Dock = DockStyle.Fill;
            }
            catch (Exception theException) { throw theException; }
        }
        #endregion

        #region Menu Events
        /// <summary>
        /// Opens the help page in a modal window. Exceptions go to the caller, which shows them in
        /// a message box.
        /// </summary>
        void ShowHelp() {
            try {
                Help.frmHelp frm = new Help.frmHelp("srsmnu.htm");
                frm.ShowDialog();
            }
            catch (Exception theException) {
                throw theException;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Requests the template list with file type TL and BuildHierachy set to Y. The parsed
        /// reply goes to LoadReportTree, which reads its Standard and Customized groups.
        /// </summary>
        void LoadAllReports() {
            StringBuilder sbQueryIn = null;
            XmlDocument xmlResult = null;
            try {
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>TL</FileType></Key>");
                sbQueryIn.Append("<Option><BuildHierachy>Y</BuildHierachy></Option></Query>");
                sbQueryIn.Append("</FunctionXMLIn></FunctionData></Report>");
                xmlResult = new XmlDocument();
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(clsHelper.callBOQuery(sbQueryIn.ToString()));
                LoadReportTree(ref xmlResult);
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
                xmlResult = null;
            }
        }

        /// <summary>
        /// Writes the shared request prefix: the function method and object, credentials from
        /// clsHelper with empty passwords, a fixed request section and an opening FunctionData tag.
        /// It closes nothing, so every caller must append its FunctionParameterXmlIn and
        /// FunctionXMLIn parts followed by '&lt;/FunctionData&gt;&lt;/Report&gt;'.
        /// </summary>
        void BuildQueryXml(ref StringBuilder CCIXmlIn, string sMethod, string sObject) {
            try {
                CCIXmlIn.Append("<Report>");
                CCIXmlIn.Append("<FunctionInformation>");
                CCIXmlIn.Append("<FunctionMethod>" + sMethod + "</FunctionMethod>");
                CCIXmlIn.Append("<FunctionObject>" + sObject + "</FunctionObject>");
                CCIXmlIn.Append("</FunctionInformation>");
                CCIXmlIn.Append("<FunctionCredentials>");
                CCIXmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                CCIXmlIn.Append("<Password/>");
                CCIXmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                CCIXmlIn.Append("<CompanyPassword/>");
                CCIXmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                CCIXmlIn.Append("<LogLevel/>");
                CCIXmlIn.Append("<ServiceAccount/>");
                CCIXmlIn.Append("<ExtendedData>");
                CCIXmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                CCIXmlIn.Append("</ExtendedData>");
                CCIXmlIn.Append("</FunctionCredentials>");
                CCIXmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                CCIXmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                CCIXmlIn.Append("<ReportName>Customer Query</ReportName>");
                CCIXmlIn.Append("<ReportExtractType/>");
                CCIXmlIn.Append("</FunctionRequest>");
                CCIXmlIn.Append("<FunctionData>");
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch: a root node keyed Root, then a Standard group and a
        /// Custom group when the reply contains them, in that order. Expanding the root fires
        /// AfterExpand, and the group states applied afterwards come from the preference flags.
        /// Each group that is present then has its child count added to its text, for example
        /// 'Standard (42)'.
        /// </summary>
        void LoadReportTree(ref XmlDocument xmlReportList) {

            TreeNode parentNode = null;
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                trvReports.Nodes.Clear();
                parentNode = new TreeNode();
                parentNode.Text = clsHelper.getTranslation("Reports", false);
                parentNode.Name = RootName;
                parentNode.ImageIndex = 0;
                AddTreeItems(ref parentNode, xmlReportList.SelectSingleNode("//Query/Standard"), StandardName);
                AddTreeItems(ref parentNode, xmlReportList.SelectSingleNode("//Query/Customized"), CustomName);
                trvReports.Nodes.Add(parentNode);
                trvReports.Nodes[RootName].Expand();
                SetCollapseState(StandardName, _StandardExpanded);
                SetCollapseState(CustomName, _CustomExpanded);
                // Selecting the root fires AfterSelect, which lists the group nodes in the report
                // control and sets the command states.
                trvReports.SelectedNode = trvReports.Nodes[0];
                if (trvReports.Nodes[0].Nodes.Count > 0) {
                    trvReports.Nodes[0].Nodes[0].Text = trvReports.Nodes[0].Nodes[0].Text + " (" + trvReports.Nodes[0].Nodes[0].Nodes.Count.ToString() + ")";
                }
                if (trvReports.Nodes[0].Nodes.Count > 1) {
                    trvReports.Nodes[0].Nodes[1].Text = trvReports.Nodes[0].Nodes[1].Text + " (" + trvReports.Nodes[0].Nodes[1].Nodes.Count.ToString() + ")";
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                parentNode = null;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Builds one group node from a reply element. Each child's text is a file name. The part
        /// before the last dot becomes the node key, and the same part with a leading tem_ removed
        /// becomes the display text. Example: 'tem_invoice.rpt' gives the key tem_invoice and the
        /// display text invoice, shown with image 2.
        /// </summary>
        void AddTreeItems(ref TreeNode RootNode, XmlNode reportNode, string parentNodeName) {
            TreeNode parentNode = null;
            string[] valArray = null;
            XmlNode childNode = null;
            try {
                // A group missing from the reply adds nothing, so the tree can lack the Standard
                // or the Custom node.
                if (reportNode != null) {
                    valArray = new string[reportNode.ChildNodes.Count];
                    parentNode = new TreeNode();
                    parentNode.Text = clsHelper.getTranslation(reportNode.Name, false);
                    parentNode.Name = parentNodeName;
                    parentNode.ImageIndex = 1;
                    parentNode.SelectedImageIndex = 1;
                    for (int ctr = 0; ctr < reportNode.ChildNodes.Count; ctr++) {
                        string Val1;
                        string Val2;
                        childNode = reportNode.ChildNodes[ctr];
                        // Each entry must contain a dot: without one, LastIndexOf returns -1 and
                        // Substring throws, which aborts the whole tree load.
                        Val1 = childNode.InnerText.Substring(0, childNode.InnerText.LastIndexOf("."));
                        if (Val1.StartsWith("tem_")) {
                            Val2 = Val1.Substring(4);
                        }
                        else {
                            Val2 = Val1;
                        }
                        // Pairs are stored as 'display:key' so that Array.Sort orders them by
                        // display text; tem_invoice becomes 'invoice:tem_invoice'.
                        valArray[ctr] = Val2 + ":" + Val1;
                    }
                    Array.Sort(valArray);
                    for (int ctr = 0; ctr < valArray.Length; ctr++) {
                        // Entries whose display text is themetemplate are skipped. Otherwise the
                        // pair is split at its last colon: the text after it is the node key and
                        // the text before it is the node text.
                        if (valArray[ctr].Substring(0, valArray[ctr].LastIndexOf(':')) != "themetemplate")
                            parentNode.Nodes.Add(valArray[ctr].Substring(valArray[ctr].LastIndexOf(':') + 1), valArray[ctr].Substring(0, valArray[ctr].LastIndexOf(':')), 2, 2);
                    }
                    RootNode.Nodes.Add(parentNode);
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                parentNode = null;
                childNode = null;
                valArray = null;
            }
        }

        /// <summary>
        /// Collapses the named group and expands it again when State is true, so the tree matches
        /// the saved flag; an absent group is skipped. Collapse and Expand fire the tree handlers,
        /// which write the same value back to the preferences.
        /// </summary>
        void SetCollapseState(string nodeName, bool State) {
            try {
                if (trvReports.Nodes[RootName].Nodes[nodeName] != null) {
                    trvReports.Nodes[RootName].Nodes[nodeName].Collapse();
                    if (State) {
                        trvReports.Nodes[RootName].Nodes[nodeName].Expand();
                    }
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// These three setters each switch one command in all the places it appears: the Edit menu,
        /// the toolbar and the tree context menu.
        /// </summary>
        void setDeleteButtonState(bool State) {
            try {
                this.miEditDelete.Enabled = State;
                this.tsDelete.Enabled = State;
                this.cmiTreeDelete.Enabled = State;
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        void setCopyButtonState(bool State) {
            try {
                this.miEditCopy.Enabled = State;
                this.tsCopy.Enabled = State;
                this.cmiTreeCopy.Enabled = State;
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        void setDesignButtonState(bool State) {
            try {
                this.miEditDesign.Enabled = State;
                this.cmTreeDesign.Enabled = State;
                this.tsDesign.Enabled = State;
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        //Choose not to enable or disable buttons based on the operator having access for copying, deleting and maintaining reports
        //There will otherwise be no way to translate the buttons if the operator does not have enough securtiy to perform action
        void SetupOnSelect() {
            // Starts with all commands enabled. It then disables all three when nothing is
            // selected or the root or a group is selected, and disables only delete for reports
            // under the Standard group. The parent lookup has no null check; in this tree only the
            // root has no parent, and the earlier branch handles it.
            try {
                setCopyButtonState(true);
                setDeleteButtonState(true);
                setDesignButtonState(true);
                //If nothing in Listview or Treeview is selected, disable all buttons
                if (trvReports.SelectedNode == null) {
                    setCopyButtonState(false);
                    setDeleteButtonState(false);
                    setDesignButtonState(false);
                }
                else {
                    string nodeName = trvReports.SelectedNode.Name;
                    //If "Reports", "Standard reports" or "Customised Reports" is selected, disable all buttons
                    if (nodeName == RootName || nodeName == StandardName || nodeName == CustomName) {
                        setCopyButtonState(false);
                        setDeleteButtonState(false);
                        setDesignButtonState(false);
                    }
                    else {
                        nodeName = trvReports.SelectedNode.Parent.Name;
                        //If it is a Standard Report, do not enable the delete-button
                        if (nodeName == StandardName) {
                            setDeleteButtonState(false);
                        }
                    }
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Records the collapse of the root or a group, in both the field and the matching
        /// ReportPreferences attribute; report nodes change nothing. The collapsed node is then
        /// selected, which fires AfterSelect when it differs from the current selection.
        /// </summary>
        void CollapseTreeview(TreeNode eNode) {
            XmlNode ReportNode = null;
            try {
                ReportNode = clsHelper.xmlPreference.DocumentElement.SelectSingleNode("//OperatorPreferences/Maintain/ReportPreferences");
                if (eNode.Name == RootName) {
                    _RootExpanded = false;
                    // The attribute must already exist. getFormPreferrences creates RootExpanded,
                    // StandardExpanded and CustomExpanded during Load, before any tree is built.
                    ReportNode.Attributes.GetNamedItem("RootExpanded").Value = _RootExpanded.ToString();
                }
                if (eNode.Name == StandardName) {
                    _StandardExpanded = false;
                    ReportNode.Attributes.GetNamedItem("StandardExpanded").Value = _StandardExpanded.ToString();
                }
                if (eNode.Name == CustomName) {
                    _CustomExpanded = false;
                    ReportNode.Attributes.GetNamedItem("CustomExpanded").Value = _CustomExpanded.ToString();
                }
                trvReports.SelectedNode = eNode;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                ReportNode = null;
            }
        }

        /// <summary>
        /// Counterpart of CollapseTreeview that records true and selects the expanded node. It also
        /// runs during LoadReportTree and SetCollapseState, so reloading the tree writes the
        /// restored values back into the preference attributes.
        /// </summary>
        void ExpandTreeview(TreeNode eNode) {
            XmlNode ReportNode = null;
            try {
                ReportNode = clsHelper.xmlPreference.DocumentElement.SelectSingleNode("//OperatorPreferences/Maintain/ReportPreferences");
                if (eNode.Name == RootName) {
                    _RootExpanded = true;
                    ReportNode.Attributes.GetNamedItem("RootExpanded").Value = _RootExpanded.ToString();
                }
                if (eNode.Name == StandardName) {
                    _StandardExpanded = true;
                    ReportNode.Attributes.GetNamedItem("StandardExpanded").Value = _StandardExpanded.ToString();
                }
                if (eNode.Name == CustomName) {
                    _CustomExpanded = true;
                    ReportNode.Attributes.GetNamedItem("CustomExpanded").Value = _CustomExpanded.ToString();
                }
                trvReports.SelectedNode = eNode;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                ReportNode = null;
            }
        }

        /// <summary>
        /// Fills the list from the tree selection. The root (level 0) lists the groups, a group
        /// (level 1) lists its reports, and a report (level 2) lists its siblings through its
        /// parent.
        /// </summary>
        void SelectTreeviewItem() {
            TreeNode currentNode = null;
            try {
                currentNode = trvReports.SelectedNode;
                _SetupComplete = false;
                if (currentNode.Level < 2) {
                    ShowTreeList(currentNode);
                }
                else {
                    ShowTreeList(currentNode.Parent);
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                _SetupComplete = true;
                currentNode = null;
            }
        }

        /// <summary>
        /// Creates the per-form temp directory on first use only. It is named by a fresh GUID under
        /// the system temp path, whose text ends with a separator, and is recorded for later
        /// deletion; later calls reuse it.
        /// </summary>
        void BuildTempDirectory() {
            try {
                if (TempDir == "") {
                    TempDir = Path.GetTempPath() + System.Guid.NewGuid().ToString();
                    Directory.CreateDirectory(TempDir);
                    UpdatePreferenceFileDeleteFile(TempDir);
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Appends a Directory element holding the path to a DeleteDirectories element directly
        /// below the preference document element, and creates that container when it is missing.
        /// Paths are not checked for duplicates.
        /// </summary>
        void UpdatePreferenceFileDeleteFile(string TempDir) {
            try {
                if (clsHelper.xmlPreference.DocumentElement.SelectSingleNode("DeleteDirectories") == null) {
                    XmlNode node = clsHelper.xmlPreference.CreateElement("DeleteDirectories");
                    clsHelper.xmlPreference.DocumentElement.AppendChild(node);
                }
                XmlNode ParentNode = clsHelper.xmlPreference.DocumentElement.SelectSingleNode("DeleteDirectories");
                XmlNode ChildNode = clsHelper.xmlPreference.CreateElement("Directory");
                // Assigned as InnerText, so the path text is stored as plain text.
                ChildNode.InnerText = TempDir;
                ParentNode.AppendChild(ChildNode);
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Asks the server, with a COMSET Update request, whether the control file
        /// ctl_&lt;NodeName&gt; exists; the FileExists argument is sent as ValidateOnly. Returns
        /// true only when //FileExists reads Y in either case; a reply without that element gives
        /// false.
        /// </summary>
        bool CheckifControlExistsonServer(string FileExists) {
            try {
                // In browse mode NodeName is first derived from the tree when the tree has focus
                // or a copy is in progress, and otherwise from the first selected list row. With
                // none of these, the earlier NodeName is kept.
                if (ShowAllReports) {
                    if (this.trvReports.Focused) {
                        if (trvReports.SelectedNode.Name.StartsWith("tem_")) {
                            // tem_ is removed before GetRootReportName is called, so the keys
                            // tem_invoice and invoice resolve to the same control file name.
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name.Substring(4));
                        }
                        else {
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name);
                        }
                    }
                    else if (BLNodeAddedToTree) {
                        if (trvReports.SelectedNode.Name.StartsWith("tem_")) {
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name.Substring(4));
                        }
                        else {
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name);
                        }
                    }
                    else if (this.wndReportControl.SelectedRows.Count > 0) {
                        // In this branch the name comes from the first selected list row's Tag,
                        // which ShowTreeList set to the tree node key.
                        if (this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString().StartsWith("tem_")) {
                            NodeName = clsHelper.GetRootReportName(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString().Substring(4));
                        }
                        else {
                            NodeName = clsHelper.GetRootReportName(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString());
                        }
                    }
                }

                // The header repeats what BuildQueryXml writes, but with method Update and object
                // COMSET, and is followed by a SetupComset parameter block with file type RC.
                bool returnVal = false;
                StringBuilder sbQueryIn = new StringBuilder();
                sbQueryIn.Append("<Report>");
                sbQueryIn.Append("<FunctionInformation>");
                sbQueryIn.Append("<FunctionMethod>Update</FunctionMethod>");
                sbQueryIn.Append("<FunctionObject>COMSET</FunctionObject>");
                sbQueryIn.Append("</FunctionInformation>");
                sbQueryIn.Append("<FunctionCredentials>");
                sbQueryIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbQueryIn.Append("<Password/>");
                sbQueryIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbQueryIn.Append("<CompanyPassword/>");
                sbQueryIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbQueryIn.Append("<LogLevel/>");
                sbQueryIn.Append("<ServiceAccount/>");
                sbQueryIn.Append("<ExtendedData>");
                sbQueryIn.Append("<Logon><reporting>Y</reporting></Logon>");
                sbQueryIn.Append("</ExtendedData>");
                sbQueryIn.Append("</FunctionCredentials>");
                sbQueryIn.Append("<FunctionRequest><Printer/><Schema/>");
                sbQueryIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo><ReportName>Customer Query</ReportName>");
                sbQueryIn.Append("<ReportExtractType/>");
                sbQueryIn.Append("</FunctionRequest>");
                sbQueryIn.Append("<FunctionData>");
                sbQueryIn.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RC</filetype>");
                sbQueryIn.Append("<filename><![CDATA[ctl_" + NodeName + "]]></filename>");
                sbQueryIn.Append("<ValidateOnly>" + FileExists + "</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn>");
                sbQueryIn.Append("</FunctionXMLIn></FunctionData></Report>");
                XmlDocument xmlResult = new XmlDocument();
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(clsHelper.callBOQuery(sbQueryIn.ToString()));
                if (xmlResult.SelectSingleNode("//FileExists") != null) {
                    if (xmlResult.SelectSingleNode("//FileExists").InnerText.ToUpper() == "Y") {
                        returnVal = true;
                    }
                    else returnVal = false;
                }
                return returnVal;
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Previews one report. It checks that the control file exists, reads its node, checks the
        /// type and then downloads the template, schema and data into TempDir. Each early return
        /// shows a message naming NodeName, and the finally block still resets the cursor on those
        /// paths.
        /// </summary>
        void LoadTheReport() {
            XmlNode ControlNode = null;
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Y asks the server for an existence check only; a missing control file ends the
                // preview with a message.
                if (!CheckifControlExistsonServer("Y")) {
                    MessageBox.Show(clsHelper.getTranslation("The report cannot be previewed because it does not have a control file.", false),
                        clsHelper.getTranslation("Report: " + NodeName, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }
                ControlNode = GetControlNode();
                Subreports = null;
                // SubReports holds a ';'-separated list: 'a;b' gives two entries, and an empty
                // value leaves Subreports null.
                if (ControlNode.Attributes.GetNamedItem("SubReports") != null) {
                    string subreports = ControlNode.Attributes.GetNamedItem("SubReports").Value;
                    if (subreports != "") {
                        Subreports = subreports.Split(';');
                    }
                }
                // A missing Type attribute is treated as type 3, which OKtoPreviewReport accepts
                // without checking any file attributes.
                if (ControlNode.Attributes.GetNamedItem("Type") != null) {
                    Type = ControlNode.Attributes.GetNamedItem("Type").Value;
                }
                else {
                    Type = "3";
                }
                // Types other than 3, S and G fail the check. W gets its own message, and every
                // other failure gets the generic not-configured message.
                if (!OKtoPreviewReport(ControlNode, Type)) {
                    if (Type == "W") {
                        MessageBox.Show(clsHelper.getTranslation("Workflow reports cannot be previewed since data only gets created when the report is processed.", false),
                                        clsHelper.getTranslation("Report: " + NodeName, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else {
                        MessageBox.Show(clsHelper.getTranslation("The report cannot be previewed because the control file is not configured.", false),
                                        clsHelper.getTranslation("Report: " + NodeName, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    return;
                }
                // The temp directory is created only after the checks pass, so a rejected preview
                // creates no directory.
                BuildTempDirectory();


                // Browse mode names the download after the tree selection, TempDir\<key>.rpt, and
                // fetches it with file type XT only when it is not already on disk, so a second
                // preview reuses the file. Other modes fetch with file type TM, and GetTemplate
                // takes the file name from the server's TE answer.
                if (ShowAllReports) {
                    FullReportName = TempDir + "\\" + trvReports.SelectedNode.Name + ".rpt";
                    if (!File.Exists(FullReportName)) {
                        GetTemplate(FullReportName, trvReports.SelectedNode.Name);
                    }
                    GenerateSaveTemplateName(trvReports.SelectedNode.Name);
                }
                else {
                    GetTemplate(TempDir, ControlNode.Attributes.GetNamedItem("Template").Value.Trim());
                    GenerateSaveTemplateName(ControlNode.Attributes.GetNamedItem("Template").Value.Trim());
                }
                // Schema and data files are downloaded into TempDir, their names have the
                // extension stripped, and they are copied with overwrite into the schemas folder
                // under the startup path. Example: XmlFile 'orders.xml' gives DocXml 'orders' and
                // the copy schemas\orders.xml. Types S and G go through the same steps.
                if (Type == "S") {
                    GetXSD(TempDir, ControlNode.Attributes.GetNamedItem("SchemaOut").Value.Trim());
                    GetXML(TempDir, ControlNode.Attributes.GetNamedItem("XmlFile").Value.Trim());
                    DocXml = ControlNode.Attributes.GetNamedItem("XmlFile").Value.Trim();
                    DocXsd = ControlNode.Attributes.GetNamedItem("SchemaOut").Value.Trim();
                    if (DocXml.EndsWith(".xml")) {
                        DocXml = DocXml.Replace(".xml", "").Trim();
                    }
                    if (DocXsd.EndsWith(".xsd")) {
                        DocXsd = DocXsd.Replace(".xsd", "").Trim();
                    }
                    File.Copy(FullSchemaName, Application.StartupPath + "\\schemas\\" + DocXsd + ".xsd", true);
                    File.Copy(FullXmlName, Application.StartupPath + "\\schemas\\" + DocXml + ".xml", true);
                }
                if (Type == "G") {
                    GetXSD(TempDir, ControlNode.Attributes.GetNamedItem("SchemaOut").Value.Trim());
                    GetXML(TempDir, ControlNode.Attributes.GetNamedItem("XmlFile").Value.Trim());
                    DocXml = ControlNode.Attributes.GetNamedItem("XmlFile").Value.Trim();
                    DocXsd = ControlNode.Attributes.GetNamedItem("SchemaOut").Value.Trim();
                    if (DocXml.EndsWith(".xml")) {
                        DocXml = DocXml.Replace(".xml", "").Trim();
                    }
                    if (DocXsd.EndsWith(".xsd")) {
                        DocXsd = DocXsd.Replace(".xsd", "").Trim();
                    }
                    File.Copy(FullSchemaName, Application.StartupPath + "\\schemas\\" + DocXsd + ".xsd", true);
                    File.Copy(FullXmlName, Application.StartupPath + "\\schemas\\" + DocXml + ".xml", true);
                    return;
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                ControlNode = null;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Type 3 passes unconditionally. For S and G, the XmlFile, SchemaOut and Template
        /// attributes must all be present; only their presence is tested, not their values. Any
        /// other type returns false.
        /// </summary>
        bool OKtoPreviewReport(XmlNode ControlNode, string _Type) {
            try {
                bool SchemaOut = false;
                bool XmlFile = false;
                bool Template = false;
                if (_Type == "S" || _Type == "G") {
                    if (ControlNode.Attributes.GetNamedItem("XmlFile") != null) {
                        XmlFile = true;
                    }
                    if (ControlNode.Attributes.GetNamedItem("SchemaOut") != null) {
                        SchemaOut = true;
                    }
                    if (ControlNode.Attributes.GetNamedItem("Template") != null) {
                        Template = true;
                    }
                }
                if (_Type == "3") {
                    return true;
                }
                if (SchemaOut) {
                    if (XmlFile) {
                        if (Template) {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception theException) {
                throw theException;
            }
        }
        /// <summary>
        /// Fetches a whole server document by file type with an empty file name and returns the raw
        /// reply; standalone mode uses it with DM and DC.
        /// </summary>
        string GetDocument(string GetFunction) {
            StringBuilder sbQueryIn = null;
            try {
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>" + GetFunction + "</FileType>");
                sbQueryIn.Append("<filename></filename></Key></Query></FunctionXMLIn></FunctionData></Report>");
                return clsHelper.callBOQuery(sbQueryIn.ToString());
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
            }
        }

        void GetDocumentXMLXSD() {
            XmlDocument xmlResult = null;
            XmlNode xmlNode = null;
            XmlNode docNode = null;
            try {
                xmlResult = new XmlDocument();
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(GetDocument("DM"));
                xmlNode = xmlResult.SelectSingleNode("//DocumentMenu/Module [@Id = '" + DocModuleId + "']");
                docNode = xmlNode.SelectSingleNode("Document [@Id = '" + DocType + "']");
                DocXml = docNode.Attributes.GetNamedItem("XmlFile").Value.ToLower();
                DocXsd = docNode.Attributes.GetNamedItem("SchemaOut").Value.ToLower();
                if (DocXml.EndsWith(".xml")) {
                    DocXml = DocXml.Replace(".xml", "").Trim();
                }
                if (DocXsd.EndsWith(".xsd")) {
                    DocXsd = DocXsd.Replace(".xsd", "").Trim();
                }
                //Create Temp directory
                string guid = System.Guid.NewGuid().ToString();
                TempDir = Path.GetTempPath() + guid;
                Directory.CreateDirectory(TempDir);
                UpdatePreferenceFileDeleteFile(TempDir);
                GetXSD(TempDir, DocXsd);
                GetXML(TempDir, DocXml);
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                xmlResult = null;
                xmlNode = null;
                docNode = null;
            }
        }
        /// <summary>
        /// Finds Module/Documents/Document by the three standalone ids in the DC reply and takes
        /// its Template in lower case without .rpt; 'Invoice.RPT' becomes 'invoice'. NodeText is
        /// set to the same name.
        /// </summary>
        void GetDocumentTemplate() {
            XmlDocument xmlResult = null;
            XmlNode xmlNode = null;
            XmlNode docNode = null;
            XmlNode docReport = null;
            try {
                xmlResult = new XmlDocument();
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(GetDocument("DC"));
                xmlNode = xmlResult.SelectSingleNode("//DocumentConfiguration/Module [@Id = '" + DocModuleId + "']");
                docNode = xmlNode.SelectSingleNode("Documents [@Id = '" + DocType + "']");
                docReport = docNode.SelectSingleNode("Document [@Id = '" + DocReportId + "']");
                DocTemplate = docReport.Attributes.GetNamedItem("Template").Value.ToLower();
                if (DocTemplate.EndsWith(".rpt")) {
                    DocTemplate = DocTemplate.Replace(".rpt", "").Trim();
                }
                NodeText = DocTemplate;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                xmlResult = null;
                xmlNode = null;
                docNode = null;
                docReport = null;
            }
        }

        /// <summary>
        /// Downloads the existing document template, file type DT, to
        /// TempDir\&lt;DocTemplate&gt;.rpt through the no-check file call, and records that path in
        /// FullReportName.
        /// </summary>
        void GetExistingDocumentTemplate() {
            StringBuilder sbQueryIn = null;
            try {
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>DT</FileType>");
                sbQueryIn.Append("<filename><![CDATA[" + DocTemplate + "]]></filename></Key></Query>");
                sbQueryIn.Append("</FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQueryFileNoCheck(sbQueryIn.ToString(), TempDir + "\\" + DocTemplate + ".rpt");
                FullReportName = TempDir + "\\" + DocTemplate + ".rpt";
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
            }
        }

        /// <summary>
        /// Names containing _system, _comp, _group or _oper are kept as the save name; other names
        /// get _system appended, so invoice becomes invoice_system while invoice_oper stays. The
        /// test matches a substring anywhere in the name, not only at the end. ToUseTemplateName
        /// keeps the input without any added suffix.
        /// </summary>
        void GenerateSaveTemplateName(string TemplateName) {
            try {
                if (TemplateName.Contains("_system") || TemplateName.Contains("_comp") || TemplateName.Contains("_group") || TemplateName.Contains("_oper")) {
                    SaveTemplateName = TemplateName;
                }
                else {
                    SaveTemplateName = TemplateName + "_system";
                }
                ToUseTemplateName = TemplateName;
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// TempPath has two meanings. In browse mode it is the full target file path and the
        /// request uses file type XT. Otherwise it is a directory, the file name comes from
        /// GetFileNameToSaveAs through a TE query, and the request uses TM. In both cases
        /// FullReportName is set to the target file before the download.
        /// </summary>
        void GetTemplate(string TempPath, string TemplateName) {
            StringBuilder sbQueryIn = null;
            try {
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                if (ShowAllReports) {
                    sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>XT</FileType>");
                    FullReportName = TempPath;
                }
                else {
                    string FileName = GetFileNameToSaveAs(TemplateName);
                    sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>TM</FileType>");
                    FullReportName = TempPath + "\\" + FileName;
                }
                sbQueryIn.Append("<filename><![CDATA[" + TemplateName + "]]></filename></Key>");
                sbQueryIn.Append("</Query></FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQueryFileNoCheck(sbQueryIn.ToString(), FullReportName);
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
            }
        }

        /// <summary>
        /// Drops a trailing .xsd in any case, requests file type SC, and writes
        /// &lt;TempPath&gt;\&lt;name&gt;.XSD with the extension in upper case. For example,
        /// 'Orders.xsd' is requested as Orders and saved as Orders.XSD. FullSchemaName then points
        /// at that file.
        /// </summary>
        void GetXSD(string TempPath, string SchemaName) {
            StringBuilder sbQueryIn = null;
            try {
                if (SchemaName.ToLower().EndsWith(".xsd")) {
                    SchemaName = SchemaName.Substring(0, SchemaName.Length - 4);
                }
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>SC</FileType>");
                sbQueryIn.Append("<filename><![CDATA[" + SchemaName + "]]></filename></Key>");
                sbQueryIn.Append("</Query></FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQueryFileNoCheck(sbQueryIn.ToString(), TempPath + "\\" + SchemaName + ".XSD");
                FullSchemaName = TempPath + "\\" + SchemaName + ".XSD";
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
            }
        }

        /// <summary>
        /// Same pattern as GetXSD, for data files: a trailing .xml is removed in any case, file
        /// type XM is requested, the file is saved as &lt;name&gt;.xml and FullXmlName is updated.
        /// </summary>
        void GetXML(string TempPath, string XmlName) {
            StringBuilder sbQueryIn = null;
            try {
                if (XmlName.ToLower().EndsWith(".xml")) {
                    XmlName = XmlName.Substring(0, XmlName.Length - 4);
                }
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>XM</FileType>");
                sbQueryIn.Append("<filename><![CDATA[" + XmlName + "]]></filename></Key>");
                sbQueryIn.Append("</Query></FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQueryFileNoCheck(sbQueryIn.ToString(), TempPath + "\\" + XmlName + ".xml");
                FullXmlName = TempPath + "\\" + XmlName + ".xml";
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
            }
        }

        /// <summary>
        /// Returns the trimmed //FileExists/FileName from a TE query; a reply without that element
        /// makes the InnerText access throw. DesignReportTemplate treats the result as a name with
        /// a four-character extension and cuts that extension off.
        /// </summary>
        string GetFileNameToSaveAs(string TemplateName) {
            StringBuilder sbQueryIn = null;
            XmlDocument xmlResult = null;
            try {
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>TE</FileType>");
                sbQueryIn.Append("<filename><![CDATA[" + TemplateName + "]]></filename></Key>");
                sbQueryIn.Append("</Query></FunctionXMLIn></FunctionData></Report>");
                xmlResult = new XmlDocument();
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(clsHelper.callBOQuery(sbQueryIn.ToString()));
                string returnVal = xmlResult.SelectSingleNode("//FileExists/FileName").InnerText.Trim();
                return returnVal;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
                xmlResult = null;
            }
        }

        /// <summary>
        /// Sends a COMSET Delete for ctl_&lt;NodeName&gt;_system with ValidateOnly N, and does not
        /// read the reply. DesignReportTemplate calls it when the fetched control node has no Type
        /// attribute.
        /// </summary>
        void DeleteControlFile() {
            try {
                string CtlName = "ctl_" + NodeName + "_system";
                StringBuilder sbQueryIn = new StringBuilder();
                sbQueryIn.Append("<Report>");
                sbQueryIn.Append("<FunctionInformation>");
                sbQueryIn.Append("<FunctionMethod>Delete</FunctionMethod>");
                sbQueryIn.Append("<FunctionObject>COMSET</FunctionObject>");
                sbQueryIn.Append("</FunctionInformation>");
                sbQueryIn.Append("<FunctionCredentials>");
                sbQueryIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbQueryIn.Append("<Password/>");
                sbQueryIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbQueryIn.Append("<CompanyPassword/>");
                sbQueryIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbQueryIn.Append("<LogLevel/>");
                sbQueryIn.Append("<ServiceAccount/>");
                sbQueryIn.Append("<ExtendedData>");
                sbQueryIn.Append("<Logon><reporting>Y</reporting></Logon>");
                sbQueryIn.Append("</ExtendedData>");
                sbQueryIn.Append("</FunctionCredentials>");
                sbQueryIn.Append("<FunctionRequest><Printer/><Schema/>");
                sbQueryIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo><ReportName>Customer Query</ReportName>");
                sbQueryIn.Append("<ReportExtractType/>");
                sbQueryIn.Append("</FunctionRequest>");
                sbQueryIn.Append("<FunctionData>");
                sbQueryIn.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RC</filetype>");
                sbQueryIn.Append("<filename><![CDATA[" + CtlName + "]]></filename>");
                sbQueryIn.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn>");
                sbQueryIn.Append("</FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQuery(sbQueryIn.ToString());
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Fetches the control file ctl_&lt;NodeName&gt; with file type RC and returns its
        /// //ReportControl/Control node, or null when there is none. In browse mode NodeName is
        /// first refreshed from the selection, by the same rules as in
        /// CheckifControlExistsonServer.
        /// </summary>
        XmlNode GetControlNode() {
            StringBuilder sbQueryIn = null;
            XmlDocument xmlResult = null;
            XmlNode xmlNode = null;
            try {
                if (ShowAllReports) {
                    if (this.trvReports.Focused) {
                        if (trvReports.SelectedNode.Name.StartsWith("tem_")) {
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name.Substring(4));
                        }
                        else {
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name);
                        }
                    }
                    else if (BLNodeAddedToTree) {
                        if (trvReports.SelectedNode.Name.StartsWith("tem_")) {
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name.Substring(4));
                        }
                        else {
                            NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name);
                        }
                    }
                    else if (this.wndReportControl.SelectedRows.Count > 0) {
                        if (this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString().StartsWith("tem_")) {
                            NodeName = clsHelper.GetRootReportName(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString().Substring(4));
                        }
                        else {
                            NodeName = clsHelper.GetRootReportName(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString());
                        }
                    }
                }
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>RC</FileType>");
                sbQueryIn.Append("<FileName><![CDATA[ctl_" + NodeName + "]]></FileName></Key>");
                sbQueryIn.Append("</Query></FunctionXMLIn></FunctionData></Report>");
                xmlResult = new XmlDocument();
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(clsHelper.callBOQuery(sbQueryIn.ToString()));
                if (xmlResult.SelectSingleNode("//ReportControl/Control") != null) {
                    xmlNode = xmlResult.SelectSingleNode("//ReportControl/Control");
                }
                // The returned reference is evaluated before the finally block runs, so clearing
                // xmlNode there does not affect the caller.
                return xmlNode;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
                xmlNode = null;
            }
        }

        /// <summary>
        /// Returns the raw RC reply for the selected report's control file, not a parsed node. A
        /// non-null _PreviousNode moves focus to the tree first, so the name then comes from the
        /// tree selection; otherwise the first selected list row supplies it. This lookup does not
        /// test ShowAllReports.
        /// </summary>
        string GetControlFile() {
            try {
                if (_PreviousNode != null) {
                    trvReports.Focus();
                }
                if (this.trvReports.Focused) {
                    if (trvReports.SelectedNode.Name.StartsWith("tem_")) {
                        NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name.Substring(4));
                    }
                    else {
                        NodeName = clsHelper.GetRootReportName(trvReports.SelectedNode.Name);
                    }
                }
                else if (this.wndReportControl.SelectedRows.Count > 0) {
                    if (this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString().StartsWith("tem_")) {
                        NodeName = clsHelper.GetRootReportName(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString().Substring(4));
                    }
                    else {
                        NodeName = clsHelper.GetRootReportName(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString());
                    }
                }
                StringBuilder sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Query", "COMGET");
                sbQueryIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn><Query><Key><FileType>RC</FileType>");
                sbQueryIn.Append("<FileName><![CDATA[ctl_" + NodeName + "]]></FileName></Key>");
                sbQueryIn.Append("</Query></FunctionXMLIn></FunctionData></Report>");
                string controlResult = clsHelper.callBOQuery(sbQueryIn.ToString());
                return controlResult;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                // Clearing the previous node here means the next call moves focus to the tree only
                // after a new BeforeSelect.
                _PreviousNode = null;
            }
        }

        /// <summary>
        /// Clears the list and refills it with one record per child of the given node. Each record
        /// copies the child's text, its image index as the icon, and its key as the record Tag,
        /// which the list handlers later read back.
        /// </summary>
        void ShowTreeList(TreeNode trvSelectedNode) {
            XtremeReportControl.ReportRecord record = null;
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                wndReportControl.Records.DeleteAll();
                this.ListParentNode = trvSelectedNode;
                foreach (TreeNode n in trvSelectedNode.Nodes) {
                    record = wndReportControl.Records.Add();
                    record.AddItem(n.Text).Icon = n.ImageIndex;
                    record.Tag = n.Name;
                }
                // Populate must run before any rows exist; the first row is then selected so the
                // list has a current item.
                wndReportControl.Populate();
                wndReportControl.Refresh();
                if (wndReportControl.Records.Count > 0) {
                    wndReportControl.Rows.get_Row(0).Selected = true;
                }
                wndReportControl.Visible = true;
                wndReportControl.BringToFront();
                record = null;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        //Selects 1 item at time only(Not Multi-select)
        void DeleteDocument() {
            // Two delete routes, both limited to the Custom group. From the list, while the tree
            // has the Custom group selected, the first selected row's key is used; from the tree,
            // a selected report under Custom is used. Any other selection deletes nothing, but the
            // status-bar counts are still refreshed.
            try {
                if (this.wndReportControl.Focused && trvReports.SelectedNode.Level > 0 &&
                    trvReports.SelectedNode.Name == CustomName) {
                    DeleteDocumentContinue(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString(), true);
                }
                else if (trvReports.SelectedNode.Level > 1 && trvReports.SelectedNode.Parent.Name == CustomName) {
                    DeleteDocumentContinue(trvReports.SelectedNode.Name, false);
                }
                UpdateStatusBar();
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Removes a report node by key from the named group under Root. A key that is not found
        /// makes the indexer return null, and the Remove call then throws.
        /// </summary>
        void RemoveTreeItem(string ParentName, string TreeItemName) {
            TreeNode ReportList = null;
            try {
                ReportList = trvReports.Nodes[RootName].Nodes[ParentName];
                ReportList.Nodes[TreeItemName].Remove();
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                ReportList = null;
            }
        }

        /// <summary>
        /// Deletes the server template with COMSET Delete, file type DT and ValidateOnly N. The
        /// reply is parsed, so malformed XML raises an exception, but its content is not checked.
        /// </summary>
        void DeleteServerReport(string DelServerReportName) {
            StringBuilder sbQueryIn = null;
            XmlDocument xmlResult = null;
            try {
                sbQueryIn = new StringBuilder();
                BuildQueryXml(ref sbQueryIn, "Delete", "COMSET");
                sbQueryIn.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>DT</filetype>");
                sbQueryIn.Append("<filename><![CDATA[" + DelServerReportName + "]]></filename>");
                sbQueryIn.Append("<ValidateOnly>N</ValidateOnly></Parameters>");
                sbQueryIn.Append("</SetupComset></FunctionParameterXmlIn>");
                sbQueryIn.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");
                xmlResult = new XmlDocument();
                xmlResult.XmlResolver = null;
                xmlResult.LoadXml(clsHelper.callBOQuery(sbQueryIn.ToString()));
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                sbQueryIn = null;
                xmlResult = null;
            }
        }

        /// <summary>
        /// Runs after a confirmed delete; the prompt defaults to No. The Custom group is expanded,
        /// and the node to select next is chosen before the removal: the next sibling, else the
        /// previous one, else the group itself. A delete started from the list goes back to the
        /// group. Example: deleting b from a, b, c selects c, and deleting c from a, c selects a.
        /// </summary>
        void DeleteDocumentContinue(string DelReportName, bool DeleteFromList) {
            TreeNode ReportList = null;
            try {
                DialogResult ret = MessageBox.Show(clsHelper.getError("420004", DelReportName), clsHelper.getTranslation("Confirm Delete", false),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (ret == DialogResult.Yes) {
                    DeleteServerReport(DelReportName);
                    MessageBox.Show(clsHelper.getError("420033", DelReportName), clsHelper.getTranslation("Report deleted", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    ReportList = trvReports.Nodes[RootName].Nodes[CustomName];
                    ReportList.Expand();
                    string NodeToDelete = "";
                    string IntoNode = "";
                    if (DeleteFromList) {
                        NodeToDelete = this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString();
                        this.wndReportControl.SelectedRows.get_Row(0).Record[0].Value.ToString();
                        IntoNode = CustomName;
                    }
                    else {
                        NodeToDelete = trvReports.SelectedNode.Name;
                        trvReports.SelectedNode.Text.ToString();
                        if (trvReports.SelectedNode.NextNode == null) {
                            if (trvReports.SelectedNode.PrevNode == null) {
                                IntoNode = CustomName;
                            }
                            else {
                                IntoNode = trvReports.SelectedNode.PrevNode.Name;
                            }
                        }
                        else {
                            IntoNode = trvReports.SelectedNode.NextNode.Name;
                        }

                    }
                    // The removal happens after the neighbour names are read, because those names
                    // come from the node being removed. A delete started from the list then
                    // repopulates the list from the tree node that is still selected.
                    RemoveTreeItem(CustomName, NodeToDelete);
                    if (DeleteFromList) {
                        ShowTreeList(trvReports.SelectedNode);
                    }
                    if (IntoNode == CustomName) {
                        trvReports.SelectedNode = ReportList;
                    }
                    else {
                        trvReports.SelectedNode = ReportList.Nodes[IntoNode];
                    }
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                ReportList = null;
            }
        }

        /// <summary>
        /// Prepares and launches a design session. It reads the control node and its subreports,
        /// and deletes the _system control file when the node has no Type. It picks the report name
        /// and returns when clsHelper reports that name as already being designed. It then fixes
        /// the save name, hands the node's XML to ReportDesignerClass with TempDir, and opens the
        /// designer only when FullReportName exists afterwards.
        /// </summary>
        void DesignReportTemplate() {
            XmlNode ControlNode = null;
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ControlNode = GetControlNode();
                Subreports = null;
                string subreports = null;
                if (ControlNode.Attributes.GetNamedItem("SubReports") != null) {
                    subreports = ControlNode.Attributes.GetNamedItem("SubReports").Value;
                    if (subreports != "") {
                        Subreports = subreports.Split(new char[] { ';' });
                    }
                }
                if (ControlNode.Attributes.GetNamedItem("Type") != null) {
                    Type = ControlNode.Attributes.GetNamedItem("Type").Value;
                }
                else {
                    Type = "3";
                }
                if (ControlNode.Attributes.GetNamedItem("Type") == null) {
                    DeleteControlFile();
                }
                BuildTempDirectory();
                string TheReportName = null;
                if (ControlNode.Attributes.GetNamedItem("Template") != null) {
                    // With a Template attribute, the report name is the server's file name for
                    // that template minus its last four characters, so 'invoice.rpt' gives
                    // 'invoice'. Without one, the tree or list selection key is used.
                    TheReportName = GetFileNameToSaveAs(ControlNode.Attributes.GetNamedItem("Template").Value.Trim());
                    TheReportName = TheReportName.Substring(0, TheReportName.Length - 4);
                }
                else if (this.trvReports.Focused) {
                    TheReportName = trvReports.SelectedNode.Name;
                }
                else {
                    TheReportName = this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString();
                }
                // When the report is already being designed, the method returns without launching
                // anything; the finally block still resets the cursor.
                if (clsHelper.CheckReportBeingDesigned(TheReportName)) {
                    TheReportName = null;
                    return;
                }
                // In browse mode FullReportName points at TempDir\<selection key>.rpt, which the
                // File.Exists check below tests after DesignReportOnServer. The other path leaves
                // FullReportName as it was set earlier.
                if (ShowAllReports) {
                    if (trvReports.Focused) {
                        FullReportName = TempDir + "\\" + trvReports.SelectedNode.Name + ".rpt";
                        GenerateSaveTemplateName(trvReports.SelectedNode.Name);
                    }
                    else {
                        FullReportName = TempDir + "\\" + this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString() + ".rpt";
                        GenerateSaveTemplateName(this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString());
                    }
                }
                else {
                    GenerateSaveTemplateName(ControlNode.Attributes.GetNamedItem("Template").Value.Trim());
                }
                // The Template attribute is overwritten with ToUseTemplateName before OuterXml is
                // read, so ReportDesignerClass receives the name without a suffix.
                if (ControlNode.Attributes.GetNamedItem("Template") != null) {
                    ControlNode.Attributes.GetNamedItem("Template").Value = ToUseTemplateName;
                }
                ReportDesignerClass rDesign = new ReportDesignerClass(ControlNode.OuterXml, TempDir, false);
                rDesign.DesignReportOnServer();
                // clsHelper.MaintainReportTemplate is set just before the external designer is
                // launched with the computed save name.
                if (File.Exists(FullReportName)) {
                    clsHelper.MaintainReportTemplate = true;
                    clsHelper.launchCrystalReportDesigner(FullReportName, SaveTemplateName);
                }
                // The watcher is created once per form. It watches the system temp path for a file
                // named SRSRefreshMenu.txt being created. SynchronizingObject makes the handler
                // run on the form's thread, where it can update the tree.
                if (FSW == null) {
                    FSW = new FileSystemWatcher();
                    FSW.Filter = "SRSRefreshMenu.txt";
                    FSW.Path = Path.GetTempPath();
                    FSW.SynchronizingObject = this;
                    FSW.Created += new FileSystemEventHandler(FSW_Created);
                    FSW.EnableRaisingEvents = true;
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                ControlNode = null;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Remembers the selected node, reloads the whole report list from the server, sets the
        /// selection back to the remembered node and deletes the signal file, then refreshes the
        /// status-bar counts. A failed file delete is only shown in a message box.
        /// </summary>
        void FSW_Created(object sender, FileSystemEventArgs e) {
            try {
                TreeNode ReportList;
                ReportList = trvReports.SelectedNode;
                LoadAllReports();
                trvReports.SelectedNode = ReportList;
                trvReports.SelectedNode.EnsureVisible();
                try {
                    File.Delete(e.FullPath);
                }
                catch (Exception ex1) {
                    MessageBox.Show(ex1.Message);
                }
                ReportList = null;
                UpdateStatusBar();
            }
            catch (Exception ex) {
                throw ex;
            }
        }


        //Selects 1 item at time only(Not Multi-select)
        void CopyDocument() {
            // Copies the selected report through frmCopyReport. Only a level-2 tree selection
            // supplies a key; otherwise an empty key is passed. The local NodeName hides the field
            // of the same name, so here the field is changed only by GetControlFile, whose raw
            // reply is passed to the dialog.
            try {
                string Node2Copy = "";
                if (trvReports.SelectedNode.Level == 2) {
                    Node2Copy = trvReports.SelectedNode.Name;
                }
                // Set before GetControlFile and the dialog run and reset in finally, so
                // CheckifControlExistsonServer and GetControlNode take the tree path if they are
                // reached during the copy.
                BLNodeAddedToTree = true;
                string NodeName = clsHelper.GetRootReportName(Node2Copy);
                SRS_Reporting_Services_Server.Designers.ReportDesigner.frmCopyReport frm = new Designers.ReportDesigner.frmCopyReport(NodeName, Node2Copy, this, false, GetControlFile());
                frm.ShowDialog();
                UpdateStatusBar();
                NodeName = null;
                frm.Close();
                frm = null;
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                BLNodeAddedToTree = false;
            }
        }

        /// <summary>
        /// Public callback that adds a saved or copied report to the tree. In browse mode it
        /// expands the Custom group and deletes the temp file in TempDir named like
        /// FullReportName's file. For SaveFor and Copy, the new key is inserted in sorted position
        /// with tem_ removed from its text, so key tem_invoice2 is shown as invoice2. Other
        /// actions, and other modes, change nothing else.
        /// </summary>
        public void SelectAfterAction(string Action, string NodeToSelect, bool FromListview) {
            TreeNode ReportList = null;
            try {
                if (ShowAllReports) {
                    ReportList = trvReports.Nodes[RootName].Nodes[CustomName];
                    ReportList.Expand();
                    if (FullReportName != "") {
                        // Only the file name after the last backslash is kept, so the delete
                        // targets the file of that name inside TempDir.
                        string shortfilename = FullReportName.Substring(FullReportName.LastIndexOf("\\") + 1);
                        File.Delete(TempDir + "\\" + shortfilename);
                    }
                    string IntoNode = "";
                    string Node2Select = "";
                    if (Action == "SaveFor" || Action == "Copy") {
                        Node2Select = NodeToSelect;
                        if (NodeToSelect.StartsWith("tem_")) {
                            IntoNode = Node2Select.Substring(4);
                        }
                        else {
                            IntoNode = Node2Select;
                        }
                        InsertTreeItem(CustomName, Node2Select, IntoNode);
                        // An action started from the list refreshes the list from the current tree
                        // selection. An action started from the tree focuses the tree and selects
                        // the new node by its key.
                        if (FromListview) {
                            ShowTreeList(trvReports.SelectedNode);
                        }
                        else {
                            trvReports.Focus();
                            trvReports.SelectedNode = ReportList.Nodes[NodeToSelect];
                        }
                    }
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Inserts before the first child whose text sorts after the new text, or appends at the
        /// end. An existing child with equal text stops the loop without inserting. Example: with
        /// children alpha and gamma, the text beta is inserted at index 1. String.CompareTo
        /// compares by the current culture.
        /// </summary>
        void InsertTreeItem(string ParentNode, string TreeItemName, string TreeItemText) {
            TreeNode TreeView;
            try {
                bool Found = false;
                TreeView = trvReports.Nodes[RootName].Nodes[ParentNode];
                for (int nLoop = 0; nLoop < TreeView.Nodes.Count; nLoop++) {
                    if (TreeView.Nodes[nLoop].Text.CompareTo(TreeItemText) == 0) {
                        Found = true;
                        break;
                    }
                    else if (TreeView.Nodes[nLoop].Text.CompareTo(TreeItemText) > 0) {
                        TreeView.Nodes.Insert(nLoop, TreeItemName, TreeItemText, 2, 2);
                        Found = true;
                        break;
                    }
                }
                if (!Found) {
                    TreeView.Nodes.Add(TreeItemName, TreeItemText, 2, 2);
                }
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                TreeView = null;
            }
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Menu, toolbar and context-menu commands call the same three workers. Most handlers show
        /// failures in a message box titled by the action, while the three design handlers and the
        /// context-menu copy rethrow them.
        /// </summary>
        private void miHelp_Click(object sender, EventArgs e) {
            try {
                ShowHelp();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Unable to show help", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miFileExit_Click(object sender, EventArgs e) {
            try {
                this.Close();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Unable to Close Form", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miEditDelete_Click(object sender, EventArgs e) {
            try {
                DeleteDocument();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error deleting Report", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miEditCopy_Click(object sender, EventArgs e) {
            try {
                CopyDocument();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on copying Report", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miEditDesign_Click(object sender, EventArgs e) {
            try {
                DesignReportTemplate();
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Toggles the preview option and its check mark, then repopulates the list with the same
        /// level rule as SelectTreeviewItem.
        /// </summary>
        private void miViewPreview_Click(object sender, EventArgs e) {
            try {
                miViewPreview.Checked = !miViewPreview.Checked;
                _ShowPreview = miViewPreview.Checked;
                if (trvReports.SelectedNode.Level < 2) {
                    ShowTreeList(trvReports.SelectedNode);
                }
                else {
                    ShowTreeList(trvReports.SelectedNode.Parent);
                }
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Unable to set option", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsCopy_Click(object sender, EventArgs e) {
            try {
                CopyDocument();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on copying Report", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsDelete_Click(object sender, EventArgs e) {
            try {
                DeleteDocument();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error deleting Report", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsDesign_Click(object sender, EventArgs e) {
            try {
                DesignReportTemplate();
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Runs SetupOnSelect for every selection change, then refreshes the list unless
        /// _cancelSelect asks to skip this one, in which case the flag is cleared. The wait cursor
        /// is reset in finally.
        /// </summary>
        private void trvReports_AfterSelect(object sender, TreeViewEventArgs e) {
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                SetupOnSelect();
                if (!_cancelSelect) {
                    SelectTreeviewItem();
                }
                else {
                    this._cancelSelect = false;
                }
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Clicking also works out the command states again, which covers a click on the node that
        /// is already selected, where AfterSelect does not fire.
        /// </summary>
        private void trvReports_Click(object sender, EventArgs e) {
            try {
                SetupOnSelect();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A right-click selects the node under the pointer, so the context menu commands act on
        /// that node. A click on empty space leaves the selection unchanged.
        /// </summary>
        private void trvReports_MouseUp(object sender, MouseEventArgs e) {
            try {
                if (e.Button == MouseButtons.Right) {
                    Point treePoint = new Point(e.X, e.Y);
                    TreeNode theNode = trvReports.GetNodeAt(treePoint);
                    if (theNode != null) {
                        trvReports.SelectedNode = theNode;
                    }
                }
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Collapse and expand changes are recorded through CollapseTreeview and ExpandTreeview,
        /// and errors are shown rather than rethrown.
        /// </summary>
        private void trvReports_AfterCollapse(object sender, TreeViewEventArgs e) {
            try {
                CollapseTreeview(e.Node);
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Collapse", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void trvReports_AfterExpand(object sender, TreeViewEventArgs e) {
            try {
                ExpandTreeview(e.Node);
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Expand", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmTreeDesign_Click(object sender, EventArgs e) {
            try {
                DesignReportTemplate();
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        private void cmiTreeDelete_Click(object sender, EventArgs e) {
            try {
                DeleteDocument();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error deleting Report", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmiTreeCopy_Click(object sender, EventArgs e) {
            try {
                CopyDocument();
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Right-clicking a list row works out the command states again from the list selection.
        /// </summary>
        private void wndReportControl_RowRClick(object sender, AxXtremeReportControl._DReportControlEvents_RowRClickEvent e) {
            try {
                SelectListviewItem();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disables all three commands, then enables them according to the tree selection when a
        /// report row is selected: copy and design under Standard, all three under Custom. Group
        /// rows, listed when the root is selected, carry the keys Standard or Custom and keep
        /// everything disabled. For a report row it also ensures TempDir exists and points
        /// FullReportName at TempDir\&lt;row key&gt;.rpt.
        /// </summary>
        void SelectListviewItem() {
            try {
                if (this.wndReportControl.SelectedRows != null) {
                    setCopyButtonState(false);
                    setDeleteButtonState(false);
                    setDesignButtonState(false);
                    if (this.wndReportControl.SelectedRows.Count > 0) {
                        string nodeName = this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString();
                        if (nodeName == StandardName || nodeName == CustomName) {
                            setCopyButtonState(false);
                            setDeleteButtonState(false);
                            setDesignButtonState(false);
                        }
                        else {
                            if (trvReports.SelectedNode != null) {
                                if (trvReports.SelectedNode.Name == StandardName) {
                                    setCopyButtonState(true);
                                    setDeleteButtonState(false);
                                    setDesignButtonState(true);
                                }
                                if (trvReports.SelectedNode.Parent != null) {
                                    if (trvReports.SelectedNode.Parent.Name == StandardName) {
                                        setCopyButtonState(true);
                                        setDeleteButtonState(false);
                                        setDesignButtonState(true);
                                    }
                                }
                                if (trvReports.SelectedNode.Name == CustomName) {
                                    setCopyButtonState(true);
                                    setDeleteButtonState(true);
                                    setDesignButtonState(true);
                                }
                                if (trvReports.SelectedNode.Parent != null) {
                                    if (trvReports.SelectedNode.Parent.Name == CustomName) {
                                        setCopyButtonState(true);
                                        setDeleteButtonState(true);
                                        setDesignButtonState(true);
                                    }
                                }
                            }
                            BuildTempDirectory();
                            FullReportName = TempDir + "\\" + this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString() + ".rpt";
                        }
                    }
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        private void wndReportControl_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e) {
            try {
                SelectListItem();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Double-clicking a row selects the child of ListParentNode with the same key, which fires
        /// AfterSelect and refills the list. Nothing happens while a list rebuild is in progress or
        /// when no row is selected. For a report row the tree moves to the report itself, and the
        /// list then shows that report's siblings.
        /// </summary>
        private void SelectListItem() {
            try {
                if (_SetupComplete && this.wndReportControl.SelectedRows.Count != 0) {
                    this.trvReports.SelectedNode =
                        this.ListParentNode.Nodes[this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString()];
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        private void wndReportControl_SelectionChanged(object sender, EventArgs e) {
            try {
                SelectListviewItem();
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Makes sure a Maintain element and its ReportPreferences child exist, then reads seven
        /// attributes through GetPreferenceAttribute, which creates missing ones with default
        /// values. Parsing is strict: ShowPreview and the expansion flags go through Boolean.Parse
        /// and WindowState through Int32.Parse, so a stored value such as yes throws and stops the
        /// load.
        /// </summary>
        private void getFormPreferrences() {
            XmlNode ReportPreferences_MaintainNode = null;
            XmlNode Attribute_ReportPreferencesNode = null;
            try {
                if (clsHelper.xmlPreference.DocumentElement.SelectSingleNode("//OperatorPreferences/Maintain") == null) {
                    ReportPreferences_MaintainNode = clsHelper.xmlPreference.CreateElement("Maintain");
                    clsHelper.xmlPreference.DocumentElement.AppendChild(ReportPreferences_MaintainNode);
                }
                else {
                    ReportPreferences_MaintainNode = clsHelper.xmlPreference.DocumentElement.SelectSingleNode("//OperatorPreferences/Maintain");
                }
                if (ReportPreferences_MaintainNode.SelectSingleNode("ReportPreferences") == null) {
                    Attribute_ReportPreferencesNode = clsHelper.xmlPreference.CreateElement("ReportPreferences");
                    Attribute_ReportPreferencesNode.Attributes.RemoveAll();
                    ReportPreferences_MaintainNode.AppendChild(Attribute_ReportPreferencesNode);
                }
                else {
                    Attribute_ReportPreferencesNode = ReportPreferences_MaintainNode.SelectSingleNode("ReportPreferences");
                }
                _ShowPreview = Boolean.Parse(GetPreferenceAttribute(ref Attribute_ReportPreferencesNode, "ShowPreview"));
                _WindowState = Int32.Parse(GetPreferenceAttribute(ref Attribute_ReportPreferencesNode, "WindowState"));
                _Size = getSize(GetPreferenceAttribute(ref Attribute_ReportPreferencesNode, "Size"));
                _Location = getLocation(GetPreferenceAttribute(ref Attribute_ReportPreferencesNode, "Location"));
                _RootExpanded = Boolean.Parse(GetPreferenceAttribute(ref Attribute_ReportPreferencesNode, "RootExpanded"));
                _StandardExpanded = Boolean.Parse(GetPreferenceAttribute(ref Attribute_ReportPreferencesNode, "StandardExpanded"));
                _CustomExpanded = Boolean.Parse(GetPreferenceAttribute(ref Attribute_ReportPreferencesNode, "CustomExpanded"));
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                ReportPreferences_MaintainNode = null;
                Attribute_ReportPreferencesNode = null;
            }
        }

        /// <summary>
        /// Missing attributes are created with default values. Location comes from SetFirstLocation
        /// and Size from the current form size. RootExpanded and ShowPreview default to True, and
        /// WindowState to 2 when maximized or 0 otherwise. Any other name, such as StandardExpanded
        /// or CustomExpanded, defaults to False. The stored value is returned trimmed.
        /// </summary>
        private string GetPreferenceAttribute(ref XmlNode PreferenceNode, string AttributeName) {
            XmlAttribute Attribute = null;
            try {
                if (PreferenceNode.Attributes.GetNamedItem(AttributeName) == null) {
                    Attribute = clsHelper.xmlPreference.CreateAttribute(AttributeName);
                    switch (AttributeName) {
                        case "Location":
                            Attribute.InnerText = SetFirstLocation();
                            break;
                        case "Size":
                            Attribute.InnerText = Size.ToString();
                            break;
                        case "RootExpanded":
                        case "ShowPreview":
                            Attribute.InnerText = true.ToString();
                            break;
                        case "WindowState":
                            if (WindowState == FormWindowState.Maximized) {
                                Attribute.InnerText = "2";
                            }
                            else {
                                Attribute.InnerText = "0";
                            }
                            break;
                        default:
                            Attribute.InnerText = false.ToString();
                            break;
                    }
                    PreferenceNode.Attributes.Append(Attribute);
                }
                return PreferenceNode.Attributes.GetNamedItem(AttributeName).InnerText.Trim();
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                Attribute = null;
            }
        }

        /// <summary>
        /// Parses the text produced by Point.ToString. Example: '{X=120,Y=80}' loses its braces, is
        /// split at the comma into X=120 and Y=80, and the parts after '=' give 120 and 80. Text
        /// without a comma or an '=' makes the array indexing throw.
        /// </summary>
        private Point getLocation(string XmlPointString) {
            try {
                System.Drawing.Point xmlPoint = new System.Drawing.Point();
                string implement = XmlPointString.Trim(new char[] { '{', '}' });
                string[] parts = implement.Split(',');
                string[] newParts = parts[0].Split('=');
                xmlPoint.X = Int32.Parse(newParts[1]);
                newParts = parts[1].Split('=');
                xmlPoint.Y = Int32.Parse(newParts[1]);
                implement = null;
                parts = null;
                newParts = null;
                XmlPointString = null;
                return xmlPoint;
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Parses the same way the text produced by Size.ToString, which has a space after the
        /// comma. In '{Width=800, Height=600}', the space stays with ' Height' and the number part
        /// is '600', so the result is 800 by 600.
        /// </summary>
        private System.Drawing.Size getSize(string XmlSizeString) {
            try {
                System.Drawing.Size xmlSize = new System.Drawing.Size();
                string implement = XmlSizeString.Trim(new char[] { '{', '}' });
                string[] parts = implement.Split(',');
                string[] newParts = parts[0].Split('=');
                xmlSize.Width = Int32.Parse(newParts[1]);
                newParts = parts[1].Split('=');
                xmlSize.Height = Int32.Parse(newParts[1]);
                implement = null;
                parts = null;
                newParts = null;
                XmlSizeString = null;
                return xmlSize;
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Works out the location used on first run. Outside standalone mode the form is centred on
        /// its MDI parent, which must be set; standalone mode uses the current location. Example: a
        /// parent of 1000 by 800 at (0, 0) and a form of 600 by 400 give offsets of 200 and 200,
        /// stored as '{X=200,Y=200}'. Integer division drops any odd remainder.
        /// </summary>
        private string SetFirstLocation() {
            try {
                if (!StandAlone) {
                    System.Drawing.Size MainFormSize = this.MdiParent.Size;
                    System.Drawing.Point DisplayPosition = this.MdiParent.Location;
                    System.Drawing.Size FormSize = this.Size;
                    int xSize = (MainFormSize.Width - FormSize.Width);
                    int ySize = (MainFormSize.Height - FormSize.Height);
                    int xMove = xSize / 2;
                    int yMove = ySize / 2;
                    DisplayPosition.X = DisplayPosition.X + xMove;
                    DisplayPosition.Y = DisplayPosition.Y + yMove;
                    return DisplayPosition.ToString();
                }
                else {
                    return this.Location.ToString();
                }
            }
            catch (Exception theException) {
                throw theException;
            }
        }

        /// <summary>
        /// Saves the preferences, disposes the watcher and, in standalone mode, sends the
        /// preferences to the server. Errors are shown in a message box and the form still closes,
        /// since the event is not cancelled.
        /// </summary>
        private void frmReportDesigner_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                SaveFormPreferences();
                if (FSW != null) {
                    FSW.Dispose();
                }
                StatusBarPane = null;
                CJStatusBar = null;
                standard = null;
                customised = null;
                if (StandAlone) {
                    clsHelper.savePreferenceToServer();
                }
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Unable to Close Form", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes ShowPreview and WindowState (2 when maximized, 0 otherwise). Size and location
        /// are written only in the Normal state, so a maximized or minimized session keeps the
        /// previous restore bounds. In browse mode the three expansion flags are read from the tree
        /// itself.
        /// </summary>
        private void SaveFormPreferences() {
            XmlNode RootNode = null;
            XmlNode ReportNode = null;
            try {
                RootNode = clsHelper.xmlPreference.DocumentElement.SelectSingleNode("//OperatorPreferences/Maintain");
                ReportNode = RootNode.SelectSingleNode("ReportPreferences");
                ReportNode.Attributes.GetNamedItem("ShowPreview").Value = _ShowPreview.ToString();
                FormWindowState windowState = this.WindowState;
                if (windowState == FormWindowState.Maximized) {
                    ReportNode.Attributes.GetNamedItem("WindowState").Value = "2";
                }
                else {
                    ReportNode.Attributes.GetNamedItem("WindowState").Value = "0";
                }
                switch (this.WindowState) {
                    case FormWindowState.Normal:
                        ReportNode.Attributes.GetNamedItem("Size").Value = Size.ToString();
                        ReportNode.Attributes.GetNamedItem("Location").Value = Location.ToString();
                        break;
                }
                if (ShowAllReports) {
                    ReportNode.Attributes.GetNamedItem("RootExpanded").Value = this.trvReports.Nodes[RootName].IsExpanded.ToString();
                    ReportNode.Attributes.GetNamedItem("StandardExpanded").Value = this.trvReports.Nodes[RootName].Nodes[StandardName].IsExpanded.ToString();
                    ReportNode.Attributes.GetNamedItem("CustomExpanded").Value = this.trvReports.Nodes[RootName].Nodes[CustomName].IsExpanded.ToString();
                }
                // Setting InnerXml replaces all child elements of ReportPreferences with one
                // DockingPane element holding the layout in CDATA, which BuidDockingPane reads on
                // the next load; the attributes are untouched.
                ReportNode.InnerXml = "<DockingPane><![CDATA[" + this.DockingPaneManager.SaveStateToString() + "]]></DockingPane>";
            }
            catch (Exception theException) {
                throw theException;
            }
            finally {
                RootNode = null;
                ReportNode = null;
            }
        }

        /// <summary>
        /// Stores the outgoing selection before it changes; GetControlFile reads it and then clears
        /// it.
        /// </summary>
        private void trvReports_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            try {
                _PreviousNode = trvReports.SelectedNode;
            }
            catch (Exception Ex) {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
