/*
 * Lets an operator pick a month and year and sends a business-object request to delete the
 * archived documents run before that point. Loading translates the captions and fills the year
 * list from the tree node passed to the constructor, then fills the month list. Clicking Purge
 * asks for confirmation, builds an XML request from the two selections, sends it and closes the
 * form. The helper methods rethrow their errors, and the two event handlers show them in a message
 * box.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Purge
{
    public partial class frmPurgeArchive : Form
    {
        /// <summary>
        /// Archive tree node whose first child's children supply the year entries; only the second
        /// constructor sets it.
        /// </summary>
        private TreeNode trvArchiveNode;

        public frmPurgeArchive()
        {
            InitializeComponent();
        }

        public frmPurgeArchive(TreeNode ttrvArchiveNode)
        {
            InitializeComponent();
            trvArchiveNode = ttrvArchiveNode;
        }

        private void frmPurgeArchive_Load(object sender, EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch (Exception ex)
            {
                // Errors from LoadForm and its helpers land here; the form stays open with
                // whatever was filled before the failure.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        private void btnPurge_Click(object sender, EventArgs e)
        {
            try
            {
                PurgeArchive();
            }
            catch (Exception ex)
            {
                // The status label is cleared and Purge re-enabled so the user can retry;
                // PurgeArchive's finally block has already restored the cursor.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Archive Purge", false), MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                lblStatus.Text = "";
                btnPurge.Enabled = true;
            }
        }

        private void LoadForm()
        {
            try
            {
                TranslateFormItems();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void TranslateFormItems()
        {
            try
            {
                Text = clsHelper.getTranslation(Text, false);
                grpArchive.Text = clsHelper.getTranslation(grpArchive.Text, false);
                btnCancel.Text = clsHelper.getTranslation(btnCancel.Text, false);
                btnPurge.Text = clsHelper.getTranslation(btnPurge.Text, false);
                lblPurgeAll.Text = clsHelper.getTranslation(lblPurgeAll.Text, false);
                BuildYearCombo();
                BuildMonthCombo();
                // BuildYearCombo must run before this check. With no years Purge stays disabled,
                // because PurgeArchive reads cboYear.SelectedItem; otherwise the first year is
                // preselected.
                if (cboYear.Items.Count == 0)
                    btnPurge.Enabled = false;
                else
                    cboYear.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void BuildMonthCombo()
        {
            try
            {
                // Each entry starts with a two-digit number that PurgeArchive cuts out with
                // Substring(0,2), so the prefix must stay fixed whatever the translation returns;
                // for example, "03 - March" sends 03.
                cboMonth.Items.Add("01 - " + clsHelper.getTranslation("January", false));
                cboMonth.Items.Add("02 - " + clsHelper.getTranslation("February", false));
                cboMonth.Items.Add("03 - " + clsHelper.getTranslation("March", false));
                cboMonth.Items.Add("04 - " + clsHelper.getTranslation("April", false));
                cboMonth.Items.Add("05 - " + clsHelper.getTranslation("May", false));
                cboMonth.Items.Add("06 - " + clsHelper.getTranslation("June", false));
                cboMonth.Items.Add("07 - " + clsHelper.getTranslation("July", false));
                cboMonth.Items.Add("08 - " + clsHelper.getTranslation("August", false));
                cboMonth.Items.Add("09 - " + clsHelper.getTranslation("September", false));
                cboMonth.Items.Add("10 - " + clsHelper.getTranslation("October", false));
                cboMonth.Items.Add("11 - " + clsHelper.getTranslation("November", false));
                cboMonth.Items.Add("12 - " + clsHelper.getTranslation("December", false));
                // January is preselected so a month is always chosen when Purge runs.
                cboMonth.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void BuildYearCombo()
        {
            try
            {
                // Only the first child of the archive node is read, and its children's Name values
                // become year entries in tree order. An archive node with no children leaves the
                // list empty.
                if (trvArchiveNode.Nodes.Count > 0)
                {
                    TreeNode companyNode = trvArchiveNode.Nodes[0];
                    foreach (TreeNode trv in companyNode.Nodes)
                    {
                        cboYear.Items.Add(trv.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void PurgeArchive()
        {
            try
            {
                string strXMLIn;
                // Button2 makes No the default answer, so pressing Enter does not purge. Answering
                // No leaves the form open and unchanged.
                DialogResult choice = MessageBox.Show(clsHelper.getError("420015"), clsHelper.getTranslation("Confirm Purge", false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (choice == DialogResult.Yes)
                {
                    // The form is repainted before the blocking call so the wait cursor and status
                    // text show while the request runs on the UI thread.
                    Refresh();
                    Cursor = Cursors.WaitCursor;
                    lblStatus.Text = clsHelper.getTranslation("Purging archive...", false);
                    lblStatus.Refresh();
                    btnPurge.Enabled = false;
                    //Update Business Object Function 

                    StringBuilder messageBuilder = new StringBuilder();

                    messageBuilder.Append("<Report>");
                    messageBuilder.Append("<FunctionInformation>");
                    // The request asks for a Delete on COMSAR, and the parameters below carry
                    // function PG with the chosen year and month.
                    messageBuilder.Append("<FunctionMethod>" + "Delete" + "</FunctionMethod>");
                    messageBuilder.Append("<FunctionObject>" + "COMSAR" + "</FunctionObject>");
                    messageBuilder.Append("</FunctionInformation>");
                    //set up credentials 
                    messageBuilder.Append("<FunctionCredentials>");
                    // Operator code and company ID are wrapped in CDATA so characters such as < or
                    // & cannot break the XML; the language code is inserted as it is.
                    messageBuilder.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                    messageBuilder.Append("<Password/>");
                    messageBuilder.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                    messageBuilder.Append("<CompanyPassword/>");
                    messageBuilder.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                    messageBuilder.Append("<LogLevel/>");
                    messageBuilder.Append("<ServiceAccount/>");
                    messageBuilder.Append("<ExtendedData>");
                    messageBuilder.Append("<Logon><reporting>Y</reporting></Logon>");
                    messageBuilder.Append("</ExtendedData>");
                    messageBuilder.Append("</FunctionCredentials>");
                    //set up the request 
                    messageBuilder.Append("<FunctionRequest><Printer/><Schema/>");
                    messageBuilder.Append("<RouteTo><Person>" + "ADMIN" + "</Person></RouteTo>");
                    messageBuilder.Append("<ReportName>" + "Customer Query" + "</ReportName>");
                    messageBuilder.Append("<ReportExtractType/>");
                    messageBuilder.Append("</FunctionRequest>");
                    //set up input parameters 
                    messageBuilder.Append("<FunctionData>");
                    messageBuilder.Append("<FunctionParameterXmlIn><SetupComsar>");
                    messageBuilder.Append("<Parameters><function>PG</function>");
                    // Year is the selected node name as it stands; Month is the two-character
                    // prefix of the month entry, such as 07.
                    messageBuilder.Append("<Year>" + cboYear.SelectedItem.ToString() + "</Year>");
                    messageBuilder.Append("<Month>" + cboMonth.SelectedItem.ToString().Substring(0,2) + "</Month>");
                    messageBuilder.Append("</Parameters>");
                    messageBuilder.Append("</SetupComsar></FunctionParameterXmlIn>");
                    messageBuilder.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData>");
                    messageBuilder.Append("</Report>");

                    strXMLIn = messageBuilder.ToString();
                    // The form closes only after callBOQuery returns; if the call throws,
                    // btnPurge_Click reports it and the form stays open.
                    clsHelper.callBOQuery(strXMLIn);

                    Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs whether the user confirmed, declined or the call failed, so the wait
                // cursor is always reset.
                Cursor = Cursors.Default;
            }
        }
    }
}
