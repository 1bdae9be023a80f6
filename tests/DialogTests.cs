using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SRS_Reporting_Services_Server.Browses;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    /// <summary>
    /// The dialogs' own jobs, driven through their handlers on forms shown non-modally, against the
    /// ERP host stand-in's sample company EDU1 (operator ADMIN). A message box that would block is
    /// closed and its caption recorded.
    /// </summary>
    public class DialogTests : IDisposable
    {
        private readonly MessageBoxes messages = new MessageBoxes();
        private readonly IDisposable hostData = KeepHostData();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dlgtests_" + Guid.NewGuid().ToString("N"));

        public DialogTests()
        {
            LogOnToSampleCompany();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            messages.Dispose();
            hostData.Dispose();
            Directory.Delete(folder, true);
        }

        // frmRunReport's browse button "brwSOperator[AdmOperator]" lists AdmOperator from COMFND and
        // writes the chosen operator into the prompt box beside it.
        [Fact]
        public void BrowseWritesChosenKeyFromComfndIntoPromptTextBox()
        {
            var run = new frmRunReport("dlgtest", "Dialog test");
            var group = new GroupBox { Name = "grpOperator" };
            var button = new Button { Name = "brwSOperator[AdmOperator]" };
            var text = new TextBox { Name = "txtSOperator1" };
            group.Controls.Add(text);
            group.Controls.Add(button);

            var browse = new frmBrowse(group, button, "G", run);
            browse.Show();
            var grid = browse.wndReportControl;
            int admin = Enumerable.Range(0, grid.Rows.Count).Single(r => grid.Rows[r].Record[0].Value.ToString() == "ADMIN");
            for (int r = 0; r < grid.Rows.Count; r++)
                grid.Rows[r].Selected = r == admin;
            Call(browse, "btnSelect_Click", null, EventArgs.Empty);

            Assert.Empty(messages.Shown);
            Assert.Equal("ADMIN", text.Text);
            run.Dispose();
        }

        // The search screen of a browse with "Use for browsing": three conditions joined by Or list the rows any of them matches.
        [Fact]
        public void SearchWithThreeConditionsListsTheRowsThatMatchAnyOfThem()
        {
            StartUp();   // lists the browses of the program's Browses folder
            var group = new GroupBox { Name = "grpCustomer" };
            var button = new Button { Name = "brwSCustomer[ArCustomer]" };
            group.Controls.Add(new TextBox { Name = "txtSCustomer1" });
            group.Controls.Add(button);
            var search = new Search.frmSearch(group, button.Name, clsHelper._ListOfBrowses.Find(b => b.BrowseName == "ArCustomer"));
            search.Show();
            foreach (string customer in new[] { "0000001", "0000003", "0000009" })
            {
                Member<XtremePropertyGrid.PropertyGridItem>(search, "PgiVariableNames").Value = 0;       // Customer
                Member<XtremePropertyGrid.PropertyGridItem>(search, "PgiComparisonOperator").Value = 0;  // equal to
                Member<XtremePropertyGrid.PropertyGridItem>(search, "PgiVariableValue").Value = customer;
                Member<XtremePropertyGrid.PropertyGridItem>(search, "PgiModifier").Value = 1;            // Or
                Call(search, "InsertAddCondition");
            }
            Call(search, "PerformSearch");

            Assert.Empty(messages.Shown);
            var grid = Member<BELMEVELReportControl.BELMEVELReportControl>(search, "belmevelReportControl1").wndReportControl;
            Assert.Equal(new[] { "0000001", "0000003" }, Enumerable.Range(0, grid.Rows.Count).Select(r => grid.Rows[r].Record[0].Value.ToString()));
            search.Dispose();
        }

        // ShowExport's dialog starts from the run form's options and OK writes them back.
        [Fact]
        public void ExportOptionsSetRunFormExportTypeAndPath()
        {
            var run = new frmRunReport("dlgtest", "Dialog test") { ExportType = 1, ExportPath = folder };
            var dialog = new EmailExport.frmPurgeRepository(run);
            dialog.Show();
            var format = (ComboBox)Member(dialog, "cboExportAs");
            var path = (TextBox)Member(dialog, "txtExportPath");
            Assert.Equal(1, format.SelectedIndex);
            Assert.Equal(folder, path.Text);

            format.SelectedIndex = 3;
            path.Text = Path.Combine(folder, "out");
            Call(dialog, "btnSave_Click", null, EventArgs.Empty);

            Assert.Empty(messages.Shown);
            Assert.Equal(3, run.ExportType);
            Assert.Equal(Path.Combine(folder, "out"), run.ExportPath);
            run.Dispose();
        }
    }
}
