using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.Browses;
using SRS_Reporting_Services_Server.Export;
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
        private readonly MessageBoxes closer = new MessageBoxes();
        private readonly IDisposable hostData = TestSession.KeepHostData();
        private readonly List<string> messageBoxes;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dlgtests_" + Guid.NewGuid().ToString("N"));

        public DialogTests()
        {
            clsHelper.operatorCode = "ADMIN";
            clsHelper.companyId = "EDU1";
            clsHelper.languageCode = "EN";
            clsHelper.CCIObject = null;   // the next host call logs on again as ADMIN in EDU1
            Directory.CreateDirectory(folder);
            messageBoxes = closer.Shown;
        }

        public void Dispose()
        {
            closer.Dispose();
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

            Assert.Empty(messageBoxes);
            Assert.Equal("ADMIN", text.Text);
            run.Dispose();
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

            Assert.Empty(messageBoxes);
            Assert.Equal(3, run.ExportType);
            Assert.Equal(Path.Combine(folder, "out"), run.ExportPath);
            run.Dispose();
        }

        // A report imported onto the host is exported by frmExportReport and that export is
        // imported back into another menu.
        [Fact]
        public void ImportAddsReportExportedByExportReportBackToMenu()
        {
            string seed = Path.Combine(folder, "seed");
            Directory.CreateDirectory(seed);
            string schema = "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Query\" /></xs:schema>";
            File.WriteAllText(Path.Combine(seed, "dlgtest_config.xml"),
                "<ExportReportConfiguration NodeName=\"dlgtest\" NodeText=\"Dialog test\">" +
                "<ControlFile Name=\"dlgtest\"><ReportControl SaveValue=\"ctl_dlgtest_system\"><Control BO=\"COMFND\" SchemaIn=\"dlgtest_in.xsd\" SchemaOut=\"dlgtest_out.xsd\" Template=\"dlgtest\" XmlFile=\"dlgtest\" Definition=\"\" Type=\"S\" Code=\"\" SubReports=\"\" /></ReportControl></ControlFile>" +
                "<FormFile Name=\"frm_dlgtest.xml\"><ReportForm Name=\"frm_dlgtest\" SaveValue=\"_system\" /></FormFile>" +
                "<SchemaIn Name=\"dlgtest_in.xsd\">" + schema + "</SchemaIn><SchemaOut Name=\"dlgtest_out.xsd\">" + schema + "</SchemaOut>" +
                "</ExportReportConfiguration>");
            byte[] template = { 0xD0, 0xCF, 0x11, 0xE0, 1, 2, 3 };
            File.WriteAllBytes(Path.Combine(seed, "dlgtest.rpt"), template);
            Import(seed, out _, out _);

            var export = new frmExportReport("dlgtest", "Dialog test", "S");
            export.Show();
            ((TextBox)Member(export, "txtExportConfiguration")).Text = folder;
            Call(export, "SaveConfiguration_As");
            string exported = Path.Combine(folder, "Dialog test");
            Assert.True(File.Exists(Path.Combine(exported, "dlgtest_config.xml")), string.Join("; ", messageBoxes));
            messageBoxes.Clear();   // the export's own "exported" message

            clsModule.srsMenuItemAdded = false;
            Import(exported, out XmlDocument menu, out TreeNode module);

            Assert.True(clsModule.srsMenuItemAdded);
            Assert.Equal("Dialog test", module.Nodes["dlgtest"].Text);
            XmlNode report = menu.SelectSingleNode("/ReportMenu/Module[@Id='dlgmod']/Report[@Id='dlgtest']");
            Assert.Equal("S", report.Attributes["Type"].Value);
            Assert.Equal("Dialog test", report.Attributes["Description"].Value);
            Assert.Equal(template, File.ReadAllBytes(Path.Combine(exported, "dlgtest.rpt")));
        }

        private void Import(string configFolder, out XmlDocument menu, out TreeNode module)
        {
            menu = new XmlDocument();
            menu.LoadXml("<ReportMenu Name=\"reportmenu\" Description=\"Reports\"><Module Id=\"dlgmod\" Description=\"Dialog module\" /></ReportMenu>");
            var tree = new TreeView();
            var root = tree.Nodes.Add("menu", "Reports");
            module = root.Nodes.Add("dlgmod", "Dialog module", 1, 1);
            tree.SelectedNode = module;

            var import = new frmImportReport("Dialog module", ref menu, ref tree);
            import.Show();
            ((TextBox)Member(import, "txtImportConfiguration")).Text = configFolder;
            Call(import, "btnImport_Click", null, EventArgs.Empty);
            Assert.Empty(messageBoxes);
        }
    }
}
