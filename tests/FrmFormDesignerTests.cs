/*
 * Tests the prompt-form designer on one report at a time. Each test first stores the report's
 * control file, its input schema and, optionally, a form on the host. It then opens
 * frmFormDesigner inside a frmContainer and drives the designer's private methods through
 * TestSession's Call and Member helpers. The constructor starts the workspace and points the
 * report service at a folder for that test only. Dispose closes the design surface before
 * disposing the forms and host data. Every test also asserts that no message box was shown.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.Designers.FormDesigner;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    /// <summary>
    /// The prompt-form designer as the workspace opens it, on a report put on the ERP host
    /// stand-in (sample company EDU1, operator ADMIN): one Y/N item shown as a drop-down. A message
    /// box that would block is closed and its caption recorded.
    /// </summary>
    public class FrmFormDesignerTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own service folder, and Dispose deletes it.
        /// </summary>
        private readonly string serviceFolder = Path.Combine(Path.GetTempPath(), "fdtests_" + Guid.NewGuid().ToString("N"));
        private readonly MessageBoxes messages = new MessageBoxes();
        /// <summary>
        /// Held for the whole test and disposed in Dispose's finally, after the forms.
        /// </summary>
        private readonly IDisposable hostData = TestSession.KeepHostData();
        private frmContainer container;
        private frmFormDesigner designer;

        public FrmFormDesignerTests()
        {
            TestSession.StartWorkspace();
            SRSPerformance.clsSRSPerformance.SRSServiceAddress = serviceFolder;
            container = new frmContainer();
        }

        // As FormClosed does: CloseForm disposes the design surface.
        public void Dispose()
        {
            messages.Dispose();
            // The try/finally still disposes the designer, container and host data if CloseForm
            // throws.
            try { if (designer != null) Call(designer, "CloseForm"); }
            finally { designer?.Dispose(); container.Dispose(); hostData.Dispose(); }
            if (Directory.Exists(serviceFolder)) Directory.Delete(serviceFolder, true);
        }

        private static void Put(string fileType, string fileName, string payload)
        {
            // The fileType and payload go in unescaped, so the payload must be well-formed XML;
            // only the file name is wrapped in CDATA.
            clsHelper.callBOQuery("<Report><FunctionInformation><FunctionMethod>Update</FunctionMethod><FunctionObject>COMSET</FunctionObject></FunctionInformation>"
                + "<FunctionCredentials><UserName><![CDATA[ADMIN]]></UserName><Password/><CompanyID><![CDATA[EDU1]]></CompanyID><CompanyPassword/><LanguageCode>EN</LanguageCode></FunctionCredentials>"
                + "<FunctionData><FunctionParameterXmlIn><SetupComset><Parameters><filetype>" + fileType + "</filetype><filename><![CDATA[" + fileName + "]]></filename>"
                + "<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn><FunctionXMLIn>" + payload + "</FunctionXMLIn></FunctionData></Report>");
        }

        // Control file, schema (item PrintTotals, Y/N) and, unless withForm is false, a stored form with PrintTotals as a drop-down.
        private void OpenDesigner(string report, bool withForm = true)
        {
            var control = new XmlDocument();
            // The names follow the report id; for "fdconv" they are ctl_fdconv_system, fdconv_in,
            // fdconv_out and template fdconv.
            control.LoadXml("<ReportControl SaveValue=\"ctl_" + report + "_system\"><Control BO=\"COMFND\" SchemaIn=\"" + report + "_in\" SchemaOut=\"" + report + "_out\" Template=\"" + report + "\" XmlFile=\"" + report + "\" Definition=\"\" Type=\"S\" Code=\"\" SubReports=\"\" /></ReportControl>");
            clsHelper.SaveControlFileToServer("ctl_" + report + "_system", control);
            // Stored as type SC under report_in, the name the control file gives as SchemaIn.
            Put("SC", report + "_in", "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"PrintTotals\">"
                + "<xs:annotation><xs:appinfo source=\"screenItem=Y;Y=Yes;N=No\" /><xs:documentation>Print totals</xs:documentation></xs:annotation>"
                + "<xs:simpleType><xs:restriction base=\"xs:string\"><xs:enumeration value=\"Y\" /><xs:enumeration value=\"N\" /></xs:restriction></xs:simpleType></xs:element></xs:schema>");
            // The form has two tabs. Options holds the combo at (95,13), with items "Y - Yes" and
            // "N - No" and index 0, inside group grpPrintTotals at (8,16). Output Options holds an
            // empty grpStandardReportOptions.
            if (withForm) Put("RF", "frm_" + report + "_system", "<ReportForm Name=\"frm_" + report + "\" SaveValue=\"_system\" Type=\"1\"><Form TabSize=\"{Width=396, Height=417}\">"
                + "<TabPage Name=\"tabPage1\" Text=\"Options\"><GroupBox Name=\"grpPrintTotals\" Text=\"\" Tag=\"D\" Location=\"{X=8,Y=16}\" Size=\"{Width=225, Height=42}\" TabIndex=\"0\">"
                + "<Label Name=\"lblcboPrintTotals\" Text=\"Print totals:\" Size=\"{Width=80, Height=18}\" Location=\"{X=8,Y=16}\" Tag=\"R\" />"
                + "<ComboBox Name=\"cboPrintTotals\" Size=\"{Width=120, Height=21}\" Location=\"{X=95,Y=13}\" TabIndex=\"1\" Items=\"{Y - Yes;N - No;}\" SelectedIndex=\"0\" />"
                + "</GroupBox></TabPage><TabPage Name=\"tabPage2\" Text=\"Output Options\"><GroupBox Name=\"grpStandardReportOptions\" Text=\"\" Tag=\"R\" Location=\"{X=8,Y=16}\" Size=\"{Width=260, Height=250}\" TabIndex=\"0\" /></TabPage></Form></ReportForm>");

            designer = new frmFormDesigner(report, "Designer test", ref container, report);
            // LoadForm reads what was stored above, so every Put must come before it.
            Call(designer, "LoadForm");
        }

        [Fact]
        public void ComboBoxConvertedToCheckBoxIsSavedInItsPlace()
        {
            OpenDesigner("fdconv");
            var host = (IDesignerHost)Member(designer, "host");
            // Gives the combo to GetPropertyDetails before the conversion, as selecting it in the
            // designer would.
            Call(designer, "GetPropertyDetails", host.Container.Components["cboPrintTotals"]);
            Call(designer, "ConvertToCheckBox");
            // SaveForm(true) stores the form for all companies, as in the second test.
            Call(designer, "SaveForm", true);

            var saved = new XmlDocument();
            saved.LoadXml(clsHelper.GetForm("fdconv"));
            XmlNode check = saved.SelectSingleNode("/ReportForm/Form/TabPage[@Name='tabPage1']/CheckBox[@Name='chkPrintTotals']");
            Assert.NotNull(check);
            // The new check box takes over the group box's location, not the combo's (95,13).
            Assert.Equal("{X=8,Y=16}", check.Attributes["Location"].Value);
            // The combo, its label and its group box are all removed, not just hidden.
            Assert.Null(saved.SelectSingleNode("//*[@Name='cboPrintTotals' or @Name='grpPrintTotals' or @Name='lblcboPrintTotals']"));
            // A title without "*" shows that saving cleared the unsaved-changes mark.
            Assert.DoesNotContain("*", designer.Text);
            Assert.Empty(messages.Shown);
        }

        // A report with no stored form (the host hands back an empty one): the designer adds the output options
        // and Save Form stores the form for all companies.
        [Fact]
        public void NewFormGetsTheOutputOptionsAndIsSavedForAllCompanies()
        {
            // With withForm false no RF form is stored, so the designer starts from an empty form.
            OpenDesigner("fdnew", false);
            Call(designer, "SaveForm", true);

            var saved = new XmlDocument();
            // Read straight from the host's Forms folder, the file is frm_fdnew_system.xml.
            saved.Load(Path.Combine(TestSession.HostData, "Forms", "frm_fdnew_system.xml"));
            // The output options the designer added include the Archive check box inside
            // grpStandardReportOptions.
            Assert.NotNull(saved.SelectSingleNode("/ReportForm/Form/TabPage[@Text='Output Options']/GroupBox[@Name='grpStandardReportOptions']/CheckBox[@Name='stdchkArchive']"));
            Assert.Empty(messages.Shown);
        }

        // Save Form For as SaveFormFor opens it: the copy for operator ADMIN is what ADMIN then gets.
        [Fact]
        public void SaveFormForAnOperatorStoresTheOperatorCopy()
        {
            OpenDesigner("fdsavefor");
            // Saved first, so the frmSaveFor dialog gets the designer's current xmlForm.
            Call(designer, "SaveForm", false);
            var saveFor = new SaveFor.frmSaveFor(clsHelper.getTranslation("Save Form For", false), 1, (XmlDocument)Member(designer, "xmlForm"), "fdsavefor");
            Call(saveFor, "LoadForm");
            var grid = (AxXtremePropertyGrid.AxPropertyGrid)Member(saveFor, "wndPropertyGrid");
            // These grid items are filled as the dialog's property grid would be for operator
            // ADMIN.
            grid.FindItem(13).Value = 3;
            grid.FindItem(70).MaskedText = "ADMIN - Administrator";

            var fileName = (string)Call(saveFor, "BuildFileName");
            // The name is "frm_", then the report, then "_oper_" and the operator code.
            Assert.Equal("frm_fdsavefor_oper_ADMIN", fileName);
            Assert.True((bool)Call(saveFor, "checkIfItemExits", fileName, "N"));
            var stored = new XmlDocument();
            stored.LoadXml(clsHelper.GetForm("fdsavefor"));
            // GetForm now returns the operator copy: its SaveValue is that file name and it still
            // holds the combo.
            Assert.Equal(fileName, stored.DocumentElement.Attributes["SaveValue"].Value);
            Assert.NotNull(stored.SelectSingleNode("//ComboBox[@Name='cboPrintTotals']"));
            Assert.Empty(messages.Shown);
            saveFor.Dispose();
        }

        // A Location set as the property grid sets it is one undo step: Undo puts it back, Redo again.
        [Fact]
        public void UndoAndRedoRevertAndReapplyALocationChange()
        {
            OpenDesigner("fdundo");
            var host = (IDesignerHost)Member(designer, "host");
            var label = (Control)host.Container.Components["lblcboPrintTotals"];
            // Setting the value through the property descriptor raises the component change events
            // the designer records for undo, as the grid does.
            TypeDescriptor.GetProperties(label)["Location"].SetValue(label, new Point(30, 40));
            Call(designer, "UndoAction");
            // (8,16) is the label's location in the stored form.
            Assert.Equal(new Point(8, 16), label.Location);
            Call(designer, "RedoAction");
            Assert.Equal(new Point(30, 40), label.Location);
            Assert.Empty(messages.Shown);
        }
    }
}
