/*
 * Holds program-wide static state: a pending tree node, report-designer flags, new-report details,
 * workflow, output and scheduler choices, and the characters barred from names. Every field is
 * public and mutable, with no locking and no reset here, so a value stays as it was last set until
 * some caller changes it. GetIllegalCharacters is the only method, and it turns the
 * barred-character array into display text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SRS_Reporting_Services_Server.Themes;
using System.Xml;


namespace SRS_Reporting_Services_Server
{
 public  static class clsModule
  {
    //for treeView1
    #region TreeView
    public static TreeNode newMenuItem;

     #endregion

    //for SaveAs
     public static bool newItemAdded = false;

    //for Spool Options
     public static char[] illegalCharacter = new char[] { ';', '\\', '\'', '|', '/', '*', ':', '>', '<', '?', 
                                                    '&', '\"'};

     #region SpoolOptions
     public static int GroupIndex = 0;
     public static int OperatorIndex = 0;

     public static string GroupText = null;
     public static string OperatorText = null;
     #endregion

     //to get Illegal Charavter List
     public static string GetIllegalCharacters()
     {
         try
         {
             // The string starts as null. Concatenating null with a char treats it as empty, so
             // the first pass yields just that character and a space.
             string strCharList = null;
             foreach (char c in illegalCharacter)
             {
                 strCharList = strCharList + c + " ";
             }
             // Each of the 12 characters adds two characters, giving a length of 24. Cutting one
             // leaves 23, with single spaces between the characters and none at the end.
             strCharList = strCharList.Substring(0, strCharList.Length - 1);//To remove the last " "

             return strCharList;
         }
         catch (Exception ex)
         {
             throw ex;
         }
     }

     public static bool SaveAsContinue = false;
     public static string SaveThemeAsName = "";

     //for reset
     public static ThemeCollection MyThemeCollection = null;

     #region FromDesignReport

     /// <summary>
     /// This starts at -1, while the four object flags below start false. Each keeps whatever value
     /// was last assigned, for every reader.
     /// </summary>
     public static int AddSection = -1;
     public static bool AddDatabaseObject = false;
     public static bool AddTextObject = false;
     public static bool AddLineObject = false;
     public static bool AddBoxObject = false;

     public static string ObjArea = null;
     public static string ObjReportName = null;
     public static bool srsMenuItemAdded;

 
     #endregion

     #region NewReport

     public static string NewReportCode = null;
     public static string NewReportType = null;
     public static string NewReportName = null;
     public static string NewBOName = null;
     public static string NewPath = null;
     public static string NewXml = null;
     public static string NewXsd = null;

     public static bool NewAdd = false;
     public static string NewId = null;
     public static string NewIdParent = null;

     #endregion

     #region WorkFlow

     public static string WFName = null;
     public static int WFReportType = 0;
     public static string WFTables = null;

     #endregion

     #region ReportRequestOutput

     //For Report Request Output to know which Theme was selected
     public static string OutThemeName = "";

     public static bool OutEmail = false;
     public static bool OutExport = false;
     public static bool OutPrint = false;
     public static bool OutPreview = false;
     public static bool OutPrefere = false;
     public static bool OutArchive = false;

     #endregion

     #region Scheduler
     //For Scheduler
     public static  XmlNode schedReportOptions = null;
    public static string otherReportMenuFileName;

     #endregion
     #region saveForSaveAs
     public static bool saveForSaved;

     #endregion

  }
}
