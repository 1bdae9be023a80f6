using System;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.TaskPanes
{
    /// <summary>
    /// Tool window that filters the rows of the owning BELMEVELReportControl's grid, which is
    /// passed in through Tag before Show. Every change of the text is applied at once.
    /// </summary>
    public partial class frmFilterRows : Form
    {
        public frmFilterRows()
        {
            InitializeComponent();
        }

        private SRS_Reporting_Services_Server.BELMEVELReportControl.BELMEVELReportControl OwnerGrid
        {
            get { return (SRS_Reporting_Services_Server.BELMEVELReportControl.BELMEVELReportControl)Tag; }
        }

        private void frmFilterRows_Load(object sender, EventArgs e)
        {
            try
            {
                Text = clsHelper.getTranslation("Filter Rows", false);
                lblFilter.Text = clsHelper.getTranslation("Filter text:", false);
                btnClear.Text = clsHelper.getTranslation("Clear", false);
                btnClose.Text = clsHelper.getTranslation("Close", false);

                // Starts from the filter the grid already has.
                txtFilter.Text = OwnerGrid.wndReportControl.FilterText;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyFilter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Filter", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                txtFilter.Text = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Filter", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The grid keeps only the rows holding the text and is populated again to show them.
        /// </summary>
        private void ApplyFilter()
        {
            try
            {
                OwnerGrid.wndReportControl.FilterText = txtFilter.Text;
                OwnerGrid.wndReportControl.Populate();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
