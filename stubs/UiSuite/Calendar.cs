// Stand-in for the outside ActiveX UI control suite (calendar and date picker), rebuilt on Windows Forms.
// Only the members the program uses; licences are stored, never checked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

// ======================================= XtremeCalendarControl =============================
namespace XtremeCalendarControl
{
    /// <summary>
    /// Imitates the calendar control suite with Windows Forms and in-memory data.
    /// CalendarDataProvider holds the events, which Save and Open can mirror in an XML file, and
    /// expands recurring events into dated occurrences and their exceptions for a time range.
    /// AxCalendarControl's Populate asks the provider for the occurrences of the days its view
    /// shows; the control then paints them and records their rectangles, so hit tests, selection
    /// and drags can map a point back to a time or an event. AxDatePicker, once attached to that
    /// control, follows its anchor date, bolds days with events and moves the control to the
    /// clicked day, week or month.
    /// </summary>
    public class ResourceImages { public void LoadFromFile(string path, string iniFileName) { } }   // (free name)
    public class CalendarGlobalSettings
    {
        public string License { get; set; }
        public ResourceImages ResourceImages { get; } = new ResourceImages();
    }
    public class CalendarGlobalSettingsClass : CalendarGlobalSettings { }

    public interface CalendarControl { }                               // target of (CalendarControl)mcDay.GetOcx(); passed to AttachToCalendar

    /// <summary>Events kept in memory; with "Provider=XML;Data Source=&lt;file&gt;" they are read from and written to that file.</summary>
    public class CalendarDataProvider
    {
        internal readonly string file;
        internal readonly List<CalendarEvent> events = new List<CalendarEvent>();
        internal int nextId = 1;
        internal Action changed;                                       // the calendar control showing it repopulates (added or deleted event)
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal CalendarDataProvider(string file) { this.file = file; }   // the path as the program gives it
        public bool Create()
        {
            events.Clear(); nextId = 1; IsOpen = true;
            try { Save(); return true; } catch (Exception) { IsOpen = false; return false; }
        }
        public bool Open()                                            // return value unused
        {
            events.Clear(); nextId = 1;
            try { if (file != null) Load(); }
            catch (Exception) { events.Clear(); return false; }
            IsOpen = true;
            return true;
        }
        public void Close() { events.Clear(); IsOpen = false; }
        /// <summary>Writes one Event element per stored event (the public settable properties as attributes),
        /// with a Recurrence child for a recurring one and an Exception child per moved occurrence.</summary>
        public void Save()
        {
            if (file == null) return;
            var doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Calendar"));
            root.SetAttribute("NextId", nextId.ToString(Inv));
            foreach (CalendarEvent ev in events)
            {
                XmlElement x = Put(root, "Event", ev);
                x.SetAttribute("Id", ev.Id.ToString(Inv));
                if (ev.pattern == null) continue;
                Put(Put(x, "Recurrence", ev.pattern), "Options", ev.pattern.options);
                foreach (CalendarEvent e in ev.pattern.exceptions)
                {
                    XmlElement xe = Put((XmlElement)x.LastChild, "Exception", e);
                    xe.SetAttribute("Id", e.Id.ToString(Inv)); xe.SetAttribute("OriginalStart", e.originalStart.ToString("s", Inv));
                }
            }
            doc.Save(file);
        }
        void Load()
        {
            var doc = new XmlDocument();
            doc.Load(file);
            nextId = Math.Max(1, int.Parse(doc.DocumentElement.GetAttribute("NextId"), Inv));
            foreach (XmlElement x in doc.SelectNodes("/Calendar/Event"))
            {
                CalendarEvent ev = Get(x, new CalendarEvent { Id = int.Parse(x.GetAttribute("Id"), Inv) });
                if (x["Recurrence"] is XmlElement r)
                {
                    CalendarRecurrencePattern p = Get(r, new CalendarRecurrencePattern());
                    Get(r["Options"], p.options);
                    ev.UpdateRecurrence(p);
                    foreach (XmlElement xe in r.SelectNodes("Exception"))
                        p.exceptions.Add(Get(xe, new CalendarEvent
                        {
                            Id = int.Parse(xe.GetAttribute("Id"), Inv), pattern = p, state = CalendarEventRecurrenceState.xtpCalendarRecurrenceException,
                            originalStart = DateTime.Parse(xe.GetAttribute("OriginalStart"), Inv)
                        }));
                }
                events.Add(ev);
                nextId = Math.Max(nextId, ev.Id + 1);
            }
        }
        static XmlElement Put(XmlElement parent, string name, object o)
        {
            XmlElement x = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
            foreach (PropertyInfo pi in o.GetType().GetProperties())
            {
                if (pi.GetSetMethod() == null) continue;
                object v = pi.GetValue(o, null);
                x.SetAttribute(pi.Name, v is DateTime d ? d.ToString("s", Inv) : v is Enum ? ((IConvertible)v).ToInt32(Inv).ToString(Inv) : Convert.ToString(v, Inv));
            }
            return x;
        }
        static T Get<T>(XmlElement x, T o)
        {
            foreach (PropertyInfo pi in typeof(T).GetProperties())
            {
                if (pi.GetSetMethod() == null || !x.HasAttribute(pi.Name)) continue;
                string s = x.GetAttribute(pi.Name);
                Type t = pi.PropertyType;
                pi.SetValue(o, t == typeof(DateTime) ? DateTime.Parse(s, Inv) : t.IsEnum ? Enum.ToObject(t, int.Parse(s, Inv)) : Convert.ChangeType(s, t, Inv), null);
            }
            return o;
        }

        public bool IsOpen { get; private set; }
        public CalendarEvent CreateEvent()
        {
            DateTime now = DateTime.Now;
            return new CalendarEvent { Id = nextId++, StartTime = now, EndTime = now };
        }
        /// <summary>Stores a copy; an event whose Id is already stored (the same object added again) gets a new Id first.</summary>
        public void AddEvent(CalendarEvent ev)
        {
            if (ev.Id <= 0 || events.Exists(e => e.Id == ev.Id)) ev.Id = nextId++;
            events.Add(ev.Copy());
            nextId = Math.Max(nextId, ev.Id + 1);
            changed?.Invoke();
        }
        public void DeleteEvent(CalendarEvent ev)
        {
            if (ev == null) return;
            events.RemoveAll(e => e.Id == ev.Id);
            foreach (CalendarEvent e in events) e.pattern?.exceptions.RemoveAll(x => x.Id == ev.Id);
            changed?.Invoke();
        }
        public CalendarEvent GetEvent(int id) => events.Find(e => e.Id == id);
        public CalendarEvents GetAllEventsRaw() => new CalendarEvents(events);              // return value unused
        public CalendarEvents RetrieveDayEvents(DateTime day) => new CalendarEvents(Occurrences(day.Date, day.Date.AddDays(1)));
        public CalendarRecurrencePattern GetRecurrencePattern(int patternId) => events.Find(e => e.pattern != null && e.Id == patternId)?.pattern;

        /// <summary>Single events, occurrences of recurring ones and their exceptions that start in [from, to).</summary>
        internal List<CalendarEvent> Occurrences(DateTime from, DateTime to)
        {
            var list = new List<CalendarEvent>();
            foreach (CalendarEvent ev in events)
            {
                CalendarRecurrencePattern p = ev.pattern;
                if (p == null) { if (ev.StartTime < to && (ev.EndTime > from || ev.StartTime >= from)) list.Add(ev); continue; }
                foreach (DateTime start in p.Starts(from, to))
                {
                    if (p.exceptions.Exists(x => x.originalStart == start)) continue;
                    CalendarEvent o = ev.Clone();
                    o.pattern = p; o.state = CalendarEventRecurrenceState.xtpCalendarRecurrenceOccurrence;
                    o.StartTime = o.originalStart = start;
                    o.EndTime = start.AddMinutes(p.DurationMinutes > 0 ? p.DurationMinutes : Math.Max(0, (ev.EndTime - ev.StartTime).TotalMinutes));
                    list.Add(o);
                }
                list.AddRange(p.exceptions.Where(x => x.StartTime >= from && x.StartTime < to));
            }
            return list.OrderBy(e => e.StartTime).ToList();
        }
    }
    public class CalendarEvents                                        // (free name) 0-based
    {
        readonly List<CalendarEvent> list;
        internal CalendarEvents(IEnumerable<CalendarEvent> events) { list = new List<CalendarEvent>(events); }
        public int Count => list.Count;
        public CalendarEvent get_Event(int index) => list[index];
    }
    public class CalendarEvent
    {
        internal CalendarRecurrencePattern pattern;
        internal CalendarEventRecurrenceState state;
        internal DateTime originalStart;
        public int Id { get; internal set; }
        public bool AllDayEvent { get; set; }
        public string Body { get; set; }
        public CalendarEventBusyStatus BusyStatus { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int Label { get; set; }
        public bool MeetingFlag { get; set; }
        public string Subject { get; set; }
        public CalendarRecurrencePattern RecurrencePattern => pattern;
        public CalendarEventRecurrenceState RecurrenceState => state;
        public CalendarRecurrencePattern CreateRecurrence() => new CalendarRecurrencePattern
        {
            StartDate = StartTime.Date, StartTime = StartTime, EndMethod = CalendarPatternEnd.xtpCalendarPatternEndNoDate,
            DurationMinutes = (int)Math.Max(0, (EndTime - StartTime).TotalMinutes)
        };
        public void UpdateRecurrence(CalendarRecurrencePattern pattern)
        {
            this.pattern = pattern; pattern.master = this;
            state = CalendarEventRecurrenceState.xtpCalendarRecurrenceMaster;
        }
        /// <summary>A copy with its own recurrence pattern (the stored form of an added event).</summary>
        internal CalendarEvent Copy()
        {
            CalendarEvent c = Clone();
            if (state == CalendarEventRecurrenceState.xtpCalendarRecurrenceMaster && pattern != null) c.UpdateRecurrence(pattern.Copy());
            return c;
        }
        internal CalendarEvent Clone() => (CalendarEvent)MemberwiseClone();
    }
    public class CalendarRecurrencePattern
    {
        internal CalendarEvent master;
        internal CalendarRecurrencePatternOptions options = new CalendarRecurrencePatternOptions();
        internal List<CalendarEvent> exceptions = new List<CalendarEvent>();
        public int DurationMinutes { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndDate { get; set; }
        public CalendarPatternEnd EndMethod { get; set; }
        public CalendarRecurrencePatternOptions Options => options;
        public CalendarEvent MasterEvent => master;
        public CalendarEvents Exceptions => new CalendarEvents(exceptions);

        internal CalendarRecurrencePattern Copy()
        {
            var c = (CalendarRecurrencePattern)MemberwiseClone();
            c.options = (CalendarRecurrencePatternOptions)options.Copy();
            c.exceptions = exceptions.Select(e => { CalendarEvent x = e.Clone(); x.pattern = c; return x; }).ToList();
            return c;
        }
        /// <summary>Occurrence start times in [from, to): daily, weekly (day bits Sunday=0x01), yearly, yearly n-th weekday.</summary>
        internal IEnumerable<DateTime> Starts(DateTime from, DateTime to)
        {
            DateTime first = StartDate.Date, weekStart = first.AddDays(-(int)first.DayOfWeek);
            for (DateTime d = from.Date > first ? from.Date : first; d < to; d = d.AddDays(1))
            {
                // Only an EndMethod of xtpCalendarPatternEndDate stops the pattern here; any other
                // value runs without end, whereas the control can also end a pattern after a
                // number of occurrences.
                if (EndMethod == CalendarPatternEnd.xtpCalendarPatternEndDate && d > EndDate.Date) yield break;
                CalendarRecurrencePatternOptions o = options;
                int dayBit = 1 << (int)d.DayOfWeek;
                bool hit;
                switch (o.RecurrenceType)
                {
                    case CalendarRecurrenceType.xtpCalendarRecurrenceDaily: hit = (d - first).Days % Math.Max(1, o.DailyIntervalDays) == 0; break;
                    case CalendarRecurrenceType.xtpCalendarRecurrenceWeekly:
                        hit = ((int)o.WeeklyDayOfWeekMask & dayBit) != 0 && (d - weekStart).Days / 7 % Math.Max(1, o.WeeklyIntervalWeeks) == 0; break;
                    case CalendarRecurrenceType.xtpCalendarRecurrenceYearly:
                        hit = d.Month == o.YearlyMonthOfYear && d.Day == Math.Min(o.YearlyDayOfMonth, DateTime.DaysInMonth(d.Year, d.Month)); break;
                    case CalendarRecurrenceType.xtpCalendarRecurrenceYearNth:
                        hit = d.Month == o.YearNthMonthOfYear && (o.YearNthWhichDayMask & dayBit) != 0
                            && (o.YearNthWhichDay >= 5 ? d.AddDays(7).Month != d.Month : (d.Day - 1) / 7 + 1 == o.YearNthWhichDay); break;
                    // Any other recurrence type, such as the monthly ones the control also offers,
                    // yields no occurrence in this stub.
                    default: hit = false; break;
                }
                DateTime start = d + StartTime.TimeOfDay;
                if (hit && start >= from && start < to) yield return start;
            }
        }
    }
    public class CalendarRecurrencePatternOptions
    {
        public CalendarRecurrenceType RecurrenceType { get; set; }
        public int DailyIntervalDays { get; set; } = 1;
        public int WeeklyIntervalWeeks { get; set; } = 1;
        public CalendarWeekDay WeeklyDayOfWeekMask { get; set; }      // `= 0`, `= cDays`, `& CalendarWeekDay.x`
        public int YearlyDayOfMonth { get; set; }
        public int YearlyMonthOfYear { get; set; }
        public int YearNthWhichDay { get; set; }                      // 1-based (1=first .. 5=last)
        public int YearNthWhichDayMask { get; set; }                  // CalendarWeekDay bits as int
        public int YearNthMonthOfYear { get; set; }
        internal object Copy() => MemberwiseClone();
    }
    public class CalendarView                                          // (free name) AxCalendarControl.ActiveView
    {
        internal AxXtremeCalendarControl.AxCalendarControl owner;
        public CalendarHitTestInfo HitTest() => owner.HitTestAt(owner.PointToClient(Cursor.Position));
        public void GetSelection(ref DateTime begin, ref DateTime end, ref bool allDay)
        {
            begin = owner.selBegin; end = owner.selEnd; allDay = owner.ViewType == CalendarViewType.xtpCalendarMonthView;
        }
    }
    public class CalendarDayView                                       // (free name) AxCalendarControl.DayView
    {
        internal AxXtremeCalendarControl.AxCalendarControl owner;
        public int TimeScale
        {
            get => owner.timeScale;
            set { if (value <= 0) return; owner.topCell = owner.topCell * owner.timeScale / value; owner.timeScale = value; owner.Invalidate(); }
        }
        public int GetCellNumber(DateTime time) => (int)(time.TimeOfDay.TotalMinutes / owner.timeScale);
        public void ScrollV(int cell) { owner.topCell = Math.Max(0, Math.Min(cell, 1440 / owner.timeScale - 1)); owner.Invalidate(); }
    }
    public class CalendarHitTestInfo
    {
        public CalendarHitTestCode HitCode { get; internal set; }
        public DateTime HitDateTime { get; internal set; }
        public CalendarViewDay ViewDay { get; internal set; }
        public CalendarViewEvent ViewEvent { get; internal set; }
    }
    public class CalendarViewDay { public DateTime Date { get; internal set; } }     // (free name)
    public class CalendarViewEvent { public CalendarEvent Event { get; internal set; } }  // (free name)

    public enum CalendarEventBusyStatus { xtremeCalendarEventBusyStatusFree = 0, xtpCalendarBusyStatusBusy = 2, xtremeCalendarEventBusyStatusBusy = 2 }
    public enum CalendarEventRecurrenceState { xtremeCalendarRecurrenceNotRecurring = 0, xtpCalendarRecurrenceMaster = 1, xtpCalendarRecurrenceOccurrence = 2, xtpCalendarRecurrenceException = 3 }
    public enum CalendarHitTestCode { xtpCalendarHitTestUnknown = 0, xtpCalendarHitTestDayArea = 1, xtpCalendarHitTestEventArea = 2 }
    public enum CalendarPatternEnd { xtpCalendarPatternEndDate = 0, xtpCalendarPatternEndNoDate = 2, xtremeCalendarEndNoDate = 2 }
    public enum CalendarRecurrenceType
    {
        xtpCalendarRecurrenceDaily = 1, xtremeCalendarRecurrenceDaily = 1,
        xtpCalendarRecurrenceWeekly = 2, xtremeCalendarRecurrenceWeekly = 2,
        xtpCalendarRecurrenceYearly = 5, xtremeCalendarRecurrenceYearly = 5,
        xtpCalendarRecurrenceYearNth = 6, xtremeCalendarRecurrenceYearlyNth = 6,
    }
    public enum CalendarTheme { }          // only cast from an integer (SRSCodeJockThemescs): no member needed
    public enum CalendarViewType { xtpCalendarDayView = 0, xtpCalendarWorkWeekView = 1, xtpCalendarWeekView = 2, xtpCalendarMonthView = 3, xtpCalendarTimeLineView = 4 }
    [Flags] public enum CalendarWeekDay
    {
        xtpCalendarDaySunday = 0x01, xtpCalendarDayMonday = 0x02, xtpCalendarDayTuesday = 0x04, xtpCalendarDayWednesday = 0x08,
        xtpCalendarDayThursday = 0x10, xtpCalendarDayFriday = 0x20, xtpCalendarDaySaturday = 0x40,
        xtremeCalendarWeekDaySunday = 0x01, xtremeCalendarWeekDayMonday = 0x02, xtremeCalendarWeekDayTuesday = 0x04,
        xtremeCalendarWeekDayWednesday = 0x08, xtremeCalendarWeekDayThursday = 0x10, xtremeCalendarWeekDayFriday = 0x20,
        xtremeCalendarWeekDaySaturday = 0x40,
    }
}

namespace AxXtremeCalendarControl
{
    using XtremeCalendarControl;

    /// <summary>Month calendar, drawn here (Mono's MonthCalendar draws no days). The arrows change the month; attached to a
    /// calendar control, a day click shows that day, a click left of a week shows that week and a click on the title shows the
    /// month, the days the calendar shows are marked and days with events are bold.</summary>
    public class AxDatePicker : Control, ISupportInitialize
    {
        AxCalendarControl calendar;
        DateTime month = DateTime.Today, selected = DateTime.Today;
        DateTime[] bolded = new DateTime[0];
        Font bold;
        const int TitleH = 22, RowH = 18, WeekW = 22;

        public AxDatePicker()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Kept but never applied, unlike AxHost, which restores the control's persisted properties
        /// from this state.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public void AttachToCalendar(CalendarControl calendar)
        {
            this.calendar = calendar as AxCalendarControl;
            if (this.calendar == null) return;
            this.calendar.AnchorChanged += () => { selected = this.calendar.anchor; month = selected; RedrawControl(); };
            this.calendar.ViewChanged += (s, e) => Invalidate();
            this.calendar.PrePopulate += (s, e) => RedrawControl();
            RedrawControl();
        }
        public void Select(DateTime date) { selected = month = date.Date; Invalidate(); }   // new overload next to Control.Select()
        public void RedrawControl()
        {
            if (calendar != null) bolded = calendar.DataProvider.Occurrences(First, First.AddDays(42)).Select(e => e.StartTime.Date).Distinct().ToArray();
            Invalidate();
        }
        /// <summary>
        /// Stored only: no None button is drawn or handled here, while the control shows such a
        /// button when this is true.
        /// </summary>
        public bool ShowNoneButton { get; set; }
        public string TextTodayButton { get; set; }
        public event EventHandler SelectionChanged;

        DateTime First
        {
            get
            {
                DateTime f = new DateTime(month.Year, month.Month, 1);
                return f.AddDays(-(((int)f.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
            }
        }
        int CellW => Math.Max(12, (Width - WeekW) / 7);

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Window);
            bold = bold ?? new Font(Font, FontStyle.Bold);
            var title = new Rectangle(0, 0, WeekW + 7 * CellW, TitleH);
            g.FillRectangle(SystemBrushes.ActiveCaption, title);
            TextRenderer.DrawText(g, "<", Font, new Rectangle(0, 0, WeekW, TitleH), SystemColors.ActiveCaptionText);
            TextRenderer.DrawText(g, month.ToString("Y", CultureInfo.CurrentCulture), bold, title, SystemColors.ActiveCaptionText);
            TextRenderer.DrawText(g, ">", Font, new Rectangle(title.Right - WeekW, 0, WeekW, TitleH), SystemColors.ActiveCaptionText);
            List<DateTime> shown = calendar == null ? new List<DateTime> { selected } : calendar.Days();
            for (int i = 0; i < 49; i++)
            {
                DateTime d = First.AddDays(i - 7);
                var cell = new Rectangle(WeekW + i % 7 * CellW, TitleH + i / 7 * RowH, CellW, RowH);
                if (i < 7) { TextRenderer.DrawText(g, CultureInfo.CurrentCulture.DateTimeFormat.ShortestDayNames[(int)d.DayOfWeek], Font, cell, SystemColors.GrayText); continue; }
                if (i % 7 == 0)
                    TextRenderer.DrawText(g, CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek).ToString(CultureInfo.CurrentCulture),
                        Font, new Rectangle(0, cell.Y, WeekW, RowH), SystemColors.GrayText);
                bool mark = shown.Contains(d) && (calendar == null || calendar.ViewType != CalendarViewType.xtpCalendarMonthView || d.Month == calendar.anchor.Month);
                if (mark) g.FillRectangle(SystemBrushes.Highlight, cell);
                if (d == DateTime.Today) g.DrawRectangle(Pens.Red, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                TextRenderer.DrawText(g, d.Day.ToString(CultureInfo.CurrentCulture), bolded.Contains(d) ? bold : Font, cell,
                    mark ? SystemColors.HighlightText : d.Month == month.Month ? SystemColors.WindowText : SystemColors.GrayText);
            }
            TextRenderer.DrawText(g, (TextTodayButton ?? "Today") + ": " + DateTime.Today.ToShortDateString(), bold,
                new Point(4, TitleH + 7 * RowH + 6), SystemColors.WindowText);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int row = (e.Y - TitleH) / RowH, col = e.X < WeekW ? -1 : (e.X - WeekW) / CellW;
            CalendarViewType view = CalendarViewType.xtpCalendarDayView;
            DateTime date;
            if (e.Y < TitleH)
            {
                if (e.X < WeekW || e.X >= 7 * CellW) { month = month.AddMonths(e.X < WeekW ? -1 : 1); RedrawControl(); return; }
                date = new DateTime(month.Year, month.Month, 1); view = CalendarViewType.xtpCalendarMonthView;
            }
            else if (row >= 1 && row <= 6 && col < 7) { date = First.AddDays((row - 1) * 7 + Math.Max(col, 0)); if (col < 0) view = CalendarViewType.xtpCalendarWeekView; }
            else if (row == 7) date = DateTime.Today;
            else return;
            selected = date;
            if (calendar != null) { calendar.ViewType = view; calendar.ShowDate(date); }
            month = date;
            RedrawControl();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Never named in the source: it is the type the builder gives to the missing
    /// SRS_Reporting_Services_Server.Controls.CalenderControl.mcDay field.
    /// Draws the day / work week / week views as time grids and the month view as day cells.</summary>
    public class AxCalendarControl : Control, ISupportInitialize, CalendarControl
    {
        CalendarDataProvider provider = new CalendarDataProvider(null);
        CalendarViewType viewType;
        internal DateTime anchor = DateTime.Today, selBegin, selEnd;
        internal int timeScale = 30, topCell = 16;
        readonly List<CalendarEvent> shown = new List<CalendarEvent>();
        readonly List<KeyValuePair<Rectangle, CalendarEvent>> eventRects = new List<KeyValuePair<Rectangle, CalendarEvent>>();
        readonly List<KeyValuePair<Rectangle, DateTime>> dayRects = new List<KeyValuePair<Rectangle, DateTime>>();
        int gridTop;
        const int Gutter = 50, CaptionH = 24, HeaderH = 20, CellH = 20;
        CalendarEvent dragEvent;
        DateTime dragFrom;
        Point dragPoint;
        bool dragging;
        internal event Action AnchorChanged;

        public AxCalendarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            ActiveView = new CalendarView { owner = this };
            DayView = new CalendarDayView { owner = this };
            DateTime now = DateTime.Now;
            selBegin = now.Date.AddMinutes(Math.Ceiling(now.TimeOfDay.TotalMinutes / timeScale) * timeScale);
            selEnd = selBegin.AddMinutes(timeScale);
        }
        public void BeginInit() { }
        public void EndInit() { }
        public AxHost.State OcxState { get; set; }
        public object GetOcx() => this;                               // must return an XtremeCalendarControl.CalendarControl
        public CalendarView ActiveView { get; }
        public CalendarDataProvider DataProvider => provider;
        public CalendarDayView DayView { get; }
        public void Populate()
        {
            List<DateTime> days = Days();
            shown.Clear();
            shown.AddRange(provider.Occurrences(days[0], days[days.Count - 1].AddDays(1)));
            PrePopulate?.Invoke(this, new _DCalendarControlEvents_PrePopulateEvent { events = new CalendarEvents(shown) });
            Invalidate();
        }
        public void RedrawControl() { Invalidate(); Update(); }
        public void SetDataProvider(string connectionString)
        {
            string file = null;
            // Only the Data Source part is read and the Provider part is ignored, whereas the
            // control chooses its store from Provider. Any string naming a file therefore gives
            // the XML-file store, and one without a Data Source keeps events in memory only.
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int i = part.IndexOf('=');
                if (i > 0 && part.Substring(0, i).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase)) file = part.Substring(i + 1).Trim();
            }
            provider = new CalendarDataProvider(string.IsNullOrEmpty(file) ? null : file) { changed = Populate };
            shown.Clear();
            Invalidate();
        }
        public bool ShowCaptionBar { get => showCaption; set { showCaption = value; Invalidate(); } }
        public bool ShowCaptionBarDateLabel { get => showDateLabel; set { showDateLabel = value; Invalidate(); } }
        bool showCaption, showDateLabel;
        public CalendarViewType ViewType
        {
            get => viewType;
            set { if (viewType == value) return; viewType = value; Populate(); ViewChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event _DCalendarControlEvents_BeforeEditOperationEventHandler BeforeEditOperation;
        public event _DCalendarControlEvents_EventChangedEventHandler EventChanged;
        public event _DCalendarControlEvents_MouseDownEventHandler MouseDownEvent;
        public event _DCalendarControlEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DCalendarControlEvents_PatternChangedEventHandler PatternChanged;
        public event _DCalendarControlEvents_PrePopulateEventHandler PrePopulate;
        public event EventHandler DblClick;                           // AxHost-style name (Control has DoubleClick)
        public event EventHandler ViewChanged;

        bool MonthView => viewType == CalendarViewType.xtpCalendarMonthView;

        /// <summary>The days the current view shows around the anchor date.</summary>
        internal List<DateTime> Days()
        {
            DateTime a = anchor.Date;
            int n = 1, first = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            switch (viewType)
            {
                // The work week here is always the five days starting on Monday; the control takes
                // its work days from its own options.
                case CalendarViewType.xtpCalendarWorkWeekView: a = a.AddDays(-(((int)a.DayOfWeek + 6) % 7)); n = 5; break;
                case CalendarViewType.xtpCalendarWeekView: a = a.AddDays(-(((int)a.DayOfWeek - first + 7) % 7)); n = 7; break;
                case CalendarViewType.xtpCalendarMonthView:
                    a = new DateTime(a.Year, a.Month, 1); a = a.AddDays(-(((int)a.DayOfWeek - first + 7) % 7)); n = 42; break;
            }
            return Enumerable.Range(0, n).Select(i => a.AddDays(i)).ToList();
        }

        /// <summary>Shows the period holding the date (date picker, caption arrows); the selection moves to that day.</summary>
        internal void ShowDate(DateTime date)
        {
            anchor = date.Date;
            if (selBegin.Date != anchor) { selBegin = anchor + (MonthView ? TimeSpan.Zero : selBegin.TimeOfDay); selEnd = selBegin.AddMinutes(MonthView ? 1440 : timeScale); }
            Populate();
            ViewChanged?.Invoke(this, EventArgs.Empty);
            AnchorChanged?.Invoke();
        }

        internal CalendarHitTestInfo HitTestAt(Point p)
        {
            var info = new CalendarHitTestInfo();
            for (int i = eventRects.Count - 1; i >= 0 && info.ViewEvent == null; i--)
                if (eventRects[i].Key.Contains(p)) info.ViewEvent = new CalendarViewEvent { Event = eventRects[i].Value };
            foreach (var d in dayRects)
            {
                if (!d.Key.Contains(p)) continue;
                info.ViewDay = new CalendarViewDay { Date = d.Value };
                info.HitDateTime = MonthView || p.Y < gridTop ? d.Value : d.Value.AddMinutes(((p.Y - gridTop) / CellH + topCell) * timeScale);
                info.HitCode = info.ViewEvent != null ? CalendarHitTestCode.xtpCalendarHitTestEventArea : CalendarHitTestCode.xtpCalendarHitTestDayArea;
            }
            return info;
        }

        #region painting
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Window);
            eventRects.Clear(); dayRects.Clear();
            List<DateTime> days = Days();
            int top = 0;
            if (showCaption)
            {
                var bar = new Rectangle(0, 0, Width, CaptionH);
                g.FillRectangle(SystemBrushes.ActiveCaption, bar);
                string label = !showDateLabel ? "" : days.Count == 1 ? days[0].ToLongDateString()
                    : MonthView ? anchor.ToString("Y", CultureInfo.CurrentCulture) : days[0].ToShortDateString() + " - " + days[days.Count - 1].ToShortDateString();
                TextRenderer.DrawText(g, "<", Font, new Rectangle(0, 0, 30, CaptionH), SystemColors.ActiveCaptionText);
                TextRenderer.DrawText(g, label, new Font(Font, FontStyle.Bold), bar, SystemColors.ActiveCaptionText);
                TextRenderer.DrawText(g, ">", Font, new Rectangle(Width - 30, 0, 30, CaptionH), SystemColors.ActiveCaptionText);
                top = CaptionH;
            }
            if (MonthView) PaintMonth(g, days, top); else PaintDays(g, days, top);
        }

        void PaintDays(Graphics g, List<DateTime> days, int top)
        {
            int colW = Math.Max(10, (Width - Gutter) / days.Count);
            gridTop = top + HeaderH;
            for (int i = 0; i < days.Count; i++)
            {
                var head = new Rectangle(Gutter + i * colW, top, colW, HeaderH);
                g.FillRectangle(days[i] == DateTime.Today ? Brushes.LightYellow : SystemBrushes.Control, head);
                TextRenderer.DrawText(g, days[i].ToString("ddd d", CultureInfo.CurrentCulture), Font, head, SystemColors.ControlText);
                dayRects.Add(new KeyValuePair<Rectangle, DateTime>(new Rectangle(head.X, top, colW, Height - top), days[i]));
            }
            for (int r = topCell, y = gridTop; r < 1440 / timeScale && y < Height; r++, y += CellH)
            {
                for (int i = 0; i < days.Count; i++)
                {
                    DateTime cell = days[i].AddMinutes(r * timeScale);
                    if (cell >= selBegin && cell < selEnd) g.FillRectangle(SystemBrushes.Highlight, Gutter + i * colW, y, colW, CellH);
                }
                if (r * timeScale % 60 == 0) TextRenderer.DrawText(g, TimeSpan.FromMinutes(r * timeScale).ToString(@"hh\:mm"), Font, new Point(4, y + 2), SystemColors.GrayText);
                g.DrawLine(SystemPens.ControlLight, Gutter, y, Width, y);
            }
            for (int i = 0; i <= days.Count; i++) g.DrawLine(SystemPens.ControlDark, Gutter + i * colW, top, Gutter + i * colW, Height);
            for (int i = 0; i < days.Count; i++)
            {
                DateTime day = days[i];
                var lanes = new List<DateTime>();
                var placed = new List<KeyValuePair<int, CalendarEvent>>();
                foreach (CalendarEvent ev in shown.Where(v => v.StartTime.Date == day || v.StartTime < day && v.EndTime > day))
                {
                    DateTime end = ev.EndTime > ev.StartTime ? ev.EndTime : ev.StartTime.AddMinutes(timeScale);
                    int lane = lanes.FindIndex(l => l <= ev.StartTime);
                    if (lane < 0) { lane = lanes.Count; lanes.Add(end); } else lanes[lane] = end;
                    placed.Add(new KeyValuePair<int, CalendarEvent>(lane, ev));
                }
                foreach (var pe in placed)
                {
                    CalendarEvent ev = pe.Value;
                    DateTime s = ev.StartTime < day ? day : ev.StartTime, end = ev.EndTime > ev.StartTime ? ev.EndTime : s.AddMinutes(timeScale);
                    int y1 = gridTop + (int)((s - day).TotalMinutes / timeScale * CellH) - topCell * CellH;
                    int y2 = Math.Max(y1 + CellH, gridTop + (int)(Math.Min((end - day).TotalMinutes, 1440) / timeScale * CellH) - topCell * CellH);
                    int w = (colW - 8) / lanes.Count;
                    var rect = new Rectangle(Gutter + i * colW + 4 + pe.Key * w, Math.Max(y1, gridTop), w, y2 - Math.Max(y1, gridTop));
                    if (rect.Height > 0) DrawEvent(g, ev, rect);
                }
            }
        }

        void PaintMonth(Graphics g, List<DateTime> days, int top)
        {
            int cw = Math.Max(10, Width / 7), ch = Math.Max(HeaderH, (Height - top - HeaderH) / 6);
            gridTop = top + HeaderH;
            for (int c = 0; c < 7; c++)
                TextRenderer.DrawText(g, days[c].ToString("dddd", CultureInfo.CurrentCulture), Font, new Rectangle(c * cw, top, cw, HeaderH), SystemColors.ControlText);
            for (int i = 0; i < days.Count; i++)
            {
                var cell = new Rectangle(i % 7 * cw, gridTop + i / 7 * ch, cw, ch);
                dayRects.Add(new KeyValuePair<Rectangle, DateTime>(cell, days[i]));
                if (days[i] >= selBegin.Date && days[i] < selEnd) g.FillRectangle(SystemBrushes.Highlight, cell);
                else if (days[i].Month != anchor.Month) g.FillRectangle(SystemBrushes.Control, cell);
                g.DrawRectangle(SystemPens.ControlDark, cell);
                TextRenderer.DrawText(g, days[i].Day.ToString(CultureInfo.CurrentCulture), days[i] == DateTime.Today ? new Font(Font, FontStyle.Bold) : Font,
                    new Point(cell.X + 2, cell.Y + 1), SystemColors.ControlText);
                int y = cell.Y + 16;
                foreach (CalendarEvent ev in shown.Where(v => v.StartTime.Date == days[i]))
                {
                    if (y + 15 > cell.Bottom) break;
                    DrawEvent(g, ev, new Rectangle(cell.X + 2, y, cw - 4, 15));
                    y += 16;
                }
            }
        }

        void DrawEvent(Graphics g, CalendarEvent ev, Rectangle r)
        {
            bool busy = ev.BusyStatus == CalendarEventBusyStatus.xtpCalendarBusyStatusBusy;
            using (var fill = new SolidBrush(busy ? Color.FromArgb(198, 218, 248) : Color.White)) g.FillRectangle(fill, r);
            g.FillRectangle(busy ? Brushes.RoyalBlue : Brushes.LightGray, r.X, r.Y, 4, r.Height);
            g.DrawRectangle(Pens.SteelBlue, r);
            string text = ev.StartTime.ToString("t", CultureInfo.CurrentCulture) + " " + ev.Subject
                + (ev.RecurrenceState == CalendarEventRecurrenceState.xtremeCalendarRecurrenceNotRecurring ? "" : " (*)");
            TextRenderer.DrawText(g, text, Font, new Rectangle(r.X + 6, r.Y + 1, r.Width - 7, r.Height - 1), Color.Black,
                TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            eventRects.Add(new KeyValuePair<Rectangle, CalendarEvent>(r, ev));
        }
        #endregion

        #region mouse
        static short ButtonCode(MouseButtons b) => (short)(b == MouseButtons.Left ? 1 : b == MouseButtons.Right ? 2 : b == MouseButtons.Middle ? 4 : 0);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (showCaption && e.Y < CaptionH)
            {
                int step = e.X < 30 ? -1 : e.X > Width - 30 ? 1 : 0;
                if (step != 0) ShowDate(MonthView ? anchor.AddMonths(step) : anchor.AddDays(step * Days().Count));
            }
            else
            {
                CalendarHitTestInfo h = HitTestAt(e.Location);
                bool inSelection = h.HitDateTime >= selBegin && h.HitDateTime < selEnd;
                if (h.HitCode != CalendarHitTestCode.xtpCalendarHitTestUnknown && !(e.Button == MouseButtons.Right && inSelection))
                {
                    selBegin = MonthView ? h.HitDateTime.Date : h.HitDateTime;
                    selEnd = selBegin.AddMinutes(MonthView ? 1440 : timeScale);
                    Invalidate();
                }
                if (e.Button == MouseButtons.Left && h.ViewEvent != null) { dragEvent = h.ViewEvent.Event; dragFrom = h.HitDateTime; dragPoint = e.Location; }
            }
            MouseDownEvent?.Invoke(this, new _DCalendarControlEvents_MouseDownEvent { button = ButtonCode(e.Button) });
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragEvent != null && !dragging && (Math.Abs(e.X - dragPoint.X) > 4 || Math.Abs(e.Y - dragPoint.Y) > 4)) { dragging = true; Cursor = Cursors.SizeAll; }
            MouseMoveEvent?.Invoke(this, new _DCalendarControlEvents_MouseMoveEvent { button = ButtonCode(e.Button), x = e.X, y = e.Y });
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            CalendarEvent ev = dragEvent;
            bool moved = dragging;
            dragEvent = null; dragging = false; Cursor = Cursors.Default;
            if (!moved) return;
            CalendarHitTestInfo h = HitTestAt(e.Location);
            if (h.HitCode == CalendarHitTestCode.xtpCalendarHitTestUnknown) return;
            TimeSpan delta = MonthView ? h.HitDateTime.Date - dragFrom.Date : h.HitDateTime - dragFrom;
            if (delta != TimeSpan.Zero) MoveEvent(ev, delta);
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            DayView.ScrollV(topCell - Math.Sign(e.Delta) * 2);
        }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); DblClick?.Invoke(this, EventArgs.Empty); }

        /// <summary>An event dragged to another time: a single event moves; an occurrence becomes an exception of its pattern.</summary>
        void MoveEvent(CalendarEvent ev, TimeSpan delta)
        {
            BeforeEditOperation?.Invoke(this, new _DCalendarControlEvents_BeforeEditOperationEvent());
            CalendarRecurrencePattern p = ev.pattern;
            if (ev.state == CalendarEventRecurrenceState.xtpCalendarRecurrenceOccurrence)
            {
                CalendarEvent x = ev.Clone();
                x.Id = provider.nextId++;
                x.state = CalendarEventRecurrenceState.xtpCalendarRecurrenceException;
                p.exceptions.Add(x);
                ev = x;
            }
            ev.StartTime += delta; ev.EndTime += delta;
            Populate();
            EventChanged?.Invoke(this, new _DCalendarControlEvents_EventChangedEvent { eventID = ev.Id });
            if (p != null) PatternChanged?.Invoke(this, new _DCalendarControlEvents_PatternChangedEvent { patternID = p.master.Id });
        }
        #endregion
    }
    public class _DCalendarControlEvents_BeforeEditOperationEvent { }
    public delegate void _DCalendarControlEvents_BeforeEditOperationEventHandler(object sender, _DCalendarControlEvents_BeforeEditOperationEvent e);
    public class _DCalendarControlEvents_EventChangedEvent { public int eventID; }
    public delegate void _DCalendarControlEvents_EventChangedEventHandler(object sender, _DCalendarControlEvents_EventChangedEvent e);
    public class _DCalendarControlEvents_MouseDownEvent { public short button; }
    public delegate void _DCalendarControlEvents_MouseDownEventHandler(object sender, _DCalendarControlEvents_MouseDownEvent e);
    public class _DCalendarControlEvents_MouseMoveEvent { public short button; public int x; public int y; }
    public delegate void _DCalendarControlEvents_MouseMoveEventHandler(object sender, _DCalendarControlEvents_MouseMoveEvent e);
    public class _DCalendarControlEvents_PatternChangedEvent { public int patternID; }
    public delegate void _DCalendarControlEvents_PatternChangedEventHandler(object sender, _DCalendarControlEvents_PatternChangedEvent e);
    public class _DCalendarControlEvents_PrePopulateEvent { public CalendarEvents events; }
    public delegate void _DCalendarControlEvents_PrePopulateEventHandler(object sender, _DCalendarControlEvents_PrePopulateEvent e);
}
