using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using BELMEVELMapi33EmailLib;

namespace SRS_Reporting_Services_Server.EmailExport
{
    public partial class frmEmail : Form
    {
        #region Private Variables
        /// <summary>
        /// This is null when the parameterless constructor was used, and every read or write of it
        /// is guarded.
        /// </summary>
        private frmRunReport RunReportForm;
        private string currentWorkingDir;
        #endregion
        #region Public Properties to create Interface for SEC
        /// <summary>
        /// The caller reads this after the dialog closes. It is true only after OK saved the
        /// fields. Close sets it false, and closing from the title bar leaves its previous value,
        /// false by default.
        /// </summary>
        public bool SendEmail
        {
            get;
            set;
        }
        #endregion
        #region Constructor for form
        /// <summary>
        /// Constructor for this form
        /// </summary>
        public frmEmail()
        {
            // Without a caller form, RunReportForm stays null: setupForm leaves the fields as
            // initialised and SaveForm copies nothing back.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for this form
        /// </summary>
        /// <param name="MyRunReport">Specifies the frmRunReport form</param>
        public frmEmail(frmRunReport MyRunReport)
        {
            InitializeComponent();
            RunReportForm = MyRunReport;
        }
        #endregion
        #region Form Events
        /// <summary>
        /// This event occurs on the Form Load event and sets up this form.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The arguments containing additional information about the event</param>
        private void frmEmail_Load(object sender, EventArgs e)
        {
            try
            {
                // The attachment items must be added before setupForm sets
                // cboAttachAs.SelectedIndex. An index outside 0..5 from the caller throws
                // ArgumentOutOfRangeException, which the catch below shows.
                translateFormItems();
                setupForm();
            }
            catch (Exception ex)
            {
                // A failure here is shown but does not stop the load, so the dialog still opens
                // with whatever fields were filled before the error.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Load Email Options"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// This event occurs on the Close Button Click event and closes the Form.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The arguments containing additional information about the event</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                //Did not send email
                SendEmail = false;
                // btnClose is the form's CancelButton, so Escape also comes through here and
                // clears SendEmail.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Close Email Options"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// This event occurs on the Save Button Click event and closes the Form after it saves the users options.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The arguments containing additional information about the event</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // SaveForm closes the form before SendEmail is set. Under ShowDialog the caller
            // resumes only after this handler returns, so it sees true. If SaveForm throws, the
            // flag is not changed.
            try
            {
                //Save Form
                SaveForm();

                //Send Email
                SendEmail = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Close Email Options"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// This event occurs on the Validate Email Addresses button click event and resolves the email addresses using MAPI
        /// </summary>
        /// <exception cref="System.Exception">EXCEPTION</exception>
        private void ValidateEmailAddress64()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                //Create Outlook Recipient String
                StringBuilder sb = new StringBuilder();
                // Resolve='true' marks this as a check-names request. The address-book request in
                // showAddressBook sends the same document without the attribute.
                sb.Append("<EmailRecipients Resolve='true'>");
                sb.Append("<To><![CDATA[" + txtTo.Text + "]]></To>");
                sb.Append("<Cc><![CDATA[" + txtCC.Text + "]]></Cc>");
                sb.Append("<BCc><![CDATA[" + txtBcc.Text + "]]></BCc>");
                // The window handle is passed as text so the helper gets this form's handle, as
                // the MAPIWrapper calls get this.Handle.
                sb.Append("<Handle>" + Handle.ToString() + "</Handle>");
                // The helper is told to write its results to the "_email.xml" file. The request
                // itself goes to the "Email.xml" file, and the two names differ only by the
                // underscore and case. Both are prefixed with clsHelper.operatorCode in the user's
                // temp folder.
                sb.Append("<OutputFilename>" + Path.GetTempPath() + clsHelper.operatorCode + "_email.xml</OutputFilename>");
                sb.Append("</EmailRecipients>");
                XmlDocument XML_Doc = new XmlDocument();
                //Load XML
                XML_Doc.LoadXml(sb.ToString());

                //Save XML Document
                XML_Doc.Save(Path.GetTempPath() + clsHelper.operatorCode + "Email.xml");

                //Create Process Start Info
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(Application.StartupPath + "\\BELMEVELEmailClient64.exe", "\"" + Path.GetTempPath() + clsHelper.operatorCode + "Email.xml\"");

                //Create new process
                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi);
                // This blocks the UI thread until the helper exits, so the result file is only
                // read once the helper has finished writing it.
                proc.WaitForExit();

                //Load Recipents from XML Document
                if (File.Exists(Path.GetTempPath() + clsHelper.operatorCode + "_email.xml"))
                {
                    // If the helper wrote no result file, all three boxes keep what the user
                    // typed. Each box is replaced only when its element is present, and an empty
                    // element clears that box.
                    XML_Doc.Load(Path.GetTempPath() + clsHelper.operatorCode + "_email.xml");
                    if (XML_Doc.SelectSingleNode("//To") != null)
                    {
                        txtTo.Text = XML_Doc.SelectSingleNode("//To").InnerText;
                    }
                    if (XML_Doc.SelectSingleNode("//Cc") != null)
                    {
                        txtCC.Text = XML_Doc.SelectSingleNode("//Cc").InnerText;
                    }
                    if (XML_Doc.SelectSingleNode("//BCc") != null)
                    {
                        txtBcc.Text = XML_Doc.SelectSingleNode("//BCc").InnerText;
                    }
                }
                //Cleanup memory
                sb = null;
                XML_Doc = null;
                psi = null;
                proc.Dispose();
                proc = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The cursor is reset in finally so it returns to normal even when the helper or
                // the XML parsing throws.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This event occurs on the Validate Email Addresses button click event and resolves the email addresses using MAPI
        /// </summary>
        /// <exception cref="System.Exception">EXCEPTION</exception>
        private void ValidateEmailAddreses()
        {
            try
            {
                //Get current directory
                string currentDir = Directory.GetCurrentDirectory();

                //Create a new instance of the object to work with Outlook Mapi Functions
                MAPIWrapper M_MAPIWrapper = new MAPIWrapper();

                //Set temp return type
                M_MAPIWrapper._BELMEVELReturnType = MAPIWrapper.BELMEVELReturnType.UnManagedStringBuilder;

                //Store Resolved value
                string _Value = string.Empty;

                //Check To
                if (!string.IsNullOrEmpty(txtTo.Text))
                {
                    // Empty boxes are skipped so MAPI is not called for them. A null or empty
                    // result keeps the user's text as it was.
                    _Value = M_MAPIWrapper.AddressesToResolve(txtTo.Text, this.Handle);
                    //Change the text
                    if (!string.IsNullOrEmpty(_Value))
                    {
                        txtTo.Text = _Value;
                    }
                    // Only one trailing separator is removed. LastIndexOf finds the last character
                    // here because EndsWith matched: "a; b;" becomes "a; b", while "a;;" becomes
                    // "a;".
                    if (txtTo.Text.EndsWith(";"))
                    {
                        txtTo.Text = txtTo.Text.Substring(0, txtTo.Text.LastIndexOf(";"));
                    }
                }

                //Check Cc
                if (!string.IsNullOrEmpty(txtCC.Text))
                {
                    _Value = M_MAPIWrapper.AddressesToResolve(txtCC.Text, this.Handle);
                    //Change the text
                    if (!string.IsNullOrEmpty(_Value))
                    {
                        txtCC.Text = _Value;
                    }
                    if (txtCC.Text.EndsWith(";"))
                    {
                        txtCC.Text = txtCC.Text.Substring(0, txtCC.Text.LastIndexOf(";"));
                    }
                }

                //Check Bcc
                if (!string.IsNullOrEmpty(txtBcc.Text))
                {
                    _Value = M_MAPIWrapper.AddressesToResolve(txtBcc.Text, this.Handle);
                    //Change the text
                    if (!string.IsNullOrEmpty(_Value))
                    {
                        txtBcc.Text = _Value;
                    }
                    if (txtBcc.Text.EndsWith(";"))
                    {
                        txtBcc.Text = txtBcc.Text.Substring(0, txtBcc.Text.LastIndexOf(";"));
                    }
                }

                //Restore working dir
                Directory.SetCurrentDirectory(currentDir);

                //Cleanup memory
                currentDir = null;
                M_MAPIWrapper = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// This event occurs on the Show To Address Book Button Click event and shows the email address book for selecting To email addresses.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The arguments containing additional information about the event</param>
        private void btnTo_Click(object sender, EventArgs e)
        {
            try
            {
                showAddressBook(txtTo, clsHelper.getTranslation("To"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Show Address Book"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// This event occurs on the Show cc Address Book Button Click event and shows the email address book for selecting cc email addresses.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The arguments containing additional information about the event</param>
        private void btnCC_Click(object sender, EventArgs e)
        {
            try
            {
                showAddressBook(txtCC, clsHelper.getTranslation("Cc"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Show Address Book"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// This event occurs on the Show Bcc Address Book Button Click event and shows the email address book for selecting Bcc email addresses.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The arguments containing additional information about the event</param>
        private void btnBcc_Click(object sender, EventArgs e)
        {
            try
            {
                showAddressBook(txtBcc, clsHelper.getTranslation("Bcc"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Show Address Book"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// This event occurs when the user releases the key in the txtTo textbox and shows the email address book for selecting To email addresses when the user presses the F9 key.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The key event arguments</param>
        private void txtTo_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                //Start MAPI Address book if F9 is pressed
                if (e.KeyCode == Keys.F9)
                {
                    showAddressBook(txtTo, clsHelper.getTranslation("To"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Show Address Book"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// This event occurs when the user releases the key in the txtCC textbox and shows the email address book for selecting cc email addresses when the user presses the F9 key.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The key event arguments</param>
        private void txtCC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                //Start MAPI Address book if F9 is pressed
                if (e.KeyCode == Keys.F9)
                {
                    showAddressBook(txtCC, clsHelper.getTranslation("Cc"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Show Address Book"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// This event occurs when the user releases the key in the txtBcc textbox and shows the email address book for selecting Bcc email addresses when the user presses the F9 key.
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">The key event arguments</param>
        private void txtBcc_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                //Start MAPI Address book if F9 is pressed
                if (e.KeyCode == Keys.F9)
                {
                    showAddressBook(txtBcc, clsHelper.getTranslation("Bcc"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Show Address Book"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region Form subroutines
        /// <summary>
        /// This subroutine sets translates the items on this form.
        /// </summary>
        private void translateFormItems()
        {
            try
            {
                //Set Form Text
                Text = clsHelper.getTranslation("Email Options");
                // The group box caption reuses the translated form title.
                grpEmail.Text = Text;

                //Set Fields
                btnTo.Text = clsHelper.getTranslation("To...");
                btnCC.Text = clsHelper.getTranslation("Cc...");
                btnBcc.Text = clsHelper.getTranslation("Bcc...");
                lblSubject.Text = clsHelper.getTranslation("Subject:");
                lblAttachAs.Text = clsHelper.getTranslation("Attach as:");
                lblAdditionalText.Text = clsHelper.getTranslation("Additional Text:");
                btnClose.Text = clsHelper.getTranslation("Close");
                btnSave.Text = clsHelper.getTranslation("OK");
                // The button's current text ("Check Names" from the designer) is used as the
                // translation key.
                btnCheckNames.Text = clsHelper.getTranslation(btnCheckNames.Text);

                //Add Attach as items
                cboAttachAs.Items.Add("Crystal Report (RPT)");
                // The format names are added untranslated, unlike the labels above.
                cboAttachAs.Items.Add("Adobe Acrobat (PDF)");
                cboAttachAs.Items.Add("HTML 4.0");
                cboAttachAs.Items.Add("Microsoft Excel (XLS)");
                cboAttachAs.Items.Add("Microsoft Word (RTF)");
                cboAttachAs.Items.Add("Text (TXT)");
                // The item order is the contract with RunReportForm.EmailAttachAs: 0 is RPT, 1
                // PDF, 2 HTML, 3 XLS, 4 RTF and 5 TXT. Reordering or inserting items changes the
                // saved format. Index 0 is the default when no caller form was given.
                cboAttachAs.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// This subroutine loads the form with data passed in from the RunReportform.
        /// </summary>
        private void setupForm()
        {
            try
            {
                //Get current directory
                currentWorkingDir = Directory.GetCurrentDirectory();

                // The caller's values overwrite the defaults set in translateFormItems, including
                // the attachment index.
                if (RunReportForm != null)
                {
                    txtTo.Text = RunReportForm.EmailTo;
                    txtCC.Text = RunReportForm.EmailCC;
                    txtBcc.Text = RunReportForm.EmailBcc;
                    txtSubject.Text = RunReportForm.EmailSubject;
                    txtText.Text = RunReportForm.EmailBody;
                    cboAttachAs.SelectedIndex = RunReportForm.EmailAttachAs;
                }

                //Restore working dir
                Directory.SetCurrentDirectory(currentWorkingDir);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// This subroutine shows the MAPI email address book and list the email address in the textbox passed in.
        /// </summary>
        /// <param name="myTextBox">Specifies the textbox that will contain the email addresses</param>
        /// <param name="itemName">Specifies the item name to show on the email address book form</param>
        /// <exception cref="System.Exception">EXCEPTION</exception>
        private void showAddressBook(TextBox myTextBox, string itemName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The same check as in btnCheckNames_Click picks the path. MAPIWrapper runs in
                // this process when Has64BitOutlook is false; otherwise the work goes to
                // BELMEVELEmailClient64.exe through XML files.
                if (!clsHelper.Has64BitOutlook())
                {
                    //Get current directory
                    string currentDir = Directory.GetCurrentDirectory();

                    //Create a new instance of the object to work with Outlook Mapi Functions
                    MAPIWrapper M_MAPIWrapper = new MAPIWrapper();

                    //Set temp return type
                    M_MAPIWrapper._BELMEVELReturnType = MAPIWrapper.BELMEVELReturnType.UnManagedStringBuilder;
                    // The address book starts from the box's current text and is labelled with
                    // itemName. Unlike the check-names path, the result is assigned even when
                    // empty, so an empty return clears the box.
                    myTextBox.Text = M_MAPIWrapper.GetMapiRecipients(itemName, this.Handle, myTextBox.Text);
                    // The same single trailing-semicolon trim as in ValidateEmailAddreses.
                    if (myTextBox.Text.EndsWith(";"))
                    {
                        myTextBox.Text = myTextBox.Text.Substring(0, myTextBox.Text.LastIndexOf(";"));
                    }

                    //Restore working dir
                    Directory.SetCurrentDirectory(currentDir);

                    //Cleanup memory
                    currentDir = null;
                    M_MAPIWrapper = null;
                }
                else
                {
                    //Create Outlook Recipient String
                    StringBuilder sb = new StringBuilder();
                    // There is no Resolve attribute, so the helper treats this as an address-book
                    // request. All three recipient boxes are sent, whichever button was pressed,
                    // and any of them may be overwritten from the result.
                    sb.Append("<EmailRecipients>");
                    sb.Append("<To><![CDATA[" + txtTo.Text + "]]></To>");
                    sb.Append("<Cc><![CDATA[" + txtCC.Text + "]]></Cc>");
                    sb.Append("<BCc><![CDATA[" + txtBcc.Text + "]]></BCc>");
                    sb.Append("<Handle>" + Handle.ToString() + "</Handle>");
                    sb.Append("<OutputFilename>" + Path.GetTempPath() + clsHelper.operatorCode + "_email.xml</OutputFilename>");
                    sb.Append("</EmailRecipients>");
                    XmlDocument XML_Doc = new XmlDocument();
                    //Load XML
                    XML_Doc.LoadXml(sb.ToString());

                    //Save XML Document
                    XML_Doc.Save(Path.GetTempPath() + clsHelper.operatorCode + "Email.xml");

                    //Create Process Start Info
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(
                        Application.StartupPath + "\\BELMEVELEmailClient64.exe", "\"" + Path.GetTempPath() +
                        clsHelper.operatorCode + "Email.xml\"");

                    //Create new process
                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi);
                    // This waits for the helper before reading results, as in
                    // ValidateEmailAddress64.
                    proc.WaitForExit();

                    //Load Recipents from XML Document
                    if (File.Exists(Path.GetTempPath() + clsHelper.operatorCode + "_email.xml"))
                    {
                        XML_Doc.Load(Path.GetTempPath() + clsHelper.operatorCode + "_email.xml");
                        if (XML_Doc.SelectSingleNode("//To") != null)
                        {
                            txtTo.Text = XML_Doc.SelectSingleNode("//To").InnerText;
                        }
                        if (XML_Doc.SelectSingleNode("//Cc") != null)
                        {
                            txtCC.Text = XML_Doc.SelectSingleNode("//Cc").InnerText;
                        }
                        if (XML_Doc.SelectSingleNode("//BCc") != null)
                        {
                            txtBcc.Text = XML_Doc.SelectSingleNode("//BCc").InnerText;
                        }
                    }
                    //Cleanup memory
                    sb = null;
                    XML_Doc = null;
                    psi = null;
                    proc.Dispose();
                    proc = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The cursor is reset here in finally, so an exception cannot leave the wait
                // cursor showing.
                this.Cursor = Cursors.Default;
                //Cleanup
                if (File.Exists(Path.GetTempPath() + clsHelper.operatorCode + "_email.xml"))
                {
                    // The result file is deleted even when the helper or the parsing failed. This
                    // keeps a later call from reading an earlier result when the helper writes
                    // nothing.
                    File.Delete(Path.GetTempPath() + clsHelper.operatorCode + "_email.xml");
                }
            }
        }

        /// <summary>
        /// This subroutine saves the form back to the calling form.
        /// </summary>
        private void SaveForm()
        {
            try
            {
                //Save data
                if (RunReportForm != null)
                {
                    RunReportForm.EmailTo = txtTo.Text;
                    RunReportForm.EmailCC = txtCC.Text;
                    RunReportForm.EmailBcc = txtBcc.Text;
                    RunReportForm.EmailSubject = txtSubject.Text;
                    RunReportForm.EmailBody = txtText.Text;
                    // The stored value is the position in the item list built in
                    // translateFormItems, not the format name.
                    RunReportForm.EmailAttachAs = cboAttachAs.SelectedIndex;
                }

                //Close Form
                this.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        private void btnCheckNames_Click(object sender, EventArgs e)
        {
            try
            {
                // On 64-bit mail clients, names are resolved by the external helper instead of
                // MAPIWrapper.
                if (!clsHelper.Has64BitOutlook())
                {
                    ValidateEmailAddreses();
                }
                else
                {
                    ValidateEmailAddress64();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Check Names"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
