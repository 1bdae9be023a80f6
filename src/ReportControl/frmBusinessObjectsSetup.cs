/*
 * Maintains the business-object configuration document. On load it requests file type BC, name
 * BOCONFIG from the back end through clsHelper.callBOQuery and shows each BOConfigItem as one grid
 * row. After each add, change or confirmed delete it sends the whole document back in an Update
 * request. BOConfigDoc is the shared state: frmNewBOSetup receives it by reference and edits it in
 * place, and Delete removes nodes from it directly. Two hidden grid columns hold each row's
 * configuration index and item index, which is how a selected row is mapped back to its XML nodes.
 * clsHelper.sTempVariable is read after the child dialogs close to choose which row to select, and
 * is then reset to null.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.Browses;
using XtremeReportControl;

namespace SRS_Reporting_Services_Server.ReportControl
{
    public partial class frmBusinessObjectsSetup : Form
    {
        /// <summary>
        /// Passed by reference to frmNewBOSetup when adding; nothing shown here reads it
        /// afterwards.
        /// </summary>
        private string BOName;
        /// <summary>
        /// Grid row index of the row that was selected when Change started; used to reselect a
        /// nearby row after the refill. Delete declares its own local with the same name and does
        /// not touch this field.
        /// </summary>
        private int position;
        /// <summary>
        /// Scratch holder for FindRecordItem results; set back to null after each search.
        /// </summary>
        private ReportRecordItem RC;
        /// <summary>
        /// In-memory BOCONFIG document. GetBOFile replaces its content, frmNewBOSetup and Delete
        /// edit it in place, and SaveBOConfig sends its root element as the update payload.
        /// FillReportControl expects a BOConfigurations root holding BOConfiguration elements. Each
        /// of these has BO and Description attributes and a BOConfigItems child whose BOConfigItem
        /// elements carry SchemaIn and SchemaOut.
        /// </summary>
        private XmlDocument BOConfigDoc = new XmlDocument();
        /// <summary>
        /// Global report-control settings; the constructor gives them a license and a resource
        /// image set.
        /// </summary>
        public ReportControlGlobalSettings m_ReportControl = new ReportControlGlobalSettings();

        public frmBusinessObjectsSetup()
		{
            // License and resource images are applied before InitializeComponent creates
            // wndReportControl.
            this.m_ReportControl.License = clsHelper.ReportControl();
            this.m_ReportControl.ResourceImages.LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
			InitializeComponent();
		}

        #region Form event handlers

        /// <summary>
        /// BuildReportControlColumns runs first because it also clears any existing records and
        /// columns. Translate catches its own errors, so a failed translation still lets the
        /// configuration be fetched.
        /// </summary>
        private void frmBusinessObjectsSetup_Load(object sender, EventArgs e)
        {
            try
            {
                BuildReportControlColumns();
                Translate();
                GetBOFile();
                // Rows are filled and row 0 is selected only when the root has children; no
                // placeholder is added here, unlike after New, Change or Delete.
                if (BOConfigDoc.DocumentElement.ChildNodes.Count > 0)
                {
                    FillReportControl(BOConfigDoc);
                    wndReportControl.Focus();
                    //Select first Recordbox
                    wndReportControl.Rows.Row[0].Selected = true;
                }
                    // Enables or disables Change and Delete based on the name cell of row 0.
                    EnableDisable();
            }
            catch (Exception ex)
            {
                // Any exception from column setup, fetching, XML parsing or filling ends here as
                // one message box, and the form stays open.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after a failure too, so the column style is reset in every case.
                wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpColumnResource; //Always turn off Shaded
            }
        }

        /// <summary>
        /// Rebuilds the grid from nothing: it clears records and columns, then creates six columns
        /// whose indexes 0 to 5 match the order in which FillReportControl adds items. That order
        /// is name, description, SchemaIn, SchemaOut, configuration index and item index.
        /// </summary>
        private void BuildReportControlColumns()
        {
            try
            {
                wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpColumnResource; //Always turn off Shaded
                wndReportControl.Records.DeleteAll();
                wndReportControl.Columns.DeleteAll();

                wndReportControl.Columns.Add(0, clsHelper.getTranslation("Business object name"), 130, true);
                wndReportControl.Columns.Column[0].Tag = "BOName";
                wndReportControl.Columns.Column[0].AllowRemove = false;
                // With sorting off, row order stays the record order from FillReportControl, and
                // the position arithmetic in Delete and Change assumes that order.
                wndReportControl.Columns.Column[0].Sortable = false;
                wndReportControl.Columns.Column[0].AllowDrag = false;

                wndReportControl.Columns.Add(1, clsHelper.getTranslation("Business object description"), 200, true);
                wndReportControl.Columns.Column[1].Tag = "BODescription";
                wndReportControl.Columns.Column[1].AllowRemove = false;
                wndReportControl.Columns.Column[1].Sortable = false;
                wndReportControl.Columns.Column[1].AllowDrag = false;


                wndReportControl.Columns.Add(2, clsHelper.getTranslation("Schema in"), 220, true);
                wndReportControl.Columns.Column[2].Tag = "SchemaIn";
                wndReportControl.Columns.Column[2].AllowRemove = false;
                wndReportControl.Columns.Column[2].Sortable = false;
                wndReportControl.Columns.Column[2].AllowDrag = false;

                wndReportControl.Columns.Add(3, clsHelper.getTranslation("Schema out"), 220, true);
                wndReportControl.Columns.Column[3].Tag = "SchemaOut";
                wndReportControl.Columns.Column[3].AllowRemove = false;
                wndReportControl.Columns.Column[3].Sortable = false;
                wndReportControl.Columns.Column[3].AllowDrag = false;

                // Hidden column: the index of the owning BOConfiguration among all BOConfiguration
                // elements, as counted by FillReportControl.
                wndReportControl.Columns.Add(4, clsHelper.getTranslation("aBOName"), 200, true);
                wndReportControl.Columns.Column[4].Tag = "aBOName";
                wndReportControl.Columns.Column[4].Visible = false;
                wndReportControl.Columns.Column[4].AllowRemove = false;
                wndReportControl.Columns.Column[4].Sortable = false;

                // Hidden column: the index of the item within its configuration's BOConfigItems,
                // stored as a number string.
                wndReportControl.Columns.Add(5, clsHelper.getTranslation("XmlElement"), 200, true);
                wndReportControl.Columns.Column[5].Tag = "XmlElement";
                wndReportControl.Columns.Column[5].Visible = false;
                wndReportControl.Columns.Column[5].AllowRemove = false;
                wndReportControl.Columns.Column[5].Sortable = false;

                wndReportControl.BorderStyle = XTPReportBorderStyle.xtpBorderResource;
                wndReportControl.FocusSubItems = false; 
                wndReportControl.Populate();

                wndReportControl.Populate();
                wndReportControl.Redraw();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// tsbtnNew and miNew both use NewBOConfiguration; any exception it rethrows is reported
        /// here as a message box.
        /// </summary>
        private void tsbtnNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewBOConfiguration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on New Item"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both delete entries go through DeleteRecord, which asks for confirmation before Delete
        /// runs.
        /// </summary>
        private void tsbtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteRecord();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Delete"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Change has its own catch that shows the error, so this one covers only what escapes that
        /// catch.
        /// </summary>
        private void tsbtnChange_Click(object sender, EventArgs e)
        {
            try
            {
                Change();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Menu Item"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On Escape, clears the shared sTempVariable and then closes the form.
        /// </summary>
        private void lstvBOItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    clsHelper.sTempVariable = null;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// frmStartAt is given the grid control; sTempVariable is cleared after the modal dialog
        /// returns.
        /// </summary>
        private void tiStartAt_Click(object sender, EventArgs e)
        {
            try
            {
                var f1 = new frmStartAt(wndReportControl);
                f1.ShowDialog(this);
                clsHelper.sTempVariable = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Start at"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike the toolbar button, the menu entry builds frmStartAt without passing the grid.
        /// </summary>
        private void mmiStart_Click(object sender, EventArgs e)
        {
            try
            {
                var f1 = new frmStartAt();
                f1.ShowDialog(this);
                clsHelper.sTempVariable = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on menu item"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        private void miNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewBOConfiguration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on menu item"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closing raises FormClosing, which clears sTempVariable.
        /// </summary>
        private void miExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }
        
        private void miChange_Click(object sender, EventArgs e)
        {
            try
            {
                Change();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Menu Item"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        private void miDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteRecord();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Delete"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Myself

        /// <summary>
        /// Builds a Query request against COMGET for file type BC, name BOCONFIG, sends it through
        /// callBOQuery and loads the returned string into BOConfigDoc, replacing its content.
        /// Operator code and company ID sit inside CDATA sections, so characters such as &lt; or
        /// &amp; in them stay literal text; the language code is inserted as is. A response that is
        /// not well-formed XML makes LoadXml throw, and that exception reaches the Load handler.
        /// </summary>
        private void GetBOFile()
        {
            try
            {
                StringBuilder b = new StringBuilder();
                b.Append("<Report>");
                b.Append("<FunctionInformation>");
                b.Append("<FunctionMethod>Query</FunctionMethod>");
                b.Append("<FunctionObject>COMGET</FunctionObject>");
                b.Append("</FunctionInformation>");
                b.Append("<FunctionCredentials>");
                b.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                b.Append("<Password/>");
                b.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                b.Append("<CompanyPassword/>");
                b.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                b.Append("<LogLevel/>");
                b.Append("<ServiceAccount/>");
                b.Append("<ExtendedData>");
                b.Append("<Logon><reporting>Y</reporting></Logon>");
                b.Append("</ExtendedData>");
                b.Append("</FunctionCredentials>");
                b.Append("<FunctionRequest><Printer/><Schema/>");
                b.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                b.Append("<ReportName>Customer Query</ReportName>");
                b.Append("<ReportExtractType/>");
                b.Append("</FunctionRequest>");
                b.Append("<FunctionData>");
                b.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                b.Append("<FunctionXMLIn><Query><Key><FileType>BC</FileType><FileName>BOCONFIG</FileName></Key></Query>");
                b.Append("</FunctionXMLIn></FunctionData></Report>");
                string s = clsHelper.callBOQuery(b.ToString());
                BOConfigDoc.LoadXml(s);

                b = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns every BOConfigItem into one grid record with six items. The BO name and
        /// description appear only on the first item of a configuration; later items get empty
        /// strings because BO still holds the previous name when the next item is read. Example:
        /// configuration A with items x and y, followed by B with item z, gives rows A, blank, B,
        /// with hidden indexes 0/0, 0/1, 1/0. A configuration whose BO equals the one before it, or
        /// is empty, also starts with a blank name. A configuration with no items adds no row but
        /// still advances rc.
        /// </summary>
        private void FillReportControl(XmlDocument BOConfigDoc)
        {
            try
            {
                if (wndReportControl.Records.Count > 0)
                {
                    wndReportControl.Records.DeleteAll();
                }

                string BO = string.Empty;
                string BODescription = string.Empty;
                ReportRecord rr;
                // The path is relative to the document node, so rows appear only when the root
                // element is named BOConfigurations.
                XmlNodeList BOConfigurationNode = BOConfigDoc.SelectNodes(@"BOConfigurations/BOConfiguration");
                int rc = 0;
                int ri = 0;

                foreach (XmlNode Node in BOConfigurationNode)
                {
                    XmlNodeList BOConfigItemNode = Node.SelectNodes(@"BOConfigItems/BOConfigItem");
                    ri = 0;
                    foreach (XmlNode ItemNode in BOConfigItemNode)
                    {
                        if (BO == Node.Attributes.GetNamedItem("BO").InnerText)
                        {
                            BO = "";
                            BODescription = "";
                        }
                        else
                        {
                            BO = Node.Attributes.GetNamedItem("BO").InnerText;
                            BODescription = Node.Attributes.GetNamedItem("Description").InnerText;
                        }

                        rr = wndReportControl.Records.Add();
                        rr.AddItem(BO);
                        rr.AddItem(BODescription);
                        rr.AddItem(ItemNode.Attributes.GetNamedItem("SchemaIn").InnerText);
                        rr.AddItem(ItemNode.Attributes.GetNamedItem("SchemaOut").InnerText);

                        rr.AddItem(rc.ToString()); //configuration position
                        rr.AddItem(ri.ToString()); //item position within the configuration
                        // Set after the row is added, so the next item of the same configuration
                        // compares equal and gets blank name and description cells.
                        BO = Node.Attributes.GetNamedItem("BO").InnerText;

                        ri++;
                    }
                    rc++;
                }
                wndReportControl.Populate();
                wndReportControl.Redraw();
                wndReportControl.Refresh();
                rr = null;
                BO = null;
                BODescription = null;
                BOConfigurationNode = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Asks for confirmation and then delegates to Delete. The prompt names the selected row's
        /// SchemaIn when its configuration has more than one row, and the business object name
        /// otherwise. For example, with three rows whose configuration index is 2, ic becomes 3 and
        /// the SchemaIn text is shown.
        /// </summary>
        private void DeleteRecord()
        {
            try
            {
                // Clearing the filter first makes Rows cover every record, so the count below sees
                // all rows of the selected configuration.
                if (!string.IsNullOrEmpty(wndReportControl.FilterText))
                {
                    wndReportControl.FilterText = "";
                    wndReportControl.Populate();
                }
                // Rows are matched on the string form of hidden column 4, the configuration index.
                string RC = ((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[4]).Value.ToString();
                int rtc = wndReportControl.Rows.Count;
                int ic = 0;

                for (int a = 0; a < rtc; a++)
                {
                    if (RC == ((ReportRecordItem)wndReportControl.Rows.Row[a].Record[4]).Value.ToString())
                    {
                        ic++;
                    }
                }

                string s = string.Empty;
                if (ic > 1)
                {
                    s = ((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[2]).Value.ToString();
                }
                else
                {
                    s = ((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[0]).Value.ToString();
                }

                DialogResult dr =  MessageBox.Show (clsHelper.getError("420059", s), clsHelper.getTranslation("Delete"), MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning);
                // Only a Yes answer deletes; No leaves the document and the grid unchanged.
                if (dr == DialogResult.Yes)
                {
                    Delete();
                }

                s = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the whole root element of BOConfigDoc as the new BOCONFIG content in an Update
        /// request to COMSET, with ValidateOnly set to N and the same credentials block as
        /// GetBOFile. The reply from callBOQuery is not examined, so the grid is refreshed from the
        /// local document rather than from the server.
        /// </summary>
        private void SaveBOConfig()
        {
            try
            {
                StringBuilder b = new StringBuilder();
                b.Append("<Report>");
                b.Append("<FunctionInformation>");
                b.Append("<FunctionMethod>Update</FunctionMethod>");
                b.Append("<FunctionObject>COMSET</FunctionObject>");
                b.Append("</FunctionInformation>");
                b.Append("<FunctionCredentials>");
                b.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                b.Append("<Password/>");
                b.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                b.Append("<CompanyPassword/>");
                b.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                b.Append("<LogLevel/>");
                b.Append("<ServiceAccount/>");
                b.Append("<ExtendedData>");
                b.Append("<Logon><reporting>Y</reporting></Logon>");
                b.Append("</ExtendedData>");
                b.Append("</FunctionCredentials>");
                b.Append("<FunctionRequest><Printer/><Schema/>");
                b.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                b.Append("<ReportName>Customer Query</ReportName>");
                b.Append("<ReportExtractType/>");
                b.Append("</FunctionRequest>");
                b.Append("<FunctionData>");
                b.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>BC</filetype>");
                b.Append("<filename>BOCONFIG</filename>");
                b.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                b.Append("<FunctionXMLIn>");
                b.Append(BOConfigDoc.DocumentElement.OuterXml.ToString());
                b.Append("</FunctionXMLIn></FunctionData></Report>");                

                clsHelper.callBOQuery(b.ToString());

                b = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a placeholder BOConfiguration with empty BO and Description, holding one
        /// BOConfigItem with empty SchemaIn and SchemaOut; this gives the grid a single blank row.
        /// Callers invoke it only when the root has no children, so the lookup for BO = '' finds
        /// this new node. New and Change later remove a first configuration whose BO is empty.
        /// </summary>
        private void EmptyChildNode()
        {
            try
            {
                XmlNode NRoot = BOConfigDoc.DocumentElement;
                XmlElement NBOConfiguration = BOConfigDoc.CreateElement("BOConfiguration");

                BOConfigDoc.DocumentElement.AppendChild(NBOConfiguration);

                XmlAttribute BOAttribute = BOConfigDoc.CreateAttribute("BO");
                BOAttribute.Value = "";
                NBOConfiguration.Attributes.Append(BOAttribute);

                XmlAttribute BODescriptionAttribute = BOConfigDoc.CreateAttribute("Description");
                BODescriptionAttribute.Value = "";
                NBOConfiguration.Attributes.Append(BODescriptionAttribute);

                //Find the Configuration with empty attributes
                XmlNode configurationSetting = NRoot.SelectSingleNode("BOConfiguration [@BO = '']");
                XmlNode configurationItems = configurationSetting.SelectSingleNode("BOConfigItems");

                //Create element
                XmlElement BOConfigItems = BOConfigDoc.CreateElement("BOConfigItems");
                configurationSetting.AppendChild(BOConfigItems);

                XmlNode configurationItem = configurationSetting.SelectSingleNode("BOConfigItems");

                XmlElement BOConfigItem = BOConfigDoc.CreateElement("BOConfigItem");
                configurationItem.AppendChild(BOConfigItem);

                XmlAttribute ISchemaOut = BOConfigDoc.CreateAttribute("SchemaOut");
                ISchemaOut.Value = "";

                XmlAttribute ISchemaIn = BOConfigDoc.CreateAttribute("SchemaIn");
                ISchemaIn.Value = "";

                BOConfigItem.Attributes.Append(ISchemaOut);
                BOConfigItem.Attributes.Append(ISchemaIn);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Row 0's name cell is empty only for the placeholder or for a configuration with an empty
        /// BO, and that case turns off all four Change and Delete commands. The grid needs at least
        /// one row for this read.
        /// </summary>
        private void EnableDisable()
        {
            try
            {
                if (((ReportRecordItem)wndReportControl.Rows.Row[0].Record[0]).Value.ToString() == "")
                {
                    tsbtnDelete.Enabled = false;
                    tsbtnChange.Enabled = false;
                    miChange.Enabled = false;
                    miDelete.Enabled = false;
                }
                else
                {
                    tsbtnDelete.Enabled = true;
                    tsbtnChange.Enabled = true;
                    miChange.Enabled = true;
                    miDelete.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Opens frmNewBOSetup with BOConfigDoc and BOName by reference, then cleans up, refills,
        /// reselects and saves. It saves whether or not the dialog changed anything.
        /// </summary>
        private void NewBOConfiguration()
        {
            try
            {
                var NewBO = new frmNewBOSetup(ref BOConfigDoc, ref BOName);
                NewBO.ShowDialog(this);

                // A first configuration with an empty BO is removed, which drops the
                // EmptyChildNode placeholder once a real configuration exists. When the
                // placeholder was the only child, the next check puts a fresh one back.
                if (BOConfigDoc.SelectSingleNode(@"//BOConfigurations/BOConfiguration").Attributes.GetNamedItem("BO").Value == "")
                {
                    XmlNode BOConfigNode = BOConfigDoc.SelectSingleNode(@"//BOConfigurations/BOConfiguration");
                    BOConfigDoc.FirstChild.RemoveChild(BOConfigNode);
                }

                if (BOConfigDoc.DocumentElement.ChildNodes.Count == 0)
                {
                    EmptyChildNode();
                }

                // Always true at this point, since an empty root was just given a placeholder.
                if (BOConfigDoc.DocumentElement.ChildNodes.Count > 0)
                {
                    FillReportControl(BOConfigDoc);
                    wndReportControl.Focus();

                    //Select the inserted record
                    if (clsHelper.sTempVariable == "" || clsHelper.sTempVariable == null)
                    {
                        wndReportControl.Focus();
                        wndReportControl.Rows.Row[0].Selected = true;//select first row to set record as active row
                    }
                    else
                    {
                        RC = wndReportControl.Records.FindRecordItem(0, wndReportControl.Records.Count, 0, 0, 0, 0, clsHelper.sTempVariable, XTPReportTextSearchParms.xtpReportTextSearchExactPhrase);
                        if (RC != null)
                        {
                            wndReportControl.Focus();
                            // The record index is used as the row index, which holds while the
                            // rows keep the record order.
                            wndReportControl.Rows.Row[((ReportRecord)RC.Record).Index].Selected = true;
                            wndReportControl.Rows.Row[((ReportRecord)RC.Record).Index].EnsureVisible();
                        }
                        RC = null;
                    }
                }
                // Cleared so the value does not carry over to the next operation.
                clsHelper.sTempVariable = null;
                EnableDisable();
                SaveBOConfig();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the selected row's node from BOConfigDoc, saves, refills the grid and selects a
        /// neighbouring row. Errors are shown here rather than rethrown.
        /// </summary>
        private void Delete()
        {
            try
            {
                // This local position hides the field of the same name.
                int position = wndReportControl.SelectedRows.Row[0].Index;       
                int deletePosition = Int32.Parse(((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[4]).Value.ToString());
                int deleteItemPosition = Int32.Parse(((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[5]).Value.ToString());

                XmlNode Root = BOConfigDoc.DocumentElement;
                // The index was counted over BOConfiguration elements in FillReportControl, so it
                // reaches the same node only while every child of the root is a BOConfiguration
                // element.
                XmlNode branchConfiguration = Root.ChildNodes[deletePosition];
                XmlNode branchItem = branchConfiguration.SelectSingleNode("BOConfigItems");
                XmlNode childToDelete = branchItem.ChildNodes[deleteItemPosition];

                // Taken before any removal, so the single-item check below sees the original
                // count.
                int branchItemCount = branchItem.ChildNodes.Count;
                
                // A blank-name row loses its item. A named row loses only its item when others
                // remain, and the whole configuration goes when the row held the only item. An
                // unnamed single-item configuration loses both. Example: deleting the named first
                // row of a three-item configuration removes that item, and after the refill the
                // next item shows the name.
                if (((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[0]).Value.ToString() == "")
                {
                    branchItem.RemoveChild(childToDelete);
                }
                
                if (branchItemCount == 1)
                {
                    Root.RemoveChild(branchConfiguration);
                }
                else if (((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[0]).Value.ToString() != "")
                {
                    branchItem.RemoveChild(childToDelete);
                }

                wndReportControl.Focus();

                // The row above the deleted one is reselected, or row 0 when the first row was
                // deleted; for example, deleting row 4 selects row 3 after the refill.
                if (wndReportControl.SelectedRows.Row[0].Index == 0)
                {
                    position = 0;
                }
                else
                {
                    position -= 1;
                }

                if (((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[0]).Value.ToString() != "" && branchItem.ChildNodes.Count < 1)
                {
                    position = wndReportControl.SelectedRows.Row[0].Index;
                }

                // An emptied root gets the placeholder before saving, so the saved document keeps
                // one blank configuration.
                if (Root.ChildNodes.Count == 0)
                {
                    EmptyChildNode();
                }

                SaveBOConfig();

                wndReportControl.Records.DeleteAll();
                FillReportControl(BOConfigDoc);
                if (wndReportControl.Rows.Count > 0)
                {
                    wndReportControl.Rows.Row[position].Selected = true;
                    wndReportControl.Rows.Row[position].EnsureVisible();
                    EnableDisable();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Delete"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens frmNewBOSetup on the selected row's configuration, passing BOConfigDoc and a local
        /// holding its BO by reference. It then removes a leading empty-named configuration, saves,
        /// refills and reselects. Errors are shown here rather than rethrown.
        /// </summary>
        private void Change()
        {
            try
            {
                int BOConfigPosition = Int32.Parse(((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[4]).Value.ToString());
                XmlNode Root = BOConfigDoc.DocumentElement;
                XmlNode BOConfigNode = Root.ChildNodes[BOConfigPosition];
                string BO = BOConfigNode.Attributes.GetNamedItem("BO").Value;
                position = wndReportControl.SelectedRows.Row[0].Index;

                // Captured before the dialog so it can be compared with sTempVariable afterwards.
                string selectedName = ((ReportRecordItem)wndReportControl.SelectedRows.Row[0].Record[0]).Value.ToString();

                var NewBO = new frmNewBOSetup(ref BOConfigDoc, ref BO);
                NewBO.ShowDialog(this);

                if (BOConfigDoc.SelectSingleNode(@"//BOConfigurations/BOConfiguration").Attributes.GetNamedItem("BO").Value == "")
                {
                    XmlNode BOConfigNodes = BOConfigDoc.SelectSingleNode(@"//BOConfigurations/BOConfiguration");
                    BOConfigDoc.FirstChild.RemoveChild(BOConfigNodes);
                }

                if (BOConfigDoc.DocumentElement.ChildNodes.Count == 0)
                {
                    EmptyChildNode();
                }

                SaveBOConfig();
                FillReportControl(BOConfigDoc);
                wndReportControl.Focus();

                // If sTempVariable equals the name the selected row showed, the row above the old
                // position is selected, or row 0 at the top; otherwise the last record's row is
                // selected. Example: position 3 with a matching name selects row 2. An empty
                // sTempVariable also selects the old position itself.
                if (selectedName == clsHelper.sTempVariable)
                {
                    wndReportControl.Rows.Row[Math.Max(position - 1, 0)].Selected = true;
                    wndReportControl.Rows.Row[Math.Max(position - 1, 0)].EnsureVisible();
                }
                else
                {
                    wndReportControl.Rows.Row[wndReportControl.Records.Count - 1].Selected = true;
                    wndReportControl.Rows.Row[wndReportControl.Records.Count - 1].EnsureVisible();
                }

                if (clsHelper.sTempVariable == "")
                {
                    wndReportControl.Rows.Row[position].Selected = true;
                    wndReportControl.Rows.Row[position].EnsureVisible();
                }

                clsHelper.sTempVariable = null;

                EnableDisable();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Change Business Object"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each caption is translated from its designer text. Menu captions pass bRemoveAmp: true,
        /// while tooltips and the form title do not. Errors are shown here instead of rethrown, so
        /// the Load handler goes on to fetch the configuration.
        /// </summary>
        private void Translate()
        {
            try
            {
                this.Text = clsHelper.getTranslation(this.Text);
                tsbtnNew.ToolTipText = clsHelper.getTranslation(tsbtnNew.ToolTipText);
                tsbtnDelete.ToolTipText = clsHelper.getTranslation(tsbtnDelete.ToolTipText);
                tsbtnChange.ToolTipText = clsHelper.getTranslation(tsbtnChange.ToolTipText);
                tiStartAt.ToolTipText = clsHelper.getTranslation(tiStartAt.ToolTipText);
                miNew.Text = clsHelper.getTranslation(miNew.Text, bRemoveAmp: true);
                miExit.Text = clsHelper.getTranslation(miExit.Text, bRemoveAmp: true);
                miChange.Text = clsHelper.getTranslation(miChange.Text, bRemoveAmp: true);
                miDelete.Text = clsHelper.getTranslation(miDelete.Text, bRemoveAmp: true);
                mmiStart.Text = clsHelper.getTranslation(mmiStart.Text, bRemoveAmp: true);
                miFile.Text = clsHelper.getTranslation(miFile.Text, bRemoveAmp: true);
                miEdit.Text = clsHelper.getTranslation(miEdit.Text, bRemoveAmp: true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Translate"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the same exact-phrase search as NewBOConfiguration: it selects and scrolls to the
        /// record whose item matches sTempVariable, and leaves the selection untouched when none
        /// matches.
        /// </summary>
        private void SelectReportControlItem()
        {
            try
            {
                RC = wndReportControl.Records.FindRecordItem(0,
                        wndReportControl.Records.Count, 0, 0, 0, 0, clsHelper.sTempVariable, XTPReportTextSearchParms.xtpReportTextSearchExactPhrase);
                if (RC != null)
                {
                    wndReportControl.Focus();
                    wndReportControl.Rows.Row[((ReportRecord)RC.Record).Index].Selected = true;
                    wndReportControl.Rows.Row[((ReportRecord)RC.Record).Index].EnsureVisible();
                }
                RC = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Clears the shared sTempVariable and drops this form's reference to the grid while
        /// closing.
        /// </summary>
        private void frmBusinessObjectsSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsHelper.sTempVariable = null;
                wndReportControl = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void wndReportControl_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            try
            {
                // 27 is the Escape key code, so pressing Escape inside the grid closes the form.
                if (e.keyCode == 27)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        
	}
}
