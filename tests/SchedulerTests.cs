using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    public class SchedulerTests : IDisposable
    {
        readonly frmContainer container;
        readonly frmMain menu;

        // The workspace as Program opens it, on its Report Scheduler pane (shortcut item 102).
        public SchedulerTests()
        {
            TestSession.StartWorkspace();
            container = new frmContainer();
            container.Show();
            menu = container.frmMainMenu;
        }

        public void Dispose()
        {
            container.Dispose();
        }

        private object Call(string method, params object[] args)
        {
            try { return typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private T Field<T>(string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
        }

        private void ShowScheduler()
        {
            Call("sbMain_SelectedChanged", menu.sbMain, new AxXtremeShortcutBar._DShortcutBarEvents_SelectedChangedEvent { item = menu.sbMain.FindItem(102) });
        }

        // Jobs 29-31: a click on an empty slot leaves Create Schedule on the toolbar, a click on an event Edit and Delete.
        [Fact]
        public void ToolbarOffersCreateOnAnEmptySlotAndEditAndDeleteOnAnEvent()
        {
            ShowScheduler();
            ToolStrip toolbar = Field<ToolStrip>("tsSchedule");
            Func<string, bool> enabled = tip => toolbar.Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == clsHelper.getTranslation(tip, false)).Enabled;

            Call("EnableScheduleItems", false);
            Assert.True(enabled("Create Schedule"));
            Assert.False(enabled("Edit Schedule"));
            Assert.False(enabled("Delete Schedule"));

            Call("EnableScheduleItems", true);
            Assert.False(enabled("Create Schedule"));
            Assert.True(enabled("Edit Schedule"));
            Assert.True(enabled("Delete Schedule"));
        }

        // Job 32: the status pane lists the run log the schedule action stored (COMQSC FT=ST), a failed report with its
        // error; deleting a run's row removes it from the stored log.
        [Fact]
        public void StatusPaneListsTheRunLogAndDeletesARun()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErpHostData", "Schedule", "EDU1", "ADMIN", "ST.xml");
            File.WriteAllText(log, "<StoredList><Reports Id=\"SRS1\" DateTime=\"" + DateTime.Now + "\" Subject=\"Month end\"><Errors/>"
                + "<Report Id=\"ar_customer_list\" Description=\"Customer List\" Name=\"run1\"><Errors/></Report>"
                + "<Report Id=\"no_report\" Description=\"Missing Report\"><Errors><Error>No access</Error></Errors></Report></Reports></StoredList>");
            try
            {
                ShowScheduler();
                AxXtremeReportControl.AxReportControl grid = Field<Controls.CalenderControl>("dayControl").mcReport;
                Assert.Equal(2, grid.Records.Count);
                XtremeReportControl.ReportRecord done = grid.Records.get_Record(0), failed = grid.Records.get_Record(1);
                Assert.Equal(new object[] { "SRS1", "Month end", "Customer List", "run1", clsHelper.getTranslation("Successful", true) },
                    new[] { 0, 1, 3, 4, 5 }.Select(i => done[i].Value));
                Assert.Equal(clsHelper.getTranslation("Failed", true), failed[5].Value);
                Assert.Equal("No access", failed.Childs.get_Record(0)[1].Value);

                grid.Rows[0].Selected = true;
                Field<ToolStripMenuItem>("cmDeleteScheduled").PerformClick();
                Assert.DoesNotContain("run1", File.ReadAllText(log));
                Assert.Equal(1, grid.Records.Count);
            }
            finally
            {
                File.Delete(log);
            }
        }
    }
}
