/*
 * On load, the dialog translates its captions and fills the box with the owner's current help
 * path. The path can be typed or picked from a file dialog, and the OK button is enabled or
 * disabled as the text changes. OK writes the trimmed text back to the owner and closes the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Help
{
    /// <summary>
    /// Chooses the help file or page to show. OK stores it in the owner's HelpFilePath, which
    /// frmHelp navigates to once this dialog closes; Cancel leaves the path as it was.
    /// </summary>
    public partial class frmOpen : Form
    {
        /// <summary>
        /// The owning help form, whose HelpFilePath is read on load and written on OK.
        /// </summary>
        private frmHelp HelpForm;

        public frmOpen(frmHelp MyHelpForm)
        {
            InitializeComponent();
            HelpForm = MyHelpForm;
        }

        private void frmOpen_Load(object sender, EventArgs e)
        {
            try
            {
                Text = clsHelper.getTranslation("Open", false);
                lblOpen.Text = clsHelper.getTranslation("Open:", false);
                btnBrowse.Text = clsHelper.getTranslation("Browse...", false);
                btnOk.Text = clsHelper.getTranslation("OK", false);
                btnCancel.Text = clsHelper.getTranslation("Cancel", false);

                // Assigning a different text raises TextChanged, so OK's enabled state follows the
                // loaded path.
                txtOpen.Text = HelpForm.HelpFilePath;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void txtOpen_TextChanged(object sender, EventArgs e)
        {
            // Text made only of spaces counts as empty and disables OK.
            btnOk.Enabled = txtOpen.Text.Trim() != string.Empty;
        }

        /// <summary>
        /// The file dialog starts in the HTMLHELP folder under the start-up directory.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofdHelp = new OpenFileDialog();
                ofdHelp.Title = clsHelper.getTranslation("Open", false);
                ofdHelp.Filter = clsHelper.getTranslation("Help files", false) + " (*.htm;*.html)|*.htm;*.html|" + clsHelper.getTranslation("All files", false) + " (*.*)|*.*";
                ofdHelp.InitialDirectory = Application.StartupPath + @"\HTMLHELP";
                if (ofdHelp.ShowDialog(this) == DialogResult.OK)
                {
                    txtOpen.Text = ofdHelp.FileName;
                }
                // The dialog is disposed here whether or not a file was chosen.
                ofdHelp.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The trim keeps surrounding spaces out of the stored path; the value goes back
                // before Close so the owner sees it once the dialog is gone.
                HelpForm.HelpFilePath = txtOpen.Text.Trim();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on open", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
