using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// Reads the reporting tables (SSRSREPORTS, SSRSFiles) of the SQL Server database named by the
    /// connection string "SRSReports" of the program's configuration file.
    /// </summary>
    public class clsDataAccess
    {
        private const string ConnectionStringName = "SRSReports";

        public clsDataAccess()
        {
        }

        /// <summary>
        /// Fills a new DataSet with the rows of sql, whose one parameter @sMenuToRetrieve takes value.
        /// </summary>
        public void CreateParameterizedDataSetOnOperator(string sql, out DataSet dataSet, string value)
        {
            try
            {
                ConnectionStringSettings connectionString = ConfigurationManager.ConnectionStrings[ConnectionStringName];
                if (connectionString == null)
                {
                    throw new ConfigurationErrorsException(clsHelper.getTranslation("The configuration file has no connection string") + " " + ConnectionStringName);
                }
                dataSet = new DataSet();
                using (SqlConnection connection = new SqlConnection(connectionString.ConnectionString))
                using (SqlCommand command = new SqlCommand(sql, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    command.Parameters.AddWithValue("@sMenuToRetrieve", value);
                    adapter.Fill(dataSet);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
