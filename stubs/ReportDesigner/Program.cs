// Stand-in for the outside report designer program that clsHelper.launchCrystalReportDesigner starts
// (`ReportDesigner.exe "<template path>" [...]`). It opens nothing: it records which template it was asked to
// open by appending one line to ReportDesigner.log next to itself: time, the arguments, and whether the file exists.
using System;
using System.IO;

namespace ReportDesignerStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string template = args.Length > 0 ? args[0] : "";
            string line = DateTime.Now.ToString("s") + "\t" + string.Join("\t", args) + "\t" + (File.Exists(template) ? "found" : "not found");
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportDesigner.log"), line + Environment.NewLine);
            return args.Length > 0 ? 0 : 1;
        }
    }
}
