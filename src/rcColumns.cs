namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// Columns of a row of the schedule status grid; column 4 holds the stored report name.
    /// </summary>
    public enum rcColumns
    {
        rcReport,
        rcSubject,
        rcDateTime,
        rcReportItem
    }
}
