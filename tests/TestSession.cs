using System.IO;
using System.Reflection;

namespace SRS_Reporting_Services_Server.Tests
{
    // The session Program sets up for operator ADMIN of the sample company EDU1.
    static class TestSession
    {
        // One of Program's private start-up steps (CallCOMPRF, LoadExceptionList).
        public static void RunProgramStep(string name)
        {
            try
            {
                typeof(clsHelper).Assembly.GetType("SRS_Reporting_Services_Server.Program")
                    .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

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
    }
}
