/*
 * Edits an XML document that the caller passes in, in which each BOConfiguration element is keyed
 * by its BO attribute and holds BOConfigItem elements pairing a SchemaIn with a SchemaOut. The
 * selected configuration's pairs are mirrored in a two-column list view. On Load, captions are
 * translated and the name box is set, and that text change is what fills the list. Browse buttons
 * and F9 fill the text boxes through modal browse dialogs. Add checks both schema names with a
 * server query before appending a pair, Remove deletes pairs, and Save or Close posts the whole
 * document back. SaveFlag tracks unsaved edits, and clsHelper.sTempVariable passes the name or
 * description between this form and the browse dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.Browses;
using SRS_Reporting_Services_Server.Properties;

namespace SRS_Reporting_Services_Server.ReportControl {
    public partial class frmNewBOSetup : Form {
        /// <summary>
        /// Last schema-in name sent for validation; ValidateSchemaIn sets it from the text box.
        /// </summary>
        private string SchemaIn;
        /// <summary>
        /// Last schema-out name sent for validation; ValidateSchemaOut sets it from the text box.
        /// </summary>
        private string SchemaOut;
        /// <summary>
        /// Refers to the same XmlDocument object the caller passed, so every node added or removed
        /// here changes the caller's document. SaveBOConfig sets this to null after posting, so no
        /// handler that reads the document can run after a save.
        /// </summary>
        private XmlDocument BOConfigDoc;
        /// <summary>
        /// Business object name to show on load; LoadforChange copies it into the name box.
        /// </summary>
        public string BOName;

        /// <summary>
        /// True once Add or Remove has changed the document and no save has followed. Save does
        /// nothing while it is false, and Close asks about saving only while it is true.
        /// </summary>
        private bool SaveFlag = false;
        /// <summary>
        /// Result of the last schema-in validation, read by Add's failure branch to decide where
        /// focus goes.
        /// </summary>
        private bool SchemaInExists;
        /// <summary>
        /// Result of the last schema-out validation, used like SchemaInExists.
        /// </summary>
        private bool SchemaOutExists;
        
        /// <summary>
        /// Leaves BOConfigDoc and BOName unset. Load, Add, Remove and the name-change handler all
        /// dereference BOConfigDoc, so they need the other constructor.
        /// </summary>
        public frmNewBOSetup() {
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only read. Their values are copied into fields, so assigning to
        /// those fields later, as SaveBOConfig does, never changes the caller's variables.
        /// </summary>
        public frmNewBOSetup(ref XmlDocument XmlBOConfigDoc, ref string BusObjName) {
            InitializeComponent();
            BOConfigDoc = XmlBOConfigDoc;
            BOName = BusObjName;
        }

        /// <summary>
        /// Remove stays disabled until the selection handler sees exactly one selected row.
        /// Translate runs before LoadforChange, so the name it writes is not passed through
        /// translation. Setting the name box raises TextChanged, which fills the list. The starting
        /// name is kept in sTempVariable so callers can read it if the form is closed through paths
        /// that do not reset it.
        /// </summary>
        private void frmNewBOSetup_Load(object sender, EventArgs e) {
            try {
                btnRemove.Enabled = false;
                Translate();
                LoadforChange();
                clsHelper.sTempVariable = txtBOName.Text;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// After the dialog closes, a non-empty schema-in value proposes a schema-out name by
        /// appending "_out", for example "ORDERS" becomes "ORDERS_out". This replaces anything
        /// already in the schema-out box.
        /// </summary>
        private void btnBrowseSchemaIn_Click(object sender, EventArgs e) {
            try {
                BrowseSchemaIn();
                if (txtSchmaIn.Text != "" && txtSchmaIn.Text != null) {
                    txtSchemaOut.Text = txtSchmaIn.Text + "_out";
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        
        private void btnBrowseSchemaOut_Click(object sender, EventArgs e) {
            try {
                BrowseSchemaOut();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// BrowseBO can change the name box, which raises TextChanged and fills the list. The list
        /// is then cleared and rebuilt by CheckForBO, which also runs when the name did not change
        /// and TextChanged did not fire.
        /// </summary>
        private void btnBrowseBO_Click(object sender, EventArgs e) {
            try {
                BrowseBO();
                lstvSchemaInOut.Items.Clear();
                CheckForBO();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Adds one SchemaIn/SchemaOut pair to the configuration named in the name box and appends
        /// the matching row to the list. A new BOConfiguration is created when no configuration has
        /// that name.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            try {
                XmlNode xmlRoot = BOConfigDoc.DocumentElement;
                XmlNode BOConfig = null;

                // When either box is blank, focus moves to the first blank box and nothing is
                // added.
                if (txtSchmaIn.Text == "" || txtSchmaIn.Text == null || txtSchemaOut.Text == "" || txtSchmaIn.Text == null) {
                    if (txtSchmaIn.Text == "" || txtSchmaIn.Text == null) {
                        txtSchmaIn.Focus();
                    }
                    else if (txtSchemaOut.Text == "" || txtSchmaIn.Text == null) {
                        txtSchemaOut.Focus();
                    }
                }
                else {
                    // ValidateForm sends a query for each schema name; an exception there skips
                    // everything below and reaches the catch.
                    if (ValidateForm()) {

                        // The XPath compares the BO attribute with the name box text exactly,
                        // including case.
                        if (xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']") != null) {
                            BOConfig = xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']");
                            XmlNode BOConfigItems = BOConfig.SelectSingleNode("BOConfigItems");
                            XmlNode BOConfigItem = BOConfigItems.SelectSingleNode("BOConfigItem");
                            // A SchemaIn already present in this configuration is rejected
                            // whatever its SchemaOut is, so each SchemaIn appears at most once per
                            // configuration.
                            foreach (XmlNode BoItem in BOConfigItems) {
                                if (BoItem.Attributes.GetNamedItem("SchemaIn").Value == txtSchmaIn.Text) {
                                    MessageBox.Show(clsHelper.getError("420058"),
                                                    clsHelper.getTranslation("Business object configuration", false),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                                    MessageBoxDefaultButton.Button1);
                                    txtSchmaIn.Focus();
                                    txtSchmaIn.SelectAll();
                                    return;
                                }
                            }

                            // The first item is checked for an empty SchemaOut, such as the
                            // placeholder EmptyChildNode writes. That item is dropped, and so is
                            // list row 0, which the name-change fill built from that same first
                            // item.
                            if (BOConfigItem != null) {
                                if (BOConfigItem.Attributes.GetNamedItem("SchemaOut").Value == "") {
                                    BOConfigItems.RemoveChild(BOConfigItem);
                                    lstvSchemaInOut.Items[0].Remove();
                                }
                            }

                            // The new item is appended last, so list rows and BOConfigItem
                            // children stay in the same order.
                            XmlElement BOConigItemNew = BOConfigDoc.CreateElement("BOConfigItem");
                            BOConfigItems.AppendChild(BOConigItemNew);

                            XmlAttribute BOSchemaOut = BOConfigDoc.CreateAttribute("SchemaOut");
                            BOSchemaOut.Value = txtSchemaOut.Text;

                            XmlAttribute BOSchemaIn = BOConfigDoc.CreateAttribute("SchemaIn");
                            BOSchemaIn.Value = txtSchmaIn.Text;

                            BOConigItemNew.Attributes.Append(BOSchemaOut);
                            BOConigItemNew.Attributes.Append(BOSchemaIn);

                            // The row is appended and its sub-item attached to the last row, which
                            // is the row just added.
                            lstvSchemaInOut.Items.Add(txtSchmaIn.Text);
                            lstvSchemaInOut.Items[lstvSchemaInOut.Items.Count - 1].SubItems.Add(txtSchemaOut.Text);
                            lstvSchemaInOut.Focus();
                            lstvSchemaInOut.Items[lstvSchemaInOut.Items.Count - 1].Selected = true;
                        }
                        else {
                            // No configuration has this name, so a full BOConfiguration with
                            // BOConfigItems and one BOConfigItem is built.
                            XmlElement BOConigNew = BOConfigDoc.CreateElement("BOConfiguration");
                            BOConfigDoc.DocumentElement.AppendChild(BOConigNew);

                            XmlAttribute BONamePo = BOConfigDoc.CreateAttribute("BO");
                            // The BO attribute is stored upper-cased, while every lookup in this
                            // form compares the name box text as typed. Later lookups find this
                            // node only when the box already holds upper-case text.
                            BONamePo.Value = txtBOName.Text.ToUpper();
                            BOConigNew.Attributes.Append(BONamePo);

                            XmlAttribute BODescriptionPo = BOConfigDoc.CreateAttribute("Description");
                            BODescriptionPo.Value = txtBoDescrp.Text;
                            BOConigNew.Attributes.Append(BODescriptionPo);

                            XmlNode existingNode = xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']");
                            XmlNode existingNodeChild = null;

                            if (existingNode != null) {
                                existingNode = BOConfigDoc.CreateElement("BOConfiguration");
                                existingNodeChild = BOConfigDoc.CreateElement("BOConfigItems");


                                existingNode.AppendChild(existingNodeChild);
                            }

                            if (existingNodeChild != null) {
                                existingNodeChild = existingNode.SelectSingleNode("BOConfigItems");
                            }

                            // The new configuration's BOConfigItems container is created here, and
                            // the first item goes into it below.
                            XmlElement BOConfigsPo = BOConfigDoc.CreateElement("BOConfigItems");
                            BOConigNew.AppendChild(BOConfigsPo);

                            XmlNode BoConfigItems = BOConigNew.SelectSingleNode("BOConfigItems");

                            XmlElement BOConfigItem = BOConfigDoc.CreateElement("BOConfigItem");
                            BoConfigItems.AppendChild(BOConfigItem);
                            
                            XmlAttribute BOConfigSchemaOut = BOConfigDoc.CreateAttribute("SchemaOut");
                            BOConfigSchemaOut.Value = txtSchemaOut.Text;
                            
                            XmlAttribute BOConfigSchemaIn = BOConfigDoc.CreateAttribute("SchemaIn");
                            BOConfigSchemaIn.Value = txtSchmaIn.Text;
                            
                            BOConfigItem.Attributes.Append(BOConfigSchemaOut);
                            BOConfigItem.Attributes.Append(BOConfigSchemaIn);

                            lstvSchemaInOut.Items.Add(txtSchmaIn.Text);
                            // The sub-item is added to row 0, which is the new row only when the
                            // list was empty before this Add.
                            lstvSchemaInOut.Items[0].SubItems.Add(txtSchemaOut.Text);
                            lstvSchemaInOut.Focus();
                            lstvSchemaInOut.Items[lstvSchemaInOut.Items.Count - 1].Selected = true;
                        }
                    }
                    else {
                        if(!SchemaInExists)
                        {
                            txtSchmaIn.Focus();
                            txtSchmaIn.SelectAll();
                        }

                        if(!SchemaOutExists)
                        {
                            txtSchemaOut.Focus();
                            txtSchemaOut.SelectAll();
                        }

                        lstvSchemaInOut.Items.Clear();
                        LoadforChange();
                    }

                    SaveFlag = true;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Add", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Removes every item in the current configuration whose SchemaIn equals the selected row's
        /// text, then removes that row and moves the selection.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e) {
            
            try {
                try {
                    XmlNode xmlRoot = BOConfigDoc.DocumentElement;
                    XmlNode BOCConfig = null;
                    bool EmptyChildNodeFlag = false;

                    // SelectedItems[0] throws when no row is selected; the inner catch reports it,
                    // and the finally still runs.
                    int selectedItemIndex = lstvSchemaInOut.SelectedItems[0].Index;

                    // When no configuration matches the name box, the document is left as it is
                    // and only the list row is removed.
                    if (xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']") != null) {
                        BOCConfig = xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']");
                        XmlNode BOConfigItems = BOCConfig.SelectSingleNode("BOConfigItems");

                        foreach (XmlNode BOConfig1 in BOConfigItems) {
                            if (lstvSchemaInOut.SelectedItems[0].Text == BOConfig1.Attributes.GetNamedItem("SchemaIn").Value) {
                                BOConfigItems.RemoveChild(BOConfig1);
                            }
                        }

                        // When the last item is gone and this configuration is the root's only
                        // child, the root is emptied and rebuilt with one placeholder
                        // configuration. The document then still has the BOConfiguration,
                        // BOConfigItems and BOConfigItem shape. A configuration that still has
                        // siblings keeps its empty BOConfigItems.
                        if (BOConfigItems.ChildNodes.Count == 0) {
                            if (xmlRoot.ChildNodes.Count == 1) {
                                xmlRoot.RemoveAll();
                                EmptyChildNodeFlag = true;
                                EmptyChildNode();
                            }
                        }
                    }

                    lstvSchemaInOut.Items.Remove(lstvSchemaInOut.SelectedItems[0]);

                    lstvSchemaInOut.Focus();
                    // Removing row 0 moves focus to the name box; removing a later row selects the
                    // row above it, for example removing row 3 selects row 2.
                    if (selectedItemIndex == 0) {
                        txtBOName.Focus();
                    }
                    else if (selectedItemIndex > 0) {


                        lstvSchemaInOut.Items[selectedItemIndex - 1].Selected = true;
                    }
                    else {
                        lstvSchemaInOut.Items[0].Selected = true;
                    }

                    SaveFlag = true;

                    // Clearing the name box raises TextChanged, which looks up BO = '' and finds
                    // the placeholder. The list then shows a single row with empty schema values.
                    if (EmptyChildNodeFlag) {
                        txtBOName.Clear();
                        txtBoDescrp.Clear();
                    }
                }

                catch (Exception ex) {
                    MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Remove", false),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            } finally {
                // This runs after the selection above. The list view is single-select, so
                // selecting row 0 here replaces that selection whenever any rows remain.
                if (lstvSchemaInOut.Items.Count > 0) {
                    lstvSchemaInOut.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Posts the document only when there are unsaved edits; otherwise the click shows nothing
        /// and the form stays open. sTempVariable gets the name before the post, so it is set even
        /// if the post throws. In that case SaveFlag stays true and the form stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            try {
                if (SaveFlag) {
                    clsHelper.sTempVariable = txtBOName.Text;
                    SaveBOConfig();
                    MessageBox.Show(clsHelper.getError("420055"), clsHelper.getTranslation("Business Object Configuration", false),
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    SaveFlag = false;
                    Close();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Save", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// This button is also the form's CancelButton, so Esc runs this handler. With unsaved
        /// edits, Yes posts the document and leaves the name in sTempVariable. No, or having
        /// nothing to save, sets sTempVariable to an empty string and closes without posting.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            try {
                if (SaveFlag) {
                    DialogResult SaveDialog = MessageBox.Show(clsHelper.getError("420054"), clsHelper.getTranslation("Business Object Configuration", false),
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    if (SaveDialog == DialogResult.Yes) {
                        SaveBOConfig();
                        MessageBox.Show(clsHelper.getError("420055"), clsHelper.getTranslation("Business Object Configuration", false),
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        clsHelper.sTempVariable = txtBOName.Text;
                        SaveFlag = false;
                        Close();
                        return;
                    }
                }
                clsHelper.sTempVariable = "";
                Close();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Rebuilds the list from the document whenever the name box text changes, and that
        /// includes changes made by code. When no configuration matches, the list is left empty and
        /// the description box keeps its old text.
        /// </summary>
        private void txtBOName_TextChanged(object sender, EventArgs e) {
            try {
                lstvSchemaInOut.Items.Clear();
                XmlNode xmlRoot = BOConfigDoc.DocumentElement;
                if (xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']") != null) {
                    XmlNode BOCConfig = null;
                    int ItemNumber = 0;
                    if (xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']") != null) {
                        BOCConfig = xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']");
                        txtBoDescrp.Text = BOCConfig.Attributes.GetNamedItem("Description").Value;
                        XmlNode BOConfigItems = BOCConfig.SelectSingleNode("BOConfigItems");
                        if (BOConfigItems != null) {
                            foreach (XmlNode BOConfig1 in BOConfigItems) {
                                // ItemNumber counts the rows added so far, so Items[ItemNumber] is
                                // the row just added. Three items give rows 0, 1 and 2.
                                lstvSchemaInOut.Items.Add(BOConfig1.Attributes.GetNamedItem("SchemaIn").Value);
                                lstvSchemaInOut.Items[ItemNumber].SubItems.Add(
                                    BOConfig1.Attributes.GetNamedItem("SchemaOut").Value);
                                ItemNumber++;
                            }
                        }
                    }

                    // When any rows exist, the first one is selected, which through the selection
                    // handler enables Remove.
                    lstvSchemaInOut.Focus();
                    if (lstvSchemaInOut.Items.Count > 0) {
                        lstvSchemaInOut.Items[0].Selected = true;
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Text Changed", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Remove is enabled only while exactly one row is selected; because the list is
        /// single-select, that means any selection.
        /// </summary>
        private void lstvSchemaInOut_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            try {
                if (lstvSchemaInOut.SelectedItems.Count == 1) {
                    btnRemove.Enabled = true;
                }
                else {
                    btnRemove.Enabled = false;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on item select", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// F9 here works like the schema-in browse button, including the "_out" proposal.
        /// </summary>
        private void txtSchmaIn_KeyUp(object sender, KeyEventArgs e) {
            try {
                if (e.KeyCode == Keys.F9) {
                    BrowseSchemaIn();
                    if (txtSchmaIn.Text != "" && txtSchmaIn.Text != null) {
                        txtSchemaOut.Text = txtSchmaIn.Text + "_out";
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// F9 here works like the schema-out browse button.
        /// </summary>
        private void txtSchemaOut_KeyUp(object sender, KeyEventArgs e) {
            try {
                if (e.KeyCode == Keys.F9) {
                    BrowseSchemaOut();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// F9 here opens the business object browse. Unlike the button, it does not call
        /// CheckForBO, so the list is refreshed only through TextChanged when the name actually
        /// changes.
        /// </summary>
        private void txtBOName_KeyUp(object sender, KeyEventArgs e) {
            try {
                if (e.KeyCode == Keys.F9) {
                    BrowseBO();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #region Methods

        /// <summary>
        /// The browse dialog gets the schema-in text box by reference with the key "IL". ShowDialog
        /// blocks until the dialog closes, so focus and selection are applied to whatever the
        /// dialog left in the box.
        /// </summary>
        private void BrowseSchemaIn() {
            try {
                frmNoLimitBrowse f = new frmNoLimitBrowse("IL", ref txtSchmaIn);
                f.ShowDialog(this);
                txtSchmaIn.Focus();
                txtSchmaIn.SelectAll();
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Same as BrowseSchemaIn but for the schema-out box, with the key "OL".
        /// </summary>
        private void BrowseSchemaOut() {
            try {
                frmNoLimitBrowse f = new frmNoLimitBrowse("OL", ref txtSchemaOut);
                f.ShowDialog(this);
                txtSchemaOut.Focus();
                txtSchemaOut.SelectAll();
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Both results are stored in fields for Add's failure branch. It returns true only when
        /// both checks return true. If the schema-in check throws, the schema-out check does not
        /// run.
        /// </summary>
        private bool ValidateForm() {
            try {
                bool FoundFlag = false;
                SchemaInExists = ValidateSchemaIn();
                SchemaOutExists = ValidateSchemaOut();

                if (SchemaInExists && SchemaOutExists) {
                    FoundFlag = true;
                }
                return FoundFlag;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the schema-in name as an "SC" lookup. The result is true whenever GetBOData
        /// returns normally, so a name the server does not accept can only show up as an exception
        /// that propagates to Add.
        /// </summary>
        private bool ValidateSchemaIn() {
            try {
                bool FlagFoundRow = false;
                SchemaIn = txtSchmaIn.Text;
                GetBOData(SchemaIn, "SC");
                FlagFoundRow = true;
                return FlagFoundRow;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Same as ValidateSchemaIn for the schema-out name.
        /// </summary>
        private bool ValidateSchemaOut() {
            try {
                bool FlagFoundRow = false;
                SchemaOut = txtSchemaOut.Text;
                GetBOData(SchemaOut, "SC");
                FlagFoundRow = true;
                return FlagFoundRow;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a Query request whose FunctionXMLIn key carries FunctionName as FileType and
        /// ItemName as FileName. The user name and company id are wrapped in CDATA; the language
        /// code is inserted as plain text. Nothing is returned; the call matters only through
        /// whether it throws.
        /// </summary>
        private void GetBOData(string ItemName, string FunctionName) {
            try {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<Report>");
                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Query</FunctionMethod>");
                sb.Append("<FunctionObject>COMGET</FunctionObject>");
                sb.Append("</FunctionInformation>");
                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");
                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");
                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sb.Append("<FunctionXMLIn><Query><Key><FileType><![CDATA[" + FunctionName + "]]></FileType><FileName><![CDATA[" + ItemName + "]]></FileName></Key></Query>");
                sb.Append("</FunctionXMLIn></FunctionData></Report>");

                // "TM" goes through callBOQueryNoCheck and every other file type through
                // callBOQuery. This form itself only passes "SC".
                if (FunctionName == "TM") {
                    clsHelper.callBOQueryNoCheck(sb.ToString());
                }
                else {
                    clsHelper.callBOQuery(sb.ToString());
                }



                FunctionName = null;
                ItemName = null;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// sTempVariable is cleared before the dialog opens, so the description box ends up empty
        /// unless the dialog writes a description into sTempVariable. The name arrives through the
        /// text box passed by reference with the key "BO".
        /// </summary>
        private void BrowseBO() {
            try {
                clsHelper.sTempVariable = "";
                frmNoLimitBrowse f = new frmNoLimitBrowse("BO", ref txtBOName);
                f.ShowDialog(this);
                txtBOName.Focus();
                txtBOName.SelectAll();
                txtBoDescrp.Text = clsHelper.sTempVariable;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Posts an Update request with the file type "BC" and the file name "BOCONFIG". The body
        /// is the whole root element, so every configuration in the document is sent, not just the
        /// one on screen.
        /// </summary>
        private void SaveBOConfig() {
            try {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<Report>");
                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Update</FunctionMethod>");
                sb.Append("<FunctionObject>COMSET</FunctionObject>");
                sb.Append("</FunctionInformation>");
                sb.Append("<FunctionCredentials>");
                sb.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sb.Append("<Password/>");
                sb.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sb.Append("<CompanyPassword/>");
                sb.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sb.Append("<LogLevel/>");
                sb.Append("<ServiceAccount/>");
                sb.Append("<ExtendedData>");
                sb.Append("<Logon><reporting>Y</reporting></Logon>");
                sb.Append("</ExtendedData>");
                sb.Append("</FunctionCredentials>");
                sb.Append("<FunctionRequest><Printer/><Schema/>");
                sb.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sb.Append("<ReportName>Customer Query</ReportName>");
                sb.Append("<ReportExtractType/>");
                sb.Append("</FunctionRequest>");
                sb.Append("<FunctionData>");
                sb.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>BC</filetype>");
                sb.Append("<filename>BOCONFIG</filename>");
                sb.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                sb.Append("<FunctionXMLIn>");
                // OuterXml serializes the root with all its children, so the edits from Add and
                // Remove, including any placeholder, are what the server receives.
                sb.Append(BOConfigDoc.DocumentElement.OuterXml.ToString());
                sb.Append("</FunctionXMLIn></FunctionData></Report>");

                clsHelper.callBOQuery(sb.ToString());
                sb = null;
                // This only runs when the post returns normally. After it the form cannot read the
                // document again, which is why both callers close straight after saving.
                BOConfigDoc = null;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Puts BOName into the name box and, when a configuration matches, its Description
        /// attribute into the description box. The list is filled by TextChanged, which setting the
        /// box raises only when the text actually changes.
        /// </summary>
        private void LoadforChange()
        {
            try
            {
                if(BOName != "" || BOName != null)
                {
                    XmlNode xmlRoot;

                    txtBOName.Text = BOName;
                    xmlRoot = BOConfigDoc.DocumentElement;

                    // The Description attribute must exist on a matching configuration;
                    // GetNamedItem returns null when it is missing, and reading Value then throws.
                    if (xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + BOName + "']") != null)
                    {
                        XmlNode xmlBOConfig;
                        xmlBOConfig = xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + BOName + "']");
                        txtBoDescrp.Text = xmlBOConfig.Attributes.GetNamedItem("Description").Value;
                        XmlNode xmlBOConfigItems = xmlBOConfig.SelectSingleNode("BOConfigItems");

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rebuilds the list and description from the document for the current name, the same way
        /// TextChanged does. Unlike the private helpers around it, it reports its own errors
        /// instead of rethrowing them.
        /// </summary>
        private void CheckForBO() {
            try {
                lstvSchemaInOut.Items.Clear();
                XmlNode xmlRoot = BOConfigDoc.DocumentElement;
                if (xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']") != null) {
                    XmlNode BOCConfig = null;
                    int ItemNumber = 0;
                    if (xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']") != null) {
                        BOCConfig = xmlRoot.SelectSingleNode("BOConfiguration [@BO = '" + txtBOName.Text + "']");
                        txtBoDescrp.Text = BOCConfig.Attributes.GetNamedItem("Description").Value;
                        XmlNode BOConfigItems = BOCConfig.SelectSingleNode("BOConfigItems");
                        if (BOConfigItems != null) {
                            // Each item needs both SchemaIn and SchemaOut attributes; a missing
                            // one makes GetNamedItem return null, and reading Value throws into
                            // the catch below.
                            foreach (XmlNode BOConfig1 in BOConfigItems) {
                                lstvSchemaInOut.Items.Add(BOConfig1.Attributes.GetNamedItem("SchemaIn").Value);
                                lstvSchemaInOut.Items[ItemNumber].SubItems.Add(
                                    BOConfig1.Attributes.GetNamedItem("SchemaOut").Value);
                                ItemNumber++;
                            }
                        }
                    }

                    lstvSchemaInOut.Focus();
                    if (lstvSchemaInOut.Items.Count > 0) {
                        lstvSchemaInOut.Items[0].Selected = true;
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Text Changed", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Appends a placeholder configuration with an empty BO and Description, holding one
        /// BOConfigItem whose SchemaOut and SchemaIn are both empty. Remove calls it right after
        /// emptying the root, so the lookup for BO = '' finds this new node.
        /// </summary>
        private void EmptyChildNode() {
            try {
                XmlNode xmlRoot = BOConfigDoc.DocumentElement;

                XmlElement BOConigNew = BOConfigDoc.CreateElement("BOConfiguration");
                BOConfigDoc.DocumentElement.AppendChild(BOConigNew);

                XmlAttribute BONamePo = BOConfigDoc.CreateAttribute("BO");
                BONamePo.Value = "";
                BOConigNew.Attributes.Append(BONamePo);


                XmlAttribute BODescriptionPo = BOConfigDoc.CreateAttribute("Description");
                BODescriptionPo.Value = "";
                BOConigNew.Attributes.Append(BODescriptionPo);

                XmlNode existingNode = xmlRoot.SelectSingleNode("BOConfiguration [@BO = '']");
                XmlNode existingNodeChild = existingNode.SelectSingleNode("BOConfigItems");

                // The BOConfigItems container is added to the node found by the lookup, which is
                // the node appended above.
                XmlElement BOConfigsPo = BOConfigDoc.CreateElement("BOConfigItems");
                existingNode.AppendChild(BOConfigsPo);

                XmlNode BoConfigItems = existingNode.SelectSingleNode("BOConfigItems");


                XmlElement BOConfigItem = BOConfigDoc.CreateElement("BOConfigItem");
                BoConfigItems.AppendChild(BOConfigItem);
                
                XmlAttribute BOConfigSchemaOut = BOConfigDoc.CreateAttribute("SchemaOut");
                BOConfigSchemaOut.Value = "";
                
                XmlAttribute BOConfigSchemaIn = BOConfigDoc.CreateAttribute("SchemaIn");
                BOConfigSchemaIn.Value = "";
                
                BOConfigItem.Attributes.Append(BOConfigSchemaOut);
                BOConfigItem.Attributes.Append(BOConfigSchemaIn);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Enables Remove only when the list has more than one row; otherwise the button is left as
        /// it is.
        /// </summary>
        private void EnableRemoveButton() {
            try {
                if (lstvSchemaInOut.Items.Count > 1) {
                    btnRemove.Enabled = true;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Disables Remove only when the list has exactly one row; otherwise the button is left as
        /// it is.
        /// </summary>
        private void DisableRemoveButton() {
            try {
                if (lstvSchemaInOut.Items.Count == 1) {
                    btnRemove.Enabled = false;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Each caption's current text is the lookup key for its translation, so this must run
        /// before any code replaces those captions. Button captions pass true as the second
        /// argument; the window title, labels, text boxes, columns and group box pass false.
        /// </summary>
        private void Translate() {
            try {
                Text = clsHelper.getTranslation(Text,false);
                txtBOName.Text = clsHelper.getTranslation(txtBOName.Text,false);
                txtBoDescrp.Text = clsHelper.getTranslation(txtBoDescrp.Text,false);
                lstcolSchemaIn.Text = clsHelper.getTranslation(lstcolSchemaIn.Text,false);
                lstcolSchemaout.Text = clsHelper.getTranslation(lstcolSchemaout.Text,false);
                lblBOName.Text = clsHelper.getTranslation(lblBOName.Text,false);
                lblBodescription.Text = clsHelper.getTranslation(lblBodescription.Text,false);
                lblSchemaIn.Text = clsHelper.getTranslation(lblSchemaIn.Text,false);
                lblSchemaOut.Text = clsHelper.getTranslation(lblSchemaOut.Text,false);
                btnAdd.Text = clsHelper.getTranslation(btnAdd.Text,true);
                btnRemove.Text = clsHelper.getTranslation(btnRemove.Text,true);
                btnSave.Text = clsHelper.getTranslation(btnSave.Text,true);
                btnClose.Text = clsHelper.getTranslation(btnClose.Text,true);
                grpBOConfig.Text = clsHelper.getTranslation(grpBOConfig.Text,false);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        #endregion
    }
}
