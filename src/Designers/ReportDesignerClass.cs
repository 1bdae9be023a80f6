/*
 * Sends a report-design request to a reporting service and unpacks the reply into a temporary
 * folder. A caller picks one of two constructors, which chooses between a document-print request
 * and a report-control request, then calls DesignReportOnServer. That method first connects
 * through CheckServiceStatus, which stores the client in a field used by the later call. It then
 * wraps the chosen XML in a DesignReport element, sends it with operator and company values from
 * clsHelper, and decompresses the returned report into TempDir. For document designs it also opens
 * the unpacked .rpt file in the Crystal Reports designer, and exceptions raised on the way end in
 * a warning message box instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Text;
using BELMEVELInstanceLibrary;
using System.Windows.Forms;
namespace SRS_Reporting_Services_Server.Designers
{
    public class ReportDesignerClass
    
    {
        /// <summary>
        /// Set only by CheckServiceStatus, so DesignReportOnServer depends on that call having run
        /// first; until then the field is null.
        /// </summary>
        private SYSPROSRSServer.SYSPROSRSServer_Class client;
        private string ReportControlXML { get; set; }
        private Boolean IsNewReport {get; set; }
        private string TempDir { get; set; }
        private string documentprintxml { get; set; }
        private Boolean IsDocumentDesign { get; set; }

        /// <summary>
        /// Document-print constructor: it sets IsDocumentDesign and leaves ReportControlXML null
        /// and IsNewReport false.
        /// </summary>
        public ReportDesignerClass(string tempdir, string DocumentPrintXml) 
        {
            TempDir = tempdir;
            documentprintxml = DocumentPrintXml;
            IsDocumentDesign = true;
        }
        /// <summary>
        /// Report-control constructor: IsDocumentDesign stays false, so CreateXMLIn is used, and
        /// ReportControl must be XML holding a Control element with a Type attribute.
        /// </summary>
        public ReportDesignerClass(string ReportControl, string tempdir, Boolean isnewreport = false)
        {
            IsNewReport = isnewreport;
            ReportControlXML = ReportControl;
            TempDir = tempdir;
        }

        /// <summary>
        /// Creates a new client on each call and initializes it against the configured service
        /// address. A reply containing "ERROR" anywhere counts as failure, and its first seven
        /// characters are dropped before display, so "ERROR: no host" is shown as "no host".
        /// </summary>
        private Boolean CheckServiceStatus()
        {
            try
            {
                client = new SYSPROSRSServer.SYSPROSRSServer_Class();
                string ret = client.InitializeService(SRSPerformance.clsSRSPerformance.SRSServiceAddress, "");
                if (ret.Contains("ERROR"))
                {
                    string msg=ret.Substring(7)+Environment.NewLine+"This is often an indication that either :"+Environment.NewLine+Environment.NewLine+
                        "1. The BELMEVEL Report Service is not running on the server, or"+Environment.NewLine+
                        "2. The Reporting service in the System Setup has not be correctly defined.";
                    MessageBox.Show(clsHelper.getTranslation(msg,false),clsHelper.getTranslation("Contact Administrator",false),
                    MessageBoxButtons.OK,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else
                   return true;
            }
            catch (Exception ex) { throw ex; }
            
        }

        public void DesignReportOnServer() 
        {
            try
            {
                // Stays null when the service check fails; in that case the warning from
                // CheckServiceStatus is the only result.
                BELMEVELReportingService.Classes.ReportDesigner.SRSReportDesignerObject ret = null;
                if (CheckServiceStatus())
                {
                    if (IsDocumentDesign)
                    {
                        ret = client.DesignReport(clsHelper.OperatorCodeToUse,clsHelper.operatorCode, clsHelper.companyId, CreateDocumentPrintDesignXmlIn());
                    }
                    else
                    {
                        ret = client.DesignReport(clsHelper.OperatorCodeToUse, clsHelper.operatorCode, clsHelper.companyId, CreateXMLIn());
                    }
                    
                    // A null or empty ErrorMessage means success; otherwise the message is thrown
                    // so the catch below shows it under the "Unable to Design Report" title.
                    if (string.IsNullOrEmpty(ret.ErrorMessage))
                    {
                        BELMEVELInstanceLibrary.BELMEVELCompression compression = new BELMEVELInstanceLibrary.BELMEVELCompression();
                        // The report is unpacked into TempDir; for document designs the designer
                        // is then opened on TempDir\DocumentTemplateName.rpt, a path that expects
                        // the archive to contain a file of that name.
                        compression.Decompress(ret.ReportToDesign,TempDir);
                        if (IsDocumentDesign) 
                        {
                            clsHelper.launchCrystalReportDesigner(TempDir+"\\"+ ret.DocumentTemplateName+".rpt",ret.DocumentTemplateName);
                        }
                    }
                    else
                    {
                        throw new Exception(ret.ErrorMessage);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Design Report",false),
                       MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The stored document-print XML is wrapped unchanged and is not parsed or checked here.
        /// </summary>
        private string CreateDocumentPrintDesignXmlIn()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<DesignReport>");
                sb.Append(this.documentprintxml);
                sb.Append("</DesignReport>");
                return sb.ToString();
            }
            catch (Exception ex) 
            {
                throw ex;
            }

        }
        private string CreateXMLIn() 
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                //Create Report Designer Xml
                sb.Append("<DesignReport>");
                // bool.ToString gives "True" or "False", so the service receives that
                // capitalisation.
                sb.Append("<IsNewReport>" + IsNewReport.ToString() + "</IsNewReport>");
                if (IsNewReport == true)
                {
                    // Spaces become underscores and letters are lower-cased, so "Sales By Region"
                    // is sent as "sales_by_region".
                    sb.Append("<NewReportName>" + clsModule.NewReportName.Replace(" ", "_").ToLower() + "</NewReportName>");
                }
                
                sb.Append(this.ReportControlXML);
                System.Xml.XmlDocument xmlrepctrl = new System.Xml.XmlDocument();
                // The control XML is parsed only to read the Type attribute of the first Control
                // element anywhere in the document; if there is none, the null node causes an
                // exception that is rethrown to DesignReportOnServer.
                xmlrepctrl.LoadXml(ReportControlXML);
                String type = xmlrepctrl.DocumentElement.SelectSingleNode("//Control").Attributes.GetNamedItem("Type").Value;

                // Only type "W" appends the system-information block after the control XML.
                if (type == "W")
                {
                    sb.Append(this.CreateSystemInformation());
                }

                sb.Append("</DesignReport>");
                type = null;
                xmlrepctrl = null;
                return sb.ToString();
                
            }
            catch(Exception ex) 
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Builds a Query/SystemInformation block from clsHelper session values; the date format
        /// and role are fixed at "01", and ReportDate uses the current culture's default DateTime
        /// format.
        /// </summary>
        private string CreateSystemInformation() 
        {
            try
            {
                
                StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append("<Query>");
                        sb.Append("<SystemInformation>");
                        sb.Append("<CssStyle/> ");
                        sb.Append("<Language>" + clsHelper.languageCode + "</Language>");
                        sb.Append("<DateFormat>01</DateFormat>");
                        sb.Append("<Role>01</Role>");
                        sb.Append("<CompanyId>" + clsHelper.companyId + "</CompanyId>");
                        sb.Append("<CompanyName>" + System.Security.SecurityElement.Escape(clsHelper.companyName) + "</CompanyName>");
                        sb.Append("<OperatorCode>" + clsHelper.operatorCode + "</OperatorCode>");
                        sb.Append("<OperatorName>" + System.Security.SecurityElement.Escape(clsHelper.operatorName) + "</OperatorName>");
                        // Only the group is wrapped in CDATA; the company and operator names are
                        // escaped, and the other values go in as they are.
                        sb.Append("<OperatorGroup><![CDATA[" + clsHelper.operatorGroup + "]]></OperatorGroup>");
                        sb.Append("<OperatorEmailAddress>" + clsHelper.operatorEmail + "</OperatorEmailAddress>");
                        sb.Append("<OperatorLocation>" + clsHelper.operatorLocation + "</OperatorLocation>");
                        sb.Append("<ReportDate>" + DateTime.Now.ToString() + "</ReportDate>");
                        sb.Append("<OperatorPrimaryRole>" + clsHelper.RoleId + "</OperatorPrimaryRole>");
                        sb.Append("</SystemInformation>");
                        sb.Append("</Query>");

                return sb.ToString();


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
    

}
