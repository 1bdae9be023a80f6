using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.Scheduler.SchedulerForms;
using SRS_Reporting_Services_Server.SRSPerformance;
using XtremeCalendarControl;
using Xunit;
using static SRS_Reporting_Services_Server.Tests.TestSession;

namespace SRS_Reporting_Services_Server.Tests
{
    public class SchedulerTests : IDisposable
    {
        readonly frmContainer container;
        readonly frmMain menu;
        // the report service's folder and the calendar file the ERP host stand-in keeps (COMSSC SC); its data is put back after each test
        readonly string service = Path.Combine(Path.GetTempPath(), "srs_sched_" + Guid.NewGuid().ToString("N"));
        readonly string calendar = Path.Combine(HostData, "Schedule", "EDU1", "ADMIN", "SC.xml");
        readonly IDisposable hostData = KeepHostData();
        // a message box that would block is closed and recorded
        readonly MessageBoxes messages = new MessageBoxes();

        // The workspace as Program opens it, on its Report Scheduler pane (shortcut item 102).
        public SchedulerTests()
        {
            clsSRSPerformance.SRSServiceAddress = service;
            container = OpenWorkspace();
            menu = container.frmMainMenu;
        }

        public void Dispose()
        {
            container.Dispose();
            messages.Dispose();
            hostData.Dispose();
            File.Delete(Path.GetTempPath() + frmMain.ScheduleGuid);
            if (Directory.Exists(service)) Directory.Delete(service, true);
        }

        private void ShowScheduler()
        {
            menu.sbMain.Selected = menu.sbMain.FindItem(102);
        }

        private Controls.CalenderControl Day => Member<Controls.CalenderControl>(menu, "dayControl");

        // The schedule dialog as frmMain opens it (ScheduleNewReport, or ScheduledReportEdit on the event in ContextEvent),
        // shown modeless; after a save frmMain loads the calendar again.
        private void Schedule(CalendarEvent edit, Action<frmScheduleReport> fill)
        {
            Controls.CalenderControl day = Day;
            CalendarDataProvider data = Member<CalendarDataProvider>(menu, "pCalendarData");
            menu.ContextEvent = edit;
            using (frmScheduleReport form = new frmScheduleReport(ref day, Path.GetTempPath() + frmMain.ScheduleGuid, ref data))
            {
                if (edit == null) form.CreateNewEvent(); else form.ModifyEvent(edit);
                form.Show();
                typeof(frmScheduleReport).GetField("bWarningDisplayed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                fill(form);
                Member<Button>(form, "btnSave").PerformClick();
            }
            Call(menu, "LoadSchedule");
            Assert.Empty(messages.Shown);
        }

        // A report picked in the dialog's menu tree and added with the Add button.
        private static void AddReport(frmScheduleReport form, string report)
        {
            TreeView tree = Member<TreeView>(form, "trvReports");
            tree.SelectedNode = All(tree.Nodes).First(n => n.Text == report);
            Member<Button>(form, "btnAdd").PerformClick();
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        // The schedules the report service keeps: id -> (report, ScheduleId, Options) of each report.
        private Dictionary<string, string[][]> ServiceSchedules()
        {
            return Directory.GetFiles(Path.Combine(service, "Schedules"), "EDU1_*.xml").ToDictionary(f => Path.GetFileNameWithoutExtension(f).Substring(5), f =>
            {
                XmlDocument d = new XmlDocument();
                d.Load(f);
                return d.SelectNodes("//SRSReportSchedule").Cast<XmlNode>().Select(r =>
                {
                    XmlDocument o = new XmlDocument();
                    o.LoadXml(r["ReportOptions"].InnerText);
                    return new[] { o.SelectSingleNode("//ReportName").InnerText, r["ScheduleId"].InnerText, o.SelectSingleNode("ReportOptions/Options").InnerText };
                }).ToArray();
            });
        }

        private int[] CalendarEventIds()
        {
            XmlDocument d = new XmlDocument();
            d.Load(calendar);
            return d.SelectNodes("/Calendar/Event/@Id").Cast<XmlNode>().Select(a => int.Parse(a.Value)).ToArray();
        }

        // The status pane lists the run log the schedule action stored (COMQSC FT=ST), a failed report with its
        // error; deleting a run's row removes it from the stored log.
        [Fact]
        public void StatusPaneListsTheRunLogAndDeletesARun()
        {
            string log = Path.Combine(HostData, "Schedule", "EDU1", "ADMIN", "ST.xml");
            File.WriteAllText(log, "<StoredList><Reports Id=\"SRS1\" DateTime=\"" + DateTime.Now + "\" Subject=\"Month end\"><Errors/>"
                + "<Report Id=\"ar_customer_list\" Description=\"Customer List\" Name=\"run1\"><Errors/></Report>"
                + "<Report Id=\"no_report\" Description=\"Missing Report\"><Errors><Error>No access</Error></Errors></Report></Reports></StoredList>");
            ShowScheduler();
            AxXtremeReportControl.AxReportControl grid = Day.mcReport;
            Assert.Equal(2, grid.Records.Count);
            XtremeReportControl.ReportRecord done = grid.Records.get_Record(0), failed = grid.Records.get_Record(1);
            Assert.Equal(new object[] { "SRS1", "Month end", "Customer List", "run1", clsHelper.getTranslation("Successful", true) },
                new[] { 0, 1, 3, 4, 5 }.Select(i => done[i].Value));
            Assert.Equal(clsHelper.getTranslation("Failed", true), failed[5].Value);
            Assert.Equal("No access", failed.Childs.get_Record(0)[1].Value);

            grid.Rows[0].Selected = true;
            Member<ToolStripMenuItem>(menu, "cmDeleteScheduled").PerformClick();
            Assert.DoesNotContain("run1", File.ReadAllText(log));
            Assert.Equal(1, grid.Records.Count);
        }

        // The scheduler pane shows the events of the calendar file (COMQSC SC) on their days.
        [Fact]
        public void SchedulerPaneShowsTheCalendarFileEventsOnTheirDays()
        {
            DateTime monday = DateTime.Today.AddDays(8 - (int)DateTime.Today.DayOfWeek);
            File.WriteAllText(calendar, "<Calendar NextId=\"3\"><Event Id=\"1\" Subject=\"Month end\" StartTime=\"" + monday.AddHours(10).ToString("s")
                + "\" EndTime=\"" + monday.AddHours(10.5).ToString("s") + "\"/><Event Id=\"2\" Subject=\"Weekly sales\" StartTime=\"" + monday.AddHours(8).ToString("s")
                + "\" EndTime=\"" + monday.AddHours(8.2).ToString("s") + "\"><Recurrence StartDate=\"" + monday.ToString("s") + "\" StartTime=\"" + monday.AddHours(8).ToString("s")
                + "\" EndMethod=\"2\"><Options RecurrenceType=\"2\" WeeklyDayOfWeekMask=\"10\"/></Recurrence></Event></Calendar>");
            ShowScheduler();
            CalendarDataProvider shown = Day.mcDay.DataProvider;
            Func<DateTime, string[]> subjects = d => Enumerable.Range(0, shown.RetrieveDayEvents(d).Count).Select(i => shown.RetrieveDayEvents(d).get_Event(i).Subject).ToArray();
            Assert.Equal(new[] { "Weekly sales", "Month end" }, subjects(monday));
            Assert.Empty(subjects(monday.AddDays(1)));
            Assert.Equal(new[] { "Weekly sales" }, subjects(monday.AddDays(2)));
        }

        // A new schedule with one report on Saved options is kept by the report service with PR, and its
        // calendar event is stored (COMSSC SC); one whose schedule text was cleared is refused.
        [Fact]
        public void NewScheduleKeepsSavedOptionsOnTheServiceAndItsEvent()
        {
            ShowScheduler();
            Schedule(null, form =>
            {
                AddReport(form, "Sales Summary");
                Member<DateTimePicker>(form, "dtpDateStart").Value = DateTime.Today.AddDays(1);
                TextBox text = Member<TextBox>(form, "txtScheduleText");
                text.Text = "";
                Call(form, "txtScheduleText_KeyUp", text, new KeyEventArgs(Keys.Back));
            });
            Schedule(null, form =>
            {
                AddReport(form, "Sales Summary");
                Member<RadioButton>(form, "rbPreference").Checked = true;
                Member<DateTimePicker>(form, "dtpDateStart").Value = DateTime.Today.AddDays(1);
            });
            var kept = Assert.Single(ServiceSchedules());
            Assert.Equal(new[] { new[] { "Sales Summary", kept.Key, "PR" } }, kept.Value);
            Assert.Equal(new[] { "SRS" + Assert.Single(CalendarEventIds()) }, new[] { kept.Key });
        }

        // Editing a weekly schedule (another day, one more report) replaces the service's copy under the new
        // event's id.
        [Fact]
        public void EditingAWeeklyScheduleReplacesTheServiceCopyUnderTheNewId()
        {
            ShowScheduler();
            Schedule(null, form =>
            {
                AddReport(form, "Customer List");
                Member<RadioButton>(form, "rbWeekly").Checked = true;
                Member<CheckBox>(form, "chkMonday").Checked = true;
            });
            string first = Assert.Single(ServiceSchedules()).Key;
            DateTime monday = DateTime.Today.AddDays(8 - (int)DateTime.Today.DayOfWeek);
            CalendarEvent occurrence = Day.mcDay.DataProvider.RetrieveDayEvents(monday).get_Event(0);

            Schedule(occurrence, form =>
            {
                AddReport(form, "Sales Summary");
                Member<CheckBox>(form, "chkTuesday").Checked = true;
            });
            var kept = Assert.Single(ServiceSchedules());
            Assert.NotEqual(first, kept.Key);
            Assert.Equal(new[] { "SRS" + Assert.Single(CalendarEventIds()) }, new[] { kept.Key });
            Assert.Equal(new[] { new[] { "Customer List", kept.Key, "DF" }, new[] { "Sales Summary", kept.Key, "DF" } }, kept.Value);
        }

        // Deleting a schedule's event (after its confirmation) removes the schedule from the report service and
        // the event from the calendar file.
        [Fact]
        public void DeletingAScheduleRemovesItFromTheServiceAndTheCalendar()
        {
            ShowScheduler();
            Schedule(null, form =>
            {
                AddReport(form, "Customer List");
                Member<DateTimePicker>(form, "dtpDateStart").Value = DateTime.Today.AddDays(1);
            });
            Assert.Single(ServiceSchedules());
            menu.ContextEvent = Day.mcDay.DataProvider.GetEvent(CalendarEventIds()[0]);
            messages.Answer = DialogResult.Yes;   // the confirmation
            Application.DoEvents();   // what is left in the thread's queue would otherwise end the message box's modal loop at once
            Call(menu, "ScheduledReportDelete");
            Assert.StartsWith(clsHelper.getTranslation("Confirm Delete", false) + ": ", Assert.Single(messages.Shown));
            Assert.Empty(ServiceSchedules());
            Assert.Empty(CalendarEventIds());
        }
    }
}
