using System;
using System.Text;
using System.Xml;

namespace SRS_Reporting_Services_Server.Scheduler.SchedulerClass
{
    public class clsScheduler
    {

        #region "Class Variable Mapping"

        //this is our main XMLs
        private XmlDocument xmlReportInfo;  //our GLOBAL list of reports to run
        private XmlDocument xmlStoredInfo;  //our XML to store all of our runs


        //this is our notation to the location of a class in the stored XML
        private XmlNode globalNode;
        private XmlNode globalErrors;
        private XmlNode runReportNode;
        private XmlNode runErrorsReportNode;

        private BELMEVELScheduler.ScheduledTasks scheduledTasks;

        #endregion


        #region "Constructor / Destructor"

        /// <summary>
        /// Constructor
        /// </summary>
        public clsScheduler()
        {
            try
            {
                // The stored log is built first because it creates globalErrors, which
                // WriteError(…, true) below needs; the report list is fetched only after that, so
                // a fetch failure can be logged as a global error.
                GetStoredInfo();
                GetReportInfo();
            }
            catch (Exception ex)
            {
                // Errors from either step land under the global Errors node instead of being
                // thrown, so a schedule whose list could not be fetched still produces a log that
                // can be saved.
                WriteError(ex.Message, true);
            }
        }

        #endregion


        #region "Public Processes"

        /// <summary>
        /// This saves our XML out to disk to store our schedule info
        /// </summary>
        public void SaveStoredInfo()
        {
            try
            {
                StringBuilder sbXml = new StringBuilder();
                sbXml.Append("<Report>");
                sbXml.Append("<FunctionInformation>");
                sbXml.Append("<FunctionMethod>Add</FunctionMethod>");
                sbXml.Append("<FunctionObject>COMSSC</FunctionObject>");
                sbXml.Append("</FunctionInformation>");
                sbXml.Append("<FunctionCredentials>");
                sbXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbXml.Append("<Password/>");
                sbXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbXml.Append("<CompanyPassword/>");
                sbXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbXml.Append("<LogLevel/>");
                sbXml.Append("<ServiceAccount/>");
                sbXml.Append("<ExtendedData>");
                sbXml.Append("<Logon><reporting>Y</reporting></Logon>");
                sbXml.Append("</ExtendedData>");
                sbXml.Append("</FunctionCredentials>");
                sbXml.Append("<FunctionRequest><Printer/><Schema/>");
                sbXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbXml.Append("<ReportName>Customer Query</ReportName>");
                sbXml.Append("<ReportExtractType/>");
                sbXml.Append("</FunctionRequest>");
                sbXml.Append("<FunctionData>");
                sbXml.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>ST</Function></Parameters></SetupComssc></FunctionParameterXmlIn>");
                // The whole log (the Reports element) travels inside CDATA in FunctionXMLIn, sent
                // with Function ST to the same Add/COMSSC object used for run records.
                sbXml.Append("<FunctionXMLIn><![CDATA[" + xmlStoredInfo.DocumentElement.InnerXml + "]]></FunctionXMLIn></FunctionData></Report>");
                string strXmlOut = clsHelper.callBOQuery(sbXml.ToString());
                sbXml = null;
            }
            catch (Exception ex)
            {
                // Unlike the constructor and RunSchedule, a save failure goes back to the caller
                // instead of being logged, because the log itself is what failed to be sent.
                throw ex;
            }
        }

        /// <summary>
        /// This processor takes our saved schedule information and runs everything required
        /// </summary>
        public void RunSchedule()
        {
            // An empty or missing list selects no nodes and the loop does nothing, so the schedule
            // completes with only its header in the log.
            XmlNodeList xmlReportList = xmlReportInfo.SelectNodes("//ReportScheduleInfo/Report");  //get our listing of reports to run
            try
            {
                foreach (XmlNode riCurrentReportNode in xmlReportList)
                {
                    // RunReport catches its own errors, so one failing report does not stop the
                    // reports after it.
                    RunReport(riCurrentReportNode);
                }
            }
            catch (Exception ex)
            {
                WriteError(ex.Message, false);
            }
        }

        #endregion


        #region "Private Processes"
        //this gets all of the information for the task scheduler to run

        /// <summary>
        /// This gets all of the information for the task scheduler to run
        /// </summary>
        private void GetReportInfo()
        {
            try
            {
                xmlReportInfo = new XmlDocument();  //create/reset our XML class to hold the information
                StringBuilder sbXml = new StringBuilder();
                sbXml.Append("<Report>");
                sbXml.Append("<FunctionInformation>");
                sbXml.Append("<FunctionMethod>Query</FunctionMethod>");
                sbXml.Append("<FunctionObject>COMQSC</FunctionObject>");
                sbXml.Append("</FunctionInformation>");
                sbXml.Append("<FunctionCredentials>");
                sbXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbXml.Append("<Password/>");
                sbXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbXml.Append("<CompanyPassword/>");
                sbXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbXml.Append("<LogLevel/>");
                sbXml.Append("<ServiceAccount/>");
                sbXml.Append("<ExtendedData>");
                sbXml.Append("<Logon><reporting>Y</reporting></Logon>");
                sbXml.Append("</ExtendedData>");
                sbXml.Append("</FunctionCredentials>");
                sbXml.Append("<FunctionRequest><Printer/><Schema/>");
                sbXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbXml.Append("<ReportName>Customer Query</ReportName>");
                sbXml.Append("<ReportExtractType/>");
                sbXml.Append("</FunctionRequest>");
                sbXml.Append("<FunctionData>");
                sbXml.Append("<FunctionParameterXmlIn><Query></Query></FunctionParameterXmlIn>");
                // The schedule's report list is requested as file type RI, using scheduleId as the
                // file name.
                sbXml.Append("<FunctionXMLIn><Query><Key><FileType>RI</FileType><FileName>" + clsHelper.scheduleId + "</FileName></Key></Query></FunctionXMLIn></FunctionData></Report>");
                xmlReportInfo.LoadXml(clsHelper.callBOQuery(sbXml.ToString()));
                sbXml = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// this gets all of the storedinformation for this task scheduler
        /// </summary>
        private void GetStoredInfo()
        {
            try
            {
                // Each instance starts a fresh log, so only runs made by this instance are sent by
                // SaveStoredInfo.
                xmlStoredInfo = new XmlDocument();  //create/reset our XML class to hold the information
                // The placeholder root "Temp" lets SaveStoredInfo send DocumentElement.InnerXml,
                // which is just the Reports element and its contents, without the wrapper.
                xmlStoredInfo.LoadXml("<Temp></Temp>");
                globalNode = xmlStoredInfo.CreateNode(XmlNodeType.Element, "Reports", null);
                xmlStoredInfo.DocumentElement.AppendChild(globalNode);

                globalErrors = xmlStoredInfo.CreateNode(XmlNodeType.Element, "Errors", null);
                globalNode.AppendChild(globalErrors);

                XmlAttribute xaScheduleId = xmlStoredInfo.CreateAttribute("Id");
                xaScheduleId.Value = clsHelper.scheduleId;
                globalNode.Attributes.Append(xaScheduleId);
                xaScheduleId = null;

                XmlAttribute xaScheduleRun = xmlStoredInfo.CreateAttribute("DateTime");
                // This is local time in the current culture's default format, so the text depends
                // on the machine's regional settings.
                xaScheduleRun.Value = System.DateTime.Now.ToString();
                globalNode.Attributes.Append(xaScheduleRun);
                xaScheduleRun = null;

                XmlAttribute xaScheduleSubject = xmlStoredInfo.CreateAttribute("Subject");
                // The task is opened by scheduleId, and its Comment becomes the schedule's Subject
                // in the log.
                scheduledTasks = new BELMEVELScheduler.ScheduledTasks();
                BELMEVELScheduler.Task task = scheduledTasks.OpenTask(clsHelper.scheduleId);
                xaScheduleSubject.Value = task.Comment;
                globalNode.Attributes.Append(xaScheduleSubject);
                xaScheduleSubject = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Write an error to our XML file
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <param name="isGlobal"></param>
        private void WriteError(string ErrorMessage, bool isGlobal)
        {
            try
            {
                // Non-global errors attach to whichever report node CreateNode made most recently,
                // so a single instance must run its reports one at a time and in order.
                XmlNode xmlErrorMessage = xmlStoredInfo.CreateNode(XmlNodeType.Element, "Error", null);
                xmlErrorMessage.InnerText = "<![CDATA[" + ErrorMessage + "]]>";
                if (isGlobal)
                {
                    globalErrors.AppendChild(xmlErrorMessage);
                }
                else
                {
                    runErrorsReportNode.AppendChild(xmlErrorMessage);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This provides us with the ability to run the report
        /// </summary>
        /// <param name="reportNode"></param>
        private void RunReport(XmlNode reportNode)
        {
            frmRunReport FrmReport = null;
            runErrorsReportNode = null;
            try
            {
                // Id, Description, Type and Options must all be present on the report node; if one
                // is missing, GetNamedItem returns null and the NullReferenceException is handled
                // by the catch below.
                string ReportId = reportNode.Attributes.GetNamedItem("Id").Value.Trim();
                string ReportDescription = reportNode.Attributes.GetNamedItem("Description").Value.Trim();
                string ReportType = reportNode.Attributes.GetNamedItem("Type").Value.Trim();
                string ReportOptions = reportNode.Attributes.GetNamedItem("Options").Value.Trim();

                // The log node is created before the access check so that a report the operator
                // may not run still gets its own entry carrying the refusal error.
                CreateNode(ReportId, ReportDescription);    //create our initial report node

                //do a check to make sure our program exists / we can run it
                if (CheckReportAccess(ReportId))
                {
                    FrmReport = new frmRunReport(ReportId, ReportDescription, ReportOptions);    //create our report
                    FrmReport.LoadForm();   //load our forms requirements
                    if (ReportOptions == "DO")  //have we got pre-prompts to deal with?
                    {
                        // This must run after LoadForm and before RunReport so the preset prompts
                        // are in place when the report is set up.
                        SetFormPreferences(reportNode, ref FrmReport);    //set our forms pre-prompts up
                    }
                    object objButton = FrmReport.runButton; //dummy object for due event requests
                    FrmReport.RunReport(ref objButton);     //set up our report requirements

                    //if we should save our report to an external source execute that, otherwise just close our report
                    if (ReportType == "S" || ReportType == "G") //we need to do the save / get a part ready
                    {
                        string strOutput = FrmReport.CCIXmlIn.ToString();
                        string strOutputFile = FrmReport.SaveXmlFileName;
                        clsHelper.callBOQueryFileNoCheck(strOutput, strOutputFile);

                        //lets update our information
                        string strReportPath = FrmReport.FullReportName;
                        string strReportGuid = FrmReport.GuidName;

                        //prevent anything further happening
                        FrmReport.doneSchedule = true;
                        FrmReport.Close();

                        // The ".sch" suffix is added here, not in UpdateReportRunNode, so a
                        // FullReportName of "C:\R\Sales" writes "C:\R\Sales.sch".
                        UpdateReportRunNode(strReportPath + ".sch", strReportGuid);   //append our report information
                    }
                    else    //we just let this report die, prevent repetitions
                    {
                        string strReportPath = FrmReport.FullReportName;
                        string strReportGuid = FrmReport.GuidName;
                        FrmReport.CloseForm(true);
                        UpdateReportRunNode(strReportPath + ".sch", strReportGuid);   //append our report information
                    }
                }
                else
                {
                    WriteError(clsHelper.getError("340003", ReportDescription), false);
                }

            }
            catch (Exception exError)
            {
                // Non-global errors go under runErrorsReportNode, which is the node CreateNode
                // made for the current report, so failures stay with the report that raised them.
                // Errors raised before that node exists go under the global Errors node.
                WriteError(exError.Message, runErrorsReportNode == null);
                if (FrmReport != null)
                {
                    FrmReport.Close();
                }
            }
        }

        /// <summary>
        /// This takes the pre-prompts for our reports and saves them into the preference node
        /// </summary>
        /// <param name="riCurrentReportNode"></param>
        /// <param name="FrmRunReport"></param>
        private void SetFormPreferences(XmlNode riCurrentReportNode, ref frmRunReport FrmRunReport)
        {
            try
            {
                //lets make sure our report options node exists
                if (riCurrentReportNode.SelectSingleNode("ReportOptions") == null)
                {
                    xmlReportInfo.CreateNode(XmlNodeType.Element, "ReportOptions", null);
                }
                else
                {
                    riCurrentReportNode.SelectSingleNode("ReportOptions");
                }


                //lets see if the our form node exists
                XmlNode xmlForms = null;
                // The operator's shared preference document is edited in place; every change made
                // here for this report, apart from a Forms node added when missing, is undone once
                // the form has read it.
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms") == null)
                {
                    xmlForms = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "Forms", null);
                    clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences").AppendChild(xmlForms);
                }
                else
                {
                    xmlForms = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms");
                }


                //lets see if our report node exists
                XmlNode xmlReport = null;
                bool reportPreference = false;
                // The preference entry is keyed by the report Id. reportPreference records whether
                // the operator already had an entry, which decides later whether to restore it or
                // remove it.
                if (xmlForms.SelectSingleNode("Report [@Id = '" + riCurrentReportNode.Attributes.GetNamedItem("Id").Value + "']") == null)
                {
                    xmlReport = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "Report", null);

                    XmlAttribute att = clsHelper.xmlPreference.CreateAttribute("Id");
                    att.Value = riCurrentReportNode.Attributes.GetNamedItem("Id").Value;
                    xmlReport.Attributes.Append(att);

                    xmlForms.AppendChild(xmlReport);
                    reportPreference = false;
                }
                else
                {
                    xmlReport = xmlForms.SelectSingleNode("Report [@Id = '" + riCurrentReportNode.Attributes.GetNamedItem("Id").Value + "']");
                    reportPreference = true;
                }

                //keep a copy of our original stuff
                XmlNode xmlReportCurrentPreference = null;
                // A deep clone is taken before the node is cleared, because clearing would
                // otherwise lose the operator's own preferences that must be put back.
                xmlReportCurrentPreference = xmlReport.CloneNode(true);

                //clear our report node
                xmlReport.InnerXml = "";

                //build our custom node
                if ((riCurrentReportNode.InnerXml != "") && (riCurrentReportNode.SelectSingleNode("ReportOptions") != null))
                {
                    // The schedule's ReportOptions children replace the operator's preferences for
                    // this report only while UpdateFormPreference runs.
                    xmlReport.InnerXml = riCurrentReportNode.SelectSingleNode("ReportOptions").InnerXml;
                }

                // The form reads the preferences at this point, so the temporary options must
                // already be in place and the restore must come after.
                FrmRunReport.UpdateFormPreference();

                //sort our report node out for our pre-load task
                XmlNode xmlReportWorker = xmlForms.SelectSingleNode("Report [@Id = '" + riCurrentReportNode.Attributes.GetNamedItem("Id").Value + "']");
                if (xmlReportWorker != null)
                {   //the node exists, change it in our main document!
                    // An existing entry gets its original children back from the clone; an entry
                    // that was created only for this run is removed, leaving the preference
                    // document as it was.
                    if (reportPreference)
                    {
                        xmlReportWorker.InnerXml = "";
                        xmlReportWorker.InnerXml = xmlReportCurrentPreference.InnerXml;
                    }
                    else
                    {
                        xmlForms.RemoveChild(xmlReportWorker);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This shows us the appended section we need to tell the webserver we are running a scheduler
        /// </summary>
        /// <param name="FullReportPath"></param>
        /// <param name="GuidName"></param>
        private void UpdateReportRunNode(string FullReportPath, string GuidName)
        {
            try
            {
                // The run node is tagged with the GUID so the log entry matches the ".sch" file
                // the server writes for this run.
                XmlAttribute uxmlScheduleName = xmlStoredInfo.CreateAttribute("Name");
                uxmlScheduleName.Value = GuidName;
                runReportNode.Attributes.Append(uxmlScheduleName);

                uxmlScheduleName = null;

                StringBuilder sbXml = new StringBuilder();
                sbXml.Append("<Report>");
                sbXml.Append("<FunctionInformation>");
                sbXml.Append("<FunctionMethod>Add</FunctionMethod>");
                sbXml.Append("<FunctionObject>COMSSC</FunctionObject>");
                sbXml.Append("</FunctionInformation>");
                sbXml.Append("<FunctionCredentials>");
                sbXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbXml.Append("<Password/>");
                sbXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbXml.Append("<CompanyPassword/>");
                sbXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbXml.Append("<LogLevel/>");
                sbXml.Append("<ServiceAccount/>");
                sbXml.Append("<ExtendedData>");
                sbXml.Append("<Logon><reporting>Y</reporting></Logon>");
                sbXml.Append("</ExtendedData>");
                sbXml.Append("</FunctionCredentials>");
                sbXml.Append("<FunctionRequest><Printer/><Schema/>");
                sbXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbXml.Append("<ReportName>Customer Query</ReportName>");
                sbXml.Append("<ReportExtractType/>");
                sbXml.Append("</FunctionRequest>");
                sbXml.Append("<FunctionData>");
                // Function SR together with the GUID Name asks the server for the schedule record
                // of this run; the response goes to FullReportPath rather than being returned.
                sbXml.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>SR</Function><Name>" + GuidName + "</Name></Parameters></SetupComssc></FunctionParameterXmlIn>");
                sbXml.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQueryFileOutNoCheck(sbXml.ToString(), FullReportPath);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Create our initial report node for managing information
        /// </summary>
        /// <param name="ReportId"></param>
        /// <param name="ReportDescription"></param>
        private void CreateNode(string ReportId, string ReportDescription)
        {
            try
            {
                //create our initial report node
                runReportNode = xmlStoredInfo.CreateNode(XmlNodeType.Element, "Report", null);
                globalNode.AppendChild(runReportNode);

                //create our report id item
                XmlAttribute xaReportId = xmlStoredInfo.CreateAttribute("Id");
                xaReportId.Value = ReportId;
                runReportNode.Attributes.Append(xaReportId);

                //create our report description item
                XmlAttribute xaReportDescription = xmlStoredInfo.CreateAttribute("Description");
                xaReportDescription.Value = ReportDescription;
                runReportNode.Attributes.Append(xaReportDescription);

                //create our machine name item
                XmlAttribute xaReportName = xmlStoredInfo.CreateAttribute("MachineName");
                xaReportName.Value = System.Environment.MachineName;
                runReportNode.Attributes.Append(xaReportName);

                //create a reporting errors node
                runErrorsReportNode = xmlStoredInfo.CreateNode(XmlNodeType.Element, "Errors", null);
                runReportNode.AppendChild(runErrorsReportNode);
            }
            catch (Exception ex)
            {
                // Failures here are logged rather than thrown, so RunReport continues on to the
                // access check.
                WriteError(ex.Message, false);
            }
        }

        /// <summary>
        /// Just run a check and make sure that our report is allowed to be seen and therefore executed
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        private bool CheckReportAccess(string NodeName)
        {
            try
            {
                // Access is allowed only when ProgramAllowed is exactly "Y"; any other value
                // denies the report.
                Boolean AllowProgram = true;
                //lets just do a quick security check
                StringBuilder sbXml = new StringBuilder();
                sbXml.Append("<Report>");
                sbXml.Append("<FunctionInformation>");
                sbXml.Append("<FunctionMethod>Query</FunctionMethod>");
                sbXml.Append("<FunctionObject>COMGET</FunctionObject>");
                sbXml.Append("</FunctionInformation>");
                sbXml.Append("<FunctionCredentials>");
                sbXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbXml.Append("<Password/>");
                sbXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbXml.Append("<CompanyPassword/>");
                sbXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbXml.Append("<LogLevel/>");
                sbXml.Append("<ServiceAccount/>");
                sbXml.Append("<ExtendedData>");
                sbXml.Append("<Logon><reporting>Y</reporting></Logon>");
                sbXml.Append("</ExtendedData>");
                sbXml.Append("</FunctionCredentials>");
                sbXml.Append("<FunctionRequest><Printer/><Schema/>");
                sbXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbXml.Append("<ReportName>Customer Query</ReportName>");
                sbXml.Append("<ReportExtractType/>");
                sbXml.Append("</FunctionRequest>");
                sbXml.Append("<FunctionData>");
                sbXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // The report Id is wrapped in CDATA, so characters such as & or < in the Id do not
                // break the request XML.
                sbXml.Append("<FunctionXMLIn><Query><Key><FileType>CS</FileType><FileName><![CDATA[" + NodeName + "]]></FileName></Key></Query></FunctionXMLIn></FunctionData></Report>");


                XmlDocument xmlQuery = new XmlDocument();
                xmlQuery.LoadXml(clsHelper.callBOQuery(sbXml.ToString()));

                // If the response has no ProgramAllowed node, reading InnerText throws; the catch
                // logs that error and treats the report as not allowed.
                XmlNode xmlProgramAllow = xmlQuery.SelectSingleNode("//Query/ProgramAllowed");
                if (xmlProgramAllow.InnerText != "Y")
                {
                    AllowProgram = false;
                }

                sbXml = null;
                return AllowProgram;
            }
            catch (Exception ex)
            {
                WriteError(ex.Message, false);
                // Any failure during the check is treated as a refusal, so a report never runs
                // unless access was confirmed.
                return false;
            }
        }

        #endregion

    }//end class
}//end namespace
