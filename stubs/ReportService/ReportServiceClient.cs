// Stand-in for the outside report service and its client.
// The service address (the input XML's SRSOptimization/SRSServiceAddress) names a folder on this machine
// where the service keeps its files; its templates it reads and keeps in the ERP host's store, the ERP host
// stand-in's data folder next to the program (ErpHostData):
//   ErpHostData/Templates  report templates (<name>.rpt); ErpHostData/System/DocumentConfiguration.xml (document templates);
//                        a template that is XML declares its parameters:
//                        <ReportTemplate><Parameter Name= Prompt= Type="String|Number|Date|Boolean" Default= Dynamic="true">
//                        <Value Key= Description=/>...</Parameter></ReportTemplate>; any other file declares none
//   <address>/Schedules  one XML file per schedule (<company>_<schedule id>.xml), with its reports
//   <address>/Output     one XML file per report request received, so a run can be seen
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BELMEVELCrystalGuiClient.Classes;
using BELMEVELReportingService.Classes;
using BELMEVELReportingService.Classes.ReportDesigner;

namespace SYSPROSRSServer
{
    public class SYSPROSRSServer_Class
    {
        private const string NotInitialised = "ERROR: The report service has not been initialised.";
        private static string serviceFolder;   // the folder of the last successful InitializeService

        /// <summary>Opens the service folder (creating Output and Schedules in it); "ERROR: ..." when it cannot.</summary>
        public string InitializeService(string a, string b)
        {
            if (string.IsNullOrEmpty(a) || a.Trim().Length == 0) return "ERROR: No report service address has been defined.";
            try
            {
                foreach (string sub in new[] { "Output", "Schedules" }) Directory.CreateDirectory(Path.Combine(a.Trim(), sub));
            }
            catch (Exception e)
            {
                return "ERROR: The report service at '" + a + "' cannot be reached. " + e.Message;
            }
            serviceFolder = a.Trim();
            return "OK";
        }

        /// <summary>The parameters the template declares; null when the template is not found.</summary>
        public ClientParameterContainer CheckReportCrystalParameters(string a, string b, string c, string d, string e, string f, string g)
        {
            ClientParameterContainer container = new ClientParameterContainer { ReportCanContinue = true };
            if (serviceFolder == null) { container.ExceptionErrorMessage = NotInitialised.Substring(7); return container; }
            string path = FindTemplate(e);
            if (path == null) return null;
            try
            {
                List<ParameterQueryInfo> saved = string.IsNullOrEmpty(d) ? new List<ParameterQueryInfo>()
                    : (List<ParameterQueryInfo>)new XmlSerializer(typeof(List<ParameterQueryInfo>)).Deserialize(new StringReader(d));
                foreach (XmlElement p in DeclaredParameters(path))
                {
                    string name = p.GetAttribute("Name");
                    ClientParameterField field = new ClientParameterField { Name = name, PromptText = p.GetAttribute("Prompt"), DefaultValue = p.GetAttribute("Default"), TemplateName = e };
                    if (p.GetAttribute("Type").Length > 0) field.ValueType = p.GetAttribute("Type");
                    if (p.GetAttribute("Dynamic").ToLower() == "true")
                    {
                        container.HaveDynamicParameters = true;
                        field.QueryInfo = saved.Find(q => q.ParameterName == name) ?? new ParameterQueryInfo { ParameterName = name, DatabaseName = f, SchemaName = g };
                        // A dynamic parameter not yet configured (no table) stops the report.
                        if (string.IsNullOrEmpty(field.QueryInfo.TableName)) container.ReportCanContinue = false;
                    }
                    else
                        field.DefaultValues = Values(p, 0);
                    container.ClientParameterList.Add(field);
                }
            }
            catch (Exception ex)
            {
                container.ExceptionErrorMessage = ex.Message;
            }
            return container;
        }

        /// <summary>The values the template declares for a dynamic parameter (at most QueryInfo.RecordLimit).</summary>
        public ParameterQueryResultList GetParameterQueryResults(string a, ClientParameterField f)
        {
            ParameterQueryResultList results = new ParameterQueryResultList();
            if (serviceFolder == null) { results.ExceptionErrorMessage = NotInitialised.Substring(7); return results; }
            string path = FindTemplate(f.TemplateName);
            XmlElement parameter = null;
            if (path != null)
                foreach (XmlElement p in DeclaredParameters(path)) if (p.GetAttribute("Name") == f.Name) parameter = p;
            if (parameter == null)
                results.ExceptionErrorMessage = "The parameter '" + f.Name + "' is not declared by the template '" + f.TemplateName + "'.";
            else
                results.Results = Values(parameter, f.QueryInfo == null ? 0 : f.QueryInfo.RecordLimit);
            return results;
        }

        /// <summary>Removes the schedules named (';' separated); "ERROR: ..." when one is unknown.</summary>
        public string DeleteReportSchedule(string a, string b, string c)
        {
            if (serviceFolder == null) return NotInitialised;
            List<string> unknown = new List<string>();
            foreach (string id in (c ?? "").Split(';'))
            {
                if (id.Trim().Length == 0) continue;
                string path = SchedulePath(b, id.Trim());
                if (File.Exists(path)) File.Delete(path); else unknown.Add(id.Trim());
            }
            return unknown.Count > 0 ? "ERROR: Unknown schedule " + string.Join(", ", unknown.ToArray()) + "." : "OK";
        }

        /// <summary>
        /// The template asked for, packed (zip entry "&lt;name&gt;.rpt") with its name: a document
        /// (&lt;DesignReport&gt;&lt;Document&gt;&lt;Module/&gt;&lt;Type/&gt;&lt;ReportId/&gt;) through the ERP host's DocumentConfiguration.xml,
        /// a report through its control's Template (or NewReportName for a new report).
        /// </summary>
        public SRSReportDesignerObject DesignReport(string a, string b, string c, string d)
        {
            SRSReportDesignerObject reply = new SRSReportDesignerObject();
            if (serviceFolder == null) { reply.ErrorMessage = NotInitialised.Substring(7); return reply; }
            try
            {
                XmlDocument request = new XmlDocument();
                request.LoadXml(d);
                string name;
                XmlNode document = request.SelectSingleNode("/DesignReport/Document");
                if (document != null)
                {
                    string config = Path.Combine(HostData("System"), "DocumentConfiguration.xml");
                    XmlDocument xmlConfig = new XmlDocument();
                    if (File.Exists(config)) xmlConfig.Load(config); else xmlConfig.LoadXml("<DocumentConfiguration/>");
                    XmlNode template = xmlConfig.SelectSingleNode("//DocumentConfiguration/Module[@Id='" + Text(document, "Module") + "']/Documents[@Id='"
                        + Text(document, "Type") + "']/Document[@Id='" + Text(document, "ReportId") + "']/@Template");
                    if (template == null)
                    {
                        reply.ErrorMessage = "No document template is defined for module '" + Text(document, "Module") + "', type '" + Text(document, "Type") + "', format '" + Text(document, "ReportId") + "'.";
                        return reply;
                    }
                    name = template.Value;
                }
                else if (Text(request, "/DesignReport/IsNewReport") == "True")
                    name = Text(request, "/DesignReport/NewReportName");
                else
                    name = ((XmlElement)request.SelectSingleNode("//Control")).GetAttribute("Template");
                name = BaseName(name);
                string path = FindTemplate(name);
                // a new report starts as an empty template of its name
                if (path == null && document == null && Text(request, "/DesignReport/IsNewReport") == "True")
                    File.WriteAllText(path = Path.Combine(HostData("Templates"), name + ".rpt"), "<ReportTemplate/>");
                if (path == null)
                {
                    reply.ErrorMessage = "The template '" + name + "' was not found on the report server.";
                    return reply;
                }
                reply.DocumentTemplateName = name;
                reply.ReportToDesign = new BELMEVELInstanceLibrary.BELMEVELCompression().Compress(name + ".rpt", path);
            }
            catch (Exception ex)
            {
                reply.ErrorMessage = ex.Message;
            }
            return reply;
        }

        /// <summary>This machine's printers; one "ERROR: ..." line when there are none.</summary>
        public List<string> RetrievePrintersOnServer()
        {
            List<string> printers = new List<string>();
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters) printers.Add(printer);
            }
            catch (Exception e)
            {
                printers.Clear();
                printers.Add("ERROR: " + e.Message);
            }
            if (printers.Count == 0) printers.Add("ERROR: No printers are installed on the report server.");
            return printers;
        }

        /// <summary>The schedule kept under this id, its reports in schedule order (none when unknown).</summary>
        public SRSScheduleObject GetReportSchedule(string a, string b, string c)
        {
            SRSScheduleObject schedule = new SRSScheduleObject();
            if (serviceFolder == null || !File.Exists(SchedulePath(b, c))) return schedule;
            using (FileStream fs = File.OpenRead(SchedulePath(b, c)))
                schedule = (SRSScheduleObject)new XmlSerializer(typeof(SRSScheduleObject)).Deserialize(fs);
            schedule.SRSReportScheduleList.Sort((x, y) => x.ScheduleOrder.CompareTo(y.ScheduleOrder));
            return schedule;
        }

        /// <summary>
        /// Keeps the schedule (under the id of its reports; the old id, when it differs, is dropped) and writes
        /// each report request to Output.
        /// </summary>
        public string AddScheduleReport(string a, string b, SRSScheduleObject s)
        {
            if (serviceFolder == null) return NotInitialised;
            if (s == null || s.SRSReportScheduleList == null || s.SRSReportScheduleList.Count == 0) return "ERROR: The schedule has no reports.";
            string id = s.SRSReportScheduleList[0].ScheduleId;
            if (string.IsNullOrEmpty(id)) return "ERROR: The schedule has no schedule id.";
            try
            {
                if (!string.IsNullOrEmpty(s.OldScheduleId) && s.OldScheduleId != id) File.Delete(SchedulePath(b, s.OldScheduleId));
                using (FileStream fs = File.Create(SchedulePath(b, id)))
                    new XmlSerializer(typeof(SRSScheduleObject)).Serialize(fs, s);
                string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                foreach (SRSReportSchedule r in s.SRSReportScheduleList)
                    WriteRequest(Path.Combine(serviceFolder, "Output", stamp + "_" + id + "_" + r.ScheduleOrder + ".xml"), a, b, r);
                return "OK: Schedule " + id + " kept with " + s.SRSReportScheduleList.Count + " report(s).";
            }
            catch (Exception e)
            {
                return "ERROR: " + e.Message;
            }
        }

        #region Helpers
        private static void WriteRequest(string path, string operatorCode, string companyId, SRSReportSchedule r)
        {
            string[,] values = {
                { "Received", DateTime.Now.ToString("s") }, { "ScheduleId", r.ScheduleId }, { "ScheduleGuid", r.ScheduleGuid },
                { "ScheduleOrder", r.ScheduleOrder.ToString() }, { "ReportID", r.ReportID }, { "ReportDescription", r.ReportDescription },
                { "OperatorCode", string.IsNullOrEmpty(r.OperatorCode) ? operatorCode : r.OperatorCode }, { "OperatorNetCode", r.OperatorNetCode },
                { "Company", string.IsNullOrEmpty(r.Compid) ? companyId : r.Compid }, { "ReportOptions", r.ReportOptions }, { "BoXmlIn", r.BoXmlIn },
                { "ReportParameters", Convert.ToBase64String(r.ReportParameters ?? new byte[0]) } };
            using (XmlWriter w = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("ReportRequest");
                for (int i = 0; i < values.GetLength(0); i++) w.WriteElementString(values[i, 0], values[i, 1] ?? "");
                w.WriteEndElement();
            }
        }

        private static string SchedulePath(string companyId, string scheduleId)
        {
            return Path.Combine(serviceFolder, "Schedules", companyId + "_" + scheduleId + ".xml");
        }

        private static string BaseName(string name)
        {
            name = (name ?? "").Trim();
            return name.EndsWith(".rpt", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
        }

        /// <summary>A folder of the ERP host's data folder next to the program.</summary>
        private static string HostData(string folder)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErpHostData", folder);
        }

        /// <summary>Templates/&lt;name&gt;.rpt, else the system level &lt;name&gt;_system.rpt (names in any case); null when neither.</summary>
        private static string FindTemplate(string name)
        {
            name = BaseName(name);
            if (name.Length == 0) return null;
            string[] files = Directory.GetFiles(HostData("Templates"), "*.rpt");
            foreach (string wanted in new[] { name + ".rpt", name + "_system.rpt" })
                foreach (string file in files)
                    if (string.Equals(Path.GetFileName(file), wanted, StringComparison.OrdinalIgnoreCase)) return file;
            return null;
        }

        /// <summary>The Parameter elements of an XML template; none for any other (placeholder) template.</summary>
        private static List<XmlElement> DeclaredParameters(string path)
        {
            List<XmlElement> parameters = new List<XmlElement>();
            XmlDocument template = new XmlDocument();
            try { template.Load(path); }
            catch (XmlException) { return parameters; }
            foreach (XmlElement p in template.SelectNodes("//Parameter")) parameters.Add(p);
            return parameters;
        }

        private static List<ParameterQueryResult> Values(XmlElement parameter, int limit)
        {
            List<ParameterQueryResult> values = new List<ParameterQueryResult>();
            foreach (XmlElement v in parameter.SelectNodes("Value"))
                if (limit <= 0 || values.Count < limit) values.Add(new ParameterQueryResult { Key = v.GetAttribute("Key"), Description = v.GetAttribute("Description") });
            return values;
        }

        private static string Text(XmlNode node, string xpath)
        {
            XmlNode found = node.SelectSingleNode(xpath);
            return found == null ? "" : found.InnerText.Trim();
        }
        #endregion
    }
}
