namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// Items of an attribute's record in the schedule status grid: its value and its error message.
    /// </summary>
    public enum attPropertyColumns
    {
        rcValue,
        rcErrorMessage
    }
}
