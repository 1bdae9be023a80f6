/*
 * Drives the report workspace through three Setup and menu flows and checks what lands in the ERP
 * host's data folders, the menu tree and the menu XML. Each test gets its own temporary folder,
 * whose "service" subfolder becomes the report service address before the workspace opens, so the
 * run requests a test makes can be read back from its Output folder. Dialogs are filled in and
 * their handlers called from the callback WithDialogs runs while they show. Any message box goes
 * into messages.Shown, which the tests assert is empty after each step that should succeed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using SRS_Reporting_Services_Server.SRSPerformance;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    // Keeping reports in the workspace (frmContainer with frmMain, as Program opens it for ADMIN in EDU1): the
    // dialogs open modally from the workspace's own handlers and are driven while they show; a message box is
    // closed and its caption and text recorded. What the jobs store in the ERP host's data is undone.
    public class ReportMaintenanceTests : IDisposable
    {
        static readonly string output = Path.GetDirectoryName(typeof(clsHelper).Assembly.Location);
        readonly string folder = Path.Combine(Path.GetTempPath(), "srs_maint_" + Guid.NewGuid().ToString("N"));
        readonly IDisposable hostData = KeepHostData();
        readonly MessageBoxes messages = new MessageBoxes();
        readonly frmContainer container;
        readonly frmMain menu;
        /// <summary>
        /// Set only by the new-report test, so Dispose removes a registry value only when one was
        /// written.
        /// </summary>
        string baseDirName;

        public ReportMaintenanceTests()
        {
            Directory.CreateDirectory(folder);
            // Must be set before OpenWorkspace so the workspace's runs write under this folder.
            clsSRSPerformance.SRSServiceAddress = Path.Combine(folder, "service");
            container = OpenWorkspace();
            menu = container.frmMainMenu;
        }

        public void Dispose()
        {
            // Released in the reverse order of their creation in the constructor and field
            // initialisers.
            container.Dispose();
            messages.Dispose();
            hostData.Dispose();
            if (baseDirName != null) Registry.LocalMachine.CreateSubKey(@"Software\BELMEVEL\e.net solutions").DeleteValue(baseDirName, false);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// The string indexer of TreeNodeCollection returns null for a missing key, so the
        /// Assert.NotNull checks below rely on this lookup.
        /// </summary>
        TreeNode Module(string id) { return menu.trvMenu.Nodes[0].Nodes[id]; }

        // Customer List exported, its id changed as a user would, imported into a folder, then run from the menu.
        [Fact]
        public void ImportedReportWithANewIdRunsFromTheMenu()
        {
            // A fresh id on each run, so a node with that id cannot already be in the AR module.
            string id = "ar_cust_" + Guid.NewGuid().ToString("N").Substring(0, 8), copy = Path.Combine(folder, "copy");
            WithDialogs<Export.frmExportReport>(() => Call(menu, "ExportReport", "ar_customer_list", "Customer List"), d =>
            {
                ((TextBox)Member(d, "txtExportConfiguration")).Text = folder;
                Call(d, "btnSave_Click", null, EventArgs.Empty);
            });
            messages.Shown.Clear();   // "The report configuration was exported."
            XmlDocument config = new XmlDocument();
            // The export writes into a folder named after the description, holding <id>_config.xml
            // and <id>.rpt.
            config.Load(Path.Combine(folder, "Customer List", "ar_customer_list_config.xml"));
            // The id is changed in NodeName, NodeText and the control's Template, and the .rpt is
            // renamed to match, so the import sees a different report.
            config.DocumentElement.SetAttribute("NodeName", id);
            config.DocumentElement.SetAttribute("NodeText", "Customer Copy");
            ((XmlElement)config.SelectSingleNode("//ReportControl/Control")).SetAttribute("Template", id);
            Directory.CreateDirectory(copy);
            config.Save(Path.Combine(copy, id + "_config.xml"));
            File.Copy(Path.Combine(folder, "Customer List", "ar_customer_list.rpt"), Path.Combine(copy, id + ".rpt"));

            // ImportReport is passed the selected node's text, so AR must be selected first.
            menu.trvMenu.SelectedNode = Module("AR");
            WithDialogs<Export.frmImportReport>(() => Call(menu, "ImportReport", "AR", menu.trvMenu.SelectedNode.Text), d =>
            {
                ((TextBox)Member(d, "txtImportConfiguration")).Text = copy;
                Call(d, "btnImport_Click", null, EventArgs.Empty);
            });
            Assert.NotNull(Module("AR").Nodes[id]);
            Assert.NotNull(menu.xmlMenu.SelectSingleNode("/ReportMenu/Module[@Id='AR']/Report[@Id='" + id + "'][@Description='Customer Copy']"));
            string templates = Path.Combine(HostData, "Templates");
            // The imported template must be a byte-for-byte copy of the exported one.
            Assert.Equal(File.ReadAllBytes(Path.Combine(templates, "ar_customer_list.rpt")), File.ReadAllBytes(Path.Combine(templates, id + ".rpt")));

            Call(menu, "RunReport", id, "Customer Copy");
            frmRunReport run = Application.OpenForms.OfType<frmRunReport>().Single();
            Assert.True(messages.Shown.Count == 0, string.Join(", ", messages.Shown));
            object button = run.runButton;
            run.RunReport(ref button);
            // Disposing removes the form from Application.OpenForms, where the Single lookups here
            // would otherwise find more than one.
            run.Dispose();
            XmlDocument request = new XmlDocument();
            // Assert.Single also fails if the run wrote no request or more than one.
            request.Load(Assert.Single(Directory.GetFiles(Path.Combine(folder, "service", "Output"))));
            Assert.Equal(id, request.SelectSingleNode("/ReportRequest/ReportID").InnerText);
        }

        // Setup > New Report with the program folder as built (bin/Release) as the installer's BaseDir.
        [Fact]
        public void NewReportStoresItsControlAndTemplateAndJoinsTheMenu()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\BELMEVEL\e.net solutions");
            // Takes the first unused BaseDir slot from 1 to 9: with BaseDir1 and BaseDir2 present
            // it picks "3". First throws if all nine are taken.
            clsHelper.belmevelInst = Enumerable.Range(1, 9).Select(n => n.ToString()).First(n => key.GetValue("BaseDir" + n) == null);
            // The name is kept so that Dispose deletes this value.
            key.SetValue(baseDirName = "BaseDir" + clsHelper.belmevelInst, output);
            Directory.CreateDirectory(Path.Combine(output, "schemas"));   // as Program's CreateSchemaDirectory makes it in the program folder
            // For example, "Phone List 1a2b3c" gives the id "phone_list_1a2b3c", which the node,
            // control file and template names use.
            string name = "Phone List " + Guid.NewGuid().ToString("N").Substring(0, 6), id = name.Replace(" ", "_").ToLower();

            WithDialogs<NewReport.frmNewReport>(() => Call(container, "miNewReport_Click", null, EventArgs.Empty), d =>
            {
                AxXtremePropertyGrid.AxPropertyGrid grid = (AxXtremePropertyGrid.AxPropertyGrid)Member(d, "wndPropertyGrid");
                grid.FindItem(15).Value = name;
                grid.FindItem(16).Value = "ARSCLS";
                grid.FindItem(17).Value = "ar_customer_list_out";
                // Item 18 gets AR's position in the dialog's ModuleList, not the text. IndexOf
                // gives -1 if AR is not there.
                grid.FindItem(18).Value = ((System.Collections.ArrayList)Member(d, "ModuleList")).IndexOf("AR");
                Call(d, "OnClickOK");
            });

            Assert.True(messages.Shown.Count == 0, string.Join(", ", messages.Shown));
            Assert.NotNull(Module("AR").Nodes[id]);
            // The control file is named ctl_<id>_system.xml.
            Assert.True(File.Exists(Path.Combine(HostData, "Controls", "ctl_" + id + "_system.xml")));
            Assert.True(File.Exists(Path.Combine(HostData, "Templates", id + ".rpt")));

            Call(menu, "RunReport", id, name);   // no form designed yet: the host hands back an empty one
            Assert.True(messages.Shown.Count == 0, string.Join(", ", messages.Shown));
            // Design Form before the control file names an input schema: the control-file editor opens on it, not the designer
            using (frmRunReport run = Assert.Single(Application.OpenForms.OfType<frmRunReport>()))
            {
                WithDialogs<ReportControl.frmMaintainReportControl>(() => Call(run, "DesignForm_Click", null, EventArgs.Empty),
                    d => Assert.Equal(id, Member<TreeView>(d, "trvControlFiles").SelectedNode.Name));
            }
            // Neither the designer nor any change to the workspace's visibility may come from that
            // click.
            Assert.Empty(Application.OpenForms.OfType<Designers.FormDesigner.frmFormDesigner>());
            Assert.True(container.Visible);
        }

        // Setup > Maintain Customised Reports, an entry of the list opened.
        [Fact]
        public void CustomisedReportEntryLoadsItsControlFile()
        {
            string bo = null;
            WithDialogs<ReportControl.frmMaintainReportControl>(() => Call(container, "miMaintainCustomisedReports_Click", null, EventArgs.Empty), d =>
            {
                TreeView list = (TreeView)Member(d, "trvControlFiles");
                // Selecting the node loads its control file into the property grid, which is read
                // while the dialog still shows.
                list.SelectedNode = list.Nodes[0].Nodes["ar_customer_list"];
                bo = ((AxXtremePropertyGrid.AxPropertyGrid)Member(d, "wndPropertyGrid")).FindItem(101).Value.ToString();
            });
            Assert.Empty(messages.Shown);
            // The value is read from ar_customer_list's control file, as loaded into the grid.
            Assert.Equal("ARSCLS", bo);
        }
    }
}
