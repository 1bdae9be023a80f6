using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    // The workspace's Report Archive pane and Setup > Search Windows, against the ERP host stand-in's sample
    // archive of EDU1 (2026: November by ADMIN; December by ADMIN and JOHN). The dialogs open modally, so a
    // timer does the operator's part in the next one; any other modal window (a message box) is closed.
    public class ArchiveTests : IDisposable
    {
        readonly frmContainer container;
        readonly frmMain menu;
        readonly string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErpHostData");
        readonly Timer dialogs = new Timer { Interval = 100 };
        Action<Form> operatorDoes;
        Exception failure;

        public ArchiveTests()
        {
            TestSession.StartWorkspace();
            container = new frmContainer();
            container.Show();
            menu = container.frmMainMenu;
            dialogs.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Action<Form> act = operatorDoes ?? (d => d.Close());
                    operatorDoes = null;
                    try { act(f); }
                    catch (Exception ex) { failure = failure ?? ex; f.Close(); }
                }
            };
            dialogs.Start();
        }

        public void Dispose()
        {
            dialogs.Dispose();
            container.Dispose();
            clsModule.GroupIndex = clsModule.OperatorIndex = 0;
            clsModule.GroupText = clsModule.OperatorText = null;
            Assert.Null(failure);
        }

        private static object Member(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string method, params object[] args)
        {
            try { o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private TreeNode Year()
        {
            return menu.trvArchive.Nodes[0].Nodes["EDU1"].Nodes["2026"];
        }

        // Job 25: Show on a right-clicked PDF row writes that row's archived file into a new temporary folder.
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

        // Job 26: Purge Archive before December 2026 deletes November from the host's archive and from the tree.
        [Fact]
        public void PurgeBeforeAMonthRemovesTheOlderMonthsFromTheHostAndTheTree()
        {
            string november = Path.Combine(data, "Archive", "EDU1", "2026", "11");
            Dictionary<string, byte[]> kept = Directory.GetFiles(november).ToDictionary(f => f, File.ReadAllBytes);
            try
            {
                menu.sbMain.Selected = menu.sbMain.FindItem(103);
                operatorDoes = purge =>
                {
                    AxXtremePropertyGrid.AxPropertyGrid grid = (AxXtremePropertyGrid.AxPropertyGrid)Member(purge, "wndPropertyGrid");
                    grid.FindItem(15).MaskedText = "2026";
                    grid.FindItem(16).MaskedText = "12 - December";
                    XtremeCommandBars.CommandBar toolbar = (XtremeCommandBars.CommandBar)Member(purge, "SimultorToolBar");
                    Call(purge, "CommandBars_Execute", null, new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent { control = toolbar.Controls[1] });
                };
                ((ToolStripButton)Member(menu, "tiPurgeArchive")).PerformClick();

                Assert.False(Directory.Exists(november));
                Assert.True(File.Exists(Path.Combine(data, "Archive", "EDU1", "2026", "12", "ARC0004.pdf")));
                Assert.Equal(new[] { "12" }, Year().Nodes.Cast<TreeNode>().Select(n => n.Name));
            }
            finally
            {
                Directory.CreateDirectory(november);
                foreach (KeyValuePair<string, byte[]> file in kept) { File.WriteAllBytes(file.Key, file.Value); }
            }
        }

        // Job 27: File > Open Other User's Archive with group SALES and operator JOHN leaves only JOHN's archive in the pane.
        [Fact]
        public void ChoosingOperatorJohnLeavesOnlyHisArchiveInThePane()
        {
            operatorDoes = dialog =>
            {
                ComboBox groups = (ComboBox)Member(dialog, "cboGroups"), operators = (ComboBox)Member(dialog, "cboOperator");
                groups.SelectedItem = groups.Items.Cast<object>().Single(i => i.ToString().StartsWith("SALES - "));
                operators.SelectedItem = operators.Items.Cast<object>().Single(i => i.ToString().StartsWith("JOHN - "));
                ((Button)Member(dialog, "btnOK")).PerformClick();
            };
            ((ToolStripMenuItem)Member(container, "miOpenOtherArchive")).PerformClick();

            IEnumerable<TreeNode> archives = Year().Nodes.Cast<TreeNode>().SelectMany(month => month.Nodes.Cast<TreeNode>());
            Assert.Equal(new[] { "JOHN.xml" }, archives.Select(n => n.Name));
        }

        // Job 38: a tick in Search Windows' "Apply system-wide" is in the company options the host stores.
        [Fact]
        public void SystemWideTickIsStoredInTheCompanyOptions()
        {
            string options = Path.Combine(data, "Options", "EDU1.xml"), saved = File.ReadAllText(options);
            // The browses come from the Browses folder beside the program, which the test runner's folder lacks.
            clsHelper._ListOfBrowses.Add(new Search.clsListOfBrowses { BrowseName = "ArCustomer", Description = "Customers" });
            try
            {
                operatorDoes = search =>
                {
                    AxXtremeReportControl.AxReportControl grid = (AxXtremeReportControl.AxReportControl)Member(search, "wndReportControl");
                    grid.Records.get_Record(0)[2].Checked = true;
                    search.Close();
                };
                ((ToolStripMenuItem)Member(container, "miSearchWindows")).PerformClick();

                XmlDocument stored = new XmlDocument();
                stored.Load(options);
                Assert.Equal("Y", stored.SelectSingleNode("/ReportingServicesOptions/SearchWindows/ArCustomer").InnerText);
            }
            finally
            {
                File.WriteAllText(options, saved);
            }
        }
    }
}
