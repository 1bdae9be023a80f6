/*
 * Lets the user save a copy of an XML menu or form definition for one audience: the whole system,
 * a company, an operator group, an operator or, with DesignByRole on, a role. Loading builds a
 * toolbar, translates captions, builds a property grid of an option item plus one list per
 * audience, fills the lists from queries sent through clsHelper.callBOQuery and locks them until
 * an option is chosen. Saving copies the caller's document, stamps audience attributes on its
 * root, derives a file name, asks whether that name exists, confirms any overwrite, then sends the
 * write request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using XtremePropertyGrid;
using XtremeCommandBars;
using AxXtremeCommandBars;
using System.Xml;
using SRS_Reporting_Services_Server.CodeJock;

namespace SRS_Reporting_Services_Server.SaveFor
{
    public partial class frmSaveFor : Form
    {
        /// <summary>
        /// Caption key passed by the caller; TranslateFormItems translates it into the window text.
        /// </summary>
        private string FormTitle;
        /// <summary>
        /// 0 saves a menu and 1 saves a form, as TranslateFormItems maps it; any other value leaves
        /// the file name prefix, NameId and file type unset.
        /// </summary>
        private int SaveType;
        /// <summary>
        /// The caller's document; it is not modified here, because getSelectedOption works on a
        /// fresh copy on every save attempt.
        /// </summary>
        private XmlDocument DocumentToSave;
        /// <summary>
        /// Copy of DocumentToSave with the audience attributes stamped on its root.
        /// getSelectedOption rebuilds it, and checkIfItemExits embeds it whole in each request, so
        /// BuildFileName must run before those requests.
        /// </summary>
        private XmlDocument NewDocumentToSave;
        /// <summary>
        /// Translated item kind, menu or form, shown in the save and overwrite messages.
        /// </summary>
        private string SaveItemName;
        /// <summary>
        /// File name prefix, reportmenu_ for menus or frm_ plus FormName plus _ for forms, to which
        /// the audience suffix is appended.
        /// </summary>
        private string BuildItemName;
        /// <summary>
        /// Written to the root Name attribute for the system audience; empty for forms.
        /// </summary>
        private string NameId;
        /// <summary>
        /// Sent as the filetype parameter: MF for menus, RF for forms.
        /// </summary>
        private string ItemFileType;
        /// <summary>
        /// Embedded in the form file name prefix; only the four-argument constructor sets it.
        /// </summary>
        private string FormName;
        /// <summary>
        /// Translated captions. Company, Group, Operator and Role serve both as grid item captions
        /// and as the keys FindItem uses to fetch those items, so BuildPropertyGrid must set them
        /// before any such lookup.
        /// </summary>
        private string AllCompanies;
        private string Company;
        private string Group;
        private string Operator;
        private string Role;

        /// <summary>
        /// Maps each role's position in the Role list to its role code. FillRoles fills it and
        /// getSelectedOption reads it for the role audience; since the list shows only
        /// descriptions, this is the only route back to the code.
        /// </summary>
        private Dictionary<Int32, String> myDictionary = new Dictionary<Int32, String>();

        /// <summary>
        /// Leaves FormTitle, DocumentToSave and FormName unset and SaveType at 0.
        /// </summary>
        public frmSaveFor()
        {
            // The global settings objects come from field initializers, which run before this
            // body. Licences and theme images are set ahead of InitializeComponent so they are
            // already in place when the grid and command bar controls are created.
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            C_CommandBar.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            InitializeComponent();
        }

        /// <summary>
        /// Takes no form name; with SaveType 1 the prefix would come out as frm__ because a null
        /// FormName concatenates as empty.
        /// </summary>
        public frmSaveFor(String sFormTitle, int iSaveType, XmlDocument xmlDocumentToSave)
        {
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            C_CommandBar.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            InitializeComponent();

            // Only stored here; translation and use wait for LoadForm, which runs on the Load
            // event.
            FormTitle = sFormTitle;
            SaveType = iSaveType;
            DocumentToSave = xmlDocumentToSave;

        }

        /// <summary>
        /// Takes the form name needed for SaveType 1 file names, e.g. FormName Sales gives the
        /// prefix frm_Sales_.
        /// </summary>
        public frmSaveFor(String sFormTitle, int iSaveType, XmlDocument xmlDocumentToSave, String sFormName)
        {
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            C_CommandBar.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();

            FormTitle = sFormTitle;
            SaveType = iSaveType;
            DocumentToSave = xmlDocumentToSave;
            FormName = sFormName;
        }

        /// <summary>
        /// Any failure while building the form is shown here rather than propagated, so the form
        /// still opens, possibly with an empty or partial grid.
        /// </summary>
        private void frmSaveFor_Load(object sender, EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch(Exception ex)
            {
                // The caption is translated, but the message is the exception text as is.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load"),MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Drops the form's references after it has closed; errors are shown, not thrown.
        /// </summary>
        private void frmSaveFor_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                CloseForm();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs the same save path as toolbar command 1 and shows any failure in a message box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try {
                SaveItemProcess();
            } catch (Exception err) {
                MessageBox.Show(err.Message, clsHelper.getTranslation("Unable to Save Menu"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Applies the shared theme to the grid and the command bars. LoadForm calls this from its
        /// finally block, so it runs even when building the form fails.
        /// </summary>
        private void SetUIThemes()
        {
            this.wndPropertyGrid.VisualTheme = SRSCodeJockThemescs.GetPropertyGridTheme;
            this.CommandBars.VisualTheme = SRSCodeJockThemescs.GetCommandBarsTheme;
        }

        /// <summary>
        /// Hides the default menu bar and adds a top toolbar with command 1 (Save, icon 1) and
        /// command 2 (Close); CommandBars_Execute dispatches on these ids. Errors are shown with an
        /// untranslated caption and swallowed, so LoadForm goes on with its next step.
        /// </summary>
        private void BuildCommandBars()
        {
            try
            {
                this.CommandBars.ActiveMenuBar.Visible = false;
                this.CommandBars.ActiveMenuBar.Closeable = false;
                this.CommandBars.ActiveMenuBar.ShowGripper = true;
                this.CommandBars.ActiveMenuBar.ShowExpandButton = false;

                // Links the image manager's icons, which the buttons' IconId values refer to.
                CommandBars.Icons = axImageManager1.Icons;

                // The toolbar docks at the top; SetReportControlBounds later leaves
                // CommandBars.Height free above the grid for it.
                SimultorToolBar = this.CommandBars.Add("SaveForToolbar", XTPBarPosition.xtpBarTop);
                SimultorToolBar.EnableDocking(XTPToolBarFlags.xtpFlagHideWrap);
                SimultorToolBar.DefaultButtonStyle = XTPButtonStyle.xtpButtonIconAndCaption;
                SimultorToolBar.Visible = true;

                // The second argument is the command id tested in CommandBars_Execute.
                // cmdRecordInCMS is reused and ends up holding the Close button.
                cmdRecordInCMS = (CommandBarButton)SimultorToolBar.Controls.Add(XTPControlType.xtpControlButton, 1, clsHelper.getTranslation("&Save", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XTPButtonStyle.xtpButtonIconAndCaption;
                cmdRecordInCMS.IconId = 1;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Save", true);

                cmdRecordInCMS = (CommandBarButton)SimultorToolBar.Controls.Add(XTPControlType.xtpControlButton, 2, clsHelper.getTranslation("&Close", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XTPButtonStyle.xtpButtonIconAndCaption;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Close", true);

                this.CommandBars.Refresh();
            }
            catch (Exception err) {
                MessageBox.Show(err.Message, "Error on Build ToolBar",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves in two phases. A ValidateOnly Y request asks whether the file name exists, and
        /// only then does a ValidateOnly N request write it. A write counts as done when the reply
        /// reports a nonzero RecordsWritten; then the success message shows, clsModule.saveForSaved
        /// is set and the form closes. A zero count ends silently and leaves the form open.
        /// </summary>
        private void SaveItemProcess() 
        {
            try {
                // Must come first: besides the name, it rebuilds NewDocumentToSave, which both
                // requests embed.
                String fileName = BuildFileName();

                if (checkIfItemExits(fileName, "Y"))
                {
                    // Shows helper message 420006 filled with the item name. No is the default
                    // button, and answering No ends the save with nothing written.
                    DialogResult dialogResult = MessageBox.Show(clsHelper.getError("420006", SaveItemName), clsHelper.getTranslation("Item already exists"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

                    if (dialogResult == DialogResult.Yes)
                    {
                        // Same write call as the new-name branch below.
                        if (checkIfItemExits(fileName, "N"))
                        {
                            MessageBox.Show(clsHelper.getError("420007", SaveItemName, fileName), clsHelper.getTranslation(SaveItemName + " saved"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            // Tells code outside this form that a save happened; it is set only
                            // after a successful write.
                            clsModule.saveForSaved = true;
                            Close();
                        }
                    }
                }
                else
                {
                    if (checkIfItemExits(fileName, "N"))
                    {
                        MessageBox.Show(clsHelper.getError("420007", SaveItemName, fileName), clsHelper.getTranslation(SaveItemName + " saved"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        clsModule.saveForSaved = true;
                        Close();
                    }
                }
            }
            catch (Exception err) {
                // Errors from building the name, such as no list entry picked, or from the request
                // are shown here, and the form stays open.
                MessageBox.Show(err.Message, clsHelper.getTranslation("Unable to Save Menu"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Returns BuildItemName plus the audience suffix, e.g. reportmenu_ plus system gives
        /// reportmenu_system. When getSelectedOption falls to its default case the suffix is null,
        /// and the name is the bare prefix.
        /// </summary>
        private String BuildFileName()
        {
            try
            {
                
                String BuildThisItemName = BuildItemName;
                BuildThisItemName += getSelectedOption();
                return BuildThisItemName;
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Reads the option item and returns the file name suffix for the chosen audience. As a
        /// side effect it rebuilds NewDocumentToSave with root attributes Type 1 to 5, Name,
        /// SaveValue (prefix plus suffix, equal to the file name) and, for menus only, Description.
        /// The root must already carry these attributes, because GetNamedItem returns null for a
        /// missing one and setting its Value then throws.
        /// </summary>
        private String getSelectedOption()
        {
            try
            {
                // Reparsing OuterXml gives an independent copy, so repeated save attempts start
                // from the caller's unchanged document.
                NewDocumentToSave = new XmlDocument();
                NewDocumentToSave.LoadXml(DocumentToSave.DocumentElement.OuterXml.ToString());
                XmlNode rootNode = NewDocumentToSave.DocumentElement;

                // Id 13 is the option item created in BuildPropertyGrid; its Value is the
                // constraint value of the chosen option.
                Object selectedChoice = wndPropertyGrid.FindItem(13).Value;

                String choice = null;
                String[] selectedOption = null;

                // The values are those registered in BuildPropertyGrid: 0 system, 1 company, 2
                // group, 3 operator, 4 role.
                switch (int.Parse(selectedChoice.ToString())) 
                {
                    case (0):
                        choice = "system";

                        // Build Type for Save for Validation
                        rootNode.Attributes.GetNamedItem("Type").Value = "1";
                        // Menus get NameId reportmenu here; forms get the empty string.
                        rootNode.Attributes.GetNamedItem("Name").Value = NameId;

                        if (SaveType == 0) {
                            rootNode.Attributes.GetNamedItem("Description").Value = "System";
                        }

                        rootNode.Attributes.GetNamedItem("SaveValue").Value = BuildItemName+"system";

                        break;
                    case (1):

                        // Uses the list text rather than its value, because fillCompany gives
                        // every entry value 0. E.g. 01 - Main yields suffix comp_01 and Name Main,
                        // and for a form named Sales the SaveValue is frm_Sales_comp_01.
                        choice = "comp_";

                        // Split out Company Code
                        selectedOption = StripSelectedItem(wndPropertyGrid.FindItem(50).MaskedText.ToString());

                        choice += selectedOption[0];

                        rootNode.Attributes.GetNamedItem("Type").Value = "2";
                        rootNode.Attributes.GetNamedItem("Name").Value = selectedOption[1];

                        if (SaveType == 0) {
                            rootNode.Attributes.GetNamedItem("Description").Value = selectedOption[1];
                        }

                        rootNode.Attributes.GetNamedItem("SaveValue").Value = BuildItemName + choice;
                        break;
                    case (2):

                        // Same split as the company case, applied to the Group list text (id 60),
                        // giving group_ plus the group code and the group name as Name.
                        choice = "group_";

                        // Split out Group Code
                        selectedOption = StripSelectedItem(wndPropertyGrid.FindItem(60).MaskedText.ToString());

                        choice += selectedOption[0];

                        rootNode.Attributes.GetNamedItem("Type").Value = "3";
                        rootNode.Attributes.GetNamedItem("Name").Value = selectedOption[1];

                        if (SaveType == 0) {
                            rootNode.Attributes.GetNamedItem("Description").Value = selectedOption[1];
                        }

                        rootNode.Attributes.GetNamedItem("SaveValue").Value = BuildItemName + choice;
                        break;
                    case (3):
                        // Same split on the Operator list text (id 70), giving oper_ plus the
                        // operator code.
                        choice = "oper_";

                        selectedOption = StripSelectedItem(wndPropertyGrid.FindItem(70).MaskedText.ToString());

                        
                        choice += selectedOption[0];

                        rootNode.Attributes.GetNamedItem("Type").Value = "4";
                        rootNode.Attributes.GetNamedItem("Name").Value = selectedOption[1];

                        if (SaveType == 0)
                        {
                            rootNode.Attributes.GetNamedItem("Description").Value = selectedOption[1];
                        }

                        rootNode.Attributes.GetNamedItem("SaveValue").Value = BuildItemName + choice;
                        break;
                    case (4):
                        // Roles work differently: the list shows only descriptions, so the Role
                        // item's Value is used as the index FillRoles stored and looked up in
                        // myDictionary for the role code, while Name and Description take the
                        // shown text. An index with no entry throws KeyNotFoundException.
                        choice = "role_";
                        choice += myDictionary[Convert.ToInt32(wndPropertyGrid.FindItem(80).Value)];
                        
                        rootNode.Attributes.GetNamedItem("Type").Value = "5";
                        rootNode.Attributes.GetNamedItem("Name").Value = wndPropertyGrid.FindItem(80).MaskedText.ToString();

                        if (SaveType == 0)
                        {
                            rootNode.Attributes.GetNamedItem("Description").Value = wndPropertyGrid.FindItem(80).MaskedText.ToString();
                        }
                        rootNode.Attributes.GetNamedItem("SaveValue").Value = BuildItemName + choice;
                        break;
                    // Any other value leaves choice null and the copied document's attributes
                    // unchanged.
                    default:
                        break;
                }

                return choice;
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Splits at the first " - ", so "01 - Main - North" gives "01" and "Main - North"; a code
        /// containing " - " would be cut short. The bound i &lt;= Length - 3 keeps Substring(i, 3)
        /// in range. Input without the separator, including text shorter than 3 characters, throws.
        /// </summary>
        private String[] StripSelectedItem (String ItemToBeStriped) {
            try {
                String[] stripedValue = new String[2];

                for (int i = 0; i <= ItemToBeStriped.Length - 3; i++) {
                    if (ItemToBeStriped.Substring(i, 3) == " - ") {
                        stripedValue[0] = ItemToBeStriped.Substring(0, i);
                        stripedValue[1] = ItemToBeStriped.Substring(i+3);
                        break;
                    }
                }

                // Only a missing separator is caught here. Text that begins with the separator
                // yields an empty code, so the suffix becomes just comp_, group_ or oper_.
                if (stripedValue[0] == null) throw new Exception(clsHelper.getTranslation("Please select an entry from the list"));

                ItemToBeStriped = null;

                return stripedValue;
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Sends one COMSET Update request carrying the file type, file name, ValidateOnly flag and
        /// NewDocumentToSave's root. With Y it returns whether Item/FileExists in the reply is Y;
        /// with N, which performs the write, it returns whether StatusOfItems/RecordsWritten is
        /// anything but 0. A reply lacking the expected node makes SelectSingleNode return null,
        /// and reading InnerText then throws.
        /// </summary>
        private Boolean checkIfItemExits(String fileName, String validateOnly)
        {
            try
            {
                Boolean exists = false;
                StringBuilder xmlMenu = new StringBuilder();

                xmlMenu.Append("<Report>");
                xmlMenu.Append("<FunctionInformation>");
                xmlMenu.Append("<FunctionMethod>Update</FunctionMethod>");
                xmlMenu.Append("<FunctionObject>COMSET</FunctionObject>");
                xmlMenu.Append("</FunctionInformation>");
                xmlMenu.Append("<FunctionCredentials>");
                // The user and company values, the file type and the file name go inside CDATA
                // sections; LanguageCode, ValidateOnly and the embedded document are inserted as
                // they are.
                xmlMenu.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlMenu.Append("<Password/>");
                xmlMenu.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlMenu.Append("<CompanyPassword/>");
                xmlMenu.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlMenu.Append("<LogLevel/>");
                xmlMenu.Append("<ServiceAccount/>");
                xmlMenu.Append("<ExtendedData>");
                xmlMenu.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlMenu.Append("</ExtendedData>");
                xmlMenu.Append("</FunctionCredentials>");
                xmlMenu.Append("<FunctionRequest><Printer/><Schema/>");
                xmlMenu.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlMenu.Append("<ReportName>Customer Query</ReportName>");
                xmlMenu.Append("<ReportExtractType/>");
                xmlMenu.Append("</FunctionRequest>");           
                xmlMenu.Append("<FunctionData>");
                xmlMenu.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype><![CDATA[" + ItemFileType + "]]></filetype>");
                xmlMenu.Append("<filename><![CDATA[" + fileName + "]]></filename>");
                xmlMenu.Append("<ValidateOnly>" + validateOnly + "</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                xmlMenu.Append("<FunctionXMLIn>");
                // Relies on BuildFileName having run earlier in the same save, since
                // NewDocumentToSave is null before the first call.
                xmlMenu.Append(NewDocumentToSave.DocumentElement.OuterXml);
                xmlMenu.Append("</FunctionXMLIn></FunctionData></Report>");

                XmlDocument xmlResponse = new XmlDocument();
                // The reply must parse as XML; a parse failure throws back into SaveItemProcess.
                xmlResponse.LoadXml(clsHelper.callBOQuery(xmlMenu.ToString()));

                if (validateOnly == "Y")
                {
                    // The comparison is exact after trimming, so y or YES count as not existing.
                    String availability = xmlResponse.SelectSingleNode("//SetupComset/Item/FileExists").InnerText.Trim();

                    if (availability == "Y")
                    {
                        exists = true;
                    }
                    else
                    {
                        exists = false;
                    }
                    availability = null;

                }
                else {
                    // Any value other than the string 0, including 00 or other text, counts as
                    // written.
                    String availability = xmlResponse.SelectSingleNode("//SetupComset/StatusOfItems/RecordsWritten").InnerText.Trim();

                    if (availability == "0")
                    {
                        exists = false;
                    }
                    else
                    {
                        exists = true;
                    }
                    availability = null;
                }

                fileName = null;
                validateOnly = null;
                xmlResponse = null;
                xmlMenu = null;

                return exists;
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// The steps must keep this order. TranslateFormItems sets the window text and file name
        /// fields, BuildPropertyGrid uses that text and creates the items and captions that
        /// FillComboBoxes and DisableItems look up, and bounds are set last, once the toolbar
        /// exists. The first exception skips the remaining steps and goes to frmSaveFor_Load.
        /// </summary>
        private void LoadForm() {
            try { 
                this.BuildCommandBars();
                this.TranslateFormItems();
                this.BuildPropertyGrid();
                this.FillComboBoxes();
                this.DisableItems();
                this.SetReportControlBounds();
            }
            catch (Exception err) {
                throw err;
            }
            finally {
                SetUIThemes();
            }
        }

        /// <summary>
        /// Places the grid under the toolbar so it fills the rest of the command bars' client
        /// rectangle. The four values GetClientRect yields serve as x, y base, right and bottom;
        /// e.g. 0, 0, 452, 264 with a 30-pixel bar give bounds 0, 30, 452, 234.
        /// </summary>
        private void SetReportControlBounds()
        {
            try
            {
                int top;
                int left;
                int right;
                int bottom;

                this.CommandBars.GetClientRect(out top, out left,out right, out bottom);
                wndPropertyGrid.SetBounds(top, left+this.CommandBars.Height, right - top, bottom - (left + this.CommandBars.Height));
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Locks every audience list at load; EnableDisablePropertyGridItems unlocks the matching
        /// one when the option changes. The Role item exists only when DesignByRole is on, so it is
        /// touched only then.
        /// </summary>
        private void DisableItems()
        {
            try
            {
                PropertyGridItem propertyGridItems = null;

                // Disable Items
                propertyGridItems = wndPropertyGrid.FindItem(Company); propertyGridItems.ReadOnly = true;
                propertyGridItems = wndPropertyGrid.FindItem(Group); propertyGridItems.ReadOnly = true;
                propertyGridItems = wndPropertyGrid.FindItem(Operator); propertyGridItems.ReadOnly = true;
                if (clsHelper.DesignByRole) {
                    propertyGridItems = wndPropertyGrid.FindItem(Role); propertyGridItems.ReadOnly = true;
                }
                propertyGridItems = null;
            }
            catch (Exception err) {
                throw err;
            }
        
        }

        /// <summary>
        /// Drops the references held for the save; ItemFileType, FormName and the captions are left
        /// as they are.
        /// </summary>
        private void CloseForm() {
            try
            {
                DocumentToSave = null;
                FormTitle = null;
                SaveItemName = null;
                BuildItemName = null;
                NewDocumentToSave = null;
                NameId = null;
                myDictionary = null;
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Sets the window title and, from SaveType, the item kind, file name prefix, NameId and
        /// file type that the save uses. A SaveType other than 0 or 1 sets none of them.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                this.Text = clsHelper.getTranslation(FormTitle);
                // Translates whatever caption the designer gave the button.
                btnClose.Text = clsHelper.getTranslation(btnClose.Text);
                
                switch (SaveType)
                {
                    case 0:
                        SaveItemName = clsHelper.getTranslation("Menu");
                        BuildItemName = "reportmenu_";
                        NameId = "reportmenu";
                        ItemFileType = "MF";
                        break;
                    case 1:
                        SaveItemName = clsHelper.getTranslation("Form");
                        BuildItemName = "frm_"+FormName+"_";
                        NameId = "";
                        ItemFileType = "RF";
                        break;
                }
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Creates one category holding the option item (id 13) and combo lists with ids 50
        /// company, 60 group, 70 operator and, with DesignByRole, 80 role. getSelectedOption reads
        /// the lists by these ids, while the other methods find them by caption. Each option
        /// constraint's value is the number getSelectedOption and EnableDisablePropertyGridItems
        /// switch on.
        /// </summary>
        private void BuildPropertyGrid()
        {
            try
            {
                // The captions are stored before the items are created, because FindItem lookups
                // by caption elsewhere must match them exactly.
                AllCompanies = clsHelper.getTranslation("All Companies");
                Company = clsHelper.getTranslation("Company");
                Group = clsHelper.getTranslation("Group");
                Operator = clsHelper.getTranslation("Operator");
                Role = clsHelper.getTranslation("Role");

                PropertyGridItem Category = wndPropertyGrid.AddCategory(clsHelper.getTranslation(this.Text));
                PropertyGridItem propFontSize = null;
                PropertyGridItemOption propFont = (PropertyGridItemOption)Category.AddChildItem(PropertyItemType.pgiOptions, clsHelper.getTranslation(this.Text), null);
                propFont.Id = 13;
                propFont.Constraints.Add(AllCompanies, 0);
                propFont.Constraints.Add(Company, 1);
                propFont.Constraints.Add(Group, 2);
                propFont.Constraints.Add(Operator, 3);
                // Choice 4 is offered only with DesignByRole, matching the creation of the Role
                // list below.
                if (clsHelper.DesignByRole) {
                    propFont.Constraints.Add(Role, 4);
                }

                // Each list starts blank and is locked by DisableItems until the option changes.
                propFontSize = Category.AddChildItem(PropertyItemType.pgiComboBoxEditList, Company, "");
                propFontSize.InplaceButtons[1].ShowAlways = true;
                propFontSize.InplaceButtons[1].TabStop = false;
                propFontSize.Id = 50;

                propFontSize = Category.AddChildItem(PropertyItemType.pgiComboBoxEditList, Group, "");
                propFontSize.InplaceButtons[1].ShowAlways = true;
                propFontSize.InplaceButtons[1].TabStop = false;
                propFontSize.Id = 60;

                propFontSize = Category.AddChildItem(PropertyItemType.pgiComboBoxEditList, Operator, "");
                propFontSize.InplaceButtons[1].ShowAlways = true;
                propFontSize.InplaceButtons[1].TabStop = false;
                propFontSize.Id = 70;

                if (clsHelper.DesignByRole)
                {
                    propFontSize = Category.AddChildItem(PropertyItemType.pgiComboBoxEditList, Role, "");
                    propFontSize.InplaceButtons[1].ShowAlways = true;
                    propFontSize.InplaceButtons[1].TabStop = false;
                    propFontSize.Id = 80;
                }

                Category.Expanded = true;

                // If the item has variable height, setting up this property to true can reduce the painting time for list box, but if the last visible item has multiple rows and is partially visible, the last row can be clipped
                wndPropertyGrid.VariableItemsHeight = true;
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Fills each list from its own query; roles are filled only with DesignByRole, since the
        /// Role list exists only then.
        /// </summary>
        private void FillComboBoxes()
        {
            try
            {
                fillCompany();
                fillGroup();
                fillOperator();
                
                if (clsHelper.DesignByRole){
                    FillRoles();
                }
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Adds one entry per Companies/Company node as code, space-dash-space, name, e.g. 01 -
        /// Main, which StripSelectedItem later splits. Every entry gets value 0, so only the text
        /// tells entries apart. An empty reply leaves the list empty; a node missing CompanyId or
        /// CompanyName throws.
        /// </summary>
        private void fillCompany() 
        {
            XmlDocument compSetXml = null;
            XmlNodeList companies = null;
            try
            {
                compSetXml = new XmlDocument();
                compSetXml.LoadXml(this.getListOfCompanies());
                companies = compSetXml.SelectNodes("//Companies/Company");

                PropertyGridItem company = wndPropertyGrid.FindItem(Company);
                // Allows typing in the list; typed text without the separator is rejected at save
                // time by StripSelectedItem.
                company.Flags = PropertyItemFlags.pgiListHasEdit;
                company.InplaceButtons[1].ShowAlways = true;
                company.ConstraintEdit = false;

                for (int i = 0; i < companies.Count; i++) {
                    company.Constraints.Add(companies.Item(i).SelectSingleNode("CompanyId").InnerText.Trim() + " - " + companies.Item(i).SelectSingleNode("CompanyName").InnerText.Trim(), 0);
                }

                company = null;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally {
                compSetXml = null;
                companies = null;
            }
        }

        /// <summary>
        /// Same pattern as fillCompany over AdmOperGroup rows, with GroupCode and Name joined by
        /// the separator.
        /// </summary>
        private void fillGroup() 
        {
            XmlDocument groupSetXml = null;
            XmlNodeList group = null;
            try
            {
                groupSetXml = new XmlDocument();
                groupSetXml.LoadXml(this.getListOfGroups());
                group = groupSetXml.SelectNodes("//AdmOperGroup/Row");

                PropertyGridItem compGroup = wndPropertyGrid.FindItem(Group);
                compGroup.Flags = PropertyItemFlags.pgiListHasEdit;
                compGroup.InplaceButtons[1].ShowAlways = true;
                compGroup.ConstraintEdit = false;

                for (int i = 0; i < group.Count; i++)
                {
                    compGroup.Constraints.Add(group.Item(i).SelectSingleNode("GroupCode").InnerText.Trim() + " - " + group.Item(i).SelectSingleNode("Name").InnerText.Trim(), 0);
                }

                compGroup = null;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally {
                groupSetXml = null;
                group = null;
            }
        }

        /// <summary>
        /// Same pattern over AdmOperator rows, with Operator and Name; the local named role holds
        /// the Operator item.
        /// </summary>
        private void fillOperator() 
        {
            XmlDocument opersSetXml = null;
            XmlNodeList opers = null;
            try
            {
                opersSetXml = new XmlDocument();
                opersSetXml.LoadXml(this.getListOfOperators());
                opers = opersSetXml.SelectNodes("//AdmOperator/Row");

                PropertyGridItem role = wndPropertyGrid.FindItem(Operator);
                role.Flags = PropertyItemFlags.pgiListHasEdit;
                role.InplaceButtons[1].ShowAlways = true;
                role.ConstraintEdit = false;

                for (int i = 0; i < opers.Count; i++)
                {
                    role.Constraints.Add(opers.Item(i).SelectSingleNode("Operator").InnerText.Trim() + " - " + opers.Item(i).SelectSingleNode("Name").InnerText.Trim(), 0);
                }

                role = null;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally {
                opersSetXml = null;
                opers = null;
            }

        }

        /// <summary>
        /// Unlike the other lists, entries show only the Description and carry their row index as
        /// value, while myDictionary records the Role code under the same index, e.g. the third row
        /// gets value 2 and maps 2 to that row's Role code.
        /// </summary>
        private void FillRoles()
        {
            XmlDocument opersSetXml = null;
            XmlNodeList opers = null;
            try {
                opersSetXml = new XmlDocument();
                opersSetXml.LoadXml(this.GetListOfRoles());
                opers = opersSetXml.SelectNodes("//AdmRole/Row");

                PropertyGridItem role = wndPropertyGrid.FindItem(Role);
                role.Flags = PropertyItemFlags.pgiListHasEdit;
                role.InplaceButtons[1].ShowAlways = true;
                role.ConstraintEdit = false;

                for (int i = 0; i < opers.Count; i++)
                {
                    role.Constraints.Add(opers.Item(i).SelectSingleNode("Description").InnerText.Trim(), i);
                    myDictionary.Add(i, opers.Item(i).SelectSingleNode("Role").InnerText.Trim());
                }

                role = null;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                opersSetXml = null;
                opers = null;
            }
        }

        /// <summary>
        /// Builds a COMQCO Query request with an empty Query and returns the raw reply text, which
        /// fillCompany parses for Companies/Company nodes.
        /// </summary>
        private String getListOfCompanies()
        {
            StringBuilder xmlMenu = null;
            try
            {
                xmlMenu = new StringBuilder();
                xmlMenu.Append("<Report>");
                xmlMenu.Append("<FunctionInformation>");
                xmlMenu.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlMenu.Append("<FunctionObject>COMQCO</FunctionObject>");
                xmlMenu.Append("</FunctionInformation>");
                xmlMenu.Append("<FunctionCredentials>");
                xmlMenu.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlMenu.Append("<Password/>");
                xmlMenu.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlMenu.Append("<CompanyPassword/>");
                xmlMenu.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlMenu.Append("<LogLevel/>");
                xmlMenu.Append("<ServiceAccount/>");
                xmlMenu.Append("<ExtendedData>");
                xmlMenu.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlMenu.Append("</ExtendedData>");
                xmlMenu.Append("</FunctionCredentials>");
                xmlMenu.Append("<FunctionRequest><Printer/><Schema/>");
                xmlMenu.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlMenu.Append("<ReportName>Customer Query</ReportName>");
                xmlMenu.Append("<ReportExtractType/>");
                xmlMenu.Append("</FunctionRequest>");
                xmlMenu.Append("<FunctionData>");
                xmlMenu.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlMenu.Append("<FunctionXMLIn><Query></Query></FunctionXMLIn></FunctionData></Report>");

                // The reply is returned unchecked; fillCompany parses it, and a non-XML reply
                // throws there.
                String retString = clsHelper.callBOQuery(xmlMenu.ToString());
                xmlMenu = null;
                return retString;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally {
                xmlMenu = null;
            }
        }

        /// <summary>
        /// Asks COMFND for GroupCode and Name from AdmOperGroup, capped at 99999 rows, and returns
        /// the raw reply.
        /// </summary>
        private String getListOfGroups()
        {
            StringBuilder xmlMenu = null;
            try
            {
                xmlMenu = new StringBuilder();
                xmlMenu.Append("<Report>");
                xmlMenu.Append("<FunctionInformation>");
                xmlMenu.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlMenu.Append("<FunctionObject>COMFND</FunctionObject>");         
                xmlMenu.Append("</FunctionInformation>");
                xmlMenu.Append("<FunctionCredentials>");
                xmlMenu.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlMenu.Append("<Password/>");
                xmlMenu.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlMenu.Append("<CompanyPassword/>");
                xmlMenu.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlMenu.Append("<LogLevel/>");
                xmlMenu.Append("<ServiceAccount/>");
                xmlMenu.Append("<ExtendedData>");
                xmlMenu.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlMenu.Append("</ExtendedData>");
                xmlMenu.Append("</FunctionCredentials>");
                xmlMenu.Append("<FunctionRequest><Printer/><Schema/>");
                xmlMenu.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlMenu.Append("<ReportName>Customer Query</ReportName>");
                xmlMenu.Append("<ReportExtractType/>");
                xmlMenu.Append("</FunctionRequest>");
                xmlMenu.Append("<FunctionData>");
                xmlMenu.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // The table and columns named here are the ones fillGroup reads back from each
                // AdmOperGroup/Row.
                xmlMenu.Append("<FunctionXMLIn><Query><TableName>AdmOperGroup</TableName><ReturnRows>99999</ReturnRows>");
                xmlMenu.Append("<Columns><Column>GroupCode</Column><Column>Name</Column></Columns></Query>");
                xmlMenu.Append("</FunctionXMLIn></FunctionData></Report>");

                String retString = clsHelper.callBOQuery(xmlMenu.ToString());
                xmlMenu = null;
                return retString;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                xmlMenu = null;
            }
        }

        /// <summary>
        /// Same request as getListOfGroups, but for Operator and Name from AdmOperator.
        /// </summary>
        private String getListOfOperators()
        {
            StringBuilder xmlMenu = null;
            try
            {
                xmlMenu = new StringBuilder();
                xmlMenu.Append("<Report>");
                xmlMenu.Append("<FunctionInformation>");
                xmlMenu.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlMenu.Append("<FunctionObject>COMFND</FunctionObject>");
                xmlMenu.Append("</FunctionInformation>");
                xmlMenu.Append("<FunctionCredentials>");
                xmlMenu.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlMenu.Append("<Password/>");
                xmlMenu.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlMenu.Append("<CompanyPassword/>");
                xmlMenu.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlMenu.Append("<LogLevel/>");
                xmlMenu.Append("<ServiceAccount/>");
                xmlMenu.Append("<ExtendedData>");
                xmlMenu.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlMenu.Append("</ExtendedData>");
                xmlMenu.Append("</FunctionCredentials>");
                xmlMenu.Append("<FunctionRequest><Printer/><Schema/>");
                xmlMenu.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlMenu.Append("<ReportName>Customer Query</ReportName>");
                xmlMenu.Append("<ReportExtractType/>");
                xmlMenu.Append("</FunctionRequest>");
                xmlMenu.Append("<FunctionData>");
                xmlMenu.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlMenu.Append("<FunctionXMLIn><Query><TableName>AdmOperator</TableName><ReturnRows>99999</ReturnRows>");
                xmlMenu.Append("<Columns><Column>Operator</Column><Column>Name</Column></Columns></Query>");
                xmlMenu.Append("</FunctionXMLIn></FunctionData></Report>");

                String retString = clsHelper.callBOQuery(xmlMenu.ToString());
                xmlMenu = null;
                return retString;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                xmlMenu = null;
            }
        }

        /// <summary>
        /// Same request, for Role and Description from AdmRole; FillRoles shows the Description and
        /// keeps the Role code in myDictionary.
        /// </summary>
        private String GetListOfRoles()
        {
            StringBuilder xmlMenu = null;
            try
            {
                xmlMenu = new StringBuilder();
                xmlMenu.Append("<Report>");
                xmlMenu.Append("<FunctionInformation>");
                xmlMenu.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlMenu.Append("<FunctionObject>COMFND</FunctionObject>");
                xmlMenu.Append("</FunctionInformation>");
                xmlMenu.Append("<FunctionCredentials>");
                xmlMenu.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlMenu.Append("<Password/>");
                xmlMenu.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlMenu.Append("<CompanyPassword/>");
                xmlMenu.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlMenu.Append("<LogLevel/>");
                xmlMenu.Append("<ServiceAccount/>");
                xmlMenu.Append("<ExtendedData>");
                xmlMenu.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlMenu.Append("</ExtendedData>");
                xmlMenu.Append("</FunctionCredentials>");
                xmlMenu.Append("<FunctionRequest><Printer/><Schema/>");
                xmlMenu.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlMenu.Append("<ReportName>Customer Query</ReportName>");
                xmlMenu.Append("<ReportExtractType/>");
                xmlMenu.Append("</FunctionRequest>");
                xmlMenu.Append("<FunctionData>");
                xmlMenu.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlMenu.Append("<FunctionXMLIn><Query><TableName>AdmRole</TableName><ReturnRows>99999</ReturnRows>");
                xmlMenu.Append("<Columns><Column>Role</Column><Column>Description</Column></Columns></Query>");
                xmlMenu.Append("</FunctionXMLIn></FunctionData></Report>");

                String retString = clsHelper.callBOQuery(xmlMenu.ToString());
                xmlMenu = null;
                return retString;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally {
                xmlMenu = null;
            }
        }

        /// <summary>
        /// Exceptions are rethrown out of the grid's event rather than shown.
        /// </summary>
        private void wndPropertyGrid_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                EnableDisablePropertyGridItems(e);
            }
            catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Reacts only to the option item (id 13): unlocks every audience list, then relocks all
        /// but the chosen one, so exactly one list is editable, or none for choice 0. E.g. choosing
        /// 2 leaves only Group editable. Values outside 0 to 4 leave all lists unlocked.
        /// </summary>
        private void EnableDisablePropertyGridItems(AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                PropertyGridItem propertyGridItems = null;

                if (e.item.Id == 13)
                {
                    // Unlocking first clears whatever the previous choice locked, so each case
                    // only has to lock.
                    propertyGridItems = wndPropertyGrid.FindItem(Company); propertyGridItems.ReadOnly = false;
                    propertyGridItems = wndPropertyGrid.FindItem(Group); propertyGridItems.ReadOnly = false;
                    propertyGridItems = wndPropertyGrid.FindItem(Operator); propertyGridItems.ReadOnly = false;
                    if (clsHelper.DesignByRole)
                    {
                        propertyGridItems = wndPropertyGrid.FindItem(Role); propertyGridItems.ReadOnly = false;
                    }

                    // The value is parsed as an integer, so a non-numeric value throws.
                    switch (int.Parse(e.item.Value.ToString()))
                    {
                        // The system audience needs no list, so all of them stay locked.
                        case 0:
                            propertyGridItems = wndPropertyGrid.FindItem(Company); propertyGridItems.ReadOnly = true;
                            propertyGridItems = wndPropertyGrid.FindItem(Group); propertyGridItems.ReadOnly = true;
                            propertyGridItems = wndPropertyGrid.FindItem(Operator); propertyGridItems.ReadOnly = true;

                            if (clsHelper.DesignByRole) {
                                propertyGridItems = wndPropertyGrid.FindItem(Role); propertyGridItems.ReadOnly = true;
                            }
                            break;
                        case 1:
                            propertyGridItems = wndPropertyGrid.FindItem(Group); propertyGridItems.ReadOnly = true;
                            propertyGridItems = wndPropertyGrid.FindItem(Operator); propertyGridItems.ReadOnly = true;

                            if (clsHelper.DesignByRole)
                            {
                                propertyGridItems = wndPropertyGrid.FindItem(Role); propertyGridItems.ReadOnly = true;
                            }
                            break;
                        case 2:
                            propertyGridItems = wndPropertyGrid.FindItem(Company); propertyGridItems.ReadOnly = true;
                            propertyGridItems = wndPropertyGrid.FindItem(Operator); propertyGridItems.ReadOnly = true;
                            if (clsHelper.DesignByRole)
                            {
                                propertyGridItems = wndPropertyGrid.FindItem(Role); propertyGridItems.ReadOnly = true;
                            }
                            break;
                        case 3:
                            propertyGridItems = wndPropertyGrid.FindItem(Company); propertyGridItems.ReadOnly = true;
                            propertyGridItems = wndPropertyGrid.FindItem(Group); propertyGridItems.ReadOnly = true;
                            if (clsHelper.DesignByRole)
                            {
                                propertyGridItems = wndPropertyGrid.FindItem(Role); propertyGridItems.ReadOnly = true;
                            }
                            break;
                        // The Role list stays editable here; choice 4 is only offered when
                        // DesignByRole created that list.
                        case 4:
                            propertyGridItems = wndPropertyGrid.FindItem(Company); propertyGridItems.ReadOnly = true;
                            propertyGridItems = wndPropertyGrid.FindItem(Group); propertyGridItems.ReadOnly = true;
                            propertyGridItems = wndPropertyGrid.FindItem(Operator); propertyGridItems.ReadOnly = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception err) {
                throw err;
            }
        }

        private void wndPropertyGrid_KeyDownEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEvent e)
        {

        }

        /// <summary>
        /// Dispatches toolbar commands by the ids given in BuildCommandBars: 1 saves, 2 closes, and
        /// any other id does nothing.
        /// </summary>
        private void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            try
            {
                switch (e.control.Id)
                {
                    case (1):
                        SaveItemProcess();
                        break;
                    case (2):
                        Close();
                        break;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
