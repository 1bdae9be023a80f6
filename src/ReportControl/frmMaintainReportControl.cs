/*
 * Maintains report control configurations held by a back-end service: a tree on the left lists
 * them and a property grid on the right edits the one selected. On load the form builds its menus,
 * toolbar, status bar, docking panes, grid and tree, then restores its window placement from the
 * operator preferences. Selecting a configuration fetches its XML with a COMGET query, keeps it in
 * ControlDoc and lays out the grid by the report type code. Grid edits add an asterisk to the
 * caption, and that asterisk is the dirty flag behind every save prompt. Saving checks the
 * required fields, asks the service about the referenced files, rebuilds the Control node's
 * attributes and posts the whole document with a COMSET Update. Deleting sends COMSET Delete
 * requests for the form file, the template and the control file, each wrapped in the same
 * hand-built credential envelope.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using SRS_Reporting_Services_Server.Resources;
using SRS_Reporting_Services_Server.CodeJock;
using SRS_Reporting_Services_Server.Browses;
using XtremeCommandBars;

namespace SRS_Reporting_Services_Server.ReportControl
{
    /// <summary>
    /// The form's state lives in fields shared by its handlers. ControlDoc and ReportType describe
    /// the configuration now shown. Category points at the Subreports category of the grid. The
    /// caption's trailing asterisk marks unsaved edits.
    /// </summary>
    public class frmMaintainReportControl : Form
    {
        #region variables
            /// <summary>
            /// Global settings objects for the four control libraries. The constructor sets their
            /// licences and theme images before InitializeComponent creates the controls.
            /// </summary>
            public CommandBarsGlobalSettings C_CommandBar = new CommandBarsGlobalSettingsClass();
            private XtremeDockingPane.DockingPaneGlobalSettings d_Dockingpane = new XtremeDockingPane.DockingPaneGlobalSettingsClass();
            public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid = new XtremePropertyGrid.PropertyGridGlobalSettingsClass();
            private XtremeReportControl.ReportControlGlobalSettings r_ReportControl = new XtremeReportControl.ReportControlGlobalSettingsClass();
            /// <summary>
            /// Reused for each toolbar button as it is created, so after BuildToolBar it refers to
            /// the Close button; the other buttons are reached through SimultorToolBar.Controls.
            /// </summary>
            private CommandBarButton cmdRecordInCMS;
            /// <summary>
            /// Its Controls collection is indexed from 1 in the order buttons were added, so [1] is
            /// Save (id 3) and [2] is Delete (id 1). AddAsterix, RemoveAsterix and
            /// PerformAfterSelect rely on this order.
            /// </summary>
            private CommandBar SimultorToolBar;
            /// <summary>
            /// The single stretched pane that UpdateStatusBar writes the configuration count into.
            /// </summary>
            private StatusBarPane StatusBarPane;
            private XtremeCommandBars.StatusBar CJStatusBar;
            /// <summary>
            /// File menu Save item (id 301). It is enabled and disabled together with the toolbar
            /// and context-menu Save entries.
            /// </summary>
            private CommandBarControl SaveControl;
            /// <summary>
            /// Edit menu Delete item (id 303). It is enabled only while a configuration node (tree
            /// level 1) is selected.
            /// </summary>
            private CommandBarControl DeleteControl;
            /// <summary>
            /// The grid item last reported by SelectionChanged. The KeyDown handler uses it to
            /// decide whether F9 may open a browse dialog.
            /// </summary>
            private XtremePropertyGrid.PropertyGridItem PGSelectedItem;
            /// <summary>
            /// Title text for the right-hand pane. It is set in BuidDockingPane and combined with
            /// the selected node's text in PerformAfterSelect.
            /// </summary>
            private string DpText = string.Empty;
            /// <summary>
            /// Result flag shared by ValidateBO, ValidateSI, ValidateSO and ValidateReportTemplate.
            /// Each of them resets it to true before checking its own item.
            /// </summary>
            private bool bStatus;
            /// <summary>
            /// Tooltip placed on a required grid item that a validation method found empty.
            /// </summary>
            private string CannotBeBlank = clsHelper.getTranslation("Cannot be blank");
            /// <summary>
            /// Upper-cased Type attribute of the loaded Control node: S, 3, G or W in the branches
            /// below. It selects the grid layout in FillPropertyGrid, the checks in
            /// PerformValidation and CheckIfTheFilesExist, and the attributes written by
            /// SaveControlFile. It keeps its last value when a newly loaded file has no Type
            /// attribute.
            /// </summary>
            private string ReportType;
            /// <summary>
            /// Caption prefix for subreport rows. For example, the second row is captioned with
            /// this text followed by 2.
            /// </summary>
            private string _SubReports = clsHelper.getTranslation("Subreport");
            /// <summary>
            /// BuildProprtyGrid assigns the details category and then reassigns the Subreports
            /// category, so afterwards this holds the Subreports category. Its Childs[1] is the
            /// entry item 108 and Childs[2] onward are the subreport rows.
            /// </summary>
            private XtremePropertyGrid.PropertyGridItem Category;
            /// <summary>
            /// Category holding one read-only row per workflow table. It stays hidden until
            /// FillPropertyGrid loads a file with a WFReportType attribute.
            /// </summary>
            private XtremePropertyGrid.PropertyGridItem WFReportTables;
            /// <summary>
            /// The control file now being edited. FillPropertyGrid reloads it on every selection,
            /// and SaveControlFile rewrites its Control node and sends its root element to the
            /// server.
            /// </summary>
            private XmlDocument ControlDoc = new XmlDocument();
            /// <summary>
            /// Caption used for every row FillPropertyGrid adds under WFReportTables.
            /// </summary>
            private string WF_Table_Name = clsHelper.getTranslation("Table name");
            /// <summary>
            /// Translated descriptions that GetReportTypeDecsription returns for the codes S, 3, G
            /// and W, in that order.
            /// </summary>
            private string BusinessObject = clsHelper.getTranslation("Business object");
            private string CRDriver = clsHelper.getTranslation("Crystal driver");
            private string GLFinReport = clsHelper.getTranslation("GL report writer");
            private string WFReport = clsHelper.getTranslation("Workflow report");
            /// <summary>
            /// Pane 1 hosts panelA with the tree; pane 2 hosts panelB with the grid and the list.
            /// </summary>
            private XtremeDockingPane.Pane paneA;
            private XtremeDockingPane.Pane paneB;
            /// <summary>
            /// Set by the name-taking constructor; when not null, BuildTreeView selects this
            /// configuration once the tree is filled.
            /// </summary>
            private string ReportName = null;
        #endregion

        #region Form Events
            /// <summary>
            /// Runs before any designer code so the libraries are licensed and themed when
            /// InitializeComponent creates the ActiveX controls.
            /// </summary>
            public frmMaintainReportControl()
            {   
                // Each licence string comes from clsHelper; the global settings object of each
                // library receives its own.
                C_CommandBar.License = clsHelper.CommandBarsLicence();
                d_Dockingpane.License = clsHelper.DockingpaneLicense(); 
                p_PropertyGrid.License = clsHelper.PropertyGrid();
                r_ReportControl.License = clsHelper.ReportControl();                
                // Every library loads its images from the same theme file path and ini name.
                C_CommandBar.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
                d_Dockingpane.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
                p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
                r_ReportControl.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
                // Required for Windows Form Designer support
                this.InitializeComponent();
            }

            /// <summary>
            /// Opens the editor on one report's control file (frmMain.ShowControlFile); a report that
            /// has none yet gets its entry, so one can be defined.
            /// </summary>
            public frmMaintainReportControl(string sReportName) : this()
            {
                // Only stored here; it takes effect in BuildTreeView during Load, after the tree
                // has been filled.
                ReportName = sReportName;
            }

            /// <summary>
            /// The build order matters. Translate runs first so BuidDockingPane copies the
            /// translated caption. BuildToolBar creates the status pane that UpdateStatusBar writes
            /// to. The grid must exist before BuildTreeView, because selecting ReportName there
            /// triggers AfterSelect, which fills grid items 101 to 120.
            /// </summary>
            private void frmMaintainReportControl_Load(object sender, EventArgs e)
            {
                try
                {
                    // Must come before BuidDockingPane, which copies Text into the floating frame
                    // caption.
                    Translate();
                    BuildToolBar();
                    BuidDockingPane();
                    BuildProprtyGrid();
                    BuildReportControl();
                    // When ReportName is set, this selects a node and fires BeforeSelect and
                    // AfterSelect, which need the toolbar, the panes and the grid that the calls
                    // above created.
                    BuildTreeView();
                    UpdateStatusBar();
                    SetRunFormLocation();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs even when a build step threw, so the themes are applied to whatever was
                    // created.
                    SetUITheme();
                }
            }  
            
            /// <summary>
            /// Applies the application's shared themes to the list, the command bars, the grid and
            /// the docking panes.
            /// </summary>
            private void SetUITheme()
            {
                // Column headers of the configuration list use the Office 2007 style.
                wndReportControl.PaintManager.ColumnStyle = XtremeReportControl.XTPReportColumnStyle.xtpColumnOffice2007;
                CommandBars.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetCommandBarsTheme;
                wndPropertyGrid.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetPropertyGridTheme;    
                DockingPaneManager.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetDockingPaneTheme;                                         
            }
       
            /// <summary>
            /// Builds the fixed grid layout. The numeric Id of each item is how every other method
            /// finds it with FindItem: 101 business object, 102 report type, 120 report code, 103
            /// schema in, 104 schema out, 105 template, 106 list definition, 110 workflow, 111
            /// workflow report type, and 108 for the subreport entry field.
            /// </summary>
            private void BuildProprtyGrid()
            {
                try
                {
                    //Load the Commandbars icon's
                    wndPropertyGrid.Icons = (XtremePropertyGrid.ImageManagerIcons)axImageManager1.Icons;

                    //State the organisation of your property grid here.
                    //category of items general
                    Category = wndPropertyGrid.AddCategory(clsHelper.getTranslation("Report control details"));
                    Category.Expanded = true;

                    // Item 101 carries an in-place browse button whose Id is not set. The
                    // InplaceButtonDown handler sends any button other than 13, 14 or 15 to
                    // BrowseBOPropItem, which switches on the item's Id.
                    XtremePropertyGrid.PropertyGridItem PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Business object"), "");
                    PGItem.Id = 101;  //This Id is used to assign a method to a PG Item.
                    // Constrained plus text-outlined flags, with button 1 always shown as icon 3.
                    // ResetPGItems reapplies exactly this setup before each configuration is
                    // loaded.
                    PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    PGItem.InplaceButtons[1].ShowAlways = true;
                    PGItem.InplaceButtons[1].IconIndex = 3;
                    PGItem.InplaceButtons[1].TabStop = false;
                    PGItem.InplaceButtons[1].Hyperlink = true;

                    // Display-only: FillPropertyGrid writes the translated description of the Type
                    // code here, and ClearPropertyGrid keeps it read-only.
                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report type"), "");
                    PGItem.Id = 102;  //This Id is used to assign a method to a PG Item.
                    // Clears the constrained flag from the item's flags.
                    PGItem.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained; //remove item flags
                    PGItem.ReadOnly = true;

                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report code"), "");
                    // Report code item. SaveControlFile writes it back only for type G, and
                    // FillPropertyGrid shows it read-only for G and hides it for 3 and W.
                    PGItem.Id = 120;  //This Id is used to assign a method to a PG Item.
                    PGItem.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained; //remove item flags
                                                                                     
                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Schema in"), "");
                    // Schema in item. BrowseBOPropItem passes the chosen business object to its
                    // browse dialog through clsHelper.sTempVariable.
                    PGItem.Id = 103;  //This Id is used to assign a method to a PG Item.
                    PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    PGItem.InplaceButtons[1].ShowAlways = true;
                    PGItem.InplaceButtons[1].IconIndex = 3;
                    PGItem.InplaceButtons[1].TabStop = false;
                    PGItem.InplaceButtons[1].Hyperlink = true;

                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Schema out"), "");
                    PGItem.Id = 104;  //This Id is used to assign a method to a PG Item.
                    PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    PGItem.InplaceButtons[1].ShowAlways = true;
                    PGItem.InplaceButtons[1].IconIndex = 3;
                    PGItem.InplaceButtons[1].TabStop = false;
                    PGItem.InplaceButtons[1].Hyperlink = true;

                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report template"), "");
                    // Template item. It is required for every report type, and DeletReportTemplate
                    // builds the template's server file name from its text.
                    PGItem.Id = 105;  //This Id is used to assign a method to a PG Item.
                    PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined;
                    
                    PGItem.InplaceButtons[1].ShowAlways = true;
                    PGItem.InplaceButtons[1].IconIndex = 3;
                    PGItem.InplaceButtons[1].TabStop = false;
                    PGItem.InplaceButtons[1].Hyperlink = true;

                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("List definition"), "");
                    // List definition item. SaveControlFile stores it with an .xml extension.
                    PGItem.Id = 106;  //This Id is used to assign a method to a PG Item.
                    PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    PGItem.InplaceButtons[1].ShowAlways = true;
                    PGItem.InplaceButtons[1].IconIndex = 3;
                    PGItem.InplaceButtons[1].TabStop = false;
                    PGItem.InplaceButtons[1].Hyperlink = true;

                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Workflow Report"), "");
                    // Workflow item (110). It is shown only for type W; otherwise HideWFItems
                    // hides it.
                    PGItem.Id = 110;  //This Id is used to assign a method to a PG Item.
                    PGItem.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained; //remove item flags

                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Workflow report type"), "");
                    // Workflow report type item (111). It displays an entry from
                    // clsHelper.WFReportTypeList, chosen by the numeric WFReportType attribute.
                    PGItem.Id = 111;  //This Id is used to assign a method to a PG Item.
                    PGItem.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained; //remove item flags

                    //Category Subreports
                    Category = wndPropertyGrid.AddCategory(clsHelper.getTranslation("Subreports"));
                    Category.Expanded = true;

                    // Entry field for a new subreport name. Its Add button copies the text into a
                    // new numbered row below it in the same category.
                    PGItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Subreports"), "");
                    PGItem.Id = 108;  //This Id is used to assign a method to a PG Item.
                    //add the add button
                    PGItem.InplaceButtons.Add(1);
                    // Button 1 of the entry field gets Id 13, which the InplaceButtonDown handler
                    // routes to AddSubReport.
                    PGItem.InplaceButtons[1].Tooltip = clsHelper.getTranslation("Add");
                    PGItem.InplaceButtons[1].TabStop = false;
                    PGItem.InplaceButtons[1].IconIndex = 6;
                    // Id 13 identifies the Add action in wndPropertyGrid_InplaceButtonDown.
                    PGItem.InplaceButtons[1].Id = 13;
                    PGItem.InplaceButtons[1].ShowAlways = true;
                    PGItem.InplaceButtons[1].Hyperlink = true;
                    //add clear button
                    PGItem.InplaceButtons.Add(2);
                    PGItem.InplaceButtons[2].Tooltip = clsHelper.getTranslation("Remove all");
                    PGItem.InplaceButtons[2].TabStop = false;
                    // Id 15 identifies Remove all, routed to RemoveAllSubreports. Delete buttons
                    // on individual rows use Id 14.
                    PGItem.InplaceButtons[2].Id = 15;
                    PGItem.InplaceButtons[2].IconIndex = 9;
                    PGItem.InplaceButtons[2].ShowAlways = true;
                    PGItem.InplaceButtons[2].Hyperlink = true;
                    Category.Expanded = true;


                    // Workflow table rows are added here by FillPropertyGrid; ClearPropertyGrid
                    // empties the category and hides it again.
                    WFReportTables = wndPropertyGrid.AddCategory(clsHelper.getTranslation("WF Tables"));
                    WFReportTables.Expanded = true;
                    WFReportTables.Hidden = true;
                  
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// The asterisk on the caption means unsaved edits. Cancel keeps the form open. Yes
            /// saves, and PerformSave(e) cancels the close if validation or saving fails. No lets
            /// the form close and the edits are lost.
            /// </summary>
            private void frmMaintainReportControl_FormClosing(object sender, FormClosingEventArgs e)
            {
                this.Focus();
                // A clean caption closes without a prompt.
                if (this.Text.EndsWith("*"))
                {
                    DialogResult wh;
                    wh = MessageBox.Show("You have made changes to the report control, would you like to save it?", clsHelper.getTranslation("Report Control not Saved"),
                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    switch (wh) //identify the button that was pressed
                    {
                        //cancel pressed
                        case (DialogResult.Cancel):
                            // Cancelling the close keeps the form open with its edits intact.
                            e.Cancel = true;
                            break;
                        case (DialogResult.Yes):
                            // The overload taking the event args sets e.Cancel when the save does
                            // not complete.
                            PerformSave(e);
                            break;
                    }
                }
            }

            /// <summary>
            /// SavePreference must run before CloseForm, because it reads the docking layout and
            /// window placement from controls that CloseForm disposes.
            /// </summary>
            private void frmMaintainReportControl_FormClosed(object sender, FormClosedEventArgs e)
            {
                try
                {
                    // Writes the location, size, window state and pane layout into
                    // clsHelper.xmlPreference.
                    SavePreference();
                    CloseForm();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            /// <summary>
            /// Translates the designer caption. Called from Load before the asterisk can be added,
            /// so the lookup never sees it.
            /// </summary>
            private void Translate()
            {
                try
                {
                    Text = clsHelper.getTranslation(Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Translate"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        #endregion
        
        #region Commandbars events
            /// <summary>
            /// Creates the File and Edit menus and the toolbar. Menu ids 301 Save, 302 Close and
            /// 303 Delete and toolbar ids 3 Save, 1 Delete and 2 Close are mapped in pairs by
            /// CommandBars_Execute.
            /// </summary>
            private void BuildToolBar()
            {
                try
                {
                    //The parameters specified below represent the general functions customize the commandbar :

                    //	ActiveMenuBar 	=	Retrieves the active menu bar for the frame.
                    //	VisibleProperty	=	Determines whether the object is visible or hidden.
                    //	Closeable  		=	Determines whether the control bar user can create or delete the object.
                    //	ShowGripper		=	If TRUE, the gripper is visible, if False, it is hidden.
                    //	ShowExpandButton=	Determines whether the expand button on is visible or is hidden.

                    CommandBars.ActiveMenuBar.Visible = true;
                    // The menu bar stays docked; only its gripper is shown and it cannot be
                    // closed.
                    CommandBars.ActiveMenuBar.Closeable = false;
                    CommandBars.ActiveMenuBar.ShowGripper = true;
                    CommandBars.ActiveMenuBar.ShowExpandButton = false;

                    //Load the icons
                    CommandBars.Icons = axImageManager1.Icons;

                    // Drop_Down_Menues \\ File Menu
                    CommandBarPopup CBPopupmDropDown = (CommandBarPopup)CommandBars.ActiveMenuBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlPopup, 0,
                               clsHelper.getTranslation("&File", true), -1, false);


                    //Get the drop down selectors CommandBarControls object
                    CommandBarControls CBCControlsPopupmDropDown = CBPopupmDropDown.CommandBar.Controls;

                    //Add the Save Control object to the CommandBarcontrols
                    SaveControl = CBCControlsPopupmDropDown.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 301,
                                                                      clsHelper.getTranslation("&Save", true), -1, false);
                    // Save starts disabled; AddAsterix enables it once something is edited.
                    SaveControl.IconId = 4;
                    SaveControl.Enabled = false;

                    // File Sub Menu - Close
                    CBCControlsPopupmDropDown.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 302, clsHelper.getTranslation("&Close", true), -1, false);

                    // Edit Menu Popup
                    CBPopupmDropDown = (CommandBarPopup)CommandBars.ActiveMenuBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlPopup, 0,
                               clsHelper.getTranslation("&Edit", true), -1, false);

                    //Get the drop down selectors CommandBarControls object
                    CBCControlsPopupmDropDown = CBPopupmDropDown.CommandBar.Controls;

                    // Delete starts disabled; PerformAfterSelect enables it when a configuration
                    // node is selected.
                    DeleteControl = CBCControlsPopupmDropDown.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 303,
                                                                      clsHelper.getTranslation("&Delete", true), -1, false);
                    DeleteControl.IconId = 8;
                    // It stays off while the root node is selected, since there is no
                    // configuration to delete.
                    DeleteControl.Enabled = false;

                    //
                    //Add a commandbar to the commandcontrols collections    //     +++Button Toolbar+++
                    SimultorToolBar = CommandBars.Add("SaveForToolbar", XtremeCommandBars.XTPBarPosition.xtpBarTop);

                    //The parameters specified below represent the general functions customize the commandbar :

                    //	CommandBar.EnableDocking	=	Enables docking during customization. Pass in one of the XTPToolBarFlags constants. 
                    //	CommandBar.Visible			=	Determines whether the object is visible or hidden.
                    //	CommandBar.DefaultButtonStyle =	Determines the default style of the buttons on the command bar.

                    //Stretch the command bar across the frame.
                    SimultorToolBar.EnableDocking(XtremeCommandBars.XTPToolBarFlags.xtpFlagStretched);

                    // Buttons show their icon next to their caption unless a button overrides the
                    // style, as Close does.
                    SimultorToolBar.DefaultButtonStyle = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;


                    // Make CommandBar visible.
                    SimultorToolBar.Visible = true;

                    // Toolbar Save (id 3) is Controls[1]. It shares icon 4 with the menu item and
                    // starts disabled.
                    cmdRecordInCMS = (CommandBarButton)SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 3,
                                                                      clsHelper.getTranslation("&Save", true), -1, false);
                    cmdRecordInCMS.BeginGroup = true;
                    cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                    cmdRecordInCMS.IconId = 4;
                    cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Save", true);
                    cmdRecordInCMS.Enabled = false;

                    // Toolbar Delete (id 1) is Controls[2]. Its tooltip warns that all of the
                    // report's components are removed.
                    cmdRecordInCMS = (CommandBarButton)SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 1,
                                                                      clsHelper.getTranslation("&Delete", true), -1, false);
                    cmdRecordInCMS.BeginGroup = true;
                    cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                    cmdRecordInCMS.IconId = 8;
                    cmdRecordInCMS.TooltipText = clsHelper.getTranslation("Deletes the report and all of its components.");
                    cmdRecordInCMS.Enabled = false;
                    
                    // Toolbar Close (id 2) is always enabled and shows only its caption.
                    cmdRecordInCMS = (CommandBarButton)SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 2,
                                                                      clsHelper.getTranslation("&Close", true), -1, false);
                    cmdRecordInCMS.BeginGroup = true;
                    cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonCaption;
                    cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Close", true);
                    
                    //Call the function to assign the statusbar object to the statusbar pane.
                    BuildStatusBar();

                    //Refresh the commandbars
                    CommandBars.Refresh();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Create ToolBar"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            #endregion

        #region Customized functions
            /// <summary>
            /// The list shows one record per configuration name. PerformAfterSelect shows it when
            /// the root node is selected and shows the grid instead for a configuration.
            /// </summary>
            private void BuildReportControl()
            {
                try
                {
                    wndReportControl.Icons = (XtremeReportControl.ImageManagerIcons)axImageManager1.Icons;
                    // One fixed column that cannot be removed, sized to the control's width less
                    // 10 pixels.
                    wndReportControl.Columns.Add(0, clsHelper.getTranslation("Report control"), wndReportControl.Width - 10, true);                    
                    wndReportControl.Columns.get_Column(0).AllowRemove = false;
                    // Fills panelB, sharing it with the grid, which is also docked to fill.
                    wndReportControl.Dock = DockStyle.Fill;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Simple function to build up the statusbar and assign panes to it.
            /// </summary>
            private void BuildStatusBar()
            {

                // Creates the status bar pane 0 that UpdateStatusBar later finds by that id.
                try
                {
                    //Call the statusbar popup function in CommandBars
                    CJStatusBar = CommandBars.StatusBar;

                    //The parameters specified below represent the general functions customize the commandbar :

                    //	ActivePane		=	Retrieves a pointer to the active StatusBarPane object.
                    //	Style			=	The style with the statusbar item.
                    //	Text			=	The caption displayed in the statusbar pane.
                    //	Visible			=	Determines whether the object is visible or hidden.


                    //Add a pane to the statusbar
                    StatusBarPane = CJStatusBar.AddPane(0);

                    // Stretch lets the pane take the whole bar, and no-borders drops its frame.
                    StatusBarPane.Style = XtremeCommandBars.XTPStatusPaneStyle.xtpStatusStretch | XtremeCommandBars.XTPStatusPaneStyle.xtpStatusNoBorders;

                    //The Text value set here will be overwritten in the UpdateCommandBars...
                    StatusBarPane.Text = "";

                    // Width 0 leaves the stretched pane to size itself to the available space.
                    StatusBarPane.Width = 0;

                    //Ensure that the pane is visible
                    StatusBarPane.Visible = true;

                    StatusBarPane.Width = 0;

                    //Show the statusbar
                    CommandBars.StatusBar.Visible = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Build StatusBar"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            /// <summary>
            /// Places the two panes. The layout comes from the saved preferences when present,
            /// otherwise from fixed defaults, and in both cases panelA and panelB are attached to
            /// panes 1 and 2.
            /// </summary>
            private void BuidDockingPane()
            {
                try
                {
                    DpText = clsHelper.getTranslation("Report control detail");


                    // Both controls are hosted in frmPanel; CommandBars_ResizeEvent sizes frmPanel
                    // to the client area left by the command bars.
                    frmPanel.Controls.Add(DockingPaneManager);
                    frmPanel.Controls.Add(CommandBars);

                    //Here we specify the general attributes for the global settings of docking pane manager

                    //	ScaleMode 					=	Scale mode of icons.     
                    //	ThemedFloatingFrames		=	Returns whether the floating caption bars will be themed (Win XP only, else it is always in normal theme).
                    //	LunaColors					= 	Determines whether to use the Office2003 themed colors.
                    //	HighlightActiveCaption		=	Determines whether the active pane captions are to be highlighted.
                    //	Tab.OneNoteColors			=	True if the paint manager will draw the tabs as OneNote tabs.
                    //	Panel.OneNoteColors			=	Returns whether the XP, Standard scroll bars will be OneNote Theme.
                    //	ClientFrame					=	The style of the frame to appear around the client pane in floating mode.      
                    DockingPaneManager.ScaleMode = XtremeDockingPane.XTPScaleMode.xtpScaleSmallIcons;
                    DockingPaneManager.Options.ThemedFloatingFrames = true;
                    DockingPaneManager.Options.LunaColors = true;
                    DockingPaneManager.PaintManager.HighlightActiveCaption = true;
                    DockingPaneManager.TabPaintManager.OneNoteColors = false;
                    DockingPaneManager.PanelPaintManager.OneNoteColors = false;
                    DockingPaneManager.TabPaintManager.ClientFrame = XtremeDockingPane.XTPTabClientFrame.xtpTabFrameNone;
                    DockingPaneManager.Options.ShowDockingContextStickers = false;
                    //Returns a value that specifies whether to use transparency to drag windows. Win 2000 or Higher only.
                    DockingPaneManager.Options.AlphaDockingContext = Environment.OSVersion.Version.Major >= 5 ? true : false;
                    DockingPaneManager.Options.ShowCaptionMaximizeButton = false;
                    DockingPaneManager.Options.HideGroupOnButtonClick = true;
                    DockingPaneManager.Options.ShowContentsWhileDragging = false;
                    DockingPaneManager.Options.UseSplitterTracker = true;
                    DockingPaneManager.Options.StickerStyle = XtremeDockingPane.DockingContextStickerStyle.xtpContextStickerStyleStandard;
                    // Uses the caption translated by Translate, which Load runs before this
                    // method.
                    DockingPaneManager.Options.FloatingFrameCaption = Text;
                    DockingPaneManager.EnableKeyboardNavigate(XtremeDockingPane.DockingPaneKeyboardNavigate.dpKeyboardCircular);
                    // Hides the client area, so the two panes take the whole frame.
                    DockingPaneManager.Options.HideClient = true;
                    DockingPaneManager.Options.SideDocking = false;
                    DockingPaneManager.Dock = DockStyle.None;       

                    //Check if the there are any sizings in the user preferences
                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/MaintainReportControl/DockingPane") != null)
                    {
                        // SavePreference stores the layout as text wrapped in CDATA markers. Since
                        // it is set through InnerText, the markers come back here as literal text
                        // and must be stripped before LoadStateFromString can parse the layout.
                        string var = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/MaintainReportControl/DockingPane").InnerText;
                        var = var.Replace("<![CDATA[", "");
                        var = var.Replace("]]>", "");
                        DockingPaneManager.LoadStateFromString(var);
                        // Pane ids 1 and 2 are the ids CreatePane used when the layout was first
                        // saved, so the restored layout must contain both.
                        paneA = DockingPaneManager.FindPane(1);
                        paneB = DockingPaneManager.FindPane(2);
                        // Window handles change every run, so the panels are attached again after
                        // the layout is loaded.
                        paneA.Handle = Convert.ToInt32(panelA.Handle.ToInt32());
                        paneB.Handle = Convert.ToInt32(panelB.Handle.ToInt32());
                        paneA.Title = clsHelper.getTranslation("Report control");
                        paneB.Title = DpText;

                        var = null;


                    }
                    else
                    {
                        // Default layout: pane 1 is 230 by 233 and docked left. Pane 2 is 330 wide
                        // and docked to the right of pane 1.
                        paneA = DockingPaneManager.CreatePane(1, 230, 233, XtremeDockingPane.DockingDirection.xtpPaneDockLeft);
                        paneA.Title = clsHelper.getTranslation("Report control");
                        // Neither pane can be closed, auto-hidden or floated, including by a
                        // double click on its tab.
                        paneA.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoHideable | XtremeDockingPane.PaneOptions.PaneNoFloatable | XtremeDockingPane.PaneOptions.PaneNoFloatableByTabDoubleClick;
                        paneA.Maximized = false;
                        paneA.Handle = Convert.ToInt32(panelA.Handle.ToInt32());

                        //Here we are saying create a panel that has no seleted tabstrip and is the width of the main docking pane
                        paneB = DockingPaneManager.CreatePane(2, 330, 233, XtremeDockingPane.DockingDirection.xtpPaneDockRight, paneA);

                        paneB.Title = DpText;
                        paneB.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoHideable | XtremeDockingPane.PaneOptions.PaneNoFloatable | XtremeDockingPane.PaneOptions.PaneNoFloatableByTabDoubleClick;
                        paneB.Maximized = false;
                        paneB.Handle = Convert.ToInt32(panelB.Handle.ToInt32());                      

                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Builds Studio on load
            /// </summary>
            private void BuildTreeView()
            {
                try
                {
                    // Called during Load to fill both the tree and the list from the service's
                    // list of customised configurations.
                    XmlDocument XMLDoc = new XmlDocument();

                    // The response must contain FileDetail nodes, each with a FileName child. A
                    // malformed response throws and is reported in a message box.
                    XMLDoc.LoadXml(GetCustomisedControlFiles());
                    XtremeReportControl.ReportRecord RRecord = null;

                    // Each FileDetail gives one tree child under the root and one list record,
                    // added in the same order.
                    XmlNodeList FD_Nodes = XMLDoc.SelectNodes("//FileDetail");              
                    foreach (XmlNode ThisNode in FD_Nodes)
                    {
                        TreeNode tnRecord = new TreeNode();
                        //Get the values from the database

                        tnRecord.Text = ThisNode.SelectSingleNode("FileName").InnerText;
                        // The node Name replaces spaces with underscores, and it is the Name that
                        // builds server file names. For example, Sales By Rep becomes
                        // Sales_By_Rep, so the control file is queried as ctl_Sales_By_Rep.
                        tnRecord.Name = ThisNode.SelectSingleNode("FileName").InnerText.Replace(" ", "_");
                        // Tag C is set on every configuration node, including one added for
                        // ReportName below.
                        tnRecord.Tag = "C";
                        tnRecord.ImageIndex = 1;
                        tnRecord.SelectedImageIndex = 1;

                        //Put them in the TreeView
                        trvControlFiles.Nodes[0].Nodes.Add(tnRecord);
                        // Adds the record in the same position as the tree child, so the node
                        // index can later pick the matching record.
                        RRecord = wndReportControl.Records.Add();
                        RRecord.AddItem(tnRecord.Text).Icon = 2;
                        // The record Tag holds the same underscored name as the node's Name.
                        RRecord.Tag = tnRecord.Name;
                    }

                    // Expands the root so every configuration is visible at once.
                    trvControlFiles.ExpandAll();
                    wndReportControl.Populate();
                    wndReportControl.Refresh();
                    // Nodes[key] matches on node Name. Without a match, a child with that name is
                    // added without a list record, and assigning SelectedNode fires the select
                    // events that load it into the grid.
                    if (ReportName != null)
                    {
                        if (trvControlFiles.Nodes[0].Nodes[ReportName] == null)
                        {
                            trvControlFiles.Nodes[0].Nodes.Add(ReportName, ReportName, 1, 1).Tag = "C";
                        }
                        trvControlFiles.SelectedNode = trvControlFiles.Nodes[0].Nodes[ReportName];
                    }

                    FD_Nodes = null;
                    XMLDoc = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Build Treeview"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Update the StatusBar text.
            /// </summary>
            private void UpdateStatusBar()
            {
                // Shows the number of configuration nodes under the root. Called on load, after a
                // delete, and on every command-bar update event.
                try
                {
                    // Counts the root's children, which include a node added for ReportName.
                    CommandBars.StatusBar.FindPane(0).Text = clsHelper.getTranslation("Customized report configurations") + ": " + trvControlFiles.Nodes[0].Nodes.Count;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Update StatusBar"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            /// <summary>
            /// Deletion goes ahead only if the operator answers Yes; No leaves the server and the
            /// tree untouched.
            /// </summary>
            private void ShowDeleteMessage()
            {
                try
                {
                    DialogResult wh;
                    wh = MessageBox.Show(clsHelper.getTranslation("Please note deleting the report configuration") + ": " + trvControlFiles.SelectedNode.Text + "\n" +
                                         clsHelper.getTranslation("Will result in the following") + ":\n" +
                                         "  1.  " + clsHelper.getTranslation("The report control, form and template will be deleted.") + "\n" +
                                         "  2.  " + clsHelper.getTranslation("Reports on other report menus using this report configuration") + "\n" +
                                         "       " + clsHelper.getTranslation("will no longer function.") + "\n" + 
                                         clsHelper.getTranslation("Are you sure you want to delete the report configuration?"), 
                                         clsHelper.getTranslation("Delete Control File"),
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // Yes is the only answer that deletes.
                    if (wh == DialogResult.Yes)
                    {
                        PerformDelete();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Deletes the form file, then the template, then the control file, before removing the
            /// entry from the list and the tree. The template name is read from grid item 105, so
            /// the grid must be showing the selected configuration. If any request throws, the
            /// later steps do not run and the node stays.
            /// </summary>
            private void PerformDelete()
            {
                try
                {
                    //Delete the Form and Report Template files,then the Report Control file.
                    DeletFormFile();
                    // Takes the template name from the grid before the control file request below
                    // is sent.
                    DeletReportTemplate();

                    // Builds the same envelope BuildQueryXml produces, then adds the Delete
                    // parameters itself.
                    StringBuilder wh = new StringBuilder();
                    wh.Append("<Report>");
                    wh.Append("<FunctionInformation>");
                    wh.Append("<FunctionMethod>Delete</FunctionMethod>");
                    wh.Append("<FunctionObject>COMSET</FunctionObject>");
                    wh.Append("</FunctionInformation>");
                    wh.Append("<FunctionCredentials>");
                    wh.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                    wh.Append("<Password/>");
                    wh.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                    wh.Append("<CompanyPassword/>");
                    wh.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                    wh.Append("<LogLevel/>");
                    wh.Append("<ServiceAccount/>");
                    wh.Append("<ExtendedData>");
                    wh.Append("<Logon><reporting>Y</reporting></Logon>");
                    wh.Append("</ExtendedData>");
                    wh.Append("</FunctionCredentials>");
                    wh.Append("<FunctionRequest><Printer/><Schema/>");
                    wh.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                    wh.Append("<ReportName>Customer Query</ReportName>");
                    wh.Append("<ReportExtractType/>");
                    wh.Append("</FunctionRequest>");
                    wh.Append("<FunctionData>");
                    wh.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RC</filetype>");
                    // Control files are deleted under the ctl_ prefix and the _system suffix. For
                    // example, node Sales_By_Rep gives ctl_Sales_By_Rep_system.
                    wh.Append("<filename><![CDATA[ctl_" + trvControlFiles.SelectedNode.Name + "_system]]></filename>");
                    wh.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                    wh.Append("<FunctionXMLIn>");
                    wh.Append("</FunctionXMLIn></FunctionData></Report>");

                    // The response is not examined here; whatever clsHelper.callBOQuery does on
                    // failure decides whether deletion continues.
                    clsHelper.callBOQuery(wh.ToString());

                    //Remove the Item from the Report control
                    wndReportControl.Records.RemoveAt(trvControlFiles.SelectedNode.Index);
                    wndReportControl.Populate();

                    // Removes the tree node last, so SelectedNode still identifies the
                    // configuration until this point.
                    trvControlFiles.SelectedNode.Remove();
                    UpdateStatusBar();
                    trvControlFiles.Focus();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Sends a COMSET Delete for file type DT, named after the template item's text plus
            /// _system. The response is parsed as XML, so a response that is not well-formed
            /// throws.
            /// </summary>
            private void DeletReportTemplate()
            {
                StringBuilder wh = null;
                XmlDocument xml = null;

                try
                {
                    wh = new StringBuilder();
                    BuildQueryXml(ref wh, "Delete", "COMSET");
                    wh.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>DT</filetype>");
                    // MaskedText of item 105 is used as shown, with no extension stripping or case
                    // change.
                    wh.Append("<filename><![CDATA[" + ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).MaskedText + "_system]]></filename>");
                    wh.Append("<ValidateOnly>N</ValidateOnly></Parameters>");
                    wh.Append("</SetupComset></FunctionParameterXmlIn>");
                    wh.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");

                    xml = new XmlDocument();
                    // Parsing the response is the only check made on it here.
                    xml.LoadXml(clsHelper.callBOQuery(wh.ToString()));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    wh = null;
                    xml = null;                   
                }
            }

            /// <summary>
            /// Sends a COMSET Delete for the report form, file type RF, named frm_ plus the node
            /// Name plus _system.
            /// </summary>
            private void DeletFormFile()
            {
                StringBuilder wh = null;
                XmlDocument xml = null;

                try
                {
                    wh = new StringBuilder();
                    BuildQueryXml(ref wh, "Delete", "COMSET");
                    wh.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RF</filetype>");
                    // For example, node Sales_By_Rep gives frm_Sales_By_Rep_system.
                    wh.Append("<filename><![CDATA[" + "frm_" + trvControlFiles.SelectedNode.Name + "_system]]></filename>");
                    wh.Append("<ValidateOnly>N</ValidateOnly></Parameters>");
                    wh.Append("</SetupComset></FunctionParameterXmlIn>");
                    wh.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");

                    xml = new XmlDocument();
                    xml.LoadXml(clsHelper.callBOQuery(wh.ToString()));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    wh = null;
                    xml = null;                    
                }
            }

            /// <summary>
            /// Queries the selected configuration's control file with COMGET, file type RC.
            /// FillPropertyGrid expects a ReportControl/Control node in the result, and
            /// SaveControlFile expects a SaveValue attribute on its root.
            /// </summary>
            private string GetControlFile()
            {
                try
                {
                    StringBuilder wh = new StringBuilder();
                    BuildQueryXml(ref wh, "Query", "COMGET");
                    wh.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                    wh.Append("<FunctionXMLIn><Query><Key><FileType>RC</FileType>");
                    // The query key is ctl_ plus the node Name, with no _system suffix.
                    wh.Append("<FileName><![CDATA[ctl_" + trvControlFiles.SelectedNode.Name + "]]></FileName></Key>");
                    wh.Append("</Query></FunctionXMLIn></FunctionData></Report>");

                    // Returns the raw response text; FillPropertyGrid parses it.
                    return clsHelper.callBOQuery(wh.ToString());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Queries the list of customised configurations, file type RN. BuildTreeView reads
            /// FileDetail/FileName from the result.
            /// </summary>
            private string GetCustomisedControlFiles()
            {
                try
                {
                    StringBuilder wh = new StringBuilder();
                    BuildQueryXml(ref wh, "Query", "COMGET");
                    wh.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                    wh.Append("<FunctionXMLIn><Query><Key><FileType>RN</FileType>");
                    wh.Append("<FileName>TEST</FileName></Key>");
                    wh.Append("</Query></FunctionXMLIn></FunctionData></Report>");

                    return clsHelper.callBOQuery(wh.ToString());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Sends a COMSET Delete for file type DT, using the given name exactly as passed, with
            /// no suffix added.
            /// </summary>
            private void DeleteServerReport(string DelServerReportName)
            {
                StringBuilder wh = null;
                XmlDocument xml = null;

                try
                {
                    wh = new StringBuilder();
                    BuildQueryXml(ref wh, "Delete", "COMSET");
                    wh.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>DT</filetype>");
                    // The name goes into CDATA as given.
                    wh.Append("<filename><![CDATA[" + DelServerReportName + "]]></filename>");
                    wh.Append("<ValidateOnly>N</ValidateOnly></Parameters>");
                    wh.Append("</SetupComset></FunctionParameterXmlIn>");
                    wh.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");

                    xml = new XmlDocument();
                    xml.LoadXml(clsHelper.callBOQuery(wh.ToString()));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    wh = null;
                    xml = null;                    
                }
            }         

            /// <summary>
            /// Appends the opening of the request envelope up to and including the FunctionData
            /// start tag. Each caller must append its parameters and then close FunctionData and
            /// Report.
            /// </summary>
            private void BuildQueryXml(ref StringBuilder CCIXmlIn, string sMethod, string sObject)
            {
                try
                {
                    // Appends to the caller's builder, so it must be called on an empty builder
                    // before any other text.
                    CCIXmlIn.Append("<Report>");
                    CCIXmlIn.Append("<FunctionInformation>");
                    CCIXmlIn.Append("<FunctionMethod>" + sMethod + "</FunctionMethod>");
                    CCIXmlIn.Append("<FunctionObject>" + sObject + "</FunctionObject>");
                    CCIXmlIn.Append("</FunctionInformation>");
                    CCIXmlIn.Append("<FunctionCredentials>");
                    // Operator code and company id are wrapped in CDATA; the language code is
                    // inserted without escaping.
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
                    // Left open for the caller's FunctionParameterXmlIn and FunctionXMLIn
                    // sections.
                    CCIXmlIn.Append("<FunctionData>");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
         
            /// <summary>
            /// Disposes the hosted controls and the image manager explicitly once the form has
            /// closed, after SavePreference has read the layout from them.
            /// </summary>
            private void CloseForm()
            {
                try
                {
                    trvControlFiles.Dispose();
                    wndReportControl.Dispose();
                    wndPropertyGrid.Dispose();
                    panelA.Dispose();
                    panelB.Dispose();
                    DockingPaneManager.Dispose();
                    CommandBars.Dispose();
                    frmPanel.Dispose();
                    axImageManager1.Dispose();                  
                    // Clears the pane title text so nothing refers to the old title.
                    DpText = string.Empty;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            #endregion

            #region property grid

            /// <summary>
            /// Empties every field item and resets the read-only states: 102 stays read-only and
            /// the others become editable. It also removes the workflow table rows and hides their
            /// category. Subreport rows are not touched; RemoveValidation, which PerformAfterSelect
            /// runs first, removes those.
            /// </summary>
            private void ClearPropertyGrid()
            {
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(102)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(102)).ReadOnly = true;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(108)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(108)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Value = string.Empty;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).ReadOnly = false;

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).Value = string.Empty;

                ((XtremePropertyGrid.IPropertyGridItem)WFReportTables).Childs.Clear();
                ((XtremePropertyGrid.IPropertyGridItem)WFReportTables).Hidden = true;
            }

            /// <summary>
            /// Restores the constrained flag, the outline and browse button 1 on items 101 and 103
            /// to 106. FillPropertyGrid removes the constrained flag from some of them for types G,
            /// 3 and W, so this runs before each load to keep one report's layout from carrying
            /// over to the next.
            /// </summary>
            private void ResetPGItems()
            {
                try
                {
                    //Data sources items
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).InplaceButtons[1].ShowAlways = true;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).InplaceButtons[1].IconIndex = 3;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).InplaceButtons[1].TabStop = false;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).InplaceButtons[1].Hyperlink = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).InplaceButtons[1].ShowAlways = true;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).InplaceButtons[1].IconIndex = 3;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).InplaceButtons[1].TabStop = false;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).InplaceButtons[1].Hyperlink = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).InplaceButtons[1].ShowAlways = true;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).InplaceButtons[1].IconIndex = 3;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).InplaceButtons[1].TabStop = false;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).InplaceButtons[1].Hyperlink = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).InplaceButtons[1].ShowAlways = true;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).InplaceButtons[1].IconIndex = 3;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).InplaceButtons[1].TabStop = false;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).InplaceButtons[1].Hyperlink = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).InplaceButtons[1].ShowAlways = true;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).InplaceButtons[1].IconIndex = 3;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).InplaceButtons[1].TabStop = false;
                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).InplaceButtons[1].Hyperlink = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Hides the workflow items 110 and 111; FillPropertyGrid calls it for every type
            /// except W.
            /// </summary>
            private void HideWFItems()
            {
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).Hidden = true;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Hidden = true;
            }
            
            /// <summary>
            /// Maps a Type code to its translated description; any other code, including null,
            /// returns null.
            /// </summary>
            private string GetReportTypeDecsription(string ReportType)
            {
                string Description = null;

                switch (ReportType)
                {
                    case "S":
                        Description = BusinessObject;
                        break;
                    case "3":
                        Description = CRDriver;
                        break;
                    case "G":
                        Description = GLFinReport;
                        break;
                    case "W":
                        Description = WFReport;
                        break;
                }

                return Description;
            }

            private string GetReportType(string ReportTypeDescription)
            {
                string RTCode = null;

                return RTCode;
            }

            /// <summary>
            /// Loads the control file XML into ControlDoc and shows it in the grid. It clears and
            /// resets the items, copies each attribute present on the Control node, adds workflow
            /// table and subreport rows, then shows, hides and locks items by ReportType. A file
            /// without a Control node, or with no attributes on it, leaves the grid cleared.
            /// </summary>
            private void FillPropertyGrid(string p)
            {
                try
                {
                    // Clearing must come first; values are only written for attributes that exist,
                    // so missing attributes show as empty.
                    ClearPropertyGrid();
                    // Reapplies the flags and buttons that the type branches below may remove.
                    ResetPGItems();
                    // Replaces the previous document; malformed XML throws to the caller, which
                    // shows the error.
                    ControlDoc.LoadXml(p);
                    XmlNode ThisNode = null;

                    // Only the Control node's attributes are read; they hold every field shown in
                    // the grid.
                    if (ControlDoc.SelectSingleNode("//ReportControl/Control") != null)
                    {
                        ThisNode = ControlDoc.SelectSingleNode("//ReportControl/Control");

                        // A Control node without attributes leaves every item empty and the type
                        // branches unapplied.
                        if (ThisNode.Attributes.Count > 0)
                        {
                            // Each attribute is copied only if present; schema, template and
                            // definition values lose a trailing .xml, .xsd or .rpt through
                            // StripOffExtension.
                            if (ThisNode.Attributes.GetNamedItem("BO") != null)
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Value = ThisNode.Attributes.GetNamedItem("BO").Value;
                            if (ThisNode.Attributes.GetNamedItem("SchemaIn") != null)
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Value = StripOffExtension(ThisNode.Attributes.GetNamedItem("SchemaIn").Value);
                            if (ThisNode.Attributes.GetNamedItem("SchemaOut") != null)
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Value = StripOffExtension(ThisNode.Attributes.GetNamedItem("SchemaOut").Value);
                            if (ThisNode.Attributes.GetNamedItem("Template") != null)
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Value = StripOffExtension(ThisNode.Attributes.GetNamedItem("Template").Value);
                            if (ThisNode.Attributes.GetNamedItem("Definition") != null)
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).Value = StripOffExtension(ThisNode.Attributes.GetNamedItem("Definition").Value);
                            if (ThisNode.Attributes.GetNamedItem("WF") != null)
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).Value = ThisNode.Attributes.GetNamedItem("WF").Value;

                            #region WF Report Types
                            try
                            {
                                // WFReportType is a numeric index into clsHelper.WFReportTypeList,
                                // so 2 shows the list's entry at index 2. A non-numeric or
                                // out-of-range value throws, and the empty catch below swallows
                                // it, leaving the table rows unbuilt.
                                if (ThisNode.Attributes.GetNamedItem("WFReportType") != null)
                                {
                                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Value = clsHelper.WFReportTypeList[Convert.ToInt32(ThisNode.Attributes.GetNamedItem("WFReportType").Value.ToString())];

                                    if (ThisNode.Attributes.GetNamedItem("WFReportType") != null)
                                    {
                                        if (ThisNode.Attributes.GetNamedItem("WFTables") != null)
                                        {
                                            XtremePropertyGrid.PropertyGridItem PGItem = null;
                                            // WFTables is a semicolon list. For example, A;;B;
                                            // gives two read-only rows, A with Id 0 and B with Id
                                            // 2, because empty entries are skipped but keep their
                                            // index.
                                            string s = ThisNode.Attributes.GetNamedItem("WFTables").Value;

                                            if (!string.IsNullOrEmpty(s))
                                            {
                                                // Splits on semicolons, so a trailing semicolon
                                                // yields a final empty entry that the check below
                                                // skips.
                                                string[] sItems = s.Split(';');
                                                for (int Item = 0; Item < sItems.Length; Item++)
                                                {
                                                    if (!string.IsNullOrEmpty(sItems[Item]))
                                                    {
                                                        PGItem = WFReportTables.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, WF_Table_Name, sItems[Item]);
                                                        // The row Id is the entry's position in the split
                                                        // list.
                                                        PGItem.Id = Item;  //This Id is used to assign a method to a PG Item.
                                                        PGItem.ReadOnly = true;
                                                        PGItem.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained; //remove item flags
                                                    }
                                                }
                                            }
                                        }
                                        // The category is shown whenever WFReportType is present,
                                        // even if WFTables is missing or empty.
                                        WFReportTables.Hidden = false; 
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            #endregion

                            ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(108)).Value = "";
                            // SubReports is a semicolon list. For example, a.rpt;b.rpt adds rows
                            // captioned with the prefix plus 1 and plus 2, holding a and b, under
                            // the entry item. The number comes from the entry's position, so a;;b
                            // gives 1 and 3 until UpdatePGSubreportCaptions renumbers them.
                            XtremePropertyGrid.PropertyGridItem PGItem1 = null;
                            // Rows are added to Category, which at this point is the Subreports
                            // category.
                            if (ThisNode.Attributes.GetNamedItem("SubReports") != null)
                            {
                                string s = ThisNode.Attributes.GetNamedItem("SubReports").Value;
                                if (s != "")
                                {
                                    string[] sItems = s.Split(';');

                                    for (int Item = 0; Item < sItems.Length; Item++)
                                    {
                                        if (sItems[Item].ToString() != null && sItems[Item].ToString() != "")
                                        {

                                            // Stores the name without its extension;
                                            // SaveControlFile strips the extension again when it
                                            // rebuilds the list.
                                            PGItem1 = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, _SubReports + (Item + 1).ToString(),
                                                                StripOffExtension(sItems[Item]));
                                            PGItem1.Id = Item;
                                            PGItem1.Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                                            PGItem1.InplaceButtons[1].ShowAlways = true;
                                            PGItem1.InplaceButtons[1].IconIndex = 1;
                                            PGItem1.InplaceButtons[1].TabStop = false;
                                            // Button Id 14 makes InplaceButtonDown call
                                            // DeleteSubreport for this row.
                                            PGItem1.InplaceButtons[1].Id = 14;
                                            PGItem1.InplaceButtons[1].Tooltip = clsHelper.getTranslation("Delete");
                                            PGItem1.InplaceButtons[1].Hyperlink = true;

                                        }
                                    }
                                }
                            }


                            // ReportType is replaced only when the attribute exists; the value is
                            // upper-cased, so w and W are treated the same.
                            if (ThisNode.Attributes.GetNamedItem("Type") != null)
                            {
                                // The stored code drives the branches below and the later save.
                                ReportType = ThisNode.Attributes.GetNamedItem("Type").Value.ToUpper();
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(102)).Value = GetReportTypeDecsription(ReportType);
                            }
                            ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).Hidden = true;
                            // Resets visibility of the items that the type branches below may
                            // hide, so each load starts from the same visible set.
                            MakeItemsVisible();

                            #region G/L
                            // Types G and 3 lock the data-source items 101 to 104 and 106 and
                            // remove their constrained flag. The template stays editable. The code
                            // item is visible and read-only for G and hidden for 3.
                            if (ReportType == "G" || ReportType == "3")
                            {
                                // The code is copied only when present, and only for these two
                                // types.
                                if (ThisNode.Attributes.GetNamedItem("Code") != null)
                                {
                                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).Value = ThisNode.Attributes.GetNamedItem("Code").Value;
                                }
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).Hidden = false;
                                // Type 3 hides the code item again after the shared step above
                                // showed it.
                                if (ReportType == "3")
                                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).Hidden = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(102)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).Hidden = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Hidden = true;
                                // The constrained flag removed here is restored by ResetPGItems on
                                // the next load.
                                XtremePropertyGrid.PropertyGridItem pgi1 = wndPropertyGrid.FindItem(101);
                                pgi1.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained; //remove item flags
                                XtremePropertyGrid.PropertyGridItem pgi2 = wndPropertyGrid.FindItem(103);
                                pgi2.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained;
                                XtremePropertyGrid.PropertyGridItem pgi3 = wndPropertyGrid.FindItem(104);
                                pgi3.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained;
                                XtremePropertyGrid.PropertyGridItem pgi4 = wndPropertyGrid.FindItem(106);
                                pgi4.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained;
                            }
                            #endregion

                            #region WF
                            // Type W hides the business object, schema out and definition items,
                            // locks schema in and the template, and shows the workflow name and
                            // type read-only.
                            if (ReportType == "W")
                            {
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Hidden = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).Hidden = false;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Hidden = false;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).Hidden = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).ReadOnly = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Hidden = true;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).Hidden = true;
                                
                                // Schema in loses its constrained flag as well as being locked.
                                XtremePropertyGrid.PropertyGridItem pgi2 = wndPropertyGrid.FindItem(103);
                                pgi2.Flags -= XtremePropertyGrid.PropertyItemFlags.constrained;
                                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).ReadOnly = true;

                            }
                            #endregion

                            // All other types hide the workflow items that MakeItemsVisible has
                            // just shown.
                            if(ReportType != "W")
                                HideWFItems();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Shows items 101, 104, 106, 110, 111 and 120 so that the per-type branches start from
            /// one baseline.
            /// </summary>
            private void MakeItemsVisible()
            {
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Hidden = false;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).Hidden = false;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Hidden = false;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).Hidden = false;                  
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Hidden = false;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).Hidden = false;
            }
            
            /// <summary>
            /// Trims the text and removes a trailing .xml, .xsd or .rpt in any letter case. For
            /// example, " Sales.RPT " gives Sales, and report.pdf is returned unchanged apart from
            /// trimming. A null argument throws on Trim.
            /// </summary>
            private string StripOffExtension(string ItemToStrip)
            {
                try
                {
                    // Trimming first means trailing spaces do not hide the extension from the
                    // check below.
                    ItemToStrip = ItemToStrip.Trim();
                    // Upper-casing makes the extension test case-insensitive while the returned
                    // text keeps its original case.
                    if (ItemToStrip.ToUpper().EndsWith(".XML") || ItemToStrip.ToUpper().EndsWith(".XSD") || ItemToStrip.ToUpper().EndsWith(".RPT"))
                    {
                        // All three extensions are four characters including the dot, so a fixed
                        // cut of four works for each.
                        ItemToStrip = ItemToStrip.Substring(0, ItemToStrip.Length - 4);
                    }

                    return ItemToStrip;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// This function will assign an action to each property item
            /// using the Id property. 
            /// </summary>
            /// <param name="PGItem"></param>
            private void BrowseBOPropItem(XtremePropertyGrid.PropertyGridItem PGItem)
            {
                try
                {
                    frmNoLimitBrowse wh = null;

                    // Only items 101 and 103 to 106 open a browse dialog. Any other Id, such as
                    // the read-only type item or a subreport row reached by F9, does nothing.
                    switch (PGItem.Id)
                    {

                        // The dialog receives the item by reference, with a code naming what to
                        // browse.
                        case 101: //Business Object property item
                            wh = new frmNoLimitBrowse("BO", ref PGItem);
                            wh.ShowDialog(this);
                            break;
                        case 103: //Schema In property item
                            // The schema dialogs read the current business object from
                            // clsHelper.sTempVariable. It is set just before the dialog opens and
                            // cleared after it closes.
                            clsHelper.sTempVariable = ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).MaskedText;
                            wh = new frmNoLimitBrowse("SI", ref PGItem);
                            wh.ShowDialog(this);
                            // Cleared as soon as the modal dialog returns, so no later dialog sees
                            // the value.
                            clsHelper.sTempVariable = null; 
                            break;
                        case 104: //Schema Out property item
                            clsHelper.sTempVariable = ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).MaskedText;
                            wh = new frmNoLimitBrowse("SO", ref PGItem);
                            wh.ShowDialog(this);
                            clsHelper.sTempVariable = null; 
                            break;
                        case 105: //Report Template property item
                            wh = new frmNoLimitBrowse("TL", ref PGItem);
                            wh.ShowDialog(this);
                            break;
                        case 106: //Report Definition property item
                            wh = new frmNoLimitBrowse("DL", ref PGItem);
                            wh.ShowDialog(this);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            #endregion

            #region Validation
            /// <summary>
            /// Saves only if the required fields are filled and the referenced files check out. The
            /// asterisk is removed only after SaveControlFile returns. Errors are shown and the
            /// edits stay marked as unsaved.
            /// </summary>
            private void PerformSave()
            {
                try
                {
                    // The && means the server lookups in CheckIfTheFilesExist run only when no
                    // required field is blank.
                    if (PerformValidation() && CheckIfTheFilesExist())
                    {
                        SaveControlFile();
                        RemoveAsterix();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Control Save"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            /// <summary>
            /// Used while the form is closing: any failed check or error cancels the close, so
            /// unsaved edits are not lost.
            /// </summary>
            private void PerformSave(FormClosingEventArgs e)
            {
                try
                {
                    if (PerformValidation() && CheckIfTheFilesExist())
                    {
                        SaveControlFile();
                        RemoveAsterix();
                    }
                    else
                    {
                        // Validation failed, so the form stays open with the failing item marked.
                        e.Cancel = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Control Save"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    e.Cancel = true;
                }
            }

            /// <summary>
            /// For types S and G it asks the service about schema in, schema out and the template;
            /// for other types, only the template. Each Validate method returns true once its query
            /// returns, so a failed lookup reaches the caller only as an exception from the query
            /// call.
            /// </summary>
            private bool CheckIfTheFilesExist()
            {
                try
                {
                    bool bs;
                    bool be;
                    bool bt;
                    bool FileExists = false;
                    // A null ReportType, such as a configuration loaded without a Type attribute,
                    // takes the template-only branch.
                    if (ReportType == "S" || ReportType == "G")
                    {
                        bs = ValidateSchemaIn();
                        be = ValidateSchemaOut();
                        bt = ValidateTemplate();
                        if (bs && be && bt)
                        {
                            return FileExists = true;
                        }
                        else
                        {
                            return FileExists = false;
                        }

                    }
                    else
                    {
                        // Types 3 and W, and an unknown type, check only the template.
                        bt = ValidateTemplate();
                        if (bt)
                        {
                            return FileExists = true;
                        }
                        else
                        {
                            return FileExists = false;
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Sends a COMGET query whose key is the given file type and name, both in CDATA. The
            /// response is not returned; only an exception from the call signals a problem.
            /// </summary>
            private void GetBOData(string ItemName, string FunctionName)
            {
                try
                {
                    System.Text.StringBuilder wh = new StringBuilder();
                    wh.Append("<Report>");
                    wh.Append("<FunctionInformation>");
                    wh.Append("<FunctionMethod>Query</FunctionMethod>");
                    wh.Append("<FunctionObject>COMGET</FunctionObject>");
                    wh.Append("</FunctionInformation>");
                    wh.Append("<FunctionCredentials>");
                    wh.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                    wh.Append("<Password/>");
                    wh.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                    wh.Append("<CompanyPassword/>");
                    wh.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                    wh.Append("<LogLevel/>");
                    wh.Append("<ServiceAccount/>");
                    wh.Append("<ExtendedData>");
                    wh.Append("<Logon><reporting>Y</reporting></Logon>");
                    wh.Append("</ExtendedData>");
                    wh.Append("</FunctionCredentials>");
                    wh.Append("<FunctionRequest><Printer/><Schema/>");
                    wh.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                    wh.Append("<ReportName>Customer Query</ReportName>");
                    wh.Append("<ReportExtractType/>");
                    wh.Append("</FunctionRequest>");
                    wh.Append("<FunctionData>");
                    wh.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                    // FunctionName is the file type code (TM for templates, SC for schemas) and
                    // ItemName is the file name.
                    wh.Append("<FunctionXMLIn><Query><Key><FileType><![CDATA[" + FunctionName + "]]></FileType><FileName><![CDATA[" + ItemName + "]]></FileName></Key></Query>");
                    wh.Append("</FunctionXMLIn></FunctionData></Report>");

                    if (FunctionName == "TM") //Templates can be in develpoer.
                    {
                        // Template lookups use the NoCheck variant of the query call; every other
                        // type uses callBOQuery.
                        clsHelper.callBOQueryNoCheck(wh.ToString());
                    }
                    else
                    {
                        clsHelper.callBOQuery(wh.ToString());
                    }

                    FunctionName = null;
                    ItemName = null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            
            /// <summary>
            /// Selects the template item, then queries it as type TM under its name without
            /// extension.
            /// </summary>
            private bool ValidateTemplate()
            {
                try
                {
                    bool TemplateExists = false;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Selected = true;
                    // The extension is stripped, so Sales.rpt is looked up as Sales.
                    string Item = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Value.ToString());
                    GetBOData(Item, "TM");
                    TemplateExists = true;

                    return TemplateExists;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Selects schema in and queries it as file type SC, without its extension.
            /// </summary>
            private bool ValidateSchemaIn()
            {
                try
                {
                    bool SchemaInExists = false;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Selected = true;
                    // ClearPropertyGrid leaves an empty string rather than null, so ToString is
                    // safe to call after a load.
                    string Item = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Value.ToString());
                    GetBOData(Item, "SC");
                    SchemaInExists = true;
                    return SchemaInExists;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Selects schema out and queries it as file type SC, the same type as schema in.
            /// </summary>
            private bool ValidateSchemaOut()
            {
                try
                {
                    bool SchemaOutExists = false;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Selected = true;
                    string Item = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Value.ToString());
                    GetBOData(Item, "SC");
                    SchemaOutExists = true;

                    return SchemaOutExists;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Rebuilds the Control node from the grid and saves the document. It reads SaveValue
            /// from the root, removes everything from Control, appends attributes for the current
            /// ReportType, then Type and Template for all types, adds the _system suffix to
            /// SaveValue if needed and posts the document.
            /// </summary>
            private void SaveControlFile()
            {
                try
                {
                    // The root must carry a SaveValue attribute, or this line throws before
                    // anything is changed.
                    string SaveLocation = ControlDoc.DocumentElement.Attributes.GetNamedItem("SaveValue").Value;                    
                    XmlNode ThisNode = ControlDoc.SelectSingleNode("//ReportControl/Control");
                    // Removes every attribute and child, so only the attributes written below
                    // survive the save.
                    ThisNode.RemoveAll();

                    // Types S and G save the business object, the schemas, the XmlFile, the
                    // definition and the subreports; G also saves Code.
                    if (ReportType == "S" || ReportType == "G")
                    {
                        XmlAttribute XMLAttribute = ControlDoc.CreateAttribute("BO");
                        XMLAttribute.Value = ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).MaskedText;
                        ThisNode.Attributes.Append(XMLAttribute);
                        XMLAttribute = null;

                        if (ReportType == "G")
                        {
                            XmlAttribute XMLAttribute1 = ControlDoc.CreateAttribute("Code");
                            XMLAttribute1.Value = ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(120)).MaskedText;
                            ThisNode.Attributes.Append(XMLAttribute1);
                            XMLAttribute1 = null;
                        }

                        XmlAttribute XMLAttribute2 = ControlDoc.CreateAttribute("SchemaIn");
                        // Schema names are lower-cased, spaces become underscores and the
                        // extension is removed. For example, Customer Schema.XSD becomes
                        // customer_schema.
                        XMLAttribute2.Value = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).MaskedText.ToLower().Replace(" ", "_"));
                        ThisNode.Attributes.Append(XMLAttribute2);
                        XMLAttribute2 = null;

                        XmlAttribute XMLAttribute3 = ControlDoc.CreateAttribute("SchemaOut");
                        XMLAttribute3.Value = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).MaskedText.ToLower().Replace(" ", "_"));
                        ThisNode.Attributes.Append(XMLAttribute3);

                        // XmlFile always repeats the schema out value just written.
                        XmlAttribute XMLAttribute5 = ControlDoc.CreateAttribute("XmlFile");
                        string XmlFileName = XMLAttribute3.Value;
                        XMLAttribute5.Value = XmlFileName;
                        ThisNode.Attributes.Append( XMLAttribute5);

                        XMLAttribute5 = null;
                        XMLAttribute3 = null;

                        XmlAttribute XMLAttribute4 = ControlDoc.CreateAttribute("Definition");
                        // StripOffExtension runs before .xml is added, so List Def.xml becomes
                        // list_def.xml rather than list_def.xml.xml.
                        XMLAttribute4.Value = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(106)).MaskedText.ToLower().Replace(" ", "_"));
                        // The definition is the only file name saved with its extension.
                        XMLAttribute4.Value += ".xml";
                        ThisNode.Attributes.Append(XMLAttribute4);
                        XMLAttribute4 = null;

                        XmlAttribute XMLAttribute6 = ControlDoc.CreateAttribute("SubReports");

                        string s = "";
                        // Childs is indexed from 1 and Childs[1] is the entry item. With i from 1
                        // to Count-1, Childs[i+1] covers rows 2 to Count. For example, an entry
                        // plus rows a and b (Count 3) gives a;b;.
                        for (int i = 1; i < Category.Childs.Count; i++)
                        {
                            // Every name, including the last, is followed by a semicolon.
                            s = s + StripOffExtension(Category.Childs[i + 1].MaskedText) + ";";
                        }
                        XMLAttribute6.Value = s;

                        ThisNode.Attributes.Append(XMLAttribute6);
                    }

                    // Type W saves the workflow name, the value held by item 111, schema in and
                    // WFTables.
                    if (ReportType == "W")
                    {
                        XmlAttribute XMLAttribute1 = ControlDoc.CreateAttribute("WF");
                        XMLAttribute1.Value = ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(110)).MaskedText;
                        ThisNode.Attributes.Append(XMLAttribute1);
                        XMLAttribute1 = null;

                        XMLAttribute1 = ControlDoc.CreateAttribute("WFReportType");
                        // Saves whatever item 111 holds as text.
                        XMLAttribute1.Value = ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Value.ToString();
                        ThisNode.Attributes.Append(XMLAttribute1);
                        XMLAttribute1 = null;

                        XmlAttribute XMLAttribute2 = ControlDoc.CreateAttribute("SchemaIn");
                        XMLAttribute2.Value = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).MaskedText.ToLower().Replace(" ", "_"));
                        ThisNode.Attributes.Append(XMLAttribute2);
                        XMLAttribute2 = null;

                        XmlAttribute XMLAttribute4 = null;

                        // When item 111 holds 2, WFTables is rebuilt from the table rows. Rows A
                        // and B (Count 2) give Childs[1] and Childs[2], so the value is A;B;.
                        if (((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(111)).Value.ToString() == "2")
                        {
                            XMLAttribute4 = ControlDoc.CreateAttribute("WFTables");
                            string s = "";
                            // Childs is indexed from 1, so i+1 walks rows 1 to Count.
                            for (int i = 0; i < ((XtremePropertyGrid.IPropertyGridItem)WFReportTables).Childs.Count; i++)
                            {
                                s = s + StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)WFReportTables).Childs[i + 1].MaskedText) + ";";
                            }
                            XMLAttribute4.Value = s;
                            ThisNode.Attributes.Append(XMLAttribute4);
                        }
                        else
                        {
                            // Otherwise WFTables is built from clsModule state rather than the
                            // grid: clsModule.WFName followed by TrackingDetail when
                            // clsModule.WFReportType is 1, or followed by Tracking in any other
                            // case.
                            XMLAttribute4 = ControlDoc.CreateAttribute("WFTables");
                            XMLAttribute4.Value = clsModule.WFTables;

                            // For example, a workflow named Order gives OrderTrackingDetail for
                            // type 1 and OrderTracking otherwise.
                            if(clsModule.WFReportType == 1)
                            {
                                XMLAttribute4.Value = clsModule.WFName + "TrackingDetail";
                            }
                            else
                            {
                                XMLAttribute4.Value = clsModule.WFName + "Tracking";
                            }

                            ThisNode.Attributes.Append(XMLAttribute4);
                        }
                    }

                    XmlAttribute XMLAttribute7 = ControlDoc.CreateAttribute("Type");
                    // Any code other than S, 3, G or W, including null, is saved as S.
                    if (ReportType == "S" || ReportType == "3" || ReportType == "G" || ReportType == "W")
                    {
                        XMLAttribute7.Value = ReportType;
                    }
                    else
                    {
                        XMLAttribute7.Value = "S";
                    }

                    ThisNode.Attributes.Append(XMLAttribute7);

                    XmlAttribute XMLAttribute8 = ControlDoc.CreateAttribute("Template");
                    // The template is saved for every type, extension stripped but case and spaces
                    // kept.
                    XMLAttribute8.Value = StripOffExtension(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).MaskedText);
                    ThisNode.Attributes.Append(XMLAttribute8);

                    // The check ignores case. For example, ctl_sales becomes ctl_sales_system,
                    // while ctl_sales_SYSTEM is left as it is.
                    if (!SaveLocation.ToLower().Contains("_system"))
                    {
                        SaveLocation = SaveLocation + "_system";
                        // Written back to the document so that the XML sent below carries the
                        // suffixed SaveValue.
                        ControlDoc.DocumentElement.Attributes.GetNamedItem("SaveValue").Value = SaveLocation;
                    }

                    // The service stores the control file under the suffixed name.
                    SaveControlFileToServer(SaveLocation);


                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Posts the whole control document with a COMSET Update, file type RC, under the given
            /// name.
            /// </summary>
            private void SaveControlFileToServer(string SaveAs)
            {
                try
                {
                    StringBuilder wh = new StringBuilder();
                    wh.Append("<Report>");
                    wh.Append("<FunctionInformation>");
                    wh.Append("<FunctionMethod>Update</FunctionMethod>");
                    wh.Append("<FunctionObject>COMSET</FunctionObject>");
                    wh.Append("</FunctionInformation>");
                    wh.Append("<FunctionCredentials>");
                    wh.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                    wh.Append("<Password/>");
                    wh.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                    wh.Append("<CompanyPassword/>");
                    wh.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                    wh.Append("<LogLevel/>");
                    wh.Append("<ServiceAccount/>");
                    wh.Append("<ExtendedData>");
                    wh.Append("<Logon><reporting>Y</reporting></Logon>");
                    wh.Append("</ExtendedData>");
                    wh.Append("</FunctionCredentials>");
                    wh.Append("<FunctionRequest><Printer/><Schema/>");
                    wh.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                    wh.Append("<ReportName>Customer Query</ReportName>");
                    wh.Append("<ReportExtractType/>");
                    wh.Append("</FunctionRequest>");
                    wh.Append("<FunctionData>");
                    wh.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RC</filetype>");
                    // The name goes in CDATA, as SaveControlFile passes it with the _system
                    // suffix.
                    wh.Append("<filename><![CDATA[" + SaveAs + "]]></filename>");
                    wh.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                    wh.Append("<FunctionXMLIn>");
                    // The root element's markup is embedded directly in the request, with no
                    // further escaping.
                    wh.Append(ControlDoc.DocumentElement.OuterXml.ToString());
                    wh.Append("</FunctionXMLIn></FunctionData></Report>");

                    // The response is ignored; only an exception from the call stops PerformSave
                    // from removing the asterisk.
                    clsHelper.callBOQuery(wh.ToString());

                    wh = null;
                    SaveAs = null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// For types S and G it requires business object, schema in, schema out and template;
            /// other types require only the template. All checks run before combining, so every
            /// blank item is marked, not only the first.
            /// </summary>
            private bool PerformValidation()
            {
                try
                {
                    bool bs;
                    bool be;
                    bool bt;

                    if (ReportType == "S" || ReportType == "G")
                    {
                        // Each call selects its item and marks it when empty, so the check order
                        // matches the grid order.
                        bs = ValidateBO();
                        be = ValidateSI();
                        bt = ValidateSO();

                        bool bR = ValidateReportTemplate();

                        if (bs && be && bt && bR)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {

                        // A null or unknown ReportType is checked like 3 and W.
                        bool bR = ValidateReportTemplate();

                        if (bR)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Selects item 101. If it is empty it shows icon 5, opens the item for editing and
            /// sets the Cannot be blank tooltip; otherwise it clears the icon and tooltip.
            /// ValidateSI, ValidateSO and ValidateReportTemplate follow the same pattern for their
            /// items.
            /// </summary>
            private bool ValidateBO()
            {
                try
                {
                    // bStatus is shared, so it is reset here for this check alone.
                    bStatus = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Selected = true;

                    // An empty value counts as missing; text made only of spaces passes this
                    // check.
                    if (string.IsNullOrEmpty(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Value.ToString()))
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).ValueMetrics.IconIndex = 5;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).StartEdit();
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Tooltip = CannotBeBlank;
                        // Opening the item for editing puts the cursor in the missing field.
                        bStatus = false;
                    }
                    else
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).ValueMetrics.IconIndex = -1;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Tooltip = "";
                    }

                    return bStatus;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Same check for the template item 105, which every report type requires.
            /// </summary>
            private bool ValidateReportTemplate()
            {
                try
                {
                    bStatus = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Selected = true;

                    if (string.IsNullOrEmpty(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Value.ToString()))
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).ValueMetrics.IconIndex = 5;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).StartEdit();
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Tooltip = CannotBeBlank;
                        bStatus = false;
                    }
                    else
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).ValueMetrics.IconIndex = -1;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Tooltip = "";
                    }


                    return bStatus;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Same check for schema in (103), used only for types S and G.
            /// </summary>
            private bool ValidateSI()
            {
                try
                {
                    bStatus = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Selected = true;

                    if (string.IsNullOrEmpty(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Value.ToString()))
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).ValueMetrics.IconIndex = 5;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).StartEdit();
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Tooltip = CannotBeBlank;
                        bStatus = false;
                    }
                    else
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).ValueMetrics.IconIndex = -1;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Tooltip = "";
                    }

                    return bStatus;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Same check for schema out (104), used only for types S and G.
            /// </summary>
            private bool ValidateSO()
            {
                try
                {
                    bStatus = true;

                    ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Selected = true;

                    if (string.IsNullOrEmpty(((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Value.ToString()))
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).ValueMetrics.IconIndex = 5;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).StartEdit();
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Tooltip = CannotBeBlank;
                        bStatus = false;
                    }
                    else
                    {
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).ValueMetrics.IconIndex = -1;
                        ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Tooltip = "";
                    }

                    return bStatus;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Clears the validation markers on items 101 and 103 to 105 and removes every
            /// subreport row. PerformAfterSelect calls it before loading a configuration, so rows
            /// from the previous one do not remain.
            /// </summary>
            private void RemoveValidation()
            {
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).ValueMetrics.IconIndex = -1;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(101)).Tooltip = "";

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).ValueMetrics.IconIndex = -1;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(103)).Tooltip = "";

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).ValueMetrics.IconIndex = -1;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(104)).Tooltip = "";

                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).ValueMetrics.IconIndex = -1;
                ((XtremePropertyGrid.IPropertyGridItem)wndPropertyGrid.FindItem(105)).Tooltip = "";

                // Counts down from Childs.Count to 2 so removals do not shift rows not yet
                // visited, and Childs[1], the entry item, is kept. For example, Count 4 removes
                // rows 4, 3 and 2.
                for (int i = Category.Childs.Count; i > 1; i--)
                {
                    Category.Childs[i].Remove();
                }
            }
            #endregion

            #region Asterix
            /// <summary>
            /// Marks the form dirty and enables Save in the context menu, on the toolbar
            /// (Controls[1]) and in the File menu.
            /// </summary>
            private void AddAsterix()
            {
                if (!this.Text.EndsWith("*"))
                {
                    this.Text = this.Text + "*";
                }

                // All three Save entries are enabled together; RemoveAsterix disables them
                // together.
                cmSave.Enabled = true;
                // Controls[1] is the toolbar Save button, the first button added in BuildToolBar.
                SimultorToolBar.Controls[1].Enabled = true;
                SaveControl.Enabled = true;
            }

            /// <summary>
            /// Clears the dirty mark after a save, or when the operator discards changes on a node
            /// change.
            /// </summary>
            private void RemoveAsterix()
            {
                // The Save entries are disabled only when the caption was dirty; a clean caption
                // leaves them as they are.
                if (this.Text.EndsWith("*"))
                {
                    this.Text = this.Text.Substring(0, this.Text.Length - 1);

                    cmSave.Enabled = false;
                    SimultorToolBar.Controls[1].Enabled = false;
                    SaveControl.Enabled = false;
                }
            }
            #endregion

            #region On the fly Sub-reports

            /// <summary>
            /// Level 1 nodes are configurations and level 0 is the root. A configuration enables
            /// Delete, shows the grid, loads its control file and names the right pane after it.
            /// The root shows the list instead. Both cases then put item 101 into edit mode.
            /// </summary>
            private void PerformAfterSelect(System.Windows.Forms.TreeViewEventArgs e)
            {
                try
                {
                    // Must come before FillPropertyGrid, because ClearPropertyGrid does not remove
                    // subreport rows.
                    RemoveValidation();


                    // Save and Delete are first disabled everywhere; Save comes back only through
                    // AddAsterix after an edit.
                    cmSave.Enabled = false;
                    cmDelete.Enabled = false;
                    SimultorToolBar.Controls[1].Enabled = false;
                    SimultorToolBar.Controls[2].Enabled = false;
                    SaveControl.Enabled = false;
                    DeleteControl.Enabled = false;

                    // Only configuration nodes can be deleted and edited.
                    if (e.Node.Level == 1)
                    {
                        cmDelete.Enabled = true;
                        DeleteControl.Enabled = true;


                        wndPropertyGrid.Visible = true;
                        wndReportControl.Visible = false;
                        SimultorToolBar.Controls[2].Enabled = true;

                        // A failed query or malformed response throws into the catch below and
                        // leaves the grid cleared.
                        FillPropertyGrid(GetControlFile());

                        // For example, selecting Sales gives the pane title text followed by
                        // {Sales}.
                        paneB.Title = DpText + " {" + trvControlFiles.SelectedNode.Text + "}";
                    }
                    // The root node shows the list of all configurations in place of the grid.
                    if (e.Node.Level == 0)
                    {
                        wndPropertyGrid.Visible = false;
                        wndReportControl.Visible = true;
                        // The right pane takes the left pane's title while the list is shown.
                        paneB.Title = paneA.Title;
                    }
                    // Runs for both levels, so item 101 receives focus even when the grid is
                    // hidden.
                    wndPropertyGrid.Focus();
                    wndPropertyGrid.FindItem(101).Selected = true;
                    wndPropertyGrid.FindItem(101).StartEdit();
                    wndPropertyGrid.EditItem(wndPropertyGrid.FindItem(101),false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Select TreeNode"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Adds a numbered row holding the entry item's text when the selected item is not
            /// empty, then clears the selected item. The caption number is Childs.Count before the
            /// add, so with only the entry item (Count 1) the new row is numbered 1.
            /// </summary>
            private void AddSubReport()
            {
                try
                {
                    // Pressing Add on an empty entry field adds nothing.
                    if (!string.IsNullOrEmpty(wndPropertyGrid.Selected.MaskedText))
                    {

                        // The row's text is always taken from the entry item 108, whichever item
                        // is selected.
                        XtremePropertyGrid.PropertyGridItem PGItem1 = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, _SubReports + Category.Childs.Count.ToString(),
                                                          wndPropertyGrid.FindItem(108).MaskedText);
                        // The Id is Childs.Count after the add, which is the row's position in the
                        // category.
                        PGItem1.Id = Category.Childs.Count;
                        PGItem1.Flags = XtremePropertyGrid.PropertyItemFlags.constrained | XtremePropertyGrid.PropertyItemFlags.textOutlined; //set item flags constrained and texxt outlined
                        PGItem1.InplaceButtons[1].ShowAlways = true;
                        PGItem1.InplaceButtons[1].IconIndex = 1;
                        PGItem1.InplaceButtons[1].TabStop = false;
                        PGItem1.InplaceButtons[1].Id = 14;

                        // Adding a row is an edit that must be saved to reach the server.
                        AddAsterix();

                        // Empties the selected item so the next name can be typed.
                        wndPropertyGrid.Selected.Value = "";

                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Removes the selected row, renumbers the remaining rows and marks the form dirty. The
            /// row whose delete button was pressed must be the selected item.
            /// </summary>
            private void DeleteSubreport()
            {
                try
                {
                    // Removes whichever grid item is selected at the moment.
                    wndPropertyGrid.Selected.Remove();
                    // Renumbers so the captions stay consecutive after a row in the middle is
                    // removed.
                    UpdatePGSubreportCaptions();
                    AddAsterix();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Removes every subreport row and keeps the entry item, then marks the form dirty even
            /// if there was nothing to remove.
            /// </summary>
            private void RemoveAllSubreports()
            {
                try
                {
                    // Counts down to 2 for the same reason as in RemoveValidation: removals do not
                    // disturb unvisited indexes, and Childs[1] is kept.
                    for (int i = Category.Childs.Count; i > 1; i--)
                    {
                        Category.Childs[i].Remove();
                    }
                    AddAsterix();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Sets each row's caption from its position. For example, after removing the first of
            /// three rows, rows 2 and 3 are captioned with the prefix plus 1 and plus 2.
            /// </summary>
            private void UpdatePGSubreportCaptions()
            {
                try
                {
                    // Rows sit at indexes 2 to Count, so each caption number is its index minus 1.
                    for (int i = 2; i < Category.Childs.Count + 1; i++)
                    {
                        Category.Childs[i].Caption = _SubReports + (i - 1).ToString();
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            #endregion
        #region Form Location
            /// <summary>
            /// Restores location, size and window state saved by SavePreference. Without a saved
            /// node the designer's CenterParent placement is kept. When the node exists, all three
            /// attributes must be present, or the lookup throws into the Load handler.
            /// </summary>
            private void SetRunFormLocation()
            {
                try
                {
                    XmlNode RunFormNode = null;

                    //Check if the there are any sizings in the user preferences
                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/MaintainReportControl") != null)
                    {
                        // The node is created by SavePreference the first time the form closes.
                        RunFormNode = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/MaintainReportControl");
                    }
                    else
                    {
                        // First use: nothing saved yet, so the default placement stands.
                        return;
                    }
                    //check the xml of RunFormNode
                    if (RunFormNode != null)
                    {
                        // The values are the ToString forms written by SavePreference, for example
                        // {X=100,Y=50} and {Width=635, Height=424}, parsed back by clsHelper.
                        Location = clsHelper.getLocation(RunFormNode.Attributes.GetNamedItem("Location").Value);
                        Size = clsHelper.getSize(RunFormNode.Attributes.GetNamedItem("Size").Value);

                        // Any other text leaves the window state unchanged.
                        switch (RunFormNode.Attributes.GetNamedItem("WindowState").Value)
                        {
                            case "Maximized":
                                WindowState = FormWindowState.Maximized;
                                break;
                            case "Minimized":
                                WindowState = FormWindowState.Minimized;
                                break;
                            case "Normal":
                                WindowState = FormWindowState.Normal;
                                break;
                        }                            
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Saves window placement and the docking layout under
            /// OperatorPreferences/MaintainReportControl in clsHelper.xmlPreference, creating the
            /// node on first use.
            /// </summary>
            private void SavePreference()
            {
                XmlNode RunFormNode = null;

                try
                {
                    // Creates the node under the document element when it does not exist yet.
                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/MaintainReportControl") == null)
                    {
                        RunFormNode = clsHelper.xmlPreference.CreateElement("MaintainReportControl");
                        clsHelper.xmlPreference.DocumentElement.AppendChild(RunFormNode);
                    }

                    RunFormNode = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/MaintainReportControl");
                    // Removes only the attributes, so the DockingPane child keeps its place and is
                    // updated below.
                    RunFormNode.Attributes.RemoveAll();
                    
                    // Location, Size and WindowState are written as their ToString forms, which
                    // SetRunFormLocation parses back.
                    XmlAttribute RootAttributes = clsHelper.xmlPreference.CreateAttribute("Location");
                    RootAttributes.Value = Location.ToString();
                    RunFormNode.Attributes.Append(RootAttributes);
                    RootAttributes = null;

                    XmlAttribute RootAttributes1 = clsHelper.xmlPreference.CreateAttribute("Size");
                    RootAttributes1.Value = Size.ToString();
                    RunFormNode.Attributes.Append(RootAttributes1);

                    XmlAttribute RootAttributes2 = clsHelper.xmlPreference.CreateAttribute("WindowState");
                    RootAttributes2.Value = WindowState.ToString();
                    RunFormNode.Attributes.Append(RootAttributes2);

                    //Save the sizing of the panes
                    if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/MaintainReportControl/DockingPane") != null)
                    {
                        // Setting InnerText escapes the CDATA markers into plain text, which is
                        // why BuidDockingPane strips them after reading.
                        clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/MaintainReportControl/DockingPane").InnerText = "<![CDATA[" + DockingPaneManager.SaveStateToString() + "]]>";
                    }
                    else
                    {
                        // First save: the layout gets its own DockingPane child under the
                        // preferences node.
                        XmlNode dockingPaneNode = clsHelper.xmlPreference.CreateElement("DockingPane");
                        dockingPaneNode.InnerText = "<![CDATA[" + DockingPaneManager.SaveStateToString() + "]]>";
                        RunFormNode.AppendChild(dockingPaneNode);
                    }                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    RunFormNode = null;
                }
            }
        #endregion
            #region event handelrs

            /// <summary>
            /// Keeps frmPanel covering the client area the command bars leave free.
            /// </summary>
            private void CommandBars_ResizeEvent(object sender, EventArgs e)
            {
                try
                {
                    int x1, y1, x2, y2;
                    // Gives the left, top, right and bottom edges of the client area.
                    CommandBars.GetClientRect(out x1, out y1, out x2, out y2);
                    // Width and height come from the differences. For example, edges 0, 50, 635
                    // and 400 give bounds at (0,50) sized 635 by 350.
                    frmPanel.SetBounds(x1, y1, (x2 - x1), (y2 - y1));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// The control Label being identified is baded on the control Id.
            /// ToolbarControl.Id
            /// </summary>        
            private void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
            {
                // Toolbar and menu ids share each case: 1 and 303 delete, 2 and 302 close, 3 and
                // 301 save.
                switch (e.control.Id)
                {
                    case 1: //Delete
                    case 303: //Menu - Delete
                        ShowDeleteMessage();
                        break;
                    case 2: //Close
                    case 302: //Menu - Close
                        Close();
                        break;
                    case 3: //Save
                    case 301: //Menu - Save
                        // Save does nothing while the caption is clean.
                        if (Text.EndsWith("*"))
                        {
                            PerformSave();
                        }
                        break;
                }
            }

            /// <summary>
            /// Fired as the command bars refresh, keeping the configuration count in the status bar
            /// current.
            /// </summary>
            private void CommandBars_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
            {
                UpdateStatusBar();
            }

            /// <summary>
            /// Loads the chosen node through PerformAfterSelect and then returns focus to the tree.
            /// </summary>
            private void trvControlFiles_AfterSelect(object sender, TreeViewEventArgs e)
            {
                try
                {
                    PerformAfterSelect(e);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Select TreeNode"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // PerformAfterSelect ends by focusing the grid; this puts focus back on the
                    // tree.
                    trvControlFiles.Focus();
                }
            }

            /// <summary>
            /// Before the selection moves away from a dirty configuration, asks whether to save it.
            /// No discards by removing the asterisk, Yes tries PerformSave, and the new node is
            /// selected in either case.
            /// </summary>
            private void trvControlFiles_BeforeSelect(object sender, TreeViewCancelEventArgs e)
            {
                try
                {
                    //Prompt the user to save....
                    if (this.Text.EndsWith("*"))
                    {
                        DialogResult wh;
                        // The message text comes from clsHelper.getError with the current node's
                        // Name.
                        wh = MessageBox.Show(clsHelper.getError("420062", trvControlFiles.SelectedNode.Name), 
                                             clsHelper.getTranslation("Save Report Control"),
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        switch (wh) //identify the button that was pressed
                        {                            
                            case (DialogResult.No):
                                // The unsaved edits are dropped; AfterSelect reloads the grid from
                                // the server.
                                RemoveAsterix();
                                break;
                            case (DialogResult.Yes):
                                // If the save fails, its error is shown and the asterisk stays.
                                PerformSave();
                                break;
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Selects the node under the pointer on mouse up, so a right click selects the node
            /// that the context menu's Save and Delete then act on.
            /// </summary>
            private void trvControlFiles_MouseUp(object sender, MouseEventArgs e)
            {
                try
                {
                    Point factPoint = new Point(e.X, e.Y);
                    // Clicks on empty space find no node and leave the selection unchanged.
                    TreeNode factNode = trvControlFiles.GetNodeAt(factPoint);
                    if (factNode != null)
                    {
                        trvControlFiles.SelectedNode = factNode;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            /// <summary>
            /// Routes the button by Id: 13 adds a subreport, 14 deletes one, 15 removes all, and
            /// any other button browses through BrowseBOPropItem. The item's value is recorded
            /// before the action, and the form is marked dirty if the item's text differs
            /// afterwards.
            /// </summary>
            private void wndPropertyGrid_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
            {
                try
                {
                    // Captured before the action so the comparison below can detect a change made
                    // by the browse dialog.
                    string PGChecker = ((XtremePropertyGrid.IPropertyGridItem)e.button.Item).Value.ToString();
                    // Ids 13 and 15 are set in BuildProprtyGrid and 14 on each subreport row; the
                    // field items' browse buttons have no Id assigned.
                    switch (e.button.Id)
                    {
                        case 13:
                            AddSubReport();
                            break;
                        case 14:
                            DeleteSubreport();
                            break;
                        case 15:
                            RemoveAllSubreports();
                            break;

                        default:
                            BrowseBOPropItem(e.button.Item);
                            break;

                    }                  
                    // For example, choosing a different business object in the browse dialog
                    // changes the text and adds the asterisk.
                    if (PGChecker != ((XtremePropertyGrid.IPropertyGridItem)e.button.Item).MaskedText)
                    {
                        AddAsterix();
                    }                 
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Escape (27) closes the form, which goes through the save prompt in FormClosing. F9
            /// (120) opens the browse dialog for the selected item unless that item is read-only.
            /// </summary>
            private void wndPropertyGrid_KeyDownEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEvent e)
            {
                try
                {
                    //Esc key
                    if (e.keyCode == 27)
                    {
                        Close();
                    }

                    // Read-only items, such as locked G or W fields, return here so F9 cannot
                    // change them through the dialog.
                    if (PGSelectedItem != null && ((XtremePropertyGrid.IPropertyGridItem)PGSelectedItem).ReadOnly)
                    {
                        return;
                    }
                    //F9 key
                    if (e.keyCode == 120)
                    {
                        // Nothing happens until the grid has reported a selection.
                        if (PGSelectedItem != null)
                        {
                            BrowseBOPropItem(PGSelectedItem);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Keeps PGSelectedItem current for the F9 handling in the KeyDown handler.
            /// </summary>
            private void wndPropertyGrid_SelectionChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEvent e)
            {
                try
                {
                    // Stores the grid's item object as it is passed in by the event.
                    PGSelectedItem = e.item;                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Any value typed into the grid marks the configuration as unsaved.
            /// </summary>
            private void wndPropertyGrid_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
            {

                AddAsterix();
            }

            /// <summary>
            /// Context-menu Save: it saves only when the caption carries the asterisk.
            /// </summary>
            private void cmSave_Click(object sender, EventArgs e)
            {
                try
                {
                    if (this.Text.EndsWith("*"))
                    {
                        PerformSave();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Context-menu Delete: it deletes the configuration selected in the tree through
            /// PerformDelete.
            /// </summary>
            private void cmDelete_Click(object sender, EventArgs e)
            {
                try
                {
                    PerformDelete();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }


            /// <summary>
            /// Escape in the list closes the form, as it does in the grid.
            /// </summary>
            private void wndReportControl_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
            {
                if (e.keyCode == 27)
                {
                    Close();
                }
            }
            #endregion

        #region Windows Form Designer generated code
            /// <summary>
            /// Holds the context menu and image list so Dispose can release them.
            /// </summary>
            private System.ComponentModel.IContainer components;
            /// <summary>
            /// The button is never shown; the form sets it as its CancelButton.
            /// </summary>
            private System.Windows.Forms.Button btnCancel;
            /// <summary>
            /// The designer creates these controls. BuidDockingPane and the command-bar resize
            /// handler then place them inside frmPanel and the panes.
            /// </summary>
            private AxXtremeCommandBars.AxCommandBars CommandBars;
            private AxXtremeCommandBars.AxImageManager axImageManager1;
            private System.Windows.Forms.Panel panelA;
            private System.Windows.Forms.Panel panelB;
            private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
            private System.Windows.Forms.Panel frmPanel;
            private System.Windows.Forms.TreeView trvControlFiles;
            private System.Windows.Forms.ImageList imageList1;
            private AxXtremePropertyGrid.AxPropertyGrid wndPropertyGrid;
            private AxXtremeReportControl.AxReportControl wndReportControl;
            private System.Windows.Forms.ContextMenuStrip cmMenu;
            /// <summary>
            /// Context-menu entries of the tree. AddAsterix and PerformAfterSelect enable them
            /// together with the toolbar and menu entries.
            /// </summary>
            private System.Windows.Forms.ToolStripMenuItem cmSave;
            private System.Windows.Forms.ToolStripMenuItem cmDelete;

            /// <summary>
            /// Releases the designer components; CloseForm has already disposed the hosted controls
            /// when the form closed.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Creates the controls and wires their events. The tree starts with one root node
            /// named RootNode, which the code reaches as Nodes[0]. Image 0 (folder) is used for the
            /// root and image 1 (report control) for configurations. ActiveX state is restored from
            /// the form's resources.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaintainReportControl));
                System.Windows.Forms.TreeNode rootNode = new System.Windows.Forms.TreeNode("Customized report configuration");
                this.btnCancel = new System.Windows.Forms.Button();
                this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
                this.axImageManager1 = new AxXtremeCommandBars.AxImageManager();
                this.panelA = new System.Windows.Forms.Panel();
                this.trvControlFiles = new System.Windows.Forms.TreeView();
                this.cmMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.cmSave = new System.Windows.Forms.ToolStripMenuItem();
                this.cmDelete = new System.Windows.Forms.ToolStripMenuItem();
                this.imageList1 = new System.Windows.Forms.ImageList(this.components);
                this.panelB = new System.Windows.Forms.Panel();
                this.wndReportControl = new AxXtremeReportControl.AxReportControl();
                this.wndPropertyGrid = new AxXtremePropertyGrid.AxPropertyGrid();
                this.DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
                this.frmPanel = new System.Windows.Forms.Panel();
                ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).BeginInit();
                this.panelA.SuspendLayout();
                this.cmMenu.SuspendLayout();
                this.panelB.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).BeginInit();
                this.frmPanel.SuspendLayout();
                this.SuspendLayout();
                // 
                // btnCancel
                // 
                this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.btnCancel.Location = new System.Drawing.Point(538, 372);
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Size = new System.Drawing.Size(75, 23);
                this.btnCancel.TabIndex = 1;
                this.btnCancel.Text = "Cancel";
                this.btnCancel.UseVisualStyleBackColor = true;
                this.btnCancel.Visible = false;
                // 
                // CommandBars
                // 
                this.CommandBars.Enabled = true;
                this.CommandBars.Location = new System.Drawing.Point(180, 175);
                this.CommandBars.Name = "CommandBars";
                this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
                this.CommandBars.Size = new System.Drawing.Size(24, 24);
                this.CommandBars.TabIndex = 18;
                this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CommandBars_Execute);
                this.CommandBars.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CommandBars_UpdateEvent);
                this.CommandBars.ResizeEvent += new System.EventHandler(this.CommandBars_ResizeEvent);
                // 
                // axImageManager1
                // 
                this.axImageManager1.Enabled = true;
                this.axImageManager1.Location = new System.Drawing.Point(552, 226);
                this.axImageManager1.Name = "axImageManager1";
                this.axImageManager1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageManager1.OcxState")));
                this.axImageManager1.Size = new System.Drawing.Size(24, 24);
                this.axImageManager1.TabIndex = 17;
                // 
                // panelA
                // 
                this.panelA.BackColor = System.Drawing.Color.White;
                this.panelA.Controls.Add(this.trvControlFiles);
                this.panelA.Location = new System.Drawing.Point(58, 249);
                this.panelA.Name = "panelA";
                this.panelA.Size = new System.Drawing.Size(200, 100);
                this.panelA.TabIndex = 19;
                // 
                // trvControlFiles
                // 
                this.trvControlFiles.ContextMenuStrip = this.cmMenu;
                this.trvControlFiles.Dock = System.Windows.Forms.DockStyle.Fill;
                this.trvControlFiles.ImageIndex = 0;
                this.trvControlFiles.ImageList = this.imageList1;
                this.trvControlFiles.Location = new System.Drawing.Point(0, 0);
                this.trvControlFiles.Name = "trvControlFiles";
                rootNode.Name = "RootNode";
                rootNode.Text = "Customized report configuration";
                this.trvControlFiles.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                rootNode});
                this.trvControlFiles.SelectedImageIndex = 0;
                this.trvControlFiles.Size = new System.Drawing.Size(200, 100);
                this.trvControlFiles.TabIndex = 0;
                this.trvControlFiles.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvControlFiles_BeforeSelect);
                this.trvControlFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvControlFiles_AfterSelect);
                this.trvControlFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trvControlFiles_MouseUp);
                // 
                // cmMenu
                // 
                this.cmMenu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.cmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.cmSave,
                this.cmDelete});
                this.cmMenu.Name = "cmMenu";
                this.cmMenu.Size = new System.Drawing.Size(106, 48);
                // 
                // cmSave
                // 
                this.cmSave.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Save;
                this.cmSave.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.cmSave.Name = "cmSave";
                this.cmSave.Size = new System.Drawing.Size(105, 22);
                this.cmSave.Text = "&Save";
                this.cmSave.Click += new System.EventHandler(this.cmSave_Click);
                // 
                // cmDelete
                // 
                this.cmDelete.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
                this.cmDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.cmDelete.Name = "cmDelete";
                this.cmDelete.Size = new System.Drawing.Size(105, 22);
                this.cmDelete.Text = "&Delete";
                this.cmDelete.Click += new System.EventHandler(this.cmDelete_Click);
                // 
                // imageList1
                // 
                this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
                this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
                this.imageList1.Images.SetKeyName(0, "Folder.png");
                this.imageList1.Images.SetKeyName(1, "ReportControl.png");
                // 
                // panelB
                // 
                this.panelB.BackColor = System.Drawing.Color.White;
                this.panelB.Controls.Add(this.wndReportControl);
                this.panelB.Controls.Add(this.wndPropertyGrid);
                this.panelB.Location = new System.Drawing.Point(304, 261);
                this.panelB.Name = "panelB";
                this.panelB.Size = new System.Drawing.Size(200, 100);
                this.panelB.TabIndex = 20;
                // 
                // wndReportControl
                // 
                this.wndReportControl.Location = new System.Drawing.Point(39, 21);
                this.wndReportControl.Name = "wndReportControl";
                this.wndReportControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndReportControl.OcxState")));
                this.wndReportControl.Size = new System.Drawing.Size(100, 50);
                this.wndReportControl.TabIndex = 1;
                this.wndReportControl.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.wndReportControl_KeyDownEvent);
                // 
                // wndPropertyGrid
                // 
                this.wndPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                this.wndPropertyGrid.Location = new System.Drawing.Point(0, 0);
                this.wndPropertyGrid.Name = "wndPropertyGrid";
                this.wndPropertyGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndPropertyGrid.OcxState")));
                this.wndPropertyGrid.Size = new System.Drawing.Size(200, 100);
                this.wndPropertyGrid.TabIndex = 0;
                this.wndPropertyGrid.TabStop = false;
                this.wndPropertyGrid.SelectionChanged += new AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEventHandler(this.wndPropertyGrid_SelectionChanged);
                this.wndPropertyGrid.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.wndPropertyGrid_ValueChanged);
                this.wndPropertyGrid.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.wndPropertyGrid_InplaceButtonDown);
                this.wndPropertyGrid.KeyDownEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEventHandler(this.wndPropertyGrid_KeyDownEvent);
                // 
                // DockingPaneManager
                // 
                this.DockingPaneManager.Anchor = System.Windows.Forms.AnchorStyles.None;
                this.DockingPaneManager.Enabled = true;
                this.DockingPaneManager.Location = new System.Drawing.Point(97, 32);
                this.DockingPaneManager.Name = "DockingPaneManager";
                this.DockingPaneManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DockingPaneManager.OcxState")));
                this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
                this.DockingPaneManager.TabIndex = 21;
                // 
                // frmPanel
                // 
                this.frmPanel.Controls.Add(this.DockingPaneManager);
                this.frmPanel.Location = new System.Drawing.Point(255, 60);
                this.frmPanel.Name = "frmPanel";
                this.frmPanel.Size = new System.Drawing.Size(200, 100);
                this.frmPanel.TabIndex = 22;
                // 
                // frmMaintainReportControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.CancelButton = this.btnCancel;
                this.ClientSize = new System.Drawing.Size(635, 424);
                this.Controls.Add(this.frmPanel);
                this.Controls.Add(this.panelB);
                this.Controls.Add(this.panelA);
                this.Controls.Add(this.CommandBars);
                this.Controls.Add(this.axImageManager1);
                this.Controls.Add(this.btnCancel);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "frmMaintainReportControl";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "Maintain Report Control";
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMaintainReportControl_FormClosing);
                this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMaintainReportControl_FormClosed);
                this.Load += new System.EventHandler(this.frmMaintainReportControl_Load);
                ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).EndInit();
                this.panelA.ResumeLayout(false);
                this.cmMenu.ResumeLayout(false);
                this.panelB.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).EndInit();
                this.frmPanel.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        #endregion
    }
}
