/*
 * Shows HTML help pages in an embedded WebBrowser, loaded from the HTMLHELP folder under the
 * application's startup directory. On load the form translates its title, menu captions and
 * toolbar tooltips through clsHelper.getTranslation, hooks each toolbar button to the matching
 * menu handler, then navigates to the page named by helpName or to a fixed overview page if that
 * file is absent. Private helpers rethrow their exceptions, and the menu handlers catch them and
 * show the message in an error box with a translated title.
 */
using System;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Help
{
    public partial class frmHelp : Form
    {
        /// <summary>
        /// File name relative to the HTMLHELP folder; set only by the one-argument constructor.
        /// When null, the built path ends at the folder itself, File.Exists returns false, and the
        /// default page is shown.
        /// </summary>
        public string helpName;
        /// <summary>
        /// Full path or URL of the current page; ShowHelp overwrites it on load, and ShowOpen
        /// navigates to whatever it holds once the frmOpen dialog, which is given this form,
        /// returns.
        /// </summary>
        public string HelpFilePath;
        
        public frmHelp()
        {
            InitializeComponent();
        }

        public frmHelp(string HelpName)
        {
            InitializeComponent();
            helpName = HelpName;
        }

        private void frmHelp_Load(object sender, EventArgs e)
        {
            try
            {
                // Translation runs first, so if it throws, ShowHelp is skipped and no page loads;
                // the error box still appears.
                TranslateFormItems();
                ShowHelp();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miOpen_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOpen();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on open", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ShowPrint();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on print", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on close", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miBack_Click(object sender, EventArgs e)
        {
            try
            {
                // WebBrowser.GoBack returns false rather than throwing when there is no history,
                // so an empty history does nothing here.
                this.webBrowser1.GoBack();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on go back", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miFoward_Click(object sender, EventArgs e)
        {
            try
            {
                this.webBrowser1.GoForward();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on go foward", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miHelpHomePage_Click(object sender, EventArgs e)
        {
            try
            {
                this.webBrowser1.GoHome();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on go home", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miStop_Click(object sender, EventArgs e)
        {
            try
            {
                this.webBrowser1.Stop();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on stop", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.webBrowser1.Refresh();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, clsHelper.getTranslation("Error on refresh", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Menu captions are passed true as the second argument, while the window title and
        /// tooltips are passed false. Handlers are attached here rather than in the designer, so
        /// calling this method more than once would attach them again and run each toolbar action
        /// once per attachment.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                this.Text = clsHelper.getTranslation(this.Text, false);
                this.miFile.Text = clsHelper.getTranslation(this.miFile.Text, true);
                this.miView.Text = clsHelper.getTranslation(this.miView.Text, true);
                this.miOpen.Text = clsHelper.getTranslation(this.miOpen.Text, true);
                this.miPrint.Text = clsHelper.getTranslation(this.miPrint.Text, true);
                this.miClose.Text = clsHelper.getTranslation(this.miClose.Text, true);
                this.miBack.Text = clsHelper.getTranslation(this.miBack.Text, true);
                this.miFoward.Text = clsHelper.getTranslation(this.miFoward.Text, true);
                this.miHelpHomePage.Text = clsHelper.getTranslation(this.miHelpHomePage.Text, true);
                this.miStop.Text = clsHelper.getTranslation(this.miStop.Text, true);
                this.miRefresh.Text = clsHelper.getTranslation(this.miRefresh.Text, true);

                this.tiOpen.ToolTipText = clsHelper.getTranslation(this.tiOpen.ToolTipText, false);
                this.tiBack.ToolTipText = clsHelper.getTranslation(this.tiBack.ToolTipText, false);
                this.tiFoward.ToolTipText = clsHelper.getTranslation(this.tiFoward.ToolTipText, false);
                this.tiCancel.ToolTipText = clsHelper.getTranslation(this.tiCancel.ToolTipText, false);
                this.tiRefresh.ToolTipText = clsHelper.getTranslation(this.tiRefresh.ToolTipText, false);
                this.tiHome.ToolTipText = clsHelper.getTranslation(this.tiHome.ToolTipText, false);
                this.tiPrint.ToolTipText = clsHelper.getTranslation(this.tiPrint.ToolTipText, false);

                //tools
                this.tiOpen.Click += new EventHandler(miOpen_Click);
                this.tiPrint.Click += new EventHandler(miPrint_Click);
                this.tiFoward.Click += new EventHandler(miFoward_Click);
                this.tiBack.Click += new EventHandler(miBack_Click);
                this.tiHome.Click += new EventHandler(miHelpHomePage_Click);
                // The toolbar's Cancel button reuses the Stop handler, halting the current
                // navigation.
                this.tiCancel.Click += new EventHandler(miStop_Click);
                this.tiRefresh.Click += new EventHandler(miRefresh_Click);
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        private void ShowHelp()
        {
            try
            {
                HelpFilePath = Application.StartupPath;
                // For example, a startup path of C:\App with helpName "report.htm" gives
                // C:\App\HTMLHELP\report.htm.
                HelpFilePath = HelpFilePath + @"\HTMLHELP\" + helpName;
                
                if (System.IO.File.Exists(HelpFilePath))
                {
                    webBrowser1.Navigate(HelpFilePath);
                }
                else
                {
                    //go to default help page
                    HelpFilePath = Application.StartupPath;
                    // The fallback URL carries a fragment anchor, so its existence is not checked;
                    // the browser opens the page and scrolls to that anchor.
                    HelpFilePath += @"\HTMLHELP\_srsovr.htm#_srsovr_standard_srs_reports";
                    webBrowser1.Navigate(HelpFilePath);
                }
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        private void ShowOpen()
        {
            try
            {
                frmOpen frmOpen = new frmOpen(this);
                // ShowDialog is modal, so navigation waits until the open dialog closes and then
                // uses HelpFilePath as it stands at that point.
                frmOpen.ShowDialog(this);
                webBrowser1.Navigate(HelpFilePath);
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        private void ShowPrint()
        {
            try
            {
                // Prints the page currently loaded in the browser through its own print dialog.
                webBrowser1.Print();
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        private void frmHelp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both the title-bar close button and Close() from the Close menu item count as
            // UserClosing; e.Cancel is left unset, so the window is hidden and the close still
            // proceeds.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
            }
        }

        private void tsHelp_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            
        }
    }
}
