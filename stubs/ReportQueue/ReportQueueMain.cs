// Stand-in for the outside report-queue control: lists the report service's
// queue, i.e. the report requests in <service address>/Output (see the ReportService stand-in), for the operator given.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SYSPROMA_ReportQueue
{
    public class ReportQueueMain : UserControl
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "lvReportQueue" };
        private string outputFolder, operatorCode;

        public ReportQueueMain()
        {
            foreach (string column in new[] { "Received", "Report", "Description", "Company", "Schedule", "Request file" }) list.Columns.Add(column, 110);
            Controls.Add(list);
        }

        /// <summary>a: the service address; b: "&lt;OperCodeToUse&gt;;&lt;companyId&gt;;&lt;operatorCode&gt;".</summary>
        public void SetupInformation(string a, string b)
        {
            outputFolder = string.IsNullOrEmpty(a) ? null : Path.Combine(a.Trim(), "Output");
            operatorCode = (b ?? "").Split(';')[0];
            LoadQueue();
        }

        /// <summary>The column widths, as the ServerSide fragment kept in the operator preferences.</summary>
        public string UpdateOperatorPreferences()
        {
            StringBuilder sb = new StringBuilder("<ServerSide><ReportQueue>");
            foreach (ColumnHeader column in list.Columns) sb.Append("<Column Index=\"" + column.Index + "\" Width=\"" + column.Width + "\"/>");
            return sb.Append("</ReportQueue></ServerSide>").ToString();
        }

        private void LoadQueue()
        {
            list.Items.Clear();
            if (outputFolder == null || !Directory.Exists(outputFolder)) return;
            string[] files = Directory.GetFiles(outputFolder, "*.xml");
            Array.Sort(files);
            foreach (string file in files)
            {
                XmlDocument request = new XmlDocument();
                try { request.Load(file); }
                catch (XmlException) { continue; }
                if (Text(request, "OperatorCode") != operatorCode) continue;
                list.Items.Add(new ListViewItem(new[] { Text(request, "Received"), Text(request, "ReportID"), Text(request, "ReportDescription"),
                    Text(request, "Company"), Text(request, "ScheduleId"), Path.GetFileName(file) }));
            }
        }

        private static string Text(XmlDocument request, string name)
        {
            XmlNode node = request.SelectSingleNode("/ReportRequest/" + name);
            return node == null ? "" : node.InnerText;
        }
    }
}
