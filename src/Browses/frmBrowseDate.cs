/*
 * Shows a one-month calendar for a report prompt and writes the chosen day back into the prompt's
 * text box. On Load the form finds that box beside the browse button, and if its text parses in
 * clsHelper.shortDateFormat the calendar opens on that date. Clicking a day or pressing OK formats
 * the selection with the same format and invariant culture, so a value this form writes parses
 * again next time. Either action then closes the form.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Browses
{
    /// <summary>
    /// Date picker for a report prompt. The chosen date is written into the target text box in
    /// clsHelper.shortDateFormat; a date already in the box is where the calendar starts.
    /// </summary>
    public partial class frmBrowseDate : Form
    {
        frmRunReport RunReportForm;
        Button BrowseButton;
        Control BrowseButtonParent;
        string BrowseType;
        /// <summary>
        /// Set only by the five-argument constructor; for "G" FindTarget builds the name from the
        /// button instead.
        /// </summary>
        string TextBoxName;
        /// <summary>
        /// Resolved once on Load and reused by SetDate; stays null when no matching box is found,
        /// and a choice then only closes the form.
        /// </summary>
        TextBox Target;

        /// <summary>
        /// "G": the prompt's text box in the group is named after the button, so
        /// "brwSInvDate[{date}]" writes "txtSInvDate1".
        /// </summary>
        public frmBrowseDate(frmRunReport RunReportForm, object BrowseButton, Control BrowseButtonParent, string BrowseType)
        {
            InitializeComponent();
            this.RunReportForm = RunReportForm;
            this.BrowseButton = (Button)BrowseButton;
            this.BrowseButtonParent = BrowseButtonParent;
            this.BrowseType = BrowseType;
        }

        /// <summary>
        /// "T": the caller names the text box ("txtSInvDate"); the designer's boxes carry a "1"
        /// after that name.
        /// </summary>
        public frmBrowseDate(frmRunReport RunReportForm, object BrowseButton, Control BrowseButtonParent, string BrowseType, string TextBoxName)
            : this(RunReportForm, BrowseButton, BrowseButtonParent, BrowseType)
        {
            this.TextBoxName = TextBoxName;
        }

        private void frmBrowseDate_Load(object sender, EventArgs e)
        {
            try
            {
                Text = clsHelper.getTranslation("Select Date", false);
                btnOk.Text = clsHelper.getTranslation("OK", false);
                btnCancel.Text = clsHelper.getTranslation("Cancel", false);

                // Looked up before the calendar is set, since the box's current text decides the
                // starting date.
                Target = FindTarget();
                DateTime Current;
                // Empty text or text in any other format fails the parse and leaves the calendar
                // on its default date.
                if (Target != null && DateTime.TryParseExact(Target.Text, clsHelper.shortDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out Current))
                {
                    mcDate.SetDate(Current);
                }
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
                SetDate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Select Date", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Fires on a click on a day, so one click commits and closes, the same as OK.
        /// </summary>
        private void mcDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            try
            {
                SetDate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Select Date", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private TextBox FindTarget()
        {
            try
            {
                string Name = TextBoxName;
                if (BrowseType == "G")
                {
                    // "brwSInvDate[{date}]" has "[" at index 11, so Substring(3, 8) gives
                    // "SInvDate" and the name is "txtSInvDate".
                    Name = "txt" + BrowseButton.Name.Substring(3, BrowseButton.Name.IndexOf("[") - 3);
                }
                Control[] Found = BrowseButtonParent.Controls.Find(Name, true);
                if (Found.Length == 0)
                {
                    // Retries with the "1" suffix that the designer's boxes carry.
                    Found = BrowseButtonParent.Controls.Find(Name + "1", true);
                }
                // Only the first match is used; a match that is not a TextBox makes the cast
                // throw.
                return Found.Length > 0 ? (TextBox)Found[0] : null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SetDate()
        {
            try
            {
                if (Target != null)
                {
                    // MaxSelectionCount is 1, so SelectionStart is the single day chosen.
                    Target.Text = mcDate.SelectionStart.ToString(clsHelper.shortDateFormat, CultureInfo.InvariantCulture);
                }
                // Closes even when Target is null.
                Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
