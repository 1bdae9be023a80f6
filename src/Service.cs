/*
 * Returns the type-2 SSRSREPORTS rows under the given parent item that have an SSRSFiles entry
 * with the same title in that folder, as a DataSet filled by clsDataAccess.
 */
using System;
using System.Text;
using System.Data;

namespace SRS_Reporting_Services_Server
{
    public partial class Service
    {
        private DataSet getSubMenuForMenu(string sMenuToRetrieve)
        {
            try
            {
                clsDataAccess dNewData = new clsDataAccess();
                DataSet dSet;
                StringBuilder sbMenuSql = new StringBuilder();
                // SORTORDER is sorted as text after conversion to NCHAR(30), so 10 comes before 9,
                // with TITLE breaking ties.
                sbMenuSql.Append("Select * , Convert(NCHAR(30),SORTORDER) from SSRSREPORTS ");
                sbMenuSql.AppendLine(@"where PARENT_ITEM = @sMenuToRetrieve And TYPE = 2 and 
                                        Exists (Select 1 From SSRSFiles Where SSRSFiles.ReportName = SSRSREPORTS.TITLE and FolderName = PARENT_ITEM)");
                sbMenuSql.AppendLine("ORDER BY Convert(NCHAR(30),SORTORDER),TITLE");
                dNewData.CreateParameterizedDataSetOnOperator(sbMenuSql.ToString(), out dSet, sMenuToRetrieve);
                return dSet;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

    }
}
