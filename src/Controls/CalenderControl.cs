using System;
using System.Windows.Forms;
using XtremeDockingPane;

namespace SRS_Reporting_Services_Server.Controls
{
    /// <summary>
    /// The report scheduler's calendar (mcDay) with the schedule status pane below it. frmMain and
    /// frmScheduleReport drive the calendar; frmMain shows and closes pane 1, the status pane, whose
    /// window is RCpanel, the host of the schedule status grid mcReport.
    /// </summary>
    public partial class CalenderControl : UserControl
    {
        public CalenderControl()
        {
            InitializeComponent();
            CreateStatusPane();
        }

        /// <summary>
        /// Pane 1 is created here, so FindPane(1) and ShowPane(1) find it as soon as the control exists.
        /// It has no close button: the status button and menu item of frmMain are its only switch.
        /// </summary>
        private void CreateStatusPane()
        {
            try
            {
                Pane statusPane = axDockingPane1.CreatePane(1, RCpanel.Width, RCpanel.Height, DockingDirection.DockBottomOf);
                statusPane.Title = clsHelper.getTranslation("Schedule Status");
                statusPane.Options = PaneOptions.PaneNoCloseable;
                statusPane.Handle = RCpanel.Handle.ToInt32();
                // The status grid (frmMain fills it from the run log): schedule, subject, run time, report,
                // the stored run's name (hidden) and the outcome.
                string[] captions = { "Schedule", "Subject", "Date/Time", "Report", "Name", "Status" };
                int[] widths = { 100, 200, 150, 200, 0, 100 };
                for (int i = 0; i < captions.Length; i++)
                {
                    mcReport.Columns.Add(i, clsHelper.getTranslation(captions[i], false), widths[i], true).Visible = i != 4;
                }
                // Showing the pane again also shows the status grid host that was hidden with it.
                Control paneWindow = RCpanel.Parent;
                paneWindow.VisibleChanged += delegate
                {
                    if (paneWindow.Visible)
                    {
                        RCpanel.Visible = true;
                    }
                };
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
