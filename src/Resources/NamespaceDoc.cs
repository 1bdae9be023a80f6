namespace SRS_Reporting_Services_Server.Resources
{
    /// <summary>
    /// Imported by frmMaintainReportControl; the program's images are in Properties.Resources.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
