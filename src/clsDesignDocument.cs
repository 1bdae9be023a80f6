/*
 * Opens the report designer for one document. LoadDesigner sets the current directory and then
 * calls LoadStandAlone, which creates a new temp directory named by a GUID. LoadStandAlone records
 * that directory under DeleteDirectories in clsHelper.xmlPreference. It then builds a small
 * Document XML and passes the directory and the XML to ReportDesignerClass.DesignReportOnServer.
 * After that, LoadDesigner saves preferences when StandAlone is set and adds to the user count.
 * The Document XML takes its values from clsHelper's static fields.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace SRS_Reporting_Services_Server
{
    public class clsDesignDocument
    {
        public bool StandAlone;
        public string DocModuleId;
        public string DocType;
        public string DocReportId;
       
        public clsDesignDocument(string sModuleId, string sType, string sId)
        {
            // StandAlone starts true, so LoadDesigner saves preferences unless a caller clears it
            // first.
            StandAlone = true;
            DocModuleId = sModuleId;
            DocType = sType;
            DocReportId = sId;
        }

        public void LoadDesigner()
        {
            
            try
            {
                clsHelper.SetCurrentDir();
                LoadStandAlone();
                // This runs after LoadStandAlone, which has just added the new temp directory to
                // the preference XML.
                if (StandAlone) { clsHelper.savePreferenceToServer(); }
                clsHelper.AddToUserCount();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void LoadStandAlone()
        {
            try
            {
                string guid = Guid.NewGuid().ToString();
                // The new GUID gives each run its own directory name, so runs do not share or
                // overwrite files.
                String path = Path.GetTempPath() + guid;
                Directory.CreateDirectory(path);

                UpdatePreferenceFileDeleteFile(path);

                StringBuilder sbDocumentXml = new StringBuilder();

                // Produces
                // <Document><Module>…</Module><Type>…</Type><ReportId>…</ReportId></Document>.
                sbDocumentXml.Append("<Document>");
                sbDocumentXml.Append("<Module>" + clsHelper.documentModuleId + "</Module>");
                sbDocumentXml.Append("<Type>" + clsHelper.documentType + "</Type>");
                sbDocumentXml.Append("<ReportId>" + clsHelper.reportId + "</ReportId>");
                sbDocumentXml.Append("</Document>");

                Designers.ReportDesignerClass frm = new Designers.ReportDesignerClass(path, sbDocumentXml.ToString());
                frm.DesignReportOnServer();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// Requires clsHelper.xmlPreference to be loaded with a document element; otherwise
        /// DocumentElement is null and the lookup throws.
        /// </summary>
        private void UpdatePreferenceFileDeleteFile(string TempDir)
        {
            try
            {

                XmlNode xmlDeleteParent;
                // The parent element is created only on the first call; later calls reuse it and
                // add further Directory children.
                if (clsHelper.xmlPreference.DocumentElement.SelectSingleNode("DeleteDirectories") == null)
                {
                    xmlDeleteParent = clsHelper.xmlPreference.CreateElement("DeleteDirectories");
                    clsHelper.xmlPreference.DocumentElement.AppendChild(xmlDeleteParent);
                }

                XmlNode xmlparent = clsHelper.xmlPreference.DocumentElement.SelectSingleNode("DeleteDirectories");
                XmlNode xmlNode;
                xmlNode = clsHelper.xmlPreference.CreateElement("Directory");
                // Assigned as InnerText, so the path text is stored as plain text.
                xmlNode.InnerText = TempDir;
                xmlparent.AppendChild(xmlNode);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
             

        public void CleanUpvariables()
        {
            // Only the three strings are cleared; StandAlone keeps its value.
            DocReportId = DocModuleId = DocType = null; 
        }
    }
}
