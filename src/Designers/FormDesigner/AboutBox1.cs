/*
 * Everything is filled in when the form loads rather than in the constructor. Each assembly
 * attribute is read through the generic AssemblyAttribute helper, which takes a selector for the
 * wanted property. The window caption and the words "About", "Version" and "&OK" go through
 * clsHelper.getTranslation. Any exception while filling is shown in an error message box, so the
 * dialog still opens.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    /// <summary>
    /// The form designer's about box: product, version, copyright, company and description read
    /// from the program's assembly attributes.
    /// </summary>
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
        }

        private void AboutBox1_Load(object sender, EventArgs e)
        {
            try
            {
                Text = clsHelper.getTranslation("About", false) + " " + AssemblyTitle;
                labelProductName.Text = AssemblyAttribute<AssemblyProductAttribute>(a => a.Product);
                labelVersion.Text = clsHelper.getTranslation("Version", false) + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
                labelCopyright.Text = AssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);
                labelCompanyName.Text = AssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company);
                textBoxDescription.Text = AssemblyAttribute<AssemblyDescriptionAttribute>(a => a.Description);
                okButton.Text = clsHelper.getTranslation("&OK", true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #region Assembly Attribute Accessors

        /// <summary>
        /// The assembly title, or the program's file name when it has none.
        /// </summary>
        private string AssemblyTitle
        {
            get
            {
                string title = AssemblyAttribute<AssemblyTitleAttribute>(a => a.Title);
                // A title that is missing or set to an empty string falls back to the file name in
                // CodeBase without its extension, so a CodeBase ending in app.exe gives "app".
                return title != string.Empty ? title : Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        private static string AssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            // Only the first attribute found is read, and inherited ones are ignored; with none,
            // the selector is never called and the empty string is returned.
            return attributes.Length == 0 ? string.Empty : value((T)attributes[0]);
        }

        #endregion
    }
}
