using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.SRSPerformance;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    public class FrmMainTests : IDisposable
    {
        readonly frmContainer container;
        readonly frmMain menu;
        readonly MessageBoxes messages = new MessageBoxes();
        readonly string service = Path.Combine(Path.GetTempPath(), "srs_main_" + Guid.NewGuid().ToString("N"));

        // The workspace as Program opens it for the sample company: frmContainer loads frmMain as its MDI child.
        public FrmMainTests()
        {
            clsSRSPerformance.SRSServiceAddress = service;
            container = OpenWorkspace();
            menu = container.frmMainMenu;
        }

        // Disposed here, on the test's thread: left to the finalizer, the forms' toolbar combo boxes call into
        // the X server from the finalizer thread after the run and block or break the runner's exit.
        public void Dispose()
        {
            container.Dispose();
            messages.Dispose();
            if (Directory.Exists(service)) { Directory.Delete(service, true); }
        }

        // A button of the Available Reports toolbar, by its tool tip.
        private ToolStripItem AvailButton(string tip)
        {
            return Member<ToolStrip>(menu, "tsAvail").Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == clsHelper.getTranslation(tip));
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
            Call(menu.trvMenu, "OnAfterLabelEdit", new NodeLabelEditEventArgs(second, "Sales Folder"));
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
        public void ArchiveMonthListsItsReportsFilteredByTheToolbarOrTheViewMenu()
        {
            // the operator picks "Report Archive" in the shortcut bar: the tree comes from the COMQAR listing
            menu.sbMain.Selected = menu.sbMain.FindItem(103);
            TreeNode month = menu.trvArchive.Nodes[0].Nodes.Cast<TreeNode>()
                .SelectMany(company => company.Nodes.Cast<TreeNode>())
                .SelectMany(year => year.Nodes.Cast<TreeNode>())
                .First(m => m.Nodes.Count > 0);

            menu.trvArchive.SelectedNode = month;
            AxXtremeReportControl.AxReportControl grid = Member<BELMEVELReportControl.BELMEVELReportControl>(menu, "srsRcArchive").wndReportControl;
            Func<string[]> shown = () => grid.Records.Cast<XtremeReportControl.ReportRecord>().Select(r => (string)r.Tag).ToArray();
            string[] formats = shown();
            Assert.Contains("PDF", formats);
            Assert.Contains("RPT", formats);

            // the archive toolbar's format filter and the container's View > Archive Format items follow each other
            ToolStripComboBox filter = Member<ToolStripComboBox>(menu, "tiFilterCombo");
            filter.SelectedIndex = 1;   // PDF
            Assert.Equal(formats.Where(f => f == "PDF"), shown());
            Assert.Equal(new[] { false, true, false }, new[] { container.miArchiveAllFormats.Checked, container.miArchivePDF.Checked, container.miArchiveRPT.Checked });
            container.miArchiveRPT.PerformClick();
            Assert.Equal(2, filter.SelectedIndex);
            Assert.Equal(formats.Where(f => f == "RPT"), shown());
            container.miArchiveAllFormats.PerformClick();
            Assert.Equal(0, filter.SelectedIndex);
            Assert.Equal(formats, shown());
        }

        // Selecting a module node fills the list with its reports; a double-click on a report opens its run form.
        [Fact]
        public void ModuleNodeListsItsReportsAndADoubleClickOpensTheRunForm()
        {
            ListView list = Member<ListView>(menu, "lvMenu");
            menu.trvMenu.SelectedNode = menu.trvMenu.Nodes[0].Nodes["AR"];
            Assert.Equal(new[] { "ar_customer_list", "ar_sales_summary" }, list.Items.Cast<ListViewItem>().Select(i => i.Name));

            list.Items["ar_sales_summary"].Selected = true;
            Call(menu, "lvMenu_Click", list, EventArgs.Empty);
            Call(menu, "lvMenu_DoubleClick", list, EventArgs.Empty);
            frmRunReport run = Application.OpenForms.OfType<frmRunReport>().Single();
            try { Assert.Equal("Sales Summary", run.Text); Assert.Empty(messages.Shown); }
            finally { run.Dispose(); }
        }

        // Add SRS Menu Item adds the report chosen from the SRS menu under the selected folder.
        [Fact]
        public void AddSrsMenuItemAddsTheChosenReportUnderTheSelectedFolder()
        {
            menu.trvMenu.SelectedNode = menu.trvMenu.Nodes[0].Nodes["GL"];
            WithDialogs<AddMenuItem.frmAddBELMEVELItem>(() => AvailButton("Add SRS Menu Item...").PerformClick(), dialog =>
            {
                TreeView reports = Member<TreeView>(dialog, "trvReports");
                reports.SelectedNode = reports.Nodes[0].Nodes["BELMEVEL"].Nodes["AR"].Nodes["ar_customer_list"];
                Call(dialog, "btnAdd_Click", null, EventArgs.Empty);
            });
            Assert.NotNull(menu.trvMenu.Nodes[0].Nodes["GL"].Nodes["ar_customer_list"]);
            Assert.NotNull(menu.xmlMenu.SelectSingleNode("/ReportMenu/Module[@Id='GL']/Report[@Id='ar_customer_list'][@Description='Customer List']"));
        }

        // Add Other Menu Item with a name adds it under the selected folder; with an empty name nothing is added.
        [Fact]
        public void AddOtherMenuItemAddsANamedEntryAndNothingWithoutAName()
        {
            TreeNode ar = menu.trvMenu.Nodes[0].Nodes["AR"];
            foreach (string name in new[] { "", "Debtor Ageing" })
            {
                menu.trvMenu.SelectedNode = ar;
                WithDialogs<AddMenuItem.frmAddOtherItem>(() => AvailButton("Add Other Menu Item...").PerformClick(), dialog =>
                {
                    AxXtremePropertyGrid.AxPropertyGrid grid = Member<AxXtremePropertyGrid.AxPropertyGrid>(dialog, "wndPropertyGrid");
                    grid.FindItem(101).Value = name;
                    Call(dialog, "tsAdd_Click");
                });
                Assert.Equal(name == "" ? 2 : 3, ar.Nodes.Count);
            }
            Assert.Equal("Debtor Ageing", ar.Nodes["debtor_ageing"].Text);
            Assert.NotNull(menu.xmlMenu.SelectSingleNode("/ReportMenu/Module[@Id='AR']/Report[@Id='debtor_ageing'][@Description='Debtor Ageing']"));
        }

        // Default Paper Size A4 on a report puts PaperSize 2 in the next request of that report.
        [Fact]
        public void DefaultPaperSizeA4GoesIntoTheNextRequestOfTheReport()
        {
            menu.trvMenu.SelectedNode = menu.trvMenu.Nodes[0].Nodes["AR"].Nodes["ar_sales_summary"];
            Member<ToolStripMenuItem>(menu, "cmDefPaperSizeA4").PerformClick();
            Call(menu, "trvMenu_DoubleClick", menu.trvMenu, EventArgs.Empty);
            using (frmRunReport run = Application.OpenForms.OfType<frmRunReport>().Single())
            {
                object button = run.runButton;
                run.RunReport(ref button);
            }
            XmlDocument request = new XmlDocument(), options = new XmlDocument();
            request.Load(Directory.GetFiles(Path.Combine(service, "Output")).Single());
            options.LoadXml(request.SelectSingleNode("/ReportRequest/ReportOptions").InnerText);
            Assert.Equal("2", options.SelectSingleNode("//PaperSize").InnerText);
        }

        // Design Report on a report opens its report designer, whose Design starts the designer program on the
        // report's template, unpacked from the report service.
        [Fact]
        public void DesignReportStartsTheDesignerOnTheReportsTemplate()
        {
            menu.trvMenu.SelectedNode = menu.trvMenu.Nodes[0].Nodes["AR"].Nodes["ar_sales_summary"];
            ContextMenuStrip context = Member<ContextMenuStrip>(menu, "cmMenu");
            Call(context, "SetSourceControl", menu.trvMenu);   // the right-click on the report, as the tree opens its context menu
            context.Show(menu.trvMenu, 10, 10);
            Member<ToolStripMenuItem>(menu, "cmDesignReport").PerformClick();
            context.Close();
            using (Designers.Report_Designer.frmReportDesigner designer = container.MdiChildren.OfType<Designers.Report_Designer.frmReportDesigner>().Single())
            {
                Call(designer, "tsDesign_Click", null, EventArgs.Empty);
            }

            Process started = ((Dictionary<string, Process>)typeof(clsHelper).GetField("reportsInDesigner", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))["ar_sales_summary"];
            started.WaitForExit();   // it ends within this test
            // the designer stand-in's log beside the program: the template it was given, and found
            string[] logged = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportDesigner.log")).Last().Split('\t');
            Assert.Equal("found", logged.Last());
            string template = logged[1];
            Assert.EndsWith("ar_sales_summary.rpt", template);
            Assert.Equal(File.ReadAllBytes(Path.Combine(HostData, "Templates", "ar_sales_summary.rpt")), File.ReadAllBytes(template));
            Directory.Delete(Path.GetDirectoryName(template), true);
        }
    }
}
