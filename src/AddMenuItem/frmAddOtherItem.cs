/*
 * Adds a new menu item under the node selected in a caller's menu tree and records it in the
 * caller's XML menu document. The two-argument constructor keeps references to that document and
 * tree. Load builds a toolbar, picks the target node, builds a property grid holding a report-type
 * option (Id 13) and a name text item (Id 101), then places the grid below the toolbar. The Add
 * button or the Enter key runs AddOtherMenuItem, which validates the name and derives an id from
 * it. It then calls AddOtherMenuItemProcess to add the TreeNode and the matching Module/Report XML
 * elements, and sets the shared clsModule fields srsMenuItemAdded, newMenuItem and NewReportType.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using stdole;
using System.IO; //For StreamWriter
using System.Threading; //For Threads
using System.Resources;
using System.ComponentModel;
using XtremePropertyGrid;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeCalendarControl;
using AxXtremePropertyGrid;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeCalendarControl;
using SRS_Reporting_Services_Server.CodeJock;

namespace SRS_Reporting_Services_Server.AddMenuItem
{
    public partial class frmAddOtherItem : Form
    {
        /// <summary>
        /// Global settings objects for the property grid and command bars. Both constructors assign
        /// their licenses and load theme images into them before InitializeComponent creates the
        /// controls.
        /// </summary>
        public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid = new PropertyGridGlobalSettingsClass();
        public XtremeCommandBars.CommandBarsGlobalSettings C_CommandBar = new CommandBarsGlobalSettingsClass();
        /// <summary>
        /// Caller's menu document, held by reference. Elements appended here are visible to the
        /// caller. The parameterless constructor leaves this and trvMenu unset.
        /// </summary>
        private XmlDocument xmlMenu;
        private TreeView trvMenu;
        /// <summary>
        /// Parent for the new item. TranslateFormItems sets it during Load, and AddOtherMenuItem
        /// and AddOtherMenuItemProcess read it.
        /// </summary>
        private TreeNode trvMenuNodeToAdd;
        /// <summary>
        /// Reused for both toolbar buttons, so after BuildCommandBars it refers to the Close
        /// button.
        /// </summary>
        CommandBarButton cmdRecordInCMS;
        CommandBar SimultorToolBar;
        /// <summary>
        /// Caption of the name text item in the grid. TranslateFormItems replaces it with its
        /// translation before BuildPropertyGrid uses it as the caption, and later lookups find the
        /// item by this exact text. It is set to null when the form closes.
        /// </summary>
        private string MenuItemName = "Menu item name:";
        
        public frmAddOtherItem()
        {
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            C_CommandBar.License = clsHelper.CommandBarsLicence();

            p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            C_CommandBar.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's document and tree after the same license, theme and
        /// InitializeComponent steps as the parameterless constructor.
        /// </summary>
        public frmAddOtherItem(ref XmlDocument xxmlMenu, ref TreeView ttrvMenu)
        {
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            C_CommandBar.License = clsHelper.CommandBarsLicence();

            C_CommandBar.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() + SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);

            InitializeComponent();

            xmlMenu = xxmlMenu;
            trvMenu = ttrvMenu;
        }

        /// <summary>
        /// The order is required. TranslateFormItems must set trvMenuNodeToAdd and the translated
        /// MenuItemName before BuildPropertyGrid uses that caption. SetReportControlBounds needs
        /// the toolbar built first so its height is known. Any exception is shown in a message box,
        /// and the finally block still reapplies theme images and themes.
        /// </summary>
        private void frmAddOtherItem_Load(object sender, EventArgs e)
        {
            try
            {
                BuildCommandBars();
                TranslateFormItems();
                BuildPropertyGrid();
                SetReportControlBounds();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false),
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                p_PropertyGrid.ResourceImages.LoadFromFile(SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.StylesPath() + SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
                C_CommandBar.ResourceImages.LoadFromFile(SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.StylesPath() + SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
                wndPropertyGrid.ResumeLayout();

                SetUIThemes();
            }
        }

        /// <summary>
        /// Applies the shared property-grid and command-bar visual themes, also after a failed
        /// load.
        /// </summary>
        private void SetUIThemes()
        {
            wndPropertyGrid.VisualTheme = SRSCodeJockThemescs.GetPropertyGridTheme;
            CommandBars.VisualTheme = SRSCodeJockThemescs.GetCommandBarsTheme;

        }

        /// <summary>
        /// Hides the default menu bar and adds one stretched toolbar at the top. It holds an Add
        /// button with Id 1 and icon 1, and a caption-only Close button with Id 2.
        /// CommandBars_Execute dispatches on exactly these two Ids.
        /// </summary>
        private void BuildCommandBars()
        {
            try
            {
                CommandBars.ActiveMenuBar.Visible = false;
                CommandBars.ActiveMenuBar.Closeable = false;
                CommandBars.ActiveMenuBar.ShowGripper = true;
                CommandBars.ActiveMenuBar.ShowExpandButton = false;


                // Icons come from the hidden image manager, so IconId 1 on the Add button refers
                // to an icon in that manager.
                CommandBars.Icons = axImageManager1.Icons;
                SimultorToolBar = CommandBars.Add("SaveForToolbar", XTPBarPosition.xtpBarTop);
                SimultorToolBar.EnableDocking(XTPToolBarFlags.xtpFlagStretched);
                SimultorToolBar.DefaultButtonStyle = XTPButtonStyle.xtpButtonIconAndCaption;
                SimultorToolBar.Visible = true;

                cmdRecordInCMS = (CommandBarButton)SimultorToolBar.Controls.Add(XTPControlType.xtpControlButton, 1, clsHelper.getTranslation("&Add", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XTPButtonStyle.xtpButtonIconAndCaption;
                cmdRecordInCMS.IconId = 1;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Add", true);

                cmdRecordInCMS = (CommandBarButton)SimultorToolBar.Controls.Add(XTPControlType.xtpControlButton, 2, clsHelper.getTranslation("&Close", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XTPButtonStyle.xtpButtonCaption;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Close", true);


                CommandBars.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Build ToolBar", false),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the area under the toolbar with the grid. For example, a client rect of
        /// (0,0)-(347,187) with a toolbar 30 high gives bounds x=0, y=30, width 347, height 157.
        /// </summary>
        private void SetReportControlBounds()
        {
            try
            {
                int StartX, EndX, StartY, EndY;

                CommandBars.GetClientRect(out StartX, out StartY, out EndX, out EndY);
                wndPropertyGrid.SetBounds(StartX, StartY + CommandBars.Height, EndX - StartX, EndY - (StartY + CommandBars.Height));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Validates the entered name and stops at the first failed check. Each failed check
        /// reselects the name item and, except for the duplicate case, reopens its editor, then
        /// returns with the form still open. On success it adds the item, sets
        /// clsModule.srsMenuItemAdded and closes the form.
        /// </summary>
        private void AddOtherMenuItem()
        {
            try
            {
                PropertyGridItem _SelectedItem;

                // Finds the text item by its caption, which is the translated MenuItemName set in
                // TranslateFormItems.
                _SelectedItem = wndPropertyGrid.FindItem(MenuItemName);
                _SelectedItem.Selected = true;
                _SelectedItem.Value.ToString();
                //Check illegal characters
                if (_SelectedItem.Value.ToString().IndexOfAny(Path.GetInvalidPathChars()) > 0)
                {
                    // Error 420027 is built with the translated field name and the list of illegal
                    // characters from clsModule.
                    MessageBox.Show(clsHelper.getError("420027", clsHelper.getTranslation("Menu item name", false), clsModule.GetIllegalCharacters()),
                        clsHelper.getTranslation("Illegal name", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    _SelectedItem.Selected = true;
                    _SelectedItem.StartEdit();
                    return;
                }
                // Rejects the name if any character from clsModule.illegalCharacter appears at any
                // position.
                if (_SelectedItem.Value.ToString().IndexOfAny(clsModule.illegalCharacter) >= 0)
                {
                    MessageBox.Show(clsHelper.getError("420027", clsHelper.getTranslation("Menu item name", false), clsModule.GetIllegalCharacters()),
                            clsHelper.getTranslation("Illegal name", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _SelectedItem.Selected = true;
                    _SelectedItem.StartEdit();
                    return;
                }
                
                //Check reserved words
                if (_SelectedItem.Value.ToString().Contains("_system") || _SelectedItem.Value.ToString().Contains("_group") ||
                    _SelectedItem.Value.ToString().Contains("_oper") || _SelectedItem.Value.ToString().Contains("_comp"))
                {
                    // Reserved fragments match anywhere in the name, so "sales_group" is rejected
                    // as well as "_group".
                    MessageBox.Show(clsHelper.getError("420027", clsHelper.getTranslation("Report name", false), "_system/ _group/ _oper/ _comp"),
                        clsHelper.getTranslation("Reserved words", false), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    _SelectedItem.Selected = true;
                    _SelectedItem.StartEdit();
                    return;
                }

                // An empty name gets no message; the editor is simply reopened.
                if (_SelectedItem.Value.ToString() == "" || _SelectedItem.Value.ToString() == null)
                {
                    _SelectedItem.Selected = true;
                    _SelectedItem.StartEdit();
                    return;
                }
                else
                {
                    String MenuItemId;

                    // The item id is the name with spaces turned to underscores, in lower case.
                    // For example, "Monthly Sales" becomes "monthly_sales". This id is used both
                    // as the TreeNode Name and as the XML Id.
                    MenuItemId = _SelectedItem.Value.ToString().Replace(" ", "_").ToLower();

                    // Nodes[key] searches only the direct children of the target by Name. Because
                    // the id is lower-cased, "Monthly Sales" and "monthly sales" count as
                    // duplicates and raise error 420011.
                    if (trvMenuNodeToAdd.Nodes[MenuItemId] != null)
                    {
                        MessageBox.Show(clsHelper.getError("420011", MenuItemId), clsHelper.getTranslation("Menu item exists", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        _SelectedItem.Selected = true;
                        return;
                    }

                    // Changes the tree and the XML only after all checks pass.
                    AddOtherMenuItemProcess(MenuItemId, _SelectedItem);

                    clsModule.srsMenuItemAdded = true;
                    this.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the new leaf node to the target in the tree, then mirrors it in xmlMenu according
        /// to the target's depth. A level-1 target maps to a top Module. A level-2 target maps to a
        /// Module nested in its parent's Module. Missing Module elements are created first. For any
        /// other level only the tree changes.
        /// </summary>
        private void AddOtherMenuItemProcess(string ItemId, PropertyGridItem _SelectedItem)
        {
            try
            {
                TreeNode nd = new TreeNode();
                nd.Name = ItemId;
                nd.Text = _SelectedItem.Value.ToString();
                // Image index 2 marks a leaf item. TranslateFormItems relies on this to redirect a
                // selected leaf to its parent.
                nd.ImageIndex = 2;
                nd.SelectedImageIndex = 2;
                // The same "sam_blank" value is written to the Report element's Sample attribute
                // below.
                nd.Tag = "sam_blank";

                trvMenuNodeToAdd.Nodes.Add(nd);

                if (trvMenuNodeToAdd.Level ==1)
                {
                    XmlNode nd1;

                    nd1 = null;
                    // Create-if-missing, then look up again, so nd1 is the existing or newly
                    // appended Module when the Report check runs.
                    if (xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + trvMenuNodeToAdd.Name + "']") == null)
                    {
                        xmlMenu.DocumentElement.AppendChild(CreateModule(trvMenuNodeToAdd.Name, trvMenuNodeToAdd.Text));
                    }

                    nd1 = xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + trvMenuNodeToAdd.Name + "']");

                    // Appends the Report only when this Module has no Report with the same Id, so
                    // the XML never receives a second copy.
                    if (nd1.SelectSingleNode("Report [@Id = '" + ItemId  + "']") == null)
                    {
                        nd1.AppendChild(CreateReport(ItemId , _SelectedItem.Value.ToString(), "sam_blank"));
                    }
                    
                }

                if (trvMenuNodeToAdd.Level == 2)
                {
                    XmlNode nd1, nd2;

                    nd1 = null;
                    // At level 2 the outer Module is keyed by the parent node's Name, and the
                    // inner Module by the target's Name.
                    if (xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + trvMenuNodeToAdd.Parent.Name + "']") == null)
                    {
                        xmlMenu.DocumentElement.AppendChild(CreateModule(trvMenuNodeToAdd.Parent.Name, trvMenuNodeToAdd.Parent.Text));
                    }

                    nd1 = xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + trvMenuNodeToAdd.Parent.Name + "']");


                    nd2 = null;
                    if (nd1.SelectSingleNode("Module [@Id = '" + trvMenuNodeToAdd.Name + "']") == null)
                    {
                        nd1.AppendChild(CreateModule(trvMenuNodeToAdd.Name, trvMenuNodeToAdd.Text));
                    }

                    nd2 = nd1.SelectSingleNode("Module [@Id = '" + trvMenuNodeToAdd.Name + "']");

                    if (nd2.SelectSingleNode("Report [@Id = '" + ItemId  + "']") == null)
                    {
                        nd2.AppendChild(CreateReport(ItemId, _SelectedItem.Value.ToString(), "sam_blank"));
                    }
                }
                
              
                // Shows the new node in the caller's tree and publishes it through
                // clsModule.newMenuItem.
                trvMenuNodeToAdd.Expand();
                trvMenu.SelectedNode = nd;
                clsModule.newMenuItem = nd;

                //Verify if is GL Report if is then the report design must be a kind in particular
                _SelectedItem = wndPropertyGrid.FindItem(13);
                // Reads the report-type option (Id 13). Only "2" (GL report writer) sets
                // NewReportType to "G"; the other values leave it unchanged. This also covers
                // targets at depths where CreateReport is never called.
                switch (_SelectedItem.Value.ToString())
                {
                    case "0":
                        break;
                    case "1":
                        break;
                    case "2":
                        clsModule.NewReportType = "G"; 
                        break;
                    default:
                        break;
                }

                _SelectedItem = null;


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an unattached Module element owned by xmlMenu with Id and Description attributes;
        /// the caller appends it. Setting the parameters and locals to null has no effect outside
        /// this method.
        /// </summary>
        private XmlNode CreateModule(string ModuleName1, string ModuleDescription1)
        {
            try
            {
                //Create module node

                XmlNode xmlNode = xmlMenu.CreateElement("Module");

                //Create an attribute for the module node
                XmlAttribute moduleAttribute = xmlMenu.CreateAttribute("Id");
                moduleAttribute.Value = ModuleName1;
                xmlNode.Attributes.Append(moduleAttribute);
                moduleAttribute = null;

                //Create an attribute for the Description value
                XmlAttribute descriptionAttribute = xmlMenu.CreateAttribute("Description");
                descriptionAttribute.Value = ModuleDescription1;
                xmlNode.Attributes.Append(descriptionAttribute);
                descriptionAttribute = null;

                ModuleName1 = null;
                ModuleDescription1 = null;
                return xmlNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an unattached Report element with the attributes Id, Description, Dev="false",
        /// Type and Sample.
        /// </summary>
        private XmlNode CreateReport(string ReportName1, string ReportDescription1, string Tag1)
        {
            try
            {
                //Create report node

                XmlNode xmlNode = xmlMenu.CreateElement("Report");

                //Create an attribute for the report node
                XmlAttribute reportAttribute = xmlMenu.CreateAttribute("Id");
                reportAttribute.Value = ReportName1;
                xmlNode.Attributes.Append(reportAttribute);
                reportAttribute = null;

                //Create an attribute for the Description value
                XmlAttribute descriptionAttribute = xmlMenu.CreateAttribute("Description");
                descriptionAttribute.Value = ReportDescription1;
                xmlNode.Attributes.Append(descriptionAttribute);
                descriptionAttribute = null;

                //Create an attribute for the Developer value
                XmlAttribute developerAttribute = xmlMenu.CreateAttribute("Dev");
                developerAttribute.Value = "false";
                xmlNode.Attributes.Append(developerAttribute);
                developerAttribute = null;

                //Create an attribute for the Type value
                PropertyGridItem ReportType;
                ReportType = wndPropertyGrid.FindItem(13);
                XmlAttribute Type = xmlMenu.CreateAttribute("Type");
                // Maps the report-type option to the Type attribute: 0 gives "S", 1 gives "3", 2
                // gives "G", and 2 also sets NewReportType. Any other value leaves Type.Value
                // unassigned, but the attribute is still appended.
                switch (ReportType.Value.ToString())
                {
                    case "0":
                        Type.Value = "S";
                        break;
                    case "1":
                        Type.Value = "3";
                        break;
                    case "2":
                        Type.Value = "G";
                        clsModule.NewReportType = "G"; 
                        break;
                    default:
                        break;
                }

                ReportType = null;
                xmlNode.Attributes.Append(Type);
                Type = null;

                //Create an attribute for the Sample value
                XmlAttribute Sample = xmlMenu.CreateAttribute("Sample");
                Sample.Value = Tag1;
                xmlNode.Attributes.Append(Sample);
                Sample = null;

                ReportName1 = null;
                ReportDescription1 = null;
                Tag1 = null;

                return xmlNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds one expanded category holding the report-type option and the name field. The Ids
        /// assigned here (13 and 101) are how FindItem locates these items in
        /// AddOtherMenuItemProcess, CreateReport and the key handler.
        /// </summary>
        private void BuildPropertyGrid()
        {
            try
            {
                wndPropertyGrid.VisualTheme = SRSCodeJockThemescs.GetPropertyGridTheme;

                PropertyGridItem category;

                category = wndPropertyGrid.AddCategory(clsHelper.getTranslation("Add other menu item", false));
                category.Expanded = true;


                // The option starts with no value. Its constraints map each translated label to
                // the number that CreateReport and AddOtherMenuItemProcess switch on.
                PropertyGridItemOption option = (PropertyGridItemOption)category.AddChildItem(PropertyItemType.pgItemTypeOption, clsHelper.getTranslation("Report based on:", false), null);
                option.Id = 13;
                option.Constraints.Add(clsHelper.getTranslation("Business object", false), 0);
                option.Constraints.Add(clsHelper.getTranslation("Crystal driver", false), 1);
                option.Constraints.Add(clsHelper.getTranslation("GL report writer", false), 2);

                PropertyGridItem megnevezes;
                // The caption must equal MenuItemName, because AddOtherMenuItem and the
                // ValueChanged handler find this item by caption. The value starts as an empty
                // string.
                megnevezes = category.AddChildItem(PropertyItemType.pgItemTypeText, MenuItemName, "");

                megnevezes.Id = 101;

                wndPropertyGrid.VariableItemsHeight = true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the parent for the new item. If the selected node is a leaf (ImageIndex 2), its
        /// parent is used, so the new item becomes a sibling. The target's text is appended to the
        /// translated title, for example "Add Other Menu Item to Finance". MenuItemName is
        /// translated here, which is why this runs before BuildPropertyGrid.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                trvMenuNodeToAdd = trvMenu.SelectedNode;
                if (trvMenuNodeToAdd.ImageIndex == 2)
                {
                    trvMenuNodeToAdd = trvMenuNodeToAdd.Parent;
                }
                this.Text = clsHelper.getTranslation(this.Text, false) + " " + trvMenuNodeToAdd.Text;

                MenuItemName = clsHelper.getTranslation(MenuItemName, false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Exceptions from AddOtherMenuItem are rethrown, so they leave the toolbar event handler.
        /// </summary>
        private void tsAdd_Click()
        {
            try
            {
                AddOtherMenuItem();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears the caption and closes the form without changing the tree or the XML.
        /// </summary>
        private void tsClose_Click()
        {
            try
            {
                MenuItemName = null;
                Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// After any value change, for example choosing a report type, moves the user into the name
        /// editor. The null check covers a caption lookup that finds nothing.
        /// </summary>
        private void wndPropertyGrid_ValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                PropertyGridItem item;

                item = wndPropertyGrid.FindItem(MenuItemName);
                if (item != null)
                {
                    item.Selected = true;
                    item.StartEdit();
                }
                item = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void wndPropertyGrid_SelectionChanged(object sender, _DPropertyGridEvents_SelectionChangedEvent e)
        {

        }

        private void wndPropertyGrid_TabIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the caption as the form closes, whichever way the form is closed.
        /// </summary>
        private void frmAddOtherItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                MenuItemName = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Escape closes the form. Enter hands off to AddOtherMenuItem, which performs all name
        /// validation, including the empty-name case.
        /// </summary>
        private void wndPropertyGrid_KeyDownEvent(object sender, _DPropertyGridEvents_KeyDownEvent e)
        {
            if (e.keyCode == (int)Keys.Escape)
            {
                Close();
            }

            if (e.keyCode == (int)Keys.Enter)
            {
                if (wndPropertyGrid.FindItem(101).Value.ToString() != null || wndPropertyGrid.FindItem(101).Value.ToString() != String.Empty)
                {
                    AddOtherMenuItem();
                }
            }
        }

        /// <summary>
        /// Routes toolbar clicks by the control Ids assigned in BuildCommandBars: 1 runs Add, 2
        /// runs Close, and any other Id is ignored.
        /// </summary>
        private void CommandBars_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case 1:
                    tsAdd_Click();
                    break;

                case 2:
                    tsClose_Click();
                    break;
            }
        }
    }
}
