/*
 * Provides the form designer's item operations and its start-up. The delete methods remove tab
 * pages, group boxes, labels and check boxes through host, and check for confirmation first. They
 * also reset matching nodes in the control library tree and mark the title with an asterisk. Other
 * methods push stray controls back into their groups, reorder tab pages and record group links in
 * xmlForm. LoadForm runs a fixed sequence: property grid, translation, design surface, docking
 * panes, then BuildItems (which reads the control XML, loads the type-specific collections and the
 * tree), then default or standard option tabs. State is shared through GlobleObject (the object
 * the delete and link actions cast and act on), host, tabControl and trvDesigner, and tree node
 * keys are control names with their first three characters cut.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner {
    public partial class frmFormDesigner {
        /// <summary>
        /// Deletes the item held in GlobleObject. Tab pages and group boxes are handed to their own
        /// methods, which ask for confirmation themselves and also clear their children.
        /// </summary>
        private void DeleteFormItem() {
            try {
                // The undo engine is torn down before any component is destroyed and rebuilt at
                // the end, so the deletions run with no engine attached. The rebuild runs on every
                // path through the switch, including a declined confirmation.
                DestroyUndoEngine();

                // Matching uses the exact runtime type name. A derived control type, or any type
                // not listed such as a ComboBox, falls through with nothing deleted, and the undo
                // engine is still rebuilt.
                switch (GlobleObject.GetType().Name) {
                    case "TabPage":
                        DeleteTabPage();
                        break;
                    case "GroupBox":
                        DeleteGroupBox();
                        break;
                    case "Label":
                        Label lbl = (Label)GlobleObject;

                        // Labels are removed without touching the control library tree, unlike
                        // check boxes below.
                        if (ConfirmDelete(lbl.Text) == DialogResult.Yes) {
                            host.DestroyComponent(lbl);
                        }
                        break;
                    case "CheckBox":
                        CheckBox chk = (CheckBox)GlobleObject;
                        if (ConfirmDelete(chk.Text) == DialogResult.Yes) {
                            // The tree node key is the control name with its first three
                            // characters cut, so a check box named "chkOnHold" resets the node
                            // "OnHold". A name shorter than three characters makes Substring
                            // throw.
                            UpdateReportTreeview(chk.Name.Substring(3));
                            host.DestroyComponent(chk);
                        }
                        break;
                }

                // Reached only when nothing above threw; the catch rethrows without recreating the
                // engine.
                CreateUndoEngine();
                UpdateUndoRedoButtons();
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the tab page in GlobleObject with all its contents after confirmation. It resets
        /// the tree node of every removed item except labels, and keeps at least one tab page
        /// afterwards.
        /// </summary>
        private void DeleteTabPage() {
            try {
                TabPage tb = (TabPage)GlobleObject;

                // Button2 makes "No" the default, so pressing Enter on the prompt keeps the tab.
                DialogResult res = MessageBox.Show(clsHelper.getError("420016", tb.Text, tb.Text), clsHelper.getTranslation("Confirm Deletion", false), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

                if (res == DialogResult.Yes) {
                    if (tb.Controls.Count == 0) {
                        host.DestroyComponent(tb);
                    } else {
                        // Each pass destroys the control at index i and steps i back, so the next
                        // pass reads index 0 again. This relies on DestroyComponent taking the
                        // control out of tb.Controls, and the loop ends when the collection is
                        // empty.
                        for (int i = 0; i < tb.Controls.Count; i++) {
                            switch (tb.Controls[i].GetType().Name) {
                                case "Label":
                                    host.DestroyComponent(tb.Controls[i]);
                                    i = i - 1;
                                    break;
                                case "GroupBox":
                                    // Children of a group box are emptied the same way before the
                                    // group itself, and each one, labels included, has its tree
                                    // node reset. Only one level of nesting is walked.
                                    for (int j = 0; j < tb.Controls[i].Controls.Count; j++) {
                                        UpdateReportTreeview(tb.Controls[i].Controls[j].Name.Substring(3));
                                        host.DestroyComponent(tb.Controls[i].Controls[j]);
                                        j = j - 1;
                                    }
                                    // The group's own node key is its name minus the first three
                                    // characters; for example, "grpOrders" gives "Orders".
                                    UpdateReportTreeview(tb.Controls[i].Name.Substring(3));
                                    host.DestroyComponent(tb.Controls[i]);
                                    i = i - 1;
                                    break;
                                case "CheckBox":
                                    UpdateReportTreeview(tb.Controls[i].Name.Substring(3));
                                    host.DestroyComponent(tb.Controls[i]);
                                    i = i - 1;
                                    break;
                                // Any other control type, such as a combo box or text box, is
                                // handled like a check box: its tree node is reset, then it is
                                // destroyed.
                                default:
                                    UpdateReportTreeview(tb.Controls[i].Name.Substring(3));
                                    host.DestroyComponent(tb.Controls[i]);
                                    i = i - 1;
                                    break;
                            }
                        }
                        // The loop has emptied the page by this point, so only the page itself is
                        // left to destroy.
                        host.DestroyComponent(tb);
                    }

                    // If the deleted page was the last one, a fresh page is created through host,
                    // so the designer keeps at least one tab that accepts drops.
                    if (tabControl.TabCount == 0) {
                        CurrentTab = host.CreateComponent(typeof(TabPage)) as TabPage;
                        CurrentTab.Text = clsHelper.getTranslation("New Tab Page", false);
                        CurrentTab.AllowDrop = true;
                        tabControl.TabPages.Add(CurrentTab);
                    }

                    // Marks the title as modified only when the user confirmed; a declined prompt
                    // leaves the title alone.
                    AddAsterix();
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the group box in GlobleObject after confirmation. Unlike DeleteTabPage, it does
        /// not look inside nested containers, and every direct child, labels included, has its tree
        /// node reset.
        /// </summary>
        private void DeleteGroupBox() {
            try {
                GroupBox grp = (GroupBox)GlobleObject;

                DialogResult res = MessageBox.Show(clsHelper.getError("420016", grp.Text, grp.Text), clsHelper.getTranslation("Confirm Deletion", false), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

                if (res == DialogResult.Yes) {
                    if (grp.Controls.Count == 0) {
                        host.DestroyComponent(grp);
                    } else {
                        // Uses the same index-rewind pattern as DeleteTabPage: destroying index i
                        // and stepping back keeps reading index 0 until the group is empty.
                        for (int i = 0; i < grp.Controls.Count; i++) {
                            UpdateReportTreeview(grp.Controls[i].Name.Substring(3));
                            host.DestroyComponent(grp.Controls[i]);
                            i = i - 1;
                        }
                        // The group's own node is reset only on this non-empty path; an empty
                        // group is destroyed without touching the tree.
                        UpdateReportTreeview(grp.Name.Substring(3));
                        host.DestroyComponent(grp);
                    }

                    AddAsterix();
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the " *" suffix only if the title has no asterisk anywhere, so repeated edits leave
        /// at most one marker.
        /// </summary>
        private void AddAsterix() {
            try {
                if (!this.Text.Contains("*")) {
                    this.Text += " *";
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Strips every asterisk in the title, not only the trailing marker, then trims. For
        /// example, "Form Design {Sales} *" becomes "Form Design {Sales}".
        /// </summary>
        private void RemoveAsterix() {
            try {
                if (this.Text.Contains("*")) {
                    this.Text = this.Text.Replace("*", "");
                    this.Text = this.Text.Trim();
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Resets to black the node keyed ItemName in the first two branches under the first root
        /// node; the delete methods call it after a control leaves the form. The tree must have
        /// those branches, or the index lookups throw.
        /// </summary>
        private void UpdateReportTreeview(String ItemName) {
            try {
                // The string indexer on TreeNodeCollection finds nodes by key and returns null
                // when none matches, so a missing name is skipped rather than failing.
                if (trvDesigner.Nodes[0].Nodes[0].Nodes[ItemName] != null) {
                    trvDesigner.Nodes[0].Nodes[0].Nodes[ItemName].ForeColor = Color.Black;
                }
                if (trvDesigner.Nodes[0].Nodes[1].Nodes[ItemName] != null) {
                    trvDesigner.Nodes[0].Nodes[1].Nodes[ItemName].ForeColor = Color.Black;
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same lookup as UpdateReportTreeview but sets blue instead of black. Both
        /// branches are checked independently, so a name present in both is coloured in both.
        /// </summary>
        private void UpdateReportTreeviewBlue(String ItemName) {
            try {
                if (trvDesigner.Nodes[0].Nodes[0].Nodes[ItemName] != null) {
                    trvDesigner.Nodes[0].Nodes[0].Nodes[ItemName].ForeColor = Color.Blue;
                }
                if (trvDesigner.Nodes[0].Nodes[1].Nodes[ItemName] != null) {
                    trvDesigner.Nodes[0].Nodes[1].Nodes[ItemName].ForeColor = Color.Blue;
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Shows a Yes/No prompt with "No" as the default, used for single labels and check boxes.
        /// Tab pages and group boxes build a similar dialog inline with a different message code.
        /// </summary>
        private DialogResult ConfirmDelete(String TextItem) {
            try {
                DialogResult res = MessageBox.Show(clsHelper.getError("420017", TextItem, TextItem), clsHelper.getTranslation("Confirm Deletion", false), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                return res;
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Searches formItemCollection in order, ignoring case, so "ORDERNO" matches an item named
        /// "OrderNo". The first match wins, and null comes back for no match or a null collection.
        /// </summary>
        private formItem GetFormItem(string FormItemName) {
            try {
                formItem returnItem = null;

                if (formItemCollection == null) return null;
                foreach (formItem item in formItemCollection) {
                    // Both sides are lowered with the current culture; a null FormItemName throws
                    // here.
                    if (item.Name.ToLower() == FormItemName.ToLower()) {
                        returnItem = item;
                        break;
                    }
                }

                return returnItem;
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike GetFormItem, the comparison here is case-sensitive, so "branch" does not find an
        /// item named "Branch".
        /// </summary>
        private SRS_Reporting_Services_Server.ComboCollection.combo GetComboItem(string ComboItemName) {
            try {
                SRS_Reporting_Services_Server.ComboCollection.combo returnItem = null;

                if (comboItemCollection == null) return null;
                foreach (SRS_Reporting_Services_Server.ComboCollection.combo item in comboItemCollection) {
                    if (item.Name == ComboItemName) {
                        returnItem = item;
                        break;
                    }
                }

                return returnItem;
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Removes only the first combo entry with the given name, by index; any later duplicates
        /// stay. There is no null check on comboItemCollection here as there is in GetComboItem.
        /// </summary>
        private void RemoveComboItem(string ItemName) {
            try {
                for (int i = 0; i < comboItemCollection.Count; i++) {
                    if (comboItemCollection.Item(i).Name == ItemName) {
                        comboItemCollection.Remove(i);
                        break;
                    }
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Scans the controls placed directly on the selected tab and returns true at the first one
        /// not allowed there. That is a group named "grpLine", a label starting "lbl", a check box
        /// starting "stdchk", or any type besides Panel, GroupBox, Label and CheckBox. With no
        /// selected tab, the result is false.
        /// </summary>
        private bool CheckInvalidMove() {

            try {
                bool InvalidMove = false;
                if (tabControl.SelectedTab != null) {
                    foreach (Control c in tabControl.SelectedTab.Controls) {
                        // The loop stops once an offending control is found, so later controls are
                        // not examined.
                        if (InvalidMove) break;
                        switch (c.GetType().Name) {
                            case "Panel":
                                break;
                            case "GroupBox":
                                if (c.Name == "grpLine") InvalidMove = true;
                                break;
                            case "Label":
                                // A label name shorter than three characters, or a check box name
                                // shorter than six, makes Substring throw
                                // ArgumentOutOfRangeException instead of returning.
                                if (c.Name.Substring(0, 3) == "lbl") InvalidMove = true;
                                break;
                            case "CheckBox":
                                if (c.Name.Substring(0, 6) == "stdchk") InvalidMove = true;
                                break;
                            // For example, a tab holding only a Panel and a group "grpOrders"
                            // gives false, while a TextBox placed directly on it gives true
                            // through this branch.
                            default:
                                InvalidMove = true;
                                break;
                        }
                    }
                }

                return InvalidMove;
            } catch (System.Exception ex) {
                throw ex;
            }

        }

        /// <summary>
        /// Moves a control back into a group after a component change. The item name is derived
        /// from the control name, the position is restored from e.OldValue, and the control goes
        /// into the group "grp" plus that name, or else into grpStandardReportOptions.
        /// </summary>
        private void UndoInvalidMove(System.ComponentModel.Design.ComponentChangedEventArgs e) {
            try {
                // The Control that the current Cut Operation performed on
                Control SourceControl = (Control)e.Component;
                string ItemName = null;
                // Check to see what was the child control's name
                switch (SourceControl.GetType().Name) {
                    case "Label": {
                            // Cuts the six-character prefix, so "lblcboBranch" gives "Branch".
                            if (SourceControl.Name.StartsWith("lblcbo")) {
                                ItemName = SourceControl.Name.Substring(6);
                            }
                            // Four characters come off the front and one off the end, so
                            // "lblSDate1" gives "Date". A name of exactly four characters leaves
                            // an empty string, and Substring(0, -1) throws.
                            if (SourceControl.Name.StartsWith("lblS") || SourceControl.Name.StartsWith("lblR")) {
                                ItemName = SourceControl.Name.Substring(4);
                                ItemName = ItemName.Substring(0, ItemName.Length - 1);
                            }
                            break;
                        }
                    case "TextBox": {
                            // Follows the same rule as the labels, so "txtRCust2" gives "Cust".
                            if (SourceControl.Name.StartsWith("txtS") || SourceControl.Name.StartsWith("txtR")) {
                                ItemName = SourceControl.Name.Substring(4);
                                ItemName = ItemName.Substring(0, ItemName.Length - 1);
                            }
                            break;
                        }
                    case "ComboBox": {
                            // Every combo box is treated as a standard item with no prefix check,
                            // so "cboBranch" gives "Branch".
                            ItemName = SourceControl.Name.Substring(3);
                            break;
                        }
                    case "Button": {
                            // Cuts four characters, one more than "brw", then drops everything
                            // from the first "[" on, so "brwSCust[0]" gives "Cust". A name without
                            // "[" makes IndexOf return -1, and Substring then throws.
                            if (SourceControl.Name.StartsWith("brw")) {
                                ItemName = SourceControl.Name.Substring(4);
                                ItemName = ItemName.Substring(0, ItemName.IndexOf("["));
                            }
                            if (SourceControl.Name.StartsWith("btn")) {
                                // Takes three characters off the front and four off the end, so
                                // "btnCustList" gives "Cust".
                                ItemName = SourceControl.Name.Substring(3);
                                ItemName = ItemName.Substring(0, ItemName.Length - 4);
                            }
                            break;
                        }
                    case "RadioButton": {
                            // Takes two characters off the front and one off the end, so
                            // "rbPrint1" gives "Print".
                            ItemName = SourceControl.Name.Substring(2);
                            ItemName = ItemName.Substring(0, ItemName.Length - 1);
                            break;
                        }
                }
                // if the child control is a standard part of form,
                // check to see that it does not end up on another control
                if (ItemName != null) {
                    // Asterisks are stripped from both ends before the group lookup, so "Cust*"
                    // looks for "grpCust".
                    ItemName = ItemName.Trim('*');
                    // Check if the source group exists in the current tab
                    // and if it does, reinstate the control to the original object
                    if (tabControl.SelectedTab.Controls["grp" + ItemName] != null) {
                        GroupBox SourceGroup = (GroupBox)tabControl.SelectedTab.Controls["grp" + ItemName];
                        // e.OldValue is unboxed as a Point, so this works only for changes whose
                        // old value is a location; any other value type makes the cast throw.
                        SourceControl.Location = ((System.Drawing.Point)e.OldValue);
                        // Adding the control to another Controls collection takes it out of its
                        // current parent, so this single call moves it back.
                        SourceGroup.Controls.Add(SourceControl);
                    } else if (tabControl.SelectedTab.Controls["grpStandardReportOptions"] != null) {
                        GroupBox SourceGroup = (GroupBox)tabControl.SelectedTab.Controls["grpStandardReportOptions"];
                        // Skipped when the group already holds a control of the same name, so the
                        // standard options never get a duplicate.
                        if (SourceGroup.Controls[SourceControl.Name] == null) {
                            SourceControl.Location = ((System.Drawing.Point)e.OldValue);
                            SourceGroup.Controls.Add(SourceControl);
                        }
                    }
                    // if the child control is not a standard member of the Report designer,
                    // then put it back into the standard Report Options
                } else if (tabControl.SelectedTab.Controls["grpStandardReportOptions"] != null) {
                    // Controls whose names gave no item name are sent to the standard options
                    // group if the selected tab has one; otherwise they stay where they were
                    // dropped.
                    GroupBox SourceGroup = (GroupBox)tabControl.SelectedTab.Controls["grpStandardReportOptions"];
                    if (SourceGroup.Controls[SourceControl.Name] == null) {
                        SourceControl.Location = ((System.Drawing.Point)e.OldValue);
                        SourceGroup.Controls.Add(SourceControl);
                    }
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// Moves the page named by tabPagePropSetting one place right. Removing it first shifts
        /// later pages left, so inserting at the old index plus one lands it after its old right
        /// neighbour: with A, B, C and B at 1, removal gives A, C and insertion at 2 gives A, C, B.
        /// The page must not already be last.
        /// </summary>
        private void MoveTabPageRight() {
            try {
                TabPage SelectedTab = tabControl.TabPages[tabPagePropSetting.Name];
                int TabIndex = tabControl.TabPages.IndexOf(SelectedTab);
                tabControl.TabPages.Remove(SelectedTab);
                tabControl.TabPages.Insert(TabIndex + 1, SelectedTab);
                // Reselects the moved page so it stays the active tab.
                tabControl.SelectedTab = SelectedTab;
                AddAsterix();
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors MoveTabPageRight: with A, B, C and B at 1, removal gives A, C and insertion at 0
        /// gives B, A, C. The page must not be first, since index -1 is out of range.
        /// </summary>
        private void MoveTabPageLeft() {
            try {
                TabPage SelectedTab = tabControl.TabPages[tabPagePropSetting.Name];
                int TabIndex = tabControl.TabPages.IndexOf(SelectedTab);
                tabControl.TabPages.Remove(SelectedTab);
                tabControl.TabPages.Insert(TabIndex - 1, SelectedTab);
                tabControl.SelectedTab = SelectedTab;
                AddAsterix();
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Records the group box in GlobleObject under the CrystalLink element of xmlForm, nested
        /// by the selected tab's name. It acts only for a group box and only when CheckFormSaved
        /// returns true, and only the in-memory xmlForm changes.
        /// </summary>
        private void LinkToCrystal() {
            try {
                if (GlobleObject != null && GlobleObject is GroupBox) {
                    GroupBox CurrentGroupBox = (GroupBox)GlobleObject;
                    if (CheckFormSaved()) {
                        XmlNode LinkNode = null;
                        // The search spans the whole document, but a missing element is created
                        // directly under the document root. Either way, the select that follows
                        // returns the node to use.
                        if (xmlForm.SelectSingleNode("//CrystalLink") == null) {
                            LinkNode = xmlForm.CreateElement("CrystalLink");
                            xmlForm.DocumentElement.AppendChild(LinkNode);
                        }
                        LinkNode = xmlForm.SelectSingleNode("//CrystalLink");

                        XmlNode TabNode = null;
                        // Each level is created only when absent, so linking the same group twice
                        // adds nothing. Names are matched by placing them inside single quotes in
                        // the XPath.
                        if (LinkNode.SelectSingleNode("TabPage [@Name = '" + tabControl.SelectedTab.Name + "']") == null) {
                            TabNode = xmlForm.CreateElement("TabPage");
                            XmlAttribute TabNameAttribute = xmlForm.CreateAttribute("Name");
                            TabNameAttribute.Value = tabControl.SelectedTab.Name;
                            TabNode.Attributes.Append(TabNameAttribute);
                            LinkNode.AppendChild(TabNode);
                        }
                        TabNode = LinkNode.SelectSingleNode("TabPage [@Name = '" + tabControl.SelectedTab.Name + "']");

                        // A group "grpOrders" on tab "tabMain" ends up as a GroupBox element named
                        // grpOrders inside a TabPage element named tabMain, inside CrystalLink.
                        if (TabNode.SelectSingleNode("GroupBox [@Name = '" + CurrentGroupBox.Name + "']") == null) {
                            XmlNode GroupNode = xmlForm.CreateElement("GroupBox");
                            XmlAttribute GroupNameAttribute = xmlForm.CreateAttribute("Name");
                            GroupNameAttribute.Value = CurrentGroupBox.Name;
                            GroupNode.Attributes.Append(GroupNameAttribute);
                            TabNode.AppendChild(GroupNode);
                        }
                    } else {
                        // An unsaved form only gets this notice; no XML is touched.
                        MessageBox.Show(clsHelper.getTranslation("The form must be saved before any link to the Crystal report can be created", false), "Save form", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Creates the docking manager, then either restores the saved layout from the preferences
        /// XML or builds three panes with default sizes. In both branches, the same pane ids host
        /// the tree panel, the property grid panel and the design view panel.
        /// </summary>
        private void SetupFormControls() {
            try {
                CreateDockingPanes();

                //If it's available then load the Operator Preference
                if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/DesignForm/DockingPane") != null) {
                    string DockingPaneString = clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/DesignForm/DockingPane").InnerText;
                    // Any literal CDATA markers in the stored text are cut out before the string
                    // is handed to LoadStateFromString.
                    DockingPaneString = DockingPaneString.Replace("<![CDATA[", "");
                    DockingPaneString = DockingPaneString.Replace("]]>", "");
                    DockingPaneManager.LoadStateFromString(DockingPaneString);

                    // Ids 1, 4 and 3 are the ones CreatePane uses in the else branch, which is how
                    // a saved layout maps back onto these panels.
                    paneA = DockingPaneManager.FindPane(1);
                    panelControlLobrary.Controls.Add(trvDesigner);
                    // Each pane is given a panel's native window handle as a 32-bit int; the child
                    // control is added to the panel before the handle is handed over.
                    paneA.Handle = panelControlLobrary.Handle.ToInt32();
                    trvDesigner.Dock = DockStyle.Fill;

                    paneD = DockingPaneManager.FindPane(4);
                    paneD.Handle = panelNewPropertyGrid.Handle.ToInt32();

                    paneC = DockingPaneManager.FindPane(3);
                    panelFormDesigner.Controls.Add(view);
                    paneC.Handle = panelFormDesigner.Handle.ToInt32();
                    DockingPaneString = null;
                } else {
                    // In the default layout, the library pane docks left, properties dock below it
                    // by passing paneA as the neighbour, and the designer docks right. The
                    // NoCloseable, NoHideable and NoFloatable options fix each pane in place.
                    paneA = DockingPaneManager.CreatePane(1, 230, 233, XtremeDockingPane.DockingDirection.DockingDirectionLeft, null);
                    paneA.Title = clsHelper.getTranslation("Control Library", false);
                    paneA.Options = (XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoHideable | XtremeDockingPane.PaneOptions.PaneNoFloatable | XtremeDockingPane.PaneOptions.PaneHasMenuButton);
                    paneA.Maximized = false;
                    panelControlLobrary.Controls.Add(trvDesigner);
                    paneA.Handle = panelControlLobrary.Handle.ToInt32();
                    trvDesigner.Dock = DockStyle.Fill;

                    paneD = DockingPaneManager.CreatePane(4, 230, 227, XtremeDockingPane.DockingDirection.DockingDirectionBottom, paneA);
                    paneD.Title = clsHelper.getTranslation("Properties", false);
                    paneD.Handle = panelNewPropertyGrid.Handle.ToInt32();
                    paneD.Options = (XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoHideable | XtremeDockingPane.PaneOptions.PaneNoFloatable | XtremeDockingPane.PaneOptions.PaneHasMenuButton);
                    paneD.Maximized = false;

                    paneC = DockingPaneManager.CreatePane(3, 462, 467, XtremeDockingPane.DockingDirection.DockingDirectionRight);
                    paneC.Title = clsHelper.getTranslation("Form Designer", false);
                    panelFormDesigner.Controls.Add(view);
                    paneC.Handle = panelFormDesigner.Handle.ToInt32();
                    paneC.Options = (XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoHideable | XtremeDockingPane.PaneOptions.PaneNoFloatable | XtremeDockingPane.PaneOptions.PaneHasMenuButton);
                    paneC.Maximized = false;
                }

                // Applied after either branch, so both layouts fill their host panels the same
                // way.
                view.Dock = System.Windows.Forms.DockStyle.Fill;
                DockingPaneManager.Options.LunaColors = true;
                DockingPaneManager.Options.HideClient = true;
                mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the docking manager control from scratch and adds it to mainPanel.
        /// SetupFormControls calls it first, since every later pane call goes through
        /// DockingPaneManager.
        /// </summary>
        private void CreateDockingPanes() {
            try {
                DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
                ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).BeginInit();
                this.DockingPaneManager.Enabled = true;
                this.DockingPaneManager.Location = new System.Drawing.Point(1, 1);
                this.DockingPaneManager.Name = "DockingPaneManager";
                this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
                this.DockingPaneManager.TabIndex = 0;
                this.mainPanel.Controls.Add(this.DockingPaneManager);
                ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).EndInit();

                // These settings follow EndInit, after the control has been added to mainPanel and
                // initialised, rather than inside the BeginInit/EndInit block.
                DockingPaneManager.ScaleMode = XtremeDockingPane.XTPScaleMode.XTPScaleTwips;
                DockingPaneManager.Options.ThemedFloatingFrames = true;
                DockingPaneManager.Options.LunaColors = true;
                DockingPaneManager.VisualTheme = XtremeDockingPane.VisualTheme.ThemeOffice2007;
                DockingPaneManager.PaintManager.HighlightActiveCaption = true;
                DockingPaneManager.TabPaintManager.OneNoteColors = false;
                DockingPaneManager.PanelPaintManager.OneNoteColors = false;
                DockingPaneManager.TabPaintManager.ClientFrame = XtremeDockingPane.XTPTabClientFrame.xtpTabFrameNone;
                DockingPaneManager.Options.ShowDockingContextStickers = false;
                // The alpha docking context is on only when the operating system's major version
                // is 5 or higher.
                DockingPaneManager.Options.AlphaDockingContext = (Environment.OSVersion.Version.Major >= 5) ? true : false;
                DockingPaneManager.Options.ShowCaptionMaximizeButton = false;
                DockingPaneManager.Options.HideGroupOnButtonClick = true;
                DockingPaneManager.Options.ShowContentsWhileDragging = false;
                DockingPaneManager.Options.UseSplitterTracker = true;
                DockingPaneManager.Options.StickerStyle = XtremeDockingPane.DockingContextStickerStyle.ContextStickerStyleOldStyle;
                // Uses the title as it stands when called; in LoadForm, TranslateFormItem runs
                // first, so floating frames show the translated title with the node text.
                DockingPaneManager.Options.FloatingFrameCaption = this.Text;
                DockingPaneManager.EnableKeyboardNavigate(XtremeDockingPane.DockingPaneKeyboardNavigate.xtpPaneKeyboardUseCtrlTab);
                DockingPaneManager.Options.HideClient = true;
                DockingPaneManager.Options.SideDocking = false;
                DockingPaneManager.Dock = System.Windows.Forms.DockStyle.Fill;
            } catch (System.Exception ex) {
                throw ex;
            }
        }

        #region UI and XML Methodology

        /// <summary>
        /// The order matters here. The design surface must exist before BuildItems and the tab
        /// creation use host. RemoveAsterix runs after the tabs are built, so the changes made
        /// while loading do not leave the form marked as modified. The panes are set up with the
        /// surface, before BuildItems can fail, so that the themes and closing find them.
        /// </summary>
        private void LoadForm() {
            try {
                // The status text and wait cursor are set before any work, and the finally block
                // restores both whatever happens.
                ContainerForm.UpdateStatus(clsHelper.getTranslation("Loading Form Designer...", false));
                this.Cursor = Cursors.WaitCursor;
                //
                // Create the new Property Grid
                //
                CreatePropertyGrid();
                //
                // Set the tooltips and the Title to the correct language
                //
                TranslateFormItem();
                //
                // Create the Designer Property Grid and attach it to this class
                //
                CreateDesignSurface();
                //
                // Set up the docking regions
                //
                SetupFormControls();
                //
                // Build the Report Items  ( store the collecttion in memory )
                //
                if (!BuildItems()) {
                    // BuildItems returns false when no form is defined yet, so a new form starts
                    // with one "Tab Page" created through host.
                    CurrentTab = host.CreateComponent(typeof(TabPage)) as TabPage;
                    CurrentTab.Text = clsHelper.getTranslation("Tab Page", false);
                    CurrentTab.AllowDrop = true;
                    tabControl.TabPages.Add(CurrentTab);
                }
                // Undo recording starts only after the items and first tab exist, so nothing built
                // while loading becomes an undo step.
                undoEngine.Enabled = true;
                //
                //  If the Form has been modified then add an astrisk to the Form Caption,
                //  otherwise remove the astrix if no changes are apparent
                //
                RemoveAsterix();
                //
                // Load REpart has the option to click the Run Report Button
                //  if it has been marked as a favourite.
                //
                SetRunFormLocation();
                //
                // If there are any Standard Reports items ( Report Options )
                //  then add these to the main form, on a new tab, before the reports
                //  are loaded into the Treeview
                //
                if (ReportType == "G" || ReportType == "S" || ReportType == "3" || ReportType == "W") {
                    // The search is recursive across the whole form, so an existing standard
                    // options group on any tab stops a second copy being added.
                    Control[] options = form.Controls.Find("grpStandardReportOptions", true);
                    if (options.Length == 0) {
                        CurrentTab = host.CreateComponent(typeof(TabPage)) as TabPage;
                        outputOptionsTabPage = CurrentTab;
                        CurrentTab.Text = clsHelper.getTranslation("Output Options", false);
                        CurrentTab.AllowDrop = true;
                        tabControl.TabPages.Add(CurrentTab);
                        // The standard options are laid out from (8, 16) on the new page; the
                        // point is passed by ref, so AddStandardReportOptions can change it.
                        Point AddStandardOptionsHere = new Point(8, 16);
                        MyGlyph.MyBehavior.AddStandardReportOptions(host, CurrentTab, ref AddStandardOptionsHere);
                    }
                }
                //
                // Create an Tab Page for dyanmic parameters ( if there are any defined in
                // the Standard paragraph )
                //
                AddDynamicParameterTabPage();
            } catch (System.Exception ex) {
                throw ex;
            } finally {
                // Runs on success and on failure, so the status bar, themes and cursor are reset
                // even if BuildItems throws.
                ContainerForm.UpdateStatus(clsHelper.getTranslation("Ready", false));
                ContainerForm.Refresh();
                SetUIThemes();
                Cursor = Cursors.Default;
            }
        }
        #endregion
        #region UI Theme and Propety stuff
        /// <summary>
        /// Set the themes in use at the momemnt
        /// </summary>
        private void SetUIThemes() {
            //
            // Get the Current PropertyGrid Theme
            wndPropertyGrid.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetPropertyGridTheme;

            // Set the current Docking Pane theme
            DockingPaneManager.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetDockingPaneTheme;

            // Relies on wndPropertyGrid and DockingPaneManager having been created earlier in
            // LoadForm, because it runs from that method's finally block.
            wndPropertyGrid.NavigateCaptions = false;
            wndPropertyGrid.NavigateItems = true;
        }

        /// <summary>
        /// Moves focus to the grid's parent and back, so a value still being edited in the grid is
        /// applied. A null grid, or a grid with no parent, is ignored.
        /// </summary>
        private void PropertyGridForceSelectionChange(AxXtremePropertyGrid.AxPropertyGrid propertyGrid) {
            if (propertyGrid == null) {
                return;
            }
            Control control = propertyGrid.Parent;
            if (control == null) {
                return;
            }

            control.Focus(); // Set focus on the property grid's ancestor (e.g. on the caption), the control will receive WM_KILLFOCUS
            propertyGrid.Select(); // The control will receive WM_SETFOCUS and property change will be applied
        }
        #endregion
        /// <summary>
        /// Translate all the text to include the users preference
        /// </summary>
        private void TranslateFormItem() {
            try {
                // Builds the title as the translated caption plus the node text in braces, such as
                // "Form Design {Sales}"; a second run would append another brace group. The form's
                // Name becomes NodeName.
                this.Text = clsHelper.getTranslation(this.Text, false) + " {" + NodeText + "}";
                this.Name = NodeName;
                //
                this.miFile.Text = clsHelper.getTranslation(this.miFile.Text, true);
                this.miSaveForm.Text = clsHelper.getTranslation(this.miSaveForm.Text, true);
                this.miSaveFormFor.Text = clsHelper.getTranslation(this.miSaveFormFor.Text, true);
                this.miExit.Text = clsHelper.getTranslation(this.miExit.Text, true);
                //
                this.miEdit.Text = clsHelper.getTranslation(this.miEdit.Text, true);
                this.miUndo.Text = clsHelper.getTranslation(this.miUndo.Text, true);
                this.miRedo.Text = clsHelper.getTranslation(this.miRedo.Text, true);
                this.miDeleteItem.Text = clsHelper.getTranslation(this.miDeleteItem.Text, true);
                this.miConvertTo.Text = clsHelper.getTranslation(this.miConvertTo.Text, true);
                this.miCheckBox.Text = clsHelper.getTranslation(this.miCheckBox.Text, true);
                this.miDropDown.Text = clsHelper.getTranslation(this.miDropDown.Text, true);
                this.miRadioButton.Text = clsHelper.getTranslation(this.miRadioButton.Text, true);
                this.miMoveTabPageLeft.Text = clsHelper.getTranslation(this.miMoveTabPageLeft.Text, true);
                this.miMoveTabPageRight.Text = clsHelper.getTranslation(this.miMoveTabPageRight.Text, true);
                this.tiMoveTabLeft.ToolTipText = clsHelper.getTranslation(this.tiMoveTabLeft.ToolTipText, true);
                this.tiMoveTabRight.ToolTipText = clsHelper.getTranslation(this.tiMoveTabRight.ToolTipText, true);

                this.miEvents.Text = clsHelper.getTranslation(this.miEvents.Text, true);
                this.miEventForms.Text = clsHelper.getTranslation(this.miEventForms.Text, true);
                this.miEventCheckBox.Text = clsHelper.getTranslation(this.miEventCheckBox.Text, true);
                this.miEventCombo.Text = clsHelper.getTranslation(this.miEventCombo.Text, true);
                this.miEventsRadio.Text = clsHelper.getTranslation(this.miEventsRadio.Text, true);
                this.miEventFormLoad.Text = clsHelper.getTranslation(this.miEventFormLoad.Text, true);
                this.miEventRadioCheckChanged.Text = clsHelper.getTranslation(this.miEventRadioCheckChanged.Text, true);
                this.miEventComboIndexChanged.Text = clsHelper.getTranslation(this.miEventComboIndexChanged.Text, true);
                this.miEventCheckChanged.Text = clsHelper.getTranslation(this.miEventCheckChanged.Text, true);

                this.miHelp.Text = clsHelper.getTranslation(this.miHelp.Text, true);
                this.miAbout.Text = clsHelper.getTranslation(this.miAbout.Text, true);

                this.tiSaveForm.ToolTipText = clsHelper.getTranslation(this.tiSaveForm.ToolTipText, false);
                this.tiSaveFormFor.ToolTipText = clsHelper.getTranslation(this.tiSaveFormFor.ToolTipText, false);
                this.tiUndo.ToolTipText = clsHelper.getTranslation(this.tiUndo.ToolTipText, false);
                this.tiRedo.ToolTipText = clsHelper.getTranslation(this.tiRedo.ToolTipText, false);
                this.tiDeleteItem.ToolTipText = clsHelper.getTranslation(this.tiDeleteItem.ToolTipText, false);
                this.tiConvertTo.Text = clsHelper.getTranslation(this.tiConvertTo.Text, true);
                this.tiCheckBox.Text = clsHelper.getTranslation(this.tiCheckBox.Text, true);
                this.tiDropDown.Text = clsHelper.getTranslation(this.tiDropDown.Text, true);
                this.tiRadioButton.Text = clsHelper.getTranslation(this.tiRadioButton.Text, true);

            } catch (System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the stored definition for NodeName and validates it, then sets CrystalReport,
        /// ReportType and the type-specific collections and loads the tree. It returns whether the
        /// form already exists, and LoadForm uses a false result to add the first tab.
        /// </summary>
        private bool BuildItems() {
            try {
                bool returnValue = false;
                //
                // Load the Xml into the document
                //
                XmlDocument myDoc = new XmlDocument();
                // getControl supplies the XML as a string; malformed XML makes LoadXml throw
                // XmlException, which reaches LoadForm.
                myDoc.LoadXml(getControl(NodeName));
                //
                // Make sure the xml is valid
                //
                if (myDoc.SelectSingleNode("//ReportControl/Control") == null) {
                    // A definition with no ReportControl/Control node anywhere stops the load with
                    // InvalidProgramException.
                    throw new InvalidProgramException(clsHelper.getError("420012", NodeName));
                }
                //
                // Get the control node
                //
                XmlNode myControlNode = myDoc.SelectSingleNode("//ReportControl/Control");
                //
                // If the Form has no attribute clauses, then error
                //
                if (myControlNode.Attributes.Count == 0) {
                    // A Control node with no attributes at all fails the same way, before any
                    // attribute is read.
                    throw new InvalidProgramException(clsHelper.getError("420012", NodeName));
                }
                //
                // If the Schema is not defined then error
                //
                if (myControlNode.Attributes.GetNamedItem("SchemaIn") == null && myControlNode.Attributes.GetNamedItem("Type").Value == "S") {
                    // && short-circuits, so Type is read only when SchemaIn is missing. A type "S"
                    // definition therefore has SchemaIn by the time LoadSchemaInCollection runs.
                    throw new InvalidProgramException(clsHelper.getError("420013", NodeName));
                }
                if (myControlNode.Attributes.GetNamedItem("Template") != null) {
                    // Template is optional; when it is absent, CrystalReport keeps the value it
                    // had.
                    CrystalReport = myControlNode.Attributes.GetNamedItem("Template").Value;
                }
                //
                // Initiate the type and if it is a Business Object type, then
                // call the schema method
                //
                ReportType = myControlNode.Attributes.GetNamedItem("Type").Value;
                // Type is required: when the attribute is absent, GetNamedItem returns null and
                // .Value throws. These comparisons are case-sensitive, so "s" takes none of the
                // branches, while LoadTreeview below receives the upper-cased type.
                if (ReportType == "S") {
                    LoadSchemaInCollection(myControlNode.Attributes.GetNamedItem("SchemaIn").Value.Trim());
                }
                //
                // The the Report type is a GUI Report, then
                //
                if (ReportType == "G") {
                    // For "G", the Code attribute must exist, or reading .Value throws.
                    LoadXMLCollectionForReportTypeG(myControlNode.Attributes.GetNamedItem("Code").Value.Trim());
                }
                if (ReportType == "W") {
                    if (myControlNode.Attributes.GetNamedItem("WFReportType") != null) {
                        // WFReportType must be an integer string, or Convert.ToInt32 throws
                        // FormatException. Both "W" attributes are optional and keep their earlier
                        // values when absent.
                        WFReportType = Convert.ToInt32(myControlNode.Attributes.GetNamedItem("WFReportType").Value.ToString());
                    }
                    if (myControlNode.Attributes.GetNamedItem("WFTables") != null) {
                        WFTables = myControlNode.Attributes.GetNamedItem("WFTables").Value.ToString();
                    }
                    LoadWFSchemaInCollection(myControlNode.Attributes.GetNamedItem("SchemaIn").Value.Trim());
                }
                //
                // Load the treeview (the Control Library)
                //
                LoadTreeview(ReportType.ToUpper());
                //
                // Check if the Form is already defined
                //
                returnValue = CheckIfFormExists();
                //
                // Clean Up
                //
                myDoc = null;
                myControlNode = null;
                // The result comes from CheckIfFormExists, so false means no saved form exists for
                // this node, not that loading failed.
                return returnValue;
            } catch (System.Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// Check if the server service is online
        /// </summary>
        /// <returns></returns>
        private bool CheckServiceStatus() {
            try {
                //
                // Create a new instance of the form service,
                //   but only if one does not already exist
                //
                if (client == null) {
                    // The service client is created on the first call and reused afterwards;
                    // InitializeService still runs on every call.
                    client = new SYSPROSRSServer.SYSPROSRSServer_Class();
                }
                //
                //  Initialize the service at the address set up in the Report Configuration
                //
                string resp = client.InitializeService(SRSPerformance.clsSRSPerformance.SRSServiceAddress, "");

                // Any reply containing "ERROR" counts as failure: the user is warned and false is
                // returned. Every other reply returns true.
                if (resp.Contains("ERROR")) {
                    // The first seven characters of the reply are dropped before it is shown,
                    // followed by fixed hints. The whole text goes through translation as one
                    // string.
                    string s = resp.Substring(7) + System.Environment.NewLine + "This is often an indication that either :" + System.Environment.NewLine + System.Environment.NewLine + "1. The BELMEVEL Report Service is not running on the server, or" + System.Environment.NewLine + "2. The Reporting service in the System Setup has not be correctly defined.";
                    MessageBox.Show(clsHelper.getTranslation(s, false), clsHelper.getTranslation("Contact Administrator", false), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                } else {
                    return true;
                }
            } catch (System.Exception ex) {
                throw ex;
            }
        }
    }
}
#pragma warning restore 1591
