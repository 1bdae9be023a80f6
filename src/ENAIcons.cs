namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// Images of the report archive tree: indexes into frmMain's ilMain (keys "Company.png", "Year.png",
    /// "Suggestion - Month.png" and, for an operator's archived reports, "Suggestion - Operators2.png").
    /// </summary>
    public enum ENAIcons
    {
        ArchivedFile = 11,
        Company = 13,
        Year = 14,
        Month = 15
    }
}
