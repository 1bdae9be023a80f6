/*
 * Dialog that copies a report on the server under a new name made of a base name plus a suffix for
 * who the copy is saved for: `_system`, or a company, group, operator or (when
 * clsHelper.DesignByRole is set) role code. On load it builds a toolbar and a property grid, fills
 * the company, group, operator and role pick-lists from server queries sent through
 * clsHelper.callBOQuery, and shows the source name, the editable base name and the computed target
 * name. Edits to the base name, the option or a pick-list recompute the target through
 * getSelectedOption. The toolbar's Copy command validates the target, asks the server whether it
 * exists, copies the `.rpt` file, writes a matching control file, tells the owning designer and
 * closes. Grid rows are found both by numeric Id and by translated caption, so BuildPropertyGrid
 * must run before the fill and disable steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SRS_Reporting_Services_Server.Designers.Report_Designer;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.CodeJock;
using System.IO;

namespace SRS_Reporting_Services_Server.Designers.ReportDesigner
{
    public partial class frmCopyReport : Form
    {
        #region Declarations

        /// <summary>
        /// Owning designer; CopyItem calls its SelectAfterAction after a successful copy. The
        /// parameterless constructor leaves it null, so only the five-argument constructor supports
        /// copying.
        /// </summary>
        private frmReportDesigner _myParent;
        /// <summary>
        /// Passed through unchanged as the last argument of SelectAfterAction after a copy.
        /// </summary>
        private bool _CopyFromList;

        /// <summary>
        /// Maps the row index used as each role entry's constraint value to the role code from the
        /// AdmRole response. FillRoles fills it and getSelectedOption reads it for option 4. Keys
        /// are loop indices, so they are unique within one FillRoles call.
        /// </summary>
        private Dictionary<int, string> myDictionary = new Dictionary<int, string>();

        /// <summary>
        /// Translated captions assigned in BuildPropertyGrid. Company, Group, Operator and Role
        /// also serve as the keys for FindItem(string) in DisableItems, the fill methods and
        /// EnableDisablePropertyGridItems, so they must be set before any of those run.
        /// </summary>
        private string AllCompanies;
        private string Company;
        private string Group;
        private string Operator;
        private string Role;

        /// <summary>
        /// Holds the last toolbar button added in BuildCommandBars; the same field is reused for
        /// both buttons.
        /// </summary>
        private XtremeCommandBars.CommandBarButton cmdRecordInCMS;
        /// <summary>
        /// Toolbar added at the top of CommandBars; its button ids 1 and 2 are what
        /// CommandBars_Execute switches on.
        /// </summary>
        private XtremeCommandBars.CommandBar SimultorToolBar;
  
        /// <summary>
        /// Source report name, shown read-only in grid item 10 and sent to the server with `.rpt`
        /// appended as the file to copy.
        /// </summary>
        private string _sTemplateToCopy;
        /// <summary>
        /// Base name shown in item 20 at load; after a successful copy, CopyItem overwrites it with
        /// the full target name.
        /// </summary>
        private string _sReportName;
        /// <summary>
        /// Control-file XML that BuildTemplateControlFile loads and rewrites. The parameterless
        /// constructor leaves it empty, and XmlDocument.LoadXml throws on an empty string, so the
        /// error would come after the report file itself had been copied.
        /// </summary>
        private string _ControlFile = string.Empty;

        /// <summary>
        /// Global settings objects for the grid and command bar controls. Both constructors set
        /// their licenses; only the five-argument constructor also loads their resource images.
        /// </summary>
        public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid = new XtremePropertyGrid.PropertyGridGlobalSettingsClass();
        public XtremeCommandBars.CommandBarsGlobalSettings C_CommandBar = new XtremeCommandBars.CommandBarsGlobalSettingsClass();

        #endregion Declarations

        #region Contructors
        /// <summary>
        /// Sets the licenses before InitializeComponent creates the ActiveX controls. It loads no
        /// theme images and leaves the parent, the names and the control file unset.
        /// </summary>
        public frmCopyReport()
        {
            p_PropertyGrid.License= clsHelper.PropertyGrid();
            C_CommandBar.License= clsHelper.CommandBarsLicence();
            
            InitializeComponent();
        }
        #endregion Contructors

        #region My constructors

        /// <summary>
        /// Constructor used to run a copy. sReportName seeds the editable base name,
        /// sTemplateToCopy is the source, ControlFile is the XML rewritten for the new report, and
        /// CopyFromList is handed back to myParent afterwards.
        /// </summary>
        public frmCopyReport(String sReportName, string sTemplateToCopy, frmReportDesigner myParent,
            bool CopyFromList, string ControlFile)
        {
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            p_PropertyGrid.License =clsHelper.PropertyGrid();

          
            // Both resource image sets load from the same theme library and ini names under
            // StylesPath, before InitializeComponent creates the controls.
            C_CommandBar.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() +
                SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() +
                SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            InitializeComponent();

            _myParent = myParent;
            _CopyFromList = CopyFromList;
            _sTemplateToCopy = sTemplateToCopy;
            _sReportName = sReportName;
            _ControlFile = ControlFile;
        }

        #endregion My constructors

        #region Events

        /// <summary>
        /// All setup runs in LoadForm. Any exception it rethrows ends up here as an error box, and
        /// the form stays open with whatever was built so far.
        /// </summary>
        private void frmCopyReport_Load(object sender, EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, clsHelper.getTranslation("Error on Form load", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Escape closes the form, the same as btnClose, which the designer sets as CancelButton.
        /// </summary>
        private void frmCopyReport_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, clsHelper.getTranslation("Error on Form Close", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void rbAllCompanies_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                NewItemSelected(null);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, clsHelper.getTranslation("Unable to Select Item", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, clsHelper.getTranslation("Unable to Close Item", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Order matters here. BuildPropertyGrid assigns the caption fields and creates rows 10 to
        /// 80, and FillComboBoxes and DisableItems then find the pick-list rows by those captions.
        /// The initial target in item 30 is the base name plus getSelectedOption's suffix for the
        /// option's starting value. SetUIThemes sits in finally, so the themes apply even when a
        /// step throws.
        /// </summary>
        private void LoadForm()
        {
            try
            {
                BuildCommandBars();
                TranslateFormItems();
                BuildPropertyGrid();
               
                FillComboBoxes();
                DisableItems();

                // Ids 10, 20 and 30 are the source, base-name and target rows created in
                // BuildPropertyGrid.
                wndPropertyGrid.FindItem(10).Value = _sTemplateToCopy;
                wndPropertyGrid.FindItem(20).Value = _sReportName;
                wndPropertyGrid.FindItem(30).Value = _sReportName + getSelectedOption();
                // Selecting item 20 and starting its edit places the cursor on the base name when
                // the form opens.
                wndPropertyGrid.FindItem(20).Selected = true;
                wndPropertyGrid.FindItem(20).StartEdit();

                // Runs after BuildCommandBars has added the toolbar, whose height decides where
                // the grid starts.
                SetReportControlBounds();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                SetUIThemes();
            }
        }

        private void SetUIThemes()
        {
            wndPropertyGrid.VisualTheme = SRSCodeJockThemescs.GetPropertyGridTheme;
            this.CommandBars.VisualTheme = SRSCodeJockThemescs.GetCommandBarsTheme;
        }

        /// <summary>
        /// Fits the grid into the command bars' client rectangle below the toolbar. GetClientRect
        /// returns left, top, right and bottom. For example, a rectangle of (0,0)-(399,274) with
        /// CommandBars.Height 25 gives grid bounds of x 0, y 25, width 399 and height 249.
        /// </summary>
        private void SetReportControlBounds()
        {
            try
            {

                int x1; int y1;
                int x2; int y2;
                this.CommandBars.GetClientRect(out x1, out y1, out x2, out y2);
                wndPropertyGrid.SetBounds(x1, y1 + this.CommandBars.Height, x2 - x1, y2 - (y1 + this.CommandBars.Height));
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Errors here are shown directly rather than rethrown, so LoadForm carries on to build the
        /// grid even without a toolbar.
        /// </summary>
        private void BuildCommandBars()
        {
            try
            {
                CommandBars.ActiveMenuBar.Visible = false;
                CommandBars.ActiveMenuBar.Closeable = false;
                CommandBars.ActiveMenuBar.ShowGripper = true;
                CommandBars.ActiveMenuBar.ShowExpandButton = false;

                // The icon ids set on the buttons below index into the image manager's icons.
                CommandBars.Icons = axImageManager1.Icons;

                // The buttons added below get ids 1 and 2, which CommandBars_Execute dispatches
                // on: 1 runs PerformCopy and 2 runs CloseForm.
                SimultorToolBar = CommandBars.Add("SaveForToolbar", XtremeCommandBars.XTPBarPosition.xtpBarTop);
                SimultorToolBar.EnableDocking(XtremeCommandBars.XTPToolBarFlags.xtpFlagStretched);
                SimultorToolBar.DefaultButtonStyle = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                SimultorToolBar.Visible = true;

                cmdRecordInCMS = ((XtremeCommandBars.CommandBarButton)(SimultorToolBar.Controls.Add(
                XtremeCommandBars.XTPControlType.xtpControlButton, 1, clsHelper.getTranslation("&Copy", true), -1, false)));
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                cmdRecordInCMS.IconId = 1;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Copy", true);

                cmdRecordInCMS = ((XtremeCommandBars.CommandBarButton)(SimultorToolBar.Controls.Add(
                XtremeCommandBars.XTPControlType.xtpControlButton, 2, clsHelper.getTranslation("&Close", true), -1, false)));
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Close", true);

                CommandBars.Refresh();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error on Build ToolBar", MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates every grid row with the numeric ids the rest of the form uses: 10 source
        /// (read-only), 20 base name, 30 target (read-only), 13 the save-for option, and 50, 60, 70
        /// and 80 the company, group, operator and role pick-lists. The role option and row exist
        /// only when clsHelper.DesignByRole is true. Role lookups elsewhere either sit behind the
        /// same check or are reached only through option 4.
        /// </summary>
        private void BuildPropertyGrid()
        {
            try
            {
                // These translated strings become the row captions that FindItem(string) later
                // matches.
                AllCompanies = clsHelper.getTranslation("All Companies", false);
                Company = clsHelper.getTranslation("Company", false);
                Group = clsHelper.getTranslation("Group", false);
                Operator = clsHelper.getTranslation("Operator", false);
                Role = clsHelper.getTranslation("Role", false);

                XtremePropertyGrid.PropertyGridItem Category = wndPropertyGrid.AddCategory(
                    clsHelper.getTranslation("Report name details", false));

                XtremePropertyGrid.PropertyGridItem propertyGridItem;
                propertyGridItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString,
                    clsHelper.getTranslation("Copy from:", false), "");
                propertyGridItem.Id = 10;
                propertyGridItem.ReadOnly = true;
                propertyGridItem.Flags -= 1;

                propertyGridItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString,
                    clsHelper.getTranslation("Copy to:", false), "");
                propertyGridItem.Id = 20;

                // The target row has an empty caption. Every write to it rebuilds it as item 20
                // plus getSelectedOption.
                propertyGridItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString,
                    "", "");
                propertyGridItem.ReadOnly = true;
                propertyGridItem.Flags -= 1;
                propertyGridItem.Id = 30;

                Category = wndPropertyGrid.AddCategory(clsHelper.getTranslation("Copy report for...", false));
                Category.Expanded = true;

                XtremePropertyGrid.PropertyGridItemOption Opts;

                // Option values 0 to 4 come back as this row's Value. They drive both the name
                // suffix in getSelectedOption and the read-only switching in
                // EnableDisablePropertyGridItems.
                Opts = (XtremePropertyGrid.PropertyGridItemOption)(Category.AddChildItem(
                    XtremePropertyGrid.PropertyItemType.PropertyItemOption,
                    clsHelper.getTranslation("Save the current report for", false),
                    null));

                Opts.Id = 13;
                Opts.Constraints.Add(AllCompanies, 0);
                Opts.Constraints.Add(Company, 1);
                Opts.Constraints.Add(Group, 2);
                Opts.Constraints.Add(Operator, 3);
                // Value 4 is added only with DesignByRole, so options 0 to 3 are always present.
                if (clsHelper.DesignByRole) Opts.Constraints.Add(Role, 4);

                // Pick-list rows are added empty here; fillCompany and the other fill methods add
                // their entries after finding these rows by caption.
                propertyGridItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum,
                    Company, "");
                propertyGridItem.InplaceButtons[1].ShowAlways = true;
                propertyGridItem.InplaceButtons[1].TabStop = false;
                propertyGridItem.Id = 50;

                propertyGridItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum,
                    Group, "");
                propertyGridItem.InplaceButtons[1].ShowAlways = true;
                propertyGridItem.InplaceButtons[1].TabStop = false;
                propertyGridItem.Id = 60;

                propertyGridItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum,
                    Operator, "");
                propertyGridItem.InplaceButtons[1].ShowAlways = true;
                propertyGridItem.InplaceButtons[1].TabStop = false;
                propertyGridItem.Id = 70;

                if (clsHelper.DesignByRole)
                {
                    propertyGridItem = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum,
                       Role, "");
                    propertyGridItem.InplaceButtons[1].ShowAlways = true;
                    propertyGridItem.InplaceButtons[1].TabStop = false;
                    propertyGridItem.Id = 80;
                }

                Category.Expanded = true;  wndPropertyGrid.VariableItemsHeight = true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// All pick-lists start read-only; EnableDisablePropertyGridItems later unlocks only the
        /// one that matches the chosen option.
        /// </summary>
        private void DisableItems()
        {
            try
            {
                XtremePropertyGrid.PropertyGridItem Item = null;

                Item = wndPropertyGrid.FindItem(Company);
                Item.ReadOnly = true;

                Item = wndPropertyGrid.FindItem(Group);
                Item.ReadOnly = true;

                Item = wndPropertyGrid.FindItem(Operator);
                Item.ReadOnly = true;

                if (clsHelper.DesignByRole)
                {
                    Item = wndPropertyGrid.FindItem(Role);
                    Item.ReadOnly = true;
                }

                Item = null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        private void TranslateFormItems()
        {
            this.Text = clsHelper.getTranslation(this.Text, false);
        }

        /// <summary>
        /// Each fill method sends its own server query. The role list is loaded only when
        /// BuildPropertyGrid created the role row.
        /// </summary>
        private void FillComboBoxes()
        {
            try
            {
                fillCompany();
                fillGroup();
                fillOperator();

                if (clsHelper.DesignByRole)
                {
                    FillRoles();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Expects the response to hold Companies/Company elements with CompanyId and CompanyName
        /// children, and adds one entry per element as "id - name". Every entry gets constraint
        /// value 0, so the chosen company is recovered from the row's shown text via
        /// StripSelectedItem rather than from its Value. A response with no Company elements leaves
        /// the list empty.
        /// </summary>
        private void fillCompany()
        {
            XmlDocument docCompany = null;
            XmlNodeList nodeList = null;
            try
            {
                docCompany = new XmlDocument();
                docCompany.LoadXml( getListOfCompanies());
                nodeList = docCompany.SelectNodes("//Companies/Company");

                XtremePropertyGrid.PropertyGridItem Item = wndPropertyGrid.FindItem(Company);
                // Assigning Flags replaces the whole flag set with just the combo button.
                Item.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasComboButton;
                Item.InplaceButtons[1].ShowAlways = true;
                Item.ConstraintEdit = false;

                for (int intI = 0; intI < nodeList.Count; intI++)
                {
                    Item.Constraints.Add(nodeList.Item(intI).SelectSingleNode("CompanyId").InnerText.Trim()
                        + " - " + nodeList.Item(intI).SelectSingleNode("CompanyName").InnerText.Trim(), 0);
                }

                Item = null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                docCompany = null;
                nodeList = null;
            }
        }

        /// <summary>
        /// Same pattern as fillCompany, but over AdmOperGroup/Row elements, with entries "GroupCode
        /// - Name" that all carry value 0.
        /// </summary>
        private void fillGroup()
        {
            XmlDocument docGroup = null;
            XmlNodeList nodeList = null;
            XtremePropertyGrid.PropertyGridItem Item = null;

            try
            {
                docGroup = new XmlDocument();
                docGroup.LoadXml(getListOfGroups());
                nodeList = docGroup.SelectNodes("//AdmOperGroup/Row");

                Item = wndPropertyGrid.FindItem(Group);
                Item.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasComboButton;
                Item.InplaceButtons[1].ShowAlways = true;
                Item.ConstraintEdit = false;

                for (int intI = 0; intI < nodeList.Count; intI++)
                {
                    Item.Constraints.Add(nodeList.Item(intI).SelectSingleNode("GroupCode").InnerText.Trim()
                        + " - " + nodeList.Item(intI).SelectSingleNode("Name").InnerText.Trim(), 0);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                Item = null;
                docGroup = null;
                nodeList = null;
            }
        }

        /// <summary>
        /// Same pattern over AdmOperator/Row elements, with entries "Operator - Name" that all
        /// carry value 0.
        /// </summary>
        private void fillOperator()
        {
            XmlDocument docOperator = null;
            XmlNodeList nodeList = null;
            XtremePropertyGrid.PropertyGridItem Item = null;

            try
            {
                docOperator = new XmlDocument();
                docOperator.LoadXml(getListOfOperators());
                nodeList = docOperator.SelectNodes("//AdmOperator/Row");

                Item = wndPropertyGrid.FindItem(Operator);
                Item.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasComboButton;
                Item.InplaceButtons[1].ShowAlways = true;
                Item.ConstraintEdit = false;

                for (int intI = 0; intI < nodeList.Count; intI++)
                {
                    Item.Constraints.Add(nodeList.Item(intI).SelectSingleNode("Operator").InnerText.Trim()
                        + " - " + nodeList.Item(intI).SelectSingleNode("Name").InnerText.Trim(), 0);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                Item = null;
                docOperator = null;
                nodeList = null;
            }
        }

        /// <summary>
        /// Unlike the other lists, role entries show only the Description and carry their row index
        /// as value; the matching Role code is stored in myDictionary under that index. For
        /// example, the third row gets value 2, and choosing it makes getSelectedOption append
        /// myDictionary[2]. A second call on the same form would pass existing keys to
        /// Dictionary.Add, which throws; LoadForm calls it once.
        /// </summary>
        private void FillRoles()
        {
            XmlDocument docOperator = null;
            XmlNodeList nodeList = null;
            XtremePropertyGrid.PropertyGridItem Item = null;

            try
            {
                docOperator = new XmlDocument();
                docOperator.LoadXml(GetListOfRoles());
                nodeList = docOperator.SelectNodes("//AdmRole/Row");

                Item = wndPropertyGrid.FindItem(Role);
                Item.Flags = XtremePropertyGrid.PropertyItemFlags.ItemHasComboButton;
                Item.InplaceButtons[1].ShowAlways = true;
                Item.ConstraintEdit = false;

                for (int intI = 0; intI < nodeList.Count; intI++)
                {
                    Item.Constraints.Add(nodeList.Item(intI).SelectSingleNode("Description").InnerText.Trim(), intI);
                    myDictionary.Add(intI, nodeList.Item(intI).SelectSingleNode("Role").InnerText.Trim());
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                Item = null;
                docOperator = null;
                nodeList = null;
            }
        }

        /// <summary>
        /// Builds the request envelope shared by every server call in this form.
        /// FunctionInformation names the method and object, FunctionCredentials carries clsHelper's
        /// operator code, company id and language code, FunctionRequest is fixed, and FunctionData
        /// carries the query. clsHelper.callBOQuery sends the request and returns the response XML
        /// as a string, which fillCompany parses.
        /// </summary>
        private string getListOfCompanies()
        {
            StringBuilder fileBuffer = null;

            try
            {
                fileBuffer = new StringBuilder();
                fileBuffer.Append("<Report>");
                fileBuffer.Append("<FunctionInformation>");
                fileBuffer.Append("<FunctionMethod>Query</FunctionMethod>");
                fileBuffer.Append("<FunctionObject>COMQCO</FunctionObject>");
                fileBuffer.Append("</FunctionInformation>");

                fileBuffer.Append("<FunctionCredentials>");
                // CDATA lets the operator code and company id contain characters such as & or <
                // without breaking the request XML; the language code is inserted as plain text.
                fileBuffer.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                fileBuffer.Append("<Password/>");
                fileBuffer.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                fileBuffer.Append("<CompanyPassword/>");
                fileBuffer.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                fileBuffer.Append("<LogLevel/>");
                fileBuffer.Append("<ServiceAccount/>");
                fileBuffer.Append("<ExtendedData>");
                fileBuffer.Append("<Logon><reporting>Y</reporting></Logon>");
                fileBuffer.Append("</ExtendedData>");
                fileBuffer.Append("</FunctionCredentials>");

                fileBuffer.Append("<FunctionRequest><Printer/><Schema/>");
                fileBuffer.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                fileBuffer.Append("<ReportName>Customer Query</ReportName>");
                fileBuffer.Append("<ReportExtractType/>");
                fileBuffer.Append("</FunctionRequest>");

                fileBuffer.Append("<FunctionData>");
                fileBuffer.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // Unlike the group, operator and role requests, this one names no table or columns
                // inside Query.
                fileBuffer.Append("<FunctionXMLIn><Query></Query></FunctionXMLIn></FunctionData></Report>");

                string buffer = clsHelper.callBOQuery(fileBuffer.ToString());
                fileBuffer = null;

                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                fileBuffer = null;
            }
        }

        /// <summary>
        /// Same envelope as getListOfCompanies. Here the Query names table AdmOperGroup, asks for
        /// the GroupCode and Name columns and caps the result at 99999 rows, which matches the
        /// AdmOperGroup/Row path that fillGroup reads.
        /// </summary>
        private string getListOfGroups()
        {
            StringBuilder fileBuffer = null;

            try
            {
                fileBuffer = new StringBuilder();
                fileBuffer.Append("<Report>");
                fileBuffer.Append("<FunctionInformation>");
                fileBuffer.Append("<FunctionMethod>Query</FunctionMethod>");
                fileBuffer.Append("<FunctionObject>COMFND</FunctionObject>");
                fileBuffer.Append("</FunctionInformation>");

                fileBuffer.Append("<FunctionCredentials>");
                fileBuffer.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                fileBuffer.Append("<Password/>");
                fileBuffer.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                fileBuffer.Append("<CompanyPassword/>");
                fileBuffer.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                fileBuffer.Append("<LogLevel/>");
                fileBuffer.Append("<ServiceAccount/>");
                fileBuffer.Append("<ExtendedData>");
                fileBuffer.Append("<Logon><reporting>Y</reporting></Logon>");
                fileBuffer.Append("</ExtendedData>");
                fileBuffer.Append("</FunctionCredentials>");

                fileBuffer.Append("<FunctionRequest><Printer/><Schema/>");
                fileBuffer.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                fileBuffer.Append("<ReportName>Customer Query</ReportName>");
                fileBuffer.Append("<ReportExtractType/>");
                fileBuffer.Append("</FunctionRequest>");

                fileBuffer.Append("<FunctionData>");
                fileBuffer.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                fileBuffer.Append("<FunctionXMLIn><Query><TableName>AdmOperGroup</TableName><ReturnRows>99999</ReturnRows>");
                fileBuffer.Append("<Columns><Column>GroupCode</Column><Column>Name</Column></Columns></Query>");
                fileBuffer.Append("</FunctionXMLIn></FunctionData></Report>");

                string buffer = clsHelper.callBOQuery(fileBuffer.ToString());
                fileBuffer = null;

                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                fileBuffer = null;
            }
        }

        /// <summary>
        /// Same envelope with table AdmOperator and columns Operator and Name, read back by
        /// fillOperator.
        /// </summary>
        private string getListOfOperators()
        {
            StringBuilder fileBuffer = null;

            try
            {
                fileBuffer = new StringBuilder();
                fileBuffer.Append("<Report>");
                fileBuffer.Append("<FunctionInformation>");
                fileBuffer.Append("<FunctionMethod>Query</FunctionMethod>");
                fileBuffer.Append("<FunctionObject>COMFND</FunctionObject>");
                fileBuffer.Append("</FunctionInformation>");

                fileBuffer.Append("<FunctionCredentials>");
                fileBuffer.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                fileBuffer.Append("<Password/>");
                fileBuffer.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                fileBuffer.Append("<CompanyPassword/>");
                fileBuffer.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                fileBuffer.Append("<LogLevel/>");
                fileBuffer.Append("<ServiceAccount/>");
                fileBuffer.Append("<ExtendedData>");
                fileBuffer.Append("<Logon><reporting>Y</reporting></Logon>");
                fileBuffer.Append("</ExtendedData>");
                fileBuffer.Append("</FunctionCredentials>");

                fileBuffer.Append("<FunctionRequest><Printer/><Schema/>");
                fileBuffer.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                fileBuffer.Append("<ReportName>Customer Query</ReportName>");
                fileBuffer.Append("<ReportExtractType/>");
                fileBuffer.Append("</FunctionRequest>");

                fileBuffer.Append("<FunctionData>");
                fileBuffer.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                fileBuffer.Append("<FunctionXMLIn><Query><TableName>AdmOperator</TableName><ReturnRows>99999</ReturnRows>");
                fileBuffer.Append("<Columns><Column>Operator</Column><Column>Name</Column></Columns></Query>");
                fileBuffer.Append("</FunctionXMLIn></FunctionData></Report>");

                string buffer = clsHelper.callBOQuery(fileBuffer.ToString());
                fileBuffer = null;

                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                fileBuffer = null;
            }
        }

        /// <summary>
        /// Same envelope with table AdmRole and columns Role and Description, read back by
        /// FillRoles.
        /// </summary>
        private string GetListOfRoles()
        {
            StringBuilder fileBuffer = null;

            try
            {
                fileBuffer = new StringBuilder();
                fileBuffer.Append("<Report>");
                fileBuffer.Append("<FunctionInformation>");
                fileBuffer.Append("<FunctionMethod>Query</FunctionMethod>");
                fileBuffer.Append("<FunctionObject>COMFND</FunctionObject>");
                fileBuffer.Append("</FunctionInformation>");

                fileBuffer.Append("<FunctionCredentials>");
                fileBuffer.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                fileBuffer.Append("<Password/>");
                fileBuffer.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                fileBuffer.Append("<CompanyPassword/>");
                fileBuffer.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                fileBuffer.Append("<LogLevel/>");
                fileBuffer.Append("<ServiceAccount/>");
                fileBuffer.Append("<ExtendedData>");
                fileBuffer.Append("<Logon><reporting>Y</reporting></Logon>");
                fileBuffer.Append("</ExtendedData>");
                fileBuffer.Append("</FunctionCredentials>");

                fileBuffer.Append("<FunctionRequest><Printer/><Schema/>");
                fileBuffer.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                fileBuffer.Append("<ReportName>Customer Query</ReportName>");
                fileBuffer.Append("<ReportExtractType/>");
                fileBuffer.Append("</FunctionRequest>");

                fileBuffer.Append("<FunctionData>");
                fileBuffer.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                fileBuffer.Append("<FunctionXMLIn><Query><TableName>AdmRole</TableName><ReturnRows>99999</ReturnRows>");
                fileBuffer.Append("<Columns><Column>Role</Column><Column>Description</Column></Columns></Query>");
                fileBuffer.Append("</FunctionXMLIn></FunctionData></Report>");

                string buffer = clsHelper.callBOQuery(fileBuffer.ToString());
                fileBuffer = null;

                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                fileBuffer = null;
            }
        }

        #region New Item

        private void NewItemSelected(ComboBox SelectedCombo)
        {
        }

        #endregion New Item

        #region Copy Report

        /// <summary>
        /// When the server reports that the target exists, the user must confirm the overwrite. No
        /// is the default button, so Enter declines, and a No answer returns without copying and
        /// leaves the form open.
        /// </summary>
        private void CopyItemProcess()
        {
            try
            {
                if (checkIfFileExits())
                {
                    DialogResult result = MessageBox.Show(clsHelper.getError("420025"),
                        clsHelper.getTranslation("Report already exists", false),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);

                    if (result == DialogResult.Yes)
                    {
                        CopyItem();
                    }
                }
                else
                {
                    CopyItem();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Only a successful CopyServerFile shows the confirmation, tells the parent designer which
        /// report to select and closes the form; a false result returns silently with the form
        /// open. _sReportName is set to the full target name before closing, so it holds the
        /// created name afterwards.
        /// </summary>
        private void CopyItem()
        {
            try
            {
                if (CopyServerFile())
                {
                    MessageBox.Show(clsHelper.getError("420024", 
                        wndPropertyGrid.FindItem(30).Value.ToString()),
                        clsHelper.getTranslation("Report copied", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);

                    // The parent receives the action name Copy, the full target name and the flag
                    // passed to the constructor.
                    _myParent.SelectAfterAction("Copy", wndPropertyGrid.FindItem(30).Value.ToString(),
                        _CopyFromList);

                    _sReportName = wndPropertyGrid.FindItem(30).Value.ToString();
                    this.Close();
                }   
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    
        /// <summary>
        /// Rewrites the control-file XML passed to the constructor for the new report and saves it
        /// on the server. If present, the Template attribute on the first ReportControl/Control
        /// element becomes the full target name. The SaveValue attribute on ReportControl becomes
        /// ctl_&lt;root&gt;_system, which is also the name the file is saved under. Missing
        /// attributes are simply left unset.
        /// </summary>
        private void BuildTemplateControlFile()
        {
            try
            {
                string reportName = wndPropertyGrid.FindItem(30).Value.ToString();

                XmlDocument control = new XmlDocument();
                control.LoadXml(_ControlFile);

                if (control.SelectSingleNode("//ReportControl/Control") != null &&
                    control.SelectSingleNode("//ReportControl/Control").Attributes.GetNamedItem("Template") != null)
                {
                    control.SelectSingleNode("//ReportControl/Control").Attributes.
                        GetNamedItem("Template").Value = wndPropertyGrid.FindItem(30).Value.ToString();
                }

                // Root name
                if (reportName.StartsWith("tem_"))
                    reportName = clsHelper.GetRootReportName(reportName.Substring(4));
                else reportName = clsHelper.GetRootReportName(reportName);

                // The root comes from clsHelper.GetRootReportName after a leading tem_ is dropped.
                // For example, a target of tem_Sales_comp_X1 is passed as Sales_comp_X1, and if
                // that returns Sales the file becomes ctl_Sales_system. StartsWith here is
                // case-sensitive, so TEM_ is not stripped.
                if (control.SelectSingleNode("//ReportControl") != null &&
                    control.SelectSingleNode("//ReportControl").Attributes.GetNamedItem("SaveValue") != null)
                {
                    control.SelectSingleNode("//ReportControl").Attributes.
                        GetNamedItem("SaveValue").Value = "ctl_" + reportName + "_system";
                }

                // Saves even when neither attribute was found, so the saved file name depends only
                // on the target name.
                clsHelper.SaveControlFileToServer("ctl_" + reportName + "_system", control);

                reportName = null;
                control = null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Returns the suffix for the save-for option in item 13. Option 0 gives _system; 1 to 3
        /// give _comp_, _group_ or _oper_ plus the code before " - " in the chosen entry; 4 gives
        /// _role_ plus the role code looked up by index. For example, option 2 with group "G7 -
        /// Night" gives _group_G7, turning base name Sales into Sales_group_G7. Any other value
        /// leaves the result null, which adds nothing when concatenated.
        /// </summary>
        private string getSelectedOption()
        {
            try
            {
                string buffer = null;

                switch (wndPropertyGrid.FindItem(13).Value.ToString())
                {
                    case "0":
                        buffer = "_system";
                        break;
                    case "1":
                        buffer = "_comp_";
                        // Company entries all carry value 0, so MaskedText (the shown text) is
                        // what identifies the choice. If that text is empty, StripSelectedItem
                        // returns two nulls and the suffix is just _comp_.
                        string[] strings = StripSelectedItem(wndPropertyGrid.FindItem(50).MaskedText.ToString());
                        buffer += strings[0];

                        break;
                    case "2":
                        buffer = "_group_";
                        strings = StripSelectedItem(wndPropertyGrid.FindItem(60).MaskedText.ToString());
                        buffer += strings[0];

                        break;
                    case "3":
                        buffer = "_oper_";
                        strings = StripSelectedItem(wndPropertyGrid.FindItem(70).MaskedText.ToString());
                        buffer += strings[0];

                        break;

                    case "4":
                        buffer = "_role_";
                        // The role row's Value is the index set in FillRoles. An empty value
                        // leaves the suffix as _role_ alone; otherwise the index is mapped to the
                        // role code through myDictionary.
                        string roleValue = Convert.ToString(wndPropertyGrid.FindItem(80).Value);
                        if (roleValue != string.Empty)
                            buffer += this.myDictionary[Convert.ToInt32(roleValue)];

                        break;
                }

                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Splits "code - name" at the first " - " into the code and the remainder; for example,
        /// "X1 - North - East" gives "X1" and "North - East". An empty string skips the loop and
        /// returns an array of two nulls.
        /// </summary>
        private string[] StripSelectedItem(string ItemToBeStriped)
        {
            try
            {
                string[] buffer = new string[2];

                for (int intI = 0; intI < ItemToBeStriped.Length; intI++)
                {
                    if (ItemToBeStriped.Substring(intI, 3) == " - ")
                    {
                        buffer[0] = ItemToBeStriped.Substring(0, intI);
                        buffer[1] = ItemToBeStriped.Substring(intI + 3);
                        break;
                    }
                }

                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Asks the server, with file type TM and ValidateOnly Y, whether the target name in item
        /// 30 already exists. Returns true only when the trimmed text of
        /// SetupComset/Item/FileExists is exactly Y. The name is sent as shown, without the .rpt
        /// that CopyServerFile adds. A missing FileExists node makes SelectSingleNode return null,
        /// and the resulting exception reaches PerformCopy.
        /// </summary>
        private bool checkIfFileExits()
        {
            StringBuilder fileBuffer = null;
            XmlDocument docOperator = null;

            try
            {
                bool buffer = false;

                fileBuffer = new StringBuilder();
                fileBuffer.Append("<Report>");
                fileBuffer.Append("<FunctionInformation>");
                fileBuffer.Append("<FunctionMethod>Update</FunctionMethod>");
                fileBuffer.Append("<FunctionObject>COMSET</FunctionObject>");
                fileBuffer.Append("</FunctionInformation>");

                fileBuffer.Append("<FunctionCredentials>");
                fileBuffer.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                fileBuffer.Append("<Password/>");
                fileBuffer.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                fileBuffer.Append("<CompanyPassword/>");
                fileBuffer.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                fileBuffer.Append("<LogLevel/>");
                fileBuffer.Append("<ServiceAccount/>");
                fileBuffer.Append("<ExtendedData>");
                fileBuffer.Append("<Logon><reporting>Y</reporting></Logon>");
                fileBuffer.Append("</ExtendedData>");
                fileBuffer.Append("</FunctionCredentials>");

                fileBuffer.Append("<FunctionRequest><Printer/><Schema/>");
                fileBuffer.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                fileBuffer.Append("<ReportName>Customer Query</ReportName>");
                fileBuffer.Append("<ReportExtractType/>");
                fileBuffer.Append("</FunctionRequest>");

                fileBuffer.Append("<FunctionData>");
                fileBuffer.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>TM</filetype>");
                fileBuffer.Append("<filename><![CDATA[" + wndPropertyGrid.FindItem(30).Value.ToString() + "]]></filename>");
                fileBuffer.Append("<ValidateOnly>Y</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");

                fileBuffer.Append("<FunctionXMLIn>");
                fileBuffer.Append("</FunctionXMLIn></FunctionData></Report>");

                docOperator = new XmlDocument();
                docOperator.LoadXml(clsHelper.callBOQuery(fileBuffer.ToString()));
                string strValue = docOperator.SelectSingleNode("//SetupComset/Item/FileExists").InnerText.Trim();

                if (strValue == "Y")
                {
                    buffer = true;
                }
                else
                {
                    buffer = false;
                }
                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                fileBuffer = null;
                docOperator = null;
            }
        }

        /// <summary>
        /// Asks the server, with file type CP and ValidateOnly N, to copy &lt;item 10&gt;.rpt to
        /// &lt;item 30&gt;.rpt; for example, Sales_system.rpt to Sales_comp_X1.rpt. Success means
        /// the trimmed RecordsWritten text is exactly 1, and only then is the control file rebuilt.
        /// Any other count returns false and writes no control file. An exception from
        /// BuildTemplateControlFile surfaces after the report has been copied, so CopyItem shows no
        /// confirmation.
        /// </summary>
        private bool CopyServerFile()
        {
            StringBuilder fileBuffer = null;
            XmlDocument docOperator = null;
            try
            {
                bool buffer = false;

                fileBuffer = new StringBuilder();
                fileBuffer.Append("<Report>");
                fileBuffer.Append("<FunctionInformation>");
                fileBuffer.Append("<FunctionMethod>Update</FunctionMethod>");
                fileBuffer.Append("<FunctionObject>COMSET</FunctionObject>");
                fileBuffer.Append("</FunctionInformation>");

                fileBuffer.Append("<FunctionCredentials>");
                fileBuffer.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                fileBuffer.Append("<Password/>");
                fileBuffer.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                fileBuffer.Append("<CompanyPassword/>");
                fileBuffer.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                fileBuffer.Append("<LogLevel/>");
                fileBuffer.Append("<ServiceAccount/>");
                fileBuffer.Append("<ExtendedData>");
                fileBuffer.Append("<Logon><reporting>Y</reporting></Logon>");
                fileBuffer.Append("</ExtendedData>");
                fileBuffer.Append("</FunctionCredentials>");

                fileBuffer.Append("<FunctionRequest><Printer/><Schema/>");
                fileBuffer.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                fileBuffer.Append("<ReportName>Customer Query</ReportName>");
                fileBuffer.Append("<ReportExtractType/>");
                fileBuffer.Append("</FunctionRequest>");

                fileBuffer.Append("<FunctionData>");
                fileBuffer.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>CP</filetype>");
                fileBuffer.Append("<filename><![CDATA[" + wndPropertyGrid.FindItem(10).Value.ToString() + ".rpt]]></filename>");
                fileBuffer.Append("<filecopyto><![CDATA[" + wndPropertyGrid.FindItem(30).Value.ToString() + ".rpt]]></filecopyto>");
                fileBuffer.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                fileBuffer.Append("<FunctionXMLIn><try>1</try>");
                fileBuffer.Append("</FunctionXMLIn></FunctionData></Report>");

                docOperator = new XmlDocument();
                docOperator.LoadXml(clsHelper.callBOQuery(fileBuffer.ToString()));
                string strValue = docOperator.SelectSingleNode("//SetupComset/StatusOfItems/RecordsWritten").InnerText.Trim();

                if (strValue == "1")
                {
                    buffer = true;
                    BuildTemplateControlFile();
                }
                else
                {
                    buffer = false;
                }
           
                return buffer;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                fileBuffer = null;
                docOperator = null;
            }
        }

        #endregion Copy Report

        #region Close Item

        /// <summary>
        /// Toolbar Close path. It drops the role map before closing, so getSelectedOption must not
        /// run for option 4 afterwards.
        /// </summary>
        private void CloseForm()
        {
            try
            {
                myDictionary = null;
                this.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, clsHelper.getTranslation("Unable to Close Item", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion Close Item

        #endregion Methods

        #region Nested Classes

        /// <summary>
        /// Clears the caption strings. Once they are null, caption lookups such as
        /// FindItem(Company) no longer address the pick-list rows.
        /// </summary>
        private void frmCopyReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                AllCompanies = null;
                Company = null;
                Group = null;
                Operator = null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        #region EventHandlersCalls

        #region PropertyGrid

        /// <summary>
        /// Option and pick-list changes are handled inside EnableDisablePropertyGridItems; this
        /// handler adds the base-name case and rebuilds item 30 when item 20 changes.
        /// </summary>
        private void wndPropertyGrid_ValueChanged(object sender, 
            AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {   
                EnableDisablePropertyGridItems(e);

                if (e.item.Id == 20)
                {
                    wndPropertyGrid.FindItem(30).Value = e.item.Value + getSelectedOption();
                }   
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// When the option in item 13 changes, every pick-list is first unlocked, then all but the
        /// one matching the new option are locked again. Option 0 locks all of them; 1 leaves
        /// company editable, 2 group, 3 operator and 4 role. Afterwards, a change to the option or
        /// to any pick-list rebuilds the target as item 20 plus getSelectedOption. int.Parse throws
        /// on a non-numeric option value.
        /// </summary>
        private void EnableDisablePropertyGridItems(AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                XtremePropertyGrid.PropertyGridItem Item = null;

                if (e.item.Id == 13)
                {
                    Item = wndPropertyGrid.FindItem(Company);
                    Item.ReadOnly = false;

                    Item = wndPropertyGrid.FindItem(Group);
                    Item.ReadOnly = false;

                    Item = wndPropertyGrid.FindItem(Operator);
                    Item.ReadOnly = false;
                    
                    if (clsHelper.DesignByRole)
                    {
                        Item = wndPropertyGrid.FindItem(Role);
                        Item.ReadOnly = false;
                    }

                    // Option values are the 0 to 4 constraint values set in BuildPropertyGrid.
                    // Case 4 only arises when DesignByRole added the role option, so it touches no
                    // role row.
                    switch (int.Parse(e.item.Value.ToString()))
                    { 
                        case 0:
                            Item = wndPropertyGrid.FindItem(Company);
                            Item.ReadOnly = true;

                            Item = wndPropertyGrid.FindItem(Group);
                            Item.ReadOnly = true;

                            Item = wndPropertyGrid.FindItem(Operator);
                            Item.ReadOnly = true;

                            if (clsHelper.DesignByRole)
                            {
                                Item = wndPropertyGrid.FindItem(Role);
                                Item.ReadOnly = true;
                            }

                            break;
                        case 1:
                            Item = wndPropertyGrid.FindItem(Group);
                            Item.ReadOnly = true;

                            Item = wndPropertyGrid.FindItem(Operator);
                            Item.ReadOnly = true;

                            if (clsHelper.DesignByRole)
                            {
                                Item = wndPropertyGrid.FindItem(Role);
                                Item.ReadOnly = true;
                            }
                            break;
                        case 2:
                            Item = wndPropertyGrid.FindItem(Company);
                            Item.ReadOnly = true;

                            Item = wndPropertyGrid.FindItem(Operator);
                            Item.ReadOnly = true;

                            if (clsHelper.DesignByRole)
                            {
                                Item = wndPropertyGrid.FindItem(Role);
                                Item.ReadOnly = true;
                            }
                            break;
                        case 3:
                            Item = wndPropertyGrid.FindItem(Company);
                            Item.ReadOnly = true;

                            Item = wndPropertyGrid.FindItem(Group);
                            Item.ReadOnly = true;

                            if (clsHelper.DesignByRole)
                            {
                                Item = wndPropertyGrid.FindItem(Role);
                                Item.ReadOnly = true;
                            }
                            break;

                        case 4:
                            Item = wndPropertyGrid.FindItem(Company);
                            Item.ReadOnly = true;

                            Item = wndPropertyGrid.FindItem(Group);
                            Item.ReadOnly = true;

                            Item = wndPropertyGrid.FindItem(Operator);
                            Item.ReadOnly = true;

                            break;

                    }

                }

                if (e.item.Id == 13)
                {
                    wndPropertyGrid.FindItem(30).Value = wndPropertyGrid.FindItem(20).Value + getSelectedOption();
                }

                // Ids 50, 60, 70 and 80 are the company, group, operator and role rows. A new
                // choice there changes the suffix only when it belongs to the selected option.
                if (e.item.Id == 70 || e.item.Id == 60 || e.item.Id == 50 || e.item.Id == 80)
                {
                    wndPropertyGrid.FindItem(30).Value = wndPropertyGrid.FindItem(20).Value + getSelectedOption();
                }

            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        private void wndPropertyGrid_KeyDownEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEvent e)
        {
           
        }


        /// <summary>
        /// Runs on each key release in the grid, whichever row has focus, and refreshes the
        /// target's shown text.
        /// </summary>
        private void wndPropertyGrid_KeyUpEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEvent e)
        {
            try
            {
                // While the user is typing, the target shows the typed name with the current option
                // suffix from getSelectedOption.
                wndPropertyGrid.FindItem(30).MaskedText = wndPropertyGrid.FindItem(20).MaskedText + getSelectedOption();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        #endregion PropertyGrid

        #region Copy
        
        /// <summary>
        /// Validates the target in item 30 before copying. Characters from
        /// Path.GetInvalidPathChars, and then those in clsModule.illegalCharacter, each stop the
        /// copy with the same message and put item 30 into edit. A target whose shown text equals
        /// the source's is refused. Any exception from the checks or the copy, including server and
        /// XML errors passed up by rethrow, is shown here, so this is where copy failures reach the
        /// user.
        /// </summary>
        private void PerformCopy()
        {
            try
            {
                wndPropertyGrid.FindItem(30).Selected = true;

                if (wndPropertyGrid.FindItem(30).Value.ToString().IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    System.Windows.Forms.MessageBox.Show(clsHelper.getError("420027", 
                        clsHelper.getTranslation("report name", false), clsModule.GetIllegalCharacters()),
                        clsHelper.getTranslation("Illegal name", false),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    wndPropertyGrid.FindItem(30).StartEdit();
                    return;
                }

                // A second check, against the application's own set of disallowed characters, with
                // the same message and return.
                if (wndPropertyGrid.FindItem(30).Value.ToString().IndexOfAny(clsModule.illegalCharacter) >= 0)
                {
                    System.Windows.Forms.MessageBox.Show(clsHelper.getError("420027", clsHelper.getTranslation("report name", false),
                        clsModule.GetIllegalCharacters()), clsHelper.getTranslation("Illegal name", false),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    wndPropertyGrid.FindItem(30).StartEdit();
                    return;
                }

                // string == compares ordinally and case-sensitively, so names that differ only in
                // case pass this check and go to the server.
                if (wndPropertyGrid.FindItem(10).MaskedText == wndPropertyGrid.FindItem(30).MaskedText)
                {
                    MessageBox.Show(clsHelper.getTranslation("Cannot copy a file onto itself.", false),
                        clsHelper.getTranslation("Unable to Save File", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    CopyItemProcess();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, clsHelper.getTranslation("Unable to Save File", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion Copy

        #endregion EventHandlersCalls

        #region CommandBar Event Handler

        /// <summary>
        /// The ids match the toolbar buttons added in BuildCommandBars; any other id is ignored.
        /// </summary>
        private void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case 1: PerformCopy();
                    break;
                case 2: CloseForm();
                    break;
            }
        }
       
        #endregion CommandBar Event Handler

        #endregion Nested Classes
    }
}
