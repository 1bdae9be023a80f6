using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using SRS_Reporting_Services_Server.Encryption;
using SRS_Reporting_Services_Server.SRSPerformance;
using SRS_Reporting_Services_Server.Scheduler.SchedulerClass;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    // Program's start: getCommandLine on the sample inputs of stubs/Start, then each action's first step.
    public class ProgramTests : IDisposable
    {
        static readonly string output = Path.GetDirectoryName(typeof(clsHelper).Assembly.Location);
        readonly string service = Path.Combine(Path.GetTempPath(), "ProgramTests_" + Guid.NewGuid().ToString("N"));
        readonly List<string> files = new List<string>();
        readonly List<string> baseDirNames = new List<string>();
        readonly IDisposable hostData = TestSession.KeepHostData();

        // The installer's registry values BaseDir<n> naming the program folder: here the StartupPath the tests run with, and the
        // program's own folder for the program started as its own process.
        public ProgramTests()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\BELMEVEL\e.net solutions");
            foreach (string folder in new[] { Application.StartupPath, output })
            {
                if (key.GetValueNames().Any(name => name.ToUpper().StartsWith("BASEDIR") && key.GetValue(name).ToString().ToUpper() == folder.ToUpper())) { continue; }
                string name = "BaseDir" + Enumerable.Range(1, 9).First(n => key.GetValue("BaseDir" + n) == null);
                key.SetValue(name, folder);
                baseDirNames.Add(name);
            }
            key.Close();   // written through to Mono's registry files, where the program's own process reads it
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\BELMEVEL\e.net solutions"))
            {
                foreach (string name in baseDirNames) { key.DeleteValue(name, false); }
            }
            hostData.Dispose();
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

        [Fact]
        public void RunInputStartsTheRunAction()
        {
            TestSession.RunProgramStep("getCommandLine", Sample("run"));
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
            TestSession.RunProgramStep("getCommandLine", Sample("menu"));
            Assert.Equal(clsHelper.EnumReportAction.actionRunMenu, clsHelper.action);
        }

        // The program started from its folder with the design input: the designer program it starts (the stand-in logs each
        // template it is given) finds the document template unpacked from the report service.
        [Fact]
        public void DesignInputOpensTheDocumentTemplateInTheDesigner()
        {
            string log = Path.Combine(output, "ReportDesigner.log");
            int logged = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            using (Process program = Start("\"" + Sample("design") + "\""))
            {
                Assert.True(program.WaitForExit(60000));
            }
            string line = null;
            for (int i = 0; i < 300 && line == null; i++, Thread.Sleep(100))
            {
                line = File.Exists(log) ? File.ReadAllLines(log).Skip(logged).FirstOrDefault(l => l.Contains("invoice.rpt")) : null;
            }
            Assert.NotNull(line);
            string[] fields = line.Split('\t');
            Assert.Equal("found", fields.Last());
            Directory.Delete(Path.GetDirectoryName(fields[1]), true);
        }

        [Fact]
        public void MissingInputFileStopsTheStart()
        {
            string missing = Path.Combine(service, "missing.xml");
            InvalidProgramException error = Assert.Throws<InvalidProgramException>(() => TestSession.RunProgramStep("getCommandLine", missing));
            Assert.Contains(missing, error.Message);
        }

        // Main refuses more arguments than the input and the debug switch before it reads its input: started so, the program
        // leaves its input unread, while a start with the right arguments begun after it has read and deleted its own by then.
        [Fact]
        public void TooManyArgumentsEndTheProgramBeforeItReadsItsInput()
        {
            string refused = Sample("menu", "PROGRAMTESTS"), accepted = Sample("menu", "PROGRAMTESTS");
            files.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BELMEVEL\SRS\PROGRAMTESTS.xml");
            using (Process tooMany = Start("\"" + refused + "\" srs001 extra"))
            using (Process right = Start("\"" + accepted + "\""))
            {
                try
                {
                    for (int i = 0; i < 600 && File.Exists(accepted); i++) { Thread.Sleep(100); }
                    Assert.False(File.Exists(accepted));
                    Assert.True(File.Exists(refused));
                }
                finally
                {
                    // both end within this test
                    foreach (Process p in new[] { tooMany, right }) { if (!p.HasExited) { p.Kill(); } p.WaitForExit(); }
                }
            }
        }

        // After a run from the Run start the operator preferences are saved on close (COMSET PR) and the report
        // queue is shown with the run's request.
        [Fact]
        public void RunStartSavesThePreferencesOnCloseAndShowsTheReportQueue()
        {
            TestSession.RunProgramStep("getCommandLine", Sample("run"));
            TestSession.StartUp();
            string preferences = Path.Combine(TestSession.HostData, "Preferences", "ADMIN.xml");
            using (frmRunReport run = new frmRunReport(clsHelper.reportId, clsHelper.reportDescription))
            {
                run.Show();
                ((CheckBox)run.Controls.Find("stdchkSavePreferences", true)[0]).Checked = true;
                object button = run.runButton;
                run.RunReport(ref button);
                Assert.DoesNotContain("ar_sales_summary", File.ReadAllText(preferences));
                run.Close();
            }
            Assert.NotNull(XDocument(preferences).SelectSingleNode("/OperatorPreferences/Forms/Report[@Id='ar_sales_summary']"));

            string[] listed = null;
            TestSession.WithDialogs<frmReportQueue>(() => TestSession.RunProgramStep("ShowprintQueue"), queue =>
                listed = queue.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ListView>()).Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
            Assert.Equal(new[] { "ar_sales_summary" }, listed);
        }

        // The unattended schedule SRS1, run as Program runs it, stores its run log (COMSSC ST) with both its reports.
        [Fact]
        public void ScheduleStoresARunLogWithBothReports()
        {
            TestSession.RunProgramStep("getCommandLine", Sample("menu"));
            TestSession.RunProgramStep("StoreAndEncrypt");
            files.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BELMEVEL\SRS\ADMIN.xml");
            clsHelper.operatorNetCode = clsHelper.companyId = clsSRSPerformance.SRSServiceAddress = null;
            TestSession.RunProgramStep("getCommandLine", new BELMEVELEncryption().EncryptXMLString("XSCHXWZY; SRS1; ADMIN"));
            // the encrypted argument names the schedule and the operator whose stored input it reads
            Assert.Equal(clsHelper.EnumReportAction.actionSchedule, clsHelper.action);
            Assert.Equal(new[] { "SRS1", "ADMIN", "EDU1", service }, new[] { clsHelper.scheduleId, clsHelper.operatorNetCode, clsHelper.companyId, clsSRSPerformance.SRSServiceAddress });
            TestSession.StartUp();
            BELMEVELScheduler.ScheduledTasks tasks = new BELMEVELScheduler.ScheduledTasks();
            if (tasks.OpenTask("SRS1") == null)
            {
                // the Windows task that starts the schedule, as stubs/start.sh creates it
                BELMEVELScheduler.Task task = tasks.CreateTask("SRS1");
                task.ApplicationName = "BELMEVELReportingServices.exe";
                task.Comment = "Schedule SRS1";
                task.Save();
            }

            clsScheduler scheduler = new clsScheduler();
            scheduler.RunSchedule();
            scheduler.SaveStoredInfo();

            XmlNode run = XDocument(Path.Combine(TestSession.HostData, "Schedule", "EDU1", "ADMIN", "ST.xml")).SelectSingleNode("/StoredList/Reports[@Id='SRS1']");
            Assert.Equal(new[] { "ar_customer_list", "gl_income_statement" }, run.SelectNodes("Report/@Id").Cast<XmlNode>().Select(a => a.Value));
        }

        static XmlDocument XDocument(string file)
        {
            XmlDocument d = new XmlDocument();
            d.Load(file);
            return d;
        }

        // The program as its own process, started from its folder as the ERP host starts it.
        Process Start(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(output, "BELMEVELReportingServices.exe") + "\" " + arguments)
            {
                UseShellExecute = false, WorkingDirectory = output
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }
    }
}
