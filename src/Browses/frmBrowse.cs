using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using XtremeReportControl;

namespace SRS_Reporting_Services_Server.Browses
{
    /// <summary>
    /// Lists the rows of a browse's table from the ERP host (COMFND) and writes the key, column 0
    /// of the chosen row, into the target. The browse name is the table name, as in frmSearch.
    /// </summary>
    public partial class frmBrowse : Form
    {
        public ReportControlGlobalSettings R_ReportControl = new ReportControlGlobalSettingsClass();

        Control BrowseButtonParent;
        Button BrowseButton;
        string BrowseType;
        frmRunReport RunReportForm;
        string BrowseName;
        string ItemName;
        /// <summary>
        /// A list already held by the caller (the companies or currencies of a G/L report); no
        /// host call is made for it.
        /// </summary>
        XmlNodeList ListNodes;
        /// <summary>
        /// True for the G/L report code browse (GENQFR): the report codes of GenReportMaster.
        /// </summary>
        bool ReportCodeBrowse;
        /// <summary>
        /// Set only by frmList's constructor; the other constructors write beside the button.
        /// </summary>
        TextBox SetTextBox;
        ReportRecord Record;

        #region Constructors

        /// <summary>
        /// browseType is "G" when the button sits in a group box and "T" otherwise. The browse name
        /// is the text in brackets of the button name: "brwSCurrency[TblCurrency]" gives
        /// "TblCurrency".
        /// </summary>
        public frmBrowse(Control BrowseButtonParent, Button BrowseButton, string BrowseType, frmRunReport RunReportForm)
        {
            R_ReportControl.License = clsHelper.ReportControl();
            InitializeComponent();

            this.BrowseButtonParent = BrowseButtonParent;
            this.BrowseButton = BrowseButton;
            this.BrowseType = BrowseType;
            this.RunReportForm = RunReportForm;
            BrowseName = BrowseButton.Name.Substring(BrowseButton.Name.IndexOf("[") + 1);
            BrowseName = BrowseName.Substring(0, BrowseName.IndexOf("]"));
        }

        public frmBrowse(Control BrowseButtonParent, Button BrowseButton, string BrowseType, frmRunReport RunReportForm, XmlNodeList List, string ListName)
            : this(BrowseButtonParent, BrowseButton, BrowseType, RunReportForm)
        {
            ListNodes = List;
            BrowseName = ListName;
        }

        public frmBrowse(Control BrowseButtonParent, Button BrowseButton, string BrowseType, frmRunReport RunReportForm, string sBrowseName, bool bReportCodeBrowse)
            : this(BrowseButtonParent, BrowseButton, BrowseType, RunReportForm)
        {
            BrowseName = sBrowseName;
            ReportCodeBrowse = bReportCodeBrowse;
        }

        public frmBrowse(string sBrowseName, ref TextBox sSetTextBox, string sItemName)
        {
            R_ReportControl.License = clsHelper.ReportControl();
            InitializeComponent();

            BrowseName = sBrowseName;
            SetTextBox = sSetTextBox;
            ItemName = sItemName;
        }

        #endregion

        #region Events

        private void frmBrowse_Load(object sender, EventArgs e)
        {
            try
            {
                TranslateFormItems();
                FillBrowse();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                SelectReportControlItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnStartAt_Click(object sender, EventArgs e)
        {
            try
            {
                // frmStartAt searches the grid it is given and selects the row found.
                frmStartAt frmSa = new frmStartAt(wndReportControl);
                frmSa.ShowDialog(this);
                clsHelper.sTempVariable = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Start At", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void wndReportControl_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            try
            {
                SelectReportControlItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Enter (13) selects and Escape (27) closes.
        /// </summary>
        private void wndReportControl_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            try
            {
                if (e.keyCode == 13)
                {
                    SelectReportControlItem();
                }
                if (e.keyCode == 27)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on item Select", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Methods

        private void TranslateFormItems()
        {
            try
            {
                Text = clsHelper.getTranslation("Browse", false) + " - " + (ItemName != null ? ItemName : BrowseName);
                btnStartAt.Text = clsHelper.getTranslation(btnStartAt.Text, false);
                btnSelect.Text = clsHelper.getTranslation(btnSelect.Text, false);
                btnClose.Text = clsHelper.getTranslation(btnClose.Text, false);
                wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpColumnResource;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The columns are the child elements of the first row, in order; a list of plain text
        /// nodes gives one column named after the list. The first row is selected so Select and
        /// Enter act at once.
        /// </summary>
        private void FillBrowse()
        {
            try
            {
                XmlNodeList Rows = ListNodes;
                if (Rows == null)
                {
                    XmlDocument XmlDoc = new XmlDocument();
                    XmlDoc.LoadXml(GetTableRows());
                    Rows = XmlDoc.SelectNodes("//Row");
                }

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                foreach (XmlNode Row in Rows)
                {
                    XmlNodeList Items = Row.SelectNodes("*");
                    if (wndReportControl.Columns.Count == 0)
                    {
                        if (Items.Count == 0)
                        {
                            AddColumn(0, BrowseName);
                        }
                        for (int i = 0; i < Items.Count; i++)
                        {
                            AddColumn(i, Items[i].Name);
                        }
                    }

                    Record = wndReportControl.Records.Add();
                    if (Items.Count == 0)
                    {
                        Record.AddItem(Row.InnerText.Trim());
                    }
                    foreach (XmlNode Item in Items)
                    {
                        // ReportInfo holds the G/L report's name in its first 50 characters.
                        if (ReportCodeBrowse && Item.Name == "ReportInfo" && Item.InnerText.Length > 50)
                            Record.AddItem(Item.InnerText.Substring(0, 50).Trim());
                        else
                            Record.AddItem(Item.InnerText.Trim());
                    }
                }

                wndReportControl.Populate();

                if (wndReportControl.SelectedRows.Count == 0 && wndReportControl.Rows.Count > 0)
                {
                    wndReportControl.Rows[0].Selected = true;
                }

                lblItems.Text = wndReportControl.Records.Count + " " + clsHelper.getTranslation("Item(s)", false);
                btnSelect.Enabled = wndReportControl.Records.Count > 0;
                btnStartAt.Enabled = btnSelect.Enabled;
                Record = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void AddColumn(int Index, string ColumnName)
        {
            try
            {
                wndReportControl.Columns.Add(Index, clsHelper.getTranslation(ColumnName, false), 150, true);
                wndReportControl.Columns[Index].Tag = ColumnName;
                wndReportControl.Columns[Index].Sortable = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// COMFND query of the browse's table with all its columns. The G/L report code browse asks
        /// GenReportMaster for GlReportCode and ReportInfo of record type 10, as frmNewReport does.
        /// A button tag "browsefiltercolumn=X;browsefiltercolumnvalue=Y" keeps the rows whose
        /// column X equals Y.
        /// </summary>
        private string GetTableRows()
        {
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                clsHelper.BuildQueryXml(ref sbQuery, "Query", "COMFND");
                sbQuery.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQuery.Append("<FunctionXMLIn>");
                if (ReportCodeBrowse)
                {
                    sbQuery.Append("<Query><TableName>GenReportMaster</TableName><ReturnRows>99999</ReturnRows>");
                    sbQuery.Append("<Columns><Column>GlReportCode</Column><Column>ReportInfo</Column></Columns>");
                    sbQuery.Append("<Where><Expression><OpenBracket>(</OpenBracket><Column>RecordType</Column>");
                    sbQuery.Append("<Condition>EQ</Condition><Value>10</Value><CloseBracket>)</CloseBracket></Expression></Where>");
                }
                else
                {
                    sbQuery.Append("<Query><TableName>" + BrowseName + "</TableName><ReturnRows>99999</ReturnRows>");
                    sbQuery.Append("<Where>");
                    if (BrowseButton != null && BrowseButton.Tag != null && BrowseButton.Tag.ToString().StartsWith("browsefiltercolumn="))
                    {
                        string[] Filter = BrowseButton.Tag.ToString().Split(new char[] { ';' });
                        sbQuery.Append("<Expression><OpenBracket>(</OpenBracket><Column>" + Filter[0].Substring(Filter[0].IndexOf("=") + 1) + "</Column>");
                        sbQuery.Append("<Condition>EQ</Condition><Value><![CDATA[" + Filter[1].Substring(Filter[1].IndexOf("=") + 1) + "]]></Value><CloseBracket>)</CloseBracket></Expression>");
                    }
                    sbQuery.Append("</Where>");
                }
                sbQuery.Append("</Query>");
                sbQuery.Append("</FunctionXMLIn></FunctionData></Report>");

                string Reply = clsHelper.callBOQuery(sbQuery.ToString());
                sbQuery = null;
                return Reply;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// frmList's box gets the key directly. Otherwise it goes to the prompt's text box beside
        /// the button: "brwSCurrency[TblCurrency]" writes "txtSCurrency1". A list button with no
        /// such box ("btnAvailableCompanies[NULLG]list") keeps the key in its Tag, where the run
        /// reads its list. The form closes after a choice.
        /// </summary>
        private void SelectReportControlItem()
        {
            try
            {
                if (wndReportControl.SelectedRows.Count == 0)
                    return;

                string Key = wndReportControl.SelectedRows[0].Record[0].Value.ToString();

                if (SetTextBox != null)
                {
                    SetTextBox.Text = Key;
                }
                else
                {
                    string TextBoxName = "txt" + BrowseButton.Name.Substring(3, BrowseButton.Name.IndexOf("[") - 3) + "1";
                    Control[] Found = BrowseButtonParent.Controls.Find(TextBoxName, true);
                    if (Found.Length > 0)
                    {
                        Found[0].Text = Key;
                    }
                    else if (BrowseButton.Name.EndsWith("list"))
                    {
                        BrowseButton.Tag = Key;
                    }
                }
                Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
