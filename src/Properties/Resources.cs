using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SRS_Reporting_Services_Server.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Properties/Resources.resx that the designer code assigns.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SRS_Reporting_Services_Server.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap browse1 { get { return GetBitmap("browse1"); } }
        internal static Bitmap CHANGE { get { return GetBitmap("CHANGE"); } }
        internal static Bitmap Checkbox { get { return GetBitmap("Checkbox"); } }
        internal static Bitmap Combobox { get { return GetBitmap("Combobox"); } }
        internal static Bitmap Compile { get { return GetBitmap("Compile"); } }
        internal static Bitmap Control_Form { get { return GetBitmap("Control_Form"); } }
        internal static Bitmap Convert { get { return GetBitmap("Convert"); } }
        internal static Bitmap Copy { get { return GetBitmap("Copy"); } }
        internal static Bitmap crystal21 { get { return GetBitmap("crystal21"); } }
        internal static Bitmap Delete { get { return GetBitmap("Delete"); } }
        internal static Bitmap DesignForm { get { return GetBitmap("DesignForm"); } }
        internal static Bitmap DesignReport { get { return GetBitmap("DesignReport"); } }
        internal static Bitmap Event { get { return GetBitmap("Event"); } }
        internal static Bitmap folder1 { get { return GetBitmap("folder1"); } }
        internal static Bitmap FormRun { get { return GetBitmap("FormRun"); } }
        internal static Bitmap Help { get { return GetBitmap("Help"); } }
        internal static Bitmap Home { get { return GetBitmap("Home"); } }
        internal static Bitmap Legend { get { return GetBitmap("Legend"); } }
        internal static Bitmap MoveLeft { get { return GetBitmap("MoveLeft"); } }
        internal static Bitmap MoveRight { get { return GetBitmap("MoveRight"); } }
        internal static Bitmap NewDocument { get { return GetBitmap("NewDocument"); } }
        internal static Bitmap NewReport { get { return GetBitmap("NewReport"); } }
        internal static Bitmap Print { get { return GetBitmap("Print"); } }
        internal static Bitmap PrintSetup { get { return GetBitmap("PrintSetup"); } }
        internal static Bitmap Radiobutton { get { return GetBitmap("Radiobutton"); } }
        internal static Bitmap Redo { get { return GetBitmap("Redo"); } }
        internal static Bitmap RefreshDocView { get { return GetBitmap("RefreshDocView"); } }
        internal static Bitmap Refresh_Cancel { get { return GetBitmap("Refresh_Cancel"); } }
        internal static Bitmap RenameFolder { get { return GetBitmap("RenameFolder"); } }
        internal static Bitmap ReportControl { get { return GetBitmap("ReportControl"); } }
        internal static Bitmap Save { get { return GetBitmap("Save"); } }
        internal static Bitmap SaveAll { get { return GetBitmap("SaveAll"); } }
        internal static Bitmap Select { get { return GetBitmap("Select"); } }
        internal static Bitmap Undo { get { return GetBitmap("Undo"); } }
    }
}
