namespace SRS_Reporting_Services_Server.Scheduling
{
    /// <summary>
    /// Imported by frmMain; the scheduler's own types live in Scheduler and in the Task Scheduler library.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
