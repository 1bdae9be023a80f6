using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.Designers.FormCodeDom;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    /// <summary>
    /// A form event scripted in the code editor (as the form designer's Events › Form › Load opens it) and run by the
    /// report's run form, on the sample report Customer List; the ERP host stand-in's data is put back afterwards.
    /// A message box that would block is closed and recorded.
    /// </summary>
    public class FormEventTests : IDisposable
    {
        private readonly string service = Path.Combine(Path.GetTempPath(), "srs_events_" + Guid.NewGuid().ToString("N"));
        private readonly MessageBoxes messages = new MessageBoxes();
        private readonly IDisposable hostData = KeepHostData();

        public FormEventTests()
        {
            StartWorkspace();
            SRSPerformance.clsSRSPerformance.SRSServiceAddress = service;
        }

        public void Dispose()
        {
            messages.Dispose();
            hostData.Dispose();
            if (Directory.Exists(service)) Directory.Delete(service, true);
        }

        [Fact]
        public void FormLoadCodeSavedInTheCodeEditorRunsWhenTheRunFormOpens()
        {
            XmlDocument xmlForm = new XmlDocument();
            xmlForm.LoadXml(clsHelper.GetForm("ar_customer_list"));
            using (frmFormCodeDom editor = new frmFormCodeDom(ref xmlForm, "Form Load Event {Customer List}", "Form", "Load"))
            {
                editor.Show();
                RichTextBox code = Member<RichTextBox>(editor, "rtxtCode");
                code.Text = code.Text.Replace("{", "{ tabControl.TabPages[0].Text = \"Scripted\";");
                // the Compile and save code button's work
                Call(editor, "SaveXmlCode");
                editor.Close();
            }
            Assert.Empty(messages.Shown);
            Assert.Contains("TabPages[0].Text = \"Scripted\"", clsHelper.GetForm("ar_customer_list"));

            using (frmRunReport run = new frmRunReport("ar_customer_list", "Customer List"))
            {
                run.frmRunReportLoadFunction();
                Assert.Equal("Scripted", ((TabControl)run.Controls["tabControl"]).TabPages[0].Text);
            }
            Assert.Empty(messages.Shown);
        }
    }
}
