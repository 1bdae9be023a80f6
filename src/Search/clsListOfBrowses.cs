/*
 * Plain data holder for one browse entry's names, description, identifier, type and flags.
 */
using System;

namespace SRS_Reporting_Services_Server.Search
{
    public class clsListOfBrowses
    {
        public string BrowseName { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Both flags are public fields preset to "N", not properties.
        /// </summary>
        public string HasBrowse = "N";
        public string HasSystemWide = "N";
        public string Description { get; set; }
        public string ID { get; set; }
        public string Type { get; set; }
    }
}
