using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using SRS_Reporting_Services_Server.Encryption;
using SRS_Reporting_Services_Server.SRSPerformance;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    // Program's start: getCommandLine on the sample inputs of stubs/Start, then each action's first step.
    public class ProgramTests : IDisposable
    {
        static readonly string output = Path.GetDirectoryName(typeof(clsHelper).Assembly.Location);
        readonly string service = Path.Combine(Path.GetTempPath(), "ProgramTests_" + Guid.NewGuid().ToString("N"));
        readonly List<string> files = new List<string>();
        readonly string baseDirName;

        // The installer's registry value BaseDir<n> naming the program folder: here the StartupPath the tests run with.
        public ProgramTests()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\BELMEVEL\e.net solutions");
            foreach (string name in key.GetValueNames())
            {
                if (name.ToUpper().StartsWith("BASEDIR") && key.GetValue(name).ToString().ToUpper() == Application.StartupPath.ToUpper()) { return; }
            }
            for (int n = 1; baseDirName == null; n++)
            {
                if (key.GetValue("BaseDir" + n) == null) { baseDirName = "BaseDir" + n; }
            }
            key.SetValue(baseDirName, Application.StartupPath);
        }

        public void Dispose()
        {
            if (baseDirName != null) { Registry.LocalMachine.CreateSubKey(@"Software\BELMEVEL\e.net solutions").DeleteValue(baseDirName, false); }
            foreach (string f in files) { File.Delete(f); }
            if (Directory.Exists(service)) { Directory.Delete(service, true); }
        }

        // The sample input with the report service's folder filled in, as stubs/start.sh does.
        string Sample(string action, string operCode = "ADMIN")
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, File.ReadAllText(Path.Combine(output, "Start", action + ".xml")).Replace("@SERVICE@", service).Replace("OperCode=\"ADMIN\"", "OperCode=\"" + operCode + "\""));
            files.Add(file);
            return file;
        }

        static void Invoke(string method, params object[] args)
        {
            try { typeof(clsHelper).Assembly.GetType("SRS_Reporting_Services_Server.Program").GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        [Fact]
        public void RunInputStartsTheRunAction()
        {
            Invoke("getCommandLine", Sample("run"));
            Assert.Equal(clsHelper.EnumReportAction.actionRun, clsHelper.action);
            Assert.Equal("ar_sales_summary", clsHelper.reportId);
            Assert.Equal("Sales Summary", clsHelper.reportDescription);
            Assert.Equal("ADMIN", clsHelper.operatorCode);
            Assert.Equal("EDU1", clsHelper.companyId);
            Assert.Equal("dd/MM/yyyy", clsHelper.shortDateFormat);
            Assert.True(clsHelper.allowedToSchedule);
            Assert.Equal(service, clsSRSPerformance.SRSServiceAddress);
        }

        [Fact]
        public void MenuInputStartsTheWorkspace()
        {
            Invoke("getCommandLine", Sample("menu"));
            Assert.Equal(clsHelper.EnumReportAction.actionRunMenu, clsHelper.action);
        }

        [Fact]
        public void DesignInputOpensTheDocumentTemplateInTheDesigner()
        {
            Directory.CreateDirectory(Path.Combine(service, "Templates"));
            foreach (string f in new[] { @"Templates\invoice.rpt", @"System\DocumentConfiguration.xml" })
            {
                File.Copy(Path.Combine(output, "ErpHostData", f), Path.Combine(service, "Templates", Path.GetFileName(f)));
            }
            Invoke("getCommandLine", Sample("design"));
            Assert.Equal(clsHelper.EnumReportAction.actionDesign, clsHelper.action);
            TestSession.LogOnToSampleCompany();
            TestSession.StartUp();
            string preferences = Path.Combine(output, "ErpHostData", "Preferences", "ADMIN.xml"), saved = File.ReadAllText(preferences);
            try
            {
                new clsDesignDocument(clsHelper.documentModuleId, clsHelper.documentType, clsHelper.reportId).LoadDesigner();

                XmlNode folder = clsHelper.xmlPreference.SelectSingleNode("//DeleteDirectories/Directory[last()]/text()");
                Assert.True(File.Exists(Path.Combine(folder.Value, "invoice.rpt")));
                Assert.Contains(folder.Value, File.ReadAllText(preferences));
                Process designer = ((Dictionary<string, Process>)typeof(clsHelper).GetField("reportsInDesigner", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))["invoice"];
                Assert.Contains(folder.Value + "\\invoice.rpt", designer.StartInfo.Arguments);
                Assert.Contains("ReportDesigner.exe", designer.StartInfo.FileName + designer.StartInfo.Arguments);
                Directory.Delete(folder.Value, true);
            }
            finally { File.WriteAllText(preferences, saved); }
        }

        [Fact]
        public void ScheduleArgumentReadsTheStoredInput()
        {
            Invoke("getCommandLine", Sample("menu", "PROGRAMTESTS"));
            Invoke("StoreAndEncrypt");
            string stored = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BELMEVEL\SRS\PROGRAMTESTS.xml";
            files.Add(stored);
            clsHelper.operatorNetCode = clsHelper.companyId = null;

            Invoke("getCommandLine", new BELMEVELEncryption().EncryptXMLString("XSCHXWZY; SRS1; PROGRAMTESTS"));
            Assert.Equal(clsHelper.EnumReportAction.actionSchedule, clsHelper.action);
            Assert.Equal("SRS1", clsHelper.scheduleId);
            Assert.Equal("PROGRAMTESTS", clsHelper.operatorNetCode);
            Assert.Equal("EDU1", clsHelper.companyId);
            Assert.Equal(service, clsSRSPerformance.SRSServiceAddress);
        }

        [Fact]
        public void MissingInputFileStopsTheStart()
        {
            string missing = Path.Combine(service, "missing.xml");
            InvalidProgramException error = Assert.Throws<InvalidProgramException>(() => Invoke("getCommandLine", missing));
            Assert.Contains(missing, error.Message);
        }

        // Main shows its argument errors in a MessageBox; without a display the program can only end there,
        // so this checks that it ends without opening a window and, given too many arguments, before reading its input.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WrongArgumentCountEndsTheProgram(bool tooMany)
        {
            string input = Sample("menu");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(output, "BELMEVELReportingServices.exe") + "\"" + (tooMany ? " \"" + input + "\" srs001 extra" : ""))
            {
                UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true
            };
            start.EnvironmentVariables.Remove("DISPLAY");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(start))
            {
                string errors = program.StandardError.ReadToEnd() + program.StandardOutput.ReadToEnd();
                Assert.True(program.WaitForExit(60000));
                Assert.NotEqual(0, program.ExitCode);
                Assert.Contains("Could not open display", errors);
            }
            Assert.True(File.Exists(input));
        }
    }
}
