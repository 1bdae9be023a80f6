/*
 * Runs a dialog that gathers the settings for a new report in a property grid and passes them on
 * through static fields on clsModule. On load it builds a toolbar and the grid, then fills the
 * grid: module choices from the main form's menu XML, GL report codes from a server query and,
 * when licensed, workflow names from a SQL stored procedure. Choosing a "Report based on" option
 * changes which rows are visible and editable, and every row is found by a fixed item Id. Save
 * validates the name against the server and the main form's menu tree, writes clsModule fields,
 * sets schema file paths and closes; Cancel clears those fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using System.Data.SqlClient;
using SRS_Reporting_Services_Server.CodeJock;
using SRS_Reporting_Services_Server.Browses;
using SRS_Reporting_Services_Server.Help;

namespace SRS_Reporting_Services_Server.NewReport
{
    /// <summary>
    /// The outcome is not returned but left in clsModule's static New* fields. OnClickOK sets
    /// NewAdd to true after a successful Save, and btnCancel_Click resets every one of those fields
    /// to null or false.
    /// </summary>
    public class frmNewReport : System.Windows.Forms.Form
    {

        /// <summary>
        /// Set only in BuildPropertyGrid, when workflow database settings exist. Together with the
        /// license flag it decides whether option 3, Workflow report, is offered.
        /// </summary>
        private bool HasWFData { get; set; }

        /// <summary>
        /// Global settings for the property grid control. Both constructors set its license and
        /// load theme images into it before InitializeComponent creates the controls.
        /// </summary>
        public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid = new XtremePropertyGrid.PropertyGridGlobalSettingsClass();
        /// <summary>
        /// Global settings for the command bars control, given the same license and theme setup as
        /// the property grid settings above.
        /// </summary>
        public XtremeCommandBars.CommandBarsGlobalSettings c_ShortCut = new XtremeCommandBars.CommandBarsGlobalSettingsClass();
        /// <summary>
        /// Main form handed to the second constructor; fillModule, ValidateReportName and OnClickOK
        /// read its menu XML and menu tree. The parameterless constructor leaves it null.
        /// </summary>
        private frmMain FrmMain;
        /// <summary>
        /// Report name with a trailing lower-case ".rpt" removed, set by ValidateReportName.
        /// </summary>
        private string MyReport;
        /// <summary>
        /// Report descriptions filled by FillComboGLReportCode, stored at the same position as the
        /// matching choice value of the Report code row (14), so that row's value indexes this
        /// list.
        /// </summary>
        private ArrayList myArrayList;
        /// <summary>
        /// Last grid item reported by SelectionChanged; the key handler opens a browse for it.
        /// </summary>
        private XtremePropertyGrid.PropertyGridItem PGSelectedItem;
        /// <summary>
        /// Scratch reference reused while building grid rows and while reading values in OnClickOK.
        /// </summary>
        private XtremePropertyGrid.PropertyGridItem PGWorkingItem;
        /// <summary>
        /// Module Id attribute values in menu order, parallel to the choice values of the Module
        /// row (18): value n maps to ModuleList[n].
        /// </summary>
        private ArrayList ModuleList = new ArrayList();
        /// <summary>
        /// Last report name typed while the basis is not GL report writer.
        /// EnableDisablePropertyItems writes it back into row 15 each time the basis changes.
        /// </summary>
        public string StoreReportName = string.Empty;
        /// <summary>
        /// Reused for each toolbar button while it is configured; after BuildCommandBars it refers
        /// to the Close button.
        /// </summary>
        private XtremeCommandBars.CommandBarButton cmdRecordInCMS;
        /// <summary>
        /// Top toolbar that holds the Save and Close buttons.
        /// </summary>
        private XtremeCommandBars.CommandBar SimultorToolBar;
        /// <summary>
        /// Category holding the WF Tables picker (row 22) as its first child and one row per added
        /// table after it. It is created only when clsHelper.IsSWSLicensed is true.
        /// </summary>
        private XtremePropertyGrid.PropertyGridItem WFTblCategory;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private AxXtremePropertyGrid.AxPropertyGrid wndPropertyGrid;
        private AxXtremeCommandBars.AxImageManager axImageManager1;
        private AxXtremeCommandBars.AxCommandBars CommandBars;
        private System.Windows.Forms.ImageList ilMain;

        #region Form - Life Cycle
        /// <summary>
        /// Sets licenses and theme images before InitializeComponent, but leaves FrmMain unset.
        /// </summary>
        public frmNewReport()
        {
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            c_ShortCut.License = clsHelper.CaptionBarLicense();
            p_PropertyGrid.ResourceImages.LoadFromFile( SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_ShortCut.ResourceImages.LoadFromFile( SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, and also keeps the main form whose menu XML
        /// and tree later fill and check the module choice.
        /// </summary>
        public frmNewReport(ref frmMain fFrmMain)
        {
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            c_ShortCut.License = clsHelper.CaptionBarLicense();
            p_PropertyGrid.ResourceImages.LoadFromFile( SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_ShortCut.ResourceImages.LoadFromFile( SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();
            FrmMain = fFrmMain;
        }

        private void frmNewReport_Load(object sender, System.EventArgs e)
        {
            try
            {
                BuildCommandBars();
                // The grid must exist before the calls that follow. translateFormItems fills row
                // 18, SetupFormSecurtiy locks it and FillComboGLReportCode fills row 14, and all
                // of them find rows through FindItem.
                BuildPropertyGrid();
                translateFormItems();
                SetupFormSecurtiy();
                FillComboGLReportCode();
                // Runs last, so the grid is laid out under the toolbar built at the start.
                SetReportControlBounds();
            }
            catch (Exception ex)
            {
                // A failure in any step above skips the steps after it but leaves the form open.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Themes are applied even when loading failed.
                SetUIThemes();
            }
        }

        private void SetUIThemes()
        {
            this.wndPropertyGrid.VisualTheme = SRSCodeJockThemescs.GetPropertyGridTheme;
            this.CommandBars.VisualTheme = SRSCodeJockThemescs.GetCommandBarsTheme;

        }

        #endregion

        #region SRS Events

        /// <summary>
        /// Resets the new-report fields on clsModule so no pending report remains, then closes. The
        /// designer makes this button the form's CancelButton, so pressing Escape runs this handler
        /// too.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                clsModule.NewReportType = null;
                clsModule.NewReportName = null;
                clsModule.NewBOName = null;
                clsModule.NewPath = null;
                clsModule.NewXml = null;
                clsModule.NewXsd = null;
                clsModule.NewAdd = false;
                clsModule.NewId = null;
                clsModule.NewIdParent = null;
                clsModule.NewReportCode = null;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void frmNewReport_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so the form sees key releases before its controls do. F1 opens
                // a help window at the tutorials topic without blocking this form.
                if (e.KeyCode == System.Windows.Forms.Keys.F1)
                {
                    System.Windows.Forms.Form Help;
                    Help = new frmHelp("_srsovr.htm#_srsovr_tutorials");
                    Help.ShowInTaskbar = true;
                    Help.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on System Information", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Form - Methods

        /// <summary>
        /// Translates the caption and loads module choices into row 18, which BuildPropertyGrid
        /// must already have created.
        /// </summary>
        private void translateFormItems()
        {
            try
            {
                ///TRANSLATE FORM
                Text = clsHelper.getTranslation("New SRS Report", false);
                fillModule();
            }
            catch (Exception Ex)
            {
                // Rethrown so that frmNewReport_Load shows the message.
                throw Ex;
            }
        }
        /// <summary>
        /// Hides the built-in menu bar and adds one stretched top toolbar with Save (control id 1)
        /// and Close (control id 2). axCommandBars1_Execute dispatches on those ids, so the two
        /// places must stay in step.
        /// </summary>
        private void BuildCommandBars()
        {
            /*
             * Simltor Toolbar
             */
            try
            {
                CommandBars.ActiveMenuBar.Visible = false;
                CommandBars.ActiveMenuBar.Closeable = false;
                CommandBars.ActiveMenuBar.ShowGripper = true;
                CommandBars.ActiveMenuBar.ShowExpandButton = false;
                // The toolbar shares the image manager's icons, so IconId 2 on Save is looked up
                // there.
                CommandBars.Icons = axImageManager1.Icons;
                SimultorToolBar = CommandBars.Add("SaveForToolbar", XtremeCommandBars.XTPBarPosition.xtpBarTop);
                SimultorToolBar.EnableDocking(XtremeCommandBars.XTPToolBarFlags.xtpFlagStretched);
                SimultorToolBar.DefaultButtonStyle = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                SimultorToolBar.Visible = true;

                cmdRecordInCMS = (XtremeCommandBars.CommandBarButton)SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 1, clsHelper.getTranslation("&Save", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                cmdRecordInCMS.IconId = 2;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Save", true);


                cmdRecordInCMS = (XtremeCommandBars.CommandBarButton)SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 2, clsHelper.getTranslation("&Close", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonCaption;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Close", true);


                CommandBars.Refresh();

            }
            catch (Exception Ex)
            {
                // Errors here are shown and then swallowed, so loading goes on to
                // BuildPropertyGrid even without a toolbar.
                MessageBox.Show(Ex.Message, "Error on Build ToolBar", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// Creates every row under one expanded category and gives each row a fixed Id, which the
        /// rest of the form uses with FindItem. The ids are: 13 basis, 14 report code, 15 name, 16
        /// business object, 17 XML out, 21 workflow report type, 19 workflow name, 18 module and 22
        /// table picker. Rows 21 and 19 and the table category are created only when
        /// clsHelper.IsSWSLicensed is true.
        /// </summary>
        private void BuildPropertyGrid()
        {
            try
            {
                // Only ever set to true here; otherwise it keeps its default of false.
                if (clsHelper.SWSDBConnSettings != null)
                {
                    HasWFData = true;
                }

                wndPropertyGrid.Icons = (XtremePropertyGrid.ImageManagerIcons)axImageManager1.Icons;
                XtremePropertyGrid.PropertyGridItem PGCategory;
                XtremePropertyGrid.PropertyGridItemOption optionItem;
                XtremePropertyGrid.PropertyGridItem newItem;

                PGCategory = wndPropertyGrid.AddCategory(clsHelper.getTranslation(this.Text, false));
                PGCategory.Expanded = true;

                // Choice values 0 to 3 are what OnClickOK, ValidateReportName and
                // EnableDisablePropertyItems switch on. The row is created with a null value.
                optionItem = (XtremePropertyGrid.PropertyGridItemOption)PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemOption, clsHelper.getTranslation("Report based on:", false), null);
                optionItem.Id = 13;
                optionItem.Constraints.Add(clsHelper.getTranslation("Business object", false), 0);
                optionItem.Constraints.Add(clsHelper.getTranslation("Crystal driver", false), 1);
                optionItem.Constraints.Add(clsHelper.getTranslation("GL report writer", false), 2);
                // Workflow report needs both the license and workflow database settings.
                if (clsHelper.IsSWSLicensed && this.HasWFData)
                {
                    optionItem.Constraints.Add(clsHelper.getTranslation("Workflow report", false), 3);
                }

                // Report code starts read-only. Only the GL basis makes it editable, and its value
                // indexes myArrayList.
                newItem = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Report code:", false), "");
                newItem.Id = 14;
                newItem.InplaceButtons[1].ShowAlways = true;
                newItem.ReadOnly = true;

                // The name row takes focus for typing as soon as the form opens.
                newItem = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, clsHelper.getTranslation("Report name:", false), "");
                newItem.Id = 15;
                newItem.Selected = true;
                newItem.StartEdit();

                // The business object row has a hyperlink-style in-place button. Pressing it, or
                // key code 120 while the row is selected, opens the BO browse through
                // BrowseBOPropItem.
                newItem = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, clsHelper.getTranslation("Business object:", false), "");
                newItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit | XtremePropertyGrid.PropertyItemFlags.ItemHasExpandButton;
                newItem.Id = 16;
                newItem.InplaceButtons[1].ShowAlways = true;
                newItem.InplaceButtons[1].IconIndex = 1;
                newItem.InplaceButtons[1].TabStop = false;
                newItem.InplaceButtons[1].Hyperlink = true;

                // The XML out row works the same way with the SO browse, which receives the
                // business object text through clsHelper.sTempVariable.
                newItem = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, clsHelper.getTranslation("XML out to use:", false), "");
                newItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit | XtremePropertyGrid.PropertyItemFlags.ItemHasExpandButton;
                newItem.Id = 17;
                newItem.InplaceButtons[1].ShowAlways = true;
                newItem.InplaceButtons[1].IconIndex = 1;
                newItem.InplaceButtons[1].TabStop = false;
                newItem.InplaceButtons[1].Hyperlink = true;

                if (clsHelper.IsSWSLicensed)
                {
                    //Workflow report types
                    PGWorkingItem = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Workflow report type:", false), "");
                    // Hidden until basis 3 is chosen. Choice values are positions in
                    // clsHelper.WFReportTypeList, and value 2 switches the form to the table list
                    // instead of a workflow name.
                    PGWorkingItem.Id = 21;
                    PGWorkingItem.InplaceButtons[1].ShowAlways = true;
                    PGWorkingItem.InplaceButtons[1].TabStop = false;
                    wndPropertyGrid.VariableItemsHeight = true;
                    PGWorkingItem.Hidden = true;
                    for (int i = 0; i < clsHelper.WFReportTypeList.Count; i++)
                    {
                        PGWorkingItem.Constraints.Add(clsHelper.WFReportTypeList[i], i);
                    }

                    //wf name
                    PGWorkingItem = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Workflow name:", false), "");
                    // Workflow names come from the database. A failure there is swallowed so the
                    // rest of the grid still builds, keeping whatever names were added before the
                    // error.
                    PGWorkingItem.Id = 19;
                    PGWorkingItem.InplaceButtons[1].ShowAlways = true;
                    PGWorkingItem.InplaceButtons[1].TabStop = false;
                    wndPropertyGrid.VariableItemsHeight = true;
                    PGWorkingItem.Hidden = true;
                    try
                    {
                        PopulateSWSComboItem(PGWorkingItem);
                    }
                    catch (Exception)
                    {

                    }
                }

                // Module row, filled later by fillModule; its value is an index into ModuleList.
                PGWorkingItem = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Module to add to:", false), "");
                PGWorkingItem.Id = 18;
                PGWorkingItem.InplaceButtons[1].ShowAlways = true;
                newItem.InplaceButtons[1].TabStop = false;
                wndPropertyGrid.VariableItemsHeight = true;
                if (clsHelper.IsSWSLicensed)
                {
                    // The table category starts hidden and is shown only for workflow report type
                    // 2.
                    WFTblCategory = PGCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemCategory, clsHelper.getTranslation("Workflow Table", false), "");
                    WFTblCategory.Expanded = true;
                    WFTblCategory.Hidden = true;

                    //table name
                    PGWorkingItem = WFTblCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("WF Tables:", false), "");
                    // Table picker whose choices are clsHelper.WFReportTables by position.
                    // AddReportTable copies its text into a new row below it.
                    PGWorkingItem.Id = 22;
                    PGWorkingItem.InplaceButtons[1].ShowAlways = true;
                    PGWorkingItem.InplaceButtons[1].TabStop = false;

                    //add button
                    XtremePropertyGrid.PropertyGridInplaceButton Button = PGWorkingItem.InplaceButtons.Add(2);
                    Button.Tooltip = clsHelper.getTranslation("Add", false);
                    PGWorkingItem.InplaceButtons[2].ShowAlways = true;
                    PGWorkingItem.InplaceButtons[2].IconIndex = 3;
                    PGWorkingItem.InplaceButtons[2].TabStop = false;
                    PGWorkingItem.InplaceButtons[2].Id = 18;

                    //Remove All button
                    Button = PGWorkingItem.InplaceButtons.Add(3);
                    Button.Tooltip = clsHelper.getTranslation("Remove all", false);
                    PGWorkingItem.InplaceButtons[3].ShowAlways = true;
                    PGWorkingItem.InplaceButtons[3].IconIndex = 5;
                    PGWorkingItem.InplaceButtons[3].TabStop = false;
                    PGWorkingItem.InplaceButtons[3].Id = 19;


                    wndPropertyGrid.VariableItemsHeight = true;

                    PGWorkingItem.Hidden = false;
                    for (int i = 0; i < clsHelper.WFReportTables.Length; i++)
                    {
                        PGWorkingItem.Constraints.Add(clsHelper.WFReportTables[i], i);
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Removes whichever grid item is selected. It is reached through the Delete button (Id 60)
        /// on a table row.
        /// </summary>
        private void DeleteItem()
        {
            try
            {
                wndPropertyGrid.Selected.Remove();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        private void RemoveAll()
        {
            try
            {
                // Removes table rows from the last one down to index 2, so the picker at index 1
                // stays. Walking downward keeps the remaining indexes valid while rows are
                // removed.
                for (int i = WFTblCategory.Childs.Count; i > 1; i--)
                {
                    WFTblCategory.Childs[i].Remove();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Adds the picker's current text as a new table row with a Delete button, unless the text
        /// is empty or already listed.
        /// </summary>
        private void AddReportTable()
        {
            try
            {
                bool ShowItem = true;
                //check item doesnt already exist
                wndPropertyGrid.FindItem(22).Selected = true;
                // Compares every added row, from Count down to 2, with the picker text. A match
                // only clears ShowItem, so the loop still finishes.
                for (int i = WFTblCategory.Childs.Count; i > 1; i--)
                {
                    if (WFTblCategory.Childs[i].MaskedText == wndPropertyGrid.FindItem(22).MaskedText)
                    {
                        ShowItem = false; ;
                    }
                }
                if (ShowItem && !string.IsNullOrEmpty(wndPropertyGrid.FindItem(22).MaskedText))
                {
                    XtremePropertyGrid.PropertyGridItem WorkingItem = WFTblCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Table name", false), wndPropertyGrid.FindItem(22).MaskedText);
                    // Id is the category's child count after the add, so the first table row gets
                    // 2, the next one 3, and so on.
                    WorkingItem.Id = WFTblCategory.Childs.Count;
                    // The row's only choice is its own text, so it cannot be switched to a
                    // different table.
                    WorkingItem.Constraints.Add(wndPropertyGrid.FindItem(22).MaskedText, 0);
                    WorkingItem.Flags -= XtremePropertyGrid.PropertyItemFlags.ItemHasEdit | XtremePropertyGrid.PropertyItemFlags.ItemHasComboButton;

                    // Button Id 60 reaches DeleteItem through the in-place button handler.
                    WorkingItem.AddInplaceButton(60);
                    WorkingItem.InplaceButtons[1].ShowAlways = true;
                    WorkingItem.InplaceButtons[1].IconIndex = 6;
                    WorkingItem.InplaceButtons[1].TabStop = false;
                    WorkingItem.InplaceButtons[1].Id = 60;
                    WorkingItem.InplaceButtons[1].Hyperlink = true;
                    WorkingItem.InplaceButtons[1].Tooltip = clsHelper.getTranslation("Delete", false);

                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Runs the GetTrackingMasters stored procedure on the workflow database and adds each
        /// non-empty first-column value as a choice. Does nothing when no workflow connection
        /// settings exist.
        /// </summary>
        private void PopulateSWSComboItem(XtremePropertyGrid.PropertyGridItem ComboItem)
        {
            try
            {

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("IN ", "PopulateSWSComboItem");
                }
                if (clsHelper.SWSDBConnSettings != null)
                {
                    SqlConnection SWSConnection = null;
                    SqlDataReader SWSDataReader = null;

                    //Get Connection
                    SWSConnection = new SqlConnection(clsHelper.SWSDBConnSettings.ConnectionString);
                    SWSConnection.Open();
                    SqlCommand SWSCommand = new SqlCommand("GetTrackingMasters", SWSConnection);
                    SWSCommand.CommandType = CommandType.StoredProcedure;
                    if (clsHelper.printDebug)
                    {
                        clsDebug.WriteDebug("Opened SQL ", "Connection Start: command.ExecuteReader()");
                    }


                    SWSDataReader = SWSCommand.ExecuteReader();

                    //Load data to combo
                    while (SWSDataReader.Read())
                    {
                        if (!string.IsNullOrEmpty(SWSDataReader.GetValue(0).ToString()))
                        {
                            // Every choice gets value 0, so the row's Value cannot tell names
                            // apart. For that reason OnClickOK reads MaskedText to get the chosen
                            // name.
                            ComboItem.Constraints.Add(SWSDataReader.GetValue(0).ToString(), 0);
                        }
                    }

                    //Close all constructs
                    SWSConnection.Close();
                    SWSConnection.Dispose();
                    SWSConnection = null;
                    SWSCommand.Dispose();
                    SWSCommand = null;
                    SWSDataReader.Close();
                    SWSDataReader.Dispose();
                    SWSDataReader = null;
                }
            }
            catch (Exception Ex)
            {
                // Logs the full exception when debug output is on, then rethrows to
                // BuildPropertyGrid, which ignores it.
                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Exception", Ex.ToString());
                }
                throw Ex;
            }

        }

        private void SetReportControlBounds()
        {
            try
            {
                //Resize the form
                int formLeft;
                int formWidth;
                int formTop;
                int formHeight;

                this.CommandBars.GetClientRect(out formLeft, out formTop, out formWidth, out formHeight);

                // Places the grid below the toolbar inside the command bars' client area. If the
                // call returns 0, 0, 437 and 266 and the toolbar is 26 high, the grid is placed at
                // x 0, y 26 with width 437 and height 240.
                this.wndPropertyGrid.SetBounds(formLeft, formTop +
                                               this.CommandBars.Height, formWidth - formLeft, formHeight -
                                                (formTop + this.CommandBars.Height));
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        private void fillModule()
        {
            try
            {
                //Get Menu's module
                XmlNodeList ModuleNList = FrmMain.xmlMenu.SelectNodes("//Module");
                XtremePropertyGrid.PropertyGridItem PGItem = wndPropertyGrid.FindItem(18);
                int x = 0;
                foreach (XmlNode ModuleNode in ModuleNList)
                {
                    // The choice value is the element's position x, and its Id attribute goes into
                    // ModuleList at that same position, so for the third module value 2 maps to
                    // ModuleList[2]. A Module without a Description or Id attribute makes
                    // GetNamedItem return null, and the load fails.
                    PGItem.Constraints.Add(clsHelper.getTranslation(ModuleNode.Attributes.GetNamedItem("Description").Value, false), x);
                    ModuleList.Add(ModuleNode.Attributes.GetNamedItem("Id").Value);
                    x++;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Save handler. It validates, copies the form into clsModule fields, finds the parent of
        /// the target module in the menu tree, sets schema paths and closes. On invalid input it
        /// puts the cursor back in the name and clears the name and type.
        /// </summary>
        private void OnClickOK()
        {
            /*
             * 1)Validate if fields are blank
             * 2)Validate if report exist and there is no menu item with this name menu
             * 3)if is ok, build the new menu
             * 4)Get XSD and XML file to temp dir.
             * 5)Update Menu
             */
            try
            {
                //Validate Fields
                if (ValidateReportName())
                {
                    PGWorkingItem = wndPropertyGrid.FindItem(15);
                    // The name is taken as typed, including any ".rpt"; only MyReport has that
                    // suffix removed.
                    clsModule.NewReportName = PGWorkingItem.Value.ToString();

                    PGWorkingItem = wndPropertyGrid.FindItem(13);
                    switch (Convert.ToInt32(PGWorkingItem.Value))
                    {
                        // Business object basis gets type "S". The XML and XSD paths are filled
                        // later by GetXSDXMLPath.
                        case 0:
                            clsModule.NewReportType = "S";
                            clsModule.NewBOName = wndPropertyGrid.FindItem(16).Value.ToString();
                            break;

                        // Crystal driver basis needs no business object or schema files, so those
                        // fields are cleared.
                        case 1:
                            clsModule.NewReportType = "3";
                            clsModule.NewBOName = null;
                            clsModule.NewXml = null;
                            clsModule.NewXsd = null;
                            break;

                        // GL report writer stores the displayed code text as NewReportCode, not
                        // the code's index.
                        case 2:
                            clsModule.NewReportType = "G";
                            clsModule.NewBOName = wndPropertyGrid.FindItem(16).Value.ToString();
                            clsModule.NewReportCode = wndPropertyGrid.FindItem(14).MaskedText;
                            break;

                        // Workflow basis: NewXsd and WFName both take the displayed workflow name,
                        // because every name choice has value 0. WFReportType is the chosen type's
                        // position, and WFTables is filled only for type 2.
                        case 3:
                            clsModule.NewReportType = "W";
                            clsModule.NewBOName = null;
                            clsModule.NewXml = null;
                            wndPropertyGrid.FindItem(19).Selected = true;
                            clsModule.NewXsd = wndPropertyGrid.FindItem(19).MaskedText.ToString();
                            clsModule.WFName = wndPropertyGrid.FindItem(19).MaskedText.ToString();
                            wndPropertyGrid.FindItem(21).Selected = true;
                            clsModule.WFReportType = Convert.ToInt32(wndPropertyGrid.FindItem(21).Value.ToString());
                            clsModule.WFTables = GetWFTables();
                            break;
                    }

                    clsModule.NewAdd = true;
                    // Module choice n maps to ModuleList[n], the Id of the nth Module element.
                    clsModule.NewId = ModuleList[Convert.ToInt32(wndPropertyGrid.FindItem(18).Value)].ToString();

                    // When the target module is not a direct child of the first root node, the
                    // loops search one level deeper for a node named with its id and record that
                    // node's parent name. The outer loop stops once NewIdParent holds a value.
                    TreeNode rtnNode = FrmMain.trvMenu.Nodes[0];
                    if (rtnNode.Nodes[clsModule.NewId] == null)
                    {
                        foreach (TreeNode n in rtnNode.Nodes)
                        {
                            if (clsModule.NewIdParent != null)
                            {
                                break;
                            }
                            foreach (TreeNode subNode in n.Nodes)
                            {
                                if (subNode.Name == clsModule.NewId)
                                {
                                    clsModule.NewIdParent = n.Name;
                                    break;
                                }
                            }
                        }
                    }

                    // Runs after the clsModule fields are set. If it fails it clears
                    // NewReportName, and the exception reaches the catch below, so the form stays
                    // open.
                    GetXSDXMLPath();

                    Close();
                }
                else
                {
                    // Failed validation keeps the form open and returns editing to the name row.
                    // ValidateReportName has already shown its message.
                    wndPropertyGrid.FindItem(15).Selected = true;
                    wndPropertyGrid.FindItem(15).StartEdit();
                    clsModule.NewReportName = null;
                    clsModule.NewReportType = null;
                }
            }
            catch (Exception Ex)
            {
                // Any error, including one from GetXSDXMLPath, leaves the form open and clears
                // NewReportName.
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Report Create", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                clsModule.NewReportName = null;
            }
        }

        /// <summary>
        /// Joins the text of every added table row, last added first, with a semicolon after each
        /// one. With tables A and then B added, the result is "B;A;". Returns null when the
        /// workflow report type is not 2 or when no rows were added.
        /// </summary>
        private string GetWFTables()
        {
            try
            {
                string TablesString = null;

                if (wndPropertyGrid.FindItem(21).Value.ToString() == "2")
                {
                    for (int i = WFTblCategory.Childs.Count; i > 1; i--)
                    {
                        TablesString = TablesString + WFTblCategory.Childs[i].MaskedText + ";";
                    }
                }
                else
                {
                    TablesString = null;
                }

                return TablesString;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// The checks run in this order and stop at the first failure, which shows a message,
        /// reopens the row at fault for editing and returns false. In order: business object
        /// present for bases 0 and 2, name present, no invalid path or illegal characters, no
        /// reserved fragments, XML out present for bases 0 and 2, the report not already on the
        /// server, and no clashing node in the menu tree.
        /// </summary>
        private bool ValidateReportName()
        {
            try
            {
                wndPropertyGrid.FindItem(15).Selected = true;

                if (Convert.ToInt32(wndPropertyGrid.FindItem(13).Value) == 2 || Convert.ToInt32(wndPropertyGrid.FindItem(13).Value) == 0)
                {
                    // An empty business object stops validation for the business object and GL
                    // bases.
                    if (wndPropertyGrid.FindItem(16).Value.ToString() == null || wndPropertyGrid.FindItem(16).Value.ToString() == "")
                    {
                        MessageBox.Show(clsHelper.getError("420020", clsHelper.getTranslation("Business object", false)), clsHelper.getTranslation("Business object blank", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        wndPropertyGrid.FindItem(16).StartEdit();
                        return false;
                    }
                }

                if (wndPropertyGrid.FindItem(15).Value.ToString() == null || wndPropertyGrid.FindItem(15).Value.ToString() == "")
                {
                    MessageBox.Show(clsHelper.getError("420020", clsHelper.getTranslation("Report name", false)), clsHelper.getTranslation("Report name blank", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    wndPropertyGrid.FindItem(15).StartEdit();
                    return false;
                }



                // Path.GetInvalidPathChars gives the characters the file system rejects in paths,
                // and clsModule.illegalCharacter adds the program's own list. Both checks show the
                // same message.
                if (wndPropertyGrid.FindItem(15).Value.ToString().IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
                {
                    MessageBox.Show(clsHelper.getError("420027", clsHelper.getTranslation("Report name", false), clsModule.GetIllegalCharacters()), clsHelper.getTranslation("Illegal report name", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    wndPropertyGrid.FindItem(15).StartEdit();
                    return false;
                }

                if (wndPropertyGrid.FindItem(15).Value.ToString().IndexOfAny(clsModule.illegalCharacter) >= 0)
                {
                    MessageBox.Show(clsHelper.getError("420027", clsHelper.getTranslation("Report name", false), clsModule.GetIllegalCharacters()), clsHelper.getTranslation("Illegal report name", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    wndPropertyGrid.FindItem(15).StartEdit();
                    return false;
                }

                // Contains is case-sensitive, so "_System" passes. These fragments are refused
                // anywhere in the name.
                if (wndPropertyGrid.FindItem(15).Value.ToString().Contains("_system") ||
                   wndPropertyGrid.FindItem(15).Value.ToString().Contains("_group") ||
                   wndPropertyGrid.FindItem(15).Value.ToString().Contains("_oper") ||
                   wndPropertyGrid.FindItem(15).Value.ToString().Contains("_comp"))
                {
                    MessageBox.Show(clsHelper.getError("420027", clsHelper.getTranslation("Report name", false), "_system/ _group/ _oper/ _comp"), clsHelper.getTranslation("Reserved words", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    wndPropertyGrid.FindItem(15).StartEdit();
                    return false;
                }

                if (Convert.ToInt32(wndPropertyGrid.FindItem(13).Value) == 2 || Convert.ToInt32(wndPropertyGrid.FindItem(13).Value) == 0)
                {
                    if (wndPropertyGrid.FindItem(17).Value.ToString() == null || wndPropertyGrid.FindItem(17).Value.ToString() == "")
                    {
                        MessageBox.Show(clsHelper.getError("420020", clsHelper.getTranslation("XML out", false)), clsHelper.getTranslation("XML out blank", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        wndPropertyGrid.FindItem(17).StartEdit();
                        return false;
                    }
                }

                // MyReport loses only a lower-case ".rpt" suffix. checkIfReportExists removes the
                // suffix in any case on its own copy.
                MyReport = wndPropertyGrid.FindItem(15).Value.ToString();
                if (MyReport.EndsWith(".rpt"))
                {
                    MyReport = MyReport.Substring(0, MyReport.Length - 4);
                }

                // Asks the server whether a report file with this name exists; a "Y" answer fails
                // validation.
                if (checkIfReportExists(wndPropertyGrid.FindItem(15).Value.ToString()))
                {
                    MessageBox.Show(clsHelper.getError("420021", clsHelper.getTranslation("Report name", false)), clsHelper.getTranslation("Blank", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    wndPropertyGrid.FindItem(15).StartEdit();
                    return false;

                }

                // Menu tree keys use the name in lower case with spaces turned into underscores,
                // so "Sales Summary" becomes "sales_summary".
                string s = wndPropertyGrid.FindItem(15).Value.ToString().Replace(" ", "_").ToLower();
                bool Create = false;
                // Looks up the chosen module's node by key under the first root node. The indexer
                // returns null for a missing key, so reading Name throws and Create becomes true,
                // meaning that module has no node there yet.
                try
                {
                    string x = FrmMain.trvMenu.Nodes[0].Nodes[ModuleList[Convert.ToInt32(wndPropertyGrid.FindItem(18).Value)].ToString()].Name;
                    Create = false;
                }
                catch (Exception)
                {
                    Create = true;
                }



                if (!Create)
                {
                    // When the module node exists, a child already keyed with the same name is
                    // refused.
                    if (FrmMain.trvMenu.Nodes[0].Nodes[ModuleList[Convert.ToInt32(wndPropertyGrid.FindItem(18).Value)].ToString()].Nodes[s] != null)
                    {
                        MessageBox.Show(clsHelper.getError("420022", s), clsHelper.getTranslation("Already Exists", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        wndPropertyGrid.FindItem(15).StartEdit();
                        return false;
                    }

                    TreeNode rtnNode = FrmMain.trvMenu.Nodes[0];
                    // Then, when no root child is keyed by clsModule.NewId, the children and
                    // grandchildren of every root child are scanned for a node named like the
                    // report.
                    if (rtnNode.Nodes[clsModule.NewId] == null)
                    {
                        foreach (TreeNode n in rtnNode.Nodes)
                        {
                            foreach (TreeNode subNode in n.Nodes)
                            {
                                if (subNode.Name == s)
                                {
                                    MessageBox.Show(clsHelper.getError("420022", s), clsHelper.getTranslation("Already Exists", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    wndPropertyGrid.FindItem(15).StartEdit();
                                    return false;
                                }
                                foreach (TreeNode subSubNode in subNode.Nodes)
                                {
                                    if (subSubNode.Name == s)
                                    {
                                        MessageBox.Show(clsHelper.getError("420022", s), clsHelper.getTranslation("Already Exists", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        wndPropertyGrid.FindItem(15).StartEdit();
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    // When the module node is missing, only the tree-wide scan runs, with the same
                    // rule and messages as above.
                    TreeNode rtnNode = FrmMain.trvMenu.Nodes[0];
                    {
                        if (rtnNode.Nodes[clsModule.NewId] == null)
                        {
                            foreach (TreeNode n in rtnNode.Nodes)
                            {
                                foreach (TreeNode subNode in n.Nodes)
                                {
                                    if (subNode.Name == s)
                                    {
                                        MessageBox.Show(clsHelper.getError("420022", s), clsHelper.getTranslation("Already Exists", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        wndPropertyGrid.FindItem(15).StartEdit();
                                        return false;
                                    }
                                    foreach (TreeNode subSubNode in subNode.Nodes)
                                    {
                                        if (subSubNode.Name == s)
                                        {
                                            MessageBox.Show(clsHelper.getError("420022", s), clsHelper.getTranslation("Already Exists", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            wndPropertyGrid.FindItem(15).StartEdit();
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        return true;
                    }
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Sends a validate-only COMSET update request with file type TM for the name and reads
        /// SetupComset/Item/FileExists from the reply; only "Y" counts as existing. A reply without
        /// that node makes SelectSingleNode return null, and the call throws.
        /// </summary>
        private bool checkIfReportExists(string fileName)
        {
            try
            {
                if (fileName.ToLower().EndsWith(".rpt"))
                {
                    fileName = fileName.Substring(0, fileName.Length - 4);
                }

                bool rtnValue = false;

                StringBuilder sb = new StringBuilder();
                sb.Append("<Report>");
                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Update</FunctionMethod>");
                sb.Append("<FunctionObject>COMSET</FunctionObject>");
                sb.Append("</FunctionInformation>");
                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");
                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");
                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn>");
                sb.Append("<SetupComset><Parameters><filetype>TM</filetype>");
                // The name goes in after any ".rpt" suffix has been removed, whatever its case.
                sb.Append("<filename>" + fileName + "</filename>");
                sb.Append("<ValidateOnly>Y</ValidateOnly></Parameters></SetupComset>");
                sb.Append("</FunctionParameterXmlIn>");
                sb.Append("<FunctionXMLIn><Update></Update>");
                sb.Append("</FunctionXMLIn></FunctionData></Report>");
                string Result = clsHelper.callBOQuery(sb.ToString());
                XmlDocument XmlResult = new XmlDocument();
                XmlResult.LoadXml(Result);
                string test = XmlResult.SelectSingleNode("//SetupComset/Item/FileExists").InnerText.ToString();

                if (test == "Y")
                {
                    rtnValue = true;
                }
                else
                {
                    rtnValue = false;
                }
                return rtnValue;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Creates a GUID-named folder under the user's temp path, passes it to
        /// clsHelper.UpdatePreferenceDeleteFile and records it in NewPath, then sets the schema
        /// paths for the chosen basis.
        /// </summary>
        private void GetXSDXMLPath()
        {
            try
            {
                string strComponentsPath = getClientBaseDir(clsHelper.belmevelInst);
                // Schema files live in a "schemas" folder under the base directory read from the
                // registry for this instance.
                string strSchemaFilePath = strComponentsPath + "\\schemas";

                string x = Guid.NewGuid().ToString();
                string TempPath = System.IO.Path.GetTempPath() + x;
                System.IO.Directory.CreateDirectory(TempPath);
                clsHelper.UpdatePreferenceDeleteFile(TempPath);
                clsModule.NewPath = TempPath;

                // The XML out name loses a trailing ".xml" in any case and then any trailing
                // spaces, so "orders_out.XML" becomes "orders_out".
                string XmlName = wndPropertyGrid.FindItem(17).Value.ToString();
                if (XmlName.ToLower().EndsWith(".xml"))
                {
                    XmlName = XmlName.Substring(0, XmlName.Length - 4).TrimEnd();
                }


                switch (Convert.ToInt32(wndPropertyGrid.FindItem(13).Value.ToString()))
                {
                    // Business object basis downloads both the XSD and the XML with that name into
                    // the schemas folder; GetXSD and GetXML set NewXsd and NewXml.
                    case 0:          // SRS Normal report
                        GetXSD(strSchemaFilePath, XmlName);
                        GetXML(strSchemaFilePath, XmlName);
                        break;

                    case 2:         // GL report writer
                        // GL basis always uses the fixed name gl_fin_report_writer and only builds
                        // paths, giving schemas\gl_fin_report_writer_out.xml and .xsd, with
                        // nothing downloaded. Bases 1 and 3 set no schema paths here.
                        XmlName = "gl_fin_report_writer";

                        if (XmlName.ToLower().EndsWith("out"))
                        {
                            XmlName = XmlName.Substring(0, XmlName.Length - 3).TrimEnd();
                        }

                        if (XmlName.ToLower().EndsWith("_"))
                        {
                            XmlName = XmlName.Substring(0, XmlName.Length - 1).TrimEnd();
                        }

                        XmlName = XmlName.Replace(" ", "_");

                        clsModule.NewXml = strSchemaFilePath + "\\" + XmlName + "_out.xml";
                        clsModule.NewXsd = strSchemaFilePath + "\\" + XmlName + "_out.xsd";
                        break;
                }
            }
            catch (Exception Ex)
            {
                // NewReportName is cleared before the error goes on to OnClickOK.
                clsModule.NewReportName = null;
                throw Ex;
            }
        }


        /// <summary>
        /// Reads the BaseDir value for an instance under HKEY_LOCAL_MACHINE. Instance "0" uses the
        /// plain BaseDir name and any other value is appended, so "2" reads BaseDir2. Returns null
        /// when the value is absent.
        /// </summary>
        private string getClientBaseDir(string BelmevelInstance)
        {
            try
            {
                if (BelmevelInstance == "0")
                {
                    BelmevelInstance = "";
                }
                string baseDir = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\BELMEVEL\\e.net Solutions", "BaseDir" + BelmevelInstance, null);
                return (baseDir);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }


        /// <summary>
        /// Removes a trailing ".xsd", lowercases the name and asks the server, through a COMGET
        /// query with file type SC, to write that file as name.xsd in the folder passed in. The
        /// caller passes the schemas folder, not the components base folder.
        /// </summary>
        private void GetXSD(string strComponentsPath, string SchemaName)
        {
            try
            {
                if (SchemaName.ToLower().EndsWith(".xsd"))
                {
                    SchemaName = SchemaName.Substring(0, SchemaName.Length - 4);
                }

                StringBuilder taskRequest = new StringBuilder();
                taskRequest.Append("<Report>");
                taskRequest.Append("<FunctionInformation>");
                taskRequest.Append("<FunctionMethod>Query</FunctionMethod>");
                taskRequest.Append("<FunctionObject>COMGET</FunctionObject>");
                taskRequest.Append("</FunctionInformation>");
                taskRequest.Append("<FunctionCredentials>");
                taskRequest.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                taskRequest.Append("<Password/>");
                taskRequest.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                taskRequest.Append("<CompanyPassword/>");
                taskRequest.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                taskRequest.Append("<LogLevel/>");
                taskRequest.Append("<ServiceAccount/>");
                taskRequest.Append("<ExtendedData>");
                taskRequest.Append("<Logon><reporting>Y</reporting></Logon>");
                taskRequest.Append("</ExtendedData>");
                taskRequest.Append("</FunctionCredentials>");
                taskRequest.Append("<FunctionRequest><Printer/><Schema/>");
                taskRequest.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                taskRequest.Append("<ReportName>Customer Query</ReportName>");
                taskRequest.Append("<ReportExtractType/>");
                taskRequest.Append("</FunctionRequest>");
                taskRequest.Append("<FunctionData>");
                taskRequest.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                taskRequest.Append("<FunctionXMLIn><Query><Key><FileType>SC</FileType><filename>" + SchemaName.ToLower() + "</filename></Key></Query></FunctionXMLIn></FunctionData></Report>");

                // callBOQueryFileNoCheck gets the request and the target file path. NewXsd is set
                // only after it returns without throwing.
                clsHelper.callBOQueryFileNoCheck(taskRequest.ToString(), strComponentsPath + "\\" + SchemaName.ToLower() + ".xsd");

                clsModule.NewXsd = strComponentsPath + "\\" + SchemaName.ToLower() + ".xsd";
            }
            catch (Exception Ex)
            {
                // On failure the XML out row, whose text named the schema, is opened for editing
                // again and the error goes on.
                wndPropertyGrid.FindItem(17).StartEdit();
                throw Ex;
            }
        }

        /// <summary>
        /// Same request as GetXSD but with file type XM, written as name.xml in strComponentsPath.
        /// </summary>
        private void GetXML(string strComponentsPath, string XmlName)
        {
            try
            {
                // A ".xml" suffix in any case is removed, and the name is lowercased for both the
                // request and the file.
                if (XmlName.ToLower().EndsWith(".xml"))
                {
                    XmlName = XmlName.Substring(0, XmlName.Length - 4);
                }

                StringBuilder taskRequest = new StringBuilder();
                taskRequest.Append("<Report>");
                taskRequest.Append("<FunctionInformation>");
                taskRequest.Append("<FunctionMethod>Query</FunctionMethod>");
                taskRequest.Append("<FunctionObject>COMGET</FunctionObject>");
                taskRequest.Append("</FunctionInformation>");
                taskRequest.Append("<FunctionCredentials>");
                taskRequest.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                taskRequest.Append("<Password/>");
                taskRequest.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                taskRequest.Append("<CompanyPassword/>");
                taskRequest.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                taskRequest.Append("<LogLevel/>");
                taskRequest.Append("<ServiceAccount/>");
                taskRequest.Append("<ExtendedData>");
                taskRequest.Append("<Logon><reporting>Y</reporting></Logon>");
                taskRequest.Append("</ExtendedData>");
                taskRequest.Append("</FunctionCredentials>");
                taskRequest.Append("<FunctionRequest><Printer/><Schema/>");
                taskRequest.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                taskRequest.Append("<ReportName>Customer Query</ReportName>");
                taskRequest.Append("<ReportExtractType/>");
                taskRequest.Append("</FunctionRequest>");
                taskRequest.Append("<FunctionData>");
                taskRequest.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                taskRequest.Append("<FunctionXMLIn><Query><Key><FileType>XM</FileType><filename>" + XmlName.ToLower() + "</filename></Key></Query></FunctionXMLIn></FunctionData></Report>");

                clsHelper.callBOQueryFileNoCheck(taskRequest.ToString(), strComponentsPath + "\\" + XmlName.ToLower() + ".xml");

                // NewXml is set only once the download call has returned.
                clsModule.NewXml = strComponentsPath + "\\" + XmlName.ToLower() + ".xml";
            }
            catch (Exception Ex)
            {
                // As in GetXSD, the XML out row is reopened for editing before the error goes on.
                wndPropertyGrid.FindItem(17).StartEdit();
                throw Ex;
            }
        }


        private void SetupFormSecurtiy()
        {
            try
            {
                // Users without menu maintenance rights cannot change the target module row.
                if (clsHelper.allowedToMaintainMenu != true)
                {
                    wndPropertyGrid.FindItem(18).ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Opens the no-limit browse in mode "BO" for the business object row (16) or in mode "SO"
        /// for the XML out row (17), handing over the grid item itself. Other ids do nothing.
        /// </summary>
        private void BrowseBOPropItem(XtremePropertyGrid.PropertyGridItem PGItem)
        {
            frmNoLimitBrowse myBrowse = null;
            try
            {
                switch (PGItem.Id)
                {
                    case 16:
                        myBrowse = new frmNoLimitBrowse("BO", ref PGItem);
                        myBrowse.ShowDialog(this);
                        break;
                    case 17:
                        // The business object text reaches the SO browse through
                        // clsHelper.sTempVariable, which is cleared once the dialog closes.
                        clsHelper.sTempVariable = wndPropertyGrid.FindItem(16).MaskedText;
                        myBrowse = new frmNoLimitBrowse("SO", ref PGItem);
                        myBrowse.ShowDialog(this);
                        clsHelper.sTempVariable = null;
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Errors are shown rather than rethrown, under the same caption used for load
                // errors.
                System.Windows.Forms.MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Form Load", false), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Queries GenReportMaster through COMFND for rows whose RecordType equals 10, up to 99999
        /// rows, reading GlReportCode and ReportInfo. Each code becomes a choice on row 14 whose
        /// value is its position, and the matching description goes into myArrayList at that same
        /// position.
        /// </summary>
        private void FillComboGLReportCode()
        {
            try
            {
                StringBuilder taskRequest = new StringBuilder();
                taskRequest.Append("<Report>");
                taskRequest.Append("<FunctionInformation>");
                taskRequest.Append("<FunctionMethod>Query</FunctionMethod>");
                taskRequest.Append("<FunctionObject>COMFND</FunctionObject>");
                taskRequest.Append("</FunctionInformation>");
                taskRequest.Append("<FunctionCredentials>");
                taskRequest.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                taskRequest.Append("<Password/>");
                taskRequest.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                taskRequest.Append("<CompanyPassword/>");
                taskRequest.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                taskRequest.Append("<LogLevel/>");
                taskRequest.Append("<ServiceAccount/>");
                taskRequest.Append("<ExtendedData>");
                taskRequest.Append("<Logon><reporting>Y</reporting></Logon>");
                taskRequest.Append("</ExtendedData>");
                taskRequest.Append("</FunctionCredentials>");
                taskRequest.Append("<FunctionRequest><Printer/><Schema/>");
                taskRequest.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                taskRequest.Append("<ReportName>Customer Query</ReportName>");
                taskRequest.Append("<ReportExtractType/>");
                taskRequest.Append("</FunctionRequest>");
                taskRequest.Append("<FunctionData>");
                taskRequest.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                taskRequest.Append("<FunctionXMLIn>");
                taskRequest.Append("<Query>");
                taskRequest.Append("<TableName>GenReportMaster</TableName>");
                taskRequest.Append("<ReturnRows>99999</ReturnRows>");
                taskRequest.Append("<Columns><Column>GlReportCode</Column></Columns>");
                taskRequest.Append("<Columns><Column>ReportInfo</Column></Columns>");
                taskRequest.Append("<Where><Expression><OpenBracket>(</OpenBracket><Column>RecordType</Column>");
                taskRequest.Append("<Condition>EQ</Condition><Value>10</Value><CloseBracket>)</CloseBracket></Expression></Where>");
                taskRequest.Append("</Query>");
                taskRequest.Append("</FunctionXMLIn></FunctionData></Report>");

                XmlDocument XmlResult = new XmlDocument();
                XmlResult.LoadXml(clsHelper.callBOQuery(taskRequest.ToString()));
                taskRequest = null;
                myArrayList = new ArrayList();
                XtremePropertyGrid.PropertyGridItem PGItem = wndPropertyGrid.FindItem(14);
                XmlNodeList XmlData = null;
                // When the reply has no GenReportMaster/Row, the list stays empty and row 14 has
                // no choices. EnableDisablePropertyItems checks the count before indexing.
                if (XmlResult.SelectSingleNode(@"GenReportMaster/Row") != null)
                {
                    XmlData = XmlResult.SelectNodes(@"GenReportMaster/Row");
                    int myId = 0;
                    foreach (XmlNode n in XmlData)
                    {
                        // Keeps the first 50 characters of ReportInfo with leading spaces removed.
                        // A shorter ReportInfo makes Substring throw, and the load shows the
                        // error.
                        myArrayList.Add(n.SelectSingleNode(@"ReportInfo").InnerText.Substring(0, 50).TrimStart());
                        PGItem.Constraints.Add(n.SelectSingleNode(@"GlReportCode").InnerText, myId);
                        myId++;
                    }
                }
                XmlResult = null;
                XmlData = null;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// For the GL basis only, copies the description of the chosen report code into the name
        /// row. Trailing spaces go first, then a final " R", so "Profit summary R   " becomes
        /// "Profit summary".
        /// </summary>
        private void UpdateGLReportWPGItem()
        {
            try
            {
                XtremePropertyGrid.PropertyGridItem PGItem = wndPropertyGrid.FindItem(13);
                if (Convert.ToInt32(PGItem.Value) == 2)
                {
                    PGItem = wndPropertyGrid.FindItem(14);
                    PGItem.Selected = true;
                    PGItem = wndPropertyGrid.FindItem(15);
                    // The code row's Value is the code's position, which indexes myArrayList.
                    PGItem.Value = myArrayList[Convert.ToInt32(wndPropertyGrid.FindItem(14).Value)].ToString();
                    //Trim " R" off the end and it is automatically right-trimmed.
                    PGItem.Value = PGItem.Value.ToString().TrimEnd();
                    if (PGItem.Value.ToString().EndsWith(" R"))
                        PGItem.Value = PGItem.Value.ToString().Substring(0, PGItem.Value.ToString().Length - 2);
                }
                PGItem = null;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Uses the same license check that created rows 21 and 19 in BuildPropertyGrid.
        /// </summary>
        private void HideWFPGItems()
        {
            //Workflow report types
            if (clsHelper.IsSWSLicensed)
            {
                wndPropertyGrid.FindItem(21).Hidden = true;
                wndPropertyGrid.FindItem(19).Hidden = true;
            }
        }

        /// <summary>
        /// Uses the same license check that created the table category in BuildPropertyGrid.
        /// </summary>
        private void HideWFTableCategory()
        {
            //Workflow report types
            if (clsHelper.IsSWSLicensed)
            {
                WFTblCategory.Hidden = true;
            }
        }

        /// <summary>
        /// Reshapes the grid for the chosen basis. It first restores the stored name and resets
        /// rows 14 to 17 through DisableItems14to18, then unlocks the rows the basis uses and hides
        /// the others.
        /// </summary>
        private void EnableDisablePropertyItems(int item)
        {
            try
            {
                // Switching basis brings back the last typed name, replacing any description that
                // the GL basis copied in.
                wndPropertyGrid.FindItem(15).Value = StoreReportName;
                DisableItems14to18();
                XtremePropertyGrid.PropertyGridItem PGItem = null;
                switch (item)
                {
                    // Business object basis: name, business object and XML out are editable with
                    // browse buttons, while report code and workflow rows are hidden.
                    case 0:  // Normal SRS Report
                        #region New Report SRS
                        PGItem = wndPropertyGrid.FindItem(15);
                        PGItem.ReadOnly = false;
                        PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit;

                        PGItem = wndPropertyGrid.FindItem(16);
                        PGItem.ReadOnly = false;
                        PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit | XtremePropertyGrid.PropertyItemFlags.ItemHasExpandButton;

                        PGItem.InplaceButtons[1].ShowAlways = true;
                        PGItem.InplaceButtons[1].IconIndex = 1;
                        PGItem.InplaceButtons[1].TabStop = false;
                        PGItem.InplaceButtons[1].Hyperlink = true;

                        PGItem = wndPropertyGrid.FindItem(17);
                        PGItem.ReadOnly = false;
                        PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit | XtremePropertyGrid.PropertyItemFlags.ItemHasExpandButton;

                        PGItem.InplaceButtons[1].ShowAlways = true;
                        PGItem.InplaceButtons[1].IconIndex = 1;
                        PGItem.InplaceButtons[1].TabStop = false;
                        PGItem.InplaceButtons[1].Hyperlink = true;

                        wndPropertyGrid.FindItem(14).Hidden = true;
                        HideWFPGItems();
                        HideWFTableCategory();
                        break;
                    #endregion                      

                    // Crystal driver basis: only the name stays editable; the business object, XML
                    // out and report code rows are hidden.
                    case 1:  // Crystal driven Report
                        #region New Report Crystal
                        PGItem = wndPropertyGrid.FindItem(15);
                        PGItem.ReadOnly = false;
                        PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit;

                        PGItem = wndPropertyGrid.FindItem(16);
                        PGItem.Flags = 0;
                        PGItem = wndPropertyGrid.FindItem(17);
                        PGItem.Flags = 0;

                        wndPropertyGrid.FindItem(14).Hidden = true;

                        wndPropertyGrid.FindItem(16).Hidden = true;
                        wndPropertyGrid.FindItem(17).Hidden = true;


                        HideWFPGItems();
                        HideWFTableCategory();
                        break;
                    #endregion                      

                    // GL basis: report code becomes a combo, the name is filled from the chosen
                    // code's description when codes exist, and business object and XML out get
                    // fixed values.
                    case 2:  // GL Report Order
                        #region New Report Order
                        PGItem = wndPropertyGrid.FindItem(14);
                        PGItem.ReadOnly = false;
                        PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit | XtremePropertyGrid.PropertyItemFlags.ItemHasComboButton;

                        PGItem = wndPropertyGrid.FindItem(15);
                        PGItem.ReadOnly = false;
                        PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit;
                        if (myArrayList.Count > 0)
                        {
                            PGItem.Value = myArrayList[Convert.ToInt32(wndPropertyGrid.FindItem(14).Value)].ToString();
                        }
                        //Trim " R" off the end and it is automatically right-trimmed.
                        PGItem.Value = PGItem.Value.ToString().TrimEnd();
                        if (PGItem.Value.ToString().EndsWith(" R"))
                            PGItem.Value = PGItem.Value.ToString().Substring(0, PGItem.Value.ToString().Length - 2);
                        UpdateGlReportWriterItems();
                        HideWFPGItems();
                        HideWFTableCategory();
                        break;
                    #endregion           

                    // Workflow basis: business object, XML out and report code rows are hidden,
                    // and XML out is also emptied. Type 2 shows the table list instead of the
                    // workflow name.
                    case 3:  // In SRS Workflow Report
                        #region New Report Workflow
                        PGItem = wndPropertyGrid.FindItem(15);
                        PGItem.ReadOnly = false;
                        PGItem.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasEdit;

                        PGItem = wndPropertyGrid.FindItem(16);
                        PGItem.Flags = 0;

                        PGItem = wndPropertyGrid.FindItem(17);
                        PGItem.Flags = 0;

                        PGItem.Value = "";

                        //workflow items
                        wndPropertyGrid.FindItem(19).Hidden = false;
                        wndPropertyGrid.FindItem(19).ReadOnly = false;
                        wndPropertyGrid.FindItem(21).Hidden = false;
                        wndPropertyGrid.FindItem(21).ReadOnly = false;

                        wndPropertyGrid.FindItem(14).Hidden = true;

                        wndPropertyGrid.FindItem(16).Hidden = true;
                        wndPropertyGrid.FindItem(17).Hidden = true;

                        if (wndPropertyGrid.FindItem(21).Value.ToString() == "2")
                        {
                            // Report data query
                            wndPropertyGrid.FindItem(19).Hidden = true;
                            WFTblCategory.Hidden = false;
                        }
                        else
                        {
                            wndPropertyGrid.FindItem(19).Hidden = false;
                            WFTblCategory.Hidden = true;
                        }
                        break;
                    #endregion       
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// GL reports always use business object GENQRR and XML out gl_fin_report_writer_out. Flags
        /// are cleared on both rows, as DisableItems14to18 does for rows it locks.
        /// </summary>
        private void UpdateGlReportWriterItems()
        {
            try
            {
                XtremePropertyGrid.PropertyGridItem PGItem = wndPropertyGrid.FindItem(16);
                PGItem.Value = "GENQRR";
                PGItem.Flags = 0;

                PGItem = wndPropertyGrid.FindItem(17);
                PGItem.Value = "gl_fin_report_writer_out";
                PGItem.Flags = 0;
                PGItem = null;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Common reset run before each basis is applied. Rows 14, 16 and 17 are unhidden, rows 14
        /// to 17 become read-only with no flags, and rows 16 and 17 are emptied; the loop stops
        /// before 18, so the module row is untouched. When licensed, workflow rows 21 and 19 are
        /// also unhidden as read-only.
        /// </summary>
        private void DisableItems14to18()
        {
            try
            {
                XtremePropertyGrid.PropertyGridItem PGItem = null;

                //make sure everything is showing
                wndPropertyGrid.FindItem(14).Hidden = false;
                wndPropertyGrid.FindItem(16).Hidden = false;
                wndPropertyGrid.FindItem(17).Hidden = false;
                for (int i = 14; i < 18; i++)
                {
                    PGItem = wndPropertyGrid.FindItem(i);
                    PGItem.ReadOnly = true;
                    PGItem.Flags = 0;
                    // True only for rows 16 and 17.
                    if (i > 15 && i < 18)
                        PGItem.Value = "";
                }

                if (clsHelper.IsSWSLicensed)
                {
                    wndPropertyGrid.FindItem(21).Hidden = false;
                    wndPropertyGrid.FindItem(19).Hidden = false;
                    wndPropertyGrid.FindItem(19).ReadOnly = true;
                    wndPropertyGrid.FindItem(21).ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Workflow report type 2 shows the table category in place of the workflow name row; every
        /// other type shows the name row and hides the tables.
        /// </summary>
        private void ShowHideGWFReport(int X)
        {
            try
            {
                switch (X)
                {
                    case 2:  // Report data query
                        WFTblCategory.Hidden = false;
                        wndPropertyGrid.FindItem(19).Hidden = true;
                        break;

                    default:
                        WFTblCategory.Hidden = true;
                        wndPropertyGrid.FindItem(19).Hidden = false;
                        break;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion

        #region WPGEvents
        /// <summary>
        /// Handles in-place button presses twice: first by the owning row's Id (browse rows 16 and
        /// 17, report code 14), then by the button's own Id (table Add 18, Remove all 19, Delete
        /// 60).
        /// </summary>
        private void wndPropertyGrid_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            try
            {
                switch (e.button.Item.Id)
                {
                    case 16: //BO
                        BrowseBOPropItem(e.button.Item);
                        break;

                    case 17: //SO
                        BrowseBOPropItem(e.button.Item);
                        break;

                    // Pressing the code row's button refreshes the name from the chosen code.
                    case 14: //comobo Order
                        UpdateGLReportWPGItem();
                        break;
                }

                switch (e.button.Id)
                {
                    case 18:  //Report data query add
                        AddReportTable();
                        break;
                    case 19: //Report data query remove all
                        RemoveAll();
                        break;
                    case 60:  // Remove the current field
                        DeleteItem();
                        break;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        private void wndPropertyGrid_KeyDownEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEvent e)
        {
            try
            {
                // Key code 120 on an editable selected row opens its browse; BrowseBOPropItem
                // ignores rows other than 16 and 17.
                if (PGSelectedItem != null && !PGSelectedItem.ReadOnly && e.keyCode == 120)
                {
                    BrowseBOPropItem(PGSelectedItem);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        private void wndPropertyGrid_SelectionChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEvent e)
        {
            try
            {
                // Keeps the selected item for the key handler.
                PGSelectedItem = e.item;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        private void wndPropertyGrid_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                // Reacts to changed values by row Id. The basis reshapes the grid, the report code
                // refreshes the name, and the workflow report type swaps the name row and the
                // tables. A name typed outside the GL basis is remembered.
                switch (e.item.Id)
                {
                    case 13:
                        EnableDisablePropertyItems(int.Parse(e.item.Value.ToString()));
                        break;

                    case 14:  // GL Report Order
                        UpdateGLReportWPGItem();
                        break;

                    case 21:  // SRS Workflow Report
                        ShowHideGWFReport(Convert.ToInt32(e.item.Value));
                        break;

                    case 15:
                        // Outside the GL basis the typed name is stored so
                        // EnableDisablePropertyItems can restore it. Under GL the name comes from
                        // the code description and is not stored.
                        if (wndPropertyGrid.FindItem(13).Value.ToString() != "2")
                        {
                            StoreReportName = e.item.Value.ToString();
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion

        private void axCommandBars1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            // Control ids 1 and 2 are the Save and Close buttons added in BuildCommandBars. Unlike
            // the Cancel button, Close leaves the clsModule fields as they are.
            switch (e.control.Id)
            {
                case 1:
                    OnClickOK();
                    break;

                case 2:
                    this.Close();
                    break;
            }
        }

        #region Windows Generated Function
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose releases the form and its
            // child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewReport));
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.axImageManager1 = new AxXtremeCommandBars.AxImageManager();
            this.wndPropertyGrid = new AxXtremePropertyGrid.AxPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Black;
            this.ilMain.Images.SetKeyName(0, "Browse1.png");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(288, 231);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(128, 175);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 14;
            this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.axCommandBars1_Execute);
            // 
            // axImageManager1
            // 
            this.axImageManager1.Enabled = true;
            this.axImageManager1.Location = new System.Drawing.Point(379, 225);
            this.axImageManager1.Name = "axImageManager1";
            this.axImageManager1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageManager1.OcxState")));
            this.axImageManager1.Size = new System.Drawing.Size(24, 24);
            this.axImageManager1.TabIndex = 13;
            // 
            // wndPropertyGrid
            // 
            this.wndPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.wndPropertyGrid.Name = "wndPropertyGrid";
            this.wndPropertyGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndPropertyGrid.OcxState")));
            this.wndPropertyGrid.Size = new System.Drawing.Size(546, 333);
            this.wndPropertyGrid.TabIndex = 12;
            this.wndPropertyGrid.SelectionChanged += new AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEventHandler(this.wndPropertyGrid_SelectionChanged);
            this.wndPropertyGrid.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.wndPropertyGrid_ValueChanged);
            this.wndPropertyGrid.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.wndPropertyGrid_InplaceButtonDown);
            this.wndPropertyGrid.KeyDownEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEventHandler(this.wndPropertyGrid_KeyDownEvent);
            // 
            // frmNewReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(437, 266);
            this.Controls.Add(this.CommandBars);
            this.Controls.Add(this.axImageManager1);
            this.Controls.Add(this.wndPropertyGrid);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New SRS Report";
            this.Load += new System.EventHandler(this.frmNewReport_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmNewReport_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
