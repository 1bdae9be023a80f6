/*
 * Implements the scheduling side of the main form. Calendar events are shown as free or busy by
 * start time, and selected events are turned into hidden Windows scheduled tasks with matching
 * triggers. The form loads a run-status XML log into the report grid and reports whether the
 * reporting service is reachable. It also sends add and delete requests for stored schedule data
 * through clsHelper.callBOQuery. LoadExistingScheduleStatus fills the shared xmlStoredList field,
 * and GetFailedNodeToRemove and SaveStoredList read it, so a status load must come before either
 * of them. Apart from CheckServiceStatus, every method passes its exceptions on to the caller
 * rather than handling them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using XtremeReportControl;
using SRS_Reporting_Services_Server.Controls;
using SRS_Reporting_Services_Server.BELMEVELReportControl;
using BELMEVELScheduler;
using System.Diagnostics;
using SRS_Reporting_Services_Server.Encryption;
using XtremeCalendarControl;
using SRS_Reporting_Services_Server.SRSPerformance;
using System.Security.Permissions;
using System.Windows.Forms.Design;

namespace SRS_Reporting_Services_Server
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Events
        /// <summary>
        /// Runs before the calendar fills its view and sets each event's busy status from its start
        /// time alone. An event starting at or before the current local time is marked Free, and a
        /// later one is marked Busy. For example, an event at 09:00 seen at 10:00 shows as Free,
        /// while one at 11:00 shows as Busy. Events are read by index through get_Event, so an
        /// empty collection leaves nothing changed.
        /// </summary>
        private void SchedulePrepopulate(AxXtremeCalendarControl._DCalendarControlEvents_PrePopulateEvent e)
        {
            try
            {
                for (int i = 0; i < e.events.Count; i++)
                {
                    CalendarEvent ev = e.events.get_Event(i);
                    if (ev.StartTime <= DateTime.Now)
                    {
                        ev.BusyStatus = CalendarEventBusyStatus.xtremeCalendarEventBusyStatusFree;
                    }
                    else
                    {
                        ev.BusyStatus = CalendarEventBusyStatus.xtremeCalendarEventBusyStatusBusy;
                    }
                }

            }
            catch (Exception ex)
            {
                // Passes the failure on to the calendar event caller, so a bad event stops the
                // marking partway through.
                throw ex;
            }
        }
        /// <summary>
        /// Keeps the archive grid filling the client area that the command bars leave free.
        /// GetClientRect returns the four edges rather than a size, so width and height are
        /// differences. For example, edges 0, 40, 800 and 600 give a 800 by 560 area placed at (0,
        /// 40).
        /// </summary>
        private void CommandBars_ResizeEvent(object sender, EventArgs e)
        {
            int il, it, ir, ib;
            this.CommandBars.GetClientRect(out il, out it, out ir, out ib);
            this.srsRcArchive.SetBounds(il, it, ir - il, ib - it);
        }
        #endregion

        #region Scheduler Maintenance

        /// <summary>
        /// Rebuilds one scheduled task per calendar event id in arrayList, named "SRS" plus the id.
        /// Each item is turned to text and parsed as an int, so a non-numeric item throws
        /// FormatException and stops the loop. Tasks saved for earlier items stay in place. Each
        /// event's subject becomes the task comment, and its recurrence decides which trigger is
        /// added.
        /// </summary>
        private void RestoreLocalScheduler(System.Collections.ArrayList arrayList, string UserName, string Password)
        {
            try
            {
                ScheduledTasks taskScheduler = new ScheduledTasks();
                BELMEVELEncryption encrypt = new BELMEVELEncryption();
                string strSRSName = UserName;
                if (strSRSName.Contains("\\"))
                {
                    strSRSName = strSRSName.Substring(strSRSName.IndexOf("\\") + 1);
                }
                bool blCurrentUser = false;
                // Ordinal, case-sensitive string comparison, so "User" and "user" count as
                // different accounts here.
                if (strSRSName != Environment.UserName)
                {
                    blCurrentUser = false;
                }
                else
                {
                    blCurrentUser = true;
                }
                foreach (object i in arrayList)
                {
                    CalendarEvent evGetRecurrents = pCalendarData.GetEvent(int.Parse(i.ToString()));
                    // The task is created and saved under its name before any property is set. The
                    // second Save at the end of the loop stores the properties and trigger.
                    BELMEVELScheduler.Task newTask = taskScheduler.CreateTask("SRS" + i.ToString());
                    newTask.Save("SRS" + i.ToString());
                    newTask.ApplicationName = "BELMEVELReportingServices.exe";
                    // The parameter line joins a fixed token, the task name and the operator net
                    // code with "; ", then passes it through EncryptXMLString before storing it on
                    // the task.
                    newTask.Parameters = encrypt.EncryptXMLString("XSCHXWZY; " + "SRS" + i.ToString() + "; " + clsHelper.operatorNetCode);
                    newTask.Comment = evGetRecurrents.Subject;
                    newTask.Hidden = true;
                    newTask.Creator = clsHelper.operatorNetCode + " - " + clsHelper.operatorName + " - " + clsHelper.companyName;
                    newTask.WorkingDirectory = Application.StartupPath;
                    newTask.SetAccountInformation(UserName, Password);
                    // When the stripped name matches the current user, the account is set again
                    // with a null password; otherwise the given password is kept.
                    if (!blCurrentUser)
                    {
                        newTask.SetAccountInformation(UserName, Password);
                    }
                    else
                    {
                        newTask.SetAccountInformation(UserName, (string)null);
                    }
                    newTask.Priority = System.Diagnostics.ProcessPriorityClass.High;
                    // A one-off event gets a single trigger at its own start time.
                    if (evGetRecurrents.RecurrenceState == CalendarEventRecurrenceState.xtremeCalendarRecurrenceNotRecurring)
                    {
                        newTask.Triggers.Add(new RunOnceTrigger(evGetRecurrents.StartTime));
                    }
                    else
                    {
                        CalendarRecurrencePattern pattern = evGetRecurrents.RecurrencePattern;
                        // Only daily, weekly, yearly-by-nth-day and yearly-by-date patterns add a
                        // trigger. Any other recurrence type falls through the switch and the task
                        // is saved with no trigger.
                        switch (pattern.Options.RecurrenceType)
                        {
                            case CalendarRecurrenceType.xtremeCalendarRecurrenceDaily:
                                // Hour, minute and interval are turned to text and parsed as
                                // short. For example, a 14:30 start every 2 days gives
                                // DailyTrigger(14, 30, 2). A value above 32767 would throw
                                // OverflowException.
                                DailyTrigger dtNew = new DailyTrigger(short.Parse(pattern.StartTime.Hour.ToString()), short.Parse(pattern.StartTime.Minute.ToString()), short.Parse(pattern.Options.DailyIntervalDays.ToString()));
                                // Only the "no end date" method clears the end date. Every other
                                // end method takes pattern.EndDate as the trigger's end. The
                                // weekly and yearly branches below follow the same rule.
                                if (pattern.EndMethod == CalendarPatternEnd.xtremeCalendarEndNoDate)
                                {
                                    dtNew.HasEndDate = false;
                                }
                                else
                                {
                                    dtNew.EndDate = pattern.EndDate;
                                }
                                newTask.Triggers.Add(dtNew);
                                break;
                            case CalendarRecurrenceType.xtremeCalendarRecurrenceWeekly:
                                // Builds the scheduler day flags by testing each calendar weekday
                                // bit on its own, so several days combine. For example, a Monday
                                // and Friday mask gives Monday | Friday. An empty mask leaves the
                                // value at 0.
                                DaysOfTheWeek dwWeek = 0;
                                if ((pattern.Options.WeeklyDayOfWeekMask & CalendarWeekDay.xtremeCalendarWeekDayMonday) == CalendarWeekDay.xtremeCalendarWeekDayMonday)
                                {
                                    dwWeek = dwWeek | DaysOfTheWeek.Monday;
                                }
                                if ((pattern.Options.WeeklyDayOfWeekMask & CalendarWeekDay.xtremeCalendarWeekDaySaturday) == CalendarWeekDay.xtremeCalendarWeekDaySaturday)
                                {
                                    dwWeek = dwWeek | DaysOfTheWeek.Saturday;
                                }
                                if ((pattern.Options.WeeklyDayOfWeekMask & CalendarWeekDay.xtremeCalendarWeekDaySunday) == CalendarWeekDay.xtremeCalendarWeekDaySunday)
                                {
                                    dwWeek = dwWeek | DaysOfTheWeek.Sunday;
                                }
                                if ((pattern.Options.WeeklyDayOfWeekMask & CalendarWeekDay.xtremeCalendarWeekDayWednesday) == CalendarWeekDay.xtremeCalendarWeekDayWednesday)
                                {
                                    dwWeek = dwWeek | DaysOfTheWeek.Wednesday;
                                }
                                if ((pattern.Options.WeeklyDayOfWeekMask & CalendarWeekDay.xtremeCalendarWeekDayThursday) == CalendarWeekDay.xtremeCalendarWeekDayThursday)
                                {
                                    dwWeek = dwWeek | DaysOfTheWeek.Thursday;
                                }
                                if ((pattern.Options.WeeklyDayOfWeekMask & CalendarWeekDay.xtremeCalendarWeekDayTuesday) == CalendarWeekDay.xtremeCalendarWeekDayTuesday)
                                {
                                    dwWeek = dwWeek | DaysOfTheWeek.Tuesday;
                                }
                                if ((pattern.Options.WeeklyDayOfWeekMask & CalendarWeekDay.xtremeCalendarWeekDayFriday) == CalendarWeekDay.xtremeCalendarWeekDayFriday)
                                {
                                    dwWeek = dwWeek | DaysOfTheWeek.Friday;
                                }
                                WeeklyTrigger wtNew = new WeeklyTrigger(short.Parse(pattern.StartTime.Hour.ToString()), short.Parse(pattern.StartTime.Minute.ToString()), dwWeek, short.Parse(pattern.Options.WeeklyIntervalWeeks.ToString()));
                                if (pattern.EndMethod == CalendarPatternEnd.xtremeCalendarEndNoDate)
                                {
                                    wtNew.HasEndDate = false;
                                }
                                else
                                {
                                    wtNew.EndDate = pattern.EndDate;
                                }
                                newTask.Triggers.Add(wtNew);
                                break;
                            case CalendarRecurrenceType.xtremeCalendarRecurrenceYearlyNth:
                                // A yearly "nth weekday of a month" pattern becomes a monthly
                                // day-of-week trigger limited to that one month. The helpers below
                                // translate the day mask, the week number and the month.
                                MonthlyDOWTrigger mtdDOW = new MonthlyDOWTrigger(short.Parse(pattern.StartTime.Hour.ToString()), short.Parse(pattern.StartTime.Minute.ToString()), GetDaysOfTheWeek(pattern.Options.YearNthWhichDayMask), GetWeekOfTheMonth(pattern.Options.YearNthWhichDay), GetMonthOfTheYear(pattern.Options.YearNthMonthOfYear));
                                if (pattern.EndMethod == CalendarPatternEnd.xtremeCalendarEndNoDate)
                                {
                                    mtdDOW.HasEndDate = false;
                                }
                                else
                                {
                                    mtdDOW.EndDate = pattern.EndDate;
                                }
                                newTask.Triggers.Add(mtdDOW);
                                break;
                            case CalendarRecurrenceType.xtremeCalendarRecurrenceYearly:
                                // A yearly fixed-date pattern becomes a monthly trigger with a
                                // single day limited to one month. For example, the 15th of March
                                // gives the day array {15} and March.
                                int[] date = new int[] { int.Parse(pattern.Options.YearlyDayOfMonth.ToString()) };
                                MonthlyTrigger mtNew = new MonthlyTrigger(short.Parse(pattern.StartTime.Hour.ToString()), short.Parse(pattern.StartTime.Minute.ToString()), date, GetMonthOfTheYear(pattern.Options.YearlyMonthOfYear));
                                if (pattern.EndMethod == CalendarPatternEnd.xtremeCalendarEndNoDate)
                                {
                                    mtNew.HasEndDate = false;
                                }
                                else
                                {
                                    mtNew.EndDate = pattern.EndDate;
                                }
                                newTask.Triggers.Add(mtNew);
                                break;

                        }
                    }
                    // Saves the properties and trigger set above onto the task created at the top
                    // of the loop.
                    newTask.Save();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Maps a calendar weekday value to the scheduler's weekday. The int is cast and compared
        /// with single-day values only. A mask naming more than one day, or any unknown value,
        /// falls to Sunday.
        /// </summary>
        private DaysOfTheWeek GetDaysOfTheWeek(int DayNumber)
        {
            DaysOfTheWeek dow;
            CalendarWeekDay cwdDay;
            try
            {
                cwdDay = (CalendarWeekDay)DayNumber;
                switch (cwdDay)
                {
                    case CalendarWeekDay.xtremeCalendarWeekDayFriday:
                        dow = DaysOfTheWeek.Friday;
                        break;
                    case CalendarWeekDay.xtremeCalendarWeekDayMonday:
                        dow = DaysOfTheWeek.Monday;
                        break;
                    case CalendarWeekDay.xtremeCalendarWeekDaySaturday:
                        dow = DaysOfTheWeek.Saturday;
                        break;
                    case CalendarWeekDay.xtremeCalendarWeekDaySunday:
                        dow = DaysOfTheWeek.Sunday;
                        break;
                    case CalendarWeekDay.xtremeCalendarWeekDayThursday:
                        dow = DaysOfTheWeek.Thursday;
                        break;
                    case CalendarWeekDay.xtremeCalendarWeekDayTuesday:
                        dow = DaysOfTheWeek.Tuesday;
                        break;
                    case CalendarWeekDay.xtremeCalendarWeekDayWednesday:
                        dow = DaysOfTheWeek.Wednesday;
                        break;
                    default:
                        dow = DaysOfTheWeek.Sunday;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dow;
        }
        /// <summary>
        /// Maps the nth-occurrence number to a week of the month. 1 to 4 map in order and 5 means
        /// the last week. Any other number, including 0 or a negative one, gives the first week.
        /// </summary>
        private WhichWeek GetWeekOfTheMonth(int WeekNumber)
        {
            WhichWeek ww;
            try
            {
                switch (WeekNumber)
                {
                    case 1:
                        ww = WhichWeek.FirstWeek;
                        break;
                    case 2:
                        ww = WhichWeek.SecondWeek;
                        break;
                    case 3:
                        ww = WhichWeek.ThirdWeek;
                        break;
                    case 4:
                        ww = WhichWeek.FourthWeek;
                        break;
                    case 5:
                        ww = WhichWeek.LastWeek;
                        break;
                    default:
                        ww = WhichWeek.FirstWeek;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ww;
        }
        /// <summary>
        /// Maps a month number from 1 to 12 to the matching month. Out-of-range values such as 0 or
        /// 13 give December.
        /// </summary>
        private MonthsOfTheYear GetMonthOfTheYear(int MonthNumber)
        {
            MonthsOfTheYear m;
            try
            {
                switch (MonthNumber)
                {
                    case 1:
                        m = MonthsOfTheYear.January;
                        break;
                    case 2:
                        m = MonthsOfTheYear.February;
                        break;
                    case 3:
                        m = MonthsOfTheYear.March;
                        break;
                    case 4:
                        m = MonthsOfTheYear.April;
                        break;
                    case 5:
                        m = MonthsOfTheYear.May;
                        break;
                    case 6:
                        m = MonthsOfTheYear.June;
                        break;
                    case 7:
                        m = MonthsOfTheYear.July;
                        break;
                    case 8:
                        m = MonthsOfTheYear.August;
                        break;
                    case 9:
                        m = MonthsOfTheYear.September;
                        break;
                    case 10:
                        m = MonthsOfTheYear.October;
                        break;
                    case 11:
                        m = MonthsOfTheYear.November;
                        break;
                    case 12:
                        m = MonthsOfTheYear.December;
                        break;
                    default:
                        m = MonthsOfTheYear.December;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return m;
        }
        /// <summary>
        /// Asks the day view's data provider for all raw events and discards the result. Its only
        /// effect here is that a provider failure surfaces as an exception to the caller.
        /// </summary>
        private void CheckSchedulerStatus()
        {
            try
            {
                dayControl.mcDay.DataProvider.GetAllEventsRaw();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Replaces xmlStoredList with the parsed result of GetScheduleStatus and rebuilds the
        /// status grid from it. GetFailedNodeToRemove and SaveStoredList later read that same
        /// document, so they see the data of the latest load.
        /// </summary>
        private void LoadExistingScheduleStatus()
        {
            try
            {
                // The scheduler check runs first, so this throws whenever that check does.
                CheckSchedulerStatus();
                // The run log (COMQSC FT=ST) fills the status grid: a row per report run and per run's global
                // errors; a failed one is bold red and holds its errors as child records.
                xmlStoredList = new XmlDocument();
                xmlStoredList.LoadXml(GetScheduleStatus());
                // Clearing first keeps repeated loads from stacking duplicate rows.
                dayControl.mcReport.Records.DeleteAll();
                foreach (XmlNode run in xmlStoredList.SelectNodes("//StoredList/Reports"))
                {
                    // The union selects each Report element and each Errors element that has at
                    // least one Error child, in document order. An empty Errors element produces
                    // no row.
                    foreach (XmlNode report in run.SelectNodes("Report | Errors[Error]"))
                    {
                        ReportRecord record = dayControl.mcReport.Records.Add();
                        // Id, Subject and DateTime are read without a null check, so a Reports
                        // element missing any of them throws NullReferenceException and aborts the
                        // load.
                        record.AddItem(run.Attributes.GetNamedItem("Id").Value);
                        // Line breaks are removed so the subject fits one row.
                        // GetFailedNodeToRemove strips the same characters before comparing
                        // subjects.
                        record.AddItem(run.Attributes.GetNamedItem("Subject").Value.Replace("\r", "").Replace("\n", ""));
                        ReportRecordItem item = record.AddItem(run.Attributes.GetNamedItem("DateTime").Value);
                        // GetFailedNodeToRemove compares this column's value with the attribute
                        // re-formatted as clsHelper.shortDateFormat plus " HH:mm:ss". A row
                        // matches only if the item's value ends up in that form.
                        SetDateItem(ref item);
                        // Errors rows usually carry no Description, so the column falls back to an
                        // empty string.
                        string description = report.Attributes.GetNamedItem("Description") == null ? "" : report.Attributes.GetNamedItem("Description").Value;
                        record.AddItem(description);
                        record.AddItem(report.Attributes.GetNamedItem("Name") == null ? "" : report.Attributes.GetNamedItem("Name").Value);
                        // With descendant-or-self, a Report row finds the Error elements under its
                        // own Errors child. An Errors row finds its own Error children.
                        XmlNodeList errors = report.SelectNodes("descendant-or-self::Errors/Error");
                        record.AddItem(errors.Count == 0 ? sSucceded : sFailed);
                        foreach (XmlNode error in errors)
                        {
                            // Each error becomes a child row holding the parent's description and
                            // the error text. GetFailedNodeToRemove reads these child rows back.
                            ReportRecord child = record.Childs.Add();
                            child.AddItem(description);
                            child.AddItem(error.InnerText);
                        }
                        if (errors.Count > 0)
                        {
                            SetBoldRed(record);
                        }
                    }
                }
                // Records added above only appear in the grid after Populate runs.
                dayControl.mcReport.Populate();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Other
        /// <summary>
        /// Creates the service client on first use and reuses it after that. The method then asks
        /// the service to initialise at the configured address. Any reply containing "ERROR" shows
        /// a translated warning and returns false; otherwise it returns true.
        /// </summary>
        private bool CheckServiceStatus()
        {
            try
            {
                if (this.client == null)
                {
                    this.client = new SYSPROSRSServer.SYSPROSRSServer_Class();
                }
                string sts = client.InitializeService(clsSRSPerformance.SRSServiceAddress, "");
                if (sts.Contains("ERROR"))
                {
                    // Substring(7) drops the first seven characters of the reply before the advice
                    // text is appended. A reply shorter than seven characters would throw
                    // ArgumentOutOfRangeException.
                    string ErrorMessage = sts.Substring(7) + Environment.NewLine + "This is often an indication that either :" + Environment.NewLine + Environment.NewLine + "1. The BELMEVEL Report Service is not running on the server, or" + Environment.NewLine + "2. The Reporting service in the System Setup has not be correctly defined.";
                    MessageBox.Show(clsHelper.getTranslation(ErrorMessage, false), clsHelper.getTranslation("Contact Administrator", false), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the Reports run element in xmlStoredList that matches a failed grid row and
        /// returns it, or null when nothing matches. A match needs the same Id, the same
        /// re-formatted DateTime and the same line-break-free Subject. It also needs a Report whose
        /// Description and one of whose Error texts equal those taken from the row's child records.
        /// The whole run element is returned, not the single Report.
        /// </summary>
        private XmlNode GetFailedNodeToRemove(XtremeReportControl.ReportRow reportSelectedRows)
        {
            try
            {
                XmlNode nodeToRemove = null;
                // The value in the rcReport column is what gets compared with the run's Id
                // attribute below.
                string reportDesc = ((XtremeReportControl.IReportRecordItem)(((XtremeReportControl.IReportRow)reportSelectedRows).Record[(int)rcColumns.rcReport])).Value.ToString(); //get the file report description
                string subject = ((XtremeReportControl.IReportRecordItem)(((XtremeReportControl.IReportRow)reportSelectedRows).Record[(int)rcColumns.rcSubject])).Value.ToString();
                string dateTime = ((XtremeReportControl.IReportRecordItem)(((XtremeReportControl.IReportRow)reportSelectedRows).Record[(int)rcColumns.rcDateTime])).Value.ToString();
                XtremeReportControl.ReportRecordItem expandItem = (XtremeReportControl.ReportRecordItem)(((XtremeReportControl.IReportRow)reportSelectedRows).Record[(int)rcColumns.rcReportItem]); //get the file report item
                XtremeReportControl.ReportRecords recordChilds = (XtremeReportControl.ReportRecords)(((XtremeReportControl.IReportRecord)(((XtremeReportControl.IReportRecordItem)expandItem).Record)).Childs); //go to the child record to get full attribute listing
                string actualReportDate = "";
                string actualErrorMessage = "";
                // Each pass overwrites both values, so only the last child row is used. A row with
                // no children leaves both empty, and then no error text can match.
                foreach (XtremeReportControl.ReportRecord record in (XtremeReportControl.IReportRecords)recordChilds)
                {
                    actualReportDate = ((XtremeReportControl.IReportRecordItem)(((XtremeReportControl.IReportRecord)record)[(int)attColumns.rcDescription]).Record[(int)attPropertyColumns.rcValue]).Value.ToString(); //get the report description
                    actualErrorMessage = ((XtremeReportControl.IReportRecordItem)(((XtremeReportControl.IReportRecord)record)[(int)attColumns.rcDescription]).Record[(int)attPropertyColumns.rcErrorMessage]).Value.ToString(); //get the error message for the report
                }
                // Relies on xmlStoredList from the most recent LoadExistingScheduleStatus.
                XmlNodeList nodeList = xmlStoredList.SelectNodes("//StoredList/Reports");
                bool bFound = false;
                foreach (XmlNode tempNode in nodeList)
                {
                    XmlNode idAttribute = tempNode.Attributes.GetNamedItem("Id");
                    // Runs with a missing Id or a different Id are skipped before their dates are
                    // parsed.
                    if (idAttribute == null || idAttribute.Value != reportDesc)
                    {
                        continue;
                    }
                    string tempDateTime = tempNode.Attributes.GetNamedItem("DateTime").Value;
                    // DateTime.Parse uses the current culture, so a DateTime attribute it cannot
                    // read throws FormatException.
                    DateTime tempFormatDate = DateTime.Parse(tempDateTime);
                    // Re-formats the stored time into the grid's display form so the two strings
                    // can be compared as text.
                    tempDateTime = tempFormatDate.ToString(clsHelper.shortDateFormat + " HH:mm:ss");
                    string tSubject = tempNode.Attributes.GetNamedItem("Subject").Value;
                    if (tSubject.Contains("\r"))
                    {
                        tSubject = tSubject.Replace("\r", "");
                    }
                    if (tSubject.Contains("\n"))
                    {
                        tSubject = tSubject.Replace("\n", "");
                    }
                    if (tempDateTime == dateTime && tSubject == subject) //if there was a match on the file report
                    {
                        XmlNodeList xmlNodeReports = tempNode.SelectNodes("Report"); // get the Report node
                        foreach (XmlNode node in xmlNodeReports)
                        {
                            // A Report element without a Description attribute throws here,
                            // because Value is read without a null check.
                            if (node.Attributes.GetNamedItem("Description").Value == actualReportDate) //find the matching report description
                            {
                                XmlNodeList xmlNodeErrors = node.SelectNodes("Errors/Error"); //get error messages
                                foreach (XmlNode errorNode in xmlNodeErrors)
                                {
                                    if (errorNode.InnerText == actualErrorMessage)
                                    {
                                        bFound = true;
                                        nodeToRemove = tempNode;
                                        // Returns the first matching run; later runs in the
                                        // document are not examined.
                                        return nodeToRemove;
                                    }
                                }
                            }
                        }
                    }
                }
                return nodeToRemove;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the whole current xmlStoredList root to the back office as an Add request on
        /// COMSSC with function SD. The operator code and company id go inside CDATA sections, and
        /// the password elements are left empty. The reply from callBOQuery is not used.
        /// </summary>
        private void SaveStoredList()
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
                sb.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>SD</Function></Parameters></SetupComssc></FunctionParameterXmlIn>");
                // The stored list goes in as raw XML text inside a CDATA section, so it does not
                // need escaping.
                sb.Append("<FunctionXMLIn><![CDATA[" + xmlStoredList.DocumentElement.OuterXml + "]]></FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQuery(sb.ToString());
                sb = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a Delete request on COMSSC with function SR for the item named ItemName. The
        /// request carries the same credentials block as SaveStoredList and an empty FunctionXMLIn.
        /// </summary>
        private void RemoveStoredReport(string ItemName)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<Report>");
                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Delete</FunctionMethod>");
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
                // SecurityElement.Escape turns XML special characters into entities, so a name
                // like "A&B" is sent as "A&amp;B" and the request stays well formed.
                sb.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>SR</Function><Name>" + System.Security.SecurityElement.Escape(ItemName) + "</Name></Parameters></SetupComssc></FunctionParameterXmlIn>");
                sb.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");
                clsHelper.callBOQuery(sb.ToString());
                sb = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
