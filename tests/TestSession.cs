using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Tests
{
    // The session Program sets up for operator ADMIN of the sample company EDU1.
    static class TestSession
    {
        // One of Program's private steps (getCommandLine on an input, CallCOMPRF, LoadExceptionList).
        public static void RunProgramStep(string name, params object[] args)
        {
            try
            {
                typeof(clsHelper).Assembly.GetType("SRS_Reporting_Services_Server.Program")
                    .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        // A private method of one of the program's objects, as its own handlers call it; what it throws reaches the test.
        public static object Call(object o, string method, params object[] args)
        {
            try { return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        // A field of one of the program's objects (a form's control, a dialog's state).
        public static object Member(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static T Member<T>(object o, string name) { return (T)Member(o, name); }

        // The next host call logs on again as ADMIN in EDU1.
        public static void LogOnToSampleCompany()
        {
            clsHelper.CCIObject = null;
            clsHelper.operatorCode = "ADMIN";
            clsHelper.companyId = "EDU1";
            clsHelper.languageCode = "EN";
        }

        // Program.Main's steps from getOperatorPreferences to LoadExceptionList, after getCommandLine.
        public static void StartUp()
        {
            clsHelper.getOperatorPreferences();
            clsHelper.getCompanyPreferences();
            clsHelper.CCIObject.LoadTranslation(clsHelper.languageCode);
            RunProgramStep("CallCOMPRF");
            clsHelper.GenerateSearchList();
            clsHelper.CheckIfWFLicensed();
            clsHelper.DeleteDirectories();
            clsHelper.sCurrentDirectorySet = Directory.GetCurrentDirectory();
            RunProgramStep("LoadExceptionList");
        }

        // What getCommandLine reads from the workspace input stubs/Start/menu.xml (Type M, every activity granted), then StartUp.
        public static void StartWorkspace()
        {
            LogOnToSampleCompany();
            clsHelper.templateType = "M";
            clsHelper.action = clsHelper.EnumReportAction.actionRunMenu;
            clsHelper.operatorNetCode = clsHelper.OperatorCodeToUse = clsHelper.operatorGroup = "ADMIN";
            clsHelper.operatorName = "Administrator";
            clsHelper.operatorIsAdmin = clsHelper.allowedToMaintainReport = clsHelper.srsModuleInstalled = true;
            clsHelper.shortDateFormat = "dd/MM/yyyy";
            clsHelper.allowedToMaintainMenu = clsHelper.allowedToMaintainForm = clsHelper.allowedToMaintainThemes = clsHelper.allowedToPurgeArc = true;
            clsHelper.allowedToViewGroupArc = clsHelper.allowedToViewAllArc = clsHelper.allowedToSchedule = clsHelper.AllowedToCreateSystemWideSearch = true;
            StartUp();
        }

        // The workspace as Program opens it after StartWorkspace: frmContainer shown, with frmMain as its MDI child.
        public static frmContainer OpenWorkspace()
        {
            StartWorkspace();
            frmContainer container = new frmContainer();
            container.Show();
            return container;
        }

        // The ERP host stand-in's data folder next to the program; what a test stores there goes when the result is disposed.
        public static readonly string HostData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErpHostData");

        public static IDisposable KeepHostData()
        {
            string copy = Path.Combine(Path.GetTempPath(), "hostdata_" + Guid.NewGuid().ToString("N"));
            Copy(HostData, copy);
            return new Restore(() => { Directory.Delete(HostData, true); Copy(copy, HostData); Directory.Delete(copy, true); });
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) { File.Copy(f, Path.Combine(to, Path.GetFileName(f))); }
            foreach (string d in Directory.GetDirectories(from)) { Copy(d, Path.Combine(to, Path.GetFileName(d))); }
        }

        class Restore : IDisposable
        {
            readonly Action undo;
            public Restore(Action undo) { this.undo = undo; }
            public void Dispose() { undo(); }
        }

        // Runs open, which shows dialogs with ShowDialog: each dialog of type T is handed to onDialog and closed
        // afterwards if still open. An exception of onDialog is thrown once open returns.
        public static void WithDialogs<T>(Action open, Action<T> onDialog) where T : Form
        {
            HashSet<T> handled = new HashSet<T>();
            Exception error = null;
            bool done = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (done) { return; }   // a timer Mono keeps ticking after its Dispose does nothing
                    foreach (T f in Application.OpenForms.OfType<T>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
                    {
                        handled.Add(f);
                        try { onDialog(f); }
                        catch (Exception x) { error = error ?? x; }
                        if (f.Visible) { f.Close(); }
                    }
                };
                timer.Start();
                Application.DoEvents();   // what an earlier test left in the thread's queue would otherwise end the dialog's modal loop at once
                try { open(); }
                finally { done = true; }
            }
            if (handled.Count == 0) { throw new InvalidOperationException("No " + typeof(T).Name + " was shown (open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)) + ")."); }
            if (error != null) { throw new TargetInvocationException(error.Message, error); }
        }
    }

    // While it lives, each message box the code shows on the test's thread is closed and its caption and text kept:
    // a test never blocks on one.
    class MessageBoxes : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        public DialogResult Answer = DialogResult.Cancel;   // what MessageBox.Show returns
        readonly Timer timer = new Timer { Interval = 100 };
        bool done;

        public MessageBoxes()
        {
            timer.Tick += (s, e) =>
            {
                if (done) { return; }   // a timer Mono keeps ticking after its Dispose does nothing
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Shown.Add(f.Text + ": " + (text == null ? "" : text.GetValue(f)));
                    f.DialogResult = Answer;
                }
            };
            timer.Start();
        }

        public void Dispose() { done = true; timer.Dispose(); }
    }
}
