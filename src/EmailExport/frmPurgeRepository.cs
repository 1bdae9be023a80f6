/*
 * Lets the user pick the export format and folder for a report run. On load, the labels and the
 * format list are filled first, and then the run form's ExportType and ExportPath are copied into
 * the controls. OK writes the selected index and the trimmed path back to that form and closes.
 * Close only closes. The folder dialog can be opened with the browse button or with F9 in the path
 * box. Event handlers show any exception in a message box, and the subroutines below them pass
 * exceptions up to those handlers.
 */
using System;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.EmailExport
{
    /// <summary>
    /// Export options of a report run, the sibling of frmEmail: the format and the folder the
    /// exported report goes to. OK copies them to the run form's ExportType and ExportPath.
    /// </summary>
    public partial class frmPurgeRepository : Form
    {
        #region Private Variables
        /// <summary>
        /// The run form shared with the caller: it is read in setupForm and written in SaveForm. No
        /// null check guards it, so it must be supplied.
        /// </summary>
        private frmRunReport RunReportForm;
        #endregion

        #region Constructor for form
        public frmPurgeRepository(frmRunReport MyRunReport)
        {
            InitializeComponent();
            RunReportForm = MyRunReport;
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Load fires only once the form is shown, after the constructor has stored RunReportForm,
        /// so both subroutines can rely on it.
        /// </summary>
        private void frmPurgeRepository_Load(object sender, EventArgs e)
        {
            try
            {
                // The format items must exist before setupForm selects the caller's index.
                translateFormItems();
                setupForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Load Export Options"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Close Export Options"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// OK is also the form's AcceptButton, so Enter reaches this handler too.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Close Export Options"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowser();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void txtExportPath_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // F9 gives keyboard access to the folder dialog, since btnBrowse has TabStop off
                // and cannot be reached with Tab.
                if (e.KeyCode == Keys.F9)
                {
                    FolderBrowser();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Form subroutines
        private void translateFormItems()
        {
            try
            {
                Text = clsHelper.getTranslation("Export Options");
                grpExport.Text = Text;
                lblExportAs.Text = clsHelper.getTranslation("Export as:");
                lblExportPath.Text = clsHelper.getTranslation("Export to:");
                btnClose.Text = clsHelper.getTranslation("Close");
                btnSave.Text = clsHelper.getTranslation("OK");

                // The same formats, in the same order, as frmEmail's attachment list: the index is
                // what ExportType holds (0 RPT, 1 PDF, 2 HTML, 3 XLS, 4 RTF, 5 TXT).
                cboExportAs.Items.Add("Crystal Report (RPT)");
                cboExportAs.Items.Add("Adobe Acrobat (PDF)");
                cboExportAs.Items.Add("HTML 4.0");
                cboExportAs.Items.Add("Microsoft Excel (XLS)");
                cboExportAs.Items.Add("Microsoft Word (RTF)");
                cboExportAs.Items.Add("Text (TXT)");
                // Gives the list a valid selection even if setupForm fails before it sets the
                // caller's index.
                cboExportAs.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void setupForm()
        {
            try
            {
                // An ExportType outside 0–5 throws here, so Load shows the error and the path box
                // stays empty.
                cboExportAs.SelectedIndex = RunReportForm.ExportType;
                txtExportPath.Text = RunReportForm.ExportPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This subroutine saves the form back to the calling form.
        /// </summary>
        private void SaveForm()
        {
            try
            {
                // SelectedIndex cannot be -1 here: the list is a DropDownList that always has an
                // item selected from load onward.
                RunReportForm.ExportType = cboExportAs.SelectedIndex;
                RunReportForm.ExportPath = txtExportPath.Text.Trim();
                // The values have already been written directly to the caller, so the caller does
                // not need this dialog's result to get them.
                this.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void FolderBrowser()
        {
            FolderBrowserDialog fbrExport = new FolderBrowserDialog();
            try
            {
                // Seeding the dialog with the typed path opens it at that folder; if the text is
                // empty, the dialog uses its own default.
                fbrExport.SelectedPath = txtExportPath.Text;
                if (fbrExport.ShowDialog(this) == DialogResult.OK)
                {
                    // The box changes only on OK; cancelling the dialog leaves the typed text as
                    // it was.
                    txtExportPath.Text = fbrExport.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success, on cancel and on error alike, so the dialog's handle is always
                // released.
                fbrExport.Dispose();
            }
        }
        #endregion
    }
}
