/*
 * Runs as a modal dialog: OK copies the typed text into the shared helper field and, when a grid
 * was passed in, searches that grid's records before closing. Cancel and the window's close button
 * leave the field untouched.
 */
using System;
using System.Windows.Forms;
using AxXtremeReportControl;
using XtremeReportControl;

namespace SRS_Reporting_Services_Server.Browses
{
    /// <summary>
    /// Asks for the text to start at and leaves it in clsHelper.sTempVariable for the caller, which
    /// clears it afterwards. Given a grid, it also selects the first row holding that text.
    /// </summary>
    public partial class frmStartAt : Form
    {
        /// <summary>
        /// Null when the parameterless constructor is used; OK then only stores the text and makes
        /// no search.
        /// </summary>
        AxReportControl Grid;

        public frmStartAt()
        {
            InitializeComponent();
        }

        public frmStartAt(AxReportControl wndReportControl)
        {
            InitializeComponent();
            Grid = wndReportControl;
        }

        private void frmStartAt_Load(object sender, EventArgs e)
        {
            try
            {
                Text = clsHelper.getTranslation("Start At", false);
                lblStartAt.Text = clsHelper.getTranslation("Start at:", false);
                btnOk.Text = clsHelper.getTranslation("OK", false);
                btnCancel.Text = clsHelper.getTranslation("Cancel", false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // This must be set before StartAt runs, because StartAt reads the search text from
                // this shared field, not from the text box.
                clsHelper.sTempVariable = txtStartAt.Text;
                if (Grid != null)
                {
                    StartAt();
                }
                // Reached only if nothing above threw; on an error the message is shown and the
                // dialog stays open.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Start At", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The same exact-phrase search as frmNoLimitBrowse.StartAt. With no match the selection is
        /// kept.
        /// </summary>
        private void StartAt()
        {
            try
            {
                // The search covers records 0 through Records.Count with the entered text wrapped
                // in '^' marks. It returns null when nothing matches.
                ReportRecordItem RcItem = Grid.Records.FindRecordItem(0, Grid.Records.Count, 0, 0, 0, 0, "^" + clsHelper.sTempVariable + "^", XTPReportTextSearchParms.xtpReportTextSearchExactPhrase);
                if (RcItem != null)
                {
                    Grid.Rows[RcItem.Record.Index].Selected = true;
                    // Scrolls the grid so the chosen row shows once the dialog closes.
                    Grid.Rows[RcItem.Record.Index].EnsureVisible();
                }
                RcItem = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
