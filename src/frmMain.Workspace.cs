using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SRS_Reporting_Services_Server
{
    public partial class frmMain : Form
    {
        #region Panes and Window

        /// <summary>
        /// Shows the right-hand view of the shortcut item chosen: the menu list (100), the report
        /// scheduler (102) or the archive grid (103). The menu tree is built from xmlMenu the first
        /// time, the scheduler and the archive tree are read again on every switch, so a purge or a
        /// new schedule shows at once.
        /// </summary>
        private void ShortCutIndexChanged(int ItemId)
        {
            try
            {
                lvMenu.Visible = ItemId == 100;
                srsRcArchive.Visible = ItemId == 103;

                // The other-menu window has no scheduler or archive pane.
                if (!IsOtherMenu)
                {
                    tsSchedule.Visible = ItemId == 102;
                    dayControl.Visible = ItemId == 102;
                }

                switch (ItemId)
                {
                    case 100:
                        if (trvMenu.Nodes[0].Nodes.Count == 0)
                        {
                            trvMenu.BeginUpdate();
                            AddAvailableMenuNodes(trvMenu.Nodes[0], xmlMenu.DocumentElement);
                            trvMenu.EndUpdate();
                        }
                        if (trvMenu.SelectedNode != null)
                        {
                            AfterSelectAvailableTreeview(trvMenu.SelectedNode);
                        }
                        break;

                    case 102:
                        LoadSchedule();
                        break;

                    case 103:
                        // The archive grid's right-click menu is hooked up the first time the pane is shown.
                        if (FirstTime)
                        {
                            srsRcArchive.wndReportControl.RowRClick += new AxXtremeReportControl._DReportControlEvents_RowRClickEventHandler(wndReportControl_RowRClick);
                            FirstTime = false;
                        }
                        BuildArchiveTreeView();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The container's archive-format and scheduler-status items act on the main menu's panes,
        /// so they are enabled only while the main menu is active. Save follows the unsaved mark of
        /// whichever menu window is active.
        /// </summary>
        private void ActivateDeactiveOtherMenu(bool bMainMenu)
        {
            try
            {
                ContainerForm.miArchiveAllFormats.Enabled = bMainMenu;
                ContainerForm.miArchivePDF.Enabled = bMainMenu;
                ContainerForm.miArchiveRPT.Enabled = bMainMenu;
                ContainerForm.miReportSchedulerStatus.Enabled = bMainMenu;

                ContainerForm.miSaveMenu.Enabled = this.Text.Contains("*");
                ContainerForm.tiSave.Enabled = this.Text.Contains("*");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// When an other-menu window loses the focus, the container's items go back to the main
        /// menu, which the container's save then acts on.
        /// </summary>
        private void DeactivateForm()
        {
            try
            {
                if (IsOtherMenu && ContainerForm.frmMainMenu != null && !ContainerForm.frmMainMenu.IsDisposed)
                {
                    ContainerForm.frmMainMenu.ActivateDeactiveOtherMenu(true);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the window layout back into the nodes SetupFormPreference read them from, stores
        /// the docking and archive grid state and sends the preferences to the server. The
        /// other-menu window keeps no layout of its own.
        /// </summary>
        private void MainFormClosed()
        {
            try
            {
                if (IsOtherMenu)
                    return;

                XmlElement MainNode = (XmlElement)clsHelper.xmlPreference.SelectSingleNode("//Main");
                // SetupFormPreference created every node written here when the form loaded.
                if (MainNode != null && MainNode.SelectSingleNode("SchedulerItem") != null)
                {
                    if (WindowState == FormWindowState.Normal)
                    {
                        MainNode.SetAttribute("Location", Location.ToString());
                        MainNode.SetAttribute("Size", Size.ToString());
                    }
                    // 0 Normal, 1 Minimized, 2 Maximized, as getFormState reads it.
                    MainNode.SetAttribute("FormState", ((int)WindowState).ToString());

                    XmlElement ShortcutNode = (XmlElement)MainNode.SelectSingleNode("MainLeftButton");
                    if (sbMain.Selected != null)
                    {
                        ShortcutNode.SetAttribute("Checked", sbMain.Selected.Id.ToString());
                    }
                    ShortcutNode.SetAttribute("ItemCount", sbMain.ExpandedLinesCount.ToString());

                    if (FilterFormatType >= 0 && FilterFormatType <= 2)
                    {
                        ((XmlElement)MainNode.SelectSingleNode("TreeViewArchive")).SetAttribute("FormatFilter", FilterFormatType.ToString());
                    }

                    XmlElement ScheduleNode = (XmlElement)MainNode.SelectSingleNode("SchedulerItem");
                    ScheduleNode.SetAttribute("TimeScale", TimeScale.ToString());
                    ScheduleNode.SetAttribute("ShowStatus", tiStatusButton.Checked.ToString().ToLower());
                    ScheduleNode.SetAttribute("ViewType", showScheduleView);

                    // The first two folder levels, as getAvilableExpandedItems restores them.
                    XmlElement MenuNode = (XmlElement)MainNode.SelectSingleNode("TreeViewMenu");
                    MenuNode.SetAttribute("RootExpanded", trvMenu.Nodes[0].IsExpanded.ToString().ToLower());
                    XmlNode ExpandedItems = MenuNode.SelectSingleNode("ExpandedItems");
                    ExpandedItems.RemoveAll();
                    foreach (TreeNode FirstNode in trvMenu.Nodes[0].Nodes)
                    {
                        if (FirstNode.ImageIndex == 2)
                            continue;

                        XmlNode ExpandedItem = AddExpandedItem(ExpandedItems, "ExpandedItem", FirstNode);
                        foreach (TreeNode SecondNode in FirstNode.Nodes)
                        {
                            if (SecondNode.ImageIndex != 2)
                            {
                                AddExpandedItem(ExpandedItem, "SubExpandedItem", SecondNode);
                            }
                        }
                    }
                }

                StoreDockingPaneState();
                if (ReportControlCreated)
                {
                    StoreReportControlSettings();
                }
                clsHelper.savePreferenceToServer();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static XmlNode AddExpandedItem(XmlNode ParentNode, string ItemName, TreeNode MenuNode)
        {
            XmlElement Item = clsHelper.xmlPreference.CreateElement(ItemName);
            Item.SetAttribute("Name", MenuNode.Name);
            Item.SetAttribute("Expanded", MenuNode.IsExpanded.ToString().ToLower());
            return ParentNode.AppendChild(Item);
        }

        /// <summary>
        /// Asks whether the changed menu should be saved. Yes saves and No discards; both let the
        /// window close. The result becomes e.Cancel, so Cancel (the default button) keeps it open.
        /// </summary>
        private bool ValidateSaveForm()
        {
            try
            {
                DialogResult DL = MessageBox.Show(clsHelper.getTranslation("The menu has been changed. Would you like to save it?", false),
                    clsHelper.getTranslation("Menu not saved", false),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button3);

                if (DL == DialogResult.Yes)
                {
                    SaveMenu();
                }
                return DL == DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes xmlMenu back to the menu file it came from (the SaveValue of its root) with
        /// COMSET Update, file type MF, and clears the unsaved mark.
        /// </summary>
        public void SaveMenu()
        {
            try
            {
                StringBuilder sbParamXml = new StringBuilder();

                BuildQueryXml(ref sbParamXml, "Update", "COMSET");

                sbParamXml.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>MF</filetype>");
                sbParamXml.Append("<filename><![CDATA[" + xmlMenu.DocumentElement.GetAttribute("SaveValue") + "]]></filename>");
                sbParamXml.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                sbParamXml.Append("<FunctionXMLIn>" + xmlMenu.DocumentElement.OuterXml + "</FunctionXMLIn></FunctionData></Report>");

                clsHelper.callBOQuery(sbParamXml.ToString());
                sbParamXml = null;

                removeAstrix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Available Reports

        /// <summary>
        /// Adds the Module and Report elements of a menu element under a tree node, in document
        /// order, so every tree level lists its items as xmlMenu holds them. Modules are folders
        /// (image 1), reports image 2 with their Sample as Tag; workflow reports go again when they
        /// are not licensed.
        /// </summary>
        private void AddAvailableMenuNodes(TreeNode ParentNode, XmlNode ParentElement)
        {
            foreach (XmlNode Child in ParentElement.ChildNodes)
            {
                XmlElement Element = Child as XmlElement;
                if (Element == null || (Element.Name != "Module" && Element.Name != "Report"))
                    continue;

                TreeNode MenuNode = ParentNode.Nodes.Add(Element.GetAttribute("Id"), clsHelper.getTranslation(Element.GetAttribute("Description"), false));
                if (Element.Name == "Module")
                {
                    MenuNode.ImageIndex = 1;
                    MenuNode.SelectedImageIndex = 1;
                    AddAvailableMenuNodes(MenuNode, Element);
                }
                else
                {
                    MenuNode.ImageIndex = 2;
                    MenuNode.SelectedImageIndex = 2;
                    MenuNode.Tag = Element.HasAttribute("Sample") ? Element.GetAttribute("Sample") : "sam_blank";
                    clsHelper.AddRemoveSWSReport(Element.GetAttribute("Type"), MenuNode, ParentNode);
                }
            }
        }

        /// <summary>
        /// The xmlMenu element behind a tree node: the root is the document element, a folder its
        /// Module and a report its Report, found by Id under the parent's element.
        /// </summary>
        private XmlNode GetMenuXmlNode(TreeNode MenuNode)
        {
            if (MenuNode.Level == 0)
                return xmlMenu.DocumentElement;

            string ElementName = MenuNode.ImageIndex == 2 ? "Report" : "Module";
            foreach (XmlNode Child in GetMenuXmlNode(MenuNode.Parent).ChildNodes)
            {
                if (Child.Name == ElementName && ((XmlElement)Child).GetAttribute("Id") == MenuNode.Name)
                    return Child;
            }
            throw new Exception(clsHelper.getTranslation("Menu item not found", false) + ": " + MenuNode.Text);
        }

        /// <summary>
        /// The list shows the folder selected in the tree, or the folder of the selected report with
        /// that report selected, in one group named after the folder.
        /// </summary>
        private void AfterSelectAvailableTreeview(TreeNode SelectedNode)
        {
            try
            {
                // A move takes the node out and puts it back; the list is refreshed once afterwards.
                if (MovingItem)
                    return;

                TreeNode FolderNode = SelectedNode.ImageIndex == 2 ? SelectedNode.Parent : SelectedNode;

                lvMenu.BeginUpdate();
                lvMenu.Items.Clear();
                lvMenu.Groups.Clear();
                ListViewGroup Group = lvMenu.Groups.Add(FolderNode.Name, FolderNode.Text);
                foreach (TreeNode ChildNode in FolderNode.Nodes)
                {
                    ListViewItem Item = lvMenu.Items.Add(ChildNode.Name, ChildNode.Text, ChildNode.ImageIndex);
                    Item.Group = Group;
                    Item.Selected = ChildNode == SelectedNode;
                }
                lvMenu.EndUpdate();

                if (Pane != null)
                {
                    Pane.Text = lvMenu.Items.Count.ToString();
                }
                DisableEnableAllAvailableItems(SelectedNode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A double-click on a report runs it; on a folder it opens the folder in the tree, which
        /// then lists its content.
        /// </summary>
        private void AfterSelectAvailableListview()
        {
            try
            {
                TreeNode SelectedNode = GetTreeNodeFromListItem();
                if (SelectedNode == null)
                    return;

                if (SelectedNode.ImageIndex == 2)
                {
                    clsHelper.ReportType = null;
                    RunReport(SelectedNode.Name, SelectedNode.Text);
                }
                else
                {
                    trvMenu.SelectedNode = SelectedNode;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The tree node of the list's selected item. The list holds the children of the folder
        /// shown, in the same order, so the item's index finds the node; the Name is the check.
        /// </summary>
        private TreeNode GetTreeNodeFromListItem()
        {
            try
            {
                if (lvMenu.SelectedItems.Count == 0 || trvMenu.SelectedNode == null)
                    return null;

                TreeNode FolderNode = trvMenu.SelectedNode.ImageIndex == 2 ? trvMenu.SelectedNode.Parent : trvMenu.SelectedNode;
                ListViewItem Item = lvMenu.SelectedItems[0];
                if (Item.Index < FolderNode.Nodes.Count && FolderNode.Nodes[Item.Index].Name == Item.Name)
                    return FolderNode.Nodes[Item.Index];

                return FolderNode.Nodes[Item.Name];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Enables the context menu and toolbar items that fit the node and the operator's rights.
        /// The root can only receive items; reports run and are designed, folders import.
        /// </summary>
        private void DisableEnableAllAvailableItems(TreeNode SelectedNode)
        {
            try
            {
                bool IsReport = SelectedNode.ImageIndex == 2;
                bool IsItem = SelectedNode.Level > 0;
                bool CanRun = IsReport && !IsOtherMenu;
                bool CanEdit = IsItem && clsHelper.allowedToMaintainMenu;

                cmRunReport.Enabled = CanRun;
                cmAddNewFolder.Enabled = clsHelper.allowedToMaintainMenu;
                cmRenameMenuItem.Enabled = CanEdit;
                cmDeleteMenuItem.Enabled = CanEdit;
                cmDesignForm.Enabled = CanRun && clsHelper.allowedToMaintainForm;
                cmReportControl.Enabled = IsReport && clsHelper.allowedToMaintainForm;
                cmDesignReport.Enabled = CanRun && clsHelper.allowedToMaintainReport;
                cmExportReport.Enabled = CanRun;
                cmImportReport.Enabled = IsItem && !IsReport && !IsOtherMenu;
                cmDefaultPaperSize.Enabled = CanRun;

                // Sizes 0 report default, 1 Letter, 2 A4, as the paper size handlers set them.
                if (CanRun)
                {
                    string PaperSize = clsHelper.getDefaultPaperSize(SelectedNode.Name);
                    cmDefPaperSizeDefault.Checked = PaperSize == "0";
                    cmDefPaperSizeLetter.Checked = PaperSize == "1";
                    cmDefPaperSizeA4.Checked = PaperSize == "2";
                }

                // Toolbar positions as CreateAvailabeReports adds them: 1 rename, 3 up, 4 down,
                // 6 delete, 11 report control, 13 export, 14 import.
                tsAvail.Items[1].Enabled = CanEdit;
                tsAvail.Items[3].Enabled = CanEdit && SelectedNode.Index > 0;
                tsAvail.Items[4].Enabled = CanEdit && SelectedNode.Index < SelectedNode.Parent.Nodes.Count - 1;
                tsAvail.Items[6].Enabled = CanEdit;
                tsAvail.Items[11].Enabled = cmReportControl.Enabled;
                tsAvail.Items[13].Enabled = cmExportReport.Enabled;
                tsAvail.Items[14].Enabled = cmImportReport.Enabled;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a folder to the selected folder (or to the folder of the selected report), in
        /// xmlMenu and the tree, and selects it. The Id is "new_folder" with a number when the menu
        /// already has one.
        /// </summary>
        private void AddAvailFolder()
        {
            try
            {
                TreeNode ParentNode = trvMenu.SelectedNode.ImageIndex == 2 ? trvMenu.SelectedNode.Parent : trvMenu.SelectedNode;
                string FolderText = clsHelper.getTranslation("New Folder", false);

                string FolderId = "new_folder";
                for (int i = 1; xmlMenu.SelectSingleNode("//Module [@Id = '" + FolderId + "']") != null; i++)
                {
                    FolderId = "new_folder" + i.ToString();
                }

                XmlElement Module = xmlMenu.CreateElement("Module");
                Module.SetAttribute("Id", FolderId);
                Module.SetAttribute("Description", FolderText);
                GetMenuXmlNode(ParentNode).AppendChild(Module);

                TreeNode FolderNode = ParentNode.Nodes.Add(FolderId, FolderText, 1, 1);
                ParentNode.Expand();
                trvMenu.SelectedNode = FolderNode;

                addAsterix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Starts a label edit on the list's selected item when the list has the focus, else on the
        /// selected tree node; AfterAvailableRename takes the new text.
        /// </summary>
        private void RenameAvalableItem()
        {
            try
            {
                if (!clsHelper.allowedToMaintainMenu)
                    return;

                if (lvMenu.Focused && lvMenu.SelectedItems.Count > 0)
                {
                    lvMenu.LabelEdit = true;
                    lvMenu.SelectedItems[0].BeginEdit();
                }
                else if (trvMenu.SelectedNode != null && trvMenu.SelectedNode.Level > 0)
                {
                    trvMenu.LabelEdit = true;
                    trvMenu.SelectedNode.BeginEdit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A tree label edit: the new text becomes the item's Description in xmlMenu and its text in
        /// the tree and the list. A cancelled edit (null) changes nothing, an empty text is refused.
        /// </summary>
        private void AfterAvailableRename(NodeLabelEditEventArgs e)
        {
            try
            {
                trvMenu.LabelEdit = false;
                if (e.Label == null)
                    return;

                if (e.Label.Trim() == "")
                {
                    e.CancelEdit = true;
                    return;
                }

                ((XmlElement)GetMenuXmlNode(e.Node)).SetAttribute("Description", e.Label);
                e.Node.Text = e.Label;
                AfterSelectAvailableTreeview(trvMenu.SelectedNode);

                addAsterix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A list label edit: as the tree edit, for the item's tree node.
        /// </summary>
        private void AfterAvailableRename(LabelEditEventArgs e)
        {
            try
            {
                lvMenu.LabelEdit = false;
                if (e.Label == null)
                    return;

                if (e.Label.Trim() == "")
                {
                    e.CancelEdit = true;
                    return;
                }

                TreeNode MenuNode = GetTreeNodeFromListItem();
                ((XmlElement)GetMenuXmlNode(MenuNode)).SetAttribute("Description", e.Label);
                MenuNode.Text = e.Label;
                lvMenu.Items[e.Item].Text = e.Label;

                addAsterix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Moves the selected item (of the list when it has the focus, else of the tree) one place
        /// up (-1) or down (+1) among its siblings, in xmlMenu and the tree; the list follows.
        /// </summary>
        private void MoveAvailable(int Direction)
        {
            try
            {
                bool FromList = lvMenu.Focused;
                TreeNode MenuNode = FromList ? GetTreeNodeFromListItem() : trvMenu.SelectedNode;
                if (MenuNode == null || MenuNode.Level == 0)
                    return;

                TreeNode ParentNode = MenuNode.Parent;
                int NewIndex = MenuNode.Index + Direction;
                if (NewIndex < 0 || NewIndex >= ParentNode.Nodes.Count)
                    return;

                XmlNode Element = GetMenuXmlNode(MenuNode);
                XmlNode Sibling = GetMenuXmlNode(ParentNode.Nodes[NewIndex]);
                if (Direction < 0)
                {
                    Element.ParentNode.InsertBefore(Element, Sibling);
                }
                else
                {
                    Element.ParentNode.InsertAfter(Element, Sibling);
                }

                TreeNode SelectedNode = trvMenu.SelectedNode;
                MovingItem = true;
                try
                {
                    ParentNode.Nodes.Remove(MenuNode);
                    ParentNode.Nodes.Insert(NewIndex, MenuNode);
                    trvMenu.SelectedNode = SelectedNode;
                }
                finally
                {
                    MovingItem = false;
                }

                AfterSelectAvailableTreeview(trvMenu.SelectedNode);
                if (FromList)
                {
                    lvMenu.Items[NewIndex].Selected = true;
                    lvMenu.Items[NewIndex].Focused = true;
                }

                addAsterix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the list's selected item ("L") or the tree's ("T") from xmlMenu and the tree. A
        /// folder that still holds items is deleted only after the operator agrees.
        /// </summary>
        private void DeleteMenuItem(string DeleteFrom)
        {
            try
            {
                TreeNode MenuNode = DeleteFrom == "L" ? GetTreeNodeFromListItem() : trvMenu.SelectedNode;
                if (MenuNode == null || MenuNode.Level == 0)
                    return;

                if (MenuNode.Nodes.Count > 0)
                {
                    DialogResult response = MessageBox.Show(clsHelper.getTranslation("Delete the folder and all the items in it", false) + ": " + MenuNode.Text + "?",
                        clsHelper.getTranslation("Confirm Delete", false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (response == DialogResult.No)
                        return;
                }

                XmlNode Element = GetMenuXmlNode(MenuNode);
                Element.ParentNode.RemoveChild(Element);

                TreeNode ParentNode = MenuNode.Parent;
                bool WasSelected = MenuNode == trvMenu.SelectedNode;
                MenuNode.Remove();
                if (WasSelected)
                {
                    trvMenu.SelectedNode = ParentNode;
                }
                AfterSelectAvailableTreeview(trvMenu.SelectedNode);

                addAsterix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens frmAddBELMEVELItem on this menu; it adds the chosen standard reports to xmlMenu and
        /// the tree itself and raises clsModule.srsMenuItemAdded.
        /// </summary>
        private void AddBELMEVELMenuItem()
        {
            try
            {
                clsModule.srsMenuItemAdded = false;

                AddMenuItem.frmAddBELMEVELItem fai = new AddMenuItem.frmAddBELMEVELItem(ref xmlMenu, ref trvMenu);
                fai.ShowDialog(this);

                if (clsModule.srsMenuItemAdded)
                {
                    addAsterix();
                    AfterSelectAvailableTreeview(trvMenu.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens frmAddOtherItem on this menu; it adds one report entry of type S, 3 or G to xmlMenu
        /// and the tree and selects it.
        /// </summary>
        private void AddOtherMenuItem()
        {
            try
            {
                clsModule.srsMenuItemAdded = false;

                AddMenuItem.frmAddOtherItem fao = new AddMenuItem.frmAddOtherItem(ref xmlMenu, ref trvMenu);
                fao.ShowDialog(this);

                if (clsModule.srsMenuItemAdded)
                {
                    addAsterix();
                    AfterSelectAvailableTreeview(trvMenu.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Report Design

        /// <summary>
        /// Reads the report's control file and works out FullReportName, the template file the run
        /// form and the form designer are given (TempDir plus the name to save the template as).
        /// Without a control file or a template FullReportName stays empty.
        /// </summary>
        private void LoadTheReport()
        {
            XmlNode ControlNode = null;
            try
            {
                FullReportName = string.Empty;
                ControlNode = GetControlNode();
                if (ControlNode == null || ControlNode.Attributes.GetNamedItem("Template") == null)
                    return;

                // SubReports is a ';'-separated list; a missing Type counts as type 3.
                _Subreports = null;
                if (ControlNode.Attributes.GetNamedItem("SubReports") != null && ControlNode.Attributes.GetNamedItem("SubReports").Value != "")
                {
                    _Subreports = ControlNode.Attributes.GetNamedItem("SubReports").Value.Split(';');
                }
                Type = ControlNode.Attributes.GetNamedItem("Type") != null ? ControlNode.Attributes.GetNamedItem("Type").Value : "3";

                BuildTempDirectory();
                GetTemplate(TempDir, ControlNode.Attributes.GetNamedItem("Template").Value.Trim());
                GenerateSaveTemplateName(ControlNode.Attributes.GetNamedItem("Template").Value.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ControlNode = null;
            }
        }

        /// <summary>
        /// Opens the prompt-form designer as an MDI child, as frmRunReport.DesignForm does. It needs
        /// a complete control file; CheckControlDependents opens the control-file editor otherwise.
        /// </summary>
        private void DesignForm(string NodeName, string NodeText)
        {
            try
            {
                if (this.IsOtherMenu)
                    return;

                if (CheckControlDependents(NodeName) && CheckIfFormShown(NodeName))
                {
                    Designers.FormDesigner.frmFormDesigner vfo = new Designers.FormDesigner.frmFormDesigner(NodeName, NodeText, ref ContainerForm, FullReportName);
                    vfo.MdiParent = ContainerForm;
                    vfo.Show();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the report designer on this report as an MDI child; it loads the control file and
        /// template itself.
        /// </summary>
        private void DesignReport(string NodeName, string NodeText)
        {
            try
            {
                if (this.IsOtherMenu)
                    return;

                if (CheckIfFormShown(NodeName))
                {
                    Designers.Report_Designer.frmReportDesigner vrd = new Designers.Report_Designer.frmReportDesigner(NodeName, NodeText);
                    vrd.MdiParent = ContainerForm;
                    vrd.Show();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the control-file editor (frmMaintainReportControl) on the report selected in the
        /// menu, by its root name without the "tem_" prefix as GetControlNode reads it. Shown as a
        /// dialog, the callers can check the control file again once it closes (frmRunReport does).
        /// </summary>
        public void ShowControlFile(bool bShowDialog)
        {
            try
            {
                string ReportName = NodeName;
                if (lvMenu.Focused && lvMenu.SelectedItems.Count > 0)
                {
                    ReportName = lvMenu.SelectedItems[0].Name;
                }
                else if (trvMenu.Focused && trvMenu.SelectedNode != null)
                {
                    ReportName = trvMenu.SelectedNode.Name;
                }
                if (ReportName.StartsWith("tem_"))
                {
                    ReportName = ReportName.Substring(4);
                }

                SRS_Reporting_Services_Server.ReportControl.frmMaintainReportControl ControlEditor = new SRS_Reporting_Services_Server.ReportControl.frmMaintainReportControl(clsHelper.GetRootReportName(ReportName));
                if (bShowDialog)
                {
                    ControlEditor.ShowDialog(this);
                }
                else
                {
                    ControlEditor.MdiParent = ContainerForm;
                    ControlEditor.Show();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Report Archive

        /// <summary>
        /// Asks the ERP host (COMQAR, file type AL) for the archive listing:
        /// ReportArchive/Company[@Code]/Year[@Code]/Month[@Code]/Operator, the operator's text
        /// being the name of that month's index file (for example "ADMIN.xml").
        /// </summary>
        private string GetBuildXml()
        {
            try
            {
                StringBuilder sbParamXml = new StringBuilder();

                BuildQueryXml(ref sbParamXml, "Query", "COMQAR");

                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>AL</FileType></Key></Query></FunctionXMLIn></FunctionData></Report>");

                return clsHelper.callBOQuery(sbParamXml.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The operators with their groups (COMFND AdmOperator: Operator, Name, GroupCode), as
        /// frmOpenOtherArchive asks for them.
        /// </summary>
        private string getListOfOperators()
        {
            try
            {
                StringBuilder xmlString = new StringBuilder();

                BuildQueryXml(ref xmlString, "Query", "COMFND");

                xmlString.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlString.Append("<FunctionXMLIn><Query><TableName>AdmOperator</TableName>");
                xmlString.Append("<ReturnRows>999999</ReturnRows><Columns><Column>Operator</Column>");
                xmlString.Append("<Column>Name</Column><Column>GroupCode</Column></Columns></Query></FunctionXMLIn></FunctionData></Report>");

                return clsHelper.callBOQuery(xmlString.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shows each company of the archive tree as "CODE - Name" (COMQCO lists the companies); a
        /// company the host does not list keeps its code.
        /// </summary>
        private void AddCompanyName()
        {
            try
            {
                StringBuilder sbParamXml = new StringBuilder();

                BuildQueryXml(ref sbParamXml, "Query", "COMQCO");

                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbParamXml.Append("<FunctionXMLIn><Query></Query></FunctionXMLIn></FunctionData></Report>");

                XmlDocument xmlCompanies = new XmlDocument();
                xmlCompanies.LoadXml(clsHelper.callBOQuery(sbParamXml.ToString()));

                foreach (XmlNode Company in xmlCompanies.SelectNodes("//Companies/Company"))
                {
                    TreeNode CompanyNode = trvArchive.Nodes[0].Nodes[Company.SelectSingleNode("CompanyId").InnerText.Trim()];
                    if (CompanyNode != null)
                    {
                        CompanyNode.Text = CompanyNode.Name + " - " + Company.SelectSingleNode("CompanyName").InnerText.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists in the archive grid the reports under the node: a month lists those of all its
        /// operators, an operator its own; the nodes above list nothing. The format filter leaves
        /// out what it does not show.
        /// </summary>
        private void ArchiveSelected(TreeNode SelectedNode)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ContainerForm.UpdateStatus(clsHelper.getTranslation("Displaying Archive...", false));

                // Column 0 holds the archive id; the other columns show the record items at the
                // positions the archive preferences keep.
                if (srsRcArchive.wndReportControl.Columns.Count == 0)
                {
                    srsRcArchive.wndReportControl.Columns.Add(0, "", 0, false).Visible = false;
                    srsRcArchive.wndReportControl.Columns.Add(NameIndex, clsHelper.getTranslation("Name", false), 200, true);
                    srsRcArchive.wndReportControl.Columns.Add(DateRunIndex, clsHelper.getTranslation("Date Run", false), 130, true);
                    srsRcArchive.wndReportControl.Columns.Add(OperatorIndex, clsHelper.getTranslation("Operator", false), 150, true);
                    srsRcArchive.wndReportControl.Columns.Add(TypeIndex, clsHelper.getTranslation("Type", false), 150, true);

                    XmlNode Settings = clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Archive/RCArchiveSettings");
                    if (Settings != null)
                    {
                        srsRcArchive.LoadSettings(Settings.InnerText);
                    }
                }

                srsRcArchive.wndReportControl.Records.DeleteAll();
                // The right-clicked row goes with the rows, so Show opens none it no longer lists.
                rightClickReportItem = null;
                if (SelectedNode.Level >= 3)
                {
                    AddArchivedReports(SelectedNode);
                }
                srsRcArchive.wndReportControl.Populate();
                ReportControlCreated = true;

                if (Pane != null)
                {
                    Pane.Text = srsRcArchive.wndReportControl.Records.Count.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                ContainerForm.UpdateStatus(clsHelper.getTranslation("Ready", false));
            }
        }

        /// <summary>
        /// Adds the reports of the operator nodes under a node. Each operator node names the index
        /// file of its month ("ADMIN.xml"), fetched like any archived file (COMQAR GA) and read as
        /// //Report/{ArchiveId, Name, DateRun, Type}. Each record keeps its format in its Tag, its
        /// run date in the date item's Tag, as BELMEVELReportControl opens the file from them.
        /// </summary>
        private void AddArchivedReports(TreeNode ArchiveNode)
        {
            if (ArchiveNode.Level < 4)
            {
                foreach (TreeNode ChildNode in ArchiveNode.Nodes)
                {
                    AddArchivedReports(ChildNode);
                }
                return;
            }

            TreeNode MonthNode = ArchiveNode.Parent;
            StringBuilder sbParamXml = new StringBuilder();

            BuildQueryXml(ref sbParamXml, "Query", "COMQAR");

            sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
            sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>GA</FileType><FileName><![CDATA[" + ArchiveNode.Name.Substring(0, ArchiveNode.Name.Length - 4) + "]]></FileName>");
            sbParamXml.Append("<FileExtension>" + ArchiveNode.Name.Substring(ArchiveNode.Name.Length - 3).ToUpper() + "</FileExtension>");
            sbParamXml.Append("<Year>" + MonthNode.Parent.Name + "</Year>");
            sbParamXml.Append("<Month>" + MonthNode.Name.PadLeft(2, '0') + "</Month>");
            sbParamXml.Append("<Company><![CDATA[" + MonthNode.Parent.Parent.Name + "]]></Company>");
            sbParamXml.Append("</Key></Query></FunctionXMLIn></FunctionData></Report>");

            XmlDocument xmlIndex = new XmlDocument();
            xmlIndex.LoadXml(clsHelper.callBOQuery(sbParamXml.ToString()));

            foreach (XmlNode Report in xmlIndex.SelectNodes("//Report"))
            {
                string ArchiveType = Report.SelectSingleNode("Type").InnerText.Trim().ToUpper();
                if ((FilterFormatType == 1 && ArchiveType != "PDF") || (FilterFormatType == 2 && ArchiveType != "RPT"))
                    continue;

                object[] Values = new object[5];
                Values[0] = Report.SelectSingleNode("ArchiveId").InnerText.Trim();
                Values[NameIndex] = Report.SelectSingleNode("Name").InnerText.Trim();
                Values[DateRunIndex] = Report.SelectSingleNode("DateRun").InnerText.Trim();
                Values[OperatorIndex] = ArchiveNode.Text;
                Values[TypeIndex] = ArchiveType == "PDF" ? PDF : (ArchiveType == "RPT" ? RPT : ArchiveType);

                XtremeReportControl.ReportRecord Record = srsRcArchive.wndReportControl.Records.Add();
                for (int i = 0; i < Values.Length; i++)
                {
                    XtremeReportControl.ReportRecordItem Item = Record.AddItem(Values[i]);
                    if (i == DateRunIndex)
                    {
                        SetDateItem(ref Item);
                    }
                }
                Record.Tag = ArchiveType;
            }
        }

        /// <summary>
        /// Shows the archive pane with its tree built again, for the group or operator chosen in
        /// Open Other User's Archive. Selecting the archive item builds it; when the pane is
        /// already shown, it is built here.
        /// </summary>
        public void ShowOtherArchive()
        {
            try
            {
                if (sbMain.Selected.Id == 103)
                    ShortCutIndexChanged(103);
                else
                    sbMain.Selected = sbMain.FindItem(103);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the archive format filter: 0 all formats, 1 PDF, 2 RPT (-1, no combo selection,
        /// counts as all). The combo, the context menu and the container's items are kept in step
        /// and the grid is listed again.
        /// </summary>
        public void ChangeFilterFormatType(int FormatType)
        {
            try
            {
                if (FormatType != 1 && FormatType != 2)
                {
                    FormatType = 0;
                }
                FilterFormatType = FormatType;

                cmArchiveAllFormats.Checked = FormatType == 0;
                cmArchivePDF.Checked = FormatType == 1;
                cmArchiveRPT.Checked = FormatType == 2;
                ContainerForm.miArchiveAllFormats.Checked = FormatType == 0;
                ContainerForm.miArchivePDF.Checked = FormatType == 1;
                ContainerForm.miArchiveRPT.Checked = FormatType == 2;

                // The combo is set without raising its own change handler, which would come back here.
                tiFilterCombo.SelectedIndexChanged -= new EventHandler(this.tiFilterCombo_SelectedIndexChanged);
                tiFilterCombo.SelectedIndex = FormatType;
                tiFilterCombo.SelectedIndexChanged += new EventHandler(this.tiFilterCombo_SelectedIndexChanged);

                if (trvArchive.SelectedNode != null)
                {
                    ArchiveSelected(trvArchive.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
