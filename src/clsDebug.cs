/*
 * Keeps a per-run debug log as a text file in the user's temp directory. CreateDebug picks the
 * file name, stores it in the shared static FilePath and starts the file with the XML held in
 * clsHelper.xmlInput. WriteDebug then appends timestamped lines to that same file. The two
 * WriteBOCallDebug overloads reduce a request XML to a one-line summary and pass it to WriteDebug.
 * CreateDebug must run first: until it does, FilePath is null and the StreamWriter in WriteDebug
 * throws.
 */
using System;
using System.IO;
using System.Xml;

namespace SRS_Reporting_Services_Server
{
   public static class  clsDebug
    {
        public static string FilePath;

        public static void CreateDebug()
        {
            try
            {
                
                // The date part uses hyphens in place of colons, which Windows does not allow in
                // file names, with two spaces before the time; hh is a 12-hour clock.
                FilePath = Path.GetTempPath() + "SRS_" + clsHelper.operatorCode + " " + DateTime.Now.ToString("yyyy-MM-dd  hh-mm-ss") + ".txt";

                // Passing false overwrites any existing file with this name rather than appending
                // to it.
                StreamWriter sw = new StreamWriter(FilePath, false);
                
                sw.WriteLine(clsHelper.xmlInput.OuterXml.ToString());
                sw.Close();
                sw = null;
                
            }
            catch (Exception e)
            {
                throw e;
            }                       
        }

        public static void WriteDebug(string Text1, string Text2 = "")
        {

            try
            {
                // Passing true appends, and the file is opened and closed again on every call.
                StreamWriter sw = new StreamWriter(FilePath, true);
                // With Text2 left at its empty default, the line still ends with the single space
                // before it.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff") + "   " + Text1 + " " + Text2);
                Text1 = Text2 = null;
                sw.Close();
                sw = null;
                                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public static void WriteBOCallDebug(string CallType, ref string XMLIn)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(XMLIn);
                // FunctionObject and FunctionMethod are required: if either is absent, InnerText
                // on the null node throws, the catch below drops it, and no line is logged.
                string sBO = doc.SelectSingleNode("//FunctionObject").InnerText;
                string sMethod = doc.SelectSingleNode("//FunctionMethod").InnerText;
                string sType = "";
                if (doc.SelectSingleNode("//FileType") != null)
                {
                    sType = doc.SelectSingleNode("//FileType").InnerText;
                }

                // With FileType absent, the line ends "Function=" followed by nothing.
                string sText = "BO=" + sBO + " Method=" + sMethod + " Function=" + sType;
                WriteDebug(CallType, sText);
            }
            catch (Exception)
            {
                
            }
        }

        public static void WriteBOCallDebug(string CallType, ref string XMLIn, ref string FileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(XMLIn);
                string sBO = doc.SelectSingleNode("//FunctionObject").InnerText;
                string sMethod = doc.SelectSingleNode("//FunctionMethod").InnerText;
                string sType = "";
                if (doc.SelectSingleNode("//FileType") != null)
                {
                    sType = doc.SelectSingleNode("//FileType").InnerText;
                }

                // Same summary as the overload above, with the output file name appended.
                string sText = "BO=" + sBO + " Method=" + sMethod + " Function=" + sType + " FileOut=" + FileName;
                WriteDebug(CallType, sText);
            }
            catch (Exception)
            {

            }
        }
    }
}
