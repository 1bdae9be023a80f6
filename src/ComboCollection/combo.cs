/*
 * Holds one combo's name, simple flag, selected index and an 80-by-3 string table.
 */
using System;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.ComboCollection
{
   public class combo
    {
        public string Name;
        public bool IsSimple;
        public int SelectedIndex;
        public string[,] Enum = new string[80, 3];
    }
}
