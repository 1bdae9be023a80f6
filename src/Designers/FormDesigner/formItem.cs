/*
 * Holds one form field's settings as public fields: its label, annotation, browse-table and filter
 * lookups, and two fixed-size two-column string tables for enumerated values.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    public class formItem
    {
        public string Name;
        public string LabelText;
        public string Annotation;
        public string BrowseTableName;
        public bool IsSimple;
        public bool FilterValueEnumed;
        /// <summary>
        /// This array never grows, so a row index past 79 throws IndexOutOfRangeException.
        /// </summary>
        public string[,] Enum = new string[80,2];
        /// <summary>
        /// This table is capped at 50 rows.
        /// </summary>
        public string[,] FilterValueEnum = new string[50,2];
        public int EnumCount;
        public int EnumCountFilterValue;
        public string BrowseFilter;
        public string BrowseFilterTableName;
        public string BrowseFilterColumn;
        public string BrowseFilterColumnValue;
        public bool isKey;
        public bool HasRevRel;
        public string StartAt = string.Empty;
        public bool SalHistorySumCtl;
    
	    public formItem()
		{
		}
    }
}
