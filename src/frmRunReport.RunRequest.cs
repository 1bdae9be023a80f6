using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SYSPROSRSServer;
using BELMEVELCrystalGuiClient;
using BELMEVELCrystalGuiClient.Classes;
using BELMEVELReportingService.Classes;
using SRS_Reporting_Services_Server.SRSPerformance;

namespace SRS_Reporting_Services_Server
{
    public partial class frmRunReport : Form
    {
        /// <summary>
        /// The form in which the ERP host takes dates in a business-object XML.
        /// </summary>
        private const string HostDateFormat = "yyyy-MM-dd";

        #region Run Report

        /// <summary>
        /// Types "S" and "G": the run goes to the report service with the business-object XML of
        /// the form. CCIXmlIn holds the same XML as a call of the control's business object, whose
        /// reply the unattended scheduler saves to SaveXmlFileName; in that mode (a scheduler
        /// option is set) nothing is sent to the report service.
        /// </summary>
        private void BuildUpRunStandardReport(XmlNode ControlNode)
        {
            try
            {
                SetupRunSchedule(ControlNode);

                CCIXmlIn = new StringBuilder();
                clsHelper.BuildQueryXml(ref CCIXmlIn, "Query", ControlNode.Attributes.GetNamedItem("BO").Value);
                CCIXmlIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                CCIXmlIn.Append("<FunctionXMLIn>" + srsReportSchedule.BoXmlIn + "</FunctionXMLIn>");
                CCIXmlIn.Append("</FunctionData></Report>");
                SaveXmlFileName = Path.Combine(Path.GetTempPath(), GuidName + ".xml");

                if (clsHelper.printDebug) { clsDebug.WriteDebug("BuildUpRunStandardReport", srsReportSchedule.BoXmlIn); }

                if (string.IsNullOrEmpty(schedulerOptions))
                    SendRunSchedule();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Type "3": the report reads its own data; the run carries the form's options, the
        /// parameters and the outputs.
        /// </summary>
        private void BuildUpRunThirdPartyReport(XmlNode ControlNode)
        {
            try
            {
                SetupRunSchedule(ControlNode);
                SendRunSchedule();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Type "W": only with the workflow licence. The workflow data file (the query options of
        /// its tables with the form's filters) is built in a temporary folder and sent as the
        /// business-object XML.
        /// </summary>
        private void BuildUpRunWorkFlowReport(XmlNode ControlNode)
        {
            try
            {
                if (!clsHelper.IsSWSLicensed)
                {
                    MessageBox.Show(clsHelper.getTranslation("The report cannot be processed as workflow reports are not licensed", false) + ".", clsHelper.getTranslation("Workflow Report", false), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                SetupRunSchedule(ControlNode);
                string TempDir = Path.Combine(Path.GetTempPath(), GuidName);
                Directory.CreateDirectory(TempDir);
                clsHelper.UpdatePreferenceDeleteFile(TempDir);
                srsReportSchedule.BoXmlIn = File.ReadAllText(CreateWFXMLData(TempDir, ControlNode, srsReportSchedule.BoXmlIn));
                SendRunSchedule();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A new report request for this run (its id is the form's GuidName), filled by
        /// SetupStandardReportServerScheduleObject.
        /// </summary>
        private void SetupRunSchedule(XmlNode ControlNode)
        {
            try
            {
                srsReportSchedule = new SRSReportSchedule();
                srsReportSchedule.Compid = clsHelper.companyId;
                srsReportSchedule.OperatorCode = clsHelper.OperatorCodeToUse;
                srsReportSchedule.OperatorNetCode = clsHelper.operatorCode;
                srsReportSchedule.ScheduleId = GuidName;
                srsReportSchedule.ScheduleGuid = GuidName;
                srsReportSchedule.ScheduleOrder = 0;
                srsReportSchedule.ReportID = NodeName;
                srsReportSchedule.ReportDescription = NodeText;
                SetupStandardReportServerScheduleObject(ControlNode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Hands the request to the report service as a schedule that runs once, now. A reply
        /// containing "ERROR" is thrown, so the Process button reports it; after a request has
        /// been taken the report queue is shown when the program ends.
        /// </summary>
        private void SendRunSchedule()
        {
            try
            {
                client = new SYSPROSRSServer_Class();
                string sSrvRet = client.InitializeService(clsSRSPerformance.SRSServiceAddress, "");
                if (!sSrvRet.Contains("ERROR"))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<Task>");
                    sb.Append("<ScheduleType>0</ScheduleType>");
                    sb.Append("<TaskName>" + GuidName + "</TaskName>");
                    sb.Append("<Comment>" + System.Security.SecurityElement.Escape(NodeText) + "</Comment>");
                    sb.Append("<Creator>" + System.Security.SecurityElement.Escape(clsHelper.operatorNetCode + " - " + clsHelper.operatorName + " - " + clsHelper.companyName) + "</Creator>");
                    sb.Append("<Triggers><StartTime>" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + "</StartTime></Triggers>");
                    sb.Append("</Task>");

                    SRSScheduleObject srsScheduleObject = new SRSScheduleObject();
                    srsScheduleObject.XMLIn = sb.ToString();
                    srsScheduleObject.SRSReportScheduleList = new List<SRSReportSchedule>();
                    srsScheduleObject.SRSReportScheduleList.Add(srsReportSchedule);
                    sSrvRet = client.AddScheduleReport(clsHelper.OperatorCodeToUse, clsHelper.companyId, srsScheduleObject);
                }
                if (sSrvRet.Contains("ERROR"))
                    throw new Exception(sSrvRet.Substring(7));
                clsHelper.ShowPrintQueue = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Build Xml

        /// <summary>
        /// The business-object XML of the form: Query/Option (the options), Query/Filter (a
        /// FilterType/FilterValue element per filter) and Query/Key, from the group boxes of every
        /// tab (BuildXmlGroupItems) and the items that sit on a tab itself; a G/L report also
        /// names its report code.
        /// </summary>
        private string BuildXmlFromForm(XmlNode controlNode)
        {
            try
            {
                XmlOptions = new StringBuilder();
                OptionCount = 0;
                StringBuilder XmlFilters = new StringBuilder();
                int FilterCount = 0;
                StringBuilder XmlKey = new StringBuilder();
                int KeyCount = 0;

                foreach (TabPage tabPage in tabControl.TabPages)
                {
                    foreach (Control aControl in tabPage.Controls)
                    {
                        string controlName = aControl.Name.Length > 3 ? aControl.Name.Substring(3) : aControl.Name;
                        switch (aControl.GetType().Name)
                        {
                            case "GroupBox":
                                if (aControl.Name != "grpStandardReportOptions" && aControl.Tag != null)
                                    BuildXmlGroupItems(ref XmlOptions, ref OptionCount, ref XmlFilters, ref FilterCount, aControl, ref XmlKey, ref KeyCount);
                                break;
                            case "CheckBox":
                                XmlOptions.Append("<" + controlName + ">" + (((CheckBox)aControl).Checked ? "Y" : "N") + "</" + controlName + ">");
                                OptionCount++;
                                break;
                            case "ComboBox":
                                XmlOptions.Append("<" + controlName + ">" + GetSelectedItem(GetComboItem(aControl.Name), ((ComboBox)aControl).SelectedIndex) + "</" + controlName + ">");
                                OptionCount++;
                                break;
                            case "TextBox":
                                // As in a standard group: "txtS<name>1" is an option, a name with
                                // "0key0" a key.
                                controlName = aControl.Name.Substring(4);
                                if (controlName.Contains("0key0"))
                                {
                                    controlName = controlName.Substring(0, controlName.Length - (controlName.Contains("shsctl") ? 12 : 6));
                                    XmlKey.Append("<" + controlName + "><![CDATA[" + GetDateValue(controlName, aControl) + "]]></" + controlName + ">");
                                    KeyCount++;
                                }
                                else
                                {
                                    controlName = controlName.Substring(0, controlName.Length - 1);
                                    XmlOptions.Append("<" + controlName + "><![CDATA[" + GetDateValue(controlName, aControl) + "]]></" + controlName + ">");
                                    OptionCount++;
                                }
                                break;
                        }
                    }
                }

                StringBuilder XmlIn = new StringBuilder();
                XmlIn.Append("<Query>");
                if (ReportType == "G" && controlNode.Attributes.GetNamedItem("Code") != null)
                    XmlIn.Append("<ReportCode>" + controlNode.Attributes.GetNamedItem("Code").Value + "</ReportCode>");
                XmlIn.Append("<Option>" + XmlOptions.ToString() + "</Option>");
                XmlIn.Append("<Filter>" + XmlFilters.ToString() + "</Filter>");
                if (KeyCount > 0)
                    XmlIn.Append("<Key>" + XmlKey.ToString() + "</Key>");
                XmlIn.Append("</Query>");

                if (clsHelper.printDebug) { clsDebug.WriteDebug("BuildXmlFromForm options/filters/keys: ", OptionCount + "/" + FilterCount + "/" + KeyCount); }
                return XmlIn.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A date prompt (its name holds "date") in the company's short date format becomes the
        /// ERP host's form; a date already in that form is kept. Any other prompt, and an empty
        /// one, gives its text as it is.
        /// </summary>
        private string GetDateValue(string controlName, Control control)
        {
            try
            {
                string dateText = control.Text.Trim();
                if (!controlName.ToLower().Contains("date") || dateText == "")
                    return control.Text;
                DateTime dateValue;
                if (!DateTime.TryParseExact(dateText, new string[] { clsHelper.shortDateFormat, HostDateFormat }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue))
                    throw new Exception(clsHelper.getTranslation("The date " + dateText + " needs to be in the following format " + clsHelper.shortDateFormat + ".", false));
                return dateValue.ToString(HostDateFormat, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The QueryOptions of a workflow data file: a FilterType and a FilterValue element per
        /// column of the given tables (each column once, as clsHelper.GetXsdFromTableNames lists
        /// them), for UpdateXMLOutFromXMLIn to fill.
        /// </summary>
        private string GetXmlFromTableNames(List<string> TableNames, string ConnectionString)
        {
            try
            {
                XmlDocument xsd = new XmlDocument();
                xsd.LoadXml(clsHelper.GetXsdFromTableNames(TableNames, ConnectionString));
                StringBuilder sb = new StringBuilder();
                sb.Append("<QueryOptions>");
                foreach (XmlNode element in xsd.DocumentElement.ChildNodes)
                {
                    string column = element.Attributes.GetNamedItem("name").Value;
                    sb.Append("<" + column + "FilterType></" + column + "FilterType>");
                    sb.Append("<" + column + "FilterValue></" + column + "FilterValue>");
                }
                sb.Append("</QueryOptions>");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The values entered on the Crystal parameters tab that CheckReportStatus builds; null
        /// when the report has no parameters.
        /// </summary>
        private ClientParameterValueList RetrieveCrystalFormParameters()
        {
            try
            {
                if (tabControl == null || tabControl.TabPages["tabPageCrystalParameters"] == null)
                    return null;
                return GuiGeneratorHelper.RetrieveParameterValues(tabControl.TabPages["tabPageCrystalParameters"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
