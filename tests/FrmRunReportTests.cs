/*
 * Runs the shipped prompt forms of the sample reports end to end, without showing them. The
 * constructor sets the static clsHelper session for operator ADMIN of EDU1 and points the report
 * service at a fresh temporary folder. Each test opens a form with Open, fills named controls
 * found by Get, and sends the request through Process. It then reads the files under the folder's
 * Output directory with Requests and unpacks their embedded XML parts with Part. The session
 * fields are static, so every test instance sets them again before any form is opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.SRSPerformance;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    // A report run from the ERP host: its prompt form (frmRunReport as Program builds it) is filled in and processed;
    // the report service stand-in writes each request it takes to <service folder>/Output.
    public class FrmRunReportTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test instance (a Guid in "N" form has no hyphens), so Requests
        /// counts only the files this test caused.
        /// </summary>
        readonly string service = Path.Combine(Path.GetTempPath(), "srs_run_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The field initializer runs before the constructor body. Dispose puts the host data back,
        /// undoing the template written in the first test and the options saved in the preferences
        /// test.
        /// </summary>
        readonly IDisposable hostData = TestSession.KeepHostData();

        public FrmRunReportTests()
        {
            // the session as Program.getCommandLine and Main set it up for operator ADMIN of the sample company
            clsHelper.action = clsHelper.EnumReportAction.actionRun;
            clsHelper.operatorCode = clsHelper.operatorNetCode = clsHelper.OperatorCodeToUse = "ADMIN";
            clsHelper.operatorName = "Administrator";
            clsHelper.operatorGroup = "ADMIN";
            clsHelper.companyId = "EDU1";
            clsHelper.languageCode = "EN";
            // The date texts typed in the first test follow this format and arrive in the request
            // as ISO dates, e.g. 31/03/2026 becomes 2026-03-31.
            clsHelper.shortDateFormat = "dd/MM/yyyy";
            // This name is the one expected back under PrintOptions/PrinterName.
            clsHelper.printer = "Office printer";
            // Requests reads <service>/Output, so this must be set before any form processes a
            // request.
            clsSRSPerformance.SRSServiceAddress = service;
            clsHelper.getOperatorPreferences();
            clsHelper.getCompanyPreferences();
            clsHelper.CheckIfWFLicensed();
        }

        public void Dispose()
        {
            // The guard avoids the DirectoryNotFoundException that Directory.Delete throws when
            // the folder was never created.
            if (Directory.Exists(service)) Directory.Delete(service, true);
            hostData.Dispose();
        }

        [Fact]
        public void ProcessSendsOneRequestWithTheFiltersDateRangeOptionsAndOutputs()
        {
            // a template with a parameter, in the ERP host's store
            File.WriteAllText(Path.Combine(TestSession.HostData, "Templates", "ar_sales_summary.rpt"),
                "<ReportTemplate><Parameter Name='Title' Prompt='Report title' Type='String' Default='March sales'/></ReportTemplate>");
            using (frmRunReport run = Open("ar_sales_summary", "Sales Summary"))
            {
                Get<ComboBox>(run, "cboCustomer").SelectedIndex = 1;     // Single
                Get<TextBox>(run, "txtSCustomer1").Text = "0000002";
                Get<ComboBox>(run, "cboInvoiceDate").SelectedIndex = 2;  // Range, in the company's dd/MM/yyyy
                Get<TextBox>(run, "txtSInvoiceDate1").Text = "01/03/2026";
                Get<TextBox>(run, "txtRInvoiceDate1").Text = "31/03/2026";
                Get<ComboBox>(run, "cboDetailLines").SelectedIndex = 1;
                Get<CheckBox>(run, "stdchkPrintReport").Checked = true;
                Get<CheckBox>(run, "stdchkArchive").Checked = true;
                // Processed inside the using block, so the form is disposed even if RunReport
                // throws.
                Process(run);
            }
            // Assert.Single both checks that exactly one request was written and returns its path.
            string request = Assert.Single(Requests());
            XmlDocument bo = Part(request, "BoXmlIn"), options = Part(request, "ReportOptions");
            Assert.Equal("0000002", bo.SelectSingleNode("/Query/Filter/Customer[@FilterType='S']/@FilterValue").Value);
            // A range filter carries both ends in one FilterValue, comma-separated, in ISO order:
            // start, then end.
            Assert.Equal("2026-03-01,2026-03-31", bo.SelectSingleNode("/Query/Filter/InvoiceDate[@FilterType='R']/@FilterValue").Value);
            // Index 1 of the detail lines box, chosen above, arrives as the option value "N".
            Assert.Equal("N", bo.SelectSingleNode("/Query/Option/DetailLines").InnerText);
            Assert.Equal("True", options.SelectSingleNode("//PrintOptions/PrintRequired").InnerText);
            Assert.Equal("Office printer", options.SelectSingleNode("//PrintOptions/PrinterName").InnerText);
            Assert.Equal("False", options.SelectSingleNode("//EmailInfo/EmailRequired").InnerText);
            Assert.Equal("True", options.SelectSingleNode("//ArchiveRequired").InnerText);
            XmlDocument r = new XmlDocument();
            r.Load(request);
            // ReportParameters holds base64 of UTF-8 text, so the parameter default is only
            // visible after decoding.
            Assert.Contains("March sales", Encoding.UTF8.GetString(Convert.FromBase64String(r.SelectSingleNode("//ReportParameters").InnerText)));
        }

        [Fact]
        public void GlReportSendsThePromptsOfItsGlReportCode()
        {
            // CURPER and CURYEAR are the prompts GENQRR gives for the report code INCSTMT; the currency comes from it too
            using (frmRunReport run = Open("gl_income_statement", "Income Statement"))
            {
                // Only CURPER is changed, and its index 1 is sent as "P". CURYEAR keeps its
                // initial choice, which is sent as "C".
                Get<ComboBox>(run, "cboCURPER").SelectedIndex = 1;
                Process(run);
            }
            XmlDocument bo = Part(Assert.Single(Requests()), "BoXmlIn");
            Assert.Equal("INCSTMT", bo.SelectSingleNode("/Query/ReportCode").InnerText);
            Assert.Equal("P", bo.SelectSingleNode("/Query/Option/CURPER").InnerText);
            Assert.Equal("C", bo.SelectSingleNode("/Query/Option/CURYEAR").InnerText);
            Assert.Equal("$", bo.SelectSingleNode("/Query/Option/ReportCurrency").InnerText);
            Assert.NotNull(bo.SelectSingleNode("/Query/Filter/Company[@FilterType='S'][@FilterValue='EDU1']"));
        }

        [Fact]
        public void EmptyRequiredPromptIsRefusedAndNothingIsSent()
        {
            using (frmRunReport run = Open("ar_sales_summary", "Sales Summary"))
            {
                TabControl tabs = (TabControl)run.Controls["tabControl"];
                // Starts on the output tab, so the later assert shows the form switched back to
                // the prompt by itself.
                tabs.SelectedTab = tabs.TabPages["tabOutputOptions"];
                Get<ComboBox>(run, "cboCustomer").SelectedIndex = 1;     // Single, but no customer entered
                Process(run);
                Assert.Equal("tabReportOptions", tabs.SelectedTab.Name);  // the form goes back to the prompt
            }
            Assert.Empty(Requests());
        }

        // Options saved with "Save report options" are restored when the report's run form opens again.
        [Fact]
        public void SavedReportOptionsComeBackWhenTheFormOpensAgain()
        {
            using (frmRunReport run = Open("ar_sales_summary", "Sales Summary"))
            {
                Get<ComboBox>(run, "cboDetailLines").SelectedIndex = 1;
                // With this box checked, the processing also stores the options that the next Open
                // restores.
                Get<CheckBox>(run, "stdchkSavePreferences").Checked = true;
                Process(run);
            }
            using (frmRunReport again = Open("ar_sales_summary", "Sales Summary"))
            {
                Assert.Equal(1, Get<ComboBox>(again, "cboDetailLines").SelectedIndex);
            }
        }

        // Shift+F7 on a run form shows the report's control information: business object, schemas, template.
        [Fact]
        public void ShiftF7ShowsTheReportsControlInformation()
        {
            using (frmRunReport run = Open("ar_sales_summary", "Sales Summary"))
            {
                string[] shown = null;
                // WithDialogs catches the dialog that the Shift+F7 key-up opens and hands it to
                // the inspection callback.
                TestSession.WithDialogs<ShiftF7.frmRunReportSHF7>(() => TestSession.Call(run, "frmRunReport_KeyUp", run, new KeyEventArgs(Keys.F7 | Keys.Shift)), info =>
                {
                    AxXtremePropertyGrid.AxPropertyGrid grid = Get<AxXtremePropertyGrid.AxPropertyGrid>(info, "PropertyGridA");
                    // Reads the grid items in this id order: report, control form, business
                    // object, input schema, output schema and template.
                    shown = new[] { 1, 3, 4, 5, 6, 7 }.Select(id => grid.FindItem(id).Value.ToString()).ToArray();
                });
                Assert.Equal(new[] { "ar_sales_summary", "ctl_ar_sales_summary_system", "ARSSSM - Sales Summary", "ar_sales_summary_in.xsd", "ar_sales_summary_out.xsd", "ar_sales_summary" }, shown);
            }
        }

        // The report's shipped prompt form (frm_<report>_system of the sample company).
        static frmRunReport Open(string report, string description)
        {
            frmRunReport run = new frmRunReport(report, description);
            // The form is never shown; its load work is called directly, so the prompt controls
            // exist before the test fills them.
            run.frmRunReportLoadFunction();
            return run;
        }

        /// <summary>
        /// A searchAll Find reaches controls nested in tab pages and groups; with no match, [0]
        /// throws IndexOutOfRangeException.
        /// </summary>
        static T Get<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        // The Process button's work (RunButton_Click shows what RunReport throws; here it reaches the test)
        static void Process(frmRunReport run)
        {
            // RunReport takes its sender by ref, so the run button is passed through a local
            // object variable.
            object button = run.runButton;
            run.RunReport(ref button);
        }

        string[] Requests() { return Directory.GetFiles(Path.Combine(service, "Output")); }

        static XmlDocument Part(string request, string element)
        {
            XmlDocument r = new XmlDocument(), part = new XmlDocument();
            r.Load(request);
            // The element's inner text is itself an XML document, so it is parsed separately; a
            // missing element throws NullReferenceException here.
            part.LoadXml(r.SelectSingleNode("/ReportRequest/" + element).InnerText);
            return part;
        }
    }
}
