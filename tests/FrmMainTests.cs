using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    public class FrmMainTests : IDisposable
    {
        readonly frmContainer container;
        readonly frmMain menu;

        // The workspace as Program opens it for the sample company: frmContainer loads frmMain as its MDI child.
        public FrmMainTests()
        {
            TestSession.StartWorkspace();
            container = new frmContainer();
            container.Show();
            menu = container.frmMainMenu;
        }

        // Disposed here, on the test's thread: left to the finalizer, the forms' toolbar combo boxes call into
        // the X server from the finalizer thread after the run and block or break the runner's exit.
        public void Dispose()
        {
            container.Dispose();
        }

        // The folders of every tree level are the Module elements of the same xmlMenu level, in order.
        private static void AssertFoldersAgree(TreeNode parent, XmlNode element)
        {
            List<XmlElement> modules = element.ChildNodes.OfType<XmlElement>().Where(m => m.Name == "Module").ToList();
            List<TreeNode> folders = parent.Nodes.Cast<TreeNode>().Where(n => n.ImageIndex == 1).ToList();
            Assert.Equal(modules.Select(m => m.GetAttribute("Id")), folders.Select(f => f.Name));
            for (int i = 0; i < modules.Count; i++)
            {
                AssertFoldersAgree(folders[i], modules[i]);
            }
        }

        [Fact]
        public void MenuEditsChangeXmlMenuAndTheTreeTogether()
        {
            TreeNode root = menu.trvMenu.Nodes[0];
            ToolStrip tsAvail = menu.trvMenu.Parent.Controls.OfType<ToolStrip>().Single();
            XmlElement menuRoot = menu.xmlMenu.DocumentElement;

            // add two folders to the root (toolbar: add folder)
            menu.trvMenu.SelectedNode = root;
            tsAvail.Items[0].PerformClick();
            TreeNode first = menu.trvMenu.SelectedNode;
            menu.trvMenu.SelectedNode = root;
            tsAvail.Items[0].PerformClick();
            TreeNode second = menu.trvMenu.SelectedNode;
            Assert.NotSame(first, second);
            Assert.Same(root, second.Parent);
            Assert.EndsWith("*", menu.Text);
            AssertFoldersAgree(root, menuRoot);

            // rename the second one (the tree's label edit ends)
            typeof(TreeView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(menu.trvMenu, new object[] { new NodeLabelEditEventArgs(second, "Sales Folder") });
            XmlElement renamed = menuRoot.ChildNodes.OfType<XmlElement>().Single(m => m.GetAttribute("Id") == second.Name);
            Assert.Equal("Sales Folder", renamed.GetAttribute("Description"));
            Assert.Equal("Sales Folder", second.Text);
            AssertFoldersAgree(root, menuRoot);

            // move it up, before the first one (toolbar: move item up)
            tsAvail.Items[3].PerformClick();
            Assert.Equal(first.Index - 1, second.Index);
            Assert.Same(renamed.NextSibling, menuRoot.ChildNodes.OfType<XmlElement>().Single(m => m.GetAttribute("Id") == first.Name));
            AssertFoldersAgree(root, menuRoot);

            // delete it (toolbar: delete menu item, the tree has the selection)
            tsAvail.Items[6].PerformClick();
            Assert.DoesNotContain(second, root.Nodes.Cast<TreeNode>());
            Assert.DoesNotContain(menuRoot.ChildNodes.OfType<XmlElement>(), m => m.GetAttribute("Id") == second.Name);
            AssertFoldersAgree(root, menuRoot);
        }

        [Fact]
        public void ArchiveMonthListsItsReportsAndThePdfFilterHidesTheRptOnes()
        {
            // the operator picks "Report Archive" in the shortcut bar: the tree comes from the COMQAR listing
            typeof(frmMain).GetMethod("sbMain_SelectedChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(menu, new object[] { menu.sbMain, new AxXtremeShortcutBar._DShortcutBarEvents_SelectedChangedEvent { item = menu.sbMain.FindItem(103) } });
            TreeNode month = menu.trvArchive.Nodes[0].Nodes.Cast<TreeNode>()
                .SelectMany(company => company.Nodes.Cast<TreeNode>())
                .SelectMany(year => year.Nodes.Cast<TreeNode>())
                .First(m => m.Nodes.Count > 0);

            menu.trvArchive.SelectedNode = month;
            AxXtremeReportControl.AxReportControl grid = ((BELMEVELReportControl.BELMEVELReportControl)menu.Controls.Find("srsRcArchive", true)[0]).wndReportControl;
            List<string> formats = new List<string>();
            foreach (XtremeReportControl.ReportRecord record in grid.Records) { formats.Add((string)record.Tag); }
            Assert.Contains("PDF", formats);
            Assert.Contains("RPT", formats);

            menu.cmArchivePDF.PerformClick();
            List<string> shown = new List<string>();
            foreach (XtremeReportControl.ReportRecord record in grid.Records) { shown.Add((string)record.Tag); }
            Assert.Equal(formats.Count(f => f == "PDF"), shown.Count);
            Assert.All(shown, f => Assert.Equal("PDF", f));
        }
    }
}
