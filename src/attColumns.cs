namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// Columns of a child record (one attribute of a failed report) in the schedule status grid.
    /// </summary>
    public enum attColumns
    {
        rcDescription
    }
}
