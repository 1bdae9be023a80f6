// Stand-in for the outside report service's data classes (BELMEVELReportingService.Classes): the schedule
// entries and the design-request reply exchanged with the report service's client.
using System.Collections.Generic;

namespace BELMEVELReportingService.Classes
{
    /// <summary>One report of a schedule, with everything needed to run it.</summary>
    public class SRSReportSchedule
    {
        public string Compid, OperatorCode, OperatorNetCode, ScheduleId, ScheduleGuid, ReportID, ReportDescription, ReportOptions, BoXmlIn;
        public int ScheduleOrder;
        public byte[] ReportParameters;
    }

    /// <summary>A schedule: its &lt;Task&gt; XML and its reports.</summary>
    public class SRSScheduleObject
    {
        public string OldScheduleGUID, OldScheduleId, XMLIn;
        public List<SRSReportSchedule> SRSReportScheduleList = new List<SRSReportSchedule>();
    }
}

namespace BELMEVELReportingService.Classes.ReportDesigner
{
    /// <summary>Reply of DesignReport: the template packed (zip) with its name, or an error.</summary>
    public class SRSReportDesignerObject
    {
        public string ErrorMessage, DocumentTemplateName;
        public byte[] ReportToDesign;
    }
}
