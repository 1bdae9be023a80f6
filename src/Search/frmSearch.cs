/*
 * Runs a search dialog over one browse table: a property grid builds a text search statement,
 * which is parsed into query XML, sent through clsHelper.callBOQuery, and the returned rows fill
 * the report control. On load, column definitions are read from the text at LOB.FileName and feed
 * both the grid's column list and the report control's columns, whose Tag values later name the
 * query columns and the element read from each returned row. Window placement, docking layout and
 * previous searches are kept under OperatorPreferences/SearchForm in clsHelper.xmlPreference, read
 * during Load and written back during FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using XtremeReportControl;
using XtremeCommandBars;
using XtremePropertyGrid;
using XtremeDockingPane;
using SRS_Reporting_Services_Server.CodeJock;

namespace SRS_Reporting_Services_Server.Search
{
    public partial class frmSearch : Form
    {
        /// <summary>
        /// Designer constructor: it skips the licensing and theme setup done by the other two
        /// constructors, and LOB keeps its field default.
        /// </summary>
        public frmSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used when the dialog targets a text box known by name. Licences and theme image
        /// resources for all four control families are set on the global settings objects before
        /// InitializeComponent creates the controls. Those objects come from field initializers,
        /// which run before this body, so they are already non-null here.
        /// </summary>
        public frmSearch(Control BrowseButtonParent, string _ActualTextBoxName, clsListOfBrowses _LOB)
        {
            R_ReportControl.License = clsHelper.ReportControl();
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            d_Dockingpane.License = clsHelper.DockingpaneLicense();
            p_PropertyGrid.License = clsHelper.PropertyGrid();

            // Each LoadFromFile call uses the same arguments: the styles folder joined with the
            // theme resource name, plus the ini name as the second argument.
            p_PropertyGrid.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);

            d_Dockingpane.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);

            R_ReportControl.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);

            C_CommandBar.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);
            // The report control exists only after this call, so its properties can be assigned
            // only from here on.
            InitializeComponent();
            
            // This constructor does not set controlType, so PopulatePropertyGrid rewrites this
            // name during Load whenever controlType is anything other than "L".
            belmevelReportControl1.ActualTextBoxName = _ActualTextBoxName;
            belmevelReportControl1._BrowseButtonParent = BrowseButtonParent;
            // Replaces the placeholder list object created by the field initializer; Load,
            // FillPreviousSearches, SaveSearchValues and PerformSearch all read BrowseName,
            // FileName or Description from it.
            LOB = _LOB;
        }

        /// <summary>
        /// Variant that hands over the target TextBox itself instead of its name. The licensing and
        /// theme steps match the other constructor and must also come before InitializeComponent.
        /// </summary>
        public frmSearch(
            string browseName,
            ref System.Windows.Forms.TextBox textbox,
            string itemname,
            clsListOfBrowses _LOB)
        {
            R_ReportControl.License = clsHelper.ReportControl();
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            d_Dockingpane.License = clsHelper.DockingpaneLicense();
            p_PropertyGrid.License = clsHelper.PropertyGrid();

            p_PropertyGrid.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);

            d_Dockingpane.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);

            R_ReportControl.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);

            C_CommandBar.ResourceImages.LoadFromFile(
                SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll,
                SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();
            
            // "L" marks the TextBox mode; PopulatePropertyGrid checks it and then leaves
            // ActualTextBoxName untouched.
            belmevelReportControl1.controlType = "L";
            belmevelReportControl1.textBox = textbox;
            LOB = _LOB;
        }
        
        /// <summary>
        /// Global settings objects for the four control families, created at field initialization
        /// so the constructors can license them and load theme images before any control exists.
        /// </summary>
        private CommandBarsGlobalSettings C_CommandBar = new CommandBarsGlobalSettingsClass();
        private ReportControlGlobalSettings R_ReportControl = new ReportControlGlobalSettingsClass();
        private DockingPaneGlobalSettings d_Dockingpane = new DockingPaneGlobalSettingsClass();
        private PropertyGridGlobalSettings p_PropertyGrid = new PropertyGridGlobalSettingsClass();

        //Constants
        private const int Add_Condition_Clicked = 855;
        /// <summary>
        /// Ids given to in-place buttons and grid items; PropertyGridDetails_InplaceButtonDown and
        /// PropertyGridDetails_ValueChanged switch on them, so each must stay distinct from the
        /// others and from 813, the id of the column item.
        /// </summary>
        private const int ClearStatement_Clicked = 856;
        private const int PG_Previous_Statements = 857;
        private const int PG_Delete_Saved_Filter = 858;

        //Command Controls
        private CommandBarControl CommandBtnSave;

        //Property Items
        private PropertyGridItem FilterSetupCategory;
        /// <summary>
        /// Grid items are kept as fields because the event handlers read and change them after
        /// PopulatePropertyGrid creates them; they stay null until Load has run.
        /// </summary>
        private PropertyGridItem PgiPreviousSearches;
        private PropertyGridItem PgiVariableNames;
        private PropertyGridItem PgiComparisonOperator;
        private PropertyGridItem PgiVariableValue;
        private PropertyGridItem PgiVariableValueDate;
        private PropertyGridItem PgiModifier;
        private PropertyGridItem PgiAddCondition;
        private PropertyGridItem StatementCategory;
        private PropertyGridItem PgiStatement;
        private PropertyGridItem PgiSaveFilter;

        
        //List of SearchStatements
        private List<string> ListOfStatements = new List<string>();

        //XmlDocument to store data drom BO call.
        private XmlDocument DataDoc
        { get; set; }

        //List of Browses to access current node
        clsListOfBrowses LOB = new clsListOfBrowses();
        /// <summary>
        /// paneA hosts the criteria grid (pane id 1) and paneD the results (pane id 2);
        /// BuildDockingPane looks panes up by these ids when a saved layout is restored.
        /// </summary>
        private Pane paneD;
        private Pane paneA;

        #region FormEvents
        /// <summary>
        /// Load runs the setup in a fixed order: the toolbar first, then the grid and report
        /// columns, then the docking panes that re-parent the grid, then sizing below the toolbar,
        /// and finally the saved window placement. Any exception stops the remaining steps and is
        /// shown as a warning, but the themes are still applied.
        /// </summary>
        private void frmSearch_Load(object sender, EventArgs e)
        {
            try
            {
                // Creates the toolbar and the save button and sets the first grid options;
                // PopulatePropertyGrid depends on ImageManager icons being in place already.
                TranslateForm();
                // Builds every grid item and the report control's columns; GenerateWhereXml,
                // InsertAddCondition and the event handlers all depend on the fields set here.
                PopulatePropertyGrid();
                // Must follow PopulatePropertyGrid, because it moves PropertyGridDetails into
                // PropPanel and hands that panel to a pane.
                BuildDockingPane();
                mainPanel.Controls.Add(DockingPaneManager);
                // Needs the toolbar from TranslateForm to exist, since the panel is placed below
                // the command bar's height.
                SetReportControlBounds();
                // Runs after the bounds are set; mainPanel is anchored on all four sides, so a
                // restored size stretches it along with the form.
                SetRunFormLocation();
                // A browse named "eccrevhistory", compared case-insensitively, switches the report
                // control into its ECC mode with the two fixed text box names below. A null
                // BrowseName throws here and ends up in the warning box.
                if (LOB.BrowseName.ToLower() == "eccrevhistory")
                {
                    belmevelReportControl1.IsEccItem = true;
                    belmevelReportControl1.EccRevName = "txtRevision1";
                    belmevelReportControl1.EccRelName = "txtRelease1";
                }
                // Gives the report control a reference back to this dialog.
                belmevelReportControl1._frmSearch = this;
                // Matches the "BROWSE" tag the designer puts on the outer control, this time on
                // the inner report window.
                belmevelReportControl1.wndReportControl.Tag = "BROWSE";
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error on Form Load", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // In finally so the visual themes apply even when an earlier step failed; this
                // also overrides the Office 2007 grid theme set in TranslateForm.
                this.SetUIThemes();
            }
        }

        /// <summary>
        /// UpdateFormPreference must run first: it makes sure the SearchForm node exists, and
        /// SaveSearchValues appends to that node when this browse has no saved entry yet. Both only
        /// change the in-memory preference document.
        /// </summary>
        private void frmSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                UpdateFormPreference();
                SaveSearchValues();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Releases the hosted controls once the form has closed; LOB and the statement list are
        /// dropped only here, after FormClosing has already used them to save the previous
        /// searches.
        /// </summary>
        private void frmSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                LOB = null;
                ListOfStatements = null;
                PropertyGridDetails.Dispose();
                belmevelReportControl1.wndReportControl.Dispose();
                CommandBars.Dispose();
                CommandBtnSave = null;
                ImageManager.Dispose();
                paneA = null;
                paneD = null;
                mainPanel.Dispose();
                PropPanel.Dispose();
                DockingPaneManager.Dispose();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the shared visual themes to the docking panes, the grid and the command bars
        /// from SRSCodeJockThemescs.
        /// </summary>
        private void SetUIThemes()
        {
            DockingPaneManager.VisualTheme = SRSCodeJockThemescs.GetDockingPaneTheme;
            PropertyGridDetails.VisualTheme = SRSCodeJockThemescs.GetPropertyGridTheme;
            CommandBars.VisualTheme = SRSCodeJockThemescs.GetCommandBarsTheme;
            // The same column style is also set in SetupReportControl, so it holds whichever of
            // the two runs last.
            belmevelReportControl1.wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpColumnResource;
        }
        /// <summary>
        /// Sets the window title and builds a single fixed toolbar that holds the search button.
        /// </summary>
        private void TranslateForm( )
        {
            try
            {
                // The title is the translated LOB.Description.
                this.Text = clsHelper.getTranslation(LOB.Description, false);
                //Set up toolbar commands
                CommandBars.ActiveMenuBar.Visible = false;
                // The bar cannot be closed, customised or expanded, and it stretches across the
                // top when docked.
                CommandBar ccb = CommandBars.Add("FilterSetupStandard", XTPBarPosition.xtpBarTop);
                ccb.ShowExpandButton = false;
                ccb.Closeable = false;
                ccb.Customizable = false;
                ccb.DefaultButtonStyle = XTPButtonStyle.xtpButtonIconAndCaption;
                CommandBars.Icons = ImageManager.Icons;
                ccb.EnableDocking(XTPToolBarFlags.xtpFlagStretched);
                // Command id 13 is the value CommandBars_Execute matches to run PerformSearch;
                // changing one requires changing the other.
                CommandBtnSave = AddButton(
                    ccb.Controls,
                    XTPControlType.xtpControlButton,
                    13,
                    clsHelper.getTranslation("Start Search", false), false,
                    clsHelper.getTranslation("Apply and save the current filter settings", false));
                // Icon 2 is taken from ImageManager.Icons, which were just attached to the command
                // bars.
                CommandBtnSave.IconId = 2;

                // Temporary theme only; SetUIThemes replaces it when Load finishes.
                PropertyGridDetails.VisualTheme = XTPPropertyGridVisualTheme.xtpGridThemeOffice2007;
                PropertyGridDetails.AllowEdit = true;
                PropertyGridDetails.VariableItemsHeight = false;
                PropertyGridDetails.ShowInplaceButtonsAlways = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Builds the three grid categories (previous searches, search criteria, statement) and,
        /// while reading the column definitions, creates the report control's columns. Items are
        /// created in display order, so moving an AddChildItem call moves that row in the grid.
        /// </summary>
        private void PopulatePropertyGrid()
        {
            try
            {
                // When the dialog was opened by name, the name is normalised: its first three
                // characters are replaced by "txt", any trailing array index is dropped and "1" is
                // appended. Example: "btnCustomer[2]" becomes "txtCustomer[2]", then
                // "txtCustomer", then "txtCustomer1". A name shorter than three characters makes
                // Substring throw, and that exception is rethrown.
                if (belmevelReportControl1.controlType != "L")
                {
                    belmevelReportControl1.ActualTextBoxName =
                        "txt" + belmevelReportControl1.ActualTextBoxName.Substring(3);
                    //if it has an array reference, remove it.
                    if (belmevelReportControl1.ActualTextBoxName.Contains("["))
                    {
                        belmevelReportControl1.ActualTextBoxName = belmevelReportControl1.ActualTextBoxName.Substring(0, belmevelReportControl1.ActualTextBoxName.LastIndexOf("["));
                    }

                    belmevelReportControl1.ActualTextBoxName = belmevelReportControl1.ActualTextBoxName + "1";
                }

                // Icons are shared with the command bars through ImageManager; the in-place
                // buttons below pick icons by index from this list.
                PropertyGridDetails.Icons = (XtremePropertyGrid.ImageManagerIcons)ImageManager.Icons;
                PropertyGridDetails.VariableItemsHeight = true;
                //Add Previous Searches Item
                PropertyGridItem pgiPS = PropertyGridDetails.AddCategory(clsHelper.getTranslation("Previous searches", false));
                pgiPS.Expanded = true;
                // An enum item whose choices are the saved statements; the edit and combo flags
                // allow both typing and picking from the list.
                this.PgiPreviousSearches = pgiPS.AddChildItem(PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Previous search", false), string.Empty);
                this.PgiPreviousSearches.Id = PG_Previous_Statements;
                this.PgiPreviousSearches.Flags = (PropertyItemFlags.xtpFlagHasEdit | PropertyItemFlags.xtpFlagHasComboButton);
                // Must run after PgiPreviousSearches exists, because it adds the saved statements
                // as its constraints.
                this.FillPreviousSearches();
                // Its button id routes to UpdatePreviousSearches, which deletes the statement
                // currently shown.
                PropertyGridInplaceButton pgipbDeleteSave = this.PgiPreviousSearches.AddInplaceButton(PG_Delete_Saved_Filter);
                pgipbDeleteSave.IconIndex = 1;
                pgipbDeleteSave.Tooltip = clsHelper.getTranslation("Clear previous searches", false);
                FilterSetupCategory = PropertyGridDetails.AddCategory(clsHelper.getTranslation("Search criteria", false));
                FilterSetupCategory.Expanded = true;

                //SubItems
                PgiVariableNames = FilterSetupCategory.AddChildItem(PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Column", false), "");
                // Id 813 is what PropertyGridDetails_ValueChanged matches to switch between the
                // text and date value items when the column changes.
                PgiVariableNames.Id = 813;
                //Build Report Control
                XmlDocument xd = new XmlDocument();
                // Requests column rows for the browse table; the response must parse as XML, or
                // LoadXml throws and the whole setup is abandoned.
                xd.LoadXml(GetTableColumns(LOB.BrowseName));
                XmlNodeList xnl = xd.SelectNodes("//Row");
                //Clear RPT Control
                ClearRPTControl();
                //Getting Columns Names from File and creating Property Grid
                StreamReader sr = new StreamReader(LOB.FileName);
                string Line = null;
                int intColumn = 0;
                string[] line;
                // Each qualifying line adds one grid choice and one report column with the same
                // index, so the grid choice value and the report column index stay aligned.
                while (!sr.EndOfStream)
                {
                    Line = sr.ReadLine();
                    // Lines whose first non-space character is an apostrophe are treated as
                    // commented out and skipped.
                    if (!Line.TrimStart().StartsWith("'"))
                    {
                        if (Line.Contains("<Column Name="))
                        {
                            try
                            {
                                // The line is split on single quotes, so the values sit at odd
                                // indices. Example: "<Column Name='CustNo' T='Customer'
                                // V='false'/>" gives 7 pieces: [1] "CustNo" is the grid choice and
                                // column Tag, [3] "Customer" is the title, [5] "false" is the
                                // visibility. With only two quoted values there are 5 pieces and
                                // visibility defaults to "true". Fewer pieces throw and are
                                // swallowed, so that line adds nothing and intColumn does not
                                // advance.
                                line = Line.Split(new char[] { '\'' });
                                PgiVariableNames.Constraints.Add(line[1], intColumn);
                                if (line.Length > 5)
                                {
                                    BuildReportControlColumns(intColumn, line[3], line[5], line[1]);
                                }
                                else { BuildReportControlColumns(intColumn, line[3], "true", line[1]); }
                                // Incremented only after both the constraint and the column were
                                // added, so indices stay contiguous across skipped lines.
                                intColumn++;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                sr.Close();
                sr.Dispose();
                // Runs after all columns exist, since it configures column 0 and repopulates the
                // control.
                SetupReportControl();
                xd = null;
                // The constraint values 0 to 6 are the comp values InsertAddCondition switches on
                // to choose a format; the order here must match that switch.
                PgiComparisonOperator = FilterSetupCategory.AddChildItem(PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Operator", false), "");
                PgiComparisonOperator.Constraints.Add(clsHelper.getTranslation("equal to", false), 0);
                PgiComparisonOperator.Constraints.Add(clsHelper.getTranslation("is not equal to", false), 1);
                PgiComparisonOperator.Constraints.Add(clsHelper.getTranslation("is greater than", false), 2);
                PgiComparisonOperator.Constraints.Add(clsHelper.getTranslation("is greater than or equal to", false), 3);
                PgiComparisonOperator.Constraints.Add(clsHelper.getTranslation("is less than", false), 4);
                PgiComparisonOperator.Constraints.Add(clsHelper.getTranslation("is less than or equal to", false), 5);
                PgiComparisonOperator.Constraints.Add(clsHelper.getTranslation("contains", false), 6);
                // Two value items share one caption: a text item and a date item.
                // MakeItemDatePicker shows exactly one of them depending on the selected column,
                // and InsertAddCondition reads whichever is visible.
                PgiVariableValue = FilterSetupCategory.AddChildItem(PropertyItemType.PropertyItemString, clsHelper.getTranslation("Variable Value", false), "");
                PgiVariableValueDate = FilterSetupCategory.AddChildItem(PropertyItemType.PropertyItemDate, clsHelper.getTranslation("Variable Value", false), DateTime.Now);
                PgiVariableValueDate.Hidden = true;
                PgiVariableValueDate.Flags = (PropertyItemFlags.xtpFlagHasEdit | PropertyItemFlags.xtpFlagHasExpandButton);
                // Index 1 of the date item's in-place buttons gets icon 3 and stays visible even
                // when the item is not focused.
                PgiVariableValueDate.InplaceButtons[1].IconIndex = 3;
                PgiVariableValueDate.InplaceButtons[1].ShowAlways = true;
                PgiModifier = FilterSetupCategory.AddChildItem(PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Modifier", false), "");
                PgiModifier.Constraints.Add(clsHelper.getTranslation("And", false), 0);
                PgiModifier.Constraints.Add(clsHelper.getTranslation("Or", false), 1);
                // A caption-less row that only carries the "Add expression" button; its id routes
                // to InsertAddCondition.
                PgiAddCondition = FilterSetupCategory.AddChildItem(PropertyItemType.PropertyItemString, "", "");
                PropertyGridInplaceButton pgibtnAdd = PgiAddCondition.AddInplaceButton(Add_Condition_Clicked);
                pgibtnAdd.Alignment = 0;
                pgibtnAdd.Caption = clsHelper.getTranslation("Add expression", false);
                pgibtnAdd.Tooltip = clsHelper.getTranslation("Add expression to search statement", false);
                
                //To Save search statement in property Grid.
                StatementCategory = PropertyGridDetails.AddCategory(clsHelper.getTranslation("Search statement", false));
                StatementCategory.Expanded = true;
                
                // Multiline with a vertical scrollbar and four visible lines, so long statements
                // stay editable.
                PgiStatement = StatementCategory.AddChildItem(PropertyItemType.PropertyItemString, clsHelper.getTranslation("Statement", false), "");
                PgiStatement.MultiLinesCount = 4;
                PgiStatement.EditStyle = PropertyItemEditStyle.xtpEditStyleMultiline | PropertyItemEditStyle.xtpEditStyleVScroll;
                PgiStatement.Value = "";
                // The clear button's id routes to the handler that empties the statement.
                PropertyGridInplaceButton pgibtnClear = PgiStatement.InplaceButtons.Add(ClearStatement_Clicked);
                pgibtnClear.TabStop = false;
                pgibtnClear.IconIndex = 1;
                pgibtnClear.Tooltip = clsHelper.getTranslation("Clear search statement", false);
                // Keeps the previous-searches buttons out of the tab order, just like the clear
                // button.
                foreach (PropertyGridInplaceButton pgb in this.PgiPreviousSearches.InplaceButtons)
                {
                    pgb.TabStop = false;
                }

                
                // A checkbox-style boolean; PerformSearch casts its Value to bool and, when true,
                // adds the current statement to the previous searches.
                PgiSaveFilter = StatementCategory.AddChildItem(PropertyItemType.PropertyItemBool, clsHelper.getTranslation("Save this search", false), false);
                ((PropertyGridItemBool)PgiSaveFilter).CheckBoxStyle = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Loads the previous searches saved for this browse into the grid item and into
        /// ListOfStatements, giving them choice values starting at 1. Any exception is swallowed,
        /// so a damaged preference entry leaves the list partly or entirely empty without an error.
        /// </summary>
        private void FillPreviousSearches()
        {
            try
            {
                string holder = null;
                // The storage key is the file name without its folder or its last four characters.
                // Example: "C:\\Browses\\Customers.xml" becomes "Customers.xml" and then
                // "Customers"; SaveSearchValues derives the same key.
                string storageName = LOB.FileName.Substring(LOB.FileName.LastIndexOf("\\") + 1);
                storageName = storageName.Substring(0, storageName.Length - 4);
                int Index = 1;
                // The parent node is checked first; when it is absent the dialog starts with no
                // previous searches.
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/PreviousSearches") != null)
                {
                    XmlNodeList Nodes = clsHelper.xmlPreference.SelectNodes("//OperatorPreferences/SearchForm/PreviousSearches/" + storageName + "/Item");
                    foreach (XmlNode Node in Nodes)
                    {
                        // The CDATA markers are stripped because SaveSearchValues can store them
                        // as literal text through InnerText, which InnerText then returns
                        // verbatim.
                        holder = Node.InnerText.Replace("<![CDATA[", "");
                        holder = holder.Replace("]]>", "");
                        // Each statement goes into both collections; UpdatePreviousSearches later
                        // rebuilds the grid choices from ListOfStatements.
                        PgiPreviousSearches.Constraints.Add(holder, Index);
                        ListOfStatements.Add(holder);
                        Index++;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Sets up the two panes either from a saved docking layout or with the default layout. In
        /// both paths the grid is moved into PropPanel and the panels are attached to the panes by
        /// window handle.
        /// </summary>
        private void BuildDockingPane()
        {
            try
            {
                // A saved layout exists only after UpdateFormPreference has written one during an
                // earlier close.
                if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/SearchForm/DockingPane") != null)
                {
                    // Saved state is stored with literal CDATA markers inside InnerText, so they
                    // are removed before the string goes back to LoadStateFromString.
                    string strDockPane = clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/SearchForm/DockingPane").InnerText;
                    strDockPane = strDockPane.Replace("<![CDATA[", "");
                    strDockPane = strDockPane.Replace("]]>", "");
                    DockingPaneManager.LoadStateFromString(strDockPane);
                    // Panes 1 and 2 must exist in the saved layout; the ids match those given by
                    // CreatePane in the default branch.
                    paneA = DockingPaneManager.FindPane(1);
                    PropPanel.Controls.Add(PropertyGridDetails);
                    PropertyGridDetails.Dock = DockStyle.Fill;
                    // The panel's handle is converted to a 32-bit value for the pane to host;
                    // PropPanel must have a handle by this point.
                    paneA.Handle = PropPanel.Handle.ToInt32();
                    paneA.Title = clsHelper.getTranslation("Search Criteria", false);
                    paneD = DockingPaneManager.FindPane(2);
                    paneD.Handle = ListViewPanel.Handle.ToInt32();
                    paneD.Title = clsHelper.getTranslation("Search Results", false);
                    DockingPaneManager.Options.LunaColors = true;
                    // Uses LunaColors and hides the client area, so the two panes fill the docking
                    // area.
                    DockingPaneManager.Options.HideClient = true;
                    strDockPane = null;
                }
                else
                {
                    // Default layout: a 430 by 300 criteria pane docked on the left, locked so it
                    // cannot be docked elsewhere, hidden, floated or closed.
                    paneA = DockingPaneManager.CreatePane(1, 430, 300, DockingDirection.DockLeftOf, null);
                    paneA.Title = clsHelper.getTranslation("Search Criteria", false);
                    paneA.Options = (PaneOptions.PaneNoDockable | PaneOptions.PaneNoHideable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCloseable);
                    paneA.Maximized = false;
                    PropPanel.Controls.Add(PropertyGridDetails);
                    paneA.Handle = PropPanel.Handle.ToInt32();
                    PropertyGridDetails.Dock = DockStyle.Fill;

                    // Results pane docked below the criteria pane with the same size and the same
                    // locks.
                    paneD = DockingPaneManager.CreatePane(2, 430, 300, DockingDirection.DockBottomOf, paneA);
                    paneD.Title = clsHelper.getTranslation("Search Results", false);
                    paneD.Handle = ListViewPanel.Handle.ToInt32();
                    paneD.Options = (PaneOptions.PaneNoDockable | PaneOptions.PaneNoHideable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCloseable);
                    paneD.Maximized = false;
                    DockingPaneManager.Options.LunaColors = true;
                    DockingPaneManager.Options.HideClient = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Adds one report column at the given index, with a translated title and the column name
        /// as Tag; PerformSearch uses the Tag both as the query column and as the element name read
        /// from each result row.
        /// </summary>
        private void BuildReportControlColumns(
            int ColumnIndex,
            string ColumnTitle,
            string BlColumnVisible,
            string Tag)
        {
            try
            {
                bool Result = true;
                // Every column starts 100 wide; the last argument is passed as false.
                belmevelReportControl1.wndReportControl.Columns.Add(ColumnIndex,clsHelper.getTranslation(ColumnTitle, false), 100, false);
                belmevelReportControl1.wndReportControl.Columns.Column[ColumnIndex].Tag = Tag;
                belmevelReportControl1.wndReportControl.Columns.Column[ColumnIndex].AllowRemove = true;
                belmevelReportControl1.wndReportControl.Columns.Column[ColumnIndex].Sortable = true;
                belmevelReportControl1.wndReportControl.Columns.Column[ColumnIndex].AllowDrag = true;
                belmevelReportControl1.wndReportControl.Columns.Column[ColumnIndex].Resizable = true;
                belmevelReportControl1.wndReportControl.AllowColumnResize = true;
                // The visibility text is applied only when it parses as a boolean
                // (case-insensitive "true" or "false"); any other text leaves the column's default
                // visibility.
                if (bool.TryParse(BlColumnVisible, out Result))
                { belmevelReportControl1.wndReportControl.Columns.Column[ColumnIndex].Visible = Result; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Removes all records and columns so the columns can be rebuilt from the definitions with
        /// indices starting at 0.
        /// </summary>
        private void ClearRPTControl()
        {
            belmevelReportControl1.wndReportControl.Records.DeleteAll();
            belmevelReportControl1.wndReportControl.Columns.DeleteAll();
        }


        /// <summary>
        /// Column 0 is frozen and fixed in place: it cannot be removed or dragged, but it can be
        /// resized. Populate and Redraw refresh the control after the column changes.
        /// </summary>
        private void SetupReportControl()
        {
            
            // One frozen column, namely the first column read from the definitions.
            belmevelReportControl1.wndReportControl.FreezeColumnsCount = 1;
            belmevelReportControl1.wndReportControl.Columns.Column[0].AllowRemove = false;
            belmevelReportControl1.wndReportControl.Columns.Column[0].AllowDrag = false;
            belmevelReportControl1.wndReportControl.Columns.Column[0].Resizable = true;
            belmevelReportControl1.wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpColumnResource;
            belmevelReportControl1.wndReportControl.FocusSubItems = false;
            belmevelReportControl1.wndReportControl.AllowColumnResize = true;
            this.belmevelReportControl1.wndReportControl.Populate();
            this.belmevelReportControl1.wndReportControl.Redraw();
        }


        /// <summary>
        /// Fits mainPanel to the command bars' client area minus the toolbar height. Example: a
        /// client rect of (0, 0, 513, 625) with a bar height of 24 gives bounds (0, 24, 513, 601).
        /// </summary>
        private void SetReportControlBounds()
        {
            try
            {
                int Left, Right, Top, Bottom;
                CommandBars.GetClientRect(out Left, out Top, out Right, out Bottom);
                this.mainPanel.SetBounds(Left, Top + CommandBars.Height, Right - Left, Bottom - (Top + CommandBars.Height));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Adds a control of the given type and id to a command bar collection and sets its group
        /// separator and tooltip. The id is what the Execute event reports back.
        /// </summary>
        public static CommandBarControl
            AddButton(
            CommandBarControls Controls,
            XTPControlType ControlType,
            int Id,
            String Caption,
            bool BeginGroup,
            String ToolTip)
        {
            try
            {
                CommandBarControl Control;
                Control = Controls.Add(ControlType, Id, Caption, -1, false);
                Control.BeginGroup = BeginGroup;
                Control.TooltipText = ToolTip;
                return Control;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the form's Location and Size as attributes of SearchForm and stores the docking
        /// layout in its DockingPane child, replacing anything saved before.
        /// </summary>
        private void UpdateFormPreference()
        {
            try
            {
                XmlNode Node = null;

                // The new node is appended to the document root, so the lookup on the next line
                // finds it only when that root is OperatorPreferences.
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm") == null)
                {
                    Node = clsHelper.xmlPreference.CreateElement("SearchForm");
                    clsHelper.xmlPreference.DocumentElement.AppendChild(Node);
                }

                Node = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm");
                // All attributes are removed first, so only Location and Size remain after this
                // save.
                Node.Attributes.RemoveAll();

                // Point.ToString gives text like "{X=100,Y=50}" and Size.ToString text like
                // "{Width=513, Height=625}"; SetRunFormLocation reads them back through
                // clsHelper.getLocation and getSize.
                XmlAttribute FrmLocation = clsHelper.xmlPreference.CreateAttribute("Location");
                FrmLocation.Value = Location.ToString();
                Node.Attributes.Append(FrmLocation);
                FrmLocation = null;

                XmlAttribute FrmSize = clsHelper.xmlPreference.CreateAttribute("Size");
                FrmSize.Value = Size.ToString();
                Node.Attributes.Append(FrmSize);
                FrmSize = null;

                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/DockingPane") != null)
                {
                    // The layout string is wrapped in CDATA markers but assigned as InnerText, so
                    // the markers are stored as escaped text; BuildDockingPane strips them again
                    // when loading.
                    clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/DockingPane").InnerText = "<![CDATA[" + DockingPaneManager.SaveStateToString() + "]]>";
                }
                else
                {
                    XmlNode NodeDockPane = clsHelper.xmlPreference.CreateElement("DockingPane");
                    NodeDockPane.InnerText = "<![CDATA[" + DockingPaneManager.SaveStateToString() + "]]>";
                    Node.AppendChild(NodeDockPane);
                    NodeDockPane = null;
                }
                Node = null;
                
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Saves the previous-search choices under PreviousSearches/&lt;storage key&gt;. An
        /// existing entry has its contents replaced; a missing one is created. It relies on
        /// UpdateFormPreference having already created SearchForm.
        /// </summary>
        private void SaveSearchValues()
        {
            try
            {
                XmlNode nodeSearch = null;
                // Same storage key as FillPreviousSearches, e.g. "Customers" for
                // "...\\Customers.xml".
                string storageName = LOB.FileName.Substring(LOB.FileName.LastIndexOf("\\") + 1);
                storageName = storageName.Substring(0, storageName.Length - 4);
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/PreviousSearches/" + storageName) != null)
                {
                    string holder = "";
                    // Reads Constraints[1] through Constraints[Count], so it relies on the
                    // constraint indexer starting at 1.
                    for (int i = 1; i < PgiPreviousSearches.Constraints.Count + 1; i++)
                    {
                        // Built as XML text, so InnerXml produces real CDATA sections here, unlike
                        // the new-entry branch below.
                        holder += "<Item><![CDATA[" + PgiPreviousSearches.Constraints[i].Caption + "]]></Item>";
                    }

                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/PreviousSearches/" + storageName) != null)
                    {
                        clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/PreviousSearches/" + storageName).InnerXml = holder;
                    }

                }
                else
                {
                    // Reuses the PreviousSearches node if one exists; otherwise a new one is made
                    // and attached to SearchForm further down.
                    XmlNode nodePreviousSearches = null;
                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/PreviousSearches") != null)
                    {
                        nodePreviousSearches = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/PreviousSearches");
                    }
                    else
                    {
                        nodePreviousSearches = clsHelper.xmlPreference.CreateElement("PreviousSearches");
                    }

                    // One child per browse, named by the storage key, so the key must be a valid
                    // XML element name or CreateElement throws.
                    XmlNode SubNode = clsHelper.xmlPreference.CreateElement(storageName);
                    nodePreviousSearches.AppendChild(SubNode);

                    PgiPreviousSearches.Selected = true;
                    XmlNode subNodeItem = null;

                    // Each saved statement becomes one Item; because InnerText is used, the CDATA
                    // markers are stored as literal text and FillPreviousSearches strips them on
                    // the next load.
                    for (int i = 1; i < PgiPreviousSearches.Constraints.Count + 1; i++)
                    {
                        subNodeItem = clsHelper.xmlPreference.CreateElement("Item");
                        subNodeItem.InnerText = "<![CDATA[" + PgiPreviousSearches.Constraints[i].Caption + "]]>";
                        SubNode.AppendChild(subNodeItem);
                    }

                    // When PreviousSearches already existed, AppendChild moves it to the end of
                    // SearchForm instead of duplicating it.
                    nodeSearch = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm");
                    nodeSearch.AppendChild(nodePreviousSearches);
                    SubNode = null;
                    subNodeItem = null;
                    nodePreviousSearches = null;

                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }


        /// <summary>
        /// Restores the saved window position and size from the SearchForm attributes; it returns
        /// without changes when nothing has been saved yet, and each attribute is applied only when
        /// present.
        /// </summary>
        private void SetRunFormLocation()
        {
            try
            {
                XmlNode Node = null;
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm") != null)
                {
                    Node = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm");
                }
                else { return; }

                if (Node != null)
                {

                    if (Node.Attributes.GetNamedItem("Location") != null)
                    {
                        // The text parsed here is produced by Point.ToString in
                        // UpdateFormPreference.
                        this.Location = clsHelper.getLocation(Node.Attributes.GetNamedItem("Location").Value);
                    }
                    if (Node.Attributes.GetNamedItem("Size") != null)
                    {
                        this.Size = clsHelper.getSize(Node.Attributes.GetNamedItem("Size").Value);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Runs a search: it optionally remembers the statement, builds the query XML from the
        /// report columns and the parsed statement, calls the query service and reloads the report
        /// rows. Any failure is shown in an error box, which can leave the report partly filled.
        /// </summary>
        private void PerformSearch()
        {
            try
            {
                // Value is cast directly to bool; PgiSaveFilter was created as a boolean item,
                // which is what makes this cast valid.
                if ((bool)PgiSaveFilter.Value)
                {
                    this.PgiStatement.Selected = true;
                    // A duplicate statement is not added twice; the choice value given is the
                    // current constraint count.
                    if (!ListOfStatements.Contains(PgiStatement.MaskedText))
                    {
                        this.PgiPreviousSearches.Constraints.Add(PgiStatement.MaskedText, this.PgiPreviousSearches.Constraints.Count);
                        ListOfStatements.Add(PgiStatement.MaskedText);
                    }
                }
                // The request has a fixed envelope with credentials from clsHelper; only the table
                // name, the column list and the Where block vary between searches.
                StringBuilder sbSearchXML = new StringBuilder();
                //Make XML Query.
                sbSearchXML.Append("<Report>");
                sbSearchXML.Append("<FunctionInformation>");
                sbSearchXML.Append("<FunctionMethod>Query</FunctionMethod>");
                sbSearchXML.Append("<FunctionObject>COMFND</FunctionObject>");
                sbSearchXML.Append("</FunctionInformation>");
                sbSearchXML.Append("<FunctionCredentials>");
                sbSearchXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbSearchXML.Append("<Password/>");
                sbSearchXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbSearchXML.Append("<CompanyPassword/>");
                sbSearchXML.Append("<LanguageCode/>");
                sbSearchXML.Append("<LogLevel/>");
                sbSearchXML.Append("<ServiceAccount/>");
                sbSearchXML.Append("<ExtendedData>");
                sbSearchXML.Append("<Logon><reporting>Y</reporting></Logon>");
                sbSearchXML.Append("</ExtendedData>");
                sbSearchXML.Append("</FunctionCredentials>");
                sbSearchXML.Append("<FunctionRequest><Printer/><Schema/>");
                sbSearchXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbSearchXML.Append("<ReportName>Customer Query</ReportName>");
                sbSearchXML.Append("<ReportExtractType/>");
                sbSearchXML.Append("</FunctionRequest>");
                sbSearchXML.Append("<FunctionData>");
                sbSearchXML.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbSearchXML.Append("<FunctionXMLIn>");
                // At most 99999 rows are requested from the browse table.
                sbSearchXML.Append("<Query><TableName>" + LOB.BrowseName + "</TableName><ReturnRows>99999</ReturnRows><Columns>");
                // One Column element per report column in index order, using the Tag set from the
                // definitions, so the result columns match the report columns.
                for (int i = 0; i < belmevelReportControl1.wndReportControl.Columns.Count; i++)
                {
                    sbSearchXML.Append("<Column>" + belmevelReportControl1.wndReportControl.Columns.Column[i].Tag.ToString() + "</Column>");
                }
                sbSearchXML.Append("</Columns><Where>");
                // An empty statement makes GenerateWhereXml return null, which Append ignores,
                // leaving an empty Where block.
                sbSearchXML.Append(GenerateWhereXml());
                sbSearchXML.Append("</Where></Query>");

                sbSearchXML.Append("</FunctionXMLIn></FunctionData></Report>");
                // DataDoc is created once and reloaded on every search.
                if (DataDoc == null) { DataDoc = new XmlDocument(); }
                DataDoc.LoadXml(clsHelper.callBOQuery(sbSearchXML.ToString()));
                sbSearchXML = null;

                // Old records are removed before the new rows are added, so a failed parse below
                // leaves the earlier results shown.
                belmevelReportControl1.wndReportControl.Records.DeleteAll();
                XtremeReportControl.ReportRecord Mrow = null;
                // Every Row element anywhere in the response becomes one record.
                XmlNodeList RowNodes = DataDoc.SelectNodes("//Row");
                foreach (XmlNode RowNode in RowNodes)
                {
                    Mrow = belmevelReportControl1.wndReportControl.Records.Add();
                    for (int i = 0; i < belmevelReportControl1.wndReportControl.Columns.Count; i++)
                    {
                        // Each column's Tag names the child element read from the row; a row that
                        // lacks that element makes SelectSingleNode return null, and the resulting
                        // exception stops the load at that row.
                        Mrow.AddItem(RowNode.SelectSingleNode(belmevelReportControl1.wndReportControl.Columns.Column[i].Tag.ToString()).InnerText);
                    }
                }
                // Populate shows the new records.
                belmevelReportControl1.wndReportControl.Populate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on Search", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses the statement text built by InsertAddCondition into Expression elements. Example:
        /// "Name = 'Smith' AND Age &gt; '30'" first takes "Name", "=" and "Smith" and emits a full
        /// Expression; "AND" then opens a new Expression containing &lt;AndOr&gt;AND&lt;/AndOr&gt;;
        /// the last part "Age &gt; '30'" closes that same Expression with Column Age, Condition GT
        /// and Value 30. The statement must follow the pattern column, operator, quoted value,
        /// separated by single spaces, or Substring throws and the error reaches PerformSearch.
        /// </summary>
        private string GenerateWhereXml()
        {
            try
            {
                string SearchStatement = null;
                PgiStatement.Selected = true;
                // The text is read after selecting the statement item.
                string TempSearchStatement = PgiStatement.MaskedText;

                // Each pass consumes one condition and, when present, the AND or OR keyword after
                // it.
                while (TempSearchStatement.Length > 0)
                {
                    //Determine variable reference.
                    string pgiItem = TempSearchStatement.Substring(0, TempSearchStatement.IndexOf(" "));
                    // Column and operator are cut at the first space, so neither may contain
                    // spaces.
                    TempSearchStatement = TempSearchStatement.Remove(0, TempSearchStatement.IndexOf(" ") + 1);
                    string compare = TempSearchStatement.Substring(0, TempSearchStatement.IndexOf(" "));
                    TempSearchStatement = TempSearchStatement.Remove(0, TempSearchStatement.IndexOf(" ") + 1);

                    // A two-word operator such as "NOT LIKE" is rebuilt from two tokens before it
                    // is mapped.
                    if (compare.ToUpper() == "NOT")
                    {
                        compare = compare + " " + TempSearchStatement.Substring(0, TempSearchStatement.IndexOf(" "));
                        TempSearchStatement = TempSearchStatement.Remove(0, TempSearchStatement.IndexOf(" ") + 1);
                    }
                    string value = string.Empty;
                    string JoinCriteria = string.Empty;
                    // No AND or OR left means this is the last condition; the rest of the text,
                    // minus its first and last character, is the value, so a final value may
                    // contain spaces.
                    if (!TempSearchStatement.Contains(" AND ") && !TempSearchStatement.Contains(" OR "))
                    {
                        // Example: "'Smith'" becomes "Smith"; this assumes the value is wrapped in
                        // single quotes.
                        value = TempSearchStatement.Substring(1, TempSearchStatement.Length - 2);
                        value = System.Security.SecurityElement.Escape(value);
                        // The first condition opens and closes its own Expression; a later final
                        // condition omits the opening tag because the preceding AndOr already
                        // opened one.
                        if (SearchStatement==null)
                        {
                            SearchStatement +=
                                    string.Format(
                                        "<Expression><OpenBracket>(</OpenBracket><Column>{0}</Column><Condition>{1}</Condition><Value>{2}</Value><CloseBracket>)</CloseBracket></Expression>",
                                        pgiItem,
                                        GetOperation(compare),
                                        value);
                        }
                        else
                        {
                            SearchStatement +=
                                (string.Format(
                                    "<OpenBracket>(</OpenBracket><Column>{0}</Column><Condition>{1}</Condition><Value>{2}</Value><CloseBracket>)</CloseBracket></Expression>",
                                    pgiItem,
                                    GetOperation(compare),
                                    value));
                        }
                        
                            // Clearing the text ends the loop after the last condition.
                            TempSearchStatement = string.Empty;
                        
                    }
                    else
                    {

                        // A quoted value runs to the next apostrophe, so "'New York' OR ..."
                        // yields "New York".
                        if (TempSearchStatement.StartsWith("'"))
                        {
                            value = TempSearchStatement.Substring(0, TempSearchStatement.IndexOf("'", 1) + 1);
                            value = value.Substring(1, value.Length - 2);
                            TempSearchStatement = TempSearchStatement.Remove(0, TempSearchStatement.IndexOf("'", 1) + 1);
                        }
                        else
                        {
                            // An unquoted value runs to the next space, and its first and last
                            // characters are dropped in the same way.
                            value = TempSearchStatement.Substring(0, TempSearchStatement.IndexOf(" "));
                            value = value.Substring(1, value.Length - 2);
                            TempSearchStatement = TempSearchStatement.Remove(0, TempSearchStatement.IndexOf(" ") + 1);
                        }
                        // Escape turns XML special characters into entities, e.g. "A&B" becomes
                        // "A&amp;B", so the value cannot break the query XML.
                        value = System.Security.SecurityElement.Escape(value);
                        // Trimming here puts the join keyword at position 0, which the IndexOf
                        // calls below depend on.
                        TempSearchStatement = TempSearchStatement.TrimStart();
                        if (SearchStatement != null)
                        {
                            // If the previous step did not leave an open Expression, this
                            // condition opens its own.
                            if (!SearchStatement.EndsWith("</AndOr>"))
                            {
                                SearchStatement +=
                                    string.Format(
                                        "<Expression><OpenBracket>(</OpenBracket><Column>{0}</Column><Condition>{1}</Condition><Value>{2}</Value><CloseBracket>)</CloseBracket></Expression>",
                                        pgiItem,
                                        GetOperation(compare),
                                        value);
                            }
                            else
                            {
                                SearchStatement += 
                                    (string.Format(
                                        "<OpenBracket>(</OpenBracket><Column>{0}</Column><Condition>{1}</Condition><Value>{2}</Value><CloseBracket>)</CloseBracket></Expression>",
                                        pgiItem,
                                        GetOperation(compare),
                                        value));
                            }
                        }
                        else
                        {
                            SearchStatement +=
                                    string.Format(
                                        "<Expression><OpenBracket>(</OpenBracket><Column>{0}</Column><Condition>{1}</Condition><Value>{2}</Value><CloseBracket>)</CloseBracket></Expression>",
                                        pgiItem,
                                        GetOperation(compare),
                                        value);
                        }
                        //do and/or expression.
                        JoinCriteria = TempSearchStatement.Substring(0, TempSearchStatement.IndexOf(" ", 1));
                        // The keyword runs up to the first space after position 0, e.g. "AND" from
                        // "AND Age > '30'", and opens the Expression that the next condition
                        // closes.
                        if (!string.IsNullOrEmpty(JoinCriteria))
                        {
                            SearchStatement += string.Format("<Expression><AndOr>{0}</AndOr>", JoinCriteria);
                        }

                        // The text was already trimmed, so the index taken from the untrimmed
                        // variable still lines up with the trimmed copy.
                        TempSearchStatement = TempSearchStatement.TrimStart().Remove(0, TempSearchStatement.IndexOf(" ", 1) + 1);
                    }
                }

                // Null when the statement was empty.
                return SearchStatement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps statement operators to query condition codes; any text not listed, such as "LIKE"
        /// or "NOT LIKE", is returned unchanged and passed to the query as is.
        /// </summary>
        private string GetOperation(string OperationText)
        {
            try
            {
                switch (OperationText)
                {
                    case "=":
                        OperationText = "EQ";
                        break;
                    case "!=":
                        OperationText = "NE";
                        break;
                    case ">":
                        OperationText = "GT";
                        break;
                    case ">=":
                        OperationText = "GE";
                        break;
                    case "<":
                        OperationText = "LT";
                        break;
                    case "<=":
                        OperationText = "LE";
                        break;
                    case "contains":
                        OperationText = "LIKE";
                        break;
                }

                return OperationText;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Appends one condition to the statement from the column, operator, value and modifier
        /// items. Example: with "Name = 'Smith'" already present, modifier Or, column City,
        /// operator 6 and value Lon, it appends " OR City LIKE '*Lon*'".
        /// </summary>
        private void InsertAddCondition()
        {
            try
            {
                this.PgiVariableValue.Selected = true;
                // With the text value item visible and empty, editing starts on it and nothing is
                // added.
                if (this.PgiVariableValueDate.Hidden &&
                    string.IsNullOrEmpty(PgiVariableValue.MaskedText))
                {
                    PgiVariableValue.StartEdit();
                    return;
                }
                string SearchStatement =string.Empty;
                string BooleanOperators = string.Empty;

                // A join keyword is added only when a statement already exists; an unset modifier
                // counts as AND.
                if (!string.IsNullOrEmpty(PgiStatement.Value as string))
                {
                    if (!(PgiModifier.Value is int) || (int)PgiModifier.Value == 0)
                    {
                        BooleanOperators = " AND ";
                    }
                    else { BooleanOperators = " OR "; }
                }
                int Num = 0;
                int comp = 0;
                // An unset operator falls back to 0, the equal-to format.
                if (PgiComparisonOperator.Value is int)
                    comp = (int)PgiComparisonOperator.Value;
                int.TryParse(PgiVariableValue.Value as string, out Num);
                string format = "=";
                // The value is always wrapped in single quotes, the form GenerateWhereXml expects
                // when it parses the statement.
                switch (comp)
                {
                    case 0:
                        format = "{0}{1} = '{2}'";
                        break;
                    case 1:
                        format = "{0}{1} != '{2}'";
                        break;
                    case 2:
                        format = "{0}{1} > '{2}'";
                        break;
                    case 3:
                        format = "{0}{1} >= '{2}'";
                        break;
                    case 4:
                        format = "{0}{1} < '{2}'";
                        break;
                    case 5:
                        format = "{0}{1} <= '{2}'";
                        break;
                    // Choice 6 wraps the value in asterisks, e.g. Lon becomes '*Lon*', and
                    // GenerateWhereXml passes LIKE through unchanged.
                    case 6:
                        format = "{0}{1} LIKE '*{2}*'";
                        break;
                    case 7:
                        format = "{0}{1} LIKE '%{2}'";
                        break;
                    case 8:
                        format = "{0}{1} LIKE '%{2}%'";
                        break;
                    case 9:
                        format = "{0}{1} NOT LIKE '%{2}%'";
                        break;
                }

                // This checks whether any columns were loaded from the definitions, not whether
                // one has been picked.
                if (this.PgiVariableNames.Constraints.Count == 0)
                {
                    MessageBox.Show(clsHelper.getTranslation("You must select a variable to filter by.", false),
                                    clsHelper.getTranslation("Cannot add expression.", false),
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // The date item's value is written as a short date in the current culture.
                    if(this.PgiVariableValueDate.Hidden == true)
                        SearchStatement = string.Format(format, BooleanOperators, this.PgiVariableNames.MaskedText, this.PgiVariableValue.Value);
                    else
                        SearchStatement = string.Format(format, BooleanOperators, this.PgiVariableNames.MaskedText, Convert.ToDateTime(this.PgiVariableValueDate.Value).ToShortDateString());
                    // The new text is concatenated to the existing Value, so the statement grows
                    // left to right in the order conditions were added.
                    this.PgiStatement.Value = this.PgiStatement.Value + SearchStatement;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Removes the statement currently shown in the previous-searches item and rebuilds its
        /// choices from ListOfStatements, with values 0 to Count-1, and then selects value 0.
        /// </summary>
        private void UpdatePreviousSearches()
        {
            try
            {
                // Only the first exact match is removed; if nothing matches, the list is unchanged
                // and the choices are simply rebuilt.
                ListOfStatements.Remove(PgiPreviousSearches.MaskedText);
                this.PgiPreviousSearches.Constraints.Clear();
                for (int j = 0; j < ListOfStatements.Count; j++)
                {
                    PgiPreviousSearches.Constraints.Add(ListOfStatements[j], j);
                    PgiPreviousSearches.MaskedText = ListOfStatements[j];
                }

                this.PgiPreviousSearches.Selected = true;
                PgiPreviousSearches.Value = 0;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Makes the text value item read-only and keeps its in-place button at index 1 always
        /// visible; subtracting the edit flag removes it only when the flag is set.
        /// </summary>
        private void MakePGItemDateItem()
        {
            try
            {
                PgiVariableValue.ReadOnly = true;
                PgiVariableValue.InplaceButtons[1].ShowAlways = true;
                PgiVariableValue.Flags -= PropertyItemFlags.xtpFlagHasEdit;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Switches between the text and date value items by column name: a name containing "date"
        /// in any case, such as "OrderDate", shows the date picker.
        /// </summary>
        private void MakeItemDatePicker()
        {
            try
            {
                if (PgiVariableNames.MaskedText.ToLower().Contains("date"))
                {
                    PgiVariableValueDate.Hidden = false;
                    PgiVariableValue.Hidden = true;
                }
                else
                {
                    PgiVariableValue.Hidden = false;
                    PgiVariableValueDate.Hidden = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a query for up to 1000 DdsColumns rows, returning ColumnName and KeyFlag where
        /// TableName equals the given name, and returns the raw response text from
        /// clsHelper.callBOQuery.
        /// </summary>
        private string GetTableColumns(string TableName)
        {
            try
            {
                StringBuilder sbTableColumns = new StringBuilder();
                //Make XML Query.
                sbTableColumns.Append("<Report>");
                sbTableColumns.Append("<FunctionInformation>");
                sbTableColumns.Append("<FunctionMethod>Query</FunctionMethod>");
                sbTableColumns.Append("<FunctionObject>COMFND</FunctionObject>");
                sbTableColumns.Append("</FunctionInformation>");
                sbTableColumns.Append("<FunctionCredentials>");
                sbTableColumns.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbTableColumns.Append("<Password/>");
                sbTableColumns.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbTableColumns.Append("<CompanyPassword/>");
                sbTableColumns.Append("<LanguageCode/>");
                sbTableColumns.Append("<LogLevel/>");
                sbTableColumns.Append("<ServiceAccount/>");
                sbTableColumns.Append("<ExtendedData>");
                sbTableColumns.Append("<Logon><reporting>Y</reporting></Logon>");
                sbTableColumns.Append("</ExtendedData>");
                sbTableColumns.Append("</FunctionCredentials>");
                sbTableColumns.Append("<FunctionRequest><Printer/><Schema/>");
                sbTableColumns.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbTableColumns.Append("<ReportName>Customer Query</ReportName>");
                sbTableColumns.Append("<ReportExtractType/>");
                sbTableColumns.Append("</FunctionRequest>");
                sbTableColumns.Append("<FunctionData>");
                sbTableColumns.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbTableColumns.Append("<FunctionXMLIn>");
                sbTableColumns.Append("<Query><TableName>DdsColumns</TableName><ReturnRows>1000</ReturnRows>");
                sbTableColumns.Append("<Columns><Column>ColumnName</Column><Column>KeyFlag</Column></Columns><Where>");
                sbTableColumns.Append("<Expression><OpenBracket>(</OpenBracket><Column>TableName</Column>");
                // The table name is placed directly into the Value element.
                sbTableColumns.Append("<Condition>EQ</Condition><Value>" + TableName + "</Value><CloseBracket>)</CloseBracket>");
                sbTableColumns.Append("</Expression>");
                sbTableColumns.Append("</Where></Query>");
                sbTableColumns.Append("</FunctionXMLIn></FunctionData></Report>");
                String ObjQry = clsHelper.callBOQuery(sbTableColumns.ToString());

                sbTableColumns = null;

                return ObjQry;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Command 13 is the search button created in TranslateForm; other ids are ignored.
        /// </summary>
        private void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (((CommandBarControl)e.control).Id)
            {
                case 13:
                    PerformSearch();
                    break;
            }
        }
        
        /// <summary>
        /// Routes the in-place button ids assigned in PopulatePropertyGrid to their actions.
        /// </summary>
        private void PropertyGridDetails_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            try
            {
                switch (((PropertyGridInplaceButton)e.button).Id)
                {
                    // Clearing only empties the statement; the saved previous searches are
                    // unchanged.
                    case ClearStatement_Clicked:
                        this.PgiStatement.Value = "";
                        break;
                    case Add_Condition_Clicked:
                        this.InsertAddCondition();
                        break;
                    case PG_Delete_Saved_Filter:
                        this.UpdatePreviousSearches();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reacts to value changes: a new column choice may swap in the date picker, and a picked
        /// previous search replaces the statement.
        /// </summary>
        private void PropertyGridDetails_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                switch (((PropertyGridItem)e.item).Id)
                {
                    case 813:
                        MakeItemDatePicker();
                        break;
                    case PG_Previous_Statements:
                        // Overwrites any statement in progress with the chosen saved text.
                        PgiStatement.Value = PgiPreviousSearches.MaskedText;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Escape inside the grid closes the dialog, which runs the same save steps in FormClosing
        /// as any other close.
        /// </summary>
        private void PropertyGridDetails_KeyDownEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEvent e)
        {
            if (e.keyCode == (int)Keys.Escape)
            {
                Close();
            }
        }

        #endregion
    }
}
