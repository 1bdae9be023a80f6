// Stand-in for the outside Windows Task Scheduler library (BELMEVELScheduler). Tasks are kept as XML files,
// one per task name, in %ProgramData%/BELMEVEL/Scheduler/Tasks (Environment.SpecialFolder.CommonApplicationData),
// and opened again by name with their comment. Nothing is started by this stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace BELMEVELScheduler
{
    /// <summary>
    /// Keeps each task as one XML file, named after the task, in the folder TasksFolder returns.
    /// CreateTask only builds an unsaved Task. Save(n) renames the task and writes its fields as
    /// attributes and each trigger as a child element. OpenTask reads a saved file back by name.
    /// </summary>
    public class ScheduledTasks
    {
        public static string TasksFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BELMEVEL", "Scheduler", "Tasks"); }
        }

        /// <summary>A new task of this name (it replaces a task of the same name when saved).</summary>
        public Task CreateTask(string n) { return new Task { Name = n }; }

        /// <summary>The task saved under this name; null when there is none.</summary>
        public Task OpenTask(string n)
        {
            string path = Task.PathOf(n);
            if (!File.Exists(path)) return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // Only the name and the comment are read back. The application, account, priority,
            // flags and triggers written by Save come back empty or at their defaults, whereas the
            // Windows Task Scheduler returns the whole stored task.
            return new Task { Name = n, Comment = doc.DocumentElement.GetAttribute("Comment") };
        }
    }

    public class Task
    {
        public string ApplicationName, Parameters, Comment, Creator, WorkingDirectory;
        public bool Hidden;
        public ProcessPriorityClass Priority = ProcessPriorityClass.Normal;
        public TriggerList Triggers = new TriggerList();
        public string Name { get; internal set; }
        public string AccountName { get; internal set; }   // the password is not kept

        internal static string PathOf(string name) { return Path.Combine(ScheduledTasks.TasksFolder, name + ".xml"); }

        public void SetAccountInformation(string u, string p) { AccountName = u; }

        public void Save() { Save(Name); }

        /// <summary>Saves the task under this name (which becomes its name).</summary>
        public void Save(string n)
        {
            Name = n;
            Directory.CreateDirectory(ScheduledTasks.TasksFolder);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Task");
            doc.AppendChild(root);
            string[,] values = { { "Name", n }, { "ApplicationName", ApplicationName }, { "Parameters", Parameters }, { "Comment", Comment }, { "Creator", Creator },
                { "WorkingDirectory", WorkingDirectory }, { "Hidden", Hidden.ToString() }, { "Priority", Priority.ToString() }, { "AccountName", AccountName } };
            for (int i = 0; i < values.GetLength(0); i++) root.SetAttribute(values[i, 0], values[i, 1] ?? "");
            foreach (Trigger t in Triggers) root.AppendChild(t.Write(doc));
            doc.Save(PathOf(n));
        }
    }

    public class TriggerList : List<Trigger>
    {
        public new int Add(Trigger t) { base.Add(t); return Count - 1; }
    }

    public abstract class Trigger
    {
        public DateTime EndDate;   // an end date counts when set (HasEndDate false with no EndDate: open-ended)
        public bool HasEndDate;
        public short Hour, Minutes;

        internal XmlElement Write(XmlDocument doc)
        {
            XmlElement e = doc.CreateElement("Trigger");
            e.SetAttribute("Type", GetType().Name);
            e.SetAttribute("Hour", Hour.ToString());
            e.SetAttribute("Minutes", Minutes.ToString());
            if (HasEndDate || EndDate != default(DateTime)) e.SetAttribute("EndDate", EndDate.ToString("s"));
            WriteMore(e);
            return e;
        }

        protected abstract void WriteMore(XmlElement e);
    }

    public class RunOnceTrigger : Trigger
    {
        public DateTime StartDate;
        public RunOnceTrigger(DateTime d) { StartDate = d; Hour = (short)d.Hour; Minutes = (short)d.Minute; }
        protected override void WriteMore(XmlElement e) { e.SetAttribute("StartDate", StartDate.ToString("s")); }
    }

    public class DailyTrigger : Trigger
    {
        public short DaysInterval;
        public DailyTrigger(short h, short m, short d) { Hour = h; Minutes = m; DaysInterval = d; }
        protected override void WriteMore(XmlElement e) { e.SetAttribute("DaysInterval", DaysInterval.ToString()); }
    }

    public class WeeklyTrigger : Trigger
    {
        public DaysOfTheWeek WeekDays;
        public short WeeksInterval;
        public WeeklyTrigger(short h, short m, DaysOfTheWeek d, short w) { Hour = h; Minutes = m; WeekDays = d; WeeksInterval = w; }
        protected override void WriteMore(XmlElement e) { e.SetAttribute("WeekDays", WeekDays.ToString()); e.SetAttribute("WeeksInterval", WeeksInterval.ToString()); }
    }

    public class MonthlyTrigger : Trigger
    {
        public int[] Days;
        public MonthsOfTheYear Months;
        public MonthlyTrigger(short h, short m, int[] d, MonthsOfTheYear mo) { Hour = h; Minutes = m; Days = d; Months = mo; }
        protected override void WriteMore(XmlElement e) { e.SetAttribute("Days", string.Join(",", Array.ConvertAll(Days, x => x.ToString()))); e.SetAttribute("Months", Months.ToString()); }
    }

    public class MonthlyDOWTrigger : Trigger
    {
        public DaysOfTheWeek WeekDays;
        public WhichWeek WhichWeek;
        public MonthsOfTheYear Months;
        public MonthlyDOWTrigger(short h, short m, DaysOfTheWeek d, WhichWeek w, MonthsOfTheYear mo) { Hour = h; Minutes = m; WeekDays = d; WhichWeek = w; Months = mo; }
        protected override void WriteMore(XmlElement e) { e.SetAttribute("WeekDays", WeekDays.ToString()); e.SetAttribute("WhichWeek", WhichWeek.ToString()); e.SetAttribute("Months", Months.ToString()); }
    }

    [Flags] public enum DaysOfTheWeek { Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64 }
    [Flags] public enum MonthsOfTheYear { January = 1, February = 2, March = 4, April = 8, May = 16, June = 32, July = 64, August = 128, September = 256, October = 512, November = 1024, December = 2048 }
    public enum WhichWeek { FirstWeek = 1, SecondWeek = 2, ThirdWeek = 3, FourthWeek = 4, LastWeek = 5, Last = 5 }
}
