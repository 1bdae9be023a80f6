using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.Designers.FormCodeDom;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    /// <summary>
    /// A form event scripted in the code editor (as the form designer's Events › Form › Load opens it) and run by the
    /// report's run form, on the sample report Customer List; its shipped form is put back on the ERP host stand-in
    /// afterwards. A message box that would block is closed and its caption recorded.
    /// </summary>
    public class FormEventTests : IDisposable
    {
        private readonly string service = Path.Combine(Path.GetTempPath(), "srs_events_" + Guid.NewGuid().ToString("N"));
        private readonly Timer closer = new Timer { Interval = 100 };
        private readonly List<string> messageBoxes = new List<string>();
        private readonly string shippedForm;

        public FormEventTests()
        {
            TestSession.StartWorkspace();
            SRSPerformance.clsSRSPerformance.SRSServiceAddress = service;
            Directory.CreateDirectory(Path.Combine(service, "Templates"));
            File.WriteAllText(Path.Combine(service, "Templates", "ar_customer_list.rpt"), "placeholder");
            shippedForm = clsHelper.GetForm("ar_customer_list");
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    messageBoxes.Add(f.Text);
                    f.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            clsHelper.callBOQuery("<Report><FunctionInformation><FunctionMethod>Update</FunctionMethod><FunctionObject>COMSET</FunctionObject></FunctionInformation>"
                + "<FunctionCredentials><UserName><![CDATA[ADMIN]]></UserName><Password/><CompanyID><![CDATA[EDU1]]></CompanyID><CompanyPassword/><LanguageCode>EN</LanguageCode></FunctionCredentials>"
                + "<FunctionData><FunctionParameterXmlIn><SetupComset><Parameters><filetype>RF</filetype><filename><![CDATA[frm_ar_customer_list_system]]></filename>"
                + "<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn><FunctionXMLIn>" + shippedForm + "</FunctionXMLIn></FunctionData></Report>");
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
                RichTextBox code = (RichTextBox)editor.GetType().GetField("rtxtCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                code.Text = code.Text.Replace("{", "{ tabControl.TabPages[0].Text = \"Scripted\";");
                // the Compile and save code button's work
                try { editor.GetType().GetMethod("SaveXmlCode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null); }
                catch (TargetInvocationException e) { throw e.InnerException; }
                editor.Close();
            }
            Assert.Empty(messageBoxes);
            Assert.Contains("TabPages[0].Text = \"Scripted\"", clsHelper.GetForm("ar_customer_list"));

            using (frmRunReport run = new frmRunReport("ar_customer_list", "Customer List"))
            {
                run.frmRunReportLoadFunction();
                Assert.Equal("Scripted", ((TabControl)run.Controls["tabControl"]).TabPages[0].Text);
            }
            Assert.Empty(messageBoxes);
        }
    }
}
