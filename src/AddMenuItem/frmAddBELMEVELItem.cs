/*
 * Lets the user copy menus, modules and reports from server-held menu files into a menu tree and
 * XML document that the caller owns and keeps. On load the form picks the target node in the
 * caller's tree and translates captions. It then builds a source tree: a root, one node per menu,
 * and under each menu its modules, sub-modules and reports, read recursively from XML the server
 * returns. Selecting a source node enables the add commands only for the level pairings the copy
 * code handles. Each add clones tree nodes whose Name is missing, writes Module and Report
 * elements whose Id is missing, and sets clsModule.srsMenuItemAdded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SRS_Reporting_Services_Server.AddMenuItem
{
    public partial class frmAddBELMEVELItem : Form
    {
        /// <summary>
        /// Caller's menu document. Module and Report elements are appended to it in step with the
        /// nodes added to trvMenu, and top-level modules go under its document element.
        /// </summary>
        XmlDocument xmlMenu;
        /// <summary>
        /// Caller's menu tree. Nodes[0] is used as its root, the root's children as first modules
        /// looked up by Name, and their children as reports or sub-modules.
        /// </summary>
        TreeView trvMenu;
        /// <summary>
        /// Node in trvMenu that receives additions, fixed once in TranslateFormItems. Its Level (0,
        /// 1 or 2) decides which copy path AddItemToMenu runs.
        /// </summary>
        TreeNode trvMenuNodeToAdd;

        /// <summary>
        /// Leaves xmlMenu, trvMenu and the target unset; only the two-argument constructor supplies
        /// them, and loading reads trvMenu.
        /// </summary>
        public frmAddBELMEVELItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps references to the caller's document and tree, so every change the form makes lands
        /// directly in the caller's objects and nothing has to be copied back when the form closes.
        /// </summary>
        public frmAddBELMEVELItem(ref XmlDocument xxmlMenu, ref TreeView ttrvMenu) 
        {
            this.InitializeComponent();
            this.xmlMenu = xxmlMenu;
            this.trvMenu = ttrvMenu;
        }

        /// <summary>
        /// Order matters: TranslateFormItems sets trvMenuNodeToAdd, which AfterTreeviewSelect reads
        /// on every selection in the source tree. Any failure is shown in a message box and the
        /// form stays open.
        /// </summary>
        private void frmAddBELMEVELItem_Load(object sender, EventArgs e)
        {
            try
            {
                this.TranslateFormItems();
                this.FillForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Makes the node under the pointer the selection when any mouse button is released, so a
        /// right-click that opens cmReport acts on that node. The selection change runs
        /// AfterSelect, which updates the add commands. A release over empty space leaves the
        /// selection as it was.
        /// </summary>
        private void trvReports_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Point p = new Point(e.X, e.Y);
                TreeNode n = trvReports.GetNodeAt(p);
                if (n != null)
                {
                    trvReports.SelectedNode = n;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Errors from the enable logic are reported with the same caption the mouse handler uses.
        /// </summary>
        private void trvReports_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.AfterTreeviewSelect(e.Node);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The toolbar button, the context menu entry and btnAdd all funnel into AddItemToMenu with
        /// the same error reporting.
        /// </summary>
        private void tiAddMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddItemToMenu();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Add", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void cmAddMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddItemToMenu();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Add", false), 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// btnAdd is the form's AcceptButton, so Enter also lands here. AddItemToMenu checks the
        /// enable flag again, so Enter adds nothing while the selection is not a valid source.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddItemToMenu();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Add", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Decides whether the current source selection may be added to trvMenuNodeToAdd, reading
        /// trvReports.SelectedNode rather than the parameter. Source levels are 0 for the root, 1
        /// for a menu, 2 for a first module, 3 for a report or sub-module, and 4 for a child of a
        /// sub-module.
        /// </summary>
        private void AfterTreeviewSelect(TreeNode selectedNode)
        {
            try
            {
                // Both commands start disabled, so any pairing not matched below leaves them off.
                // AddItemToMenu gates on the toolbar flag set here.
                tiAddMenuItem.Enabled = false;
                cmAddMenuItem.Enabled = false;

                //to add to the zero level of the tree
                if (this.trvMenuNodeToAdd.Level == 0)
                {
                    //single report
                    if (this.trvReports.SelectedNode.Level == 1 
                        || this.trvReports.SelectedNode.Level == 2 
                        || this.trvReports.SelectedNode.Level == 3
                        || this.trvReports.SelectedNode.Level == 4)
                    {
                        // A root target accepts a whole menu, a first module, a sub-module or a
                        // single report, and AddToZeroLevelTree has a branch for each.
                        tiAddMenuItem.Enabled = true;
                        cmAddMenuItem.Enabled = true;
                    }
                }
                //to add to the first level
                if (this.trvMenuNodeToAdd.Level == 1 && this.trvReports.SelectedNode.Level >= 3)
                {
                    // A first-module target accepts only selections at level 3 or deeper.
                    tiAddMenuItem.Enabled = true;
                    cmAddMenuItem.Enabled = true;
                }
                //to add to the second level
                if (this.trvMenuNodeToAdd.Level == 2 && this.trvMenuNodeToAdd.ImageIndex == 1)
                {
                    //single report
                    if (this.trvReports.SelectedNode.Level == 3 && this.trvReports.SelectedNode.ImageIndex == 2
                        || this.trvReports.SelectedNode.Level == 4)
                    {
                        // A level-2 target qualifies only if it is a module (image 1). It then
                        // accepts a level-3 report (image 2) or any level-4 node; && binds tighter
                        // than ||, so the image test applies only to the level-3 case.
                        tiAddMenuItem.Enabled = true;
                        cmAddMenuItem.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Requires a selection whose image is not the root image 0, and the enable flag from
        /// AfterTreeviewSelect. The three level tests cannot overlap because a node has one Level;
        /// a level-2 target goes to AddToThreeLevelTree.
        /// </summary>
        private void AddItemToMenu()
        {
            try
            {
                if (this.trvReports.SelectedNode != null && this.trvReports.SelectedNode.ImageIndex != 0 && tiAddMenuItem.Enabled)
                {
                    if (this.trvMenuNodeToAdd.Level == 0)
                    {
                        this.AddToZeroLevelTree();
                    }
                    if (this.trvMenuNodeToAdd.Level == 1)
                    {
                        this.AddToOneLevelTree();
                    }
                    if (this.trvMenuNodeToAdd.Level == 2)
                    {
                        this.AddToThreeLevelTree();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies into the root of trvMenu. It builds the item list shown in the messages, asks for
        /// confirmation if enabled, dispatches on source level and image, reselects the target, and
        /// optionally reports success. Answering No returns before anything changes.
        /// </summary>
        private void AddToZeroLevelTree()
        {
            try
            {
                string itemToAdd = "\n";
                // A whole menu lists the text of each first module on its own line. For example,
                // modules Sales and Stock give a blank line, then Sales, then Stock.
                if (this.trvReports.SelectedNode.Level == 1)
                {
                    foreach (TreeNode mod in this.trvReports.SelectedNode.Nodes)
                    {
                        itemToAdd = itemToAdd + "\n" + mod.Text;
                    }
                }

                // Every other pairing lists just the selected node's own text.
                if (this.trvReports.SelectedNode.Level == 2)
                {
                    //single module
                    itemToAdd = itemToAdd + "\n" + this.trvReports.SelectedNode.Text;
                }

                if (this.trvReports.SelectedNode.Level == 3 && this.trvReports.SelectedNode.ImageIndex == 1)
                {
                    //single module
                    itemToAdd = itemToAdd + "\n" + this.trvReports.SelectedNode.Text;
                }

                if (this.trvReports.SelectedNode.Level == 3 && this.trvReports.SelectedNode.ImageIndex == 2)
                {
                    //single report
                    itemToAdd = itemToAdd + "\n" + this.trvReports.SelectedNode.Text;
                }
                if (this.trvReports.SelectedNode.Level == 4)
                {
                    //single report
                    itemToAdd = itemToAdd + "\n" + this.trvReports.SelectedNode.Text;
                }

                // cmConfirmItemToAdd is a check-on-click menu item that starts checked; unchecking
                // it skips this question. The message body is the text clsHelper.getError returns
                // for the code, with the item list appended.
                if (this.cmConfirmItemToAdd.Checked)
                {
                    DialogResult myResult = MessageBox.Show(clsHelper.getError("420009") + itemToAdd, clsHelper.getTranslation("Confirm add", false),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (myResult == DialogResult.No)
                    {
                        return;
                    }
                }

                // Level 3 is split by image: a module (1) is copied as a whole module, and a
                // report (2) is copied together with its parent first module.
                if (this.trvReports.SelectedNode.Level == 1)
                {
                    this.AddAllItemLevel1();
                }
                if (this.trvReports.SelectedNode.Level == 2)
                {
                    this.AddAllItemLevel2();
                }
                if (this.trvReports.SelectedNode.Level == 3 && this.trvReports.SelectedNode.ImageIndex == 1)
                {
                    this.AddAllItemLevel3Module();
                }
                if (this.trvReports.SelectedNode.Level == 3 && this.trvReports.SelectedNode.ImageIndex == 2)
                {
                    this.AddReportItemLevel3();
                }
                if (this.trvReports.SelectedNode.Level == 4)
                {
                    this.AddReportItemLevel4();
                }

                // Clearing the selection first makes the next assignment a real change of
                // selection even when the target was already selected, so trvMenu's selection
                // handlers see the updated node.
                this.trvMenu.SelectedNode = null;
                this.trvMenu.SelectedNode = this.trvMenuNodeToAdd;


                // Shown whenever cmConfirmItemAdded is checked, with the same item list, whether
                // or not any node was new.
                if (this.cmConfirmItemAdded.Checked)
                {
                    MessageBox.Show(clsHelper.getError("420010") + itemToAdd, clsHelper.getTranslation("Add Confirmed", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a level-3 report under its first module in trvMenu. If the first module is missing,
        /// an empty copy holding only Name, Text and the folder image is created; the module's
        /// other reports are not copied.
        /// </summary>
        private void AddReportItemLevel3()
        {
            try
            {
                TreeNode fMod;

                // The string indexer of TreeNodeCollection finds a child by Name and returns null
                // when none matches; this is the presence test used throughout.
                if (this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Parent.Name] == null)
                {
                    fMod = new TreeNode();
                    fMod.Name = this.trvReports.SelectedNode.Parent.Name;
                    fMod.Text = this.trvReports.SelectedNode.Parent.Text;
                    fMod.ImageIndex = 1;
                    fMod.SelectedImageIndex = 1;
                    this.trvMenu.Nodes[0].Nodes.Add((TreeNode)fMod.Clone());
                }
                // Looked up again because the tree holds a clone, not fMod, and the report must go
                // under the instance in the tree.
                fMod = this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Parent.Name];
                // A report already present by Name is skipped entirely, so the XML and the flag
                // are left untouched.
                if (fMod.Nodes[this.trvReports.SelectedNode.Name] == null)
                {
                    fMod.Nodes.Add((TreeNode)this.trvReports.SelectedNode.Clone());
                    // Passes the trvMenu module, so AddAllXmlLevel0 writes everything now under it
                    // that the XML still lacks, not just the new report.
                    this.AddAllXmlLevel0(fMod);
                    // Set only when a node was actually added, so it records that the menu
                    // changed.
                    clsModule.srsMenuItemAdded = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as AddReportItemLevel3, one level deeper. The grandparent is the first module and
        /// the parent is the sub-module; each missing ancestor is created empty before the report
        /// is cloned under the sub-module.
        /// </summary>
        private void AddReportItemLevel4()
        {
            try
            {
                TreeNode fMod;

                if (this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Parent.Parent.Name] == null)
                {
                    fMod = new TreeNode();
                    fMod.Name = this.trvReports.SelectedNode.Parent.Parent.Name;
                    fMod.Text = this.trvReports.SelectedNode.Parent.Parent.Text;
                    fMod.ImageIndex = 1;
                    fMod.SelectedImageIndex = 1;
                    this.trvMenu.Nodes[0].Nodes.Add((TreeNode)fMod.Clone());
                }
                fMod = this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Parent.Parent.Name];

                TreeNode sMod;

                if (fMod.Nodes[this.trvReports.SelectedNode.Parent.Name] == null)
                {
                    sMod = new TreeNode();
                    sMod.Name = this.trvReports.SelectedNode.Parent.Name;
                    sMod.Text = this.trvReports.SelectedNode.Parent.Text;
                    sMod.ImageIndex = 1;
                    sMod.SelectedImageIndex = 1;
                    fMod.Nodes.Add((TreeNode)sMod.Clone());
                }
                sMod = fMod.Nodes[this.trvReports.SelectedNode.Parent.Name];

                if (sMod.Nodes[this.trvReports.SelectedNode.Name] == null)
                {
                    sMod.Nodes.Add((TreeNode)this.trvReports.SelectedNode.Clone());
                    // Syncs the XML from the first module down, which covers the new report inside
                    // its sub-module.
                    this.AddAllXmlLevel0(fMod);
                    clsModule.srsMenuItemAdded = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Merges a whole menu into trvMenu's root, three levels deep. A first module missing by
        /// Name is cloned with its whole subtree. Otherwise each missing child is cloned, and for a
        /// sub-module that already exists each missing report is cloned. Nodes below that inside an
        /// existing sub-module are not visited.
        /// </summary>
        private void AddAllItemLevel1()
        {
            try
            {
                //module
                foreach (TreeNode fMod in this.trvReports.SelectedNode.Nodes)
                {
                    if (this.trvMenu.Nodes[0].Nodes[fMod.Name] == null)
                    {
                        this.trvMenu.Nodes[0].Nodes.Add((TreeNode)fMod.Clone());
                        // fMod is the source node, but its names match the clone, so the XML gets
                        // the same Module and Report Ids.
                        this.AddAllXmlLevel0(fMod);
                        clsModule.srsMenuItemAdded = true;
                    }
                    else
                    {
                        //report
                        foreach (TreeNode sMod in fMod.Nodes)
                        {
                            if (this.trvMenu.Nodes[0].Nodes[fMod.Name].Nodes[sMod.Name] == null)
                            {
                                this.trvMenu.Nodes[0].Nodes[fMod.Name].Nodes.Add((TreeNode)sMod.Clone());
                                // AddAllXmlLevel1 finds the XML module through sMod.Parent.Name,
                                // which equals the Name of the trvMenu module, so that Module
                                // element has to be in xmlMenu already.
                                this.AddAllXmlLevel1(sMod);
                                clsModule.srsMenuItemAdded = true;
                            }
                            else
                            {
                                // Only sub-modules (image 1) have reports to merge; a report that
                                // already exists needs nothing.
                                if (sMod.ImageIndex == 1)
                                {
                                    foreach (TreeNode sRep in sMod.Nodes)
                                    {
                                        if (this.trvMenu.Nodes[0].Nodes[fMod.Name].Nodes[sMod.Name].Nodes[sRep.Name] == null)
                                        {
                                            this.trvMenu.Nodes[0].Nodes[fMod.Name].Nodes[sMod.Name].Nodes.Add((TreeNode)sRep.Clone());
                                            // AddAllXmlLevel2 goes through sRep.Parent.Parent and
                                            // sRep.Parent to reach the XML sub-module.
                                            this.AddAllXmlLevel2(sRep);
                                            clsModule.srsMenuItemAdded = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Expands trvMenu's root so the merged first modules show in the caller's tree.
                this.trvMenu.Nodes[0].Expand();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Merges one first module (source level 2) into trvMenu's root, with the same two-step
        /// merge AddAllItemLevel1 applies to each module.
        /// </summary>
        private void AddAllItemLevel2()
        {
            try
            {
                if (this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name] == null)
                {
                    this.trvMenu.Nodes[0].Nodes.Add((TreeNode)this.trvReports.SelectedNode.Clone());
                    this.AddAllXmlLevel0(this.trvReports.SelectedNode);
                    clsModule.srsMenuItemAdded = true;
                }
                else
                {
                    //report
                    foreach (TreeNode sMod in this.trvReports.SelectedNode.Nodes)
                    {
                        // Matching is by Name at each level, so a child whose Name is already
                        // under the module is never copied, even if its text differs.
                        if (this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name].Nodes[sMod.Name] == null)
                        {
                            this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name].Nodes.Add((TreeNode)sMod.Clone());
                            this.AddAllXmlLevel1(sMod);
                            clsModule.srsMenuItemAdded = true;
                        }
                        else
                        {
                            if (sMod.ImageIndex == 1)
                            {
                                foreach (TreeNode sRep in sMod.Nodes)
                                {
                                    if (this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name].Nodes[sMod.Name].Nodes[sRep.Name] == null)
                                    {
                                        this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name].Nodes[sMod.Name].Nodes.Add((TreeNode)sRep.Clone());
                                        this.AddAllXmlLevel2(sRep);
                                        clsModule.srsMenuItemAdded = true;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies a level-3 sub-module as a first module of trvMenu, so it moves from second to top
        /// level. If a first module of that Name exists, only its missing direct children are
        /// added.
        /// </summary>
        private void AddAllItemLevel3Module()
        {
            try
            {
                if (this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name] == null)
                {
                    this.trvMenu.Nodes[0].Nodes.Add((TreeNode)this.trvReports.SelectedNode.Clone());
                    this.AddAllXmlLevel0(this.trvReports.SelectedNode);
                    clsModule.srsMenuItemAdded = true;
                }
                else
                {
                    foreach (TreeNode rep in this.trvReports.SelectedNode.Nodes)
                    {
                        if (this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name].Nodes[rep.Name] == null)
                        {
                            this.trvMenu.Nodes[0].Nodes[this.trvReports.SelectedNode.Name].Nodes.Add((TreeNode)rep.Clone());
                            // rep.Parent is the selected sub-module, whose Name is the Id of the
                            // top-level module in xmlMenu, so AddAllXmlLevel1 attaches the report
                            // there.
                            this.AddAllXmlLevel1(rep);
                            clsModule.srsMenuItemAdded = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Brings xmlMenu in line with a module tree node. It creates the top-level Module element
        /// if needed, then adds each direct report and each sub-module with its children, skipping
        /// any Id already present, so a second run with the same node adds nothing.
        /// </summary>
        private void AddAllXmlLevel0(TreeNode FirstModule)
        {
            try
            {
                XmlNode fMod = null;

                // The XPath matches Module elements that are direct children of a ReportMenu
                // element anywhere in the document, so only top-level modules are found. A new
                // module is appended to the document element, with the node's Name used verbatim
                // as the Id.
                if (this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + FirstModule.Name + "']") == null)
                {
                    this.xmlMenu.DocumentElement.AppendChild(this.CreateModule(FirstModule.Name, FirstModule.Text));
                }
                // Queried again so that fMod is the element whether it already existed or was just
                // appended.
                fMod = this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + FirstModule.Name + "']");

                foreach (TreeNode rep in FirstModule.Nodes)
                {
                    if (rep.ImageIndex == 2 && fMod.SelectSingleNode("Report [@Id = '" + rep.Name + "']") == null)
                    {
                        // Report nodes carry their Sample value and type in Tag and Checked, as
                        // set by AddAvailableReport, and CreateReport turns them back into
                        // attributes.
                        fMod.AppendChild(this.CreateReport(rep.Name, rep.Text, rep.Tag.ToString(), rep.Checked));
                    }
                    if (rep.ImageIndex == 1)
                    {
                        XmlNode sMod = null;
                        if (fMod.SelectSingleNode("Module [@Id = '" + rep.Name + "']") == null)
                        {
                            fMod.AppendChild(this.CreateModule(rep.Name, rep.Text));
                        }
                        sMod = fMod.SelectSingleNode("Module [@Id = '" + rep.Name + "']");
                        // Every child of a sub-module is written as a Report; nothing deeper is
                        // descended.
                        foreach (TreeNode rep1 in rep.Nodes)
                        {
                            if (sMod.SelectSingleNode("Report [@Id = '" + rep1.Name + "']") == null)
                            {
                                sMod.AppendChild(this.CreateReport(rep1.Name, rep1.Text, rep1.Tag.ToString(), rep1.Checked));
                            }
                        }
                    }
                }
                FirstModule = null;
                fMod = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one node that sits under a first module, whose XML element is found through the
        /// node's Parent.Name. A report is appended directly. A module is created if needed, and
        /// fMod then moves into it so the loop fills that module; for a report the loop finds no
        /// children.
        /// </summary>
        private void AddAllXmlLevel1(TreeNode ReportSecondModule)
        {
            try
            {
                XmlNode fMod = this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + ReportSecondModule.Parent.Name + "']");
                // Expects the first-module element to exist. Every caller reaches here only when
                // that module was already in trvMenu.
                if (ReportSecondModule.ImageIndex == 2 && fMod.SelectSingleNode("Report [@Id = '" + ReportSecondModule.Name + "']") == null)
                {
                    fMod.AppendChild(this.CreateReport(ReportSecondModule.Name, ReportSecondModule.Text, ReportSecondModule.Tag.ToString(), ReportSecondModule.Checked));
                }
                if (ReportSecondModule.ImageIndex == 1)
                {
                    if (fMod.SelectSingleNode("Module [@Id = '" + ReportSecondModule.Name + "']") == null)
                    {
                        fMod.AppendChild(this.CreateModule(ReportSecondModule.Name, ReportSecondModule.Text));
                    }
                    fMod = fMod.SelectSingleNode("Module [@Id = '" + ReportSecondModule.Name + "']");
                }

                foreach (TreeNode rep in ReportSecondModule.Nodes)
                {
                    if (rep.ImageIndex == 2 && fMod.SelectSingleNode("Report [@Id = '" + rep.Name + "']") == null)
                    {
                        fMod.AppendChild(this.CreateReport(rep.Name, rep.Text, rep.Tag.ToString(), rep.Checked));
                    }
                    if (rep.ImageIndex == 1)
                    {
                        XmlNode sMod = null;
                        if (fMod.SelectSingleNode("Module [@Id = '" + rep.Name + "']") == null)
                        {
                            fMod.AppendChild(this.CreateModule(rep.Name, rep.Text));
                        }
                        sMod = fMod.SelectSingleNode("Module [@Id = '" + rep.Name + "']");
                        foreach (TreeNode rep1 in rep.Nodes)
                        {
                            if (sMod.SelectSingleNode("Report [@Id = '" + rep1.Name + "']") == null)
                            {
                                sMod.AppendChild(this.CreateReport(rep1.Name, rep1.Text, rep1.Tag.ToString(), rep1.Checked));
                            }
                        }
                    }
                }
                ReportSecondModule = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a single report that sits under a sub-module. It finds the first module by
        /// Parent.Parent.Name and the sub-module by Parent.Name, and both elements must already
        /// exist. Nodes that are not reports write nothing.
        /// </summary>
        private void AddAllXmlLevel2(TreeNode SecondModule)
        {
            try
            {
                XmlNode fMod = this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + SecondModule.Parent.Parent.Name + "']");
                XmlNode sMod = fMod.SelectSingleNode("Module [@Id = '" + SecondModule.Parent.Name + "']");
                if (SecondModule.ImageIndex == 2 && sMod.SelectSingleNode("Report [@Id = '" + SecondModule.Name + "']") == null)
                {
                    sMod.AppendChild(this.CreateReport(SecondModule.Name, SecondModule.Text, SecondModule.Tag.ToString(), SecondModule.Checked));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a Module element with Id and Description through xmlMenu, so it belongs to that
        /// document and can be appended there; the caller attaches it.
        /// </summary>
        private XmlNode CreateModule(string ModuleName1, string ModuleDescription1)
        {
            try
            {
                XmlNode newNode = this.xmlMenu.CreateElement("Module");

                XmlAttribute att = this.xmlMenu.CreateAttribute("Id");
                att.Value = ModuleName1;
                newNode.Attributes.Append(att);
                att = null;

                att = this.xmlMenu.CreateAttribute("Description");
                att.Value = ModuleDescription1;
                newNode.Attributes.Append(att);
                att = null;

                ModuleName1 = null;
                ModuleDescription1 = null;

                return newNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a Report element with Id, Description, Dev fixed to false, Type and Sample. It
        /// reverses how AddAvailableReport packed Type into Checked and a Tag suffix.
        /// </summary>
        private XmlNode CreateReport(string ReportName1, string ReportDescription1, string Tag1, bool SRSReport)
        {
            try
            {
                XmlNode newNode = this.xmlMenu.CreateElement("Report");

                XmlAttribute att = this.xmlMenu.CreateAttribute("Id");
                att.Value = ReportName1;
                newNode.Attributes.Append(att);
                att = null;

                att = this.xmlMenu.CreateAttribute("Description");
                att.Value = ReportDescription1;
                newNode.Attributes.Append(att);
                att = null;

                att = this.xmlMenu.CreateAttribute("Dev");
                att.Value = "false";
                newNode.Attributes.Append(att);
                att = null;

                att = this.xmlMenu.CreateAttribute("Type");
                // Checked maps to S and unchecked to 3, so a source Type other than S or G is
                // written back as 3.
                switch (SRSReport)
                {
                    case true:
                        att.Value = "S";
                        break;
                    case false:
                        att.Value = "3";
                        break;
                }
                // A Tag ending in zzG overrides the type to G and drops the three-character
                // suffix. For example, Tag abczzG gives Type G and Sample abc.
                if (Tag1.EndsWith("zzG"))
                {
                    att.Value = "G";
                    Tag1 = Tag1.Substring(0, Tag1.Length - 3);
                }
                newNode.Attributes.Append(att);
                att = null;

                // The Tag without its suffix becomes Sample; for reports read without a Sample
                // attribute this is sam_blank.
                att = this.xmlMenu.CreateAttribute("Sample");
                att.Value = Tag1;
                newNode.Attributes.Append(att);
                att = null;

                ReportName1 = null;
                ReportDescription1 = null;
                Tag1 = null;

                return newNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds to a first-module target (trvMenu level 1). It confirms with only the selected
        /// node's text, copies through AddOneItemLevel1, reselects the target, then optionally
        /// confirms. Answering No changes nothing.
        /// </summary>
        private void AddToOneLevelTree()
        {
            try
            {
                string itemToAdd = "\n";
                itemToAdd = itemToAdd + "\n" + this.trvReports.SelectedNode.Text;
                if (this.cmConfirmItemToAdd.Checked)
                {
                    DialogResult myResult = MessageBox.Show(clsHelper.getError("420009") + itemToAdd, clsHelper.getTranslation("Confirm add", false), 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (myResult == DialogResult.No)
                    {
                        return;
                    }
                }

                this.AddOneItemLevel1();

                this.trvMenu.SelectedNode = null;
                this.trvMenu.SelectedNode = this.trvMenuNodeToAdd;

                if (this.cmConfirmItemAdded.Checked)
                {
                    MessageBox.Show(clsHelper.getError("420010") + itemToAdd, clsHelper.getTranslation("Add Confirmed", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// trvMenu.Nodes[0].Nodes[target Name] resolves to the target itself, since the target sits
        /// at level 1. A report missing by Name is cloned in, a module missing by Name is cloned
        /// with its reports, and an existing module receives only its missing direct children.
        /// </summary>
        private void AddOneItemLevel1()
        {
            try
            {
                //single report
                if (this.trvReports.SelectedNode.ImageIndex == 2
                    && this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Name].Nodes[this.trvReports.SelectedNode.Name] == null)
                {
                    this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Name].Nodes.Add((TreeNode)this.trvReports.SelectedNode.Clone());
                    this.AddItemXmlLevel1(this.trvReports.SelectedNode);
                    clsModule.srsMenuItemAdded = true;
                }

                //module
                if (this.trvReports.SelectedNode.ImageIndex == 1)
                {
                    if(this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Name].Nodes[this.trvReports.SelectedNode.Name] == null)
                    {
                        this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Name].Nodes.Add((TreeNode)this.trvReports.SelectedNode.Clone());
                        this.AddItemXmlLevel1(this.trvReports.SelectedNode);
                        clsModule.srsMenuItemAdded = true;
                    }
                    else
                    {
                        foreach (TreeNode rep in this.trvReports.SelectedNode.Nodes)
                        {
                            if (this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Name].Nodes[this.trvReports.SelectedNode.Name].Nodes[rep.Name] == null)
                            {
                                this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Name].Nodes[this.trvReports.SelectedNode.Name].Nodes.Add((TreeNode)rep.Clone());
                                // Passes the whole selected module, not rep. AddItemXmlLevel1
                                // skips reports already in xmlMenu by Id, so each call writes only
                                // what is still missing.
                                this.AddItemXmlLevel1(this.trvReports.SelectedNode);
                                clsModule.srsMenuItemAdded = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a node under the target first module in xmlMenu, creating that Module element
        /// first from the target's Name and Text if needed. A report is appended; a module is
        /// created if missing, and every child of it is written as a Report.
        /// </summary>
        private void AddItemXmlLevel1(TreeNode treeNode)
        {
            try
            {
                XmlNode fMod = null;

                //first create the firstmodule if it doesn't exist
                if (this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + this.trvMenuNodeToAdd.Name + "']") == null)
                {
                    this.xmlMenu.DocumentElement.AppendChild(this.CreateModule(this.trvMenuNodeToAdd.Name, this.trvMenuNodeToAdd.Text));
                }
                fMod = this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + this.trvMenuNodeToAdd.Name + "']");

                if (treeNode.ImageIndex == 2 && fMod.SelectSingleNode("Report [@Id = '" + treeNode.Name + "']") == null)
                {
                    fMod.AppendChild(this.CreateReport(treeNode.Name, treeNode.Text, treeNode.Tag.ToString(), treeNode.Checked));
                }

                if (treeNode.ImageIndex == 1)
                {
                    if ( fMod.SelectSingleNode("Module [@Id = '" + treeNode.Name + "']") == null)
                    {
                        fMod.AppendChild(this.CreateModule(treeNode.Name, treeNode.Text));
                    }
                    fMod = fMod.SelectSingleNode("Module [@Id = '" + treeNode.Name + "']");
                    foreach (TreeNode rep in treeNode.Nodes)
                    {
                        if (fMod.SelectSingleNode("Report [@Id = '" + rep.Name + "']") == null)
                        {
                            fMod.AppendChild(this.CreateReport(rep.Name, rep.Text, rep.Tag.ToString(), rep.Checked));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds to a level-2 target, which the enable logic admits only when it is a module. It
        /// follows the same confirm, copy, reselect and confirm sequence as AddToOneLevelTree.
        /// </summary>
        private void AddToThreeLevelTree()
        {
            try
            {
                string itemToAdd = "\n";
                itemToAdd = itemToAdd + "\n" + this.trvReports.SelectedNode.Text;
                if (this.cmConfirmItemToAdd.Checked)
                {
                    DialogResult myResult = MessageBox.Show(clsHelper.getError("420009") + itemToAdd, clsHelper.getTranslation("Confirm add", false), 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (myResult == DialogResult.No)
                    {
                        return;
                    }
                }

                this.AddThreeItemLevel1();

                this.trvMenu.SelectedNode = null;
                this.trvMenu.SelectedNode = this.trvMenuNodeToAdd;

                if (this.cmConfirmItemAdded.Checked)
                {
                    MessageBox.Show(clsHelper.getError("420010") + itemToAdd, clsHelper.getTranslation("Add Confirmed", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies only a report (image 2). The path in trvMenu is root, then the target's parent,
        /// then the target, and the copy happens only when no node of that Name is there yet; other
        /// selections add nothing.
        /// </summary>
        private void AddThreeItemLevel1()
        {
            try
            {
                //single report
                if (this.trvReports.SelectedNode.ImageIndex == 2
                    && 
                    this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Parent.Name].Nodes[this.trvMenuNodeToAdd.Name].Nodes[this.trvReports.SelectedNode.Name] == null)
                {
                    this.trvMenu.Nodes[0].Nodes[this.trvMenuNodeToAdd.Parent.Name].Nodes[this.trvMenuNodeToAdd.Name].Nodes.Add((TreeNode)this.trvReports.SelectedNode.Clone());
                    this.AddItemXmlLevel3(this.trvReports.SelectedNode);
                    clsModule.srsMenuItemAdded = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the XML chain for a report under the level-2 target: the first module from the
        /// target's parent, then the target as a sub-module, then the report. Each is created only
        /// if its Id is missing.
        /// </summary>
        private void AddItemXmlLevel3(TreeNode treeNode)
        {
            try
            {
                XmlNode fMod = null;

                //first create the firstmodule if it doesn't exist
                if (this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + this.trvMenuNodeToAdd.Parent.Name + "']") == null)
                {
                    this.xmlMenu.DocumentElement.AppendChild(this.CreateModule(this.trvMenuNodeToAdd.Parent.Name, this.trvMenuNodeToAdd.Parent.Text));
                }
                fMod = this.xmlMenu.DocumentElement.SelectSingleNode("//ReportMenu/Module [@Id = '" + this.trvMenuNodeToAdd.Parent.Name + "']");

                if (fMod.SelectSingleNode("Module [@Id = '" + this.trvMenuNodeToAdd.Name + "']") == null)
                {
                    fMod.AppendChild(this.CreateModule(this.trvMenuNodeToAdd.Name, this.trvMenuNodeToAdd.Text));
                }
                fMod = fMod.SelectSingleNode("Module [@Id = '" + this.trvMenuNodeToAdd.Name + "']");

                if (fMod.SelectSingleNode("Report [@Id = '" + treeNode.Name + "']") == null)
                {
                    fMod.AppendChild(this.CreateReport(treeNode.Name, treeNode.Text, treeNode.Tag.ToString(), treeNode.Checked));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Also fixes trvMenuNodeToAdd, so it must run before the source tree gets any selection.
        /// With nothing selected in trvMenu, its root becomes selected there, and the caller's tree
        /// sees that change.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {

                if (this.trvMenu.SelectedNode == null) { this.trvMenu.SelectedNode = this.trvMenu.Nodes[0]; }
                this.trvMenuNodeToAdd = this.trvMenu.SelectedNode;
                // A report cannot hold children, so its parent becomes the target. For example,
                // selecting a report under first module Sales makes Sales the target at level 1.
                if (this.trvMenuNodeToAdd.ImageIndex == 2)
                {
                    this.trvMenuNodeToAdd = this.trvMenuNodeToAdd.Parent;
                }

                // The caption is the translated base title, a space, and the target's text.
                this.Text = clsHelper.getTranslation(this.Text, false) + " " + this.trvMenuNodeToAdd.Text;
                this.trvReports.Nodes[0].Text = clsHelper.getTranslation(this.trvReports.Nodes[0].Text, false);
                this.cmAddMenuItem.Text = clsHelper.getTranslation(this.cmAddMenuItem.Text, true);
                this.cmConfirmItemAdded.Text = clsHelper.getTranslation(this.cmConfirmItemAdded.Text, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Translates the remaining captions, then builds the source tree under the Available Menus
        /// root. The SRS menu comes first, then each other menu the server lists, and the root is
        /// expanded.
        /// </summary>
        private void FillForm()
        {
            try
            {
                tiAddMenuItem.Text = clsHelper.getTranslation(tiAddMenuItem.Text, false);
                cmConfirmItemToAdd.Text = clsHelper.getTranslation(cmConfirmItemToAdd.Text, false);
                // Replaces the preceding result with a translation of the caption after the
                // ampersand before item is removed, which drops its keyboard mnemonic.
                cmConfirmItemToAdd.Text = clsHelper.getTranslation(cmConfirmItemToAdd.Text.Replace("&item", "item"), false);

                this.FillBELMEVELTree();
                this.FillRestOfTree();
                trvReports.Nodes[0].Expand();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the menu named reportmenu, turns its top-level modules into children of a menu
        /// node named BELMEVEL with image 3, and hangs that node under the source root.
        /// </summary>
        private void FillBELMEVELTree()
        {
            try
            {
                XmlDocument resultsDoc = new XmlDocument();
                // A reply that is not well-formed XML makes LoadXml throw, which reaches the load
                // handler's message box.
                resultsDoc.LoadXml(this.GetMenu("reportmenu"));

                TreeNode treeNodeBELMEVEL = new TreeNode();
                treeNodeBELMEVEL.Text = clsHelper.getTranslation("SRS Menu", false);
                treeNodeBELMEVEL.Name = "BELMEVEL";
                treeNodeBELMEVEL.ImageIndex = 3;
                treeNodeBELMEVEL.SelectedImageIndex = 3;
                treeNodeBELMEVEL.Expand();
                trvReports.SelectedNode = treeNodeBELMEVEL;
                this.addRestOfTree(ref treeNodeBELMEVEL, ref resultsDoc);

                trvReports.Nodes[0].Nodes.Add(treeNodeBELMEVEL);

                resultsDoc = null;
                treeNodeBELMEVEL = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads one more menu by name and adds it as a menu node under the source root.
        /// </summary>
        private void AddOtherTreeMenu(string DocumentName)
        {
            try
            {
                // A trailing .xml is removed in any letter case before the name is sent. For
                // example, Finance.XML is requested as Finance.
                if (DocumentName.ToLower().EndsWith(".xml"))
                {
                    DocumentName = DocumentName.Substring(0, DocumentName.Length - 4);
                }
                XmlDocument resultsDoc = new XmlDocument();
                resultsDoc.LoadXml(this.GetMenu(DocumentName));

                TreeNode treeNodeBELMEVEL = new TreeNode();
                // Unlike the SRS menu, the caption comes from the document element's Description
                // attribute and the node Name from its Name attribute, so both must be present.
                treeNodeBELMEVEL.Text = clsHelper.getTranslation(resultsDoc.DocumentElement.Attributes.GetNamedItem("Description").Value, false);
                treeNodeBELMEVEL.Name = resultsDoc.DocumentElement.Attributes.GetNamedItem("Name").Value;
                treeNodeBELMEVEL.ImageIndex = 3;
                treeNodeBELMEVEL.SelectedImageIndex = 3;
                this.addRestOfTree(ref treeNodeBELMEVEL, ref resultsDoc);

                trvReports.Nodes[0].Nodes.Add(treeNodeBELMEVEL);

                resultsDoc = null;
                DocumentName = null;
                treeNodeBELMEVEL = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Asks the server for the list of menus with a query of FileType ML, then loads each
        /// listed name as its own menu. The request carries operator, company and language from
        /// clsHelper; operator and company sit in CDATA sections, the language code does not.
        /// </summary>
        private void FillRestOfTree()
        {
            try
            {
                StringBuilder xmlSearch = new StringBuilder();
                xmlSearch.Append("<Report>");
                xmlSearch.Append("<FunctionInformation>");
                xmlSearch.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlSearch.Append("<FunctionObject>COMGET</FunctionObject>");
                xmlSearch.Append("</FunctionInformation>");
                xmlSearch.Append("<FunctionCredentials>");
                xmlSearch.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlSearch.Append("<Password/>");
                xmlSearch.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlSearch.Append("<CompanyPassword/>");
                xmlSearch.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlSearch.Append("<LogLevel/>");
                xmlSearch.Append("<ServiceAccount/>");
                xmlSearch.Append("<ExtendedData>");
                xmlSearch.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlSearch.Append("</ExtendedData>");
                xmlSearch.Append("</FunctionCredentials>");
                xmlSearch.Append("<FunctionRequest><Printer/><Schema/>");
                xmlSearch.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlSearch.Append("<ReportName>Customer Query</ReportName>");
                xmlSearch.Append("<ReportExtractType/>");
                xmlSearch.Append("</FunctionRequest>");
                xmlSearch.Append("<FunctionData>");
                xmlSearch.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlSearch.Append("<FunctionXMLIn><Query><Key><FileType>ML</FileType></Key></Query></FunctionXMLIn></FunctionData></Report>");

                XmlDocument moduleDoc = new XmlDocument();
                moduleDoc.LoadXml(clsHelper.callBOQuery(xmlSearch.ToString()));

                XmlNodeList reports = moduleDoc.SelectNodes("//Query/Report");

                foreach (XmlNode report in reports)
                {
                    // Each Query/Report element in the reply names one menu through a Name child,
                    // which must be present; its text is trimmed before use.
                    this.AddOtherTreeMenu(report.SelectSingleNode("Name").InnerText.Trim());
                }

                xmlSearch = null;
                moduleDoc = null;
                reports = null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns each Module directly under a ReportMenu element of the fetched document into a
        /// subtree under the given menu node.
        /// </summary>
        private void addRestOfTree(ref TreeNode treeNodeBELMEVEL, ref XmlDocument MainDoc)
        {
            try
            {

                XmlNodeList firstModules;
                firstModules = MainDoc.SelectNodes("//ReportMenu/Module");
                foreach (XmlNode fMod in firstModules)
                {
                    treeNodeBELMEVEL.Nodes.Add(this.AddAvailableModule(fMod));
                }
                firstModules = null;
            } 
            catch (Exception ex) 
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one module node recursively. Text is the translated Description, and Name is the
        /// Id that every later lookup and XML Id uses. Reports are added before sub-modules, so
        /// children show in that order whatever their order in the XML.
        /// </summary>
        private TreeNode AddAvailableModule(XmlNode moduleNode)
        {
            try
            {
                TreeNode eFirstModule = new TreeNode();
                eFirstModule.Text = clsHelper.getTranslation(moduleNode.Attributes.GetNamedItem("Description").Value, false);
                eFirstModule.Name = moduleNode.Attributes.GetNamedItem("Id").Value;
                eFirstModule.ImageIndex = 1;
                eFirstModule.SelectedImageIndex = 1;

                XmlNodeList reports;
                TreeNode eReport;
                reports = moduleNode.SelectNodes("Report");
                foreach (XmlNode report in reports)
                {
                    eReport = this.AddAvailableReport(report);
                    if (eReport != null)
                    {
                        eFirstModule.Nodes.Add(eReport);
                    }
                }

                XmlNodeList modules;
                modules = moduleNode.SelectNodes("Module");
                foreach (XmlNode module in modules)
                {
                    // Each nested Module element becomes a child module node built the same way,
                    // to any depth.
                    eFirstModule.Nodes.Add(this.AddAvailableModule(module));
                }

                moduleNode = null;
                return eFirstModule;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns a Report element into a tree node: Id as Name, translated Description as Text,
        /// image 2, Sample (or sam_blank) in Tag, and Type folded into Checked and a Tag suffix.
        /// The Type attribute must be present.
        /// </summary>
        private TreeNode AddAvailableReport(XmlNode reportNode)
        {
            try
            {
                TreeNode reportItem = new TreeNode();
                reportItem.Name = reportNode.Attributes.GetNamedItem("Id").Value;
                reportItem.Text = clsHelper.getTranslation(reportNode.Attributes.GetNamedItem("Description").Value, false);
                reportItem.ImageIndex = 2;
                reportItem.SelectedImageIndex = 2;
                reportItem.Tag = "";
                if (reportNode.Attributes.GetNamedItem("Sample") != null)
                {
                    reportItem.Tag = reportNode.Attributes.GetNamedItem("Sample").Value;
                }
                else
                {
                    reportItem.Tag = "sam_blank";
                }
                // Type S or G, compared after upper-casing and trimming, sets Checked, and any
                // other value clears it; CreateReport turns Checked back into S or 3.
                if (reportNode.Attributes.GetNamedItem("Type").Value.ToUpper().Trim() == "S" || 
                    reportNode.Attributes.GetNamedItem("Type").Value.ToUpper().Trim() == "G")
                {
                    reportItem.Checked = true;
                }
                else
                {
                    reportItem.Checked = false;
                }

                // G is also marked by appending zzG to Tag, since Checked alone cannot tell S from
                // G. For example, Sample abc with Type g gives Tag abczzG and Checked true.
                if (reportNode.Attributes.GetNamedItem("Type").Value.ToUpper().Trim() == "G")
                {
                    reportItem.Tag = reportItem.Tag + "zzG";
                }

                reportNode = null;
                return reportItem;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches one menu file by name with a query of FileType MF and returns the server's reply
        /// string unparsed; callers load it into an XmlDocument.
        /// </summary>
        private string GetMenu(string MenuName)
        {
            try
            {
                StringBuilder xmlSearch = new StringBuilder();
                xmlSearch.Append("<Report>");
                xmlSearch.Append("<FunctionInformation>");
                xmlSearch.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlSearch.Append("<FunctionObject>COMGET</FunctionObject>");
                xmlSearch.Append("</FunctionInformation>");
                xmlSearch.Append("<FunctionCredentials>");
                xmlSearch.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlSearch.Append("<Password/>");
                xmlSearch.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlSearch.Append("<CompanyPassword/>");
                xmlSearch.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlSearch.Append("<LogLevel/>");
                xmlSearch.Append("<ServiceAccount/>");
                xmlSearch.Append("<ExtendedData>");
                xmlSearch.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlSearch.Append("</ExtendedData>");
                xmlSearch.Append("</FunctionCredentials>");
                xmlSearch.Append("<FunctionRequest><Printer/><Schema/>");
                xmlSearch.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlSearch.Append("<ReportName>Customer Query</ReportName>");
                xmlSearch.Append("<ReportExtractType/>");
                xmlSearch.Append("</FunctionRequest>");
                xmlSearch.Append("<FunctionData>");
                xmlSearch.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // Unlike the listing query in FillRestOfTree, the key here adds a FileName, in a
                // CDATA section, that picks a single file.
                xmlSearch.Append("<FunctionXMLIn><Query><Key><FileType>MF</FileType><FileName><![CDATA[" + MenuName + "]]></FileName></Key></Query></FunctionXMLIn></FunctionData></Report>");

                string result = clsHelper.callBOQuery(xmlSearch.ToString());

                xmlSearch = null;

                // Logs only that a menu arrived, not its content, and only when
                // clsHelper.printDebug is set.
                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Got Menu from Server", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
