/*
 * Restores a report-run dialog's saved control state from XML, switches prompt controls on and off
 * by a selection code, checks the prompts and starts the run. UpdateFormPreference picks one XML
 * source: the schedule's ReportOptions when a schedule is set, otherwise the operator-wide
 * preference document. It walks the tab pages and nested group boxes, matching XML nodes to
 * controls by Name, and copies the saved output options into form properties. RunReport reads the
 * report control node, calls ValidateRunPrompts, checks the control file and the Crystal
 * parameters, saves preferences and dispatches on the control's Type. The rule codes "A", "S", "R"
 * and "L" are shared by DisableControls and ValidateRunGroupBox.
 */
namespace SRS_Reporting_Services_Server {
    using System;
    using System.IO;
    using System.Xml;
    using System.Data;
    using System.Text;
    using System.ComponentModel;
    using System.Windows.Forms;
    using SRS_Reporting_Services_Server.ComboCollection;
    using BELMEVELCrystalGuiClient;
    using BELMEVELReportingService.Classes;


    public partial class frmRunReport : System.Windows.Forms.Form {

        #region "Function to Update Form Preferences"
        /// <summary>
        /// Each lookup that finds nothing ends the method quietly, so a report with no stored
        /// preferences keeps the control values it was designed with. Only bad content throws, such
        /// as a non-boolean Selected attribute or a non-numeric index.
        /// </summary>
        public void UpdateFormPreference() {
            try {
                //IF Report Schedule if found else it Pass the Generic Settings
                if (this.srsReportSchedule != null) {
                    // When a schedule exists but its ReportOptions is null, nothing is restored at
                    // all. The operator-wide preferences in the else branch are used only when
                    // there is no schedule.
                    if (this.srsReportSchedule.ReportOptions != null) {
                        System.Xml.XmlDocument xmlPrefere = new System.Xml.XmlDocument();
                        // LoadXml throws XmlException on malformed text, and the catch below
                        // passes it on to the caller.
                        xmlPrefere.LoadXml(this.srsReportSchedule.ReportOptions);
                        //Load Form Preference
                        if (xmlPrefere.DocumentElement.SelectSingleNode("FormXML") == null)
                            return;
                        // The expected nesting is root, then FormXML, then Report with Id equal to
                        // NodeName, then TabPage with a Name attribute, then control nodes keyed
                        // by control Name. NodeName and control names are placed inside single
                        // quotes in the XPath, so they must not contain an apostrophe.
                        XmlNode nodeXMLForm = xmlPrefere.DocumentElement.SelectSingleNode("FormXML");
                        //if prefenece for current form not -found exit
                        if (nodeXMLForm.SelectSingleNode("Report [@Id = '" + this.NodeName + "']") == null)
                            return;
                        //Save the Tab Page
                        XmlNode nodeReport = nodeXMLForm.SelectSingleNode("Report [@Id = '" + this.NodeName + "']");
                        // Holds the last page in TabPages order whose Selected attribute parses
                        // true. The selection is applied only after every page and the output
                        // options have been restored.
                        TabPage tabPageSelected = null;
                        foreach(TabPage tabPage in this.tabControl.TabPages) {
                            if(nodeReport.SelectSingleNode("TabPage [@Name = '" + tabPage.Name + "']") != null) {
                                XmlNode nodeTabPage = nodeReport.SelectSingleNode("TabPage [@Name = '" + tabPage.Name + "']");
                                if(nodeTabPage.Attributes.GetNamedItem("Selected") != null) {
                                    // bool.Parse accepts "true" or "false" in any case, with
                                    // surrounding spaces, and throws FormatException for any other
                                    // text.
                                    bool tabSelected = bool.Parse(nodeTabPage.Attributes.GetNamedItem("Selected").Value);
                                    if (tabSelected)
                                        tabPageSelected = tabPage;
                                }
                                // Controls are restored on every page that has a node, whether or
                                // not that page is the selected one.
                                UpdateTabPreferenceItems(tabPage, nodeTabPage);
                            }
                        }
                        //S 47225 - To Read Output Options
                        UpdateOutputOptionsPreference(nodeReport);
                        //Selecte the Tab Page which is defined in Form Preference
                        if(tabPageSelected != null)
                            this.tabControl.SelectedTab = tabPageSelected;
                        xmlPrefere = null;
                    }
                }
                else {
                    //Check no form Preferences
                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms") == null)
                        return;
                    // The "//" prefix finds a Forms element under an OperatorPreferences element
                    // at any depth of the global preference document.
                    XmlNode nodeXMLForm = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms");
                    //if prefenece for current form not -found exit
                    if (nodeXMLForm.SelectSingleNode("Report [@Id = '" + this.NodeName + "']") == null)
                        return;
                    //Save the Tab Page
                    XmlNode nodeReport = nodeXMLForm.SelectSingleNode("Report [@Id = '" + this.NodeName + "']");
                    // Same steps as the schedule branch, including the selected-tab rule. A change
                    // to one branch needs the same change in the other.
                    TabPage tabPageSelected = null;
                    foreach(TabPage tabPage in this.tabControl.TabPages) {
                        if(nodeReport.SelectSingleNode("TabPage [@Name = '" + tabPage.Name + "']") != null) {
                            XmlNode nodeTabPage = nodeReport.SelectSingleNode("TabPage [@Name = '" + tabPage.Name + "']");
                            if(nodeTabPage.Attributes.GetNamedItem("Selected") != null) {
                                bool tabSelected = bool.Parse(nodeTabPage.Attributes.GetNamedItem("Selected").Value);
                                if (tabSelected)
                                    tabPageSelected = tabPage;
                            }
                            UpdateTabPreferenceItems(tabPage, nodeTabPage);
                        }
                    }
                    //S 47225 - To Read Output Options
                    UpdateOutputOptionsPreference(nodeReport);
                    //Selecte the Tab Page which is defined in Form Preference
                    if(tabPageSelected != null)
                        this.tabControl.SelectedTab = tabPageSelected;
                }			    
            }
			catch (System.Exception ex){
				// Rethrown to the caller, so a parse failure leaves the controls restored so far
				// in their new state.
				throw ex;
			}
        }

        /// <summary>
        /// Only direct children of the page are visited, and the dispatch compares the exact
        /// runtime type name, so a subclass of ComboBox or TextBox is skipped. Radio buttons and
        /// list buttons are restored only when they sit inside a group box (see
        /// UpdateGroupPreference).
        /// </summary>
        private void UpdateTabPreferenceItems(System.Windows.Forms.TabPage tabPage, XmlNode TabNode) {
            try {
                foreach(System.Windows.Forms.Control ctrControl in tabPage.Controls) {
                    if (ctrControl.GetType().Name == "ComboBox") {
                        System.Windows.Forms.ComboBox cboCombo = (System.Windows.Forms.ComboBox)ctrControl;
                        UpdateComboPreference(cboCombo, TabNode);
                    }
                    if(ctrControl.GetType().Name == "CheckBox") {
                        System.Windows.Forms.CheckBox chkCheck = (System.Windows.Forms.CheckBox)ctrControl;
                        UpdateCheckPreference(chkCheck, TabNode);
                    }
                    if(ctrControl.GetType().Name == "TextBox") {
                        System.Windows.Forms.TextBox txtText = (System.Windows.Forms.TextBox)ctrControl;
                        UpdateTextPreference(txtText, TabNode);
                    }
                    if(ctrControl.GetType().Name == "GroupBox") {
                        System.Windows.Forms.GroupBox grpBox = (System.Windows.Forms.GroupBox)ctrControl;
                        UpdateGroupPreference(grpBox, TabNode);
                    }
                }
                // These assignments clear only the local parameter copies and have no effect on
                // the caller.
                tabPage = null;
                TabNode = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Restores the stored SelectedIndex. A stored index at or past the item count falls back
        /// to 0, for example a saved 5 with 3 items gives index 0. With an empty list, 0 itself is
        /// out of range and the setter throws. A stored -1 clears the selection.
        /// </summary>
        private void UpdateComboPreference(System.Windows.Forms.ComboBox UpdateCombo, XmlNode TabNode) {
            try {
                if(TabNode.SelectSingleNode("ComboBox [@Name = '" + UpdateCombo.Name + "']") == null)
                    return;
                XmlNode nodeCombo = TabNode.SelectSingleNode("ComboBox [@Name = '" + UpdateCombo.Name + "']");
                if(nodeCombo.Attributes.GetNamedItem("SelectedIndex") == null)
                    return;
                // int.Parse throws FormatException for non-numeric text, and the exception is
                // rethrown.
                int intSelectedIndex = int.Parse(nodeCombo.Attributes.GetNamedItem("SelectedIndex").Value);              
                if (intSelectedIndex >= UpdateCombo.Items.Count)   // iTEam Version Changes
                    UpdateCombo.SelectedIndex = 0;
                else
                    UpdateCombo.SelectedIndex = intSelectedIndex;
                // For cboTheme, the configured default theme replaces the restored index. This
                // happens only when templateType is not "X", the combo is enabled,
                // saveOptionsDefault is set and defaultTheme is non-empty.
                if(UpdateCombo.Name == "cboTheme") {
                    if(clsHelper.templateType == "X")
                        return;
                    //Check for Default Theme if defined
                    if (UpdateCombo.Enabled) {
                        if(clsHelper.saveOptionsDefault) {
                            if(clsHelper.defaultTheme != "")
                                UpdateCombo.SelectedItem = clsHelper.defaultTheme;
                        }
                    }
                }
                UpdateCombo = null;
                TabNode = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// A missing node or missing Checked attribute leaves the box as it is. Setting Checked
        /// raises the box's CheckedChanged handlers in the usual WinForms way.
        /// </summary>
        private void UpdateCheckPreference(System.Windows.Forms.CheckBox UpdateCheck, XmlNode TabNode) {
            try {
                if(TabNode.SelectSingleNode("CheckBox [@Name = '" + UpdateCheck.Name + "']") == null)
                    return;
                XmlNode nodeCheck = TabNode.SelectSingleNode("CheckBox [@Name = '" + UpdateCheck.Name + "']");
                if(nodeCheck.Attributes.GetNamedItem("Checked") == null)
                    return;
                bool blnChecked = bool.Parse(nodeCheck.Attributes.GetNamedItem("Checked").Value);
                UpdateCheck.Checked = blnChecked;
                UpdateCheck = null;
                TabNode = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Called only from UpdateGroupPreference. With AutoCheck on, checking one radio button
        /// unchecks its siblings in the same group, so when several nodes say true, the last button
        /// visited stays checked.
        /// </summary>
        private void UpdateRadioPreference(System.Windows.Forms.RadioButton UpdateRadioButton, XmlNode GroupNode) {
            try {
                if(GroupNode.SelectSingleNode("RadioButton [@Name = '" + UpdateRadioButton.Name + "']") == null)
                    return;
                XmlNode nodeCheck = GroupNode.SelectSingleNode("RadioButton [@Name = '" + UpdateRadioButton.Name + "']");
                if(nodeCheck.Attributes.GetNamedItem("Checked") == null)
                    return;
                bool blnChecked = bool.Parse(nodeCheck.Attributes.GetNamedItem("Checked").Value);
                UpdateRadioButton.Checked = blnChecked;
                UpdateRadioButton = null;
                GroupNode = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Copies the stored Tag attribute into the button's Tag as a string. Buttons reach here
        /// only through the name filter in UpdateGroupPreference.
        /// </summary>
        private void UpdateButtonPreference(System.Windows.Forms.Button UpdateButton, XmlNode GroupNode) {
            try {
                if(GroupNode.SelectSingleNode("Button [@Name = '" + UpdateButton.Name + "']") == null)
                    return;
                XmlNode nodeCheck = GroupNode.SelectSingleNode("Button [@Name = '" + UpdateButton.Name + "']");
                if(nodeCheck.Attributes.GetNamedItem("Tag") == null)
                    return;
                UpdateButton.Tag = nodeCheck.Attributes.GetNamedItem("Tag").Value;
                UpdateButton = null;
                GroupNode = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// The stored Text attribute replaces the box's text as is. An empty attribute value clears
        /// the box.
        /// </summary>
        private void UpdateTextPreference(System.Windows.Forms.TextBox UpdateTextBox, XmlNode TabNode) {
            try {
                if(TabNode.SelectSingleNode("TextBox [@Name = '" + UpdateTextBox.Name + "']") == null)
                    return;
                XmlNode nodeText = TabNode.SelectSingleNode("TextBox [@Name = '" + UpdateTextBox.Name + "']");
                if(nodeText.Attributes.GetNamedItem("Text") == null)
                    return;
                UpdateTextBox.Text = nodeText.Attributes.GetNamedItem("Text").Value;
                UpdateTextBox = null;
                TabNode = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Looks up the GroupBox node under the node passed in, which is a TabPage node or, for
        /// nested groups, the parent GroupBox node. The XML nesting must therefore mirror the
        /// control nesting. If the group's node is missing, none of its children, nested groups
        /// included, are restored.
        /// </summary>
        private void UpdateGroupPreference(System.Windows.Forms.GroupBox UpdateGroupBox, XmlNode TabNode) {
            try {
                if(TabNode.SelectSingleNode("GroupBox [@Name = '" + UpdateGroupBox.Name + "']") == null)
                    return;
                XmlNode nodeGroup = TabNode.SelectSingleNode("GroupBox [@Name = '" + UpdateGroupBox.Name + "']");
                foreach(System.Windows.Forms.Control ctrControl in UpdateGroupBox.Controls) {
                    if (ctrControl.GetType().Name == "ComboBox") {
                        System.Windows.Forms.ComboBox cboCombo = (System.Windows.Forms.ComboBox)ctrControl;
                        UpdateComboPreference(cboCombo, nodeGroup);
                    }
                    if(ctrControl.GetType().Name == "CheckBox") {
                        System.Windows.Forms.CheckBox chkCheck = (System.Windows.Forms.CheckBox)ctrControl;
                        UpdateCheckPreference(chkCheck, nodeGroup);
                    }
                    if(ctrControl.GetType().Name == "TextBox") {
                        System.Windows.Forms.TextBox txtText = (System.Windows.Forms.TextBox)ctrControl;
                        UpdateTextPreference(txtText, nodeGroup);
                    }
                    if(ctrControl.GetType().Name == "RadioButton") {
                        System.Windows.Forms.RadioButton radButton = (System.Windows.Forms.RadioButton)ctrControl;
                        UpdateRadioPreference(radButton, nodeGroup);
                    }
                    //S 37342 - 02 To Fix Issues in List Button .. System Reads and returns the wrong values
                    if (ctrControl.GetType().Name == "Button") {
                        // Only buttons whose names start with "btn" and end with "list" are
                        // restored, both case-sensitive, for example "btnXlist". Every other
                        // button in the group is left alone.
                        if(ctrControl.Name.StartsWith("btn") && ctrControl.Name.EndsWith("list")) {
                            System.Windows.Forms.Button btnButton = (System.Windows.Forms.Button)ctrControl;
                            UpdateButtonPreference(btnButton, nodeGroup);
                        }
                    }
                    if(ctrControl.GetType().Name == "GroupBox") {
                        System.Windows.Forms.GroupBox grpBox = (System.Windows.Forms.GroupBox)ctrControl;
                        UpdateGroupPreference(grpBox, nodeGroup);
                    }
                }
                UpdateGroupBox = null;
                TabNode = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Reads the saved email, export and printer settings into form properties, not into
        /// controls. Each section is optional, but inside a present section every field is
        /// required.
        /// </summary>
        private void UpdateOutputOptionsPreference(XmlNode ReportNode) {
            try {
                if(ReportNode.SelectSingleNode("OutputOptions") == null)
                    return;
                XmlNode nodeOutput = ReportNode.SelectSingleNode("OutputOptions");
                #region "Email Preferences"
                if(nodeOutput.SelectSingleNode("EmailOptions") != null) {
                    XmlNode nodeEmail = nodeOutput.SelectSingleNode("EmailOptions");
                    // A missing To, CC, Bcc, Subject, Body or AttachAs child throws
                    // NullReferenceException. The properties assigned before the failing line keep
                    // their new values.
                    this.EmailTo = nodeEmail.SelectSingleNode("To").InnerText.Trim();
                    this.EmailCC = nodeEmail.SelectSingleNode("CC").InnerText.Trim();
                    this.EmailBcc = nodeEmail.SelectSingleNode("Bcc").InnerText.Trim();
                    this.EmailSubject = nodeEmail.SelectSingleNode("Subject").InnerText.Trim();
                    this.EmailBody = nodeEmail.SelectSingleNode("Body").InnerText.Trim();
                    // AttachAs and ExportType are trimmed and then parsed as Int32, so blank text
                    // throws FormatException.
                    this.EmailAttachAs = int.Parse(nodeEmail.SelectSingleNode("AttachAs").InnerText.Trim());
                }
                #endregion
                #region "Export Preferences"
                if(nodeOutput.SelectSingleNode("ExportOptions") != null) {
                    XmlNode nodeExport = nodeOutput.SelectSingleNode("ExportOptions");
                    this.ExportType = int.Parse(nodeExport.SelectSingleNode("ExportType").InnerText.Trim());
                }
                #endregion
                #region "Printer Preferences"
                if(nodeOutput.SelectSingleNode("PrinterOptions") != null) {
                    XmlNode nodePrinter = nodeOutput.SelectSingleNode("PrinterOptions");
                    // Every printer attribute must be present. PrinterCopies is parsed as Int16,
                    // so a value above 32767 throws OverflowException.
                    this.PrinterName = nodePrinter.Attributes.GetNamedItem("PrinterName").Value;
                    this.PrinterCopies = short.Parse(nodePrinter.Attributes.GetNamedItem("PrinterCopies").Value);
                    this.PrinterToPage = int.Parse(nodePrinter.Attributes.GetNamedItem("PrinterToPage").Value);
                    this.PrinterFromPage = int.Parse(nodePrinter.Attributes.GetNamedItem("PrinterFromPage").Value);
                    this.PrinterLandscape = bool.Parse(nodePrinter.Attributes.GetNamedItem("PrinterLandscape").Value);
                    this.PrinterRange = int.Parse(nodePrinter.Attributes.GetNamedItem("PrinterRange").Value);
                }
                #endregion
            }
			catch (System.Exception ex){
				throw ex;
			}
        }
        #endregion

        #region "Function s to Design Form Preference"
        /// <summary>
        /// Runs the load-time enable rules for one tab page. The report options group gets its
        /// check box to button pairing. Groups tagged "R" get the selection-code rules. Groups
        /// tagged "S" are containers whose direct children tagged "R" get the same rules, one level
        /// deep only.
        /// </summary>
        private void FormLoadDisable(ref TabPage tabPage) {
            try {
                System.Windows.Forms.Control ctrControl;
                foreach(System.Windows.Forms.Control ctrControls in tabPage.Controls) {
                    ctrControl = ctrControls;
                    if (ctrControl.GetType().Name == "GroupBox") {
                        if (ctrControl.Name == "grpStandardReportOptions")
                            FormLoadDisableReportOptions((GroupBox)ctrControl);
                        // Tag is compared through ToString, so a null Tag is skipped explicitly
                        // before any comparison.
                        if (ctrControl.Tag != null && ctrControl.Tag.ToString() == "R") {
                            if (ctrControl.Name != "grpStandardReportOptions")
                                FormLoadDisableGroupBox((GroupBox)ctrControl);
                        }
                        //Check if This is a Contaiiner Group with Group Boxes inside
                        if (ctrControl.Tag != null) {
                            if (ctrControl.Tag.ToString() == "S") {
                                foreach (System.Windows.Forms.Control ctrControlInner in ctrControl.Controls) {
                                    if (ctrControlInner.Tag != null && ctrControlInner.Tag.ToString() == "R") {
                                        // A child of an "S" container that carries Tag "R" must be
                                        // a GroupBox, or the cast throws InvalidCastException.
                                        if (ctrControlInner.Name != "grpStandardReportOptions")
                                            FormLoadDisableGroupBox((GroupBox)ctrControlInner);
                                    }
                                }
                            }
                        }
                    }
                }
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Each output button is enabled exactly when its matching check box is checked. All six
        /// controls must exist by these names, because a missing key makes the indexer return null
        /// and the access throw.
        /// </summary>
        private void FormLoadDisableReportOptions(System.Windows.Forms.GroupBox groupBox) {
            try {
                System.Windows.Forms.CheckBox chkEmail = (CheckBox)groupBox.Controls["stdchkEmailReport"];
                System.Windows.Forms.CheckBox chkExport = (CheckBox)groupBox.Controls["stdchkExportReport"];
                System.Windows.Forms.CheckBox chkPrint = (CheckBox)groupBox.Controls["stdchkPrintReport"];
                if(chkEmail.Checked)
                    groupBox.Controls["btnEmailReport"].Enabled = true;
                else
                    groupBox.Controls["btnEmailReport"].Enabled = false;
                if(chkExport.Checked)
                    groupBox.Controls["btnExportReport"].Enabled = true;
                else
                    groupBox.Controls["btnExportReport"].Enabled = false;
                if(chkPrint.Checked)
                    groupBox.Controls["btnPrintReport"].Enabled = true;
                else
                    groupBox.Controls["btnPrintReport"].Enabled = false;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Picks the last combo whose name does not end with "*" and the last radio button in the
        /// group. The combo rule runs first and the radio rule second. DisableControls re-enables
        /// everything on each call, so when both kinds exist, the radio result is what remains.
        /// </summary>
        private void FormLoadDisableGroupBox(System.Windows.Forms.GroupBox groupBox) {
            try {
                bool isCombo = false;
                bool isRadio = false;
                System.Windows.Forms.ComboBox cboBox= null;
                System.Windows.Forms.RadioButton radBox = null;
                foreach (System.Windows.Forms.Control ctrControl in groupBox.Controls) {
                    switch(ctrControl.GetType().Name) {
                        case "ComboBox":
                            if(ctrControl.Name.EndsWith("*") == false) {
                                isCombo = true;
                                cboBox = (System.Windows.Forms.ComboBox)ctrControl;
                            }
                            break;
                        case "RadioButton":
                            isRadio = true;
                            radBox = (System.Windows.Forms.RadioButton)ctrControl;
                            break;
                    }
                }
                if (isCombo) {
                    if (cboBox != null)
                        EnableDisable(ref cboBox, ref groupBox);
                }
                if (isRadio) {
                    if (radBox != null)
                        EnableDisable(ref radBox, ref groupBox);
                }
                groupBox = null;
                radBox = null;
                cboBox = null;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Applies rules only to combos listing at least one translated word among All, Single,
        /// Range or List. Other combos leave the group untouched.
        /// </summary>
        private void EnableDisable(ref System.Windows.Forms.ComboBox comboBox, ref System.Windows.Forms.GroupBox groupBox) {
            try {
                //iTeam: Changed option("List" and "Range") from the rule. Username conatained Range and username does not throws NullReferenceException
                if (comboBox.Items.Contains(clsHelper.getTranslation("All", false)) ||
                  comboBox.Items.Contains(clsHelper.getTranslation("Single", false)) ||
                  comboBox.Items.Contains(clsHelper.getTranslation("Range", false)) ||
                  comboBox.Items.Contains(clsHelper.getTranslation("List", false))) {
	                // GetComboItem looks up the rule by the combo's name. In the rule's Enum
	                // table, column 2 holds an item index as text and column 0 holds the code.
	                SRS_Reporting_Services_Server.ComboCollection.combo cboRule = GetComboItem(comboBox.Name);
	                if(cboRule != null) {
		                string EnumType = "A";
		                // Takes the first row whose column 2 equals the current SelectedIndex. For
		                // example, rows ("A",…,"0") and ("S",…,"1") with index 1 give "S". When no
		                // row matches, including index -1, the code stays "A".
		                for(int count = 0; count < cboRule.Enum.GetLength(0); count ++) {
			                if(cboRule.Enum[count, 2] == comboBox.SelectedIndex.ToString()) {
				                EnumType = cboRule.Enum[count, 0];
				                break;
			                }
		                }
		                //Disable Controls
		                DisableControls(EnumType, ref groupBox);
	                }
                }              
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Uses the name of the last checked radio button in the group to find the rule, then
        /// applies the code in row 0, column 0. When no radio button is checked, or no rule exists
        /// for that name, the group is left as it is.
        /// </summary>
        private void EnableDisable(ref System.Windows.Forms.RadioButton radioButton, ref System.Windows.Forms.GroupBox groupBox) {
            try {
                string radioChecked = null; ;
                foreach(System.Windows.Forms.Control ctrControl in groupBox.Controls) {
                    if (ctrControl.GetType().Name == "RadioButton") {
                        System.Windows.Forms.RadioButton radButton = (System.Windows.Forms.RadioButton)ctrControl;
                        if(radButton.Checked)
                            radioChecked = radButton.Name;
                    }
                }
                if (radioChecked != null) {
                    SRS_Reporting_Services_Server.ComboCollection.combo cboRule = GetComboItem(radioChecked);
                    if(cboRule != null) {
                        //Disable Controls
                        DisableControls(cboRule.Enum[0, 0], ref groupBox);
                    }
                }
            }
			catch (System.Exception ex){
				throw ex;
			}
        }
        
        /// <summary>
        /// Every control in the group is enabled first, so each call starts clean and only the
        /// code's own rules disable anything. An unknown code leaves the whole group enabled.
        /// Prefix tests are case-sensitive.
        /// </summary>
        private void DisableControls(string EnumType, ref System.Windows.Forms.GroupBox groupBox) {
            try {
                //Check if the Report has controls (either "txt" or "brw" or "btn" )
                int intCount;
                for (intCount = 0; intCount < groupBox.Controls.Count; intCount ++) {
                    groupBox.Controls[intCount].Enabled = true;
                }
                // "A" disables single, range and browse inputs and all buttons, clears the txtS
                // and txtR text, and disables combos with "*" in their name.
                if (EnumType == "A") {
                    for (intCount = 0; intCount < groupBox.Controls.Count; intCount ++) {
                        if (groupBox.Controls[intCount].Name.StartsWith("txtS") == true || groupBox.Controls[intCount].Name.StartsWith("txtR") == true || groupBox.Controls[intCount].Name.StartsWith("brwS") == true || groupBox.Controls[intCount].Name.StartsWith("brwR") == true || groupBox.Controls[intCount].Name.StartsWith("btn") == true || groupBox.Controls[intCount].Name.StartsWith("brwC") == true) {
                            groupBox.Controls[intCount].Enabled = false;
                            if (groupBox.Controls[intCount].Name.StartsWith("txtS") || groupBox.Controls[intCount].Name.StartsWith("txtR")) {
                                groupBox.Controls[intCount].Text = "";
                            }
                        }
                        if (groupBox.Controls[intCount].Name.Contains("*") && groupBox.Controls[intCount].GetType().Name == "ComboBox")
                            groupBox.Controls[intCount].Enabled = false;
                    }
                }
                // "S" disables range inputs and buttons and keeps the single inputs. txtRevision1
                // and txtRelease1 also match "txtR", so they are disabled and cleared, then
                // re-enabled by the check below: they end enabled but empty.
                if (EnumType == "S") {
                    for (intCount = 0; intCount < groupBox.Controls.Count; intCount ++) {
                        if (groupBox.Controls[intCount].Name.StartsWith("txtR") == true || groupBox.Controls[intCount].Name.StartsWith("brwR") == true || groupBox.Controls[intCount].Name.StartsWith("btn") == true) {
                            groupBox.Controls[intCount].Enabled = false;
                            if (groupBox.Controls[intCount].Name.StartsWith("txtS") || groupBox.Controls[intCount].Name.StartsWith("txtR")) {
                                groupBox.Controls[intCount].Text = "";
                            }
                        }
                        if (groupBox.Controls[intCount].Name.StartsWith("txtRevision1") == true || groupBox.Controls[intCount].Name.StartsWith("txtRelease1") == true || groupBox.Controls[intCount].Name.StartsWith("lblSlashRev") == true || groupBox.Controls[intCount].Name.StartsWith("brwRevRel") == true) {
                            groupBox.Controls[intCount].Enabled = true;
                        }
                    }
                }
                // "R" disables only "btn" controls. The text-clearing test inside can never match
                // a "btn" name. The revision/release pair is then disabled.
                if (EnumType == "R") {
                    for (intCount = 0; intCount < groupBox.Controls.Count; intCount ++) {
                        if (groupBox.Controls[intCount].Name.StartsWith("btn") == true) {
                            groupBox.Controls[intCount].Enabled = false;
                            if (groupBox.Controls[intCount].Name.StartsWith("txtS") || groupBox.Controls[intCount].Name.StartsWith("txtR")) {
                                groupBox.Controls[intCount].Text = "";
                            }
                        }
                        if (groupBox.Controls[intCount].Name.StartsWith("txtRevision1") == true || groupBox.Controls[intCount].Name.StartsWith("txtRelease1") == true || groupBox.Controls[intCount].Name.StartsWith("lblSlashRev") == true || groupBox.Controls[intCount].Name.StartsWith("brwRevRel") == true) {
                            groupBox.Controls[intCount].Enabled = false;
                        }
                    }
                }
                // "L" disables single, range and "brwC" inputs, clears their text and leaves the
                // "btn" list buttons enabled. Combos marked with "*" are disabled as in "A".
                if (EnumType == "L") {
                    for (intCount = 0; intCount < groupBox.Controls.Count; intCount ++) {
                        if (groupBox.Controls[intCount].Name.StartsWith("txtS") == true || groupBox.Controls[intCount].Name.StartsWith("txtR") == true || groupBox.Controls[intCount].Name.StartsWith("brwS") == true || groupBox.Controls[intCount].Name.StartsWith("brwR") == true || groupBox.Controls[intCount].Name.StartsWith("brwC") == true) {
                            groupBox.Controls[intCount].Enabled = false;
                            if (groupBox.Controls[intCount].Name.StartsWith("txtS") || groupBox.Controls[intCount].Name.StartsWith("txtR")) {
                                groupBox.Controls[intCount].Text = "";
                            }
                        }
                        if (groupBox.Controls[intCount].Name.Contains("*") && groupBox.Controls[intCount].GetType().Name == "ComboBox")
                            groupBox.Controls[intCount].Enabled = false;
                    }
                }
            }
			catch (System.Exception ex){
				throw ex;
			}
        }
        
        /// <summary>
        /// The sender must be a CheckBox whose parent is a GroupBox. Substring(6) drops a
        /// six-character prefix, so "stdchkEmailReport" pairs with "btnEmailReport". A name shorter
        /// than six characters throws, and so does a pair with no button.
        /// </summary>
        private void ReportOptionsDisable(object sender) {
            try {
                System.Windows.Forms.CheckBox chkChecked = (CheckBox)sender;
                System.Windows.Forms.GroupBox grpBoxReportOption = (System.Windows.Forms.GroupBox)chkChecked.Parent;
                
                if (chkChecked.Name != "stdchkArchive") {
                    String itemName = chkChecked.Name.Substring(6);
                    if(chkChecked.Checked)
                        grpBoxReportOption.Controls["btn" + itemName].Enabled = true;
                    else
                        grpBoxReportOption.Controls["btn" + itemName].Enabled = false;
                }

                #region "Technical Option"
                // Keeps the clsModule output flags in step with the boxes before the process
                // button state is worked out again.
                if(chkChecked.Name == "stdchkEmailReport")
                    clsModule.OutEmail = chkChecked.Checked;
                if(chkChecked.Name == "stdchkExportReport")
                    clsModule.OutExport = chkChecked.Checked;
                if(chkChecked.Name == "stdchkPrintReport")
                    clsModule.OutPrint = chkChecked.Checked;
                if(chkChecked.Name == "stdchkArchive")
                    clsModule.OutArchive = chkChecked.Checked;
                #endregion
                //Check Disable Process Button
                DisableEnableProcessButton();
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        #endregion

        #region "Function to Run Report"
        /// <summary>
        /// Returns the first Control element under the ReportControl root. When that element lacks
        /// a Type attribute, the method throws error 420012 naming "ctl_" plus NodeName. When the
        /// element is absent, the attribute check itself throws NullReferenceException.
        /// </summary>
        private XmlNode GetControlNode() {
            try {
                XmlNode nd = null;
                // The document is rebuilt from GetControlFile whenever xmlControl already holds
                // one, so a repeat call reads the control file again rather than reusing the
                // earlier load.
                if(xmlControl != null) {
                    xmlControl = new System.Xml.XmlDocument();
                    xmlControl.LoadXml(GetControlFile());
                }
                //S 32399 - Control on Server now uses the same Control File 
                nd = xmlControl.SelectSingleNode("//ReportControl/Control");
                //General Check
                if(nd.Attributes.GetNamedItem("Type") == null)
                    throw new System.Exception(clsHelper.getError("420012", "ctl_" + this.NodeName));
                return nd;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        //S 32123 - To Fix the Blank Report is being Executed when Report Scheduled is Edited
        //S 32399 - Moved the Definition of Output Options from the Morph Container to this Dialog Object
        public void RunReport(ref object sender) {
            // The control node is read first in both modes, so a report without a valid control
            // node fails before anything is validated or saved.
            try {
                //Get the Report Control Node Types
                XmlNode nd = GetControlNode();
                ReportType = nd.Attributes.GetNamedItem("Type").Value;
                // In define-options mode, used when editing a schedule, the prompts are validated
                // and the preferences saved, and the dialog is then only hidden (its owner enabled
                // again, as a hidden modal dialog ends). Nothing runs
                // here, and this early return comes before any run-time checks.
                if(this.defineOptions) {
                    if(this.ValidateRunPrompts()) {
                        this.SaveFormPreference();
                        this.Hide();
                        this.Owner.Enabled = true;
                    }
                    return;
                }
                else {
                    // Returns at once while the run button is disabled, so a run that is already
                    // in progress is not started twice.
                    if(this.runButton.Enabled == false)
                        return;
                    this.closeButton.Focus();
                    // The start time is taken before validation, so it marks the click rather than
                    // the build.
                    ReportStarted = System.DateTime.Now;
                    //Check All the Fields has been entered before preceding to Run the Report
                    if(ValidateRunPrompts()) {
                        Control ctlButton = (Control)sender;
                        // The pressed button and the design form are disabled before the
                        // control-file check. The returns below enable both again or close the form.
                        ctlButton.Enabled = false;
                        designForm.Enabled = false;
                        #region "Check if Report Control exists on Server"
                        if(!CheckifControlExistsonServer("Y")) {
                            // When not standalone, the operator may define a control file now. If
                            // the file then exists, the run continues. If it is still missing, or
                            // the answer is No, the controls are enabled again and the method
                            // returns. In standalone mode the form simply closes.
                            if(!StandAlone) {
                                //Show Message to the Operator and Check for YES/NO
                                DialogResult dlgResult = MessageBox.Show(clsHelper.getTranslation("To process the report a control file is required", false) + ".\n" + clsHelper.getTranslation("Would you like to define one now", false) + "?", "Report Control", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                if(dlgResult == DialogResult.Yes) {
                                    // The flag stays set only while the editor is shown. The
                                    // finally block clears it on every exit.
                                    clsHelper.blCreateCTLFile = true;				
                                    ContainerForm.frmMainMenu.ShowControlFile(true);
                                    if(!CheckifControlExistsonServer("Y")) {
                                        runButton.Enabled = true;							
                                        designForm.Enabled = true;
                                        return;
                                    }
                                }
                                if(dlgResult == DialogResult.No) {
                                    runButton.Enabled = true;							
                                    designForm.Enabled = true;
                                    return;
                                }
                            }
                            else {
                                MessageBox.Show(clsHelper.getTranslation("The report cannot be processed as it does not have a report control", false) + ".", "Report Control", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.Close();
                                return;
                            }
                        }
                        #endregion
                        #region "Check if all Crystal Report Paramters have a SetParameterValue = true"
                        //CODE S 52466
                        if(!SetParameterHelper.ValidateAllParametersHasBeenSetByUser(RetrieveCrystalFormParameters())) {
                            try {
                                this.tabControl.Select();
                                this.tabControl.SelectTab(this.tabControl.TabPages["tabPageCrystalParameters"]);
                            }
                            catch(System.Exception) {}

                            MessageBox.Show(clsHelper.getError("420064", this.NodeText), clsHelper.getTranslation("Validate Report Parameters", false), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ctlButton.Enabled = true;
                            designForm.Enabled = true;
                            return;
                        }
                        #endregion
                        //S 32399 - Moved the Definition of Output Options from the Morph Container to this Dialog Object
                        //CODE S 52466                       
                        GetOutputOptions();
                        #region "Save Form Preference"
                        if(clsModule.OutPrefere)
                            SaveFormPreference();
                        #endregion
                        // Codes "S" and "G" share the standard builder, "3" runs the third-party
                        // builder and "W" runs the workflow builder. Any other code passes
                        // validation and runs nothing.
                        if(ReportType == "S") {
                            BuildUpRunStandardReport(nd);
                        }
                        if(ReportType == "3") {
                            BuildUpRunThirdPartyReport(nd);
                        }
                        if(ReportType == "G") {
                            BuildUpRunStandardReport(nd);
                        }
                        if(ReportType == "W") {
                            BuildUpRunWorkFlowReport(nd);
                        }
                    }
                }
            }
			catch (System.Exception ex){
				throw ex;
			}
            finally {
                // Runs on every path, including early returns and exceptions, so the
                // create-control-file flag never outlives this call.
                clsHelper.blCreateCTLFile = false;
            }
        }

        /// <summary>
        /// Returns an empty string when email output is off. Otherwise each field is wrapped in
        /// CDATA without escaping, so a value containing "]]&gt;" would end its section early.
        /// AttachAs is written as its integer text.
        /// </summary>
        private string BuildEmailXml() {
            try {
                StringBuilder blOut = new StringBuilder();
                if(clsModule.OutEmail) {
                    blOut.Append("<OutLook><EmailItems><EmailItem Show='false'>");
                    blOut.Append("<To><![CDATA[" + this.EmailTo + "]]></To>");
                    blOut.Append("<CC><![CDATA[" + this.EmailCC + "]]></CC>");
                    blOut.Append("<Bcc><![CDATA[" + this.EmailBcc + "]]></Bcc>");
                    blOut.Append("<Subject><![CDATA[" + this.EmailSubject + "]]></Subject>");
                    blOut.Append("<Body><![CDATA[" + this.EmailBody + "]]></Body>");
                    blOut.Append("<AttachAs><![CDATA[" + this.EmailAttachAs + "]]></AttachAs>");
                    blOut.Append("</EmailItem></EmailItems></OutLook>");
                    return blOut.ToString();
                }
                else
                    return "";
            }
			catch (System.Exception ex){
				throw ex;
			}
        }
        #endregion

        #region "Validation Functions"
        /// <summary>
        /// Checks the direct children of each page in tab order and stops at the first failure. An
        /// empty TextBox with "key" anywhere in its lowercased name gets focus but does not switch
        /// tabs. Group boxes nested inside "S" containers are not checked here.
        /// </summary>
        private bool ValidateRunPrompts() {
            try {
                bool blOut = true;
                foreach(System.Windows.Forms.TabPage tabPage in tabControl.TabPages) {
                    foreach(System.Windows.Forms.Control ctrControl in tabPage.Controls) {
                        //Check for Security Key TXT Box is not Empty
                        if (ctrControl.GetType().Name == "TextBox" && ctrControl.Name.ToLower().Contains("key")) {
                            if (ctrControl.Text == string.Empty || ctrControl.Text == "") {
                                ctrControl.Focus();	
                                return false;	
                            }
                        }
                        // Convert.ToString turns a null Tag into an empty string, so untagged
                        // groups are skipped without a null check.
                        if(ctrControl.GetType().Name == "GroupBox" && Convert.ToString(ctrControl.Tag) == "R") {
                            if(ValidateRunGroupBox(ctrControl) == false) {
                                tabControl.SelectedTab = tabPage;
                                return false;
                            }
                            //S 35252 - Output Options are required only for Standard Reports
                            if(ctrControl.Name == "grpStandardReportOptions") {
                                if(ValidateReportOptions(ctrControl) == false) {
                                    tabControl.SelectedTab = tabPage;
                                    return false;
                                }
                            }
                        }
                    }
                }
                return blOut;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Input names are built from the group name minus its first three characters. For example,
        /// "grpCustomer" gives "txtSCustomer1", "txtRCustomer1" and "btnCustomerlist". A group with
        /// no single-value box always passes.
        /// </summary>
        private bool ValidateRunGroupBox(Control control) {
            try {
                bool blOut = true;
                System.Windows.Forms.TextBox txtSingle = null;
                System.Windows.Forms.TextBox txtRange = null;
                System.Windows.Forms.Button btnList = null;
                if(control.Controls["txtS" + control.Name.Substring(3) + "1"] != null)
		            txtSingle = (System.Windows.Forms.TextBox)control.Controls["txtS" + control.Name.Substring(3) + "1"];
                if(txtSingle == null)
                    return true;
                if(control.Controls["txtR" + control.Name.Substring(3) + "1"] != null)
		            txtRange = (System.Windows.Forms.TextBox)control.Controls["txtR" + control.Name.Substring(3) + "1"];
                if(control.Controls["btn" + control.Name.Substring(3) + "list"] != null)
		            btnList = (System.Windows.Forms.Button)control.Controls["btn" + control.Name.Substring(3) + "list"];
	            string EnumType = GetEnumValue(ref control);
	            //All
	            if(EnumType == "A")
		            //No Validation
		            return true;
	            //Single & From
	            if(EnumType == "S" || EnumType == "R") {
		            // Both "S" and "R" need the single (from) value. Code "L" and any unknown code
		            // pass without a check here.
		            if(txtSingle.Text == "") {
			            txtSingle.Focus();
			            return false;
		            }
	            }
	            //Range
	            if(EnumType == "R") {
		            // For "R", the range box must exist: when txtSingle exists but txtRange does
		            // not, this line throws NullReferenceException.
		            if(txtRange.Text == "") {
			            txtRange.Focus();
			            return false;
		            }
	            }
                return blOut;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }
        
        /// <summary>
        /// When email is checked, at least one of To, CC or Bcc must be set. Otherwise the email
        /// dialog opens and validation fails. When print is checked, a printer name is required.
        /// Export is not checked here.
        /// </summary>
        private bool ValidateReportOptions(Control control) {
            try {
                foreach(System.Windows.Forms.Control ctrControl in control.Controls) {
                    if (ctrControl.GetType().Name == "CheckBox") {
                        System.Windows.Forms.CheckBox chkChecked = (CheckBox)ctrControl;
                        if(chkChecked.Name == "stdchkEmailReport" && chkChecked.Checked) {
                            if(EmailTo == null || EmailTo == "") {
                                if(EmailCC == null || EmailCC == "") {
                                    if(EmailBcc == null || EmailBcc == "") {
                                        ShowEmail();
                                        return false;
                                    }
                                }
                            }
                        }
                        if(chkChecked.Name == "stdchkPrintReport" && chkChecked.Checked) {
                            if(PrinterName == null || PrinterName == string.Empty) {
                                ShowPrint();
                                return false;
                            }
                        }

                    }
                }
                return true;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }

        /// <summary>
        /// Chooses the combo and radio button the same way FormLoadDisableGroupBox does and asks
        /// the matching overload for the code. When both exist, the radio result replaces the combo
        /// result, and "A" is the default when neither exists. The control must be a GroupBox, or
        /// the cast throws.
        /// </summary>
        private string GetEnumValue(ref Control control) {
            try {
                string blOut = "A";
                bool isCombo = false;
                bool isRadio = false;
                System.Windows.Forms.ComboBox cboBox= null;
                System.Windows.Forms.RadioButton radBox = null;
                System.Windows.Forms.GroupBox groupBox = (System.Windows.Forms.GroupBox)control;
                foreach (System.Windows.Forms.Control ctrContainer in groupBox.Controls) {
                    switch(ctrContainer.GetType().Name) {
                        case "ComboBox":
                            if(ctrContainer.Name.EndsWith("*") == false) {
                                isCombo = true;
                                cboBox = (System.Windows.Forms.ComboBox)ctrContainer;
                            }
                            break;
                        case "RadioButton":
                            isRadio = true;
                            radBox = (System.Windows.Forms.RadioButton)ctrContainer;
                            break;
                    }
                }
                if (isCombo) {
                    if(cboBox != null)
                        blOut = GetEnumValue(ref cboBox, ref  groupBox);
                }
                if (isRadio) {
                    if (radBox != null) {
                        blOut = GetEnumValue(ref radBox, ref groupBox);
                    }
                }
                return blOut;
            }
			catch (System.Exception ex){
				throw ex;
			}
        }
        #endregion
    }
}
