/*
 * Hosts the run-time options form for one report, either inside a container window or on its own,
 * and routes every user action on it to a helper that opens a dialog or runs the report. The Load
 * handler calls frmRunReportLoadFunction, which loads the form, renames it from GuidName, hides it
 * for some scheduler options and then checks the report status. Most event handlers catch their
 * own exceptions and show them in a translated message box, while the helpers they call rethrow.
 * ReportType, the static clsHelper.ReportType and the GL company and currency lists are shared
 * state: browse and list calls set clsHelper.ReportType for "W" reports and clear it afterwards,
 * and closing clears the GL data.
 */
#region NAMESPACE

using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Text;
using System.Diagnostics;
using SRS_Reporting_Services_Server.Browses;
using SRS_Reporting_Services_Server.ComboCollection;
using SRS_Reporting_Services_Server.Designers.FormCodeDom;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Collections;
using SYSPROSRSServer;
using BELMEVELReportingService.Classes;

#endregion NAMESPACE

namespace SRS_Reporting_Services_Server
{
    public partial class frmRunReport : System.Windows.Forms.Form
    {
        private BELMEVELCrystalGuiClient.Forms.BrowseForm browseForm;
        private System.Windows.Forms.TabPage outputOptionsTabPage;
        private frmContainer ContainerForm;
        /// <summary>
        /// Identifies the report; CheckIfFormShown compares it with MDI child names, and it is also
        /// passed to the form designer and to CheckControlDependents.
        /// </summary>
        public String NodeName;
        public String NodeText;
        /// <summary>
        /// Set to true only by the two constructors that take no container; it decides whether
        /// errors close the form and which branch FormClosing takes.
        /// </summary>
        private bool StandAlone;
        /// <summary>
        /// When false, closeButton_Click collects the output options, and may save them, before it
        /// closes the form.
        /// </summary>
        public bool defineOptions;
        private XmlNode storeSchedOption;
        /// <summary>
        /// Searched by name in GetComboItem.
        /// </summary>
        private ComboCollection.comboCollection ComboCollection;
        private XmlDocument xmlForm;
        private System.Windows.Forms.Button designForm;
        private System.Windows.Forms.Button closeButton;
        public System.Windows.Forms.Button runButton;
        private System.Windows.Forms.Button resetPref;
        private bool hasReportPref;
        private String TabPageName;
        private DateTime ReportStarted;
        private XmlDocument xmlControl;
        /// <summary>
        /// Compared with "G", "W" and "3" in browse and close logic; FormClosing sets it to null
        /// after the "G" cleanup.
        /// </summary>
        private String ReportType;
        private int OutTheme;
        public System.Text.StringBuilder CCIXmlIn;
        public System.Windows.Forms.TabControl tabControl;
        public String EmailTo;
        public String EmailCC;
        public String EmailBcc;
        public String EmailSubject;
        public String EmailBody;
        public int EmailAttachAs;
        public int ExportType;
        public String ExportPath;
        public int PrinterRange;
        /// <summary>
        /// Read by FormClosing: once true, a standalone form skips the GL cleanup, and a hosted "3"
        /// report is let through without further checks.
        /// </summary>
        public bool appClosedForm;
        private CSharpProvider ep;
        private object[] ObjectCollection;
        private string[] SystemVariables;
        private bool FormHasEvents;
        private String CodeToComplie;
        /// <summary>
        /// Together with allCodeDone, reset to false by resetPref_Click before the options are
        /// reset.
        /// </summary>
        private bool doneBuild;
        private bool allCodeDone;
        public bool doneSchedule;
        private System.Text.StringBuilder XmlOptions;
        private int OptionCount;
        /// <summary>
        /// Gates newTextBox_TextChanged, so that BuildFormSHSCTL runs only while this is true.
        /// </summary>
        private bool ConatinsSHSCTL;
        /// <summary>
        /// Handed to frmBrowse for the available-companies button of a "G" report; FormClosing sets
        /// it to null.
        /// </summary>
        private XmlNodeList xnGLCompanyList;
        /// <summary>
        /// Handed to frmBrowse for the currency button of a "G" report; FormClosing sets it to
        /// null.
        /// </summary>
        private XmlNodeList xnCurrencyList;
        private XmlDocument MaskDoc;
        private ArrayList ListOfReportCodes;
        private bool GLReportCodeNotExist;
        private SYSPROSRSServer_Class client;
        private SRSReportSchedule srsReportSchedule;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList ilMain;
        private System.Windows.Forms.PrintDialog printDialog;
        public char[] DelimiterChars = new char[] { ',', '?', '%', '#', '@', '!', '*' };
        public String GuidName = "";
        public String FullReportName = "";
        public String SaveXmlFileName = "";
        /// <summary>
        /// Field initialisers run before any constructor body, so this takes the clsHelper printer
        /// current when the form is created; later changes to clsHelper.printer do not reach an
        /// existing form.
        /// </summary>
        public String PrinterName = clsHelper.printer;
        /// <summary>
        /// Print defaults are one copy of page 1 to page 1.
        /// </summary>
        public short PrinterCopies = 1;
        public int PrinterFromPage = 1;
        public int PrinterToPage = 1;
        /// <summary>
        /// Copied from clsHelper.Landscape when the form is created, in the same way as
        /// PrinterName.
        /// </summary>
        public bool PrinterLandscape = clsHelper.Landscape;
        /// <summary>
        /// Empty by default; the values "DF" and "PR" make frmRunReportLoadFunction hide the form
        /// after it loads.
        /// </summary>
        private string schedulerOptions = "";
        private string _strGetUserDefined = string.Empty;

        /// <summary>
        /// Runs only the designer initialisation, so NodeName, NodeText and ContainerForm stay null
        /// and StandAlone stays false.
        /// </summary>
        public frmRunReport()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Hosted form: keeps the container for MDI work and the schedule object. StandAlone stays
        /// false, so errors leave the form open.
        /// </summary>
        public frmRunReport(ref frmContainer cContainderForm, String nNodeName, String nNodeText, string SchedulerOption,SRSReportSchedule srsReportSchedule)
        {
            InitializeComponent();

            // The ref parameter is only copied into the field, so reassigning it later in the
            // caller does not change ContainerForm.
            ContainerForm = cContainderForm;
            NodeName = nNodeName;
            NodeText = nNodeText;
            this.schedulerOptions = SchedulerOption;
            this.srsReportSchedule = srsReportSchedule;
        }
        /// <summary>
        /// Same as the hosted constructor above, except that srsReportSchedule stays null.
        /// </summary>
        public frmRunReport(ref frmContainer cContainderForm, String nNodeName, String nNodeText, string SchedulerOption)
        {
            InitializeComponent();

            ContainerForm = cContainderForm;
            NodeName = nNodeName;
            NodeText = nNodeText;
            this.schedulerOptions = SchedulerOption;
        }
        /// <summary>
        /// Standalone form with no container, so ContainerForm is null and DesignForm cannot be
        /// used from this instance.
        /// </summary>
        public frmRunReport(String nNodeName, String nNodeText)
        {
            InitializeComponent();

            this.NodeName = nNodeName;
            this.NodeText = nNodeText;
            this.StandAlone = true;
            this.ShowInTaskbar = true; // before the handle exists: ShowRunForm setting it later recreates the handle (Mono then loads the form twice)
        }
        /// <summary>
        /// Standalone form that also takes scheduler options, such as "DF" or "PR", which hide it
        /// once it has loaded.
        /// </summary>
        public frmRunReport(String nNodeName, String nNodeText, String sOptions)
        {
            InitializeComponent();

            this.NodeName = nNodeName;
            this.NodeText = nNodeText;
            this.StandAlone = true;
            this.ShowInTaskbar = true; // before the handle exists: ShowRunForm setting it later recreates the handle (Mono then loads the form twice)
            this.schedulerOptions = sOptions;
        }
        /// <summary>
        /// The order matters: GuidName is read only after LoadForm has run, so any value LoadForm
        /// gives it ends up in the form name (an empty GuidName gives just "frm"). The form is
        /// hidden before CheckReportStatus runs. Exceptions go back to the caller, which for the
        /// Load event is frmRunReport_Load.
        /// </summary>
        public void frmRunReportLoadFunction()
        {
            try
            {
                LoadForm();
                this.Name = "frm" + this.GuidName;
                // Hides the form for the "DF" and "PR" options, so that the load and the status
                // check run without the window being shown.
                if (schedulerOptions == "DF" || schedulerOptions == "PR")
                {
                    this.Visible = false;
                    this.Hide();
                }
                CheckReportStatus();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns a load failure into a message box. A standalone form then closes itself; a hosted
        /// form stays open.
        /// </summary>
        private void frmRunReport_Load(object sender, EventArgs e)
        {
            try
            {
                frmRunReportLoadFunction();
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Form Load", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1
                    );
                if (StandAlone)
                {
                    Close();
                }
            }
            finally
            {

            }
        }
        /// <summary>
        /// No path here ever sets e.Cancel to true, so this handler never stops the close. It only
        /// decides whether the GL cleanup below runs. Example: on a standalone form, a user close
        /// while the close button is visible returns at once, so the GL lists are not cleared.
        /// </summary>
        private void frmRunReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (StandAlone)
                {
                    // A standalone close that is neither this early return nor a repeat
                    // (appClosedForm already true) sets appClosedForm and then falls through to
                    // the cleanup.
                    if (e.CloseReason == CloseReason.UserClosing && closeButton.Visible)
                    {
                        return;
                    }					
                    if (appClosedForm)
                    {
                        return;
                    }
                    else
                    {
                        appClosedForm = true;
                    }
                }
                else if (ReportType == "3" && runButton.Enabled == false)
                {
                    if (appClosedForm)
                    {
                        e.Cancel = false;
                        return;
                    }
                    if (closeButton.Enabled == false)
                    {
                        e.Cancel = false;
                        return;
                    }
                }
                // Clears both the instance and the static GL data, including
                // clsHelper.xnGLCompanyList, which other forms can read, whenever either this
                // form's type or clsModule.NewReportType is "G".
                if (ReportType == "G" || clsModule.NewReportType == "G")
                {
                    clsModule.NewReportType = null;
                    ReportType = null;
                    xnGLCompanyList = null;
                    xnCurrencyList = null;
                    MaskDoc = null;
                    clsHelper.xnGLCompanyList = null;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Form Close", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// Hands all teardown to CloseForm once the form has closed; failures are only reported.
        /// </summary>
        private void frmRunReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                CloseForm();
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Form Close", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        #region COMPONENT DEFINED EVENTS

        /// <summary>
        /// Skips the theme combo and any combo whose parent's runtime type name is not exactly
        /// "GroupBox". A class derived from GroupBox has a different type name and is therefore
        /// ignored.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Control cCheckBox = (Control)sender;
                if (cCheckBox.Name != "cboTheme" && cCheckBox.Parent != null && cCheckBox.Parent.GetType().Name == "GroupBox")
                {
                    FormLoadDisableGroupBox((System.Windows.Forms.GroupBox)cCheckBox.Parent);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Item Select", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// Casts the parent to GroupBox without checking it, so a radio button placed elsewhere
        /// raises an InvalidCastException, and the catch block reports it.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Control cRadioButton = (Control)sender;
                FormLoadDisableGroupBox((System.Windows.Forms.GroupBox)cRadioButton.Parent);
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Item Select", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// This handler and the export, email, preview and archive check box handlers below all
        /// pass the sender to ReportOptionsDisable, which gets the same input from each of them.
        /// </summary>
        private void CheckBoxPrint_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ReportOptionsDisable(sender);
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Item Select", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }

        }
        private void CheckBoxExport_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ReportOptionsDisable(sender);
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Item Select", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        private void CheckBoxEmail_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ReportOptionsDisable(sender);
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Item Select", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        private void CheckBoxPreview_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ReportOptionsDisable(sender);
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Item Select", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        private void CheckBoxArchive_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ReportOptionsDisable(sender);
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Item Select", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        private void resetPref_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both flags are cleared before ResetReportOptions runs, so the reset starts with
                // them false.
                this.allCodeDone = false;
                this.doneBuild = false;
                ResetReportOptions();
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Reset Options", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// An outer finally resets clsHelper.blCreateCTLFile on every path, while the inner catch
        /// reports the errors. If a control file already exists, the dependents check must pass
        /// before the designer opens. Otherwise the user is offered to create one, and the designer
        /// opens only if a valid control file exists afterwards.
        /// </summary>
        private void DesignForm_Click(object sender, System.EventArgs e)
        {
            try
            {
                try
                {
                    //Editing or creating a control file will only occur when a control file exists....
                    if (CheckifControlExistsonServer("Y"))
                    {
                        if (ContainerForm.frmMainMenu.CheckControlDependents(NodeName) == true)
                        {
                            DesignForm();
                        }
                    }
                    else
                    {
                        DialogResult res = MessageBox.Show(clsHelper.getTranslation("To design the report form a control file is required", false) + ".\n"
                                                + clsHelper.getTranslation("Would you like to define one now", false) + "?", "Report Control", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (res == DialogResult.Yes)
                        {
                            // Set before ShowControlFile so that the call runs with it set; the
                            // outer finally clears it again.
                            clsHelper.blCreateCTLFile = true;
                            ContainerForm.frmMainMenu.ShowControlFile(true);

                            /* at this stage the control file has either been created with a definition or not... */
                            /* only proceed to design the form for ADVANCED Report Generation*/
                            if (CheckifControlExistsonServer("Y") && IsControlFilevalid() == true)
                            {
                                DesignForm();
                            }
                        }
                    }

                }
                catch (Exception exp)
                {
                    MessageBox.Show(
                        exp.Message,
                        clsHelper.getTranslation("Error on Item Select", false),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1
                        );
                }
            }
            finally
            {
                clsHelper.blCreateCTLFile = false;
            }
        }
        /// <summary>
        /// On failure the clicked button and the design button are enabled again, the error is
        /// shown, and a standalone form closes. The finally block enables runButton whether
        /// RunReport succeeded or failed.
        /// </summary>
        private void RunButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                try
                {
                    RunReport(ref sender);
                }
                catch (System.Exception excep)
                {
                    if (clsHelper.printDebug)
                    {
                        clsDebug.WriteDebug("Got Error", "When RunButton_Click");
                    }
                    Button btnSender = (Button)sender;
                    btnSender.Enabled = true;
                    designForm.Enabled = true;
                    MessageBox.Show(
                        excep.Message,
                        clsHelper.getTranslation("Error on Process", false),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                        );
                    if (StandAlone)
                    {
                        Close();
                    }
                }
            }
            finally
            {
                runButton.Enabled = true;
            }
        }
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // When options are being defined, the form just closes. Otherwise the output
                // options are read, saved as preferences if clsModule.OutPrefere is set, and a
                // standalone form is marked as app-closed before Close runs.
                if (this.defineOptions == false)
                {
                    GetOutputOptions();
                    if (clsModule.OutPrefere)
                    {
                        SaveFormPreference();
                    }
                    if (this.StandAlone == true)
                    {
                        this.appClosedForm = true;
                    }
                }
                Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Close", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// The browse name is the text after the first '[' with the final character dropped; for
        /// example "brwSReportCurrency[TblCurrency]" gives "TblCurrency". If that name is in
        /// clsHelper._ListOfBrowses with HasBrowse or HasSystemWide equal to "Y"
        /// (case-insensitive), the search dialog opens. Otherwise, including when no entry is
        /// found, BrowseTable handles the button.
        /// </summary>
        private void BrowseTable_Click(object sender, System.EventArgs e)
        {
            try
            {
                Button btnSender = (Button)sender;

                String _BrowseName = (btnSender.Name.Substring(btnSender.Name.IndexOf("[") + 1));
                _BrowseName = _BrowseName.Substring(0, _BrowseName.Length - 1);

                Search.clsListOfBrowses browseEntry = clsHelper._ListOfBrowses.Find(item => item.BrowseName == _BrowseName);
                if (browseEntry != null)
                {
                    if (browseEntry.HasBrowse.ToUpper() == "Y" || browseEntry.HasSystemWide.ToUpper() == "Y")
                    {
                        Search.frmSearch fs = new Search.frmSearch(btnSender.Parent, btnSender.Name, browseEntry);
                        fs.ShowDialog();
                    }
                    else
                    {
                        BrowseTable(ref btnSender);
                    }
                }
                else
                {
                    BrowseTable(ref btnSender);
                }
                browseEntry = null;
                _BrowseName = null;
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Browse", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// Only F9 does anything here. It leads to the same browse as clicking the matching button.
        /// </summary>
        private void TextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F9)
                {
                    TextBox textBox = (TextBox)sender;
                    F9KeyPressed(textBox);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Browse", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        private void BrowseDate_Click(object sender, System.EventArgs e)
        {
            try
            {
                Button btnSender = (Button)sender;
                BrowseDate(ref btnSender);
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on Browse", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// clsHelper.ReportType is set to "W" only for "W" reports, so ShowList can read it. The
        /// finally block sets it to null on every path, which clears any value it held before the
        /// click.
        /// </summary>
        private void ShowList_Click(object sender, System.EventArgs e)
        {
            try
            {
                try
                {
                    if (ReportType == "W")
                    {
                        clsHelper.ReportType = "W";
                    }
                    Button btnSender = (Button)sender;
                    ShowList(ref btnSender);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(
                        exp.Message,
                        clsHelper.getTranslation("Error on list", false),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                        );
                }
            }
            finally
            {
                clsHelper.ReportType = null;
            }
        }
        private void Email_Click(object sender, System.EventArgs e)
        {
            try
            {

                ShowEmail();

            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on email", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// The export button opens the dialog that ShowExport creates.
        /// </summary>
        private void Export_Click(object sender, System.EventArgs e)
        {
            try
            {

                ShowExport();


            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on export", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        private void Print_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShowPrint();
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on print", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// The two key checks are independent. Shift+F7 opens the modal SHF7 dialog with this form
        /// as its argument, and F1 shows help whether or not Shift is held.
        /// </summary>
        private void frmRunReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.Shift && e.KeyCode == System.Windows.Forms.Keys.F7)
                {
                    ShiftF7.frmRunReportSHF7 frmSh = new ShiftF7.frmRunReportSHF7(StandAlone, this);
                    frmSh.ShowDialog(this);
                }
                if (e.KeyCode == System.Windows.Forms.Keys.F1)
                {
                    GetHelponReport();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("Error on System Information", false),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1
                    );
            }
        }

        #endregion

        #region EXTERNAL CODE UPDATES

        /// <summary>
        /// The handler to run is named after the control, with each '*' replaced by "Asterix". For
        /// example a check box named "chk*Total" calls "chkAsterixTotal_CheckedChanged". Failures
        /// are reported as warnings, not errors.
        /// </summary>
        private void newCheckBoxExternal_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Control cCheckBox = (Control)sender;
                String MethodName = cCheckBox.Name;
                if (MethodName.Contains("*"))
                {
                    MethodName = MethodName.Replace("*", "Asterix");
                }
                ExecuteExternalEvent(MethodName + "_CheckedChanged");
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("External code check changed error", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// Same naming rule as the check box handler, with the "_SelectedIndexChanged" suffix.
        /// </summary>
        private void comboBoxExternal_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Control cComboBox = (Control)sender;
                String MethodName = cComboBox.Name;
                if (MethodName.Contains("*"))
                {
                    MethodName = MethodName.Replace("*", "Asterix");
                }
                ExecuteExternalEvent(MethodName + "_SelectedIndexChanged");
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("External code index changed error", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// Same naming rule and suffix as the check box handler.
        /// </summary>
        private void radioButtonExternal_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Control cCheckBox = (Control)sender;
                String MethodName = cCheckBox.Name;
                if (MethodName.Contains("*"))
                {
                    MethodName = MethodName.Replace("*", "Asterix");
                }
                ExecuteExternalEvent(MethodName + "_CheckedChanged");
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("External code check changed error", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// Runs only while ConatinsSHSCTL is set, and only for text boxes whose name contains
        /// "shsctl" (case-sensitive); each edit passes the whole current text to BuildFormSHSCTL.
        /// </summary>
        private void newTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.ConatinsSHSCTL == true)
                {
                    TextBox ttb = (TextBox)sender;
                    if (ttb.Name.Contains("shsctl"))
                    {
                        BuildFormSHSCTL(ttb.Text);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    clsHelper.getTranslation("SHSCTL text changed error", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1
                    );
            }
        }

        #endregion

        #region GET SIZE AND LOCATION
        /// <summary>
        /// Function to build a Size object for a control
        /// </summary>
        /// <param name="size">String text of the control size</param>
        /// <returns>Size object with an height and width for the new control</returns>
        /// 
        private Size GetSize(string size)
        {
            // Strips the outer braces, splits on commas and takes the text after '=' in each part.
            // For example "{Width=120, Height=20}" gives 120 and 20, because Int32.Parse accepts
            // the surrounding spaces. The first part is always the width, whatever its key says.
            // Input without a comma or '=' throws, and the exception is rethrown.
            try
            {
                Size newSize;
                newSize = new Size();

                string[] sizeArray;
                string[] wOrh;

                String strSize = size.Trim(new char[] { '{', '}' });
                sizeArray = strSize.Split(new char[] { ',' });
                wOrh = sizeArray[0].Split(new char[] { '=' });
                newSize.Width = Int32.Parse(wOrh[1]);
                wOrh = sizeArray[1].Split(new char[] { '=' });
                newSize.Height = Int32.Parse(wOrh[1]);
                return newSize;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Function to build a Point object for a control
        /// </summary>
        /// <param name="location">Text of the control's position</param>
        /// <returns>Point object with an X and Y for the new control</returns>
        private Point GetLocation(string Location)
        {
            try
            {
                Point newPoint;
                newPoint = new Point();

                string[] locationArray;
                string[] xOry;

                // Parses in the same way as GetSize. For example "{X=10, Y=25}" gives the point
                // (10, 25); the first part is always X and the second Y.
                String strLocation = Location.Trim(new char[] { '{', '}' });
                locationArray = strLocation.Split(new char[] { ',' });
                xOry = locationArray[0].Split(new char[] { '=' });
                newPoint.X = Int32.Parse(xOry[1]);
                xOry = locationArray[1].Split(new char[] { '=' });
                newPoint.Y = Int32.Parse(xOry[1]);
                return newPoint;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// A linear search by exact, case-sensitive name that stops at the first combo that
        /// matches.
        /// </summary>
        private ComboCollection.combo GetComboItem(string comboName)
        {
            try
            {
                ComboCollection.combo tcombo = null;
                for (int i = 0; i < this.ComboCollection.Count; i++)
                {
                    tcombo = this.ComboCollection.Item(i);
                    if (tcombo.Name == comboName)
                        break;
                }
                return tcombo;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Enum is a two-dimensional table: column 2 holds the index as text and column 0 the value
        /// returned. For example, with SelectedIndex 3 the first row whose column 2 is "3" supplies
        /// its column 0. The result is null when no row matches.
        /// </summary>
        private string GetSelectedItem(ComboCollection.combo comboItem, int SelectedIndex)
        {
            try
            {
                string selItem = null;
                for (int i = 0; i < comboItem.Enum.GetLength(0); i++)
                {
                    if (comboItem.Enum[i, 2].ToString() == SelectedIndex.ToString())
                    {
                        selItem = comboItem.Enum[i, 0].ToString();
                        break;
                    }
                }
                return selItem;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region FUNCTIONS TO HANDLE CLICK EVENTS
        /// <summary>
        /// Uses ContainerForm, which only the hosted constructors set. If no MDI child named
        /// NodeName is open, it opens the designer as a child of the container and closes this run
        /// form. Otherwise it leaves the existing child in front.
        /// </summary>
        private void DesignForm()
        {
            try
            {
                if (CheckIfFormShown(NodeName) == true)
                {
                    Designers.FormDesigner.frmFormDesigner vfo = new Designers.FormDesigner.frmFormDesigner
                    (NodeName, NodeText, ref ContainerForm, this.FullReportName);
                    vfo.MdiParent = ContainerForm;
                    vfo.Show();
                    Close();
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// The return value is inverted: true means no MDI child has this name. When a child does
        /// match, it is activated and brought to the front, and the method returns false.
        /// </summary>
        private bool CheckIfFormShown(String NodeName)
        {
            bool retval;
            try
            {
                foreach (Form frm in ContainerForm.MdiChildren)
                {
                    if (frm.Name == NodeName)
                    {
                        frm.Activate();
                        frm.BringToFront();
                        retval = false;
                        return retval;
                    }
                }
                retval = true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return retval;
        }

        #region Control File

        private bool IsControlFilevalid()
        {
            bool res;
            try
            {
                // The control file text from GetControlFile is parsed first, so malformed XML
                // throws before any check runs.
                XmlDocument _xmlControl = new XmlDocument();
                _xmlControl.LoadXml(GetControlFile());
                res = false;

                // If the document has no ReportControl/Control element, this is null and the next
                // line throws instead of returning false.
                XmlNode _xmlControlNode = _xmlControl.SelectSingleNode("//ReportControl/Control");
                if (_xmlControlNode.Attributes.GetNamedItem("Type") != null)
                {
                    if (_xmlControlNode.Attributes.GetNamedItem("Type").InnerText == "S" || _xmlControlNode.Attributes.GetNamedItem("Type").InnerText == "G")
                    {
                        if (_xmlControlNode.Attributes.GetNamedItem("SchemaIn") != null && _xmlControlNode.Attributes.GetNamedItem("SchemaIn").InnerText != "")
                        {
                            res = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return res;
        }
        #endregion

        #region Browse, Date Browse & List
        /// <summary>
        /// A button inside a group box browses as type "G", anywhere else as type "T". Then one of
        /// three branches is taken: "G" reports route two fixed buttons to the company and currency
        /// lists; "W" reports set clsHelper.ReportType for the duration of the dialog; all other
        /// reports pass an explicit browse name for the two report-code buttons.
        /// </summary>
        private void BrowseTable(ref Button BrowseButton)
        {
            try
            {
                string BrowseType;
                //BrowseForm
                if (BrowseButton.Parent.GetType().Name == "GroupBox")
                {
                    BrowseType = "G";
                }
                else
                {
                    BrowseType = "T";
                }

                if (this.ReportType == "G")
                {
                    SRS_Reporting_Services_Server.Browses.frmBrowse newfrmBrowse = null;

                    switch (BrowseButton.Name)
                    {
                        case "btnAvailableCompanies[NULLG]list":
                            newfrmBrowse = new frmBrowse(BrowseButton.Parent, BrowseButton, BrowseType, this, xnGLCompanyList, "Companies");
                            break;
                        case "brwSReportCurrency[TblCurrency]":
                            newfrmBrowse = new frmBrowse(BrowseButton.Parent, BrowseButton, BrowseType, this, xnCurrencyList, "Currency");
                            break;
                        default:
                            newfrmBrowse = new frmBrowse(BrowseButton.Parent, BrowseButton, BrowseType, this);
                            break;
                    }
                    newfrmBrowse.ShowDialog(this);
                }
                else
                {
                    if (this.ReportType == "W")
                    {
                        try
                        {
                            clsHelper.ReportType = "W";
                            frmBrowse newfrmBrowse = new frmBrowse(BrowseButton.Parent, BrowseButton, BrowseType, this);
                            // This dialog is shown without an owner, unlike the dialogs in the
                            // other branches.
                            newfrmBrowse.ShowDialog();
                        }
                        catch (Exception exc)
                        {
                            throw exc;
                        }
                        finally
                        {
                            // Cleared on every path, so clsHelper.ReportType reads "W" only while
                            // the dialog is open.
                            clsHelper.ReportType = null;
                        }
                    }
                    else
                    {
                        frmBrowse newfrmBrowse = null;

                        switch (BrowseButton.Name)
                        {
                            case "brwRReportCode[GENQFR]":
                            case "brwSReportCode[GENQFR]":
                                // Takes the text between the first '[' and the last ']'. For
                                // example "brwRReportCode[GENQFR]" gives "GENQFR", which is passed
                                // along with the true flag.
                                String BrowseName = BrowseButton.Name.Substring(BrowseButton.Name.IndexOf("[") + 1);
                                BrowseName = BrowseName.Substring(0, BrowseName.LastIndexOf("]"));
                                newfrmBrowse = new frmBrowse(BrowseButton.Parent, BrowseButton, BrowseType, this, BrowseName, true);
                                break;
                            default:
                                newfrmBrowse = new frmBrowse(BrowseButton.Parent, BrowseButton, BrowseType, this);
                                break;
                        }
                        newfrmBrowse.ShowDialog(this);
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// For the text-box cases, the target text box name is built as "txtS" plus the button name
        /// from its fifth character, with the last eight characters dropped. For example a button
        /// named "brwSFromDate[{date}]" gives "txtSFromDate". The prefix is "txtS" whatever the
        /// button's own prefix is.
        /// </summary>
        private void BrowseDate(ref Button BrowseButton)
        {
            try
            {
                string BrowseType = "";
                //BrowseDate
                if (BrowseButton.Parent.GetType().Name == "GroupBox")
                {
                    // Reads the group box Tag as a string, so a group box without a Tag throws
                    // here. Tag "S" browses a single text box (type "T"), and any other Tag
                    // browses the whole group (type "G").
                    if (BrowseButton.Parent.Tag.ToString() == "S")
                    {
                        BrowseType = "T";
                        //We can only pass string data...so in-order to know which text box...
                        String ctrlTxt = "txtS" + (BrowseButton.Name).Substring(4);
                        ctrlTxt = ctrlTxt.Substring(0, ctrlTxt.Length - 8);
                        frmBrowseDate frmBw = new frmBrowseDate(this, BrowseButton, BrowseButton.Parent, BrowseType, ctrlTxt);
                        frmBw.ShowDialog(this);
                    }
                    else
                    {
                        BrowseType = "G";
                        frmBrowseDate frmBw = new frmBrowseDate(this, BrowseButton, BrowseButton.Parent, BrowseType);
                        frmBw.ShowDialog(this);
                    }
                }
                else
                {
                    BrowseType = "T";
                    String ctrlTxt = "txtS" + (BrowseButton.Name).Substring(4);
                    ctrlTxt = ctrlTxt.Substring(0, ctrlTxt.Length - 8);
                    frmBrowseDate frmBw = new frmBrowseDate(this, BrowseButton, BrowseButton.Parent, BrowseType, ctrlTxt);
                    frmBw.ShowDialog(this);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// The fourth character of the text box name chooses the button prefix: "S" gives "brwS",
        /// "R" gives "brwR", and anything else does nothing. Names shorter than four characters
        /// throw. A button whose name contains "{date}" opens the date browser; any other button
        /// opens the table browser.
        /// </summary>
        private void F9KeyPressed(TextBox textBox)
        {
            try
            {
                bool activeTextBox = false;
                // F9 , means need to go browse
                //find control type (t table , g group)
                Control textBoxParent = textBox.Parent;
                if (textBoxParent.GetType().Name == "GroupBox")
                {
                    string buttonStart = null;
                    //if -> is Select
                    if (textBox.Name.Substring(3, 1) == "S")
                    {
                        buttonStart = "brwS";
                    }
                    if (textBox.Name.Substring(3, 1) == "R")
                    {
                        buttonStart = "brwR";
                    }
                    if (buttonStart != null)
                    {
                        Button brtn = null;
                        // Controls are scanned in collection order. activeTextBox becomes true
                        // once any focused TextBox has been passed, and the first matching button
                        // after that point is chosen. A matching button that comes before the
                        // focused text box is never picked.
                        foreach (Control c in textBoxParent.Controls)
                        {
                            if (c is TextBox)
                            {
                                if (c.Focused)
                                {
                                    activeTextBox = true;
                                }
                            }
                            if (c.Name.StartsWith(buttonStart))
                            {
                                if (activeTextBox)
                                {
                                    brtn = (Button)c;
                                    break;
                                }
                            }
                        }
                        if (brtn != null)
                        {
                            if (!brtn.Name.Contains("{date}"))
                            {
                                BrowseTable(ref brtn);
                            }
                            else
                            {
                                BrowseDate(ref brtn);
                            }
                        }
                    }
                }
                else
                {
                    if (textBoxParent.GetType().Name == "TabPage")
                    {

                        string buttonStart = null;
                        //if -> is Select
                        if (textBox.Name.Substring(3, 1) == "S")
                        {
                            buttonStart = "brwS";
                        }
                        if (textBox.Name.Substring(3, 1) == "R")
                        {
                            buttonStart = "brwR";
                        }
                        if (buttonStart != null)
                        {
                            Button brtn = null;
                            // On a tab page the search runs through the selected tab, not the text
                            // box's parent, and takes the first button with the prefix without
                            // checking focus.
                            foreach (Control c in tabControl.SelectedTab.Controls)
                            {
                                if (c.Name.StartsWith(buttonStart))
                                {
                                    brtn = (Button)c;
                                    break;
                                }
                            }
                            if (brtn != null)
                            {
                                if (!brtn.Name.Contains("{date}"))
                                {
                                    BrowseTable(ref brtn);
                                }
                                else
                                {
                                    BrowseDate(ref brtn);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        private void ShowList(ref Button button)
        {
            try
            {
                // The button is passed by reference to the list dialog, which is shown modally
                // over this form.
                Browses.frmList flist = new Browses.frmList(ref button);
                flist.ShowDialog(this);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Email, Export

        private void ShowEmail()
        {
            try
            {
                // Passes this form itself to the email dialog, which is shown modally with this
                // form as owner.
                EmailExport.frmEmail femail = new EmailExport.frmEmail(this);
                femail.ShowDialog(this);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        private void ShowExport()
        {
            try
            {
                // The export button opens frmPurgeRepository, passing this form, as a modal
                // dialog.
                EmailExport.frmPurgeRepository fpr = new EmailExport.frmPurgeRepository(this);
                fpr.ShowDialog(this);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion
        #endregion
    }
}
