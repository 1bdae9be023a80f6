/*
 * Shows a modal browse list in a report control, filled from XML returned by
 * clsHelper.callBOQuery, and writes the chosen row's first column back into the TextBox or
 * PropertyGridItem the caller passed in. The upper-cased browse type picks which Show method in
 * FillBrowse builds the columns and rows. The SI, SO and BC types read a configuration document
 * fetched by GetBOFile, and SI and SO filter it by the value held in clsHelper.sTempVariable. Load
 * must translate the form and build the status bar before filling, because FillBrowse writes the
 * item count into status pane 0. Choosing a row by Select, Add, Enter or double-click goes through
 * SelectReportControlItem, and the Show all button swaps between the restricted and full list
 * types and refills.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using AxXtremeReportControl;
using AxXtremeCommandBars;
using XtremeReportControl;
using XtremeCommandBars;
using Microsoft.Win32;
using XtremePropertyGrid;
using SRS_Reporting_Services_Server.CodeJock;


namespace SRS_Reporting_Services_Server.Browses
{
    public partial class frmNoLimitBrowse : Form
    {
        /// <summary>
        /// Global licence holders for the command bar and report control libraries; every
        /// constructor sets their License before InitializeComponent creates the hosted controls.
        /// </summary>
        public CommandBarsGlobalSettings C_CommandBar = new CommandBarsGlobalSettingsClass();
        public ReportControlGlobalSettings R_ReportControl = new ReportControlGlobalSettingsClass();

        /// <summary>
        /// Upper-cased browse code such as BO, IL, OL, TL, DL, SI, SO or BC. FillBrowse dispatches
        /// on it, and ShowallcheckedState rewrites it when Show all toggles. It stays null after
        /// the parameterless constructor, which makes FillBrowse close the form.
        /// </summary>
        string TypeOfBrowse;
        /// <summary>
        /// Caller's text box that receives the chosen value; only the TextBox constructor sets it.
        /// </summary>
        TextBox SetTextBox;
        /// <summary>
        /// Holds "fired" from a Start At click until the next key-down in the report control, so
        /// that one Enter key-down is not taken as a selection.
        /// </summary>
        string _Startfired;

        /// <summary>
        /// Status bar and its pane 0, created in BuildStatuBar and cleared in FormClose; FillBrowse
        /// writes the record count into the pane.
        /// </summary>
        XtremeCommandBars.StatusBar StatusBar;
        StatusBarPane Pane;
        /// <summary>
        /// Scratch reference to the record being added by the Show methods; several of them reset
        /// it to null when done.
        /// </summary>
        ReportRecord Record;
        /// <summary>
        /// Caller's property grid item that receives the chosen value; only the PropertyGridItem
        /// constructor sets it.
        /// </summary>
        PropertyGridItem SetPGItem;

        /// <summary>
        /// Configuration reply parsed by GetBOFile. The SI, SO and BC fills read it and then set it
        /// to null, so GetBOFile must run again before each of those fills.
        /// </summary>
        XmlDocument BOConfigDoc = new XmlDocument();

        /// <summary>
        /// Last item found by SelectLVItem when preselecting the caller's current value.
        /// </summary>
        ReportRecordItem RC;

        /// <summary>
        /// Leaves both targets and the browse type null, so FillBrowse falls to its default case
        /// and closes the form on load.
        /// </summary>
        public frmNoLimitBrowse()
        {
            R_ReportControl.License = clsHelper.ReportControl();
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameter is only read. The stored reference points to the caller's text box, so
        /// setting Text later updates that control. The code is upper-cased, so "bo" and "BO"
        /// behave alike, and a null code throws here.
        /// </summary>
        public frmNoLimitBrowse(string sTypeOfBrowse, ref TextBox sSetTextBox)
        {
            R_ReportControl.License = clsHelper.ReportControl();
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            InitializeComponent();

            TypeOfBrowse = sTypeOfBrowse.ToUpper();
            SetTextBox = sSetTextBox;
        }

        /// <summary>
        /// Same as the TextBox constructor, but the chosen value goes into the property grid item's
        /// Value.
        /// </summary>
        public frmNoLimitBrowse(string sTypeOfBrowse, ref PropertyGridItem sSetPgItem)
        {
            R_ReportControl.License = clsHelper.ReportControl();
            C_CommandBar.License = clsHelper.CommandBarsLicence();
            InitializeComponent();

            TypeOfBrowse = sTypeOfBrowse.ToUpper();
            SetPGItem = sSetPgItem;
        }

        /// <summary>
        /// Order matters: TranslateFormItems builds the status bar that FillBrowse writes to, and
        /// EnableStartAtbtn reads the record count that FillBrowse produces. Any exception from
        /// these steps, including an unparsable XML reply, is shown in a message box and the form
        /// stays open.
        /// </summary>
        private void frmNoLimitBrowse_Load(object sender, EventArgs e)
        {
            try
            {
                TranslateFormItems();
                ShowAllBtnVisible();
                FillBrowse();

                EnableStartAtbtn();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs in finally so the command bar theme is applied even when filling fails.
                SetUIThemes();
            }
        }
        private void SetUIThemes()
        {
            CommandBars.VisualTheme = SRSCodeJockThemescs.GetCommandBarsTheme;
        }

        /// <summary>
        /// Errors from clearing the fields are shown in a message box rather than propagated.
        /// </summary>
        private void frmNoLimitBrowse_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                FormClose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The Select menu item (Ctrl+S), the toolbar Select button and Add share
        /// SelectReportControlItem with Enter and double-click.
        /// </summary>
        private void miSelect_Click(object sender, EventArgs e)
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

        private void tiSelect_Click(object sender, EventArgs e)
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
        /// Add is the form's AcceptButton. The designer also gives it DialogResult Cancel, so a
        /// click on the modal form ends the dialog whether or not a row was selected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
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
        /// Checked is flipped here before ShowallcheckedState reads it, so the refill follows the
        /// new state.
        /// </summary>
        private void tiShowAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (tiShowAll.Checked)
                {
                    tiShowAll.Checked = false;
                }
                else
                {
                    tiShowAll.Checked = true;
                }

                ShowallcheckedState();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Show all", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The flag is set before the dialog opens, so the next Enter key-down reaching the report
        /// control is skipped rather than treated as a selection. StartAt uses whatever
        /// clsHelper.sTempVariable holds after the dialog closes as its search text. The shared
        /// value is then cleared, so later readers of it see null.
        /// </summary>
        private void tiStartAt_Click(object sender, EventArgs e)
        {
            try
            {
                _Startfired = "fired";

                frmStartAt frmSa = new frmStartAt(wndReportControl);
                frmSa.ShowDialog(this);

                StartAt();

                clsHelper.sTempVariable = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Start At", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Closing raises FormClosed, which runs FormClose.
        /// </summary>
        private void miExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Uses only the first selected row. Its item 0 goes into whichever targets are set, and
        /// for BO browses item 1 is also stored in the shared clsHelper.sTempVariable. With no
        /// selected row nothing is written and the form stays open. Exceptions are rethrown to the
        /// calling handler.
        /// </summary>
        private void SelectReportControlItem()
        {
            try
            {
                if (wndReportControl.SelectedRows != null && wndReportControl.SelectedRows.Count > 0)
                {
                    if (SetTextBox != null)
                    {
                        SetTextBox.Text = ((ReportRecordItem)((ReportRecord)wndReportControl.SelectedRows[0].Record)[0]).Value.ToString();
                        if (TypeOfBrowse == "BO")
                        {
                            // In BO browses item 1 is the Description column filled by
                            // ShowBOBrowse.
                            clsHelper.sTempVariable = ((ReportRecordItem)((ReportRecord)wndReportControl.SelectedRows[0].Record)[1]).Value.ToString();
                        }
                    }

                    if (SetPGItem != null)
                    {
                        SetPGItem.Value =
                            ((ReportRecordItem)((ReportRecord)wndReportControl.SelectedRows[0].Record)[0]).Value.ToString();

                        if (TypeOfBrowse == "BO")
                        {
                            clsHelper.sTempVariable = ((ReportRecordItem)((ReportRecord)wndReportControl.SelectedRows[0].Record)[1]).Value.ToString();
                        }
                    }

                    // Reached only after a value was written, so an empty selection does not
                    // dismiss the browse through this path.
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reduces a report file name to its display name. For example, "sales_system_comp1.rpt"
        /// loses "_system" to become "sales_comp1.rpt", is cut at "_comp" to "sales", and has no
        /// ".rpt" left to drop. Null input throws, and the exception is rethrown.
        /// </summary>
        static string StripTemplateName(string MyTemplateName)
        {
            try
            {
                // Names beginning with tem_ keep their suffixes and only lose a trailing .rpt, so
                // "tem_x_comp.rpt" becomes "tem_x_comp".
                if (!MyTemplateName.StartsWith("tem_"))
                {
                    if (MyTemplateName.Contains("_system"))
                    {
                        // Every occurrence of _system is removed before the cuts below, unlike the
                        // cuts, which keep only the text before the first match.
                        MyTemplateName = MyTemplateName.Replace("_system", "");
                    }
                    if (MyTemplateName.Contains("_comp"))
                    {
                        // The cuts run in the order _comp, _group, _oper, each on the result of
                        // the one before. For example, "inv_oper_group.rpt" is cut at _group to
                        // "inv_oper" and then at _oper to "inv".
                        MyTemplateName = MyTemplateName.Substring(0, MyTemplateName.IndexOf("_comp"));
                    }
                    if (MyTemplateName.Contains("_group"))
                    {
                        MyTemplateName = MyTemplateName.Substring(0, MyTemplateName.IndexOf("_group"));
                    }
                    if (MyTemplateName.Contains("_oper"))
                    {
                        MyTemplateName = MyTemplateName.Substring(0, MyTemplateName.IndexOf("_oper"));
                    }
                }
                // Drops the four-character extension; the test is case-sensitive, so a name ending
                // ".RPT" keeps it.
                if (MyTemplateName.EndsWith(".rpt"))
                {
                    MyTemplateName = MyTemplateName.Substring(0, (MyTemplateName.Length - 4));
                }
                return MyTemplateName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region  Set form layout and form functions

        /// <summary>
        /// Passes each caption through clsHelper.getTranslation, with true for menu items and false
        /// elsewhere. It also sets the column style and builds the status bar, which must exist
        /// before FillBrowse runs.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                // Form

                Text = clsHelper.getTranslation(Text, false);

                // Menu

                miFile.Text = clsHelper.getTranslation(miFile.Text, true);
                miSelect.Text = clsHelper.getTranslation(miSelect.Text, true);
                miExit.Text = clsHelper.getTranslation(miExit.Text, true);

                miHelp.Text = clsHelper.getTranslation(miHelp.Text, true);
                miAbout.Text = clsHelper.getTranslation(miAbout.Text, true);

                // Toolstrip

                tiSelect.ToolTipText = clsHelper.getTranslation(tiSelect.ToolTipText, false);
                tiShowAll.Text = clsHelper.getTranslation(tiShowAll.Text, false);
                tiStartAt.ToolTipText = clsHelper.getTranslation(tiStartAt.ToolTipText, false);

                // Report Control

                wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpColumnResource;

                // Statusbar

                BuildStatuBar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates pane id 0 with a translated zero count; FillBrowse later finds it by the same id
        /// and overwrites the text.
        /// </summary>
        private void BuildStatuBar()
        {
            try
            {
                StatusBar = CommandBars.StatusBar;
                StatusBar.Visible = true;

                CommandBars.ToolTipContext.Style = XtremeCommandBars.XTPToolTipStyle.xtpToolTipLuna;

                Pane = StatusBar.AddPane(0);
                Pane.Style = XTPStatusPaneStyle.xtpStatusPaneNoBorders;
                Pane.Text = clsHelper.getTranslation("0 Item(s)", false);
                Pane.Width = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears the type code and the status bar references when the form closes.
        /// </summary>
        private void FormClose()
        {
            try
            {
                TypeOfBrowse = null;
                StatusBar = null;
                Pane = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        /// <summary>
        /// Dispatches on TypeOfBrowse. An unknown or null code closes the form, but the steps after
        /// the switch still run.
        /// </summary>
        private void FillBrowse()
        {
            try
            {
                switch (TypeOfBrowse)
                {
                    case "BO":
                        ShowBOBrowse();
                        break;
                    case "IL":
                        ShowSchemaInBrowse();
                        break;
                    case "OL":
                        ShowSchemaOutBrowse();
                        break;
                    case "TL":
                        ShowReportTemplateBrowse();
                        break;
                    case "DL":
                        ShowListDefinition();
                        break;
                    case "SI":
                        ShowSchemaInBrowseC();
                        break;
                    case "SO":
                        ShowSchemaOutBrowseC();
                        break;
                    case "BC":
                        ShowBObrowseC();
                        break;
                    default:
                        Close();
                        break;
                }

                // Selects the first row when the fill, including any SelectLVItem call, left
                // nothing selected and the list is not empty.
                if (wndReportControl.SelectedRows.Count == 0 && wndReportControl.Rows.Count > 0)
                {
                    wndReportControl.Rows[0].Selected = true;
                }

                Pane = StatusBar.FindPane(0);
                // With 12 records the pane reads "12 " followed by the translated "Items(s)" text.
                Pane.Text = wndReportControl.Records.Count + " " + clsHelper.getTranslation("Items(s)", false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Requests file type BO and makes one row per //BoList/BoItem from its BusinessObject and
        /// Description child texts; a BoItem lacking either child throws NullReferenceException.
        /// </summary>
        private void ShowBOBrowse()
        {
            try
            {
                var XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(GetXml("BO"));

                var LstFileBOs = XmlDoc.SelectNodes("//BoList/BoItem");

                // Records and columns are cleared first because FillBrowse can run again on the
                // same control after a Show all toggle.
                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Business object", false), 100, true);
                wndReportControl.Columns[0].Tag = "BOName";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                wndReportControl.Columns.Add(1, clsHelper.getTranslation("Description", false), 250, true);
                wndReportControl.Columns[1].Tag = "Description";
                wndReportControl.Columns[1].AllowRemove = false;
                wndReportControl.Columns[1].AllowDrag = false;


                var i = 0;

                foreach (XmlNode Node in LstFileBOs)
                {
                    Record = wndReportControl.Records.Add();
                    Record.AddItem(Node.SelectSingleNode("BusinessObject").InnerText);
                    Record.AddItem(Node.SelectSingleNode("Description").InnerText);

                    i++;
                }

                // Populate builds the visible rows from the records, and SelectLVItem runs after
                // it so the rows it indexes exist.
                wndReportControl.Populate();

                // Width is fixed per list: 380 for the two-column business object lists and 320
                // for single-column ones.
                Width = 380;

                XmlDoc = null;
                LstFileBOs = null;

                SelectLVItem();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists schema file names from the IL reply that contain an underscore but not _out.xsd,
        /// both tested in lower case.
        /// </summary>
        private void ShowSchemaInBrowse()
        {
            try
            {
                var XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(GetXml("IL"));

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Schema in", false), 290, true);
                wndReportControl.Columns[0].Tag = "SchemaIn";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                XmlNodeList LstFileBOs = XmlDoc.SelectNodes("//Query/FileName");

                foreach (XmlNode Node in LstFileBOs)
                {
                    if (!Node.InnerText.ToLower().Contains("_out.xsd") && Node.InnerText.ToLower().Contains("_"))
                    {
                        // Drops the last four characters, the extension, so "cust_in.xsd" shows as
                        // "cust_in".
                        String NodeText = Node.InnerText.Substring(0, (Node.InnerText.Length - 4));
                        // Only the all-lower and capitalised spellings are excluded, so "SAMPLE_x"
                        // still shows.
                        if (!NodeText.StartsWith("sample") && !NodeText.StartsWith("Sample"))
                        {
                            Record = wndReportControl.Records.Add();
                            Record.AddItem(NodeText);
                        }
                        NodeText = null;
                    }
                }

                wndReportControl.Populate();
                Record = null;
                Width = 320;
                wndReportControl.Columns[0].SortAscending = false;

                XmlDoc = null;
                LstFileBOs = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same IL query as the schema-in list but keeps only names containing _out.xsd,
        /// so "orders_out.xsd" shows as "orders_out".
        /// </summary>
        private void ShowSchemaOutBrowse()
        {
            try
            {
                var XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(GetXml("IL"));

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Schema out", false), 290, true);
                wndReportControl.Columns[0].Tag = "SchemaOut";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                XmlNodeList LstFileBOs = XmlDoc.SelectNodes("//Query/FileName");

                foreach (XmlNode Node in LstFileBOs)
                {
                    if (Node.InnerText.ToLower().Contains("_out.xsd") && Node.InnerText.ToLower().Contains("_"))
                    {
                        String NodeText = Node.InnerText.Substring(0, (Node.InnerText.Length - 4));
                        if (!NodeText.StartsWith("sample") && !NodeText.StartsWith("Sample"))
                        {
                            Record = wndReportControl.Records.Add();
                            Record.AddItem(NodeText);
                        }
                        NodeText = null;
                    }
                }

                wndReportControl.Populate();
                wndReportControl.Columns[0].SortAscending = false;
                Width = 320;
                XmlDoc = null;
                LstFileBOs = null;
                Record = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Requests file type TL and lists template names after StripTemplateName, so several files
        /// that strip to the same name can share one row. The stripped name is also kept in the
        /// record's Tag.
        /// </summary>
        private void ShowReportTemplateBrowse()
        {
            try
            {
                ReportRecordItem RcItem = null;
                String sFileName = null;

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(GetXml("TL"));

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Report template", false), 290, true);
                wndReportControl.Columns[0].Tag = "ReportTemplate";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                XmlNodeList xNodeList = XmlDoc.SelectNodes("//Query/FileName");

                var i = 0;

                foreach (XmlNode Node in xNodeList)
                {
                    sFileName = Node.InnerText;
                    sFileName = StripTemplateName(sFileName);

                    // Looks for an existing item holding the stripped name as an exact phrase
                    // before adding a row.
                    RcItem = wndReportControl.Records.FindRecordItem(0, wndReportControl.Records.Count, 0, 0, wndReportControl.Records.Count, wndReportControl.Rows.Count, sFileName, XTPReportTextSearchParms.xtpReportTextSearchExactPhrase);
                    if (RcItem != null)
                    {
                        // A row is added when no item is found or the found item's text differs
                        // from the stripped name; when it equals, the file is skipped as a
                        // duplicate.
                        if (RcItem.Value.ToString() != sFileName)
                        {
                            Record = wndReportControl.Records.Add();
                            Record.AddItem(sFileName);
                            Record.Tag = sFileName;
                        }
                    }
                    else
                    {
                        Record = wndReportControl.Records.Add();
                        Record.AddItem(sFileName);
                        Record.Tag = sFileName;
                    } 
                    RcItem = null;

                    i++;
                }

                wndReportControl.Populate();
                wndReportControl.Columns[0].SortAscending = false;

                Width = 320;

                XmlDoc = null;
                xNodeList = null;
                Record = null;

                // Preselects the row matching the caller's current value.
                SelectLVItem();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Searches the records for the caller's current text box value, then for the property grid
        /// value, as an exact phrase. If found, it scrolls to, selects and focuses that row. An
        /// empty value skips its search.
        /// </summary>
        private void SelectLVItem()
        {
            try
            {
                if (SetTextBox != null && !string.IsNullOrEmpty(SetTextBox.Text))
                {
                    RC = wndReportControl.Records.FindRecordItem(0, wndReportControl.Records.Count, 0, 0, 0, 0, SetTextBox.Text, XTPReportTextSearchParms.xtpReportTextSearchExactPhrase);
                    if (RC != null)
                    {
                        wndReportControl.Rows[RC.Record.Index].EnsureVisible();
                        wndReportControl.Rows[RC.Record.Index].Selected = true;
                        wndReportControl.Select();
                    }
                }
                if (SetPGItem != null && !string.IsNullOrEmpty(SetPGItem.Value.ToString()))
                {
                    RC = wndReportControl.Records.FindRecordItem(0, wndReportControl.Records.Count, 0, 0, 0, 0, SetPGItem.Value.ToString(), XTPReportTextSearchParms.xtpReportTextSearchExactPhrase);
                    if (RC != null)
                    {
                        wndReportControl.Rows[RC.Record.Index].EnsureVisible();
                        wndReportControl.Rows[RC.Record.Index].Selected = true;
                        wndReportControl.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Requests file type DL and adds each FileName text unchanged, storing the same name in
        /// the record's Tag.
        /// </summary>
        private void ShowListDefinition()
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(GetXml("DL"));

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("List Definition", false), 290, true);
                wndReportControl.Columns[0].Tag = "ListDefinition";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                XmlNodeList LstFileBOs = XmlDoc.SelectNodes("//Query/FileName");

                foreach (XmlNode Node in LstFileBOs)
                {
                    Record = wndReportControl.Records.Add();
                    String Name = Node.InnerText;
                    Record.AddItem(Name);
                    Record.Tag = Name;
                }
                Width = 320;

                wndReportControl.Populate();
                wndReportControl.Columns[0].SortAscending = false;

                XmlDoc = null;
                LstFileBOs = null;
                Record = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the configuration document and finds the BOConfiguration element whose BO
        /// attribute equals clsHelper.sTempVariable. It then lists the SchemaIn attribute of each
        /// child of that element's BOConfigItems. If no element matches, the list stays empty; a
        /// child without SchemaIn throws.
        /// </summary>
        private void ShowSchemaInBrowseC()
        {
            try
            {
                GetBOFile(); //Get the business object configuration file

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Schema in", false), 290, true);
                wndReportControl.Columns[0].Tag = "Schemain";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                XmlNode XmlN = BOConfigDoc.DocumentElement;
                XmlNode XmlRes = null;

                // The value is placed between single quotes inside the XPath predicate, so a value
                // containing a single quote makes the expression fail to parse.
                if (XmlN.SelectSingleNode("BOConfiguration [@BO = '" + clsHelper.sTempVariable + "']") != null)
                {
                    XmlRes = XmlN.SelectSingleNode("BOConfiguration [@BO = '" + clsHelper.sTempVariable + "']");
                    XmlNode XmlNl = XmlRes.SelectSingleNode("BOConfigItems");

                    foreach (XmlNode Node in XmlNl)
                    {
                        Record = wndReportControl.Records.Add();
                        Record.AddItem(Node.Attributes.GetNamedItem("SchemaIn").Value);
                    }
                }
                Width = 320;

                wndReportControl.Populate();

                wndReportControl.Columns[0].SortAscending = false;

                // Dropped after use; the next SI, SO or BC fill calls GetBOFile again.
                BOConfigDoc = null;
                Record = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Mirror of the schema-in list that reads each configuration item's SchemaOut attribute
        /// instead.
        /// </summary>
        private void ShowSchemaOutBrowseC()
        {
            try
            {
                GetBOFile(); //Get the business object configuration file

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Schema out", false), 290, true);
                wndReportControl.Columns[0].Tag = "Schemaout";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                XmlNode XmlN = BOConfigDoc.DocumentElement;
                XmlNode XmlRes = null;

                if (XmlN.SelectSingleNode("BOConfiguration [@BO = '" + clsHelper.sTempVariable + "']") != null)
                {
                    XmlRes = XmlN.SelectSingleNode("BOConfiguration [@BO = '" + clsHelper.sTempVariable + "']");
                    XmlNode XmlNl = XmlRes.SelectSingleNode("BOConfigItems");

                    foreach (XmlNode Node in XmlNl)
                    {
                        Record = wndReportControl.Records.Add();
                        Record.AddItem(Node.Attributes.GetNamedItem("SchemaOut").Value);
                    }
                }

                Width = 320;

                wndReportControl.Populate();
                wndReportControl.Columns[0].SortAscending = false;

                BOConfigDoc = null;
                Record = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists every child of the configuration root with its BO and Description attributes; each
        /// child must carry both attributes or the fill throws.
        /// </summary>
        private void ShowBObrowseC()
        {
            try
            {
                GetBOFile(); //Get the business object configuration file

                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Business object", false), 100, true);
                wndReportControl.Columns[0].Tag = "BOName";
                wndReportControl.Columns[0].AllowRemove = false;
                wndReportControl.Columns[0].AllowDrag = false;

                wndReportControl.Columns.Add(1, clsHelper.getTranslation("Description", false), 280, true);
                wndReportControl.Columns[1].Tag = "Description";
                wndReportControl.Columns[1].AllowRemove = false;
                wndReportControl.Columns[1].AllowDrag = false;


                XmlNode XmlN = BOConfigDoc.DocumentElement;

                foreach (XmlNode Node in XmlN)
                {
                    Record = wndReportControl.Records.Add();
                    Record.AddItem(Node.Attributes.GetNamedItem("BO").Value);
                    Record.AddItem(Node.Attributes.GetNamedItem("Description").Value);
                }

                wndReportControl.Populate();

                Width = 380;

                BOConfigDoc = null;
                Record = null;

                // Preselects the row matching the caller's current value, as in the BO list.
                SelectLVItem();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the query request: credentials from clsHelper, fixed request fields, and the file
        /// type code in a CDATA section under FunctionXMLIn/Query/Key. Returns the raw reply from
        /// clsHelper.callBOQuery for the caller to parse with LoadXml.
        /// </summary>
        private string GetXml(string Function)
        {
            try
            {
                StringBuilder xml = new StringBuilder();


                xml.Append("<Report>");
                xml.Append("<FunctionInformation>");
                xml.Append("<FunctionMethod>Query</FunctionMethod>");
                xml.Append("<FunctionObject>COMGET</FunctionObject>");
                xml.Append("</FunctionInformation>");
                xml.Append("<FunctionCredentials>");
                xml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xml.Append("<Password/>");
                xml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xml.Append("<CompanyPassword/>");
                xml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xml.Append("<LogLevel/>");
                xml.Append("<ServiceAccount/>");
                xml.Append("<ExtendedData>");
                xml.Append("<Logon><reporting>Y</reporting></Logon>");
                xml.Append("</ExtendedData>");
                xml.Append("</FunctionCredentials>");
                xml.Append("<FunctionRequest><Printer/><Schema/>");
                xml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xml.Append("<ReportName>Customer Query</ReportName>");
                xml.Append("<ReportExtractType/>");
                xml.Append("</FunctionRequest>");
                xml.Append("<FunctionData>");
                xml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // Callers pass BO, IL, TL or DL here; the SI, SO and BC lists use GetBOFile
                // instead.
                xml.Append("<FunctionXMLIn><Query><Key><FileType><![CDATA[" + Function + "]]></FileType></Key></Query></FunctionXMLIn></FunctionData></Report>");

                /* Call Library Function Passing XML */
                String reply = clsHelper.callBOQuery(xml.ToString());

                xml = null;
                Function = null;
                return reply;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same request as GetXml but asks for FileType BC with FileName BOCONFIG, and parses the
        /// reply straight into BOConfigDoc, replacing any earlier document.
        /// </summary>
        private void GetBOFile()
        {
            try
            {
                StringBuilder xml = new StringBuilder();

                xml.Append("<Report>");
                xml.Append("<FunctionInformation>");
                xml.Append("<FunctionMethod>Query</FunctionMethod>");
                xml.Append("<FunctionObject>COMGET</FunctionObject>");
                xml.Append("</FunctionInformation>");
                xml.Append("<FunctionCredentials>");
                xml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xml.Append("<Password/>");
                xml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xml.Append("<CompanyPassword/>");
                xml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xml.Append("<LogLevel/>");
                xml.Append("<ServiceAccount/>");
                xml.Append("<ExtendedData>");
                xml.Append("<Logon><reporting>Y</reporting></Logon>");
                xml.Append("</ExtendedData>");
                xml.Append("</FunctionCredentials>");
                xml.Append("<FunctionRequest><Printer/><Schema/>");
                xml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xml.Append("<ReportName>Customer Query</ReportName>");
                xml.Append("<ReportExtractType/>");
                xml.Append("</FunctionRequest>");
                xml.Append("<FunctionData>");
                xml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xml.Append("<FunctionXMLIn><Query><Key><FileType>BC</FileType><FileName>BOCONFIG</FileName></Key></Query>");
                xml.Append("</FunctionXMLIn></FunctionData></Report>");


                /* Call Library Function Passing XML */
                String reply = clsHelper.callBOQuery(xml.ToString());

                BOConfigDoc = new XmlDocument();
                // An unparsable reply throws here and ends up in the Load or Show all handler's
                // message box.
                BOConfigDoc.LoadXml(reply);


                xml = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Show all is hidden for IL, OL and TL; it stays visible for BO, DL and the restricted SI,
        /// SO and BC lists.
        /// </summary>
        private void ShowAllBtnVisible()
        {
            try
            {
                if (TypeOfBrowse == "IL" || TypeOfBrowse == "OL" || TypeOfBrowse == "TL")
                {
                    tiShowAll.Visible = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Checked switches a restricted list to its full one (SI to IL, SO to OL, BC to BO), and
        /// unchecked switches back, refilling once. Types with no pair, such as DL, keep their
        /// list. For example, a BO browse opens unchecked: the first click checks the button and
        /// nothing changes, and the second unchecks it and turns BO into BC.
        /// </summary>
        private void ShowallcheckedState()
        {
            try
            {
                if (tiShowAll.Checked)
                {
                    if (TypeOfBrowse == "SI")
                    {
                        // The later checks in this branch cannot match the new code, so only one
                        // refill happens.
                        TypeOfBrowse = "IL";
                        FillBrowse();
                    }
                    if (TypeOfBrowse == "SO")
                    {
                        TypeOfBrowse = "OL";
                        FillBrowse();
                    }
                    if (TypeOfBrowse == "BC")
                    {
                        TypeOfBrowse = "BO";
                        FillBrowse();
                    }
                }
                else
                {
                    if (TypeOfBrowse == "IL")
                    {
                        TypeOfBrowse = "SI";
                        FillBrowse();
                    }
                    if (TypeOfBrowse == "OL")
                    {
                        TypeOfBrowse = "SO";
                        FillBrowse();
                    }
                    if (TypeOfBrowse == "BO")
                    {
                        TypeOfBrowse = "BC";
                        FillBrowse();
                    }
                }
                // Refreshes the button states because the refill may change the record count.
                EnableStartAtbtn();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Searches for the shared clsHelper.sTempVariable wrapped in caret characters, as an exact
        /// phrase. If found, it focuses the list and selects and scrolls to that row; no match
        /// leaves the selection unchanged. A null value searches for "^^".
        /// </summary>
        private void StartAt()
        {
            try
            {
                String sTxt = clsHelper.sTempVariable;
                ReportRecordItem RcItem = wndReportControl.Records.FindRecordItem(0, wndReportControl.Records.Count, 0, 0, 0, 0, "^" + sTxt + "^", XTPReportTextSearchParms.xtpReportTextSearchExactPhrase);
                if (RcItem != null)
                {
                    wndReportControl.Focus();
                    wndReportControl.Rows[RcItem.Record.Index].Selected = true;
                    wndReportControl.Rows[RcItem.Record.Index].EnsureVisible();
                }
                RcItem = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only the toolbar Start At and Select buttons follow the record count; the Select menu
        /// item and the Add button stay enabled.
        /// </summary>
        private void EnableStartAtbtn()
        {
            try
            {
                if (wndReportControl.Records.Count == 0)
                {
                    tiStartAt.Enabled = false;
                    tiSelect.Enabled = false;
                }
                else
                {
                    tiStartAt.Enabled = true;
                    tiSelect.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Enter (key code 13) selects unless a Start At click set the flag, and Escape (27)
        /// closes. The flag is cleared on every key-down, so it suppresses at most one Enter after
        /// Start At.
        /// </summary>
        private void wndReportControl_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            try
            {
                if (e.keyCode == 13 && _Startfired != "fired")
                {
                    SelectReportControlItem();
                }
                if (e.keyCode == 27)
                {
                    Close();
                }
                _Startfired = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Double-clicking a row selects it and closes, the same as Enter.
        /// </summary>
        private void wndReportControl_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            try
            {
                SelectReportControlItem();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fits the report control into the client area the command bars leave, just below the
        /// toolstrip. For example, a rectangle of left 0, top 24, right 542 and bottom 322 with a
        /// 25-pixel toolstrip gives x 0, y 49, width 542 and height 322 - 24 - 23 = 275.
        /// </summary>
        private void CommandBars_ResizeEvent(object sender, EventArgs e)
        {
            try
            {
                int l, t, r, b;
                CommandBars.GetClientRect(out l, out t, out r, out b);

                wndReportControl.SetBounds(l, t + tsMain.Height, r - l, b - t - (tsMain.Height - 2));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
