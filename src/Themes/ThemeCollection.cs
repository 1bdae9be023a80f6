using System;
using System.Collections;

namespace SRS_Reporting_Services_Server.Themes
{
    /// <summary>
    /// The report themes listed for a report, in the order they were added.
    /// </summary>
    public class ThemeCollection : CollectionBase
    {
        public ThemeCollection()
        {
        }

        public void Add(Theme aTheme)
        {
            try
            {
                List.Add(aTheme);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
