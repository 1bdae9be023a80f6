/*
 * Starts the reporting client from one command-line argument. getCommandLine reads that argument
 * either as a plain XML file or as an encrypted scheduler token pointing to a stored, encrypted
 * XML file, and copies every setting into the shared static fields of clsHelper. Main then
 * prepares directories, debug output, preferences, translations and the COMPRF and COMGET back-end
 * queries in a fixed order, because each later step reads fields filled by earlier ones. It then
 * dispatches on clsHelper.action to the run form, the menu container, the designer or the
 * scheduler, and its finally block closes the session and releases the shared objects.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Reflection;
using SRS_Reporting_Services_Server.Encryption;
using SRS_Reporting_Services_Server.SRSPerformance;
using SRS_Reporting_Services_Server.Scheduler.SchedulerClass;
namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// Holds only static members, and nearly all the state it produces lives in clsHelper, so the
    /// order of calls in Main decides which values each step can see.
    /// </summary>
    static class Program
    {
        #region Changes in Compile and Do Not Compile

        /// <summary>
        /// Carries a company id out of getCommandLine for scheduled runs. It stays empty for other
        /// inputs, takes the fourth token of a scheduler string, or becomes null when the token
        /// count is not four. Main copies it into clsHelper.companyId after parsing and then resets
        /// it to empty.
        /// </summary>
        public static string _TempCompanyId = string.Empty;

        #endregion Changes in Compile and Do Not Compile

        #region Global Variables
        /// <summary>
        /// Set from the optional third argument. When true, LoadExceptionList skips the COMGET
        /// query and hands an empty string to the exception dictionary instead.
        /// </summary>
        public static bool IgnoreIMPSRE = false;
        #endregion Global Variables

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Declared outside the try so the catch block can still save scheduler state when
            // RunSchedule throws partway through.
            clsScheduler vClsScheduler = null;
            try
            {                
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                // Registers the resolver early, so later loads of the two assemblies it handles
                // can fall back to the ManagedAssemblies folder under the startup path.
                clsHelper.currentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);
                // GetCommandLineArgs puts the executable path at index 0, so args[1] is the first
                // real argument; for example "app.exe input.xml srs001" gives a length of 3.
                string[] args = Environment.GetCommandLineArgs();
                                // A length of 1 means no argument was given at all.
                                if (args.Length == 1)
                    throw new InvalidProgramException("The application you are trying to run cannot be run standalone. The program will now terminate.");

                // Accepts at most two real arguments: the input file or token, and an optional
                // switch.
                if (args.Length > 3)
                    throw new InvalidProgramException("The application you are trying to run can only accept one argument. The program will now terminate.");

                // get any command line
                getCommandLine(args[1]);

                // getCommandLine has already set companyId from the Company element of the XML.
                // For scheduled runs the company taken from the token replaces it, but a null
                // token value (token count other than four) leaves the XML value in place.
                if (clsHelper.action == clsHelper.EnumReportAction.actionSchedule && _TempCompanyId != null)
                {
                    clsHelper.companyId = _TempCompanyId;

                }
                // Cleared so the value is only used for this one override.
                _TempCompanyId = string.Empty;
                // delete temp file 
                if (!clsHelper.isVSDevEnvironment && clsHelper.action != clsHelper.EnumReportAction.actionSchedule)
                {
                    // For run, menu and design launches the argument is a temporary input file,
                    // and it is removed once parsed. A scheduled run passes a token rather than a
                    // path, so nothing is deleted.
                    File.Delete(args[1]);
                }
                // Debug calls
                if (args.Length == 3)
                {
                    // The third argument selects at most one switch: 'srs001' turns on debug
                    // output and 'impsre' sets IgnoreIMPSRE, compared without regard to case. Each
                    // test resets its own flag when it does not match, so any other value turns
                    // both off.
                    if (args[2].ToLower() == "srs001")
                    {
                        clsHelper.printDebug = true;
                    }
                    else
                    {
                        clsHelper.printDebug = false;
                    }

                    if (args[2].ToLower() == "impsre")
                    {
                        IgnoreIMPSRE = true;
                    }
                    else
                    {
                        IgnoreIMPSRE = false;
                    }
                }
                else
                {
                    // Without a third argument debug output stays off and IgnoreIMPSRE keeps its
                    // initial false.
                    clsHelper.printDebug = false;
                }

                // create a schema directory to use for XML file validation
                CreateSchemaDirectory();

                // create debug file if required
                if (clsHelper.printDebug) { clsDebug.CreateDebug(); }

                // initialize arrayLists used
                clsHelper.reportArrayList = new ArrayList();
                // The steps from here to DeleteDirectories depend on getCommandLine having run:
                // the translation needs languageCode, and CallCOMPRF sends the operator, company
                // and language read from the input.
                clsHelper.renderArrayList = new ArrayList();

                // handle operator and language
                clsHelper.getOperatorPreferences();

                // handle company
                clsHelper.getCompanyPreferences();

                // load translation
                clsHelper.CCIObject.LoadTranslation(clsHelper.languageCode);

                // function to call and load host functions
                CallCOMPRF();

                // Generate Search List
                clsHelper.GenerateSearchList();

                // determine licenses
                clsHelper.CheckIfWFLicensed();

                if (clsHelper.printDebug) { clsDebug.WriteDebug("Called COMPRF and loaded items", ""); }

                // delete directories that where task specific
                clsHelper.DeleteDirectories();

                if (clsHelper.printDebug) { clsDebug.WriteDebug("Deleted Directories", ""); }

				if (clsHelper.printDebug) { clsDebug.WriteDebug("Report Directory Set", ""); }

                // store current directory
                clsHelper.sCurrentDirectorySet = Directory.GetCurrentDirectory();

                // Runs after the session and the debug flags are set up. With IgnoreIMPSRE set it
                // loads an empty exception list instead of querying the back end.
                LoadExceptionList();


                #region Run and Exit
                // getCommandLine chose the action from the Type element. Each branch blocks until
                // its work ends, because Application.Run returns only when its form closes.
                switch (clsHelper.action)
                {
                    case clsHelper.EnumReportAction.actionRun:
                        // Writes an encrypted copy of the input XML, named by the operator net
                        // code, before the run form opens.
                        StoreAndEncrypt();
                        Application.Run(new frmRunReport(clsHelper.reportId, clsHelper.reportDescription)); // start the run report form
                        // Reached only after the run form has closed, and it shows the queue only
                        // when ShowPrintQueue is set.
                        ShowprintQueue();
                        break;
                    case clsHelper.EnumReportAction.actionRunMenu:
                        StoreAndEncrypt();
                        Application.Run(new frmContainer()); // load the main form
                        break;
                    case clsHelper.EnumReportAction.actionDesign:
                        //every thing now happens in the constructor and public vars are set
                        clsDesignDocument vDesigner = new clsDesignDocument(clsHelper.documentModuleId, clsHelper.documentType, clsHelper.reportId);
                        // LoadDesigner and CleanUpvariables run in sequence on the same instance
                        // before it is dropped.
                        vDesigner.LoadDesigner();
                        vDesigner.CleanUpvariables();
                        vDesigner = null;
                        break;
                    case clsHelper.EnumReportAction.actionSchedule:
                        vClsScheduler = new clsScheduler();
                        // SaveStoredInfo runs after the schedule finishes, and the catch block
                        // calls it again if the schedule throws, so stored scheduler state is
                        // written in both cases.
                        vClsScheduler.RunSchedule();
                        vClsScheduler.SaveStoredInfo();
                        clsHelper.CCIObject.CloseSession(clsHelper.belmevelSession);
                        break;
                }

                if (clsHelper.printDebug) { clsDebug.WriteDebug("Application Existed", ""); }
                #endregion

            }
            catch (Exception e)
            {
                if (clsHelper.printDebug) { clsDebug.WriteDebug("Got exception", ""); }
                // Scheduled runs skip the message box. The return still passes through the finally
                // block, which closes the session and releases the shared objects.
                if (clsHelper.action == clsHelper.EnumReportAction.actionSchedule)
                {
                    if (vClsScheduler != null)
                    {
                        vClsScheduler.SaveStoredInfo();
                    }
                    Application.Exit();
                    return;
                }
                // Interactive launches show the exception message before the user count is
                // decremented and the application exits.
                MessageBox.Show(e.Message,
                    "Unable to Launch BELMEVEL Reporting Services", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                clsHelper.RemoveFromUserCount();
                Application.Exit();
            }
            finally
            {
                // The cleanup has its own try, so any failure while releasing the session, the
                // translation or the objects still ends with Application.Exit and does not escape
                // Main.
                try
                {
                    clsHelper.RemoveFromUserCount();
                    clsHelper.CCIObject.CloseSession(clsHelper.belmevelSession);
                    clsHelper.CCIObject.UnloadTranslation();
                    clsHelper.CCIObject = null;
                    clsHelper.xmlPreference = null;
                    clsHelper.xmlInput = null;
                    if (clsHelper.printDebug) { clsDebug.WriteDebug("Session Closed and Objects Finalized", ""); }
                    Application.Exit();
                }
                catch (Exception)
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Opens the report queue dialog modally after a run when clsHelper.ShowPrintQueue is set.
        /// Any exception from the form is swallowed, so a queue problem never sends a finished run
        /// into the launch-error path in Main.
        /// </summary>
        static void ShowprintQueue()
        {
            try
            {
                if (clsHelper.ShowPrintQueue)
                {
                    frmReportQueue ReportQueueFrm = new frmReportQueue();
                    ReportQueueFrm.ShowDialog();
                }
            }
            catch (Exception)
            {
                //do nothing
            }
        } // ShowprintQueue

        #region helpers

        /// <summary>
        /// Turns the single command-line argument into clsHelper settings. It first tries to
        /// decrypt the argument. If that succeeds and the text starts with the nine-character
        /// scheduler marker, the text is split on ';' into marker, schedule id, stored file name
        /// and an optional company id, and the decrypted content of the stored file becomes the XML
        /// to parse. Otherwise the argument is read as a path to a plain XML file. A missing
        /// required element or attribute surfaces as NullReferenceException or FormatException and
        /// reaches Main's catch.
        /// </summary>
        static void getCommandLine(string fileName)
        {
            BELMEVELEncryption encrypt = new BELMEVELEncryption();
            bool replaceXmldoc = false;
            string xmlFromText = string.Empty;
            XmlDocument xmlFromFile;

            // Determine if this is being called from Schedule
            try
            {
                // A plain file path normally fails to decrypt and falls into the catch; only a
                // successful decryption marks the argument as a possible scheduler token.
                xmlFromText = encrypt.DecryptString(fileName);
                replaceXmldoc = true;
            }
            catch (Exception) { replaceXmldoc = false; }
            string operatorCode = "";
            if (replaceXmldoc)
            {
                // The marker includes its ';', so splitting leaves the marker in the first slot.
                // For example, the marker followed by '42;OPER1;C01' gives scheduleId 42, the
                // stored file OPER1.xml and the company C01.
                if (xmlFromText.Substring(0, 9) == "XSCHXWZY;")
                {
                    replaceXmldoc = true;
                    // split string to run report
                    string[] strArray = xmlFromText.Split(';');
                    clsHelper.scheduleId = strArray[1].Trim();
                    // The folder and the .xml naming match the path StoreAndEncrypt builds from
                    // operatorNetCode, so the token names a file an earlier interactive launch
                    // wrote.
                    string xmlFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BELMEVEL\SRS\" + strArray[2].Trim() + ".xml";
                    xmlFromFile = new XmlDocument();
                    xmlFromFile.Load(xmlFileName);
                    // The root element's text is the encrypted CDATA StoreAndEncrypt saved. Its
                    // decryption is the complete input XML, kept in operatorCode until LoadXml
                    // below.
                    operatorCode = encrypt.DecryptString(xmlFromFile.DocumentElement.InnerText);
                    // fileName is switched to the stored file, so the File.Exists check below
                    // succeeds for a token, which itself is not a path.
                    fileName = xmlFileName;
                    // Exactly four tokens means a company id is present. Any other count sets
                    // null, and Main then keeps the company read from the XML.
                    if (strArray.Length == 4)
                    {
                        _TempCompanyId = strArray[strArray.Length - 1].ToString().Trim();

                    }
                    else
                    {
                        _TempCompanyId = null;
                    }
                    xmlFromFile = null;
                }
                else
                {
                    // Decryptable text without the marker is still treated as a file path.
                    replaceXmldoc = false;
                }
            }
            XmlNode node;
            try
            {
                if (File.Exists(fileName))
                {
                    //load the xml
                    clsHelper.xmlInput = new XmlDocument();
                    // from text
                    if (!replaceXmldoc)
                    {
                        clsHelper.xmlInput.Load(fileName);
                    }
                    else
                    {
                        clsHelper.xmlInput.LoadXml(operatorCode);
                    }
                    //what type of report/document is associated
                    clsHelper.templateType = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Type").InnerText.ToUpper();

                    // The role attributes are optional, and the fields keep their previous values
                    // when they are absent.
                    if (clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Operator") != null)
                    {
                        if (clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Operator").Attributes.GetNamedItem("PrimaryRole") != null)
                        {
                            clsHelper.RoleId = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Operator").Attributes.GetNamedItem("PrimaryRole").Value;
                        }

                        if (clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Operator").Attributes.GetNamedItem("RoleDesigner") != null)
                        {
                            // bool.Parse accepts only 'true' or 'false' in any letter case, with
                            // surrounding whitespace; any other text throws FormatException. The
                            // same holds for every bool.Parse in this method.
                            clsHelper.DesignByRole = bool.Parse(clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Operator").Attributes.GetNamedItem("RoleDesigner").Value);
                        }
                    }

                    if (replaceXmldoc)
                    {
                        // A scheduler token forces type X whatever the Type element says, so the
                        // switch below always selects actionSchedule for it.
                        clsHelper.templateType = "X";
                    }
                    // first run, design, schedule normal reporting
                    switch (clsHelper.templateType)
                    {
                        // A designer launch needs Type and Module attributes on the Document
                        // element, and the element's text becomes reportId.
                        case "D": // Document
                            node = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Document");
                            clsHelper.documentType = node.Attributes.GetNamedItem("Type").Value;
                            clsHelper.reportId = node.InnerText;
                            clsHelper.documentModuleId = node.Attributes.GetNamedItem("Module").Value;
                            clsHelper.action = clsHelper.EnumReportAction.actionDesign;
                            break;
                        // These four report kinds share the run path and all require the Report
                        // and ReportDescription elements.
                        case "S": //system
                        case "G": // group
                        case "W": // systemWide
                        case "3": // Ad-Hoc
                            clsHelper.reportId = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Report").InnerText;
                            clsHelper.reportDescription = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/ReportDescription").InnerText;
                            clsHelper.action = clsHelper.EnumReportAction.actionRun;
                            break;
                        case "X": //schedule
                            clsHelper.action = clsHelper.EnumReportAction.actionSchedule;
                            break;
                        // Any other Type, including an empty one, opens the menu.
                        default:		// display menu
                            clsHelper.action = clsHelper.EnumReportAction.actionRunMenu;
                            break;
                    } //switch	

                    node = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/TimeOut");
                    // The UserCount attribute of TimeOut is required for every action and must be
                    // an integer; int.Parse throws on empty or non-numeric text.
                    clsHelper.userCount = int.Parse(node.Attributes.GetNamedItem("UserCount").Value.ToString().Trim());
                    node = null;

                    // The optimization flags are optional, and only the exact text 'Y' turns them
                    // on. This code only ever sets them to true, so otherwise they keep whatever
                    // value clsHelper starts with.
                    if (clsHelper.xmlInput.DocumentElement.SelectSingleNode("SRSOptimization/UseDoubleByte") != null && clsHelper.xmlInput.DocumentElement.SelectSingleNode("SRSOptimization/UseDoubleByte").InnerText == "Y")
                    {
                        clsHelper.IsDoubleByte = true;
                    }

                    if (clsHelper.xmlInput.DocumentElement.SelectSingleNode("SRSOptimization/UseDescriptiveTax") != null && clsHelper.xmlInput.DocumentElement.SelectSingleNode("SRSOptimization/UseDescriptiveTax").InnerText == "Y")
                    {
                        clsHelper.UseDescriptiveTax = true;
                    }

					// Operator
                    node = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Operator");
                    // OperCode, Group, ReportDesigner and Administrator are required here,
                    // although the role attributes read above were optional.
                    clsHelper.operatorNetCode = node.Attributes.GetNamedItem("OperCode").Value;
                    clsHelper.OperatorCodeToUse = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/OperCodeToUse").InnerText;
                    clsHelper.operatorCode = node.InnerText;
                    clsHelper.operatorGroup = node.Attributes.GetNamedItem("Group").Value;
                    // This value is overwritten with false further down when the module is not
                    // installed.
                    clsHelper.allowedToMaintainReport = bool.Parse(node.Attributes.GetNamedItem("ReportDesigner").Value);
                    clsHelper.operatorIsAdmin = bool.Parse(node.Attributes.GetNamedItem("Administrator").Value);
                    clsHelper.operatorName = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/OperatorName").InnerText;

                    // Company
                    node = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Company");
                    // For scheduled runs Main later replaces this with the company from the token,
                    // when the token has one.
                    clsHelper.companyId = node.InnerText;
                    if (clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Company").Attributes.GetNamedItem("UseEmailClient") != null)
                    {
                        clsHelper.UseEmailClient = bool.Parse(clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Company").Attributes.GetNamedItem("UseEmailClient").Value);
                    }
                    clsHelper.srsModuleInstalled = bool.Parse(node.Attributes.GetNamedItem("ModuleInstalled").Value);
                    clsHelper.printCoverSheet = bool.Parse(node.Attributes.GetNamedItem("PrintCoverSheet").Value);
                    clsHelper.languageCode = node.Attributes.GetNamedItem("LanguageCode").Value.Trim();
                    // A blank LanguageCode, even one of spaces only since it was trimmed, defaults
                    // to EN. The value is then upper-cased, so 'en' and 'EN' load the same
                    // translation.
                    if (clsHelper.languageCode == "") { clsHelper.languageCode = "EN"; }
                    clsHelper.languageCode = clsHelper.languageCode.ToUpper();
                    clsHelper.shortDateFormat = node.Attributes.GetNamedItem("ShortDateFormat").Value;
                    // Must follow the read of ShortDateFormat, which it rewrites in place.
                    ValidateShortDate();
                    clsHelper.ipAddress = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/ipAddress").InnerText;
                    clsHelper.portNumber = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/PortNumber").InnerText;
                    clsHelper.clientServer = bool.Parse(clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/ClientServer").InnerText);
                    clsHelper.belmevelService = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/Server").InnerText;
                    clsHelper.wrk = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/WrkFile").InnerText;
                    clsHelper.ini = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Credentials/IniFile").InnerText;

                    // Printer
                    node = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Printer");
                    clsHelper.printer = node.InnerText;
                    clsHelper.printCopies = int.Parse(node.Attributes.GetNamedItem("Copies").Value);
                    if (node.Attributes.GetNamedItem("Landscape") != null)
                    {
                        clsHelper.Landscape = bool.Parse(node.Attributes.GetNamedItem("Landscape").Value);
                    }
                    clsHelper.collate = bool.Parse(node.Attributes.GetNamedItem("Collate").Value);
                    clsHelper.requestDialog = bool.Parse(node.Attributes.GetNamedItem("RequestDialog").Value);

                    // preview
                    node = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/Preview");
                    clsHelper.showPreview = bool.Parse(node.InnerText);
                    clsHelper.allowPrint = bool.Parse(node.Attributes.GetNamedItem("AllowPrint").Value);

                    // get base dir
                    string baseDir = Application.StartupPath;
                    // Finds this install by looking for a value whose name starts with BASEDIR and
                    // whose data equals the executable's folder, ignoring case. The single
                    // character after BASEDIR becomes belmevelInst: 'BASEDIR' gives 0 and
                    // 'BASEDIR3' gives 3. If several values match, the last one enumerated wins.
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\BELMEVEL\e.net solutions");
                    string[] keyValues = new string[localMachine.ValueCount];
                    keyValues = localMachine.GetValueNames();
                    bool yep = false;
                    foreach (string key in keyValues)
                    {
                        if (key.Length >= 7 && key.Substring(0, 7).ToUpper() == "BASEDIR")
                        {
                            if (localMachine.GetValue(key).ToString().ToUpper() == baseDir.ToUpper())
                            {
                                yep = true;
                                if (key.Length == 7)
                                {
                                    clsHelper.belmevelInst = "0";
                                }
                                else
                                {
                                    clsHelper.belmevelInst = key.Substring(7, 1);
                                }
                            }
                        }

                    }
                    // did we find our entry 
                    if (!yep)
                    {
                        // only for developers
                        if (!clsHelper.isVSDevEnvironment)
                        {
                            // Outside the development environment a missing match stops the
                            // launch; in development belmevelInst falls back to 2.
                            throw new InvalidProgramException("SRS is unable to find a valid BaseDir entry in the registry.");
                        }
                        else
                        {
                            clsHelper.belmevelInst = "2";
                        }
                    }
                    localMachine = null;
                    keyValues = null;
                    baseDir = null;

                    // get real-time filters
                    if (clsHelper.xmlInput.SelectSingleNode("//ReportingServices/SRSOptimization") != null)
                    {
                        XmlNode UI = clsHelper.xmlInput.SelectSingleNode("//ReportingServices/SRSOptimization");
                        // GetSettings receives the whole SRSOptimization node when it is present;
                        // when the node is absent it is not called.
                        clsSRSPerformance.GetSettings(UI);
                    }

                    // get report activities (for SRS)
                    if (clsHelper.srsModuleInstalled)
                    {
                        // Activities
                        XmlNodeList nodeList = clsHelper.xmlInput.SelectNodes("//ReportingServices/Credentials/Activities/Activity");
                        // Activities are matched by their Key attribute. Unknown keys are ignored,
                        // a flag whose key is absent keeps its earlier value, and the last entry
                        // wins for a repeated key.
                        foreach (XmlNode node1 in nodeList)
                        {
                            switch (node1.Attributes.GetNamedItem("Key").Value)
                            {
                                case "206":  // Report Designer
                                    clsHelper.allowedToMaintainMenu = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                                case "207":  // Maintain Existing Reports
                                    clsHelper.allowedToMaintainForm = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                                case "208":  // Create new Reports
                                    clsHelper.allowedToMaintainThemes = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                                case "209":  // Purge Report Archive
                                    clsHelper.allowedToPurgeArc = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                                case "210":  // View Group Report Archive
                                    clsHelper.allowedToViewGroupArc = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                                case "211":  // View All Report Archive
                                    clsHelper.allowedToViewAllArc = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                                case "221":  // Schedule reports
                                    clsHelper.allowedToSchedule = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                                case "658": // Allowd to create System Wide Search
                                    clsHelper.AllowedToCreateSystemWideSearch = bool.Parse(node1.Attributes.GetNamedItem("Value").Value);
                                    break;
                            }
                        }
                        nodeList = null;
                    }
                    else
                    {
                        // Without the module, every maintain and archive permission is switched
                        // off, including the ReportDesigner value read earlier. allowedToSchedule
                        // and AllowedToCreateSystemWideSearch are not changed here.
                        clsHelper.allowedToMaintainReport = false;
                        clsHelper.allowedToMaintainMenu = false;
                        clsHelper.allowedToMaintainForm = false;
                        clsHelper.allowedToMaintainThemes = false;
                        clsHelper.allowedToViewGroupArc = false;
                        clsHelper.allowedToViewAllArc = false;
                        clsHelper.allowedToPurgeArc = false; ;

                    }

                }
                else
                {
                    // The message includes the path that was checked; for a token whose stored
                    // file is missing, that is the stored file's path.
                    throw new InvalidProgramException("The XML file path '" + fileName + "' is invalid. The program will now terminate.");
                }
            }
            catch (Exception e)
            {

                throw e;
            }
            finally
            {
                node = null;
            }

        } // getCommandLine

        /// <summary>
        /// Replaces lowercase 'mm' with 'MM' in the short date format, because .NET custom format
        /// strings read 'mm' as minutes and 'MM' as month. For example, 'dd/mm/yyyy' becomes
        /// 'dd/MM/yyyy'.
        /// </summary>
        static void ValidateShortDate()
        {
            try
            {
                // change mm to MM
                if (clsHelper.shortDateFormat.ToLower().Contains("mm"))
                {
                    clsHelper.shortDateFormat = clsHelper.shortDateFormat.Replace("mm", "MM");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        } // ValidateShortDate

        /// <summary>
        /// Makes sure a schemas folder exists under the startup path before anything validates XML
        /// against it.
        /// </summary>
        static void CreateSchemaDirectory()
        {
            try
            {
                string schemaDirectory = Application.StartupPath + "\\schemas";
                if (!Directory.Exists(schemaDirectory))
                {
                    Directory.CreateDirectory(schemaDirectory);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        } // CreateSchemaDirectory

        /// <summary>
        /// Builds a COMPRF query in the back end's XML envelope, sends it through
        /// clsHelper.callBOQuery and hands the parsed reply to PopulateClsHelper. The operator and
        /// company values are wrapped in CDATA, so characters such as '&amp;' or '&lt;' pass
        /// through unescaped. The reply must be well-formed XML, otherwise LoadXml throws and Main
        /// reports the error.
        /// </summary>
        static void CallCOMPRF()
        {
            StringBuilder queryXML;
            XmlDocument vXmlWork;

            try
            {
                // create xml
                queryXML = new StringBuilder();
                queryXML.Append("<Report>");
                queryXML.Append("<FunctionInformation>");
                queryXML.Append("<FunctionMethod>Query</FunctionMethod>");
                queryXML.Append("<FunctionObject>COMPRF</FunctionObject>");
                queryXML.Append("</FunctionInformation>");
                queryXML.Append("<FunctionCredentials>");
                queryXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                queryXML.Append("<Password/>");
                queryXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                queryXML.Append("<CompanyPassword/>");
                queryXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                queryXML.Append("<LogLevel/>");
                queryXML.Append("<ServiceAccount/>");
                queryXML.Append("<ExtendedData>");
                queryXML.Append("<Logon><reporting>Y</reporting></Logon>");
                queryXML.Append("</ExtendedData>");
                queryXML.Append("</FunctionCredentials>");
                // Electronic Distribution
                queryXML.Append("<FunctionRequest><Printer/><Schema/>");
                queryXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                queryXML.Append("<ReportName>Customer Query</ReportName>");
                queryXML.Append("<ReportExtractType/>");
                queryXML.Append("</FunctionRequest>");
                queryXML.Append("<FunctionData>");
                queryXML.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                queryXML.Append("<FunctionXMLIn><Query><Option><IncludeModules>ar,csh,ap,inv,eft,ass,bom,gen,cms,rqp,rma,wip,sor,io,dis,por,tax</IncludeModules></Option></Query></FunctionXMLIn></FunctionData></Report>");

                if (clsHelper.printDebug) { clsDebug.WriteDebug("Start call COMPRF", ""); }

                // call the function object
                vXmlWork = new XmlDocument();
                // The reply string is parsed here, so PopulateClsHelper and SRS_COMPRF work from
                // the same parsed document.
                vXmlWork.LoadXml(clsHelper.callBOQuery(queryXML.ToString()));

                // populate public variables in clsHelper and create double byte dataset
                PopulateClsHelper(ref vXmlWork);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                queryXML = null;
                vXmlWork = null;
            }
        } // CallCOMPRF

        /// <summary>
        /// Copies values from the COMPRF reply into clsHelper. CompanyName, OperatorEmailAddress
        /// and OperatorLocation are required; the other elements are optional and leave their field
        /// unchanged when missing. 'Query/Nationality' is relative to the document node, so it
        /// matches only a root element named Query, while the '//Query/...' paths search at any
        /// depth.
        /// </summary>
        static void PopulateClsHelper(ref XmlDocument xmlCOMPRF)
        {
            try
            {
                clsHelper.companyName = xmlCOMPRF.SelectSingleNode("//SystemInformation/CompanyName").InnerText;
                clsHelper.operatorEmail = xmlCOMPRF.SelectSingleNode("//SystemInformation/OperatorEmailAddress").InnerText;
                clsHelper.operatorLocation = xmlCOMPRF.SelectSingleNode("//SystemInformation/OperatorLocation").InnerText;
                // CompanyDate is read only as a direct child of the root element.
                if (xmlCOMPRF.DocumentElement.SelectSingleNode("CompanyDate") != null)
                {
                    clsHelper.CompanyDate = xmlCOMPRF.DocumentElement.SelectSingleNode("CompanyDate").InnerText;
                }
                if (xmlCOMPRF.SelectSingleNode("Query/Nationality") != null)
                {
                    clsHelper.NationalityCode = xmlCOMPRF.SelectSingleNode("Query/Nationality").InnerText;
                }

                if (xmlCOMPRF.SelectSingleNode("//Query/DefaultWarehouse") != null)
                {
                    clsHelper.operatorDefaultWh = xmlCOMPRF.SelectSingleNode("//Query/DefaultWarehouse").InnerText;
                }
                if (xmlCOMPRF.SelectSingleNode("//Query/DefaultWarehouseDescription") != null)
                {
                    clsHelper.operatorDefaultWhDesc = xmlCOMPRF.SelectSingleNode("//Query/DefaultWarehouseDescription").InnerText;
                }
                // SRS102
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/LocalCurrency") != null)
                {
                    clsHelper.localCurrencyCode = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/LocalCurrency").InnerText;
                }
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/LocalCurrencyDescription") != null)
                {
                    clsHelper.localCurrencyDescription = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/LocalCurrencyDescription").InnerText;
                }
                // Looked up after the translation was loaded in Main, with the same getTranslation
                // call for both labels.
                clsHelper.Translation.General.DeSelectAll = clsHelper.getTranslation("Deselect All", false);
                clsHelper.Translation.General.SelectAll = clsHelper.getTranslation("Select All", false);
                // initialize COMPRF object
                SRS_COMPRF.InitializeObject(xmlCOMPRF);
            }
            catch (Exception e)
            {
                throw e;
            }
        } // PopulateClsHelper

        /// <summary>
        /// Saves the current input XML, encrypted as one CDATA string under an SRSScheduler root,
        /// to the SRS folder under common application data, creating the folders as needed. The
        /// file is named by operatorNetCode, so a later launch by the same operator replaces it.
        /// Its layout is the one getCommandLine reads back when a scheduler token names the file.
        /// </summary>
        static void StoreAndEncrypt()
        {
            try
            {
                // these files get encrypted. the strings are encrypted
                BELMEVELEncryption encrypt = new BELMEVELEncryption();
                XmlDocument cdataWriter = new XmlDocument();
                cdataWriter.LoadXml("<SRSScheduler/>");
                // OuterXml of the root element keeps the whole document except an XML declaration
                // or anything else outside the root.
                XmlCDataSection cds = cdataWriter.CreateCDataSection(encrypt.EncryptXMLString(clsHelper.xmlInput.DocumentElement.OuterXml));
                cdataWriter.DocumentElement.AppendChild(cds);
                string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                path += "\\BELMEVEL";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path += "\\SRS";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                };
                path = path + "\\" + clsHelper.operatorNetCode + ".xml";
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                cdataWriter.Save(path);
            }
            catch (Exception e)
            {
                throw e;
            }
        } // StoreAndEncrypt

        /// <summary>
        /// Fetches the exception list with a COMGET query for FileType ER, sent through
        /// callBOQueryNOExceptions rather than the callBOQuery used by CallCOMPRF, and passes the
        /// reply text unparsed to clsSRSPerformance.LoadExceptionDictionary. When IgnoreIMPSRE is
        /// set the query is skipped and an empty string is passed, so the dictionary is loaded in
        /// both cases.
        /// </summary>
        static void LoadExceptionList()
        {
            try
            {
                string exceptionDocument = string.Empty;
                if (!IgnoreIMPSRE)
                {
                    StringBuilder queryXML = new StringBuilder();
                    queryXML.Append("<Report>");
                    queryXML.Append("<FunctionInformation>");
                    queryXML.Append("<FunctionMethod>Query</FunctionMethod>");
                    queryXML.Append("<FunctionObject>COMGET</FunctionObject>");
                    queryXML.Append("</FunctionInformation>");
                    queryXML.Append("<FunctionCredentials>");
                    queryXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                    queryXML.Append("<Password/>");
                    queryXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                    queryXML.Append("<CompanyPassword/>");
                    queryXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                    queryXML.Append("<LogLevel/>");
                    queryXML.Append("<ServiceAccount/>");
                    queryXML.Append("<ExtendedData>");
                    queryXML.Append("<Logon><reporting>Y</reporting></Logon>");
                    queryXML.Append("</ExtendedData>");
                    queryXML.Append("</FunctionCredentials>");
                    //Electronic Distribution
                    queryXML.Append("<FunctionRequest><Printer/><Schema/>");
                    queryXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                    queryXML.Append("<ReportName>Customer Query</ReportName>");
                    queryXML.Append("<ReportExtractType/>");
                    queryXML.Append("</FunctionRequest>");
                    queryXML.Append("<FunctionData>");
                    queryXML.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                    // Apart from the function object and this Query body, the envelope is the same
                    // as the one CallCOMPRF sends.
                    queryXML.Append("<FunctionXMLIn><Query><Key><FileType>ER</FileType></Key></Query></FunctionXMLIn></FunctionData></Report>");
                    exceptionDocument = clsHelper.callBOQueryNOExceptions(queryXML.ToString());
                }
                clsSRSPerformance.LoadExceptionDictionary(exceptionDocument);

            }
            catch (Exception e)
            {
                throw e;
                
            }
        } // LoadExceptionList

        /// <summary>
        /// Handles the AppDomain's resolve requests by checking the requested name, without regard
        /// to case, for two fixed assembly names and loading the matching DLL from
        /// ManagedAssemblies under the startup folder. Any other name, a missing file or a failed
        /// load returns null, which lets the runtime report its usual load failure.
        /// </summary>
        static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly MyAssembly = null;
            try
            {
                string startPath = Application.StartupPath;
                string managedPath = Application.StartupPath + "\\ManagedAssemblies\\";

                if (!string.IsNullOrEmpty(startPath))
                {
                    string SRSPath = string.Empty;
                    if (args.Name.ToUpper().Contains("SYSPROMA_SRS"))
                    {
                        SRSPath = managedPath + "SYSPROMA_SRS.dll";
                    }
                    else if (args.Name.ToUpper().Contains("SYSPROMA_REPORTQUEUE"))
                    {
                        SRSPath = managedPath + "SYSPROMA_REPORTQUEUE.dll";
                    }

                    if (File.Exists(SRSPath))
                    {
                        // LoadFrom loads by file path, so the DLL's location decides which copy is
                        // used.
                        return MyAssembly = Assembly.LoadFrom(SRSPath);
                    }
                }
                return MyAssembly;
                
            }
            catch (Exception)
            {
            }
            return MyAssembly;
        }
        #endregion

    } // class
} // namespace
