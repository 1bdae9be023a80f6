namespace SRS_Reporting_Services_Server.OpenOtherMenu {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using System.Text;

    /// <summary>
    /// A fixed-size dialog where the user picks an operator group and an operator. On OK, the
    /// selection is written to static fields of clsModule and the form closes; Cancel closes
    /// through CancelButton and writes nothing.
    /// </summary>
    public class frmOpenOtherArchive : Form {
        /// <summary>
        /// Holds one OperatorItem per operator row returned by the query in GetOperXml, in response
        /// order. GetGroupXml later adds group names to these items. The reference is dropped when
        /// the form closes.
        /// </summary>
        private OperatorItemCollection OperatorCollection;
        private IContainer components;
        private GroupBox grpMain;
        private Label lblGroup;
        private ComboBox cboOperator;
        private ComboBox cboGroups;
        private Label lblOperator;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// All data loading happens in the Load handler, not here, so constructing the form makes
        /// no backend query.
        /// </summary>
        public frmOpenOtherArchive()
            : base() {
                this.InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container's components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOpenOtherArchive));
            this.grpMain = new GroupBox();
            this.lblGroup = new Label();
            this.cboOperator = new ComboBox();
            this.cboGroups = new ComboBox();
            this.lblOperator = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMain
            // 
            this.grpMain.Controls.Add(this.lblGroup);
            this.grpMain.Controls.Add(this.cboOperator);
            this.grpMain.Controls.Add(this.cboGroups);
            this.grpMain.Controls.Add(this.lblOperator);
            this.grpMain.Location = new Point(12, 12);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new Size(334, 88);
            this.grpMain.TabIndex = 0;
            this.grpMain.TabStop = false;
            this.grpMain.Text = "Select option";
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new Point(6, 25);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new Size(82, 13);
            this.lblGroup.TabIndex = 2;
            this.lblGroup.Text = "Operator group";
            // 
            // cboOperator
            // 
            this.cboOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboOperator.FormattingEnabled = true;
            this.cboOperator.Location = new Point(108, 53);
            this.cboOperator.Name = "cboOperator";
            this.cboOperator.Size = new Size(209, 21);
            this.cboOperator.TabIndex = 2;
            // 
            // cboGroups
            // 
            this.cboGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboGroups.FormattingEnabled = true;
            this.cboGroups.Location = new Point(108, 22);
            this.cboGroups.Name = "cboGroups";
            this.cboGroups.Size = new Size(209, 21);
            this.cboGroups.TabIndex = 0;
            this.cboGroups.SelectedIndexChanged += new EventHandler(this.cboGroups_SelectedIndexChanged);
            // 
            // lblOperator
            // 
            this.lblOperator.AutoSize = true;
            this.lblOperator.Location = new Point(6, 56);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new Size(51, 13);
            this.lblOperator.TabIndex = 3;
            this.lblOperator.Text = "Operator";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(190, 106);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(271, 106);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmOpenOtherArchive
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(359, 136);
            this.Controls.Add(this.grpMain);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpenOtherArchive";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Open Other Users Archive";
            this.Load += new EventHandler(this.frmOpenOtherArchive_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmOpenOtherArchive_FormClosed);
            this.grpMain.ResumeLayout(false);
            this.grpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Captions are translated before the combos are filled, so the dialog text is translated
        /// even if a query fails. Any exception from either step is shown here, and the form stays
        /// open with whatever items were added before the failure.
        /// </summary>
        private void frmOpenOtherArchive_Load(object sender, EventArgs e)
        {
            try
            {

                TranslateFormItems();
                FillComboItems();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load",false), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// The collection is rebuilt on every Load, so dropping it here leaves nothing stale if the
        /// form instance is shown again.
        /// </summary>
        private void frmOpenOtherArchive_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.OperatorCollection = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close",false), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Errors from ShowOtherArchive are shown here and the dialog stays open. For example, a
        /// null SelectedItem after a failed load is reported here rather than crashing the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOtherArchive();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Archive show",false), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Index 0 is always the "All - All Groups" entry, because FillComboItems adds it first.
        /// Choosing it only disables the operator combo and leaves its current items in place. This
        /// handler also fires when FillComboItems sets SelectedIndex in code, not only on user
        /// clicks.
        /// </summary>
        private void cboGroups_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                if (cboGroups.SelectedIndex == 0)
                {
                    cboOperator.Enabled = false;
                }
                else
                {
                    // Keeps the text before the first '-' as the group code, so "G1 - Sales" gives
                    // "G1" after trimming.
                    string[] SelectItem = cboGroups.SelectedItem.ToString().Split('-');
                    string SelectCode = SelectItem[0].Trim();
                    UpdateOperatorCombo(SelectCode);
                    cboOperator.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item select",false), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// Rebuilds the operator list so it holds only operators whose GroupCode exactly equals the
        /// given code, using case-sensitive string equality. Index 0 is always the all-operators
        /// entry.
        /// </summary>
        private void UpdateOperatorCombo(string SelectedItem) {
            try
            {
                cboOperator.Items.Clear();
                cboOperator.Items.Add("All - All Operators");
                foreach (OperatorItem itm in this.OperatorCollection)
                {
                    if (itm.GroupCode == SelectedItem)
                    {
                        cboOperator.Items.Add(itm.OperatorCode + " - " + itm.OpertorName);
                    }
                }
                // Resetting to index 0 means a group change always falls back to "all operators"
                // rather than keeping the previous pick.
                cboOperator.SelectedIndex = 0;
                SelectedItem = null;
            }
            catch (Exception ex)
            {
                // Exceptions go back to the event handler that called this method, which shows the
                // message.
                throw ex;
            }
        }
        /// <summary>
        /// The flag srsMenuItemAdded is the only mark this form sets that tells OK apart from
        /// Cancel. Close is called without assigning DialogResult.
        /// </summary>
        private void ShowOtherArchive() {
            try
            {
                clsModule.srsMenuItemAdded = true;
                // Both the indexes and the display texts are stored. An index of 0 means the "All"
                // entry in either list.
                clsModule.GroupIndex = cboGroups.SelectedIndex;
                clsModule.OperatorIndex = cboOperator.SelectedIndex;
                clsModule.GroupText = cboGroups.SelectedItem.ToString();
                clsModule.OperatorText = cboOperator.SelectedItem.ToString();
                this.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each caption is passed through clsHelper.getTranslation with its designer text as the
        /// key. This must run only once per form instance, since later runs would look up
        /// already-translated text.
        /// </summary>
        private void TranslateFormItems() {
            try
            {
                this.Text = clsHelper.getTranslation(this.Text,false);
                grpMain.Text = clsHelper.getTranslation(this.grpMain.Text,false);
                lblGroup.Text = clsHelper.getTranslation(this.lblGroup.Text,false);
                lblOperator.Text = clsHelper.getTranslation(this.lblOperator.Text,false);
                btnCancel.Text = clsHelper.getTranslation(this.btnCancel.Text,false);
                btnOK.Text = clsHelper.getTranslation(this.btnOK.Text,false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetOperXml must run before GetGroupXml, because GetGroupXml only annotates items already
        /// in the collection. Groups are listed in the order their first operator appears. For
        /// example, operators A(G1), B(G2), C(G1) give groups All, G1, G2 and operators All, A, B,
        /// C. A group with no operators is never listed.
        /// </summary>
        private void FillComboItems() {
            try
            {
                cboGroups.Items.Add(clsHelper.getTranslation("All - All Groups",false));
                cboOperator.Items.Add(clsHelper.getTranslation("All - All Operators",false));
                this.OperatorCollection = new OperatorItemCollection();
                GetOperXml();
                GetGroupXml();
                foreach (OperatorItem itm in this.OperatorCollection)
                {
                    if (itm.NewGroup)
                    {
                        cboGroups.Items.Add(itm.GroupCode + " - " + itm.GroupName);
                    }
                    cboOperator.Items.Add(itm.OperatorCode + " - " + itm.OpertorName);
                }
                // Setting index 0 fires cboGroups_SelectedIndexChanged, which disables the
                // operator combo. The full operator list stays visible but cannot be changed until
                // a group is picked.
                cboGroups.SelectedIndex = 0;
                cboOperator.SelectedIndex = 0;
                // Only users who may view group archives but not all archives are locked to their
                // own group. A matching item gets selected, which rebuilds the operator list and
                // enables it, and then the group combo is disabled. If no item matches, nothing is
                // locked.
                if (!clsHelper.allowedToViewAllArc && clsHelper.allowedToViewGroupArc) {
                    for (int i = 0; i < cboGroups.Items.Count; i++) {
                        // The code must be followed by the " - " separator, so only the item for
                        // that exact group code matches. Each selection also rebuilds the
                        // operator list for that group.
                        if (cboGroups.Items[i].ToString().StartsWith(clsHelper.operatorGroup + " - ")) {
                            cboGroups.SelectedIndex = i;
                            cboGroups.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Queries the AdmOperGroup table for GroupCode and Name through clsHelper.callBOQuery. It
        /// then copies each group's name onto every operator in that group.
        /// </summary>
        private void GetGroupXml() {
            try
            {

                bool NewGroup = false;
                string strGroupCode;
                string strGroupName;
                StringBuilder xmlString = new StringBuilder();

                xmlString.Append("<Report>");
                xmlString.Append("<FunctionInformation>");
                xmlString.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlString.Append("<FunctionObject>COMFND</FunctionObject>");
                xmlString.Append("</FunctionInformation>");
                xmlString.Append("<FunctionCredentials>");
                xmlString.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlString.Append("<Password/>");
                xmlString.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlString.Append("<CompanyPassword/>");
                xmlString.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlString.Append("<LogLevel/>");
                xmlString.Append("<ServiceAccount/>");
                xmlString.Append("<ExtendedData>");
                xmlString.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlString.Append("</ExtendedData>");
                xmlString.Append("</FunctionCredentials>");
                xmlString.Append("<FunctionRequest><Printer/><Schema/>");
                xmlString.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlString.Append("<ReportName>Customer Query</ReportName>");
                xmlString.Append("<ReportExtractType/>");
                xmlString.Append("</FunctionRequest>");
                xmlString.Append("<FunctionData>");
                xmlString.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlString.Append("<FunctionXMLIn><Query><TableName>AdmOperGroup</TableName>");
                xmlString.Append("<ReturnRows>999999</ReturnRows><Columns><Column>GroupCode</Column>");
                xmlString.Append("<Column>Name</Column></Columns></Query></FunctionXMLIn></FunctionData></Report>");

                XmlDocument XMLstructure = new XmlDocument();
                // A reply that is not well-formed XML makes LoadXml throw, and the Load handler
                // shows the error.
                XMLstructure.LoadXml(clsHelper.callBOQuery(xmlString.ToString()));
                XmlNodeList nodeList;
                // The "//" path matches Row elements under any AdmOperGroup element, wherever it
                // sits in the response.
                nodeList = XMLstructure.SelectNodes("//AdmOperGroup/Row");
                foreach (XmlNode node in nodeList)
                {

                    // Reset for each group row, so the first-operator mark is decided per group.
                    // If a group code appears in two rows, the first operator is already marked,
                    // no second operator is marked, and the later row's name wins.
                    NewGroup = false;
                    // SelectSingleNode returns null when a column element is missing, so reading
                    // InnerText then throws NullReferenceException, which reaches the Load
                    // handler.
                    strGroupCode = node.SelectSingleNode("GroupCode").InnerText;
                    strGroupName = node.SelectSingleNode("Name").InnerText;
                    foreach (OperatorItem itm in this.OperatorCollection)
                    {
                        if (itm.GroupCode == strGroupCode)
                        {
                            itm.GroupName = strGroupName;
                            // Only the first matching operator gets NewGroup = true. That is the
                            // item that makes FillComboItems add the group exactly once.
                            if (!NewGroup)
                            {
                                itm.NewGroup = true;
                            }
                            NewGroup = true;
                        }
                    }
                }
                xmlString = null;
                XMLstructure = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Queries the AdmOperator table for the operator code, name and group code, and appends
        /// one item per returned row. Group name and NewGroup stay empty and false until
        /// GetGroupXml runs. The collection must already be created, because this method only adds
        /// to it.
        /// </summary>
        private void GetOperXml() {
            try
            {
                StringBuilder xmlString = new StringBuilder();

                xmlString.Append("<Report>");
                xmlString.Append("<FunctionInformation>");
                xmlString.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlString.Append("<FunctionObject>COMFND</FunctionObject>");
                xmlString.Append("</FunctionInformation>");
                xmlString.Append("<FunctionCredentials>");
                xmlString.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlString.Append("<Password/>");
                xmlString.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlString.Append("<CompanyPassword/>");
                xmlString.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlString.Append("<LogLevel/>");
                xmlString.Append("<ServiceAccount/>");
                xmlString.Append("<ExtendedData>");
                xmlString.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlString.Append("</ExtendedData>");
                xmlString.Append("</FunctionCredentials>");
                xmlString.Append("<FunctionRequest><Printer/><Schema/>");
                xmlString.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlString.Append("<ReportName>Customer Query</ReportName>");
                xmlString.Append("<ReportExtractType/>");
                xmlString.Append("</FunctionRequest>");
                xmlString.Append("<FunctionData>");
                xmlString.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlString.Append("<FunctionXMLIn><Query><TableName>AdmOperator</TableName>");
                xmlString.Append("<ReturnRows>999999</ReturnRows><Columns><Column>Operator</Column>");
                xmlString.Append("<Column>Name</Column><Column>GroupCode</Column></Columns></Query></FunctionXMLIn></FunctionData></Report>");

                XmlDocument XMLstructure = new XmlDocument();
                XMLstructure.LoadXml(clsHelper.callBOQuery(xmlString.ToString()));
                XmlNodeList nodeList;
                nodeList = XMLstructure.SelectNodes("//AdmOperator/Row");
                foreach (XmlNode node in nodeList)
                {
                    // Rows with the same operator code are not merged, so each one becomes its own
                    // combo entry.
                    OperatorItem itm = new OperatorItem();
                    itm.OperatorCode = node.SelectSingleNode("Operator").InnerText;
                    itm.OpertorName = node.SelectSingleNode("Name").InnerText;
                    itm.GroupCode = node.SelectSingleNode("GroupCode").InnerText;
                    itm.GroupName = "";
                    itm.NewGroup = false;
                    this.OperatorCollection.Add(itm);
                    itm = null;
                }
                xmlString = null;
                XMLstructure = null;
                nodeList = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
            
    }
}
