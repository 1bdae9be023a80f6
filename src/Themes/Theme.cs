namespace SRS_Reporting_Services_Server.Themes
{
    /// <summary>
    /// A report theme offered in the theme combo box: its name is the ERP host's theme file name
    /// without the extension; customized themes are the company's own, standard ones ship with the host.
    /// </summary>
    public class Theme
    {
        public string Name { get; set; }
        public bool IsCustomized { get; set; }
    }
}
