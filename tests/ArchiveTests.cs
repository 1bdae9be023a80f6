using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    // The workspace's Report Archive pane and Setup > Search Windows, against the ERP host stand-in's sample
    // archive of EDU1 (2026: November by ADMIN; December by ADMIN and JOHN). The dialogs open modally and the
    // operator's part is done while they show; a message box is closed. What the jobs change in the host's data is put back.
    public class ArchiveTests : IDisposable
    {
        readonly frmContainer container;
        readonly frmMain menu;
        readonly string data = HostData;
        readonly MessageBoxes messages = new MessageBoxes();
        readonly IDisposable hostData = KeepHostData();

        public ArchiveTests()
        {
            container = OpenWorkspace();
            menu = container.frmMainMenu;
        }

        public void Dispose()
        {
            container.Dispose();
            messages.Dispose();
            hostData.Dispose();
            clsModule.GroupIndex = clsModule.OperatorIndex = 0;
            clsModule.GroupText = clsModule.OperatorText = null;
        }

        private TreeNode Year()
        {
            return menu.trvArchive.Nodes[0].Nodes["EDU1"].Nodes["2026"];
        }

        // Show on a right-clicked PDF row writes that row's archived file into a new temporary folder.
        [Fact]
        public void ShowOnAnArchivedPdfRowWritesItsFileToTheTemporaryFolder()
        {
            menu.sbMain.Selected = menu.sbMain.FindItem(103);
            menu.trvArchive.SelectedNode = Year().Nodes["12"];
            AxXtremeReportControl.AxReportControl grid = ((BELMEVELReportControl.BELMEVELReportControl)Member(menu, "srsRcArchive")).wndReportControl;
            XtremeReportControl.ReportRow john = Enumerable.Range(0, grid.Rows.Count).Select(r => grid.Rows[r]).Single(r => (string)r.Record[0].Value == "ARC0004");

            Call(menu, "wndReportControl_RowRClick", grid, new AxXtremeReportControl._DReportControlEvents_RowRClickEvent { row = john });
            ((ToolStripMenuItem)Member(menu, "cmArchiveShow")).PerformClick();

            string folder = clsHelper.xmlPreference.SelectSingleNode("//DeleteDirectories/Directory[last()]/text()").Value;
            Assert.Equal(File.ReadAllBytes(Path.Combine(data, "Archive", "EDU1", "2026", "12", "ARC0004.pdf")), File.ReadAllBytes(Path.Combine(folder, "ARC0004.pdf")));
            Directory.Delete(folder, true);
        }

        // Purge Archive before December 2026 deletes November from the host's archive and from the tree.
        [Fact]
        public void PurgeBeforeAMonthRemovesTheOlderMonthsFromTheHostAndTheTree()
        {
            string november = Path.Combine(data, "Archive", "EDU1", "2026", "11");
            menu.sbMain.Selected = menu.sbMain.FindItem(103);
            WithDialogs<Purge.frmPurgeRepository>(() => ((ToolStripButton)Member(menu, "tiPurgeArchive")).PerformClick(), purge =>
            {
                AxXtremePropertyGrid.AxPropertyGrid grid = (AxXtremePropertyGrid.AxPropertyGrid)Member(purge, "wndPropertyGrid");
                grid.FindItem(15).MaskedText = "2026";
                grid.FindItem(16).MaskedText = "12 - December";
                XtremeCommandBars.CommandBar toolbar = (XtremeCommandBars.CommandBar)Member(purge, "SimultorToolBar");
                Call(purge, "CommandBars_Execute", null, new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent { control = toolbar.Controls[1] });
            });

            Assert.False(Directory.Exists(november));
            Assert.True(File.Exists(Path.Combine(data, "Archive", "EDU1", "2026", "12", "ARC0004.pdf")));
            Assert.Equal(new[] { "12" }, Year().Nodes.Cast<TreeNode>().Select(n => n.Name));
        }

        // Setup > Purge Repository from 1 to 20 November 2026 deletes ADMIN's report of the 14th and its file only.
        [Fact]
        public void PurgeRepositoryDeletesTheReportsRunInTheDateRange()
        {
            string november = Path.Combine(data, "Archive", "EDU1", "2026", "11");
            WithDialogs<Purge.frmPurgeRepository>(() => ((ToolStripMenuItem)Member(container, "miPurgeRepository")).PerformClick(), purge =>
            {
                AxXtremePropertyGrid.AxPropertyGrid grid = (AxXtremePropertyGrid.AxPropertyGrid)Member(purge, "wndPropertyGrid");
                grid.FindItem(15).Value = new DateTime(2026, 11, 1);
                grid.FindItem(16).Value = new DateTime(2026, 11, 20);
                XtremeCommandBars.CommandBar toolbar = (XtremeCommandBars.CommandBar)Member(purge, "SimultorToolBar");
                Call(purge, "CommandBars_Execute", null, new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent { control = toolbar.Controls[1] });
            });

            XmlDocument admin = new XmlDocument();
            admin.Load(Path.Combine(november, "ADMIN.xml"));
            Assert.Equal(new[] { "ARC0002" }, admin.SelectNodes("/ArchiveList/Report/ArchiveId").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.False(File.Exists(Path.Combine(november, "ARC0001.pdf")));
            Assert.True(File.Exists(Path.Combine(data, "Archive", "EDU1", "2026", "12", "ARC0004.pdf")));
        }

        // File > Open Other User's Archive with group SALES and operator JOHN leaves only JOHN's archive in the pane.
        [Fact]
        public void ChoosingOperatorJohnLeavesOnlyHisArchiveInThePane()
        {
            WithDialogs<OpenOtherMenu.frmOpenOtherArchive>(() => ((ToolStripMenuItem)Member(container, "miOpenOtherArchive")).PerformClick(), dialog =>
            {
                ComboBox groups = (ComboBox)Member(dialog, "cboGroups"), operators = (ComboBox)Member(dialog, "cboOperator");
                groups.SelectedItem = groups.Items.Cast<object>().Single(i => i.ToString().StartsWith("SALES - "));
                operators.SelectedItem = operators.Items.Cast<object>().Single(i => i.ToString().StartsWith("JOHN - "));
                ((Button)Member(dialog, "btnOK")).PerformClick();
            });

            IEnumerable<TreeNode> archives = Year().Nodes.Cast<TreeNode>().SelectMany(month => month.Nodes.Cast<TreeNode>());
            Assert.Equal(new[] { "JOHN.xml" }, archives.Select(n => n.Name));
        }

        // A tick in Search Windows' "Apply system-wide" is in the company options the host stores.
        [Fact]
        public void SystemWideTickIsStoredInTheCompanyOptions()
        {
            string options = Path.Combine(data, "Options", "EDU1.xml");
            WithDialogs<Search.frmSearchWindows>(() => ((ToolStripMenuItem)Member(container, "miSearchWindows")).PerformClick(), search =>
            {
                AxXtremeReportControl.AxReportControl grid = (AxXtremeReportControl.AxReportControl)Member(search, "wndReportControl");
                grid.Records.get_Record(0)[2].Checked = true;
                search.Close();
            });

            XmlDocument stored = new XmlDocument();
            stored.Load(options);
            Assert.Equal("Y", stored.SelectSingleNode("/ReportingServicesOptions/SearchWindows/ArCustomer").InnerText);
        }
    }
}
