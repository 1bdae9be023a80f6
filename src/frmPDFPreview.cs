/*
 * Shows a file inside an embedded web browser, titles the window with the supplied description,
 * and remembers the window's placement in the shared preference document clsHelper.xmlPreference.
 * On Load, LoadForm sets the title, navigates to the path and then calls SetRunFormLocation to
 * apply the stored PreviewForm attributes. On FormClosing, UpdateFormPreference rewrites those
 * same FormState, Location and Size attributes. Exceptions from either path are rethrown up to the
 * event handler, which shows them in a message box instead of letting them escape.
 */
using System;
using System.Windows.Forms;
using System.Xml;
namespace SRS_Reporting_Services_Server
{
    public partial class frmPDFPreview : Form
    {
        private string description;
        private string fullPath;
        /// <summary>
        /// Leaves description and fullPath null, so Load navigates with a null path and sets an
        /// empty caption.
        /// </summary>
        public frmPDFPreview()
        {
            InitializeComponent();
        }
        public frmPDFPreview(string Description, string FullPath)
        {
            InitializeComponent();
            this.description = Description;
            this.fullPath = FullPath;
        }

        /// <summary>
        /// Any failure while loading, such as a malformed stored preference, is reported here and
        /// the form still opens.
        /// </summary>
        private void frmPDFPreview_Load(object sender, EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// A failure while saving preferences is reported, but the form still closes.
        /// </summary>
        private void frmPDFPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                UpdateFormPreference();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        private void LoadForm()
        {
            try
            {
                this.Text = this.description;
                webBrowser1.Navigate(fullPath);
                // Runs after navigation is started, so the browser is already loading while the
                // saved placement is applied.
                SetRunFormLocation();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void UpdateFormPreference()
        {
            try
            {
                XmlNode Node = null;
                // Creates the PreviewForm element on first close, appending it under the
                // preference document's root element.
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/PreviewForm") == null)
                {
                    Node = clsHelper.xmlPreference.CreateElement("PreviewForm");
                    clsHelper.xmlPreference.DocumentElement.AppendChild(Node);
                }
                Node = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/PreviewForm");
                // Clears the old attributes so the node ends up holding only the three written
                // below.
                Node.Attributes.RemoveAll();
                string fs = "0";
                // Normal and Minimized are both saved as "0" and Maximized as "2", matching the
                // numeric FormWindowState values that SetRunFormLocation casts back. A window
                // closed while minimized therefore reopens in normal state.
                switch (this.WindowState)
                {
                    case FormWindowState.Normal:
                        fs = "0";
                        break;
                    case FormWindowState.Maximized:
                        fs = "2";
                        break;
                    case FormWindowState.Minimized:
                        fs = "0";
                        break;
                    default:
                        break;
                }
                XmlAttribute Attribute = clsHelper.xmlPreference.CreateAttribute("FormState");
                Attribute.Value = fs;
                Node.Attributes.Append(Attribute);
                Attribute = null;
                Attribute = clsHelper.xmlPreference.CreateAttribute("Location");
                // When the window is maximized or minimized, RestoreBounds supplies the
                // normal-state position, so the saved position is the one the window returns to.
                Attribute.Value = (this.WindowState == FormWindowState.Normal ? this.Location : this.RestoreBounds.Location).ToString();
                Node.Attributes.Append(Attribute);
                Attribute = null;
                Attribute = clsHelper.xmlPreference.CreateAttribute("Size");
                Attribute.Value = (this.WindowState == FormWindowState.Normal ? this.Size : this.RestoreBounds.Size).ToString();
                Node.Attributes.Append(Attribute);
                Attribute = null;
                Node = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SetRunFormLocation()
        {
            try
            {
                XmlNode Node = null;
                // With no saved PreviewForm node, the designer's defaults and centering on the
                // parent are kept.
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/PreviewForm") != null)
                {
                    Node = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/PreviewForm");
                }
                else
                {
                    return;
                }

                if (Node != null)
                {
                    // A missing or non-numeric FormState attribute throws here, and the error
                    // reaches the Load message box.
                    this.WindowState = (FormWindowState)int.Parse(Node.Attributes.GetNamedItem("FormState").Value);
                    // Stored position and size are applied only for a non-maximized state, because
                    // a maximized window fills the screen anyway.
                    if (this.WindowState != FormWindowState.Maximized)
                    {
                        this.Location = clsHelper.getLocation(Node.Attributes.GetNamedItem("Location").Value);
                        this.Size = clsHelper.getSize(Node.Attributes.GetNamedItem("Size").Value);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
