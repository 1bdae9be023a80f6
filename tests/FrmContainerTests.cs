using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    // The workspace (action Menu): Program runs new frmContainer() once the session is set up; its menus open the setup forms
    // as dialogs. What they store lands in the ERP host stand-in's data folder, put back after each test.
    public class FrmContainerTests : IDisposable
    {
        readonly MessageBoxes messages = new MessageBoxes();
        readonly IDisposable hostData = KeepHostData();
        readonly frmContainer container = OpenWorkspace();

        public void Dispose()
        {
            container.Dispose();
            messages.Dispose();
            hostData.Dispose();
        }

        // A property grid item changed as the user changes it: the value, then the grid's ValueChanged handler.
        static void SetGridItem(Form form, int id, object value)
        {
            AxXtremePropertyGrid.AxPropertyGrid grid = Member<AxXtremePropertyGrid.AxPropertyGrid>(form, "wndPropertyGrid");
            grid.FindItem(id).Value = value;
            Call(form, "wndPropertyGrid_ValueChanged", grid, new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent { item = grid.FindItem(id) });
        }

        // A menu item of the container, as the user clicks it.
        ToolStripMenuItem Item(string name) { return Member<ToolStripMenuItem>(container, name); }

        static string Menu(string name) { return Path.Combine(HostData, "Menus", name + ".xml"); }

        [Fact]
        public void WorkspaceLoadsTheMainMenuAsItsChild()
        {
            frmMain menu = container.frmMainMenu;
            Assert.Same(container, clsHelper.frmMainContainer);
            Assert.Same(container, menu.MdiParent);
            Assert.Contains(menu, container.MdiChildren);

            // the sample company's menu: folders AR and GL with their reports
            TreeNode root = menu.trvMenu.Nodes[0];
            Assert.Equal(new[] { "AR", "GL" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(new[] { "ar_customer_list", "ar_sales_summary" }, root.Nodes["AR"].Nodes.Cast<TreeNode>().Select(n => n.Name));
        }

        // Maintain Report Menus, New for an operator stores reportmenu_oper_<op> and opens it in the menu designer,
        // also for an operator who may not purge the archive; Delete removes it.
        [Fact]
        public void MaintainReportMenusCreatesAndDeletesAnOperatorMenu()
        {
            clsHelper.allowedToPurgeArc = false;
            WithDialogs<OpenOtherMenu.frmMaintainMenu>(() => Item("miMaintainMenus").PerformClick(), maintain =>
                WithDialogs<OpenOtherMenu.frmOpenOtherMenu>(() => Call(maintain, "tsAdd_Click", null, EventArgs.Empty), create =>
                {
                    Member<RadioButton>(create, "rdoOperator").Checked = true;
                    ComboBox codes = Member<ComboBox>(create, "cboCode");
                    codes.SelectedItem = codes.Items.Cast<string>().Single(c => c.StartsWith("JOHN - "));
                    Call(create, "btnOk_Click", null, EventArgs.Empty);
                }));
            Assert.True(File.Exists(Menu("reportmenu_oper_JOHN")));
            Assert.True(messages.Shown.Count == 0, string.Join("; ", messages.Shown));   // the menu designer loaded

            messages.Answer = DialogResult.Yes;   // "Delete the menu?"
            WithDialogs<OpenOtherMenu.frmMaintainMenu>(() => Item("miMaintainMenus").PerformClick(), maintain =>
            {
                TreeView menus = Member<TreeView>(maintain, "trvMaintainMenus");
                menus.SelectedNode = menus.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => (string)n.Tag == "O" && n.Text.StartsWith("JOHN - "));
                Call(maintain, "tsDelete_Click", null, EventArgs.Empty);
            });
            Assert.False(File.Exists(Menu("reportmenu_oper_JOHN")), string.Join("; ", messages.Shown));
        }

        // Save Menu For an operator stores the menu as reportmenu_oper_<op>.
        [Fact]
        public void SaveMenuForAnOperatorStoresTheMenu()
        {
            WithDialogs<SaveFor.frmSaveFor>(() => Item("miSaveMenuFor").PerformClick(), saveFor =>
            {
                SetGridItem(saveFor, 13, 3);   // Operator
                SetGridItem(saveFor, 70, "JOHN - John Miller");
                Call(saveFor, "btnSave_Click", null, EventArgs.Empty);
            });
            XmlDocument saved = new XmlDocument();
            saved.Load(Menu("reportmenu_oper_JOHN"));
            Assert.Equal("reportmenu_oper_JOHN", saved.DocumentElement.GetAttribute("SaveValue"));
            Assert.NotNull(saved.SelectSingleNode("/ReportMenu/Module[@Id='AR']/Report[@Id='ar_sales_summary']"));
        }

        // Report Options saves the company options (archive type, paper size) to the ERP host.
        [Fact]
        public void ReportOptionsSavesTheCompanyOptions()
        {
            WithDialogs<ReportOptions.frmOptions>(() => Item("miReportOptions").PerformClick(), options =>
            {
                Member<RadioButton>(options, "rbPDF").Checked = true;
                Member<ComboBox>(options, "cboDefaultPaperSize").SelectedIndex = 2;   // A4
                Call(options, "btnSave_Click", null, EventArgs.Empty);
            });
            XmlDocument saved = new XmlDocument();
            saved.Load(Path.Combine(HostData, "Options", "EDU1.xml"));
            Assert.Equal("PDF", saved.SelectSingleNode("/ReportingServicesOptions/Archive/@Type").Value);
            Assert.Equal("2", saved.SelectSingleNode("/ReportingServicesOptions/Printing/@PaperSize").Value);
        }

        // BO Setup, a new business-object configuration is saved; adding the same input schema twice is refused.
        [Fact]
        public void BusinessObjectSetupSavesANewConfigurationAndRefusesARepeatedInputSchema()
        {
            WithDialogs<ReportControl.frmBusinessObjectsSetup>(() => Item("miBusinessObjectSetup").PerformClick(), setup =>
                WithDialogs<ReportControl.frmNewBOSetup>(() => Call(setup, "tsbtnNew_Click", null, EventArgs.Empty), bo =>
                {
                    Member<TextBox>(bo, "txtBOName").Text = "ARSCST";
                    Member<TextBox>(bo, "txtBoDescrp").Text = "Customer statement";
                    Member<TextBox>(bo, "txtSchmaIn").Text = "ar_customer_list_in";
                    Member<TextBox>(bo, "txtSchemaOut").Text = "ar_customer_list_out";
                    Call(bo, "btnAdd_Click", null, EventArgs.Empty);
                    Call(bo, "btnAdd_Click", null, EventArgs.Empty);
                    Assert.Single(Member<ListView>(bo, "lstvSchemaInOut").Items.Cast<ListViewItem>());
                    Call(bo, "btnSave_Click", null, EventArgs.Empty);
                }));
            XmlDocument saved = new XmlDocument();
            saved.Load(Path.Combine(HostData, "System", "BOCONFIG.xml"));
            XmlNode added = saved.SelectSingleNode("/BOConfigurations/BOConfiguration[@BO='ARSCST'][@Description='Customer statement']");
            Assert.True(added != null, saved.OuterXml + " | " + string.Join("; ", messages.Shown));
            XmlElement item = (XmlElement)Assert.Single(added.SelectNodes("BOConfigItems/BOConfigItem").Cast<XmlNode>());
            Assert.Equal(new[] { "ar_customer_list_in", "ar_customer_list_out" }, new[] { item.GetAttribute("SchemaIn"), item.GetAttribute("SchemaOut") });
            Assert.Contains(messages.Shown, m => m.StartsWith("Business object configuration:"));
        }

        // View > Report Queue lists the operator's requests on the report service, not another operator's.
        [Fact]
        public void ReportQueueListsTheOperatorsRequests()
        {
            string service = Path.Combine(Path.GetTempPath(), "srs_queue_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(service, "Output"));
            foreach (string[] r in new[] { new[] { "1", "ADMIN", "ar_sales_summary" }, new[] { "2", "JOHN", "ar_customer_list" } })
            {
                File.WriteAllText(Path.Combine(service, "Output", r[0] + ".xml"), "<ReportRequest><Received>2026-12-01T10:00:0" + r[0] + "</Received><ReportID>" + r[2]
                    + "</ReportID><ReportDescription/><OperatorCode>" + r[1] + "</OperatorCode><Company>EDU1</Company></ReportRequest>");
            }
            SRSPerformance.clsSRSPerformance.SRSServiceAddress = service;
            try
            {
                string[] listed = null;
                WithDialogs<frmReportQueue>(() => Item("miReportQueue").PerformClick(), queue =>
                    listed = queue.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ListView>()).Single().Items.Cast<ListViewItem>()
                        .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray());
                Assert.Contains("ar_sales_summary", Assert.Single(listed));
            }
            finally { Directory.Delete(service, true); }
        }

        // Copy in the report designer stores the company copy of the template on the ERP host.
        [Fact]
        public void ReportDesignerCopyStoresTheCompanyCopyOfTheTemplate()
        {
            Item("miReportDesigner").PerformClick();
            using (Designers.Report_Designer.frmReportDesigner designer = container.MdiChildren.OfType<Designers.Report_Designer.frmReportDesigner>().Single())
            {
                TreeView templates = Member<TreeView>(designer, "trvReports");
                templates.Nodes["Root"].Nodes["Standard"].Expand();   // the user opens Standard and clicks the template in it
                templates.Focus();
                templates.SelectedNode = templates.Nodes["Root"].Nodes["Standard"].Nodes["ar_sales_summary"];
                WithDialogs<Designers.ReportDesigner.frmCopyReport>(() => Call(designer, "tsCopy_Click", null, EventArgs.Empty), copy =>
                {
                    SetGridItem(copy, 13, 1);   // Company
                    SetGridItem(copy, 50, "EDU1 - Education Company One");
                    Call(copy, "wndPropertyGrid_KeyUpEvent", null, new AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEvent { keyCode = (short)Keys.Enter });   // the Enter that ends the choice
                    Call(copy, "PerformCopy");
                });
                // A template list without the Customised group loads the Standard group alone, with its count.
                XmlDocument standardOnly = new XmlDocument();
                standardOnly.LoadXml("<Query><Standard><FileName>invoice.rpt</FileName></Standard></Query>");
                Call(designer, "LoadReportTree", standardOnly);
                Assert.EndsWith(" (1)", Assert.Single(templates.Nodes["Root"].Nodes.Cast<TreeNode>()).Text);
            }
            string templateFolder = Path.Combine(HostData, "Templates");
            Assert.Equal(File.ReadAllBytes(Path.Combine(templateFolder, "ar_sales_summary.rpt")), File.ReadAllBytes(Path.Combine(templateFolder, "ar_sales_summary_comp_EDU1.rpt")));
        }
    }
}
