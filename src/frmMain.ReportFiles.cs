/*
 * Fetches report-related files and settings from the business-object service for the main form,
 * checks report control files and access, and builds the archive tree. Requests are plain XML
 * strings: BuildQueryXml writes the shared envelope up to an open FunctionData element, and
 * callers append their own parameters and closing tags before calling clsHelper.callBOQuery or
 * callBOQueryFileNoCheck. Results mostly come back through form fields such as FullSchemaName,
 * FullXmlName, FullReportName, SaveTemplateName, NodeName, ReportType and ReportCode, so the
 * setting methods must run before anything reads those fields. For the archive view,
 * GetOperatorList first fills the operator collection and sets the security filter, and
 * BuildArchiveTreeView then builds a company, year, month and operator hierarchy limited by that
 * filter. Every catch block rethrows to the caller.
 */
#region "Using Directives"
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SrsSecurity;
using SRS_Reporting_Services_Server;
using SRS_Reporting_Services_Server.OpenOtherMenu;
using SRS_Reporting_Services_Server.Scheduling;
using SRS_Reporting_Services_Server.BELMEVELReportControl;
using BELMEVELCrystalGuiClient;
using BELMEVELInstanceLibrary;
using BELMEVELMapi;
using SYSPROSRSServer;

#endregion

namespace SRS_Reporting_Services_Server {
    #region Partial Class: frmMain

    public partial class frmMain {
        #region Methods

        /// <summary>
        /// Get the XSD
        /// </summary>
        /// <param name="TempPath">Temp path to where the XSD must be saved</param>
        /// <param name="SchemaName">Schema Name</param>
        private void GetXSD(string TempPath, string SchemaName) {
            StringBuilder sbParamXml = null;

            try {
                #region

                //Remove the .XSD from the Schema name if needed
                if (SchemaName.ToLower().EndsWith(".xsd")) {
                    // The suffix test ignores case, but the name is simply cut by four characters,
                    // so "Orders.XSD" and "Orders.xsd" both become "Orders". The saved file always
                    // gets the upper-case ".XSD" extension.
                    SchemaName = SchemaName.Substring(0, SchemaName.Length - 4);
                }

                sbParamXml = new StringBuilder();

                // This writes the envelope for method Query on COMGET. The appends below supply
                // the request body and the closing FunctionData and Report tags that BuildQueryXml
                // leaves open.
                BuildQueryXml(ref sbParamXml, "Query", "COMGET");

                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // FileType SC is the key this method uses to fetch the schema. The name is wrapped
                // in CDATA so characters such as & or < in it do not break the request XML.
                sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>SC</FileType>");
                sbParamXml.Append("<filename><![CDATA[" + SchemaName + "]]></filename></Key>");
                sbParamXml.Append("</Query></FunctionXMLIn></FunctionData></Report>");

                // The service writes the returned file straight to the target path. For example,
                // TempPath C:\Temp\abc and SchemaName Orders give C:\Temp\abc\Orders.XSD, because
                // TempPath is joined with a single backslash.
                clsHelper.callBOQueryFileNoCheck(sbParamXml.ToString(), TempPath + "\\" + SchemaName + ".XSD");
                // FullSchemaName is set only after the download call returns. If that call throws,
                // the field keeps whatever path an earlier call left there.
                FullSchemaName = TempPath + "\\" + SchemaName + ".XSD";

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                sbParamXml = null;
            }
        }

        /// <summary>
        /// Get the XML
        /// </summary>
        /// <param name="TempPath">Temp Path where the XML must be saved</param>
        /// <param name="XmlName">Xml File Name</param>
        private void GetXML(string TempPath, string XmlName) {
            StringBuilder sbParamXml = null;

            try {
                #region

                //Remove the .xml from the Xml name if needed
                if (XmlName.ToLower().EndsWith(".xml")) {
                    // This uses the same suffix rule as GetXSD: the ".xml" check ignores case, so
                    // "Data.XML" becomes "Data". The file is then saved with a lower-case ".xml"
                    // extension.
                    XmlName = XmlName.Substring(0, XmlName.Length - 4);
                }

                sbParamXml = new StringBuilder();

                BuildQueryXml(ref sbParamXml, "Query", "COMGET");

                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // FileType XM is the key this method uses to fetch the XML file. Apart from that
                // key and the extension, the request matches the one in GetXSD.
                sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>XM</FileType>");
                sbParamXml.Append("<filename><![CDATA[" + XmlName + "]]></filename></Key>");
                sbParamXml.Append("</Query></FunctionXMLIn></FunctionData></Report>");

                clsHelper.callBOQueryFileNoCheck(sbParamXml.ToString(), TempPath + "\\" + XmlName + ".xml");
                // As with FullSchemaName, this field is set only after the download, so a failed
                // call leaves the earlier value in place.
                FullXmlName = TempPath + "\\" + XmlName + ".xml";

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                sbParamXml = null;
            }
        }

        /// <summary>
        /// Show Report template in CRD
        /// </summary>
        /// <param name="TemplateName">TemplateName to show</param>
        private void ShowReportDesign(string TemplateName) {
            try {
                // The designer works from the fields FullReportName and SaveTemplateName, so
                // GetTemplate and GenerateSaveTemplateName must have set them first. If the file
                // does not exist on disk, the call does nothing and reports nothing.
                if (File.Exists(FullReportName)) {
                    clsHelper.launchCrystalReportDesigner(FullReportName, SaveTemplateName);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Generate the SaveTemplateName from the TemplateName
        /// Create a global as the function must pass back two values at once - TemplateName and SaveTemplateName
        /// </summary>
        /// <param name="TemplateName">Report Name</param>
        private void GenerateSaveTemplateName(string TemplateName) {
            // The suffix test uses Contains, so it matches anywhere in the name. "Orders" becomes
            // "Orders_system", while "Orders_comp" or "Orders_system" is kept as is, and so is any
            // name containing "_oper" anywhere, such as "Stock_operations". A null name throws
            // NullReferenceException.
            try {
                /* Always cater for defaults*/
                if (TemplateName.Contains("_system") || TemplateName.Contains("_comp") || TemplateName.Contains("_group") || TemplateName.Contains("_oper"))
                    SaveTemplateName = TemplateName;

                else
                    SaveTemplateName = TemplateName + "_system";

                // ToUseTemplateName always receives the name unchanged, so the two fields differ
                // only when the "_system" suffix was added above.
                ToUseTemplateName = TemplateName;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Build Xml Query 
        /// </summary>
        /// <param name="CCIXmlIn">StringBuilder</param>
        /// <param name="sMethod">Function Method</param>
        /// <param name="sObject">Object name</param>
        private void BuildQueryXml(ref StringBuilder CCIXmlIn, string sMethod, string sObject) {
            try {
                // This writes only the opening part of a request: the Report, FunctionInformation,
                // credentials and FunctionRequest blocks, ending with an open FunctionData
                // element. Callers must append FunctionParameterXmlIn, FunctionXMLIn and
                // "</FunctionData></Report>", or the result is not well-formed XML.
                CCIXmlIn.Append("<Report>");
                CCIXmlIn.Append("<FunctionInformation>");
                // sMethod and sObject are inserted without escaping or CDATA, so they must be
                // plain element text such as Query and COMGET.
                CCIXmlIn.Append("<FunctionMethod>" + sMethod + "</FunctionMethod>");
                CCIXmlIn.Append("<FunctionObject>" + sObject + "</FunctionObject>");
                CCIXmlIn.Append("</FunctionInformation>");
                CCIXmlIn.Append("<FunctionCredentials>");
                // The operator code and company ID are wrapped in CDATA, so characters such as &
                // in them are carried as text rather than parsed as markup.
                CCIXmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                CCIXmlIn.Append("<Password/>");
                CCIXmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                CCIXmlIn.Append("<CompanyPassword/>");
                CCIXmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>"); //Add Language Code = 25/07/2007
                CCIXmlIn.Append("<LogLevel/>");
                CCIXmlIn.Append("<ServiceAccount/>");
                CCIXmlIn.Append("<ExtendedData>");
                CCIXmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                CCIXmlIn.Append("</ExtendedData>");
                CCIXmlIn.Append("</FunctionCredentials>");
                CCIXmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                CCIXmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                CCIXmlIn.Append("<ReportName>Customer Query</ReportName>");
                CCIXmlIn.Append("<ReportExtractType/>");
                CCIXmlIn.Append("</FunctionRequest>");
                CCIXmlIn.Append("<FunctionData>");
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Get the report Template for editing
        /// </summary>
        /// <param name="TempPath">Temp Path</param>
        /// <param name="TemplateName">Template name</param>
        private void GetTemplate(string TempPath, string TemplateName) {
            string FileNameToSaveAs;
            try {
                // The actual file name comes from the server's TE lookup, not from TemplateName
                // directly. Only the path is composed here; this method downloads nothing to it.
                FileNameToSaveAs = GetFileNameToSaveAs(TemplateName);
                // FullReportName is read later by ShowReportDesign and when RunReport creates
                // frmRunReport, so this must run before either of them.
                FullReportName = TempPath + "\\" + FileNameToSaveAs;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Get the correct FileName to use when saving
        /// </summary>
        /// <param name="TemplateName">Report Template</param>
        /// <returns>Returns the filename to use when saving</returns>
        private string GetFileNameToSaveAs(string TemplateName) {
            StringBuilder sbParamXml = null;
            XmlDocument doc = null;

            try {
                sbParamXml = new StringBuilder();

                BuildQueryXml(ref sbParamXml, "Query", "COMGET");

                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // FileType TE with the template name as key asks for the entry whose
                // FileExists/FileName value is read below.
                sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>TE</FileType>");
                sbParamXml.Append("<filename><![CDATA[" + TemplateName + "]]></filename></Key>");
                sbParamXml.Append("</Query></FunctionXMLIn></FunctionData></Report>");

                doc = new XmlDocument();
                // callBOQuery returns the reply as a string, which must parse as XML. A malformed
                // reply makes LoadXml throw XmlException.
                doc.LoadXml(clsHelper.callBOQuery(sbParamXml.ToString()));

                // If the reply has no FileExists/FileName node, SelectSingleNode returns null and
                // reading InnerText throws NullReferenceException, which the catch rethrows.
                // Surrounding whitespace is trimmed so the name can be joined safely into a path.
                string FileName = doc.SelectSingleNode("//FileExists/FileName").InnerText.Trim();
                return FileName;
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                sbParamXml = null;
                doc = null;
            }
        }

        /// <summary>
        /// Delete the control file
        /// </summary>
        private void DeleteControlFile() {
            string NewFileName;

            try {
                // The name comes from the NodeName field, which must already be set, for example
                // by GetControlNode. NodeName "Orders" gives "ctl_Orders_system", whereas
                // GetControlNode and CheckControlFile query "ctl_Orders" without the suffix.
                NewFileName = "ctl_" + NodeName + "_system";


                StringBuilder sbParamXml = new StringBuilder();

                // The envelope is written out in full here rather than through BuildQueryXml
                // because the method is Delete on COMSET. Otherwise it matches the shared envelope
                // field for field.
                sbParamXml.Append("<Report>");
                sbParamXml.Append("<FunctionInformation>");
                sbParamXml.Append("<FunctionMethod>Delete</FunctionMethod>");
                sbParamXml.Append("<FunctionObject>COMSET</FunctionObject>");
                sbParamXml.Append("</FunctionInformation>");
                sbParamXml.Append("<FunctionCredentials>");
                sbParamXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbParamXml.Append("<Password/>");
                sbParamXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbParamXml.Append("<CompanyPassword/>");
                sbParamXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>"); //Add Language Code = 25/07/2007
                sbParamXml.Append("<LogLevel/>");
                sbParamXml.Append("<ServiceAccount/>");
                sbParamXml.Append("<ExtendedData>");
                sbParamXml.Append("<Logon><reporting>Y</reporting></Logon>");
                sbParamXml.Append("</ExtendedData>");
                sbParamXml.Append("</FunctionCredentials>");
                sbParamXml.Append("<FunctionRequest><Printer/><Schema/>");
                sbParamXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbParamXml.Append("<ReportName>Customer Query</ReportName>");
                sbParamXml.Append("<ReportExtractType/>");
                sbParamXml.Append("</FunctionRequest>");
                sbParamXml.Append("<FunctionData>");

                // The delete parameters travel in a SetupComset block with file type RC, which is
                // why FunctionXMLIn below is sent empty.
                sbParamXml.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RC</filetype>");
                sbParamXml.Append("<filename><![CDATA[" + NewFileName + "]]></filename>");
                sbParamXml.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");

                sbParamXml.Append("<FunctionXMLIn>");
                sbParamXml.Append("</FunctionXMLIn></FunctionData></Report>");

                // The reply string is discarded, so only an exception thrown by callBOQuery
                // reaches the caller.
                clsHelper.callBOQuery(sbParamXml.ToString());
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Build and set up the TempDirectory
        /// </summary>
        private void BuildTempDirectory() {
            try {
                // The directory is created once per form instance. Later calls find TempDir
                // already set and return at once, so every file fetched afterwards lands in the
                // same folder.
                if (TempDir == "" || TempDir == null) {
                    //Get the current system temp directory
                    TempDir = Path.GetTempPath() + Guid.NewGuid().ToString();
                    Directory.CreateDirectory(TempDir);

                    //Let us use the local Preference file..
                    UpdatePreferenceFileDeleteFile(TempDir);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Update the preference file with files to be deleted after completion
        /// </summary>
        /// <param name="TempDir">Files to be deleted after completion</param>
        private void UpdatePreferenceFileDeleteFile(string TempDir) {
            try {
                #region
                XmlNode DeletedDirectory;

                //Check if the Preference file already has a DeletedDirectories element
                if (clsHelper.xmlPreference.DocumentElement.SelectSingleNode("DeleteDirectories") == null) {
                    DeletedDirectory = clsHelper.xmlPreference.CreateElement("DeleteDirectories");
                    clsHelper.xmlPreference.DocumentElement.AppendChild(DeletedDirectory);
                }

                XmlNode DeleteDirectories = clsHelper.xmlPreference.DocumentElement.SelectSingleNode("DeleteDirectories");

                // Each call adds a new Directory child, even if the same path is already listed,
                // so repeated calls with one path produce duplicate entries.
                XmlNode element = clsHelper.xmlPreference.CreateElement("Directory");
                // Assigned as InnerText, so the path text is stored as plain text.
                element.InnerText = TempDir;
                DeleteDirectories.AppendChild(element);

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Get the control file <c>XmlNode</c>
        /// </summary>
        /// <returns>Returns the control file <c>XmlNode</c></returns>
        private XmlNode GetControlNode() {
            StringBuilder sbParamXml = null;
            XmlDocument xCQDocIn = null;
            XmlNode xmlnControl = null;
            try {
                #region
                // NodeName is taken from whichever of the list view or tree view has focus. If
                // neither has focus, the field keeps its previous value and that report's control
                // file is queried.
                if (lvMenu.Focused) {
                    // A "tem_" prefix is removed before GetRootReportName is applied, so
                    // "tem_Orders" is passed on as "Orders".
                    if (lvMenu.FocusedItem.Name.StartsWith("tem_")) {
                        NodeName = clsHelper.GetRootReportName(lvMenu.FocusedItem.Name.Substring(4)); //Remove 'tem_'
                    }
                    else {
                        NodeName = clsHelper.GetRootReportName(lvMenu.FocusedItem.Name);
                    }
                }

                // The tree view is checked after the list view, so its selection would win if both
                // reported focus.
                if (trvMenu.Focused) {
                    if (trvMenu.SelectedNode.Name.StartsWith("tem_")) {
                        NodeName = clsHelper.GetRootReportName(trvMenu.SelectedNode.Name.Substring(4)); //Remove 'tem_'
                    }
                    else {
                        NodeName = clsHelper.GetRootReportName(trvMenu.SelectedNode.Name);
                    }
                }

                sbParamXml = new StringBuilder();

                BuildQueryXml(ref sbParamXml, "Query", "COMGET");

                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // The control file is keyed as "ctl_" + NodeName with file type RC, the same key
                // that CheckControlFile queries.
                sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>RC</FileType>");
                sbParamXml.Append("<FileName><![CDATA[ctl_" + NodeName + "]]></FileName></Key>");
                sbParamXml.Append("</Query></FunctionXMLIn></FunctionData></Report>");

                xCQDocIn = new XmlDocument();
                xCQDocIn.LoadXml(clsHelper.callBOQuery(sbParamXml.ToString()));
                // If the reply has no ReportControl/Control node, xmlnControl stays null and the
                // caller receives null.
                if (xCQDocIn.SelectSingleNode("//ReportControl/Control") != null)
                    xmlnControl = xCQDocIn.SelectSingleNode("//ReportControl/Control");
                return xmlnControl;

                #endregion
            }
            catch (Exception ex) {

                throw ex;
            }
            finally {
                // The return value was fixed before this finally block ran, so clearing
                // xmlnControl here does not change what the caller receives.
                sbParamXml = null;
                xCQDocIn = null;
                xmlnControl = null;
            }
        }

        /// <summary>
        /// Check whether the Control Dependants exists
        /// </summary>
        /// <param name="NodeName">Node Name</param>
        /// <returns><c>True</c> if the necessary Control file dependencies exist, else <c>false</c></returns>
        public bool CheckControlDependents(string NodeName) {
            try {
                #region

                bool Result = false;

                // When the check fails, ShowControlFile(true) is opened before false is returned.
                // A caller seeing false should not go on to run the report.
                if (CheckControlFile(NodeName)) {
                    Result = true;
                }
                else {
                    this.ShowControlFile(true);
                }

                // Setting the parameter to null affects only this local copy; the caller's string
                // is unchanged.
                NodeName = null;
                return Result;

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Check if form is already being shown and bring the form to the front
        /// </summary>
        /// <param name="NodeName">Node Name</param>
        /// <returns><c>False</c> if form already shown, else <c>true</c> </returns>
        private bool CheckIfFormShown(string NodeName) {
            try {
                #region

                // Child forms are matched by their Name against NodeName, so this lookup finds a
                // report window only if that window was named after its node.
                foreach (Form mdiChild in ContainerForm.MdiChildren) {
                    if (mdiChild.Name == NodeName) {
                        mdiChild.Activate();
                        mdiChild.BringToFront();
                        // The method returns false as soon as the first matching child is
                        // activated and brought forward, which tells the caller not to open
                        // another copy.
                        return false;
                    }
                }
                return true;

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Check the Control File to ensure it's completed
        /// </summary>
        /// <param name="NodeName">Node Name</param>
        /// <returns><c>True</c> if the Control file data is correct, else <c>false</c> </returns>
        private bool CheckControlFile(string NodeName) {
            try {
                #region

                bool Result = false;

                // This is the same COMGET Query envelope that BuildQueryXml produces, written
                // inline, asking for RC file "ctl_" + NodeName.
                StringBuilder sbParamXml = new StringBuilder();
                sbParamXml.Append("<Report>");
                sbParamXml.Append("<FunctionInformation>");
                sbParamXml.Append("<FunctionMethod>Query</FunctionMethod>");
                sbParamXml.Append("<FunctionObject>COMGET</FunctionObject>");
                sbParamXml.Append("</FunctionInformation>");
                sbParamXml.Append("<FunctionCredentials>");
                sbParamXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbParamXml.Append("<Password/>");
                sbParamXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbParamXml.Append("<CompanyPassword/>");
                sbParamXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>"); //Add Language Code = 25/07/2007
                sbParamXml.Append("<LogLevel/>");
                sbParamXml.Append("<ServiceAccount/>");
                sbParamXml.Append("<ExtendedData>");
                sbParamXml.Append("<Logon><reporting>Y</reporting></Logon>");
                sbParamXml.Append("</ExtendedData>");
                sbParamXml.Append("</FunctionCredentials>");
                sbParamXml.Append("<FunctionRequest><Printer/><Schema/>");
                sbParamXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbParamXml.Append("<ReportName>Customer Query</ReportName>");
                sbParamXml.Append("<ReportExtractType/>");
                sbParamXml.Append("</FunctionRequest>");
                sbParamXml.Append("<FunctionData>");
                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>RC</FileType><FileName><![CDATA[ctl_" + NodeName + "]]></FileName></Key></Query>");
                sbParamXml.Append("</FunctionXMLIn></FunctionData></Report>");

                string strOut = clsHelper.callBOQuery(sbParamXml.ToString());

                XmlDocument docReportControl = new XmlDocument();
                // The reply must be well-formed XML, or LoadXml throws XmlException.
                docReportControl.LoadXml(strOut);

                XmlNode xmlnControl = null;

                string BusinessObject = null;
                string SchemaIn = null;
                string SchemaOut = null;
                string Template = null;
                string XmlFile = null;
                string Definition = null;
                // ReportCode is a field and is cleared before each check, but ReportType is not.
                // If the Control node has no Type attribute, or there is no Control node, the
                // ReportType left by an earlier call stays in the field.
                ReportCode = null;

                // Each attribute is read only when present. A missing attribute leaves its value
                // null, which the checks below treat the same as an empty string.
                if (docReportControl.SelectSingleNode("//ReportControl/Control") != null) {
                    xmlnControl = docReportControl.SelectSingleNode("//ReportControl/Control");
                    if (xmlnControl.Attributes.GetNamedItem("BO") != null)
                        BusinessObject = xmlnControl.Attributes.GetNamedItem("BO").Value;
                    if (xmlnControl.Attributes.GetNamedItem("SchemaIn") != null)
                        SchemaIn = xmlnControl.Attributes.GetNamedItem("SchemaIn").Value;
                    if (xmlnControl.Attributes.GetNamedItem("SchemaOut") != null)
                        SchemaOut = xmlnControl.Attributes.GetNamedItem("SchemaOut").Value;
                    if (xmlnControl.Attributes.GetNamedItem("Template") != null)
                        Template = xmlnControl.Attributes.GetNamedItem("Template").Value;
                    if (xmlnControl.Attributes.GetNamedItem("XmlFile") != null)
                        XmlFile = xmlnControl.Attributes.GetNamedItem("XmlFile").Value;
                    if (xmlnControl.Attributes.GetNamedItem("Definition") != null)
                        Definition = xmlnControl.Attributes.GetNamedItem("Definition").Value;
                    if (xmlnControl.Attributes.GetNamedItem("Type") != null)
                        ReportType = xmlnControl.Attributes.GetNamedItem("Type").Value;
                    if (xmlnControl.Attributes.GetNamedItem("Code") != null)
                        ReportCode = xmlnControl.Attributes.GetNamedItem("Code").Value;

                    if (ReportType == null) {
                        Result = false;
                    }
                    else if (ReportType != "S" && ReportType != "3" && ReportType != "G" && ReportType != "W") {
                        Result = false;
                    }
                    else {
                        // Type G starts as valid, and any missing required value turns it false.
                        // Code, Template, BO, SchemaIn, SchemaOut and XmlFile must all be
                        // non-empty. For example, all six present with a BO other than GENQRR
                        // gives true; the same control with Code empty gives false.
                        if (ReportType == "G") {
                            Result = true;
                            if (ReportCode == null || ReportCode == "") {
                                Result = false;
                            }
                            if (Template == null || Template == "") {
                                Result = false;
                            }
                            if (BusinessObject == null || BusinessObject == "") {
                                Result = false;
                            }
                            if (SchemaIn == null || SchemaIn == "") {
                                Result = false;
                            }
                            if (SchemaOut == null || SchemaOut == "") {
                                Result = false;
                            }
                            if (XmlFile == null || XmlFile == "") {
                                Result = false;
                            }

                            // If BO is missing, the Definition check is skipped and the result
                            // stays false.
                            if (BusinessObject != null && BusinessObject.ToUpper() == "GENQRR") {
                                if (Definition == null || Definition == "") {
                                    Result = false;
                                }
                            }
                        }

                        // Types 3 and W need only a Template; BO, the schemas and XmlFile are not
                        // checked. A control with Type "W" and a Template but nothing else
                        // therefore passes.
                        if (ReportType == "3" || ReportType == "W") {
                            if (Template == null || Template == "") {
                                Result = false;
                            }
                            else {
                                Result = true;
                            }
                        }

                        // Type S requires the same values as type G except Code.
                        if (ReportType == "S") {
                            Result = true;
                            if (Template == null || Template == "") {
                                Result = false;
                            }
                            if (BusinessObject == null || BusinessObject == "") {
                                Result = false;
                            }
                            if (SchemaIn == null || SchemaIn == "") {
                                Result = false;
                            }
                            if (SchemaOut == null || SchemaOut == "") {
                                Result = false;
                            }
                            if (XmlFile == null || XmlFile == "") {
                                Result = false;
                            }

                            // As with type G, a missing BO skips the Definition check.
                            if (BusinessObject != null && BusinessObject.ToUpper() == "COMGRW") {
                                if (Definition == null || Definition == "") {
                                    Result = false;
                                }
                            }
                        }
                    }
                }
                else {
                    Result = false;
                }

                // Clearing the locals and the NodeName parameter has no effect outside this
                // method. ReportType and ReportCode stay set in their fields for the caller.
                strOut = null;
                NodeName = null;
                docReportControl = null;
                xmlnControl = null;
                BusinessObject = null;
                SchemaIn = null;
                SchemaOut = null;
                Template = null;
                XmlFile = null;
                Definition = null;

                return Result;

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Run the report - called from the Image and Menu Click events
        /// </summary>
        /// <param name="NodeName">Node Name</param>
        /// <param name="NodeText">Node Text</param>
        private void RunReport(string NodeName, string NodeText) {
            try {
                #region

                // No report is run while IsOtherMenu is set.
                if (this.IsOtherMenu)
                    return;

                sbMain.Focus();
                // If no Report element in xmlMenu has this Id, Report is null and reading its Type
                // attribute throws NullReferenceException. The same happens when the element has
                // no Type attribute.
                XmlNode Report = xmlMenu.SelectSingleNode("//Report [@Id = '" + NodeName + "']");
                string ReportType = Report.Attributes.GetNamedItem("Type").Value;

                // Only types S and W go through CheckReportAccess. Types 3 and G open without that
                // check, and any other type does nothing at all.
                if (ReportType == "S" || ReportType == "W") {
                    if (CheckReportAccess(NodeName)) {
                        // FullReportName is copied into frmRunReport when the form is constructed,
                        // so LoadReportForDesignForm must run before that.
                        LoadReportForDesignForm();
                        frmRunReport rrf = new frmRunReport(ref ContainerForm, NodeName, NodeText, null) {FullReportName = FullReportName};
                        // Show is modeless, with this form as owner, so the method returns at once
                        // and several report windows can be open together.
                        rrf.Show(this);
                    }
                    else
                        MessageBox.Show(clsHelper.getError("340003", NodeText), clsHelper.getTranslation("Access Denied", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                if (ReportType == "3") {
                    LoadReportForDesignForm();
                    frmRunReport rrf = new frmRunReport(ref ContainerForm, NodeName, NodeText, null) {FullReportName = FullReportName};
                    rrf.Show(this);
                }

                if (ReportType == "G") {
                    //Call a new run report
                    LoadReportForDesignForm();
                    frmRunReport rrf = new frmRunReport(ref ContainerForm, NodeName, NodeText, null) {FullReportName = FullReportName};
                    rrf.Show(this);
                }

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Export Report(s)
        /// </summary>
        /// <param name="NodeName">Node Name</param>
        /// <param name="NodeText">Node Text</param>
        private void ExportReport(string NodeName, string NodeText) {
            try {
                #region

                if (this.IsOtherMenu)
                    return;

                sbMain.Focus();
                // The lookup and its null behaviour are the same as in RunReport. The export
                // dialog is modal, so this method returns only after the dialog closes.
                XmlNode Report = xmlMenu.SelectSingleNode("//Report [@Id = '" + NodeName + "']");
                string ReportType = Report.Attributes.GetNamedItem("Type").Value;

                Export.frmExportReport ere = new SRS_Reporting_Services_Server.Export.frmExportReport(NodeName, NodeText, ReportType);
                ere.ShowDialog(this);

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Import Report(s)
        /// </summary>
        /// <param name="NodeName">NodeName</param>
        /// <param name="ModuleDescription">Module Description</param>
        private void ImportReport(string NodeName, string ModuleDescription) {
            try {
                #region

                if (this.IsOtherMenu)
                    return;

                sbMain.Focus();

                // The shared flag is cleared before the dialog opens, so only items added during
                // this import lead to addAsterix being called.
                clsModule.srsMenuItemAdded = false;

                XmlNode Module = xmlMenu.SelectSingleNode("//Module [@Description = '" + ModuleDescription + "']");

                // xmlMenu and trvMenu are passed by reference, so the import dialog works directly
                // on this form's menu document and tree.
                Export.frmImportReport ere = new SRS_Reporting_Services_Server.Export.frmImportReport(ModuleDescription, ref xmlMenu, ref trvMenu);
                
                ere.ShowDialog(this);

                // The flag is checked after ShowDialog returns, that is, once the modal import
                // dialog has closed.
                if (clsModule.srsMenuItemAdded) {
                    this.addAsterix();
                }

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Check the Security Access for the Report
        /// </summary>
        /// <param name="NodeName">Node of the report being used</param>
        /// <returns><c>True</c> if user has access to the report, else <c>false</c> </returns>
        private bool CheckReportAccess(string NodeName) {
            StringBuilder sbParamXml = null;

            try {
                #region

                // Access defaults to true and is withdrawn only when ProgramAllowed is not exactly
                // "Y".
                bool Result = true;

                sbParamXml = new StringBuilder();
                sbParamXml.Append("<Report>");
                sbParamXml.Append("<FunctionInformation>");
                sbParamXml.Append("<FunctionMethod>Query</FunctionMethod>");
                sbParamXml.Append("<FunctionObject>COMGET</FunctionObject>");
                sbParamXml.Append("</FunctionInformation>");
                sbParamXml.Append("<FunctionCredentials>");
                sbParamXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbParamXml.Append("<Password/>");
                sbParamXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbParamXml.Append("<CompanyPassword/>");
                sbParamXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>"); //Add Language Code = 25/07/2007
                sbParamXml.Append("<LogLevel/>");
                sbParamXml.Append("<ServiceAccount/>");
                sbParamXml.Append("<ExtendedData>");
                sbParamXml.Append("<Logon><reporting>Y</reporting></Logon>");
                sbParamXml.Append("</ExtendedData>");
                sbParamXml.Append("</FunctionCredentials>");
                sbParamXml.Append("<FunctionRequest><Printer/><Schema/>");
                sbParamXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbParamXml.Append("<ReportName>Customer Query</ReportName>");
                sbParamXml.Append("<ReportExtractType/>");
                sbParamXml.Append("</FunctionRequest>");
                sbParamXml.Append("<FunctionData>");
                sbParamXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // File type CS with the node name as key asks for the entry whose ProgramAllowed
                // value decides access below.
                sbParamXml.Append("<FunctionXMLIn><Query><Key><FileType>CS</FileType><FileName><![CDATA[" + NodeName + "]]></FileName></Key></Query></FunctionXMLIn></FunctionData></Report>");

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(clsHelper.callBOQuery(sbParamXml.ToString()));

                // If the reply has no Query/ProgramAllowed node, Results is null and the InnerText
                // read throws NullReferenceException. The comparison is case-sensitive, so "y"
                // denies access.
                XmlNode Results = doc.SelectSingleNode("//Query/ProgramAllowed");

                if (Results.InnerText != "Y") {
                    Result = false;
                }

                sbParamXml = null;
                return Result;

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Store the ReportControl Settings
        /// </summary>
        private void StoreReportControlSettings() {
            try {
                #region
                XmlNode node = null, parent = null;

                // If OperatorPreferences/Archive/RCArchiveSettings already exists, its content is
                // replaced. Otherwise a new Archive element holding a new RCArchiveSettings node
                // is appended to the document element.
                if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Archive/RCArchiveSettings") != null) {
                    node = clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Archive/RCArchiveSettings");
                    // The value is set through InnerXml, so the settings are stored inside a real
                    // CDATA section. The settings text must not contain "]]>", or the assignment
                    // throws.
                    node.InnerXml = "<![CDATA[" + srsRcArchive.wndReportControl.SaveSettings().ToString() + "]]>";
                }
                else {
                    parent = clsHelper.xmlPreference.CreateElement("Archive");
                    node = clsHelper.xmlPreference.CreateElement("RCArchiveSettings");
                    node.InnerXml = "<![CDATA[" + srsRcArchive.wndReportControl.SaveSettings().ToString() + "]]>";
                    parent.AppendChild(node);
                    clsHelper.xmlPreference.DocumentElement.AppendChild(parent);
                }
                node = null;
                parent = null;

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Store the Docking Pane State
        /// </summary>
        private void StoreDockingPaneState() {
            try {
                #region

                XmlNode node = null, parent = null;
                // DockingPane is updated only when that path exists; otherwise it is created under
                // an existing Main element. If Main is missing too, the docking state is not
                // stored.
                if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Main/DockingPane") != null) {
                    // This uses InnerText, not InnerXml, so the CDATA markers become escaped
                    // literal text. Anything that later reads this node gets them along with the
                    // saved state string.
                    clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Main/DockingPane").InnerText =
                        "<![CDATA[" + DockingPaneManager.SaveStateToString() + "]]>";
                }
                else if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Main") != null) {
                    parent = clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Main");
                    node = clsHelper.xmlPreference.CreateElement("DockingPane");
                    node.InnerText = "<![CDATA[" + DockingPaneManager.SaveStateToString() + "]]>";
                    parent.AppendChild(node);
                }
                node = null;
                parent = null;

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Build the Archive treeview
        /// </summary>
        private void BuildArchiveTreeView() {
            try {
                #region
                // GetOperatorList must run first. It fills operatorItemCollection, which
                // GetOperator uses for display names, and it sets SecurityArcFilterType and
                // SecurityArcFilterValue, which decide below which operators are shown.
                this.GetOperatorList();

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(this.GetBuildXml());

                // Only the children of the root node are cleared, so the root itself persists
                // between rebuilds.
                trvArchive.Nodes[0].Nodes.Clear();

                // With no ReportArchive element, the tree stays empty under the root and no node
                // is selected.
                if (doc.SelectSingleNode("//ReportArchive") == null)
                    return;

                XmlNode reportArchive = doc.SelectSingleNode("//ReportArchive");

                XmlNodeList companies = reportArchive.SelectNodes("Company");

                foreach (XmlNode company in companies) {
                    TreeNode tnCompany = new TreeNode();
                    // Each company, year and month node takes its name from the Code attribute. An
                    // element without Code makes GetNamedItem return null, and the Value read
                    // throws.
                    tnCompany.Name = company.Attributes.GetNamedItem("Code").Value;
                    tnCompany.Text = tnCompany.Name;
                    tnCompany.ImageIndex = (int) ENAIcons.Company;
                    tnCompany.SelectedImageIndex = (int) ENAIcons.Company;
                    tnCompany.Expand();

                    XmlNodeList years = company.SelectNodes("Year");

                    foreach (XmlNode year in years) {
                        TreeNode tnYear = new TreeNode();
                        tnYear.Name = year.Attributes.GetNamedItem("Code").Value;
                        tnYear.Text = tnYear.Name;
                        tnYear.ImageIndex = (int) ENAIcons.Year;
                        tnYear.SelectedImageIndex = (int) ENAIcons.Year;

                        XmlNodeList months = year.SelectNodes("Month");

                        foreach (XmlNode month in months) {
                            TreeNode tnMonth = new TreeNode();
                            tnMonth.Name = month.Attributes.GetNamedItem("Code").Value;
                            // The month text combines the code with the translated month name. For
                            // example, code "3" becomes "3 - March" through GetMonth and
                            // getTranslation.
                            tnMonth.Text = tnMonth.Name + " - " + clsHelper.getTranslation(GetMonth(tnMonth.Name), false);
                            tnMonth.ImageIndex = (int) ENAIcons.Month;
                            tnMonth.SelectedImageIndex = (int) ENAIcons.Month;

                            XmlNodeList operators = month.SelectNodes("Operator");

                            foreach (XmlNode node in operators) {
                                TreeNode tnOperator = new TreeNode();
                                tnOperator.Name = node.InnerText;
                                // Double quotes are stripped from the operator entry before it is
                                // used as the node name.
                                if (tnOperator.Name.Contains("\"")) {
                                    tnOperator.Name = tnOperator.Name.Replace("\"", "");
                                }
                                // The last four characters of the entry are cut off to get the
                                // operator code. For example, "ABCDWXYZ" yields "ABCD", which
                                // GetOperator displays as "ABCD - " followed by the stored name.
                                // An entry shorter than four characters makes Substring throw.
                                tnOperator.Text = this.GetOperator(tnOperator.Name.Substring(0, tnOperator.Name.Length - 4));

                                tnOperator.ImageIndex = (int) ENAIcons.ArchivedFile;
                                tnOperator.SelectedImageIndex = (int) ENAIcons.ArchivedFile;

                                // Under filter L, operators are matched exactly against the
                                // entries of a comma-separated list.
                                if (SecurityArcFilterType == "L") {
                                    // For example, a filter value "ADM,JOE," splits into "ADM",
                                    // "JOE" and an empty entry, so code "JOE" is shown and "JO" is
                                    // not. Under any filter type other than L, every operator is
                                    // added.
                                    if (SecurityArcFilterValue.Split(',').Contains(tnOperator.Name.Substring(0, tnOperator.Name.Length - 4)))
                                        tnMonth.Nodes.Add(tnOperator);
                                }
                                else
                                    tnMonth.Nodes.Add(tnOperator);
                            }
                            // Month and year nodes are added even when the filter leaves them with
                            // no operator nodes.
                            tnYear.Nodes.Add(tnMonth);
                        }
                        tnCompany.Nodes.Add(tnYear);
                    }
                    trvArchive.Nodes[0].Nodes.Add(tnCompany);
                }
                trvArchive.Nodes[0].Expand();
                // Sorting happens before the default selection, so "first" below refers to the
                // sorted order.
                trvArchive.Sort();
                AddCompanyName();

                // The default selection looks under the first company for a year node named after
                // the current calendar year, and falls back to that company's first year. If no
                // company node was added, Nodes[0] throws ArgumentOutOfRangeException.
                trvArchive.SelectedNode = trvArchive.Nodes[0].Nodes[0].Nodes[DateTime.Now.Year.ToString()];
                if (trvArchive.SelectedNode == null && (trvArchive.Nodes[0].Nodes[0].Nodes.Count > 0))
                    trvArchive.SelectedNode = trvArchive.Nodes[0].Nodes[0].Nodes[0];

                if (trvArchive.SelectedNode != null) {
                    trvArchive.SelectedNode.Expand();
                }

                #endregion
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the operators returned by getListOfOperators into operatorItemCollection and
        /// derives the archive filter from the viewing rights. Filter type "A" lets
        /// BuildArchiveTreeView show every operator, while type "L" limits it to the
        /// comma-separated codes in SecurityArcFilterValue.
        /// </summary>
        private void GetOperatorList() {
            try {
                // The collection and OperGroups are rebuilt on each call. SecurityArcFilterValue
                // is reset only when a group is chosen in Open Other User's Archive (below), so
                // other repeated builds keep appending the same codes.
                operatorItemCollection = new OperatorItemCollection();

                XmlDocument xmlOperator = new XmlDocument();
                xmlOperator.LoadXml(this.getListOfOperators());

                this.OperGroups = new List<string>();

                XmlNodeList operatorNodes = xmlOperator.SelectNodes("//AdmOperator/Row");

                OperatorItem operator1;
                foreach (XmlNode opNode in operatorNodes) {
                    operator1 = new OperatorItem();
                    // Each Row must have Operator, Name and GroupCode children. If one is missing,
                    // SelectSingleNode returns null and the InnerText read throws.
                    operator1.OperatorCode = opNode.SelectSingleNode("Operator").InnerText;
                    operator1.OpertorName = opNode.SelectSingleNode("Name").InnerText;
                    operator1.GroupCode = opNode.SelectSingleNode("GroupCode").InnerText;
                    operatorItemCollection.Add(operator1);

                    // With group rights but not all-archive rights, every operator in the user's
                    // own group is appended with a trailing comma, giving a value such as
                    // "ADM,JOE,".
                    if (!clsHelper.allowedToViewAllArc && clsHelper.allowedToViewGroupArc) {
                        SecurityArcFilterType = "L";

                        if (operator1.GroupCode == clsHelper.operatorGroup) {
                            SecurityArcFilterValue = SecurityArcFilterValue + operator1.OperatorCode + ",";
                        }
                    }

                    // OperGroups collects each operator code in the user's group once, whatever
                    // the viewing rights.
                    if (operator1.GroupCode == clsHelper.operatorGroup && !OperGroups.Contains(operator1.OperatorCode))
                        OperGroups.Add(operator1.OperatorCode);
                }

                // With neither right, the filter holds only the user's own network operator code,
                // replacing anything appended earlier.
                if (!clsHelper.allowedToViewAllArc && !clsHelper.allowedToViewGroupArc) {
                    SecurityArcFilterType = "L";
                    SecurityArcFilterValue = clsHelper.operatorNetCode;
                }

                // A group or operator chosen in Open Other User's Archive (index 0 is "All")
                // narrows the list the same way, to that group's operators or that operator; "All"
                // again shows every archive the rights allow.
                if (clsModule.GroupIndex > 0) {
                    SecurityArcFilterType = "L";
                    SecurityArcFilterValue = "";
                    foreach (OperatorItem item in operatorItemCollection) {
                        // The combo text is parsed by keeping what precedes the first hyphen,
                        // trimmed, so "SALES - Sales team" gives "SALES". An OperatorIndex of 0
                        // keeps every operator in that group; otherwise only the operator whose
                        // code matches the chosen operator text is kept.
                        if (item.GroupCode == clsModule.GroupText.Split('-')[0].Trim() && (clsModule.OperatorIndex == 0 || item.OperatorCode == clsModule.OperatorText.Split('-')[0].Trim()))
                            SecurityArcFilterValue = SecurityArcFilterValue + item.OperatorCode + ",";
                    }
                }
                else if (clsHelper.allowedToViewAllArc) {
                    // Without a chosen group, all-archive rights switch the filter type to "A",
                    // which replaces any type left by an earlier call.
                    SecurityArcFilterType = "A";
                }

                xmlOperator = null;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Get the month name
        /// </summary>
        /// <param name="MonthCode">Month Code</param>
        /// <returns><c>String</c> containing the Month Name</returns>
        private string GetMonth(string MonthCode) {
            try {
                // A one-digit code is padded with a leading zero, so "3" and "03" both map to
                // March.
                if (MonthCode.Length == 1) {
                    MonthCode = "0" + MonthCode;
                }

                if (MonthCode == "01")
                    return "January";

                if (MonthCode == "02")
                    return "February";

                if (MonthCode == "03")
                    return "March";

                if (MonthCode == "04")
                    return "April";

                if (MonthCode == "05")
                    return "May";

                if (MonthCode == "06")
                    return "June";

                if (MonthCode == "07")
                    return "July";

                if (MonthCode == "08")
                    return "August";

                if (MonthCode == "09")
                    return "September";

                if (MonthCode == "10")
                    return "October";

                if (MonthCode == "11")
                    return "November";

                if (MonthCode == "12")
                    return "December";

                // An unrecognised code comes back padded but otherwise unchanged; for example,
                // "13" stays "13" and "0" becomes "00".
                return MonthCode;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up an operator code in operatorItemCollection and returns "CODE - Name", for
        /// example "ABCD - " followed by the stored name. The first match wins, and an unknown code
        /// gives just "ABCD - ". GetOperatorList must have filled the collection first.
        /// </summary>
        private string GetOperator(string OperatorCode) {
            try {
                string OperatorName = OperatorCode + " - ";

                foreach (OperatorItem item in operatorItemCollection) {
                    if (item.OperatorCode == OperatorCode) {
                        OperatorName = OperatorName + item.OpertorName;
                        break;
                    }
                }

                return OperatorName;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        #endregion End Methods
    }

    #endregion
}
