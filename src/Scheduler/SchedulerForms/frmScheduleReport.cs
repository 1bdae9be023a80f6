/*
 * Runs a dialog that builds or edits one scheduled run of one or more reports and writes it both
 * to the calendar and to the report service. The user moves report nodes from a menu tree into an
 * ordered list, and ListOfReportsToSchedule holds one schedule entry per list line, in the same
 * order, so the two must change together. A caller first runs CreateNewEvent or ModifyEvent; the
 * Load handler then translates the controls, builds the tree and checks the service. Save removes
 * the old events of an edited schedule, adds new calendar events for the chosen pattern, sends the
 * schedule XML and the saved calendar file to the server, and closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using XtremeCalendarControl;
using SRS_Reporting_Services_Server.Controls;
using BELMEVELReportingService.Classes;
using System.Collections.Generic;
using SRS_Reporting_Services_Server.Encryption;


namespace SRS_Reporting_Services_Server.Scheduler.SchedulerForms
{
    public partial class frmScheduleReport : Form
    {
        /// <summary>
        /// Service proxy created by CheckServiceStatus; GetReportSchedule, AddScheduleReport and
        /// DeleteReportSchedule all go through it, so it is null until CheckServiceStatus has run.
        /// </summary>
        private SYSPROSRSServer.SYSPROSRSServer_Class client;
        /// <summary>
        /// One entry per line of lbReportList, kept in the same order; ScheduleOrder is expected to
        /// equal the entry's index, because several methods find or index entries by
        /// lbReportList.SelectedIndex.
        /// </summary>
        private List<SRSReportSchedule> ListOfReportsToSchedule = new List<SRSReportSchedule>();
        /// <summary>
        /// Object passed to AddScheduleReport; SetScheduleID stores the previous GUID and Id here
        /// when an existing schedule is being replaced, and CreateScheduleonServer adds the XML and
        /// the report list just before the call.
        /// </summary>
        private SRSScheduleObject _SRSScheduleObject = new SRSScheduleObject();
        /// <summary>
        /// Starts as a fresh GUID for each form; ModifyEvent replaces it with the GUID stored on
        /// the server, and monthly saves draw a new one for every month. It becomes TaskName in the
        /// task XML and the ScheduleGuid of new report entries.
        /// </summary>
        private string ScheduleGUID = System.Guid.NewGuid().ToString();
        /// <summary>
        /// True until ModifyEvent clears it; it decides whether TranslateFormItems puts in default
        /// values, whether UpdateSubjectText may rewrite the text, and whether SaveSchedule removes
        /// existing events first.
        /// </summary>
        public bool IsNewEvent = true;
        /// <summary>
        /// Calendar whose mcDay data provider creates, adds, deletes and saves every event here;
        /// only the three-argument constructor sets it.
        /// </summary>
        private CalenderControl dayControl;
        /// <summary>
        /// Start of the calendar selection for a new event, or the start time of the event being
        /// edited; the pickers are filled from it when editing.
        /// </summary>
        private DateTime BeginSelection;
        private DateTime EndSelection;
        private string ItemBody = "";
        private string ApplicationPath;
        /// <summary>
        /// Value put in the start date and time pickers for a new event; it is public so the caller
        /// can set it before the form loads.
        /// </summary>
        public DateTime NewBeginDateTime = DateTime.Now;
        /// <summary>
        /// Event being created or edited; each SaveRunReport method adds it to the calendar and
        /// sets it to null after a successful save.
        /// </summary>
        public XtremeCalendarControl.CalendarEvent EditingEvent;
        /// <summary>
        /// Working document that UpdateOptionsXML and GetReportOptions load and then clear again.
        /// </summary>
        private XmlDocument Options;
        /// <summary>
        /// Task collection created in LoadForm and used by CreateDayMonthSchedule and
        /// CreateTHEMonthSchedule to register tasks.
        /// </summary>
        private BELMEVELScheduler.ScheduledTasks scheduledTasks;
        /// <summary>
        /// File that SaveScheduleFileSC deletes, has the calendar provider save, and reads back to
        /// send its contents to the server.
        /// </summary>
        private string SCPath;
        private CalendarDataProvider pCalendarData;
        /// <summary>
        /// Document of event-id groups, fetched by GetMonthlyLinkFile; each Items child lists the
        /// ids of the events that were saved together for one monthly schedule.
        /// </summary>
        private XmlDocument xmlMontlyLink;
        /// <summary>
        /// Items element added by the latest GetMonthlyLinkFile call; each monthly event created in
        /// this save appends its id here.
        /// </summary>
        private XmlNode linkItemNode;
        /// <summary>
        /// Set by ModifyEvent when the edited event is an occurrence or exception of a recurring
        /// pattern; it makes report lookup and deletion search the link groups.
        /// </summary>
        private bool isRecursive = false;
        /// <summary>
        /// Set by any key-up in the schedule text box; after that UpdateSubjectText leaves the text
        /// alone.
        /// </summary>
        bool userChangedScheduleText = false;
        /// <summary>
        /// Combo indexes read by ModifyEvent; they are kept here because the combo items are only
        /// added later in TranslateFormItems.
        /// </summary>
        private int cboFirstIndex;
        private int cboWeekIndex;
        /// <summary>
        /// Makes the saved-options warning show at most once per form instance.
        /// </summary>
        private bool bWarningDisplayed = false;

        /// <summary>
        /// Declaration of the netapi32 NetUserChangePassword function; strings are passed as
        /// Unicode and the integer result is its status code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("netapi32", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern int NetUserChangePassword([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string domain,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string user,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string oldpassword,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string newpassword);


        #region LogonUser

        /// <summary>
        /// Logon type values with the same numbers as the LogonType enum below, used as plain ints
        /// in a LogonUser call.
        /// </summary>
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_LOGON_NETWORK = 3;
        private const int LOGON32_LOGON_BATCH = 4;
        private const int LOGON32_LOGON_SERVICE = 5;
        private const int LOGON32_LOGON_UNLOCK = 7;
        private const int LOGON32_LOGON_NETWORK_CLEARTEXT = 8;
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// Same logon type numbers as an enum, for callers that want typed values; cast to int when
        /// passed to LogonUser.
        /// </summary>
        public enum LogonType : int
        {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }

        /// <summary>
        /// Only one provider value is declared; 0 asks LogonUser to use the default logon provider.
        /// </summary>
        public enum LogonProvider : int
        {
            LOGON32_PROVIDER_DEFAULT = 0
        }

        /// <summary>
        /// Declaration of the advapi32 LogonUser function; on success phToken receives a token
        /// handle, and on failure the error is read through SetLastError.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword,
            int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        #endregion


        #region Constructors
        /// <summary>
        /// Leaves dayControl, SCPath and pCalendarData null, so CreateNewEvent, ModifyEvent and
        /// every save path, which all use the calendar, need the three-argument constructor.
        /// </summary>
        public frmScheduleReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only copied into fields; the form keeps using the same calendar
        /// control and data provider objects the caller holds.
        /// </summary>
        public frmScheduleReport(ref CalenderControl ctlDayControl, string sSCPath, ref CalendarDataProvider pPCalendarData)
        {
            InitializeComponent();

            dayControl = ctlDayControl;
            SCPath = sSCPath;
            pCalendarData = pPCalendarData;

            
        }
        #endregion


        #region Form Load Events

        /// <summary>
        /// Any failure during loading is shown in a message box and is not rethrown, so the form
        /// can still open with part of its setup missing.
        /// </summary>
        private void frmScheduleReport_Load(object sender, EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            }
        }
        #endregion

        #region Tab Control Events
        /// <summary>
        /// Rebuilding the text when the Authentication tab opens keeps the generated schedule text
        /// current after changes made on the other two tabs.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tabPageAuthentication)
                {
                    UpdateSubjectText();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on TabPage select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Buttons On Click Events
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The subject is refreshed first so the saved text matches the final report list
                // and pattern; a blank text is refused.
                UpdateSubjectText();
                if (!ValidateFormOptions()) return;
                SaveSchedule();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Save", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// A tree selection only changes which buttons are enabled; the Add button depends on
        /// whether the selected node is a report.
        /// </summary>
        private void trvReports_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNodeSelected(e.Node);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Refreshes the button states, then sets the option radio buttons to match the newly
        /// selected report's stored option code.
        /// </summary>
        private void lbReportList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TreeNodeSelected(trvReports.SelectedNode);
                UpdateReportDetails();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Double-clicking adds only nodes with image index 2, which AddAvailableReport gives to
        /// report nodes; module and root nodes are ignored. Unlike the Add button, this path does
        /// not rebuild the schedule text here.
        /// </summary>
        private void trvReports_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (trvReports.SelectedNode != null)
                {
                    if (trvReports.SelectedNode.ImageIndex == 2)
                    {
                        AddReport();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Add", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Wait cursor because AddItem creates and loads a run-report form to build the new
                // schedule entry; finally puts the normal cursor back even if that fails.
                Cursor = Cursors.WaitCursor;
                AddReport();
                UpdateSubjectText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Add", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The entry is removed before the schedule text is rebuilt, so the text no longer
                // names the removed report.
                RemoveReport();
                UpdateSubjectText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Remove", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                // The move goes to the schedule list first, then to the list box, and both use the
                // selected index from before the move.
                MoveReportUp();
                UpdateSubjectText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Move", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                MoveReportDown();
                UpdateSubjectText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Move", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Report Form Options Events
        /// <summary>
        /// CheckedChanged fires for the button being cleared as well as for the one being set, so
        /// the option code is written only when this button ends up checked.
        /// </summary>
        private void rbDefault_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                EnableDisableDefineOptions(false);
                if (rbDefault.Checked)
                {
                    UpdateOptionsXML("DF");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        private void rbPreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The warning is shown the first time this handler runs, including when the button
                // is being cleared.
                if (!bWarningDisplayed)
                {
                    MessageBox.Show(clsHelper.getError("420056"), clsHelper.getTranslation("Warning", false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    bWarningDisplayed = true;
                }
                EnableDisableDefineOptions(false);
                // Saved options are loaded into the selected entry before "PR" is written, so the
                // code is written over the options that were just loaded.
                GetSavedOptionsXMLIN();
                if (rbPreference.Checked)
                {
                    UpdateOptionsXML("PR");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        private void rbDefineOptions_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only this option enables the Define options button; the other two handlers
                // disable it.
                EnableDisableDefineOptions(true);
                if (rbDefineOptions.Checked)
                {
                    UpdateOptionsXML("DO");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        private void btnDefineOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // DefineOptions opens a modal run-report form for the selected entry and writes
                // "DO" only if that form returns a node name.
                DefineOptions();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Define Options", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Recurrence Pattern Events
        private void rbOnce_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each pattern handler acts only for the button that became checked; the matching
                // *Checked method enables its option group and the text is regenerated with the
                // new pattern name.
                if (rbOnce.Checked)
                {
                    OnceChecked();
                    UpdateSubjectText();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Once Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        private void rbDaily_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbDaily.Checked)
                {
                    DailyChecked();
                    UpdateSubjectText();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Daily Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void rbWeekly_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbWeekly.Checked)
                {
                    WeeklyChecked();
                    UpdateSubjectText();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Weekly Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        private void rbMonthly_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbMonthly.Checked)
                {
                    MonthlyChecked();
                    UpdateSubjectText();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Monthly Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Added to every weekday check box in CreateControlEvents; it recomputes whether Save is
        /// allowed, since a weekly schedule needs at least one day.
        /// </summary>
        private void day_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TreeNodeSelected(trvReports.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Day check", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Added to every month check box; a monthly schedule with no month checked disables Save.
        /// </summary>
        private void Month_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TreeNodeSelected(trvReports.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Month check", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Only rbMonthDay has this handler, so the else branch covers rbThe: day-of-month uses the
        /// spinner, and "The" uses the nth and weekday combos.
        /// </summary>
        private void rbMonthDay_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbMonthDay.Checked)
                {
                    upDownMonthly.Enabled = true;
                    cboFirst.Enabled = false;
                    cboWeek.Enabled = false;
                }
                else
                {
                    upDownMonthly.Enabled = false;
                    cboFirst.Enabled = true;
                    cboWeek.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Monthly day check", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void chkEndDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The end-date picker is only editable while the end-date box is checked; the save
                // methods also read the picker only when the box is checked.
                dtpEndStart.Enabled = chkEndDate.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on EndDate", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Any key, including arrow and tab keys, counts as a user edit and stops the text from
        /// being generated again.
        /// </summary>
        private void txtScheduleText_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                userChangedScheduleText = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Schedule Text", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Pressing Enter runs the same refresh, validate and save sequence as the Save button.
        /// </summary>
        private void txtConfirmPassword_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    UpdateSubjectText();
                    if (!ValidateFormOptions()) return;
                    SaveSchedule();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Save", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Public Procedures

        /// <summary>
        /// Must be called before the form loads for a new event, because TranslateFormItems reads
        /// EditingEvent.Id into the schedule id box.
        /// </summary>
        public void CreateNewEvent()
        {
            try
            {
                EditingEvent = dayControl.mcDay.DataProvider.CreateEvent();
                IsNewEvent = true;
                bool bSelected = false;
                // Reads the current selection of the calendar's active view into BeginSelection
                // and EndSelection; the selected flag it returns is not used.
                dayControl.mcDay.ActiveView.GetSelection(ref BeginSelection, ref EndSelection, ref bSelected);
                bSelected = false;
                // The end is reset to a fixed 20 minutes after the selection start, matching the
                // EndTime the save methods set.
                EndSelection = BeginSelection.AddMinutes(20);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills the form from an existing calendar event and loads its report list from the
        /// server; it must run before the form loads, because TranslateFormItems then uses
        /// BeginSelection, cboFirstIndex and cboWeekIndex when IsNewEvent is false.
        /// </summary>
        public void ModifyEvent(XtremeCalendarControl.CalendarEvent ModifyEvent)
        {
            try
            {
                // Creates the service client that GetReportSchedule needs later in this method.
                CheckServiceStatus();
                // Cleared before any radio button is set below, so the handlers that fire call
                // UpdateSubjectText, which then returns at once and keeps the stored subject.
                IsNewEvent = false;
                EditingEvent = ModifyEvent;
                BeginSelection = ModifyEvent.StartTime;
                dtpStartTime.Value = BeginSelection;
                dtpDateStart.Value = BeginSelection;
                string sScheduleID = "";
                // An occurrence or exception belongs to a master event, and schedules are stored
                // under the master's id; a plain event uses its own id.
                if (EditingEvent.RecurrenceState == XtremeCalendarControl.CalendarEventRecurrenceState.xtpCalendarRecurrenceOccurrence
                    || EditingEvent.RecurrenceState == XtremeCalendarControl.CalendarEventRecurrenceState.xtpCalendarRecurrenceException)
                {
                    sScheduleID = EditingEvent.RecurrencePattern.MasterEvent.Id.ToString();
                    isRecursive = true;
                }
                else
                {
                    sScheduleID = EditingEvent.Id.ToString();
                }
                txtScheduleId.Text = sScheduleID;

                if (isRecursive)
                {
                    // Set the information on the screen
                    if (EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceDaily)
                    {
                        // Setting Checked fires rbDaily_CheckedChanged, which already calls
                        // DailyChecked; the extra call also covers the case where the button was
                        // already checked and no event fired.
                        rbDaily.Checked = true;
                        upDownDaily.Value = EditingEvent.RecurrencePattern.Options.DailyIntervalDays;
                        DailyChecked();
                    }

                    if (EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceWeekly)
                    {
                        rbWeekly.Checked = true;
                        upDownWeekly.Value = EditingEvent.RecurrencePattern.Options.WeeklyIntervalWeeks;
                        CalendarWeekDay cDays = EditingEvent.RecurrencePattern.Options.WeeklyDayOfWeekMask;

                        // Each bit of the day mask sets one check box; for example a mask of 0x12
                        // (18) checks Monday (0x02) and Thursday (0x10) and clears the rest.
                        chkSunday.Checked = ((int)cDays & 0x01) == 1;
                        chkMonday.Checked = ((int)cDays & 0x02) == 2;
                        chkTuesday.Checked = ((int)cDays & 0x04) == 4;
                        chkWednesday.Checked = ((int)cDays & 0x08) == 8;
                        chkThursday.Checked = ((int)cDays & 0x10) == 16;
                        chkFriday.Checked = ((int)cDays & 0x20) == 32;
                        chkSaturday.Checked = ((int)cDays & 0x40) == 64;
                        WeeklyChecked();
                    }

                    if (EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearly
                        || EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearNth)
                    {
                        // Both yearly types stand for the monthly pattern, because a monthly
                        // schedule is saved as one yearly event per chosen month.
                        rbMonthly.Checked = true;
                        MonthlyChecked();

                        // MonthlyChecked has just set rbMonthDay, so only the nth-weekday case has
                        // to switch to rbThe.
                        if (EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearly)
                        {
                            rbMonthDay.Checked = true;
                            upDownMonthly.Value = EditingEvent.RecurrencePattern.Options.YearlyDayOfMonth;
                        }
                        if (EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearNth)
                        {
                            rbThe.Checked = true;
                            // YearNthWhichDay counts from 1 and the combo from 0: a stored value
                            // of 2 selects index 1 ("second"), and 5 selects index 4 ("last"),
                            // which matches how CreateTHEMonthScheduleServer saves it.
                            cboFirstIndex=EditingEvent.RecurrencePattern.Options.YearNthWhichDay - 1;
                            // GetDayMaskIndex returns 3 to 9 for Sunday to Saturday; subtracting 3
                            // gives the cboWeek index, so a Wednesday mask (0x08) gives 6 and then
                            // index 3.
                            cboWeekIndex = GetDayMaskIndex(EditingEvent.RecurrencePattern.Options);
                            cboWeekIndex -= 3; // correct for index reference
                        }
                        // Must come after rbMonthDay or rbThe is set, because
                        // UpdateMonthyCheckBoxes reads that choice to decide which month field of
                        // each linked event to use.
                        UpdateMonthyCheckBoxes(sScheduleID);
                    }
                    // End the recurrence
                    if (EditingEvent.RecurrencePattern.EndMethod == XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndDate)
                    {
                        // A date end fills and enables the end-date picker; with no end date the
                        // picker is reset to now and disabled.
                        chkEndDate.Checked = true;
                        dtpEndStart.Value = EditingEvent.RecurrencePattern.EndDate;
                    }
                    else
                    {
                        chkEndDate.Checked = false;
                        dtpEndStart.Value = DateTime.Now;
                        dtpEndStart.Enabled = false;
                    }
                }
                else
                {
                    // Setting rbOnce fires its handler; OnceChecked is also called directly so the
                    // group states are correct even when rbOnce was already checked.
                    rbOnce.Checked = true;
                    OnceChecked();
                }

                string EventID = string.Empty;
                XmlNode foundNode;
                XmlNodeList montlyLinkList;
                if (isRecursive)
                {
                    // xmlMontlyLink is only loaded when UpdateMonthyCheckBoxes ran, which is the
                    // monthly case; other recurring patterns fall back to the schedule id box.
                    if (xmlMontlyLink != null)
                    {
                        // Finds the Items group holding an Item whose text equals this id; e.g.
                        // for id 42 it matches <Items><Item>40</Item><Item>42</Item></Items>.
                        foundNode = xmlMontlyLink.SelectSingleNode("//Items [Item= '" + sScheduleID + "']");
                        if (foundNode!=null)
                        {
                            montlyLinkList = foundNode.SelectNodes("Item");
                            // The reports of a monthly group are fetched under the first event id
                            // in the group, with the "SRS" prefix the save methods use.
                            EventID = "SRS" + montlyLinkList[0].InnerText;
                        }
                        // If no group matched, EventID stays empty and the request is sent with an
                        // empty id.
                        ListOfReportsToSchedule = client.GetReportSchedule(clsHelper.OperatorCodeToUse, clsHelper.companyId, EventID).SRSReportScheduleList;
                    }
                    else
                    {
                        ListOfReportsToSchedule = client.GetReportSchedule(clsHelper.OperatorCodeToUse, clsHelper.companyId, "SRS" + txtScheduleId.Text).SRSReportScheduleList;
                    }
                }
                else
                {
                    ListOfReportsToSchedule = client.GetReportSchedule(clsHelper.OperatorCodeToUse, clsHelper.companyId, "SRS" + txtScheduleId.Text).SRSReportScheduleList;
                }
                // The stored GUID of the first entry becomes the form's GUID, which requires the
                // server to return at least one report.
                ScheduleGUID = ListOfReportsToSchedule[0].ScheduleGuid;
                foreach (SRSReportSchedule srS in ListOfReportsToSchedule)
                {
                    XmlDocument xmlOptions = new XmlDocument();
                    // ReportOptions is an XML string; its ReportName element gives the text shown
                    // for the report in the list box.
                    xmlOptions.LoadXml(srS.ReportOptions);
                    lbReportList.Items.Add(xmlOptions.SelectSingleNode("//ReportName").InnerText);
                }
                // Selecting the first line fires lbReportList_SelectedIndexChanged, which sets the
                // option radio buttons from that report's stored code.
                lbReportList.SelectedIndex = 0;

                // The stored subject is kept as the schedule text; because IsNewEvent is false it
                // is not regenerated later.
                txtScheduleText.Text = EditingEvent.Subject;
                ItemBody = EditingEvent.Subject;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rebuilds the twelve month boxes from the events linked to EventId: all are cleared, then
        /// the month of each linked event is checked, since each monthly event covers exactly one
        /// month.
        /// </summary>
        private void UpdateMonthyCheckBoxes(string EventId)
        {
            try
            {
                // Fetches the link document from the server each time; this also adds an empty
                // Items group to the copy in memory.
                GetMonthlyLinkFile();
                chkJanuary.Checked = false;
                chkFebruary.Checked = false;
                chkMarch.Checked = false;
                chkApril.Checked = false;
                chkMay.Checked = false;
                chkJune.Checked = false;
                chkJuly.Checked = false;
                chkAugust.Checked = false;
                chkSeptember.Checked = false;
                chkOctober.Checked = false;
                chkNovember.Checked = false;
                chkDecember.Checked = false;

                // When no group contains the id, all months stay unchecked.
                XmlNode foundNode = xmlMontlyLink.SelectSingleNode("//Items [Item= '" + EventId + "']");
                if (foundNode != null)
                {
                    XmlNodeList montlyLinkList = foundNode.SelectNodes("Item");
                    CalendarEvent calendarEvent;
                    foreach (XmlNode eventNode in montlyLinkList)
                    {
                        // Each Item text is an event id; Int32.Parse throws if the text is not a
                        // number.
                        calendarEvent = dayControl.mcDay.DataProvider.GetEvent(Int32.Parse(eventNode.InnerText));
                        // Day-of-month events keep their month in YearlyMonthOfYear, nth-weekday
                        // events in YearNthMonthOfYear.
                        if (rbMonthDay.Checked)
                        {
                            UpdateMonthOfYear(calendarEvent.RecurrencePattern.Options.YearlyMonthOfYear);
                        }
                        else
                        {
                            UpdateMonthOfYear(calendarEvent.RecurrencePattern.Options.YearNthMonthOfYear);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks the box for a month number from 1 to 12; any other number changes nothing.
        /// </summary>
        private void UpdateMonthOfYear(int MonthOfYear)
        {
            try
            {
                switch (MonthOfYear)
                {
                    case 1:
                        chkJanuary.Checked = true;
                        break;
                    case 2:
                        chkFebruary.Checked = true;
                        break;
                    case 3:
                        chkMarch.Checked = true;
                        break;
                    case 4:
                        chkApril.Checked = true;
                        break;
                    case 5:
                        chkMay.Checked = true;
                        break;
                    case 6:
                        chkJune.Checked = true;
                        break;
                    case 7:
                        chkJuly.Checked = true;
                        break;
                    case 8:
                        chkAugust.Checked = true;
                        break;
                    case 9:
                        chkSeptember.Checked = true;
                        break;
                    case 10:
                        chkOctober.Checked = true;
                        break;
                    case 11:
                        chkNovember.Checked = true;
                        break;
                    case 12:
                        chkDecember.Checked = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Maps the nth-day weekday mask to a number from 3 (Sunday) to 9 (Saturday), testing bits
        /// from the lowest up, so the lowest set bit wins when several are set; with no bit set it
        /// returns -1.
        /// </summary>
        private int GetDayMaskIndex(CalendarRecurrencePatternOptions Opt)
        {
            int iResult;
            try
            {
                 CalendarWeekDay cDays=new CalendarWeekDay();
                cDays= (CalendarWeekDay) Opt.YearNthWhichDayMask;

                // Each test masks one bit; e.g. a mask of 0x20 fails the first five tests and
                // returns 8 at the Friday bit.
                iResult = (int)cDays & 0x01 ;
                if (iResult == 1)
                {
                    return 3;
                }
                iResult =(int)cDays & 0x02 ;
                if (iResult == 2)
                {
                    return 4;
                }
                iResult =(int)cDays & 0x04 ;
                if (iResult == 4)
                {
                    return 5;
                }
                iResult = (int)cDays & 0x08 ;
                if (iResult == 8)
                {
                    return 6;
                }
                iResult =(int)cDays & 0x10 ;
                if (iResult == 16)
                {
                    return 7;
                }
                iResult = (int)cDays & 0x20;
                if (iResult == 32)
                {
                    return 8;
                }
                iResult =(int)cDays & 0x40 ;
                if (iResult == 64)
                {
                    return 9;
                }
                return -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a COMQSC Query request for the RI file named "SRS" plus the event id and returns
        /// the raw reply from callBOQuery.
        /// </summary>
        private string ModifyEventGetReportInfo(string EventId)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<Report>");

                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Query</FunctionMethod>");
                sb.Append("<FunctionObject>COMQSC</FunctionObject>");
                sb.Append("</FunctionInformation>");

                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");

                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");

                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><Query></Query></FunctionParameterXmlIn>");
                // The file key is the event id with the "SRS" prefix, the same name the save
                // methods give to schedules and tasks.
                sb.Append("<FunctionXMLIn><Query><Key><FileType>RI</FileType><FileName>SRS" + EventId + "</FileName></Key></Query></FunctionXMLIn>");
                sb.Append("</FunctionData></Report>");

                return clsHelper.callBOQuery(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region  Private Procedures

        /// <summary>
        /// Order matters: texts and defaults are set first, then the task collection and the report
        /// tree, then the save flag is cleared, and last the service is checked, which can close
        /// the form.
        /// </summary>
        public void LoadForm()
        {
            try
            {
                TranslateFormItems();
                scheduledTasks = new BELMEVELScheduler.ScheduledTasks();
                LoadTreeView();
                // Cleared here and set again at the end of SaveSchedule, so after the form closes
                // the flag shows whether a save finished.
                clsModule.saveForSaved = false;
                CheckServiceStatus();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Translates every visible text and, for a new event, also puts in the default choices;
        /// rbDefault and rbOnce being set here fires their handlers.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                this.Text = clsHelper.getTranslation("Schedule Report", false);

                //Tab Pages 
                tabPageReportDetails.Text = clsHelper.getTranslation(tabPageReportDetails.Text, false);
                tabPageScheduleDetails.Text = clsHelper.getTranslation(tabPageScheduleDetails.Text, false);

                //Buttons
                btnCancel.Text = clsHelper.getTranslation(btnCancel.Text, false);
                btnSave.Text = clsHelper.getTranslation(btnSave.Text, false);

                //Report Details
                lblListOfReports.Text = clsHelper.getTranslation(lblListOfReports.Text, false);
                grpReportSelection.Text = clsHelper.getTranslation(grpReportSelection.Text, false);

                //Report Form Options
                grpReportFormOptions.Text = clsHelper.getTranslation(grpReportFormOptions.Text, false);
                rbDefault.Text = clsHelper.getTranslation(rbDefault.Text, false);
                rbDefineOptions.Text = clsHelper.getTranslation(rbDefineOptions.Text, false);
                rbPreference.Text = clsHelper.getTranslation(rbPreference.Text, false);
                btnDefineOptions.Text = clsHelper.getTranslation(btnDefineOptions.Text, false);
                // Default options are picked only for new events; an edited event's option code is
                // set from its stored report options instead.
                if (IsNewEvent)
                {
                    rbDefault.Checked = true;
                }

                //Schedule Detail
                grpRecurrencePattern.Text = clsHelper.getTranslation(grpRecurrencePattern.Text, false);
                rbDaily.Text = clsHelper.getTranslation(rbDaily.Text, false);
                rbMonthly.Text = clsHelper.getTranslation(rbMonthly.Text, false);
                rbWeekly.Text = clsHelper.getTranslation(rbWeekly.Text, false);
                rbOnce.Text = clsHelper.getTranslation(rbOnce.Text, false);
                if (IsNewEvent)
                {
                    // Checking rbOnce fires rbOnce_CheckedChanged, which disables the other
                    // pattern groups and generates the first schedule text.
                    rbOnce.Checked = true;
                }

                //Start Date Time
                grpStartDateTime.Text = clsHelper.getTranslation(grpStartDateTime.Text, false);
                lblStartDate.Text = clsHelper.getTranslation(lblStartDate.Text, false);
                if (IsNewEvent)
                {
                    // New events start at NewBeginDateTime; edited events show the start copied
                    // from the event in ModifyEvent.
                    dtpDateStart.Value = NewBeginDateTime;
                }
                else
                {
                    dtpDateStart.Value = BeginSelection;
                }
                lblStartTime.Text = clsHelper.getTranslation(lblStartTime.Text, false);
                if (IsNewEvent)
                {
                    dtpStartTime.Value = NewBeginDateTime;
                }
                else
                {
                    dtpStartTime.Value = BeginSelection;
                }

                //Daily Options
                grpDailyOptions.Text = clsHelper.getTranslation(grpDailyOptions.Text, false);
                lblDailyEvery.Text = clsHelper.getTranslation(lblDailyEvery.Text, false);
                lblDays.Text = clsHelper.getTranslation(lblDays.Text, false);

                //Weekly Options
                grpWeekley.Text = clsHelper.getTranslation(grpWeekley.Text, false);
                lblEveryWeekEvery.Text = clsHelper.getTranslation(lblEveryWeekEvery.Text, false);
                lblWeekWeeks.Text = clsHelper.getTranslation(lblWeekWeeks.Text, false);
                lblWeeksSelect.Text = clsHelper.getTranslation(lblWeeksSelect.Text, false);
                chkMonday.Text = clsHelper.getTranslation(chkMonday.Text, false);
                chkTuesday.Text = clsHelper.getTranslation(chkTuesday.Text, false);
                chkWednesday.Text = clsHelper.getTranslation(chkWednesday.Text, false);
                chkThursday.Text = clsHelper.getTranslation(chkThursday.Text, false);
                chkFriday.Text = clsHelper.getTranslation(chkFriday.Text, false);
                chkSaturday.Text = clsHelper.getTranslation(chkSaturday.Text, false);
                chkSunday.Text = clsHelper.getTranslation(chkSunday.Text, false);

                //Monthly Options
                grpMonthly.Text = clsHelper.getTranslation(grpMonthly.Text, false);
                rbMonthDay.Text = clsHelper.getTranslation(rbMonthDay.Text, false);
                rbThe.Text = clsHelper.getTranslation(rbThe.Text, false);
                // Combo items are added here, after ModifyEvent ran, which is why the edit path
                // applies its saved indexes only now; the order first..last matches
                // YearNthWhichDay 1..5.
                cboFirst.Items.Add(clsHelper.getTranslation("first", false));
                cboFirst.Items.Add(clsHelper.getTranslation("second", false));
                cboFirst.Items.Add(clsHelper.getTranslation("third", false));
                cboFirst.Items.Add(clsHelper.getTranslation("fourth", false));
                cboFirst.Items.Add(clsHelper.getTranslation("last", false));
                if (IsNewEvent)
                {
                    cboFirst.SelectedIndex = 0;
                }
                else
                {
                    cboFirst.SelectedIndex = cboFirstIndex;
                }
                // Sunday comes first so that index 0..6 matches SetDayMask and the weekday switch
                // statements used when saving.
                cboWeek.Items.Add(clsHelper.getTranslation("Sunday", false));
                cboWeek.Items.Add(clsHelper.getTranslation("Monday", false));
                cboWeek.Items.Add(clsHelper.getTranslation("Tuesday", false));
                cboWeek.Items.Add(clsHelper.getTranslation("Wednesday", false));
                cboWeek.Items.Add(clsHelper.getTranslation("Thursday", false));
                cboWeek.Items.Add(clsHelper.getTranslation("Friday", false));
                cboWeek.Items.Add(clsHelper.getTranslation("Saturday", false));
                if (IsNewEvent)
                {
                    cboWeek.SelectedIndex = 0;
                }
                else
                {
                    cboWeek.SelectedIndex = cboWeekIndex;
                }
                chkJanuary.Text = clsHelper.getTranslation(chkJanuary.Text, false);
                chkFebruary.Text = clsHelper.getTranslation(chkFebruary.Text, false);
                chkMarch.Text = clsHelper.getTranslation(chkMarch.Text, false);
                chkApril.Text = clsHelper.getTranslation(chkApril.Text, false);
                chkMay.Text = clsHelper.getTranslation(chkMay.Text, false);
                chkJune.Text = clsHelper.getTranslation(chkJune.Text, false);
                chkJuly.Text = clsHelper.getTranslation(chkJuly.Text, false);
                chkAugust.Text = clsHelper.getTranslation(chkAugust.Text, false);
                chkSeptember.Text = clsHelper.getTranslation(chkSeptember.Text, false);
                chkOctober.Text = clsHelper.getTranslation(chkOctober.Text, false);
                chkNovember.Text = clsHelper.getTranslation(chkNovember.Text, false);
                chkDecember.Text = clsHelper.getTranslation(chkDecember.Text, false);
                if (IsNewEvent)
                {
                    // Day-of-month is the default monthly mode; checking it fires
                    // rbMonthDay_CheckedChanged, which enables the spinner and disables the
                    // combos.
                    rbMonthDay.Checked = true;
                }
                // The day and month handlers are added only after the defaults above are set, so
                // changes made while filling the form do not fire them.
                CreateControlEvents();

                //Authentication Tab
                tabPageAuthentication.Text = clsHelper.getTranslation(tabPageAuthentication.Text, false);
                grpAuthBELMEVEL.Text = clsHelper.getTranslation(grpAuthBELMEVEL.Text, false);
                lblUserName.Text = clsHelper.getTranslation(lblUserName.Text, false);
                // The authentication fields show the current operator and company values and are
                // read-only, as the designer disables them.
                txtUserName.Text = clsHelper.operatorNetCode;
                txtUserNameDesc.Text = clsHelper.operatorName.Trim();
                lblCompany.Text = clsHelper.getTranslation(lblCompany.Text, false);
                txtCompany.Text = clsHelper.companyId;
                txtCompanyName.Text = clsHelper.companyName;

                //Schedule Info
                grpScheduleInfo.Text = clsHelper.getTranslation(grpScheduleInfo.Text, false);
                lblScheduleId.Text = clsHelper.getTranslation(lblScheduleId.Text, false);

                if (IsNewEvent)
                {
                    // Needs CreateNewEvent to have run first; otherwise EditingEvent is null.
                    txtScheduleId.Text = EditingEvent.Id.ToString();
                }

                lblScheduleText.Text = clsHelper.getTranslation(lblScheduleText.Text, false);

                ApplicationPath = Application.ExecutablePath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the weekday and month handlers in code; every box shares one handler per group,
        /// because all they do is recompute the button states.
        /// </summary>
        private void CreateControlEvents()
        {
            try
            {
                chkMonday.CheckedChanged += new System.EventHandler(day_CheckedChanged);
                chkTuesday.CheckedChanged += new System.EventHandler(day_CheckedChanged);
                chkWednesday.CheckedChanged += new System.EventHandler(day_CheckedChanged);
                chkThursday.CheckedChanged += new System.EventHandler(day_CheckedChanged);
                chkFriday.CheckedChanged += new System.EventHandler(day_CheckedChanged);
                chkSaturday.CheckedChanged += new System.EventHandler(day_CheckedChanged);
                chkSunday.CheckedChanged += new System.EventHandler(day_CheckedChanged);

                chkJanuary.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkFebruary.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkMarch.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkApril.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkMay.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkJune.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkJuly.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkAugust.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkSeptember.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkOctober.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkNovember.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
                chkDecember.CheckedChanged += new System.EventHandler(Month_CheckedChanged);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the report tree: the root comes from the menu document's top element, and
        /// addRestOfTree adds modules and reports under it.
        /// </summary>
        private void LoadTreeView()
        {
            try
            {

                // Set up the treeview
                XmlDocument doc = new XmlDocument();
                // An empty menu name is sent to the server, and the whole reply is parsed as the
                // menu.
                doc.LoadXml(GetMenu(""));

                // Add in our first node
                TreeNode treeNodeBELMEVEL = new TreeNode();
                // The root element must have Name and Description attributes; GetNamedItem returns
                // null for a missing one, and reading .Value then throws.
                treeNodeBELMEVEL.Name = doc.DocumentElement.Attributes.GetNamedItem("Name").Value;
                treeNodeBELMEVEL.Text = clsHelper.getTranslation(doc.DocumentElement.Attributes.GetNamedItem("Description").Value, false);
                // Image 3 marks the root, image 1 a module and image 2 a report; other code tells
                // reports apart by image index 2.
                treeNodeBELMEVEL.ImageIndex = 3;
                treeNodeBELMEVEL.SelectedImageIndex = 3;
                addRestOfTree(ref treeNodeBELMEVEL, ref doc);

                trvReports.Nodes.Add(treeNodeBELMEVEL);
                trvReports.Nodes[0].Expand();
                // Selecting the root fires AfterSelect, which leaves Add disabled because the root
                // is not a report.
                trvReports.SelectedNode = trvReports.Nodes[0];
                doc = null;
                treeNodeBELMEVEL = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a COMGET Query request for the MF file named MenuName and returns the reply text,
        /// which LoadTreeView parses as the menu.
        /// </summary>
        private string GetMenu(string MenuName)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("<Report>");

                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Query</FunctionMethod>");
                sb.Append("<FunctionObject>COMGET</FunctionObject>");
                sb.Append("</FunctionInformation>");

                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");

                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");

                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // The menu name goes in a CDATA section so characters such as & or < in it need no
                // escaping.
                sb.Append("<FunctionXMLIn><Query><Key><FileType>MF</FileType><FileName><![CDATA[" + MenuName + "]]></FileName></Key></Query></FunctionXMLIn>");
                sb.Append("</FunctionData></Report>");
                string sReturnValue = clsHelper.callBOQuery(sb.ToString());
                sb = null;
                // A debug line is written only when debug printing is on.
                if (clsHelper.printDebug == true)
                {
                    clsDebug.WriteDebug("Got Menu from Server", "");
                }
                return sReturnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Adds one tree node for each Module element found anywhere under ReportMenu;
        /// AddAvailableModule then recurses into the modules nested in each one.
        /// </summary>
        private void addRestOfTree(ref TreeNode treeNodeBELMEVEL, ref XmlDocument MainDoc)
        {
            try
            {
                XmlNodeList ListOfNodes = MainDoc.SelectNodes("//ReportMenu/Module");

                foreach (XmlNode xmlNode in ListOfNodes)
                {
                    treeNodeBELMEVEL.Nodes.Add(AddAvailableModule(xmlNode));
                }
                ListOfNodes = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds a module node with its reports first and its nested modules after them, recursing
        /// on nested Module elements, so the tree follows the XML nesting to any depth.
        /// </summary>
        private TreeNode AddAvailableModule(XmlNode moduleNode)
        {
            TreeNode moduleTreeNode;

            try
            {
                moduleTreeNode = new TreeNode();
                moduleTreeNode.Text = clsHelper.getTranslation(moduleNode.Attributes.GetNamedItem("Description").Value, false);
                moduleTreeNode.Name = moduleNode.Attributes.GetNamedItem("Id").Value;
                moduleTreeNode.ImageIndex = 1;
                moduleTreeNode.SelectedImageIndex = 1;
                XmlNodeList newReportNodes = moduleNode.SelectNodes("Report");
                // Add all of the available Reports that belong to this module
                foreach (XmlNode reportNode in newReportNodes)
                {
                    TreeNode newTreeNode;
                    newTreeNode = AddAvailableReport(reportNode);
                    if (newTreeNode != null)
                    {
                        moduleTreeNode.Nodes.Add(newTreeNode);
                    }
                    // Called for every report, with the report's Type attribute, the new report
                    // node and its module node, so clsHelper can act on the node once it is in
                    // place.
                    clsHelper.AddRemoveSWSReport(reportNode.Attributes.GetNamedItem("Type").Value, newTreeNode, moduleTreeNode);
                }

                XmlNodeList Modules = moduleNode.SelectNodes("Module");

                // Go thru each module and see if there are any existing reports associated with it
                foreach (XmlNode module in Modules)
                {
                    moduleTreeNode.Nodes.Add(AddAvailableModule(module));
                }

                moduleNode = null;
                return moduleTreeNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Makes a report node with image 2; Name holds the report id that AddItem later passes to
        /// the report form.
        /// </summary>
        private TreeNode AddAvailableReport(XmlNode reportNode)
        {
            try
            {
                TreeNode modulesTreeNode = new TreeNode();
                modulesTreeNode.Name = reportNode.Attributes.GetNamedItem("Id").Value;
                modulesTreeNode.Text = clsHelper.getTranslation(reportNode.Attributes.GetNamedItem("Description").Value, false);
                modulesTreeNode.ImageIndex = 2;
                modulesTreeNode.SelectedImageIndex = 2;

                //Read the Extract Type associated with this node, this will determine if the check mark
                //is set, so that this view can be used as a report view.
                if (reportNode.Attributes.GetNamedItem("Type").Value.ToUpper().Trim() == "S")
                {
                    // Type is trimmed and made upper case first, so " s" and "S" both count.
                    modulesTreeNode.Checked = true;
                }
                else
                {
                    modulesTreeNode.Checked = false;
                }
                reportNode = null;
                return modulesTreeNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Enables or disables the Define options button.
        /// </summary>
        private void EnableDisableDefineOptions(bool EnableDisable)
        {
            try
            {
                btnDefineOptions.Enabled = EnableDisable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The list box line is added and selected before AddItem runs, so AddItem can read the new
        /// count to set the entry's ScheduleOrder.
        /// </summary>
        private void AddReport()
        {
            try
            {
                lbReportList.Items.Add(trvReports.SelectedNode.Text);
                // Selecting the new line fires lbReportList_SelectedIndexChanged; at that point
                // the schedule list does not yet hold the new entry.
                lbReportList.SelectedIndex = lbReportList.Items.Count - 1;
                //Select Report from Tree and Add to Report List
                AddItem(trvReports.SelectedNode);
                UpdateBody();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the selected report from the schedule list first, using its index, then from the
        /// list box, and then selects the last remaining line.
        /// </summary>
        private void RemoveReport()
        {
            try
            {
                RemoveScheduledReport(lbReportList.SelectedIndex);
                lbReportList.Items.RemoveAt(lbReportList.SelectedIndex);
                // When the list becomes empty, Count - 1 is -1, which clears the selection.
                lbReportList.SelectedIndex = lbReportList.Items.Count - 1;
                UpdateBody();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void MoveReportUp()
        {
            try
            {
                MoveItemUp();
                int Position = lbReportList.SelectedIndex;
                string Item = lbReportList.SelectedItem.ToString();
                lbReportList.Items.Remove(Item);
                lbReportList.Items.Insert(Position - 1, Item);
                lbReportList.SelectedIndex = Position - 1;
                UpdateBody();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void MoveReportDown()
        {
            try
            {
                MoveItemDown();
                int Position = lbReportList.SelectedIndex;
                string Item = lbReportList.SelectedItem.ToString();
                lbReportList.Items.Remove(Item);
                lbReportList.Items.Insert(Position + 1, Item);
                lbReportList.SelectedIndex = Position + 1;
                UpdateBody();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Rebuilds ItemBody as the report names, one per line, in list order.
        /// </summary>
        private void UpdateBody()
        {
            try
            {
                ItemBody = "";
                foreach (object Item in lbReportList.Items)
                {
                    ItemBody += Item.ToString() + Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recomputes which buttons are enabled from the list selection, the tree selection and the
        /// pattern choices; the treeNode argument is not read, only trvReports.SelectedNode.
        /// </summary>
        private void TreeNodeSelected(TreeNode treeNode)
        {
            try
            {
                // Index 0 (top line) and -1 (nothing selected) both disable Move up.
                if (lbReportList.SelectedIndex <= 0)
                {
                    btnMoveUp.Enabled = false;
                }
                else
                {
                    btnMoveUp.Enabled = true;
                }
                // With one line selected this is the last line, so Move down is disabled; an empty
                // list gives -1 == -1 and also disables it.
                if (lbReportList.SelectedIndex == lbReportList.Items.Count - 1)
                {
                    btnMoveDown.Enabled = false;
                }
                else
                {
                    btnMoveDown.Enabled = true;
                }

                btnRemove.Enabled = lbReportList.Items.Count > 0;

                if (trvReports.SelectedNode != null)
                {
                    btnAdd.Enabled = trvReports.SelectedNode.ImageIndex == 2;
                }
                else
                {
                    btnAdd.Enabled = false;
                }

                // Options and Save need at least one report in the list; the pattern checks below
                // can then disable Save again.
                grpReportFormOptions.Enabled = lbReportList.Items.Count > 0;
                btnSave.Enabled = grpReportFormOptions.Enabled;

                // A weekly schedule with no weekday checked would never run, so Save is disabled.
                if (rbWeekly.Checked == true && !chkMonday.Checked && !chkTuesday.Checked && !chkWednesday.Checked && !chkThursday.Checked && !chkFriday.Checked && !chkSaturday.Checked && !chkSunday.Checked)
                {
                    btnSave.Enabled = false;
                }

                if (rbMonthly.Checked == true)
                {
                    if (!chkJanuary.Checked && !chkFebruary.Checked && !chkMarch.Checked && !chkApril.Checked
                    && !chkMay.Checked && !chkJune.Checked && !chkJuly.Checked && !chkAugust.Checked
                    && !chkSeptember.Checked && !chkOctober.Checked && !chkNovember.Checked
                    && !chkDecember.Checked)
                    {
                        btnSave.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A one-time run uses no pattern options and no end date, so those groups are disabled and
        /// the end-date box is cleared.
        /// </summary>
        private void OnceChecked()
        {
            try
            {
                grpDailyOptions.Enabled = false;
                grpWeekley.Enabled = false;
                grpMonthly.Enabled = false;
                lblStartDate.Enabled = true;
                TreeNodeSelected(trvReports.SelectedNode);
                // Clearing the box fires chkEndDate_CheckedChanged, which disables the picker; the
                // next line does the same directly.
                chkEndDate.Checked = false;
                chkEndDate.Enabled = false;
                dtpEndStart.Enabled = false;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Enables only the daily group; the end date becomes available again, but its checked
        /// state is kept.
        /// </summary>
        private void DailyChecked()
        {
            try
            {
                grpDailyOptions.Enabled = true;
                grpWeekley.Enabled = false;
                grpMonthly.Enabled = false;
                lblStartDate.Enabled = false;
                TreeNodeSelected(trvReports.SelectedNode);
                chkEndDate.Enabled = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void WeeklyChecked()
        {
            try
            {
                grpDailyOptions.Enabled = false;
                grpWeekley.Enabled = true;
                grpMonthly.Enabled = false;
                lblStartDate.Enabled = false;
                TreeNodeSelected(trvReports.SelectedNode);
                chkEndDate.Enabled = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void MonthlyChecked()
        {
            try
            {
                grpDailyOptions.Enabled = false;
                grpWeekley.Enabled = false;
                grpMonthly.Enabled = true;
                lblStartDate.Enabled = false;
                TreeNodeSelected(trvReports.SelectedNode);
                chkEndDate.Enabled = true;
                // Every switch to Monthly resets the mode to day-of-month; ModifyEvent sets rbThe
                // afterwards when needed.
                rbMonthDay.Checked = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The only check is that the schedule text is not blank; on failure the Report Details tab
        /// is shown and an error balloon is attached to the text box.
        /// </summary>
        private bool ValidateFormOptions()
        {
            try
            {
                // A new ToolTip is made on every call; SetToolTip only attaches the text, and it
                // shows when the pointer rests on the box.
                ToolTip tt = new ToolTip();
                if (txtScheduleText.Text == "")
                {
                    tabControl1.SelectedTab = tabPageReportDetails;
                    txtScheduleText.Focus();
                    txtScheduleText.SelectAll();
                    tt.IsBalloon = true;
                    tt.ToolTipIcon = ToolTipIcon.Error;
                    tt.ToolTipTitle = clsHelper.getTranslation("Schedule Text Blank", false);
                    tt.SetToolTip(txtScheduleText, clsHelper.getTranslation("The Scheduled Text cannot be blank", false));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates the schedule entry for a newly added report with the default option code "DF"
        /// and stores it through UpdateListofScheduleReports.
        /// </summary>
        private void AddItem(TreeNode selectedTreeNode)
        {

            try
            {
                // get the report type
                int reportType = clsHelper.GetReportType(selectedTreeNode.Name);
                frmContainer childFormNumber = null;
                SRSReportSchedule newSS = new SRSReportSchedule();
                // The run-report form is built with a null container and is never shown; its load
                // function and SetupServerScheduleObject are only used to produce the schedule
                // entry.
                frmRunReport rr = new frmRunReport(ref childFormNumber, selectedTreeNode.Name, selectedTreeNode.Text, "DF", newSS);
                rr.frmRunReportLoadFunction();
                newSS.Compid = clsHelper.companyId;
                newSS.OperatorCode = clsHelper.OperatorCodeToUse;
                newSS.ScheduleId = "";
                newSS.OperatorNetCode = clsHelper.operatorCode;
                // AddReport has already added the list line, so Count - 1 is the new line's index;
                // with two reports already listed the new one gets order 2.
                newSS.ScheduleOrder = lbReportList.Items.Count - 1;
                newSS.ScheduleGuid = ScheduleGUID;
                newSS.ReportID = selectedTreeNode.Name;
                newSS.ReportDescription = selectedTreeNode.Text;
                // newSS is replaced by the object the report form returns, which is the one that
                // gets stored.
                newSS = rr.SetupServerScheduleObject();
                UpdateListofScheduleReports(newSS);
                newSS = null;
                // If rbDefault was not already checked, its handler writes "DF" into the new
                // entry's options.
                rbDefault.Checked = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void MoveItemUp()
        {
            try
            {
                // Moves the selected schedule entry one place up; MoveItemDown below moves it one
                // place down.
                MoveItem(true);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void MoveItemDown()
        {

            try
            {
                MoveItem(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the run-report form in define-options mode for the selected entry; the global
        /// option document is cleared first so the "DO" write only picks up options made in this
        /// dialog.
        /// </summary>
        private void DefineOptions()
        {
            try
            {
                clsModule.schedReportOptions = null;
                SRSReportSchedule srSS = Get_Current_Server_Schedule_Object();
                frmRunReport rr = new frmRunReport(ref clsHelper.frmMainContainer, srSS.ReportID, srSS.ReportDescription, GetReportOptions(), srSS);
                rr.defineOptions = true;
                rr.ShowDialog(this);
                // A non-null NodeName after the dialog closes is taken as a confirmed choice: the
                // entry is rebuilt from the form, and "DO" is written together with the new option
                // document.
                if (rr.NodeName != null)
                {
                    srSS = rr.SetupServerScheduleObject();
                    UpdateListofScheduleReports(srSS);
                    UpdateOptionsXML("DO");
                }
                rr.Close();
                rr = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Sets the option radio buttons to the selected report's stored code; with no lines or no
        /// selection it returns without change.
        /// </summary>
        private void UpdateReportDetails()
        {
            try
            {
                if (lbReportList.Items.Count <= 0) return;
                if (lbReportList.SelectedIndex < 0) return;
                string sReportFormOption;
                if ((sReportFormOption = GetReportOptions()) != null)
                {
                    // Setting a radio button fires its handler, which writes the same code back
                    // into the entry; codes other than these three change nothing.
                    switch (sReportFormOption)
                    {
                        case "DO":
                            rbDefineOptions.Checked = true;
                            break;
                        case "DF":
                            rbDefault.Checked = true;
                            break;
                        case "PR":
                            rbPreference.Checked = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Dispatches to one save method for the checked pattern; each of them adds the event(s),
        /// sends the data to the server and closes the form on success.
        /// </summary>
        public void SaveSchedule()
        {
            try
            {
                Cursor=Cursors.WaitCursor;
                // An edited schedule is removed from the calendar and the server first, and a new
                // event is created, so every save writes a new schedule instead of changing the
                // old one in place.
                if (!IsNewEvent)
                {
                    RemoveEvents();
                    EditingEvent = dayControl.mcDay.DataProvider.CreateEvent();
                }
                // Monthly saves set the report ids again for each event in
                // UpdateDataStructureForMonthSchedule.
                if (ListOfReportsToSchedule.Count > 0)
                {
                    // Every report entry gets the "SRS"-prefixed id of the event being saved;
                    // SetScheduleID also records the previous id and GUID if the entries already
                    // had one.
                    SetScheduleID("SRS" + EditingEvent.Id.ToString());
                }
                // Only one pattern radio button can be checked, so only one of these four branches
                // runs.
                if (rbOnce.Checked)
                {
                    SaveRunReportOnce();
                }

                if (rbDaily.Checked)
                {
                    SaveRunReportDaily();
                }

                if (rbWeekly.Checked)
                {
                    SaveRunReportWeekly();
                }

                if (rbMonthly.Checked)
                {
                    SaveRunReportMonthly();
                }
                // Reached only if the save method did not throw; a failure skips this and leaves
                // the flag false.
                clsModule.saveForSaved = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Cursor=Cursors.Default;
            }
        }

        /// <summary>
        /// Removes the calendar event being edited and its server schedule through the main menu
        /// form, choosing the monthly removal when the event is an occurrence of a yearly pattern.
        /// </summary>
        private void RemoveEvents()
        {
            try
            {
                // Occurrences and exceptions of a pattern are passed on as master removals.
                bool isMaster = false;
                if (EditingEvent.RecurrenceState == XtremeCalendarControl.CalendarEventRecurrenceState.xtpCalendarRecurrenceOccurrence
                    || EditingEvent.RecurrenceState == XtremeCalendarControl.CalendarEventRecurrenceState.xtpCalendarRecurrenceException)
                {
                    isMaster = true;
                }
                if (isMaster)
                {
                    // Monthly schedules are saved as yearly patterns, one per month, so they go
                    // through the monthly removal.
                    if (EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearly
                        || EditingEvent.RecurrencePattern.Options.RecurrenceType == XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearNth)
                    {
                        clsHelper.frmMainContainer.frmMainMenu.DeleteMontlyEvent();
                    }
                    else
                    {
                        clsHelper.frmMainContainer.frmMainMenu.DeleteEvent(isMaster);
                    }
                }
                else
                {
                    clsHelper.frmMainContainer.frmMainMenu.DeleteEvent(isMaster);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves a single run: the event gets the combined start, is added to the calendar, the
        /// task XML goes to the server, and the calendar file is sent.
        /// </summary>
        private void SaveRunReportOnce()
        {
            // Marks the start-in-the-past error, which is thrown before the event is added, so the
            // catch block must not delete the event.
            bool isCustomException = false;

            try
            {
                // Takes the date from the date picker and the time from the time picker; a date of
                // day D and a time of 14:30:05 give D at 14:30:05.
                DateTime NewDateTime = new DateTime(dtpDateStart.Value.Year, dtpDateStart.Value.Month,
                                            dtpDateStart.Value.Day, dtpStartTime.Value.Hour,
                                            dtpStartTime.Value.Minute, dtpStartTime.Value.Second);

                EditingEvent.StartTime = NewDateTime;
                EditingEvent.EndTime = NewDateTime.AddMinutes(20);

                // A start equal to or before the current time is refused: the Schedule Details tab
                // is shown, focus goes to the date picker and the translated error text is thrown.
                if (NewDateTime <= DateTime.Now)
                {
                    tabControl1.SelectedTab = tabPageScheduleDetails;
                    dtpDateStart.Focus();
                    isCustomException = true;
                    throw new Exception(clsHelper.getError("420044"));
                }

                EditingEvent.Subject = RemoveMarkUp(txtScheduleText.Text);
                EditingEvent.Body = RemoveMarkUp(txtScheduleText.Text);

                EditingEvent.AllDayEvent = false;
                EditingEvent.Label = 0;
                EditingEvent.BusyStatus = XtremeCalendarControl.CalendarEventBusyStatus.xtpCalendarBusyStatusBusy;
                EditingEvent.MeetingFlag = false;

                // From here on a failure deletes the event from the calendar again and redraws it
                // before rethrowing.
                dayControl.mcDay.DataProvider.AddEvent(this.EditingEvent);
                SaveTaskOnce();
                SaveScheduleFileSC();
                EditingEvent = null;
                Close();
            }
            catch (Exception ex)
            {
                // The past-start error is rethrown as is; any other failure first removes the
                // event that was added and redraws the calendar.
                if (isCustomException)
                {
                    throw ex;
                }
                else
                {
         
                    dayControl.mcDay.DataProvider.DeleteEvent(EditingEvent);
                    dayControl.mcDay.Populate();
                    dayControl.mcDay.RedrawControl();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Flattens the schedule text for the event subject and body: each line feed becomes "; "
        /// and carriage returns are dropped, so "A\r\nB" becomes "A; B".
        /// </summary>
        private string RemoveMarkUp(string removeMarkUp)
        {
            try
            {
                removeMarkUp = removeMarkUp.Replace("\n", "; ");
                removeMarkUp = removeMarkUp.Replace("\r", "");
                return removeMarkUp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves a daily pattern: the start time picker gives the event time, the start date picker
        /// the pattern start, and the spinner the day interval (1 to 365).
        /// </summary>
        private void SaveRunReportDaily()
        {
            BELMEVELScheduler.ScheduledTasks scheduledTasks = new BELMEVELScheduler.ScheduledTasks();
            try
            {

                // Event start and end use the full value of the time picker, with whatever date it
                // holds; the pattern's StartDate and StartTime below set the actual first run.
                EditingEvent.StartTime = dtpStartTime.Value;
                EditingEvent.EndTime = dtpStartTime.Value.AddMinutes(20);
                EditingEvent.Subject = RemoveMarkUp(txtScheduleText.Text);
                EditingEvent.Body = RemoveMarkUp(txtScheduleText.Text);
                EditingEvent.AllDayEvent = false;
                EditingEvent.Label = 0;
                EditingEvent.BusyStatus = XtremeCalendarControl.CalendarEventBusyStatus.xtpCalendarBusyStatusBusy;
                EditingEvent.MeetingFlag = false;

                XtremeCalendarControl.CalendarRecurrencePattern cRPattern = EditingEvent.CreateRecurrence();
                cRPattern.StartTime = dtpStartTime.Value;
                cRPattern.StartDate = dtpDateStart.Value;
                if (chkEndDate.Checked)
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndDate;
                    cRPattern.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndNoDate;
                }
                // Calendar entries are 20 minutes long while the pattern duration is 10; both only
                // affect how the event is shown.
                cRPattern.DurationMinutes = 10;
                cRPattern.Options.RecurrenceType = XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceDaily;
                // The spinner holds a whole decimal, such as 3, which goes through its text to an
                // int day interval.
                cRPattern.Options.DailyIntervalDays = Int32.Parse(upDownDaily.Value.ToString());
                EditingEvent.UpdateRecurrence(cRPattern);
                // The recurring event is added to the calendar before the server XML is sent, so a
                // server failure reaches the catch block, which deletes it again.
                dayControl.mcDay.DataProvider.AddEvent(EditingEvent);

                CreateXMLforSaveReportDaily();
                SaveScheduleFileSC();

                EditingEvent = null;
                Close();
            }
            catch (Exception ex)
            {
                dayControl.mcDay.DataProvider.DeleteEvent(EditingEvent);
                dayControl.mcDay.Populate();
                dayControl.mcDay.RedrawControl();
                throw ex;
            }
        }

        /// <summary>
        /// Saves a weekly pattern the same way as daily, adding a week interval (1 to 52) and a
        /// weekday mask built from the seven check boxes.
        /// </summary>
        private void SaveRunReportWeekly()
        {
            try
            {
                EditingEvent.StartTime = dtpStartTime.Value;
                EditingEvent.EndTime = dtpStartTime.Value.AddMinutes(20);
                EditingEvent.Subject = RemoveMarkUp(txtScheduleText.Text);
                EditingEvent.Body = RemoveMarkUp(txtScheduleText.Text);
                EditingEvent.AllDayEvent = false;
                EditingEvent.Label = 0;
                EditingEvent.BusyStatus = XtremeCalendarControl.CalendarEventBusyStatus.xtpCalendarBusyStatusBusy;
                EditingEvent.MeetingFlag = false;

                XtremeCalendarControl.CalendarRecurrencePattern cRPattern;
                cRPattern = EditingEvent.CreateRecurrence();
                cRPattern.StartTime = dtpStartTime.Value;
                cRPattern.StartDate = dtpDateStart.Value;
                cRPattern.DurationMinutes = 10;
                if (chkEndDate.Checked)
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndDate;
                    cRPattern.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndNoDate;
                }

                cRPattern.Options.RecurrenceType = XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceWeekly;
                cRPattern.Options.WeeklyIntervalWeeks = Int32.Parse(upDownWeekly.Value.ToString());
                cRPattern.Options.WeeklyDayOfWeekMask = 0;

                // Starts from no days and ORs in each checked day; Monday and Friday checked give
                // Monday | Friday and nothing else.
                XtremeCalendarControl.CalendarWeekDay cDays;
                cDays = 0;
                cDays = chkSunday.Checked ? cDays | XtremeCalendarControl.CalendarWeekDay.xtpCalendarDaySunday : cDays;
                cDays = chkMonday.Checked ? cDays | XtremeCalendarControl.CalendarWeekDay.xtpCalendarDayMonday : cDays;
                cDays = chkTuesday.Checked ? cDays | XtremeCalendarControl.CalendarWeekDay.xtpCalendarDayTuesday : cDays;
                cDays = chkWednesday.Checked ? cDays | XtremeCalendarControl.CalendarWeekDay.xtpCalendarDayWednesday : cDays;
                cDays = chkThursday.Checked ? cDays | XtremeCalendarControl.CalendarWeekDay.xtpCalendarDayThursday : cDays;
                cDays = chkFriday.Checked ? cDays | XtremeCalendarControl.CalendarWeekDay.xtpCalendarDayFriday : cDays;
                cDays = chkSaturday.Checked ? cDays | XtremeCalendarControl.CalendarWeekDay.xtpCalendarDaySaturday : cDays;
                cRPattern.Options.WeeklyDayOfWeekMask = cDays;

                EditingEvent.UpdateRecurrence(cRPattern);
                dayControl.mcDay.DataProvider.AddEvent(EditingEvent);

                CreateXMLforSaveReportWeekly();
                SaveScheduleFileSC();
                EditingEvent = null;
                Close();
            }
            catch (Exception ex)
            {
                dayControl.mcDay.DataProvider.DeleteEvent(EditingEvent);
                dayControl.mcDay.Populate();
                dayControl.mcDay.RedrawControl();
                throw ex;
            }
        }

        /// <summary>
        /// Saves a monthly pattern as one yearly event per checked month, records their ids in a
        /// new link group, then sends the calendar file and the link document.
        /// </summary>
        private void SaveRunReportMonthly()
        {
            try
            {
                EditingEvent.StartTime = dtpStartTime.Value;
                EditingEvent.EndTime = dtpStartTime.Value.AddMinutes(20);
                EditingEvent.Subject = RemoveMarkUp(txtScheduleText.Text);
                EditingEvent.Body = RemoveMarkUp(txtScheduleText.Text);
                EditingEvent.AllDayEvent = false;
                EditingEvent.Label = 0;
                EditingEvent.BusyStatus = XtremeCalendarControl.CalendarEventBusyStatus.xtpCalendarBusyStatusBusy;
                EditingEvent.MeetingFlag = false;

                // inialize the filesxml
                GetMonthlyLinkFile();

                // The mode decides whether each month runs on a fixed day or on the nth weekday.
                if (rbMonthDay.Checked)
                {
                    SaveRunReportMontlyDayServer();
                }
                else
                {
                    SaveRunReportMonthTheServer();
                }
                // The calendar file is sent before the link document; SaveLinkFile clears
                // xmlMontlyLink once it has sent it.
                SaveScheduleFileSC();
                SaveLinkFile();

                EditingEvent = null;
                Close();
            }
            catch (Exception ex)
            {
                dayControl.mcDay.DataProvider.DeleteEvent(EditingEvent);
                dayControl.mcDay.Populate();
                dayControl.mcDay.RedrawControl();
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the LL link document from the server; if the request or the parse fails it
        /// starts from an empty MontlyLink root, and in both cases adds a new empty Items group for
        /// this save.
        /// </summary>
        private void GetMonthlyLinkFile()
        {
            xmlMontlyLink = new XmlDocument();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<Report>");

                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Query</FunctionMethod>");
                sb.Append("<FunctionObject>COMQSC</FunctionObject>");
                sb.Append("</FunctionInformation>");

                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");

                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");

                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><Query></Query></FunctionParameterXmlIn>");
                sb.Append("<FunctionXMLIn><Query><Key><FileType>LL</FileType></Key></Query></FunctionXMLIn>");
                sb.Append("</FunctionData></Report>");
                xmlMontlyLink.LoadXml(clsHelper.callBOQuery(sb.ToString()));
            }
            catch (Exception)
            {
                //Something failed in trying to get existing monthly event link
                //so initiate the xml
                xmlMontlyLink.LoadXml("<MontlyLink/>");
            }
            finally
            {
                // finally runs even after the fallback, so linkItemNode is always set before any
                // monthly event is recorded.
                linkItemNode = xmlMontlyLink.CreateNode(XmlNodeType.Element, "Items", null);
                xmlMontlyLink.DocumentElement.AppendChild(linkItemNode);
            }
        }

        /// <summary>
        /// For each checked month, in calendar order, creates a day-of-month event and task; the
        /// month number comes from the box's Tag, "1" to "12".
        /// </summary>
        private void SaveRunReportMontlyDay()
        {
            try
            {
                if (chkJanuary.Checked)
                {
                    CreateDayMonthSchedule(chkJanuary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.January);
                }
                if (chkFebruary.Checked)
                {
                    CreateDayMonthSchedule(chkFebruary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.February);
                }
                if (chkMarch.Checked)
                {
                    CreateDayMonthSchedule(chkMarch.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.March);
                }
                if (chkApril.Checked)
                {
                    CreateDayMonthSchedule(chkApril.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.April);
                }
                if (chkMay.Checked)
                {
                    CreateDayMonthSchedule(chkMay.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.May);
                }
                if (chkJune.Checked)
                {
                    CreateDayMonthSchedule(chkJune.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.June);
                }
                if (chkJuly.Checked)
                {
                    CreateDayMonthSchedule(chkJuly.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.July);
                }
                if (chkAugust.Checked)
                {
                    CreateDayMonthSchedule(chkAugust.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.August);
                }
                if (chkSeptember.Checked)
                {
                    CreateDayMonthSchedule(chkSeptember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.September);
                }
                if (chkOctober.Checked)
                {
                    CreateDayMonthSchedule(chkOctober.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.October);
                }
                if (chkNovember.Checked)
                {
                    CreateDayMonthSchedule(chkNovember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.November);
                }
                if (chkDecember.Checked)
                {
                    CreateDayMonthSchedule(chkDecember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.December);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds one yearly event for the given month on the spinner's day, records its id in the
        /// current link group, and registers a hidden task named "SRS" plus the event id with a
        /// monthly trigger.
        /// </summary>
        private void CreateDayMonthSchedule(string Month, BELMEVELScheduler.MonthsOfTheYear monthsOfYear)
        {
            try
            {
                XtremeCalendarControl.CalendarRecurrencePattern cRPattern = EditingEvent.CreateRecurrence();
                cRPattern.StartTime = dtpStartTime.Value;
                cRPattern.StartDate = dtpDateStart.Value;
                cRPattern.DurationMinutes = 10;
                if (chkEndDate.Checked)
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndDate;
                    cRPattern.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndNoDate;
                }
                cRPattern.Options.RecurrenceType = XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearly;
                cRPattern.Options.YearlyDayOfMonth = Int32.Parse(upDownMonthly.Value.ToString());
                // Month is the check box Tag, so "4" gives April.
                cRPattern.Options.YearlyMonthOfYear = Int32.Parse(Month);
                EditingEvent.UpdateRecurrence(cRPattern);
                dayControl.mcDay.DataProvider.AddEvent(EditingEvent);
                // save the event id , to show as recurring on the Calendar
                XmlNode itemNode = xmlMontlyLink.CreateNode(XmlNodeType.Element, "Item", null);
                itemNode.InnerText = EditingEvent.Id.ToString();
                linkItemNode.AppendChild(itemNode);
                // Set up the scheduling service
                BELMEVELScheduler.Task task = scheduledTasks.CreateTask("SRS" + EditingEvent.Id.ToString());
                task.Save("SRS" + EditingEvent.Id.ToString());

                // Task Detail Info
                task.ApplicationName = "BELMEVELReportingServices.exe";
                BELMEVELEncryption x = new BELMEVELEncryption();
                // The task parameters are the encrypted form of a semicolon-separated string
                // holding the event's "SRS" id, the operator network code and the company id.
                task.Parameters = x.EncryptXMLString("XSCHXWZY; SRS" + EditingEvent.Id.ToString() + "; " + clsHelper.operatorNetCode + "; " + clsHelper.companyId);
                task.Comment = txtScheduleText.Text;
                task.Creator = clsHelper.operatorNetCode + " - " + clsHelper.operatorName + " - " + clsHelper.companyName;
                task.Hidden = true;
                task.WorkingDirectory = Application.StartupPath;

                // Set up the schedule monthly  times it runs
                int[] DayOfMonth = new int[] { Int32.Parse(upDownMonthly.Value.ToString()) };
                BELMEVELScheduler.MonthlyTrigger cTrigger = new BELMEVELScheduler.MonthlyTrigger(
                    Int16.Parse(dtpStartTime.Value.Hour.ToString()),
                    Int16.Parse(dtpStartTime.Value.Minute.ToString()), DayOfMonth, monthsOfYear);
                // With an end date the trigger gets it; otherwise HasEndDate is cleared so the
                // task repeats with no end.
                if (chkEndDate.Checked)
                {
                    cTrigger.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cTrigger.HasEndDate = false;
                }

                task.Triggers.Add(cTrigger);

                // fix to remove full path from exefile to work on Windows Task Schedular
                if (task.ApplicationName.Contains("\\"))
                {
                    // Keeps only the part after the last backslash, so "dir\app.exe" becomes
                    // "app.exe".
                    task.ApplicationName = task.ApplicationName.Substring(task.ApplicationName.LastIndexOf("\\") + 1);
                }
                task.Save();

                // call the service to add the file
                SaveScheduleFileRI();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each checked month, creates an nth-weekday event and task through
        /// CreateTHEMonthSchedule, in calendar order.
        /// </summary>
        private void SaveRunReportMonthThe()
        {
            try
            {
                if (chkJanuary.Checked)
                {
                    CreateTHEMonthSchedule(chkJanuary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.January);
                }
                if (chkFebruary.Checked)
                {
                    CreateTHEMonthSchedule(chkFebruary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.February);
                }
                if (chkMarch.Checked)
                {
                    CreateTHEMonthSchedule(chkMarch.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.March);
                }
                if (chkApril.Checked)
                {
                    CreateTHEMonthSchedule(chkApril.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.April);
                }
                if (chkMay.Checked)
                {
                    CreateTHEMonthSchedule(chkMay.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.May);
                }
                if (chkJune.Checked)
                {
                    CreateTHEMonthSchedule(chkJune.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.June);
                }
                if (chkJuly.Checked)
                {
                    CreateTHEMonthSchedule(chkJuly.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.July);
                }
                if (chkAugust.Checked)
                {
                    CreateTHEMonthSchedule(chkAugust.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.August);
                }
                if (chkSeptember.Checked)
                {
                    CreateTHEMonthSchedule(chkSeptember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.September);
                }
                if (chkOctober.Checked)
                {
                    CreateTHEMonthSchedule(chkOctober.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.October);
                }
                if (chkNovember.Checked)
                {
                    CreateTHEMonthSchedule(chkNovember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.November);
                }
                if (chkDecember.Checked)
                {
                    CreateTHEMonthSchedule(chkDecember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.December);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like CreateDayMonthSchedule, but the yearly pattern and the trigger use the nth weekday
        /// picked in the two combos instead of a day of the month.
        /// </summary>
        private void CreateTHEMonthSchedule(string Month, BELMEVELScheduler.MonthsOfTheYear monthsOfTheYear)
        {
            try
            {
                XtremeCalendarControl.CalendarRecurrencePattern cRPattern = EditingEvent.CreateRecurrence();
                cRPattern.StartTime = dtpStartTime.Value;
                cRPattern.StartDate = dtpDateStart.Value;
                cRPattern.DurationMinutes = 10;
                if (chkEndDate.Checked)
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndDate;
                    cRPattern.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndNoDate;
                }
                cRPattern.Options.RecurrenceType = XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearNth;
                cRPattern.Options.YearNthMonthOfYear = Int32.Parse(Month);
                // Combo index 0..4 becomes which-day 1..5, so "last" is saved as 5.
                cRPattern.Options.YearNthWhichDay = cboFirst.SelectedIndex + 1;
                cRPattern.Options.YearNthWhichDayMask = SetDayMask(cboWeek.SelectedIndex);
                EditingEvent.UpdateRecurrence(cRPattern);
                dayControl.mcDay.DataProvider.AddEvent(EditingEvent);

                // save the event id , to show as recurring on the Calendar
                XmlNode itemNode = xmlMontlyLink.CreateNode(XmlNodeType.Element, "Item", null);
                itemNode.InnerText = EditingEvent.Id.ToString();
                linkItemNode.AppendChild(itemNode);

                // Set up the scheduling service
                BELMEVELScheduler.Task task = scheduledTasks.CreateTask("SRS" + EditingEvent.Id.ToString());
                task.Save("SRS" + EditingEvent.Id.ToString());

                // Task Detail Info
                task.ApplicationName = "BELMEVELReportingServices.exe";
                BELMEVELEncryption x = new BELMEVELEncryption();
                task.Parameters = x.EncryptXMLString("XSCHXWZY; SRS" + EditingEvent.Id.ToString() + "; " + clsHelper.operatorNetCode + "; " + clsHelper.companyId);
                task.Comment = txtScheduleText.Text;
                task.Creator = clsHelper.operatorNetCode + " - " + clsHelper.operatorName + " - " + clsHelper.companyName;
                task.Hidden = true;
                task.WorkingDirectory = Application.StartupPath;

                // Stays 0 if the weekday combo has no valid index, since no case matches.
                BELMEVELScheduler.DaysOfTheWeek DaysOfWeek = 0;
                switch (cboWeek.SelectedIndex)
                {
                    case 0:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Sunday;
                        break;
                    case 1:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Monday;
                        break;
                    case 2:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Tuesday;
                        break;
                    case 3:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Wednesday;
                        break;
                    case 4:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Thursday;
                        break;
                    case 5:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Friday;
                        break;
                    case 6:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Saturday;
                        break;
                }

                BELMEVELScheduler.WhichWeek WeekOfMonth = 0;
                switch (cboFirst.SelectedIndex)
                {
                    case 0:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.FirstWeek;
                        break;
                    case 1:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.SecondWeek;
                        break;
                    case 2:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.ThirdWeek;
                        break;
                    case 3:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.FourthWeek;
                        break;
                    case 4:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.Last;
                        break;
                }

                BELMEVELScheduler.MonthlyDOWTrigger cTrigger = new BELMEVELScheduler.MonthlyDOWTrigger(
                    Int16.Parse(dtpStartTime.Value.Hour.ToString()),
                    Int16.Parse(dtpStartTime.Value.Minute.ToString()), DaysOfWeek,
                    WeekOfMonth, monthsOfTheYear);
                if (chkEndDate.Checked)
                {
                    cTrigger.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cTrigger.HasEndDate = false;
                }

                task.Triggers.Add(cTrigger);

                // fix to remove full path from exefile to work on Windows Task Schedular
                if (task.ApplicationName.Contains("\\"))
                {
                    task.ApplicationName = task.ApplicationName.Substring(task.ApplicationName.LastIndexOf("\\") + 1);
                }
                task.Save();

                // call the service to add the file
                SaveScheduleFileRI();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns a weekday combo index (0 Sunday to 6 Saturday) into the calendar's weekday flag
        /// value as an int; any other index gives -1.
        /// </summary>
        private int SetDayMask(int Index)
        {
            try
            {
                switch (Index)
                {
                    case 0: return ((int)CalendarWeekDay.xtpCalendarDaySunday);
                    case 1: return ((int)CalendarWeekDay.xtpCalendarDayMonday);
                    case 2: return ((int)CalendarWeekDay.xtpCalendarDayTuesday);
                    case 3: return ((int)CalendarWeekDay.xtpCalendarDayWednesday);
                    case 4: return ((int)CalendarWeekDay.xtpCalendarDayThursday);
                    case 5: return ((int)CalendarWeekDay.xtpCalendarDayFriday);
                    case 6: return ((int)CalendarWeekDay.xtpCalendarDaySaturday);
                    default: return -1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the whole calendar to SCPath and sends the file's root element to the server as a
        /// COMSSC Add with Function SC, then refreshes the calendar view.
        /// </summary>
        private void SaveScheduleFileSC()
        {
            try
            {
                // Save it to a Windows file. Use XML file extension 
                if (File.Exists(SCPath))
                {
                    // The old file is deleted first, so the file read back below is the one the
                    // provider's Save just wrote.
                    File.Delete(SCPath);
                }
                // Save the data
                dayControl.mcDay.Populate();
                dayControl.mcDay.Refresh();
                pCalendarData = dayControl.mcDay.DataProvider;
                // pCalendarData is pointed at the control's current provider before saving, so the
                // saved data includes the events added in this save.
                pCalendarData.Save();
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(SCPath);

                StringBuilder sb = new StringBuilder();
                sb.Append("<Report>");

                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Add</FunctionMethod>");
                sb.Append("<FunctionObject>COMSSC</FunctionObject>");
                sb.Append("</FunctionInformation>");

                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");

                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");

                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>SC</Function></Parameters></SetupComssc></FunctionParameterXmlIn>");
                // The file's root element goes in a CDATA section so its markup is sent as text
                // inside FunctionXMLIn.
                sb.Append("<FunctionXMLIn><![CDATA[" + xmldoc.DocumentElement.OuterXml + "]]></FunctionXMLIn>");
                sb.Append("</FunctionData></Report>");

                clsHelper.callBOQuery(sb.ToString());
                sb = null;
                xmldoc = null;

                // The calendar is populated again after the server call so the new events show at
                // once.
                dayControl.mcDay.Populate();
                dayControl.mcDay.RedrawControl();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the whole link document, holding the old groups and the new group from this save,
        /// as a COMSSC Add with Function LL.
        /// </summary>
        private void SaveLinkFile()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<Report>");

                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Add</FunctionMethod>");
                sb.Append("<FunctionObject>COMSSC</FunctionObject>");
                sb.Append("</FunctionInformation>");

                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");

                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");

                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>LL</Function></Parameters></SetupComssc></FunctionParameterXmlIn>");
                sb.Append("<FunctionXMLIn><![CDATA[" + xmlMontlyLink.DocumentElement.OuterXml + "]]></FunctionXMLIn>");
                sb.Append("</FunctionData></Report>");

                clsHelper.callBOQuery(sb.ToString());
                sb = null;
                // Cleared after sending; the next monthly save or edit fetches it again through
                // GetMonthlyLinkFile.
                xmlMontlyLink = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SaveScheduleFileRI()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("<Report>");

                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Add</FunctionMethod>");
                sb.Append("<FunctionObject>COMSSC</FunctionObject>");
                sb.Append("</FunctionInformation>");

                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");

                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");

                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>RI</Function><Name><![CDATA[SRS" + EditingEvent.Id.ToString() + "]]></Name></Parameters></SetupComssc></FunctionParameterXmlIn>");
                sb = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the schedule text as the pattern name, " -", then each report name, for example
        /// "Weekly - A; B" for reports A and B: each name adds " name;" and the last semicolon is
        /// removed. With no reports it stays "Weekly -".
        /// </summary>
        private void UpdateSubjectText()
        {
            try
            {
                // Edited events keep their stored subject, and once the user has typed in the box
                // the text is theirs, so both cases return without change.
                if (!IsNewEvent)
                {
                    return;
                }
                if (userChangedScheduleText)
                {
                    return;
                }
                string txtItems = "";
                if (rbOnce.Checked)
                {
                    txtItems = rbOnce.Text + " -";
                }
                if (rbDaily.Checked)
                {
                    txtItems = rbDaily.Text + " -";
                }
                if (rbWeekly.Checked)
                {
                    txtItems = rbWeekly.Text + " -";
                }
                if (rbMonthly.Checked)
                {
                    txtItems = rbMonthly.Text + " -";
                }

                foreach (object itm in lbReportList.Items)
                {
                    txtItems += " " + itm.ToString() + ";";
                }
                // Substring up to the last ";" removes only the trailing semicolon; the ones
                // between names stay.
                if (txtItems.EndsWith(";"))
                {
                    txtItems = txtItems.Substring(0, txtItems.LastIndexOf(";"));
                }
                txtScheduleText.Text = txtItems;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates the service client and initializes it with the configured service address; a
        /// reply containing "ERROR" disables Save, shows the reason and closes the form.
        /// </summary>
        private void CheckServiceStatus()
        {
            try
            {
                client = new SYSPROSRSServer.SYSPROSRSServer_Class();
                // Initialize the service 
                string sSrvRet = client.InitializeService(SRSPerformance.clsSRSPerformance.SRSServiceAddress, "");
                if (sSrvRet.Contains("ERROR"))
                {
                    btnSave.Enabled = false;
                    // The first seven characters of the error reply are dropped and the rest is
                    // shown, with two likely causes added below.
                    string sError = sSrvRet.Substring(7);
                    sError += Environment.NewLine + "This is often an indication that either :" + Environment.NewLine + Environment.NewLine + "1. The BELMEVEL Report Service is not running on the server, or" + Environment.NewLine + "2. The Reporting service in the System Setup has not be correctly defined.";
                    MessageBox.Show(clsHelper.getTranslation(sError, false), clsHelper.getTranslation("Contact Administrator", false), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // Close here also stops a load or an edit that called this method, because the
                    // form closes once the message box is dismissed.
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Empties and drops the schedule list when the form closes.
        /// </summary>
        private void frmScheduleReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            ListOfReportsToSchedule.Clear();
            ListOfReportsToSchedule = null;
        }
        /// <summary>
        /// Gives every report entry the same schedule id; if the first entry already had an id, its
        /// id and GUID are kept on _SRSScheduleObject as the old values first.
        /// </summary>
        private void SetScheduleID(string scheduleid)
        {
            try
            {
                if (ListOfReportsToSchedule.Count > 0)
                {
                    // Only the first entry is looked at, since all entries of one schedule share
                    // the same id and GUID.
                    if (!String.IsNullOrEmpty(ListOfReportsToSchedule[0].ScheduleId))
                    {
                        _SRSScheduleObject.OldScheduleGUID = ListOfReportsToSchedule[0].ScheduleGuid;
                        _SRSScheduleObject.OldScheduleId = ListOfReportsToSchedule[0].ScheduleId;
                    }
                }
                foreach (SRSReportSchedule sS in ListOfReportsToSchedule)
                {
                    sS.ScheduleId = scheduleid;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up an entry by ScheduleOrder: a new order is appended; for a known order the found
        /// entry is removed and put back at index ScheduleOrder, which relies on list index and
        /// order being equal.
        /// </summary>
        private void UpdateListofScheduleReports(SRSReportSchedule SS)
        {
            try
            {
                SRSReportSchedule rr = ListOfReportsToSchedule.Find(item => item.ScheduleOrder == SS.ScheduleOrder);
                if (rr == null)
                {
                    ListOfReportsToSchedule.Add(SS);
                }
                else
                {
                    ListOfReportsToSchedule.RemoveAt(rr.ScheduleOrder);
                    ListOfReportsToSchedule.Insert(rr.ScheduleOrder, rr);
                }
                rr = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the entry whose order equals the given list index, then numbers the rest from 0
        /// again; orders 0, 1, 2 with 1 removed become 0, 1.
        /// </summary>
        private void RemoveScheduledReport(int ScheduleOrder)
        {
            try
            {
                SRSReportSchedule rr = ListOfReportsToSchedule.Find(item => item.ScheduleOrder == ScheduleOrder);
                if (rr != null)
                {
                    ListOfReportsToSchedule.Remove(rr);
                    ResetScheduleOrder();
                }
                rr = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Moves the entry whose order equals the selected list index one place up or down and
        /// renumbers all entries; with no matching entry nothing changes.
        /// </summary>
        private void MoveItem(bool Up)
        {
            try
            {
                SRSReportSchedule rr = null;
                if (Up)
                {
                    rr = ListOfReportsToSchedule.Find(item => item.ScheduleOrder == lbReportList.SelectedIndex);
                    if (rr != null)
                    {
                        ListOfReportsToSchedule.Remove(rr);
                        ListOfReportsToSchedule.Insert(lbReportList.SelectedIndex - 1, rr);
                        ResetScheduleOrder();
                    }
                }
                else
                {
                    rr = ListOfReportsToSchedule.Find(item => item.ScheduleOrder == lbReportList.SelectedIndex);
                    if (rr != null)
                    {
                        ListOfReportsToSchedule.Remove(rr);
                        ListOfReportsToSchedule.Insert(lbReportList.SelectedIndex + 1, rr);
                        ResetScheduleOrder();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets ScheduleOrder to each entry's list position, 0 to Count - 1, restoring the rule
        /// that order equals index.
        /// </summary>
        private void ResetScheduleOrder()
        {
            try
            {
                int iSO = 0;
                foreach (SRSReportSchedule rr in ListOfReportsToSchedule)
                {
                    rr.ScheduleOrder = iSO;
                    iSO++;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the entry at the selected index; entries loaded by ModifyEvent have no ReportID,
        /// so id and name are filled in from the ReportId and ReportName elements of its options
        /// XML.
        /// </summary>
        private SRSReportSchedule Get_Current_Server_Schedule_Object()
        {
            try
            {
                SRSReportSchedule rr = ListOfReportsToSchedule[lbReportList.SelectedIndex];
                if (string.IsNullOrEmpty(rr.ReportID))
                {
                    //means it isnt there from the mass add function, so use the xml 
                    // parse it and add it
                    XmlDocument rssXmlOptions = new XmlDocument();
                    rssXmlOptions.LoadXml(rr.ReportOptions);
                    if (rssXmlOptions.SelectSingleNode("ReportOptions/ReportId") != null)
                    {
                        rr.ReportID = rssXmlOptions.SelectSingleNode("ReportOptions/ReportId").InnerText;
                    }

                    if (rssXmlOptions.SelectSingleNode("ReportOptions/ReportName") != null)
                    {
                        rr.ReportDescription = rssXmlOptions.SelectSingleNode("ReportOptions/ReportName").InnerText;
                    }

                    rssXmlOptions = null;
                }
                return rr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rebuilds the selected entry from the run-report form with the "PR" code, so it carries
        /// the saved options, and stores it again.
        /// </summary>
        private void GetSavedOptionsXMLIN()
        {
            try
            {
                frmContainer childFormNumber = null;
                SRSReportSchedule rr = ListOfReportsToSchedule.Find(item => item.ScheduleOrder == lbReportList.SelectedIndex);
                frmRunReport rRR = new frmRunReport(ref childFormNumber, rr.ReportID, rr.ReportDescription, "PR", rr);

                rRR.frmRunReportLoadFunction();
                rr = rRR.SetupServerScheduleObject();
                UpdateListofScheduleReports(rr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the shared XML fragment of every task: the schedule GUID as name, and the text
        /// and creator escaped, so "A &amp; B" is written as "A &amp;amp; B".
        /// </summary>
        private string CreateTaskBasicXML()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<TaskName>" + ScheduleGUID + "</TaskName>");
                sb.Append("<Comment>" + System.Security.SecurityElement.Escape(txtScheduleText.Text) + "</Comment>");
                sb.Append("<Creator>" + System.Security.SecurityElement.Escape(clsHelper.operatorNetCode + " - " + clsHelper.operatorName + " - " + clsHelper.companyName) + "</Creator>");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the task XML and the full report list to AddScheduleReport; an error reply is
        /// shown but not thrown, so the calling save still goes on and closes the form.
        /// </summary>
        private void CreateScheduleonServer(string ScheduleXML)
        {
            try
            {
                _SRSScheduleObject.XMLIn = ScheduleXML;
                _SRSScheduleObject.SRSReportScheduleList = ListOfReportsToSchedule;
                string sSrvRet = client.AddScheduleReport(clsHelper.OperatorCodeToUse, clsHelper.companyId, _SRSScheduleObject);
                if (sSrvRet.Contains("ERROR"))
                {
                    // As in CheckServiceStatus, the first seven characters of the reply are cut
                    // before it is shown.
                    string sError = sSrvRet.Substring(7);
                    MessageBox.Show(sError, clsHelper.getTranslation("Unable to Create Schedule", false), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }    
        }

        /// <summary>
        /// Builds the task XML with ScheduleType 0 and only a start time; the server receives it
        /// through CreateScheduleonServer.
        /// </summary>
        private void SaveTaskOnce()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<Task>");
                sb.Append("<ScheduleType>0</ScheduleType>");
                sb.Append(CreateTaskBasicXML());
                sb.Append("<Triggers>");


                // Once schedule type
                sb.Append("<StartTime>" + GetStartDateANDTime() + "</StartTime>");

                sb.Append("</Triggers>");
                sb.Append("</Task>");
                CreateScheduleonServer(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Joins the short date and short time in the current culture; seconds are lost, so
        /// 14:30:05 is sent as "14:30" or "2:30 PM", depending on culture.
        /// </summary>
        private string GetStartDateANDTime()
        {
            string sScheduleStartDate;
            try
            {
                sScheduleStartDate = dtpDateStart.Value.ToShortDateString() + " " + dtpStartTime.Value.ToShortTimeString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sScheduleStartDate;
        }

        /// <summary>
        /// Daily task XML: ScheduleType 1, the start, the day interval as UpDown and, only if
        /// chosen, the end date in the culture's default DateTime text.
        /// </summary>
        private void CreateXMLforSaveReportDaily()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("<Task>");
                sb.Append("<ScheduleType>1</ScheduleType>");
                sb.Append(CreateTaskBasicXML());
                sb.Append("<Triggers>");

                //Daily schedule type
                sb.Append("<StartTime>" + GetStartDateANDTime() + "</StartTime>");
                sb.Append("<UpDown>" + upDownDaily.Value.ToString() + "</UpDown>");
                if (chkEndDate.Checked)
                {
                    sb.Append("<EndDate>" + dtpEndStart.Value.ToString() + "</EndDate>");
                }

                sb.Append("</Triggers>");
                sb.Append("</Task>");

                CreateScheduleonServer(sb.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Weekly task XML: ScheduleType 2, the start, the interval written both as UpDown and as
        /// WeeksInterval, the optional end date, and the weekday set.
        /// </summary>
        private void CreateXMLforSaveReportWeekly()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("<Task>");
                sb.Append("<ScheduleType>2</ScheduleType>");
                sb.Append(CreateTaskBasicXML());
                sb.Append("<Triggers type='WEEKLY'>");

                //Week schedule type
                sb.Append("<StartTime>" + GetStartDateANDTime() + "</StartTime>");
                sb.Append("<UpDown>" + upDownWeekly.Value.ToString() + "</UpDown>");
                if (chkEndDate.Checked)
                {
                    sb.Append("<EndDate>" + dtpEndStart.Value.ToString() + "</EndDate>");
                }
                BELMEVELScheduler.DaysOfTheWeek cDays;
                cDays = 0;
                cDays = chkSunday.Checked ? cDays | BELMEVELScheduler.DaysOfTheWeek.Sunday : cDays;
                cDays = chkMonday.Checked ? cDays | BELMEVELScheduler.DaysOfTheWeek.Monday : cDays;
                cDays = chkTuesday.Checked ? cDays | BELMEVELScheduler.DaysOfTheWeek.Tuesday : cDays;
                cDays = chkWednesday.Checked ? cDays | BELMEVELScheduler.DaysOfTheWeek.Wednesday : cDays;
                cDays = chkThursday.Checked ? cDays | BELMEVELScheduler.DaysOfTheWeek.Thursday : cDays;
                cDays = chkFriday.Checked ? cDays | BELMEVELScheduler.DaysOfTheWeek.Friday : cDays;
                cDays = chkSaturday.Checked ? cDays | BELMEVELScheduler.DaysOfTheWeek.Saturday : cDays;

                sb.Append("<WeeksInterval>" + upDownWeekly.Value.ToString() + "</WeeksInterval>");
                // The day set is written as the enum's ToString text of the ORed values, built
                // from the check boxes the same way as the calendar mask.
                sb.Append("<DaysOfWeek>" + cDays.ToString() + "</DaysOfWeek>");

                sb.Append("</Triggers>");
                sb.Append("</Task>");

                CreateScheduleonServer(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds one yearly calendar event for a month on the spinner's day, records its id in the
        /// link group, gives all report entries this event's id and a new GUID, and sends a
        /// ScheduleType 3 task for that month.
        /// </summary>
        private void CreateMonthSchedule(string Month, BELMEVELScheduler.MonthsOfTheYear monthsOfYear)
        {
            try
            {
                XtremeCalendarControl.CalendarRecurrencePattern cRPattern = EditingEvent.CreateRecurrence();
                cRPattern.StartTime = dtpStartTime.Value;
                cRPattern.StartDate = dtpDateStart.Value;
                cRPattern.DurationMinutes = 10;
                if (chkEndDate.Checked)
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndDate;
                    cRPattern.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndNoDate;
                }
                cRPattern.Options.RecurrenceType = XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearly;
                cRPattern.Options.YearlyDayOfMonth = Int32.Parse(upDownMonthly.Value.ToString());
                cRPattern.Options.YearlyMonthOfYear = Int32.Parse(Month);
                EditingEvent.UpdateRecurrence(cRPattern);

                dayControl.mcDay.DataProvider.AddEvent(EditingEvent);

                // save the event id , to show as recurring on the Calendar
                XmlNode itemNode = xmlMontlyLink.CreateNode(XmlNodeType.Element, "Item", null);
                itemNode.InnerText = EditingEvent.Id.ToString();
                linkItemNode.AppendChild(itemNode);

                // Must run before CreateTaskBasicXML, which reads ScheduleGUID, so each month's
                // task is named with its own new GUID.
                UpdateDataStructureForMonthSchedule();

                StringBuilder sb = new StringBuilder();
                sb.Append("<Task>");
                sb.Append("<ScheduleType>3</ScheduleType>");
                sb.Append(CreateTaskBasicXML());
                // Only the month of this call is written, e.g. January, since every checked month
                // gets its own task.
                sb.Append("<SelectedMonths>" + monthsOfYear.ToString() + "</SelectedMonths>");
                sb.Append("<Triggers type='DAYMONTH'>");

                //Month schedule type
                sb.Append("<StartTime>" + GetStartDateANDTime() + "</StartTime>");
                sb.Append("<Days>" + upDownMonthly.Value.ToString() + "</Days>");
                if (chkEndDate.Checked)
                {
                    sb.Append("<EndDate>" + dtpEndStart.Value.ToString() + "</EndDate>");
                }


                sb.Append("</Triggers>");
                sb.Append("</Task>");

                CreateScheduleonServer(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Draws a new GUID and sets it, with the current event's "SRS" id, on every report entry,
        /// so the server sees each monthly event as its own schedule.
        /// </summary>
        private void UpdateDataStructureForMonthSchedule()
        {
            try
            {

                ScheduleGUID = System.Guid.NewGuid().ToString();
                for (int iListIndex = 0; iListIndex < ListOfReportsToSchedule.Count; iListIndex++)
                {
                    ListOfReportsToSchedule[iListIndex].ScheduleId = "SRS" + EditingEvent.Id.ToString();
                    ListOfReportsToSchedule[iListIndex].ScheduleGuid = ScheduleGUID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Nth-weekday version of CreateMonthSchedule: one yearly-nth event per month, linked, with
        /// a ScheduleType 4 task holding the weekday and which week.
        /// </summary>
        private void CreateTHEMonthScheduleServer(string Month, BELMEVELScheduler.MonthsOfTheYear monthsOfYear)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                BELMEVELScheduler.WhichWeek WeekOfMonth = 0;
                BELMEVELScheduler.DaysOfTheWeek DaysOfWeek = 0;
                XtremeCalendarControl.CalendarRecurrencePattern cRPattern = EditingEvent.CreateRecurrence();
                cRPattern.StartTime = dtpStartTime.Value;
                cRPattern.StartDate = dtpDateStart.Value;
                cRPattern.DurationMinutes = 10;
                if (chkEndDate.Checked)
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndDate;
                    cRPattern.EndDate = dtpEndStart.Value;
                }
                else
                {
                    cRPattern.EndMethod = XtremeCalendarControl.CalendarPatternEnd.xtpCalendarPatternEndNoDate;
                }
                cRPattern.Options.RecurrenceType = XtremeCalendarControl.CalendarRecurrenceType.xtpCalendarRecurrenceYearNth;
                cRPattern.Options.YearNthMonthOfYear = Int32.Parse(Month);
                cRPattern.Options.YearNthWhichDay = cboFirst.SelectedIndex + 1;
                cRPattern.Options.YearNthWhichDayMask = SetDayMask(cboWeek.SelectedIndex);
                EditingEvent.UpdateRecurrence(cRPattern);

                dayControl.mcDay.DataProvider.AddEvent(EditingEvent);

                // save the event id , to show as recurring on the Calendar
                XmlNode itemNode = xmlMontlyLink.CreateNode(XmlNodeType.Element, "Item", null);
                itemNode.InnerText = EditingEvent.Id.ToString();
                linkItemNode.AppendChild(itemNode);

                UpdateDataStructureForMonthSchedule();

                sb.Append("<Task>");
                sb.Append("<ScheduleType>4</ScheduleType>");
                // SelectedMonths comes before the basic name, comment and creator here, while the
                // type 3 task writes it after them.
                sb.Append("<SelectedMonths>" + monthsOfYear.ToString() + "</SelectedMonths>");
                sb.Append(CreateTaskBasicXML());
                switch (cboWeek.SelectedIndex)
                {
                    case 0:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Sunday;
                        break;
                    case 1:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Monday;
                        break;
                    case 2:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Tuesday;
                        break;
                    case 3:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Wednesday;
                        break;
                    case 4:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Thursday;
                        break;
                    case 5:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Friday;
                        break;
                    case 6:
                        DaysOfWeek = BELMEVELScheduler.DaysOfTheWeek.Saturday;
                        break;
                }

                switch (cboFirst.SelectedIndex)
                {
                    case 0:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.FirstWeek;
                        break;
                    case 1:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.SecondWeek;
                        break;
                    case 2:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.ThirdWeek;
                        break;
                    case 3:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.FourthWeek;
                        break;
                    case 4:
                        WeekOfMonth = BELMEVELScheduler.WhichWeek.Last;
                        break;


                }
                sb.Append("<Triggers type='MONTHLYDOWTRIGGER'>");

                //Month schedule type
                sb.Append("<StartTime>" + GetStartDateANDTime() + "</StartTime>");
                sb.Append("<DayOfWeek>" + DaysOfWeek.ToString() + "</DayOfWeek>");
                sb.Append("<WhichWeekOf>" + WeekOfMonth.ToString() + "</WhichWeekOf>");
                if (chkEndDate.Checked)
                {
                    sb.Append("<EndDate>" + dtpEndStart.Value.ToString() + "</EndDate>");
                }

                sb.Append("</Triggers>");
                sb.Append("</Task>");

                CreateScheduleonServer(sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns a SelectedMonths element with the checked months ORed into one enum value,
        /// written as its ToString text.
        /// </summary>
        private string GetEnumMonthsOfTheYear()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<SelectedMonths>");

                BELMEVELScheduler.MonthsOfTheYear smMonth = 0;
                smMonth = chkJanuary.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.January : smMonth;
                smMonth = chkFebruary.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.February : smMonth;
                smMonth = chkMarch.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.March : smMonth;
                smMonth = chkApril.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.April : smMonth;
                smMonth = chkMay.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.May : smMonth;
                smMonth = chkJune.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.June : smMonth;
                smMonth = chkJuly.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.July : smMonth;
                smMonth = chkAugust.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.August : smMonth;
                smMonth = chkSeptember.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.September : smMonth;
                smMonth = chkOctober.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.October : smMonth;
                smMonth = chkNovember.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.November : smMonth;
                smMonth = chkDecember.Checked ? smMonth | BELMEVELScheduler.MonthsOfTheYear.December : smMonth;
                sb.Append(smMonth.ToString());
                sb.Append("</SelectedMonths>");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each checked month in order, calls CreateMonthSchedule; this is the day-of-month
        /// path SaveRunReportMonthly uses.
        /// </summary>
        private void SaveRunReportMontlyDayServer()
        {
            try
            {
                if (chkJanuary.Checked)
                {
                    CreateMonthSchedule(chkJanuary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.January);
                }
                if (chkFebruary.Checked)
                {
                    CreateMonthSchedule(chkFebruary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.February);
                }
                if (chkMarch.Checked)
                {
                    CreateMonthSchedule(chkMarch.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.March);
                }
                if (chkApril.Checked)
                {
                    CreateMonthSchedule(chkApril.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.April);
                }
                if (chkMay.Checked)
                {
                    CreateMonthSchedule(chkMay.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.May);
                }
                if (chkJune.Checked)
                {
                    CreateMonthSchedule(chkJune.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.June);
                }
                if (chkJuly.Checked)
                {
                    CreateMonthSchedule(chkJuly.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.July);
                }
                if (chkAugust.Checked)
                {
                    CreateMonthSchedule(chkAugust.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.August);
                }
                if (chkSeptember.Checked)
                {
                    CreateMonthSchedule(chkSeptember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.September);
                }
                if (chkOctober.Checked)
                {
                    CreateMonthSchedule(chkOctober.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.October);
                }
                if (chkNovember.Checked)
                {
                    CreateMonthSchedule(chkNovember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.November);
                }
                if (chkDecember.Checked)
                {
                    CreateMonthSchedule(chkDecember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.December);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each checked month in order, calls CreateTHEMonthScheduleServer; this is the
        /// nth-weekday path SaveRunReportMonthly uses.
        /// </summary>
        private void SaveRunReportMonthTheServer()
        {
            try
            {
                if (chkJanuary.Checked)
                {
                    CreateTHEMonthScheduleServer(chkJanuary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.January);
                }
                if (chkFebruary.Checked)
                {
                    CreateTHEMonthScheduleServer(chkFebruary.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.February);
                }
                if (chkMarch.Checked)
                {
                    CreateTHEMonthScheduleServer(chkMarch.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.March);
                }
                if (chkApril.Checked)
                {
                    CreateTHEMonthScheduleServer(chkApril.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.April);
                }
                if (chkMay.Checked)
                {
                    CreateTHEMonthScheduleServer(chkMay.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.May);
                }
                if (chkJune.Checked)
                {
                    CreateTHEMonthScheduleServer(chkJune.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.June);
                }
                if (chkJuly.Checked)
                {
                    CreateTHEMonthScheduleServer(chkJuly.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.July);
                }
                if (chkAugust.Checked)
                {
                    CreateTHEMonthScheduleServer(chkAugust.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.August);
                }
                if (chkSeptember.Checked)
                {
                    CreateTHEMonthScheduleServer(chkSeptember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.September);
                }
                if (chkOctober.Checked)
                {
                    CreateTHEMonthScheduleServer(chkOctober.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.October);
                }
                if (chkNovember.Checked)
                {
                    CreateTHEMonthScheduleServer(chkNovember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.November);
                }
                if (chkDecember.Checked)
                {
                    CreateTHEMonthScheduleServer(chkDecember.Tag.ToString(), BELMEVELScheduler.MonthsOfTheYear.December);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the checked months as upper-case names, each followed by a semicolon; January
        /// and March give "&lt;SelectedMonths&gt;JANUARY;MARCH;&lt;/SelectedMonths&gt;".
        /// </summary>
        private string GetSelectedMonths()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<SelectedMonths>");
                if (chkJanuary.Checked)
                {
                    sb.Append("January;".ToUpper());
                }
                if (chkFebruary.Checked)
                {
                    sb.Append("February;".ToUpper());
                }
                if (chkMarch.Checked)
                {
                    sb.Append("March;".ToUpper());
                }
                if (chkApril.Checked)
                {
                    sb.Append("April;".ToUpper());
                }
                if (chkMay.Checked)
                {
                    sb.Append("May;".ToUpper());
                }
                if (chkJune.Checked)
                {
                    sb.Append("June;".ToUpper());
                }
                if (chkJuly.Checked)
                {
                    sb.Append("July;".ToUpper());
                }
                if (chkAugust.Checked)
                {
                    sb.Append("August;".ToUpper());
                }
                if (chkSeptember.Checked)
                {
                    sb.Append("September;".ToUpper());
                }
                if (chkOctober.Checked)
                {
                    sb.Append("October;".ToUpper());
                }
                if (chkNovember.Checked)
                {
                    sb.Append("November;".ToUpper());
                }
                if (chkDecember.Checked)
                {
                    sb.Append("December;".ToUpper());
                }
                sb.Append("</SelectedMonths>");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes an option code into the Options element of the selected report's options XML;
        /// "DO" also appends the globally held option document inside a new FormXML element.
        /// </summary>
        private void UpdateOptionsXML(string ReportFormOption)
        {
            try
            {
                Options = new XmlDocument();
                if (ListOfReportsToSchedule.Count > 0)
                {
                    // The entry is looked for by report description equal to the selected line
                    // text, but the XML changed below is the one at the selected index.
                    SRSReportSchedule rr = ListOfReportsToSchedule.Find(item => item.ReportDescription == this.lbReportList.Items[lbReportList.SelectedIndex].ToString());
                    if (rr != null)
                    {

                        Options.LoadXml(ListOfReportsToSchedule[lbReportList.SelectedIndex].ReportOptions);
                        if (ReportFormOption == "DO")
                        {
                            // If no options were defined in the dialog, only the code changes and
                            // no FormXML is added.
                            if (clsModule.schedReportOptions != null)
                            {
                                XmlNode newNode = Options.CreateNode(XmlNodeType.Element, "FormXML", null);
                                newNode.InnerXml = clsModule.schedReportOptions.OuterXml;
                                Options.DocumentElement.AppendChild(newNode);
                            }
                        }
                        // The options XML must have an Options element under ReportOptions;
                        // otherwise SelectSingleNode returns null and this line throws.
                        Options.SelectSingleNode("ReportOptions/Options").InnerText = ReportFormOption;
                        ListOfReportsToSchedule[lbReportList.SelectedIndex].ReportOptions = Options.OuterXml;
                    }
                }
                Options = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the option code stored for the selected report, or "DF" when the schedule list
        /// and the list box have different counts, as while AddReport is between adding the line
        /// and the entry.
        /// </summary>
        private string GetReportOptions()
        {
            try
            {
                string sReportOption = "DF";
                Options = new XmlDocument();
                if (ListOfReportsToSchedule.Count == this.lbReportList.Items.Count)
                {
                    Options.LoadXml(ListOfReportsToSchedule[lbReportList.SelectedIndex].ReportOptions);
                    sReportOption = Options.SelectSingleNode("ReportOptions/Options").InnerText;
                }
                Options = null;
                return sReportOption;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the id string of the schedule being edited and asks the service to delete it; a
        /// recurring event sends every "SRS" id in its link group, a single event only its own.
        /// </summary>
        private void CallServiceToDeleteSchedule()
        {
            try
            {
                //Call the Service to delete schedule on the server
                string sScheduleId = string.Empty;
                string sScheduleIdToSend = null;
                if (EditingEvent.RecurrenceState == XtremeCalendarControl.CalendarEventRecurrenceState.xtpCalendarRecurrenceOccurrence
                    || EditingEvent.RecurrenceState == XtremeCalendarControl.CalendarEventRecurrenceState.xtpCalendarRecurrenceException)
                {
                    sScheduleId = EditingEvent.RecurrencePattern.MasterEvent.Id.ToString();
                }
                else
                {
                    sScheduleId = EditingEvent.Id.ToString();
                }
                // Edited monthly schedules are made of several linked events, so all of their ids
                // must be sent to remove the whole schedule.
                if (isRecursive)
                {
                    // Have to find what has been saved as the event Id
                    XmlNode foundNode = xmlMontlyLink.SelectSingleNode("//Items [Item= '" + sScheduleId + "']");
                    if (foundNode != null)
                    {
                        XmlNodeList montlyLinkList = foundNode.SelectNodes("Item");
                        foreach (XmlNode eventNode in montlyLinkList)
                        {
                            // Starts from null, which string concatenation treats as empty; group
                            // items 41 and 42 give "SRS41;SRS42;".
                            sScheduleIdToSend = sScheduleIdToSend + "SRS" + eventNode.InnerText + ";";
                        }
                    }
                }
                else
                {
                    sScheduleIdToSend = "SRS" + sScheduleId;
                }

                // If a recurring id is not found in any group, the string stays null and is sent
                // that way.
                client.DeleteReportSchedule(clsHelper.OperatorCodeToUse, clsHelper.companyId, sScheduleIdToSend);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        #endregion
    }
}
