using System;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.TaskPanes
{
    /// <summary>
    /// Small tool window holding the grid's field chooser. BELMEVELReportControl owns it, places it
    /// near the cursor and links its wndFieldChooser to the grid's FieldChooser.
    /// </summary>
    public partial class frmFieldChooser : Form
    {
        public frmFieldChooser()
        {
            InitializeComponent();
        }

        private void frmFieldChooser_Load(object sender, EventArgs e)
        {
            try
            {
                Text = clsHelper.getTranslation("Field Chooser", false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
