/*
 * Holds process-wide static settings for SRS optimization and decides which reports it applies to.
 * GetSettings copies child elements of an XML settings node into static fields, then formats
 * SQLConnString from the template. LoadExceptionDictionary parses line-based text into upper-cased
 * report and column exception lists. ReportQualifiesForOptimization checks a report against the
 * report list. Because all state is shared and static, both loaders should run before the
 * connection string or the qualification check is relied on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Timers;
using System.Security.Cryptography;

namespace SRS_Reporting_Services_Server.SRSPerformance
{
    #region SQL CLR Classes
    public class clsSRSPerformance
    {
        #region Variables

        public const string DBSchema = "dbo";
        /// <summary>
        /// LoadExceptionDictionary upper-cases entries and appends them without clearing, so each
        /// load adds to what is already here.
        /// </summary>
        public static List<string> ReportExceptionList = new List<string>();
        public static List<string> ColumnExceptionList = new List<string>();
        static List<string> DefRpts;
        public static string SMessage = String.Empty;

        /// <summary>
        /// Holds the unformatted template, placeholders included, until GetSettings formats it.
        /// </summary>
        public static string SQLConnString = SQLConnStringTemplate;
        /// <summary>
        /// Placeholders in order: server, database, user, password, integrated-security flag.
        /// </summary>
        private const string SQLConnStringTemplate = @"Data Source='{0}';Initial Catalog='{1}';User Id={2};Password={3};Integrated Security={4};Asynchronous Processing=True";
        /// <summary>
        /// Uses the same placeholder order as SQLConnStringTemplate but is not formatted in this
        /// class.
        /// </summary>
        public static string SRSSQLConnString = @"Data Source='{0}';Initial Catalog='{1}';User Id={2};Password={3};Integrated Security={4};Asynchronous Processing=True";
        public static bool UseLegacyReporting = true;

        static String SQLServerName { get; set; }
        public static string DBName { get; set; }
        static string SRSDBName { get; set; }
        static String UserID { get; set; }
        static String Password { get; set; }
        static Boolean IntegratedSecurity = false;
        public static String DSNName { get; set; }
        /// <summary>
        /// Global variable of SRS Settings
        /// </summary>
        public static System.Xml.XmlNode XNSRSPerformanceSettings { get; set; }
        /// <summary>
        /// Connnection Method E,S,D
        /// </summary>
        public static string ConnnectionMethod { get; set; }
        /// <summary>
        /// Global variable of datasource connection string
        /// </summary>
        public static string ConnectionString { get; set; }
        /// <summary>
        /// Global variable of SRS Service Address
        /// </summary>
        public static string SRSServiceAddress { get; set; }
        /// <summary>
        /// Global variable to capture connection method
        /// </summary>
        public static string ConnectionMethod = "1";
        /// <summary>
        /// Global variable to capture threshold size
        /// </summary>
        public static int ApplyForDataGreaterThan = 0;
        #endregion

        #region SQL CLR Methods

        /// <summary>
        /// Method to get all SRS Optimization Settings
        /// </summary>
        /// <param name="xnSRSOptimization"></param>
        public static void GetSettings(System.Xml.XmlNode xnSRSOptimization)
        {
            try
            {
                //store global variable
                XNSRSPerformanceSettings = xnSRSOptimization;
                // On a null node only the stored settings node becomes null; every other field
                // keeps its previous value.
                if (xnSRSOptimization != null)
                {
                    if (xnSRSOptimization.SelectSingleNode("SQLServerName") != null)
                    {
                        // An empty server name keeps any earlier value and only writes a debug
                        // note when debugging is on.
                        if (String.IsNullOrEmpty(xnSRSOptimization.SelectSingleNode("SQLServerName").InnerText))
                        {
                            if (clsHelper.printDebug) clsDebug.WriteDebug("SRS Optimization switched off: ", "SQLServerName not captured");
                        }
                        else
                        {
                            SQLServerName = xnSRSOptimization.SelectSingleNode("SQLServerName").InnerText;
                        }
                    }
                    if (xnSRSOptimization.SelectSingleNode("DatabaseName") != null)
                    {
                        if (String.IsNullOrEmpty(xnSRSOptimization.SelectSingleNode("DatabaseName").InnerText))
                        {
                            if (clsHelper.printDebug) clsDebug.WriteDebug("SRS Optimization switched off: ", "DatabaseName not captured");
                        }
                        else
                        {
                            DBName = xnSRSOptimization.SelectSingleNode("DatabaseName").InnerText.Trim();
                            // The SRS database name is derived from the trimmed name, e.g. "Sales"
                            // gives "Sales_SRS".
                            SRSDBName = DBName + "_SRS";
                        }
                    }
                    if (xnSRSOptimization.SelectSingleNode("UserId") != null)
                    {
                        // Read before Authentication is checked, so that check can still clear
                        // these credentials.
                        UserID = xnSRSOptimization.SelectSingleNode("UserId").InnerText.Trim();
                    }
                    if (xnSRSOptimization.SelectSingleNode("Password") != null)
                    {
                        Password = xnSRSOptimization.SelectSingleNode("Password").InnerText.Trim();
                    }
                    if (xnSRSOptimization.SelectSingleNode("ConnnectionMethod") != null)
                    {
                        // The same element is read again below into ConnnectionMethod, so both
                        // fields end up with the same text.
                        ConnectionMethod = xnSRSOptimization.SelectSingleNode("ConnnectionMethod").InnerText;
                    }
                    if (xnSRSOptimization.SelectSingleNode("UseLegacy") != null)
                    {
                        // Only "N" in any case switches legacy reporting off; any other value
                        // leaves the current setting unchanged.
                        if (xnSRSOptimization.SelectSingleNode("UseLegacy").InnerText.ToUpper() == "N")
                        {
                            UseLegacyReporting = false;
                        }
                    }

                    #region DataSource Settings

                    //DSN Name
                    if (xnSRSOptimization.SelectSingleNode("DSNName") != null)
                    {
                        DSNName = xnSRSOptimization.SelectSingleNode("DSNName").InnerText;
                    }

                    #region Get Application Threshold to apply SRS optimization

                    if (xnSRSOptimization.SelectSingleNode("ApplyForDataGreaterThan") != null)
                    {
                        // The value is read in megabytes and stored in bytes, e.g. "5" gives 5 *
                        // 1048576 = 5242880. Non-numeric text makes int.Parse throw, and values of
                        // 2048 or more do not fit in an int.
                        ApplyForDataGreaterThan = int.Parse(xnSRSOptimization.SelectSingleNode("ApplyForDataGreaterThan").InnerText) * 1048576;
                    }

                        #endregion
                    #region Determine if DefRpts is applicable
                    if (xnSRSOptimization.SelectSingleNode("DefinedReports") != null)
                    {
                        // Split keeps empty entries, so "A;B;" yields "A", "B" and "".
                        DefRpts = new List<string>(xnSRSOptimization.SelectSingleNode("DefinedReports").InnerText.Split(';'));
                    }
                    #endregion
                    if (xnSRSOptimization.SelectSingleNode("ConnnectionMethod") != null)
                    {
                        ConnnectionMethod = xnSRSOptimization.SelectSingleNode("ConnnectionMethod").InnerText;
                    }
                    if (xnSRSOptimization.SelectSingleNode("Authentication") != null)
                    {
                        // "1" means SQL login and "2" means integrated security. Any other value
                        // leaves IntegratedSecurity as it was.
                        if (xnSRSOptimization.SelectSingleNode("Authentication").InnerText == "1")
                        {
                            IntegratedSecurity = false;
                        }
                        if (xnSRSOptimization.SelectSingleNode("Authentication").InnerText == "2")
                        {
                            IntegratedSecurity = true;
                            // Credentials are cleared so the formatted string carries an empty
                            // user and password under integrated security.
                            Password = null;
                            UserID = null;
                        }
                    }
                    if (xnSRSOptimization.SelectSingleNode("ConnectionString") != null)
                    {
                        //sysc-2364
                        if (!String.IsNullOrEmpty(xnSRSOptimization.SelectSingleNode("ConnectionString").InnerText))
                        {
                            // An empty element keeps any previously stored connection string.
                            ConnectionString = xnSRSOptimization.SelectSingleNode("ConnectionString").InnerText;
                        }
                    }
                    if (xnSRSOptimization.SelectSingleNode("SRSServiceAddress") != null)
                    {
                        SRSServiceAddress = xnSRSOptimization.SelectSingleNode("SRSServiceAddress").InnerText;
                    }
                    // The connection string is rebuilt from the template on every call, so a
                    // later call picks up the current values.
                    // A bool formats as "True" or "False", which the connection string parser
                    // accepts for Integrated Security.
                    SQLConnString = String.Format(SQLConnStringTemplate, SQLServerName, DBName, UserID, Password, IntegratedSecurity);
                    #endregion

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void LoadExceptionDictionary(String IMPSRE)
        {
            try
            {
                // Null or empty input adds nothing to either list.
                if (!String.IsNullOrEmpty(IMPSRE))
                {
                    using (StringReader sr = new StringReader(IMPSRE))
                    {
                        String sRecord;
                        while ((sRecord = sr.ReadLine()) != null)
                        {
                            if (!String.IsNullOrEmpty(sRecord))
                            {
                                // A record whose first character is ';' is treated as a comment
                                // and skipped.
                                if (sRecord.Substring(0, 1) != ";")
                                {
                                    String sFileName = String.Empty;
                                    // Records of one to three characters are ignored. Longer ones
                                    // carry a type code and one separator character before the
                                    // name.
                                    if (sRecord.Length > 3)
                                    {
                                        // The code is case-sensitive: only an upper-case 'V' marks
                                        // a column exception, and any other code is a report
                                        // exception.
                                        if (sRecord.Substring(0, 1) == "V")
                                        {
                                            ColumnExceptionList.Add(sRecord.Substring(2).ToUpper());
                                        }
                                        else
                                        {
                                            // The first two characters are dropped, e.g.
                                            // "R,MyReport" stores "MYREPORT".
                                            sFileName = sRecord.Substring(2);
                                            ReportExceptionList.Add(sFileName.ToUpper());
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading is rethrown as a new Exception whose message keeps the
                // original text.
                throw new Exception("Unable to Load Exception Dictionary : " + ex.Message);
            }
        }

        /// <summary>
        /// Identifies if report qualifies fro SRS Optimization
        /// </summary>
        /// <param name="XMLFileName"></param>
        /// <param name="BOName"></param>
        /// <returns>True - Report can be optimized, false - report cannot be Optimizied</returns>
        public static Boolean ReportQualifiesForOptimization(string ReportId, string XMLFileName, string BOName)
        {
            try
            {
                // A report qualifies unless its back-office name or its report id matches an
                // exception entry.
                Boolean bResult = true;

                //Check if Report and Backoffice name in exception table
                if (ReportExceptionList.Contains(BOName.ToUpper())) { bResult = false; }

                // Matching is case-insensitive through upper-casing, e.g. id "myReport" matches
                // the entry "MYREPORT". A null id or name throws before the check completes.
                if (ReportExceptionList.Contains(ReportId.ToUpper())) { bResult = false; }
                
                return bResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }

    #endregion
}
