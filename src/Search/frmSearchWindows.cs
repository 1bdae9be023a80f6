/*
 * Shows each entry of clsHelper._ListOfBrowses as a row in a report control, with a checkbox
 * column for browsing and, only when clsHelper.AllowedToCreateSystemWideSearch is set, one for
 * system-wide use. Loading adds the columns first and then the records, so each record's item
 * positions line up with the column indexes. On closing, SavePreference reads the checkboxes back
 * by position, rewrites the matching list entries, and stores the choices as Y/N elements in the
 * operator preference XML and, when allowed, in the system-wide search document, which is then
 * saved to the server.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AxXtremeReportControl;
using XtremeReportControl;
using System.Xml;

namespace SRS_Reporting_Services_Server.Search
{
    public partial class frmSearchWindows : Form
    {
        /// <summary>
        /// The license is assigned in the constructor before InitializeComponent creates the report
        /// control.
        /// </summary>
        private ReportControlGlobalSettings R_ReportControl = new ReportControlGlobalSettingsClass();

        public frmSearchWindows()
        {
            R_ReportControl.License = clsHelper.ReportControl();
            InitializeComponent();
        }

        private void TranslateText()
        {
            try
            {
                Text = clsHelper.getTranslation(Text, false);
                wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpReportColumnOffice2007;
                // Column indexes 0, 1 and 2 match the item positions that PopulateReportControl
                // adds and SavePreference reads back as item[1] and item[2].
                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Search window", false), 250, true);
                wndReportControl.Columns.Add(1, clsHelper.getTranslation("Use for browsing", false), 250, true);
                if (clsHelper.AllowedToCreateSystemWideSearch)
                    wndReportControl.Columns.Add(2, clsHelper.getTranslation("Apply system-wide", false), 250, true);
            }
            catch (Exception f)
            {
                throw f;
            }
        }

        private void PopulateReportControl()
        {
            try
            {
                ReportRecord record = null;
                ReportRecordItem item = null;

                // One record per browse, in list order; SavePreference relies on record n matching
                // list entry n.
                foreach (clsListOfBrowses v in clsHelper._ListOfBrowses)
                {
                    record = wndReportControl.Records.Add();
                    record.AddItem(clsHelper.getTranslation(v.Description, false));
                    item = record.AddItem("");
                    // The browse name is kept in the item Tag because SavePreference uses it as
                    // the XML element name.
                    item.Tag = v.BrowseName;
                    item.HasCheckbox = true;
                    // Only the exact string "Y" gives a ticked box; null, "N" or anything else
                    // leaves it unticked.
                    item.Checked = IsChecked(v.HasBrowse);
                    if (clsHelper.AllowedToCreateSystemWideSearch)
                    {
                        item = record.AddItem("");
                        item.Tag = v.BrowseName;
                        item.HasCheckbox = true;
                        item.Checked = IsChecked(v.HasSystemWide);
                    }
                }

                wndReportControl.Populate();
            }
            catch (Exception f)
            {
                throw f;
            }
        }

        private void SavePreference()
        {
            try
            {
                clsListOfBrowses Browses = null;
                int RecordItem = 0;                

                XmlNode node = null;
                string YesNo = null;
                string YesNo1 = null;

                // Reuses the existing SearchWindows node if there is one; otherwise a new element
                // is created and only attached to the tree further down.
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/SearchWindows") != null)
                {
                    node = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm/SearchWindows");                    
                }
                else
                {
                    node = clsHelper.xmlPreference.CreateElement("SearchWindows");                    
                }

                foreach (ReportRecord item in wndReportControl.Records)
                {
                    // YesNo starts null, and string concatenation treats null as empty, so a first
                    // row tagged Orders and ticked yields "<Orders>Y</Orders>".
                    YesNo += "<" + ((ReportRecordItem)item[1]).Tag + ">" + GetYesNo(((ReportRecordItem)item[1]).Checked) + "</" + ((ReportRecordItem)item[1]).Tag + ">";
                    Browses = new clsListOfBrowses();
                    // A new entry is built from the old one at the same index, with HasBrowse (and
                    // HasSystemWide when allowed) taken from the checkboxes.
                    Browses.BrowseName = clsHelper._ListOfBrowses[RecordItem].BrowseName;
                    Browses.Description = clsHelper._ListOfBrowses[RecordItem].Description;
                    Browses.FileName = clsHelper._ListOfBrowses[RecordItem].FileName;
                    Browses.HasBrowse = GetYesNo(((ReportRecordItem)item[1]).Checked);

                    if (clsHelper.AllowedToCreateSystemWideSearch)
                    {
                        // The element name still comes from column 1's Tag, while the Y/N value
                        // comes from the system-wide checkbox in column 2.
                        YesNo1 += "<" + ((ReportRecordItem)item[1]).Tag + ">" + GetYesNo(((ReportRecordItem)item[2]).Checked) + "</" + ((ReportRecordItem)item[1]).Tag + ">";                        
                        Browses.HasSystemWide = GetYesNo(((ReportRecordItem)item[2]).Checked);
                    }

                    Browses.ID = clsHelper._ListOfBrowses[RecordItem].ID;
                    Browses.Type = clsHelper._ListOfBrowses[RecordItem].Type;
                    clsHelper._ListOfBrowses[RecordItem] = Browses;
                    Browses = null;
                    RecordItem = RecordItem + 1;
                }

                // Setting InnerXml replaces all existing children, and it throws if a Tag is not a
                // valid XML element name.
                node.InnerXml = YesNo;

                {
                    // Makes sure a SearchForm element exists under the root before the node is
                    // appended to it.
                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/SearchForm") == null)
                    {
                        XmlElement n = clsHelper.xmlPreference.CreateElement("SearchForm");
                        clsHelper.xmlPreference.DocumentElement.AppendChild(n);
                        n = null;
                    }

                    // XmlNode.AppendChild moves a node that is already in the document, so an
                    // existing SearchWindows node is not duplicated.
                    clsHelper.xmlPreference.DocumentElement.SelectSingleNode("SearchForm").AppendChild(node);

                    if (clsHelper.AllowedToCreateSystemWideSearch)
                    {
                        // The system-wide choices go into a separate document, which is sent to
                        // the server straight away.
                        clsHelper.xmlSystemWideSearch.DocumentElement.SelectSingleNode("SearchWindows").InnerXml = YesNo1;
                        clsHelper.saveSystemWideSearchToServer();
                    }

                    node = null;
                    YesNo = null;
                    YesNo1 = null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private string GetYesNo(Boolean p)
        {
            if (p == true)
                return "Y";
            else
                return "N";
        }

        private Boolean IsChecked(string strYesNo)
        {
            if (strYesNo == "Y")
                return true;
            else
                return false;
        }

        private void frmSearchWindows_Load(object sender, EventArgs e)
        {
            try
            {
                TranslateText();
                PopulateReportControl();
            }
            catch (Exception f)
            {
                throw f;
            }
            finally
            {
                // Runs even when loading throws, so the column style is set in either case.
                wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpReportColumnOffice2007;
            }
        }

        private void frmSearchWindows_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // When there are no rows, nothing is saved and the stored preferences are left as
                // they are.
                if (wndReportControl.Records.Count > 0)
                    SavePreference();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void wndReportControl_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // Key code 27 is Escape, so pressing it closes the form, and closing still triggers
            // the save in FormClosing.
            if (e.keyCode == 27)
            {
                this.Close();
            }

        }
    }
}
