/*
 * Turns the state of the run-report dialog into XML, and exchanges report setup XML with a
 * back-office query call. SaveFormPreference rebuilds one Report element, keyed by NodeName, in
 * the shared clsHelper.xmlPreference document. SavePreference walks every tab page, and
 * SavePreferenceGroup recurses into nested group boxes, while SaveReportOptionPreference appends
 * the form's email, export and printer fields. GetOutputOptions copies the standard output check
 * boxes into clsModule, or falls back to clsHelper defaults when the options group is absent.
 * CreateWFXMLData builds a Query document, merges filter values from an input XML, and writes an
 * .xml file and a matching .xsd file into a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BELMEVELReportingInstance.ControlUtility;
using System.Xml;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace SRS_Reporting_Services_Server
{
    public partial class frmRunReport : Form
    {
        /// <summary>
        /// Maps the combo's current selection to a code from the ComboCollection entry registered
        /// under the combo's name. It scans the rows of the two-dimensional Enum table for one
        /// whose column 2 equals SelectedIndex as text, and returns that row's column 0. For
        /// example, with SelectedIndex 3 the first row holding "3" in column 2 wins and ends the
        /// scan. When no entry is registered or no row matches, including SelectedIndex -1 with
        /// nothing selected, the default "A" is returned.
        /// </summary>
        private string GetEnumValue(ref ComboBox comboBox, ref GroupBox groupBox)
        {
            try
            {
                //This might have been easier if at the time the Enum property was composed for the control,
                //we could have used the cboReportDestination as a name for the control. This is so we could have got this
                //information from the Control Name.
                string EnumValue = "A";
                ComboCollection.combo cComboCollection = GetComboItem(comboBox.Name);
                if (cComboCollection != null)
                {
                    // GetLength(0) is the number of rows in the Enum table; each row is read only
                    // at columns 0 and 2.
                    for (int ColumnNo = 0; ColumnNo < cComboCollection.Enum.GetLength(0); ColumnNo++)
                    {
                        // The comparison is on strings, so the table must hold the index in plain
                        // decimal form such as "0" or "1"; a padded value like "01" never matches.
                        if (cComboCollection.Enum[ColumnNo, 2] == comboBox.SelectedIndex.ToString())
                        {
                            EnumValue = cComboCollection.Enum[ColumnNo, 0];
                            break;
                        }
                    }
                }
                return EnumValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the checked radio button among the group box's direct children and returns column
        /// 0 of the first row of the Enum table registered under that button's name. Only controls
        /// whose runtime type name is exactly RadioButton count, so subclasses are ignored. With no
        /// checked button or no registered entry, the default "A" is returned.
        /// </summary>
        private string GetEnumValue(ref RadioButton radioButton, ref GroupBox groupBox)
        {
            try
            {
                //This might have been easier if at the time the Enum property was composed for the control,
                //we could have used the Radiobutton as a name for the control. This is so we could have got this
                //information from the Control Name.
                string EnumValue = "A";
                string RadioName = null;
                foreach (System.Windows.Forms.Control cEachControl in groupBox.Controls)
                {
                    if (cEachControl.GetType().Name == "RadioButton")
                    {
                        RadioButton cRadioButton = (RadioButton)cEachControl;
                        // Every checked button overwrites RadioName, so if several are checked the
                        // last one in Controls order is used.
                        if (cRadioButton.Checked)
                        {
                            RadioName = cRadioButton.Name;
                        }
                    }
                }
                if (RadioName != null)
                {
                    ComboCollection.combo cComboCollection = GetComboItem(RadioName);
                    if (cComboCollection != null)
                    {
                        // Unlike the combo version, no index matching is done: the code is always
                        // read from row 0 of the table.
                        EnumValue = cComboCollection.Enum[0, 0];
                    }
                }
                return EnumValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a Query request for the object COMGET, keyed on file type RC and the name "ctl_"
        /// followed by NodeName, and returns the service's response text without parsing it.
        /// Credentials come from the operator code, company id and language code held in clsHelper;
        /// the password fields are sent empty. Any exception from callBOQuery reaches the caller.
        /// </summary>
        private string GetControlFile()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<Report>");
                sb.Append("<FunctionInformation>");
                sb.Append("<FunctionMethod>Query</FunctionMethod>");
                sb.Append("<FunctionObject>COMGET</FunctionObject>");
                sb.Append("</FunctionInformation>");
                sb.Append("<FunctionCredentials>");
                // The operator code and company id are wrapped in CDATA, so characters such as &
                // or < need no escaping there; the language code is inserted as is.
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
                // For a NodeName of X, the key file name sent is ctl_X;
                // CheckifControlExistsonServer uses the same name.
                sb.Append("<FunctionXMLIn><Query><Key><FileType>RC</FileType><FileName><![CDATA[ctl_" + NodeName + "]]></FileName></Key></Query>");
                sb.Append("</FunctionXMLIn></FunctionData></Report>");
                string qryResults = clsHelper.callBOQuery(sb.ToString());
                sb = null;
                return qryResults;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends an Update request for COMSET on the same ctl_ file key, passing the caller's
        /// FileExists text in the ValidateOnly element, and reads the answer. It returns true only
        /// when the response contains a FileExists element whose uppercased text is "Y", so "y"
        /// counts too. A missing element or any other text gives false, and a response that is not
        /// well-formed XML makes LoadXml throw.
        /// </summary>
        private bool CheckifControlExistsonServer(string FileExists)
        {
            try
            {
                bool Exists = false;
                StringBuilder sb = new StringBuilder();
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
                sb.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RC</filetype>");
                sb.Append("<filename><![CDATA[ctl_" + NodeName + "]]></filename>");
                sb.Append("<ValidateOnly>" + FileExists + "</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                sb.Append("<FunctionXMLIn>");
                sb.Append("</FunctionXMLIn></FunctionData></Report>");
                XmlDocument cXmlDocument = new System.Xml.XmlDocument();
                cXmlDocument.LoadXml(clsHelper.callBOQuery(sb.ToString()));
                // The "//" path picks the first FileExists element anywhere in the response; any
                // later ones are ignored.
                if (cXmlDocument.SelectSingleNode("//FileExists") != null)
                {
                    if (cXmlDocument.SelectSingleNode("//FileExists").InnerText.ToUpper() == "Y")
                    {
                        Exists = true;
                    }
                    else
                    {
                        Exists = false;
                    }
                }
                return Exists;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the dialog's output choices into OutTheme and the clsModule flags before a run.
        /// When the standard options group exists, each value is read from a control looked up by a
        /// fixed name in that group's direct Controls collection. A renamed or missing control
        /// makes the lookup null, and the following property access throws. Without the group,
        /// email and export are turned off and the remaining values come from clsHelper settings.
        /// </summary>
        private void GetOutputOptions()
        {
            try
            {
                GroupBox groupBox = GetReportOptionsGroup();
                if (groupBox != null)
                {
                    //We now have Theme option in Run Report dialog
                    ComboBox threBox = ((ComboBox)groupBox.Controls["cboTheme"]);
                    // The theme combo must have a selection: with SelectedIndex -1, SelectedItem
                    // is null and the ToString call on the next line throws.
                    OutTheme = threBox.SelectedIndex;
                    clsModule.OutThemeName = threBox.SelectedItem.ToString();

                    CheckBox emailReport = ((CheckBox)groupBox.Controls["stdchkEmailReport"]);
                    clsModule.OutEmail = emailReport.Checked;

                    CheckBox exportReport = ((CheckBox)groupBox.Controls["stdchkExportReport"]);
                    clsModule.OutExport = exportReport.Checked;

                    CheckBox printReport = ((CheckBox)groupBox.Controls["stdchkPrintReport"]);
                    clsModule.OutPrint = printReport.Checked;

                    CheckBox savePreferences = ((CheckBox)groupBox.Controls["stdchkSavePreferences"]);
                    clsModule.OutPrefere = savePreferences.Checked;

                    CheckBox arch = ((CheckBox)groupBox.Controls["stdchkArchive"]);
                    clsModule.OutArchive = arch.Checked;
                }
                else
                {
                    // -1 is the same value SelectedIndex gives when nothing is selected.
                    OutTheme = -1;
                    clsModule.OutEmail = false;
                    clsModule.OutExport = false;
                    // Exactly one of OutPrint and OutPreview ends up true: showPreview true gives
                    // preview, false gives print.
                    if (clsHelper.showPreview)
                    {
                        clsModule.OutPrint = false;
                        clsModule.OutPreview = true;
                    }
                    else
                    {
                        clsModule.OutPrint = true;
                        clsModule.OutPreview = false;
                    }
                    clsModule.OutPrefere = clsHelper.savePreferences;
                    clsModule.OutArchive = clsHelper.archiveReport;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the first control named grpStandardReportOptions found directly on a tab page,
        /// checking tab pages in order. Controls nested inside other containers are not searched.
        /// The result is null when nothing matches, which GetOutputOptions treats as the no-options
        /// case.
        /// </summary>
        private GroupBox GetReportOptionsGroup()
        {
            try
            {
                GroupBox groupBox = null;
                foreach (TabPage tabPg in tabControl.TabPages)
                {
                    foreach (System.Windows.Forms.Control cEachControl in tabPg.Controls)
                    {
                        if (cEachControl.Name == "grpStandardReportOptions")
                        {
                            groupBox = (GroupBox)cEachControl;
                            break;
                        }
                    }
                    // The inner break only leaves the control loop, so this second check is what
                    // stops the tab loop once the group is found.
                    if (groupBox != null)
                    {
                        break;
                    }
                }
                return groupBox;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Rebuilds the preference entry for the current report in clsHelper.xmlPreference, in
        /// memory only. It reuses the Forms element and the Report element whose Id equals
        /// NodeName, creating either one when absent. It then clears the Report element and refills
        /// it through SavePreference followed by SaveReportOptionPreference.
        /// </summary>
        private void SaveFormPreference()
        {
            try
            {
                XmlNode oHtmlFormNode = null;
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms") != null)
                {
                    oHtmlFormNode = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms");
                }
                else
                {
                    // A new Forms element is appended to the document element, which matches the
                    // lookup path above when the root is OperatorPreferences.
                    oHtmlFormNode = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "Forms", "");
                    clsHelper.xmlPreference.DocumentElement.AppendChild(oHtmlFormNode);
                }

                XmlNode oNode = null;
                // NodeName is placed between single quotes in the XPath, so it must not contain a
                // single quote or the expression fails to parse.
                if (oHtmlFormNode.SelectSingleNode("Report [@Id = '" + NodeName + "']") != null)
                {
                    oNode = oHtmlFormNode.SelectSingleNode("Report [@Id = '" + NodeName + "']");
                }
                else
                {
                    oNode = clsHelper.xmlPreference.CreateElement("Report");
                    oHtmlFormNode.AppendChild(oNode);
                }

                // RemoveAll drops both child elements and attributes, so tabs left from an earlier
                // save disappear and the Id attribute has to be added back.
                oNode.RemoveAll();
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Id");
                oAttr.Value = NodeName;
                oNode.Attributes.Append(oAttr);
                oAttr = null;

                if (defineOptions)
                {
                    // In define-options mode, the cleared node, holding only the Id attribute, is
                    // cloned before filling so it can be put back afterwards.
                    storeSchedOption = oNode.CloneNode(true);
                }
                SavePreference(oNode);
                SaveReportOptionPreference(oNode);

                if (defineOptions)
                {
                    // The filled Report element goes to clsModule.schedReportOptions as a deep
                    // copy, and the stored preference is replaced by the Id-only snapshot. As a
                    // result, define-options mode leaves no control values in xmlPreference, and
                    // this Report element moves to the end of Forms.
                    clsModule.schedReportOptions = oNode.CloneNode(true);
                    oHtmlFormNode.RemoveChild(oNode);
                    oHtmlFormNode.AppendChild(storeSchedOption);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends one TabPage element per tab to ReportNode, in TabPages order, carrying Name and
        /// a Selected attribute of lowercase "true" or "false". Only direct children of the tab are
        /// recorded, and only those whose runtime type name is exactly ComboBox, CheckBox, GroupBox
        /// or TextBox. Derived control types and all other controls, including radio buttons placed
        /// directly on a tab, are skipped.
        /// </summary>
        private void SavePreference(XmlNode ReportNode)
        {
            try
            {
                foreach (TabPage InnertabPg in tabControl.TabPages)
                {
                    XmlNode oFormTab = clsHelper.xmlPreference.CreateElement("TabPage");
                    XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Name");
                    oAttr.Value = InnertabPg.Name;
                    oFormTab.Attributes.Append(oAttr);
                    oAttr = clsHelper.xmlPreference.CreateAttribute("Selected");
                    // Tabs are matched by Name, so two tabs sharing the selected tab's name would
                    // both be marked selected.
                    if (InnertabPg.Name == tabControl.SelectedTab.Name)
                    {
                        oAttr.Value = "true";
                    }
                    else
                    {
                        oAttr.Value = "false";
                    }

                    oFormTab.Attributes.Append(oAttr);

                    foreach (System.Windows.Forms.Control cEachControl in InnertabPg.Controls)
                    {
                        if (cEachControl.GetType().Name == "ComboBox")
                        {
                            ComboBox selectedCombo = (System.Windows.Forms.ComboBox)cEachControl;
                            XmlNode ComboNode = clsHelper.xmlPreference.CreateElement("ComboBox");
                            oFormTab.AppendChild(SavePreferenceCombo(ComboNode, selectedCombo));
                        }

                        if (cEachControl.GetType().Name == "CheckBox")
                        {
                            CheckBox selectedCheck = (System.Windows.Forms.CheckBox)cEachControl;
                            XmlNode CheckNode = clsHelper.xmlPreference.CreateElement("CheckBox");
                            oFormTab.AppendChild(SavePreferenceCheck(CheckNode, selectedCheck));
                        }

                        // Group boxes are recorded as a subtree by SavePreferenceGroup, which is
                        // the only path that saves radio buttons and buttons.
                        if (cEachControl.GetType().Name == "GroupBox")
                        {
                            GroupBox SelectedRadio = (System.Windows.Forms.GroupBox)cEachControl;
                            XmlNode RadioNode = clsHelper.xmlPreference.CreateElement("GroupBox");
                            oFormTab.AppendChild(SavePreferenceGroup(RadioNode, SelectedRadio));
                        }

                        if (cEachControl.GetType().Name == "TextBox")
                        {
                            TextBox selectedText = (System.Windows.Forms.TextBox)cEachControl;
                            XmlNode TextNode = clsHelper.xmlPreference.CreateElement("TextBox");
                            oFormTab.AppendChild(SavePreferenceText(TextNode, selectedText));
                        }
                    }
                    ReportNode.AppendChild(oFormTab);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds Name and SelectedIndex to the given element and returns that same element so the
        /// caller can pass it straight to AppendChild. SelectedIndex is written as text, "-1" when
        /// nothing is selected. The item text is not stored, so restoring depends on the item list
        /// keeping its order.
        /// </summary>
        private XmlNode SavePreferenceCombo(XmlNode ComboNode, System.Windows.Forms.ComboBox SaveCombo)
        {
            try
            {
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Name");
                oAttr.Value = SaveCombo.Name;
                ComboNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("SelectedIndex");
                oAttr.Value = SaveCombo.SelectedIndex.ToString();
                ComboNode.Attributes.Append(oAttr);

                return ComboNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checked is written through bool.ToString, which gives "True" or "False" with a capital
        /// letter, unlike the lowercase Selected attribute on TabPage.
        /// </summary>
        private XmlNode SavePreferenceCheck(XmlNode CheckNode, System.Windows.Forms.CheckBox SaveCheck)
        {
            try
            {
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Name");
                oAttr.Value = SaveCheck.Name;
                CheckNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("Checked");
                oAttr.Value = SaveCheck.Checked.ToString();
                CheckNode.Attributes.Append(oAttr);

                return CheckNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records Name and the raw Text. XmlAttribute escapes characters such as &amp; and quotes
        /// when the document is written, so any text value round-trips.
        /// </summary>
        private XmlNode SavePreferenceText(XmlNode TextNode, System.Windows.Forms.TextBox SaveTextBox)
        {
            try
            {
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Name");
                oAttr.Value = SaveTextBox.Name;
                TextNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("Text");
                oAttr.Value = SaveTextBox.Text;
                TextNode.Attributes.Append(oAttr);

                return TextNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same layout as the check box element: Name, plus Checked as "True" or "False".
        /// </summary>
        private XmlNode SavePreferenceRadioButton(XmlNode RadioButtonNode, System.Windows.Forms.RadioButton SaveRadioButton)
        {
            try
            {
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Name");
                oAttr.Value = SaveRadioButton.Name;
                RadioButtonNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("Checked");
                oAttr.Value = SaveRadioButton.Checked.ToString();
                RadioButtonNode.Attributes.Append(oAttr);

                return RadioButtonNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores the button's Tag as text. Tag must be non-null, because ToString is called on it
        /// directly. Only buttons that pass the name filter in SavePreferenceGroup reach this
        /// method.
        /// </summary>
        private XmlNode SavePreferenceButton(XmlNode ButtonNode, System.Windows.Forms.Button SaveButton)
        {
            try
            {
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Name");
                oAttr.Value = SaveButton.Name;
                ButtonNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("Tag");
                oAttr.Value = SaveButton.Tag.ToString();
                ButtonNode.Attributes.Append(oAttr);

                return ButtonNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the group's Name, then one child element per recognised direct child control, in
        /// the group's Controls order. It recurses for nested group boxes, so the XML tree mirrors
        /// the container tree. Unrecognised control types are skipped.
        /// </summary>
        private XmlNode SavePreferenceGroup(XmlNode GroupNode, GroupBox SaveGroupBox)
        {
            try
            {
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("Name");
                oAttr.Value = SaveGroupBox.Name;
                GroupNode.Attributes.Append(oAttr);

                foreach (System.Windows.Forms.Control cEachControl in SaveGroupBox.Controls)
                {
                    if (cEachControl.GetType().Name == "ComboBox")
                    {
                        ComboBox selectedCombo = (System.Windows.Forms.ComboBox)cEachControl;
                        XmlNode ComboNode = clsHelper.xmlPreference.CreateElement("ComboBox");
                        GroupNode.AppendChild(SavePreferenceCombo(ComboNode, selectedCombo));
                    }

                    if (cEachControl.GetType().Name == "CheckBox")
                    {
                        CheckBox selectedCheck = (System.Windows.Forms.CheckBox)cEachControl;
                        XmlNode CheckNode = clsHelper.xmlPreference.CreateElement("CheckBox");
                        GroupNode.AppendChild(SavePreferenceCheck(CheckNode, selectedCheck));
                    }

                    if (cEachControl.GetType().Name == "TextBox")
                    {
                        TextBox selectedText = (System.Windows.Forms.TextBox)cEachControl;
                        XmlNode TextNode = clsHelper.xmlPreference.CreateElement("TextBox");
                        GroupNode.AppendChild(SavePreferenceText(TextNode, selectedText));
                    }

                    if (cEachControl.GetType().Name == "RadioButton")
                    {
                        RadioButton selectedRadio = (System.Windows.Forms.RadioButton)cEachControl;
                        XmlNode RadioNode = clsHelper.xmlPreference.CreateElement("RadioButton");
                        GroupNode.AppendChild(SavePreferenceRadioButton(RadioNode, selectedRadio));
                    }

                    if (cEachControl.GetType().Name == "Button")
                    {
                        Button selectedButton = (System.Windows.Forms.Button)cEachControl;
                        // The name test is case-sensitive: btnCustomerlist is saved, while
                        // btnCustomerList and btnOk are not.
                        if (selectedButton.Name.StartsWith("btn") && selectedButton.Name.EndsWith("list"))
                        {
                            XmlNode ButtonNode = clsHelper.xmlPreference.CreateElement("Button");
                            GroupNode.AppendChild(SavePreferenceButton(ButtonNode, selectedButton));
                        }
                    }

                    if (cEachControl.GetType().Name == "GroupBox")
                    {
                        GroupBox SuperGroupBox = (System.Windows.Forms.GroupBox)cEachControl;
                        XmlNode OGroupNode = clsHelper.xmlPreference.CreateElement("GroupBox");
                        GroupNode.AppendChild(SavePreferenceGroup(OGroupNode, SuperGroupBox));
                    }
                }
                return GroupNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends an OutputOptions element holding EmailOptions, ExportOptions and PrinterOptions,
        /// in that order, filled from the form's email, export and printer fields. Email values
        /// become element text, while printer values become attributes on PrinterOptions. Values
        /// that are not strings are saved through ToString.
        /// </summary>
        private void SaveReportOptionPreference(XmlNode ReportNode)
        {
            try
            {
                XmlNode OutputNode = clsHelper.xmlPreference.CreateElement("OutputOptions");

                XmlNode EmailNode = clsHelper.xmlPreference.CreateElement("EmailOptions");

                // PrinterOptions is created here but is only filled and appended last, after the
                // export section.
                XmlNode PrinterNode = clsHelper.xmlPreference.CreateElement("PrinterOptions");

                XmlNode EmailToNode = clsHelper.xmlPreference.CreateElement("To");
                // InnerText escapes markup characters, so addresses, subject and body are stored
                // as literal text.
                EmailToNode.InnerText = EmailTo;
                EmailNode.AppendChild(EmailToNode);

                XmlNode EmailCCNode = clsHelper.xmlPreference.CreateElement("CC");
                EmailCCNode.InnerText = EmailCC;
                EmailNode.AppendChild(EmailCCNode);

                XmlNode EmailBCCNode = clsHelper.xmlPreference.CreateElement("Bcc");
                EmailBCCNode.InnerText = EmailBcc;
                EmailNode.AppendChild(EmailBCCNode);

                XmlNode EmailSubjectNode = clsHelper.xmlPreference.CreateElement("Subject");
                EmailSubjectNode.InnerText = EmailSubject;
                EmailNode.AppendChild(EmailSubjectNode);

                XmlNode EmailBodyNode = clsHelper.xmlPreference.CreateElement("Body");
                EmailBodyNode.InnerText = EmailBody;
                EmailNode.AppendChild(EmailBodyNode);

                XmlNode EmailAttachNode = clsHelper.xmlPreference.CreateElement("AttachAs");
                EmailAttachNode.InnerText = EmailAttachAs.ToString();
                EmailNode.AppendChild(EmailAttachNode);

                OutputNode.AppendChild(EmailNode);

                //Export Options
                XmlNode ExportNode = clsHelper.xmlPreference.CreateElement("ExportOptions");
                XmlNode ExportTypeNode = clsHelper.xmlPreference.CreateElement("ExportType");
                ExportTypeNode.InnerText = ExportType.ToString();
                ExportNode.AppendChild(ExportTypeNode);
                OutputNode.AppendChild(ExportNode);

                //Printer Options
                XmlAttribute oAttr = clsHelper.xmlPreference.CreateAttribute("PrinterName");
                oAttr.Value = PrinterName;
                PrinterNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("PrinterCopies");
                oAttr.Value = PrinterCopies.ToString();
                PrinterNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("PrinterFromPage");
                oAttr.Value = PrinterFromPage.ToString();
                PrinterNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("PrinterLandscape");
                oAttr.Value = PrinterLandscape.ToString();
                PrinterNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("PrinterToPage");
                oAttr.Value = PrinterToPage.ToString();
                PrinterNode.Attributes.Append(oAttr);

                oAttr = clsHelper.xmlPreference.CreateAttribute("PrinterRange");
                oAttr.Value = PrinterRange.ToString();
                PrinterNode.Attributes.Append(oAttr);

                OutputNode.AppendChild(PrinterNode);

                ReportNode.AppendChild(OutputNode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the query document for a workflow report and writes it to TempDir. Table names
        /// come from the control node's WFTables list or, failing that, from the WF prefix and
        /// WFReportType. GetXmlFromTableNames supplies the table part, using the SWS connection
        /// string. The document is saved as wf_report_schema_out.xml after filter merging, with its
        /// schema in wf_report_schema_out.xsd; both files are overwritten on each call, and the
        /// .xml path is returned.
        /// </summary>
        private string CreateWFXMLData( string TempDir, XmlNode ControlNode, string XmlIn)
        {
            try
            {
                string WFTableNames = null;
                string SWSTableNames = null;
                int ReportType = 0;
                string SWSOrWF = null;
                string[] splitText = null;
                List<string> TableNames = new List<string>();

                if (ControlNode.Attributes.GetNamedItem("WFTables") != null)
                {
                    WFTableNames = ControlNode.Attributes.GetNamedItem("WFTables").Value;
                }
                if (ControlNode.Attributes.GetNamedItem("WFReportType") != null)
                {
                    // Convert.ToInt32 throws when WFReportType is not an integer, and the
                    // exception reaches the caller.
                    ReportType = Convert.ToInt32(ControlNode.Attributes.GetNamedItem("WFReportType").Value);
                }
                if (ControlNode.Attributes.GetNamedItem("WF") != null)
                {
                    SWSOrWF = ControlNode.Attributes.GetNamedItem("WF").Value;
                }

                // WFTables takes priority over the other attributes. The loop stops one short of
                // the last piece, so the list must end with a semicolon: "T1;T2;" splits into T1,
                // T2 and an empty piece, giving T1 and T2. Text after the final semicolon is
                // dropped.
                if (WFTableNames != null)
                {
                    splitText = WFTableNames.Split(';');
                    for (int i = 0; i < splitText.Length - 1; i++)
                    {
                        TableNames.Add(splitText[i]);
                    }
                }
                else if (ReportType == 1)
                {
                    // Without WFTables, report type 1 uses the TrackingDetail table and any other
                    // type uses Tracking, both prefixed by the WF attribute: WF "X" gives
                    // XTrackingDetail. A missing WF attribute leaves the prefix null, which
                    // concatenates as empty text.
                    TableNames.Add(SWSOrWF + "TrackingDetail");
                }
                else
                {
                    TableNames.Add(SWSOrWF + "Tracking");
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("<Query>");
                sb.Append("<SystemInformation>");
                sb.Append("<CssStyle/> ");
                sb.Append("<Language>" + clsHelper.languageCode + "</Language>");
                sb.Append("<DateFormat>01</DateFormat>");
                sb.Append("<Role>01</Role>");
                // Free-text operator and company values are escaped with SecurityElement.Escape.
                // OperatorGroup goes into CDATA instead, and the language code and role id are
                // inserted unescaped.
                sb.Append("<CompanyId>" + System.Security.SecurityElement.Escape(clsHelper.companyId) + "</CompanyId>");
                sb.Append("<CompanyName>" + System.Security.SecurityElement.Escape(clsHelper.companyName) + "</CompanyName>");
                sb.Append("<OperatorCode>" + System.Security.SecurityElement.Escape(clsHelper.operatorCode) + "</OperatorCode>");
                sb.Append("<OperatorName>" + System.Security.SecurityElement.Escape(clsHelper.operatorName) + "</OperatorName>");
                sb.Append("<OperatorGroup><![CDATA[" + clsHelper.operatorGroup + "]]></OperatorGroup>");
                sb.Append("<OperatorEmailAddress>" + System.Security.SecurityElement.Escape(clsHelper.operatorEmail) + "</OperatorEmailAddress>");
                sb.Append("<OperatorLocation>" + System.Security.SecurityElement.Escape(clsHelper.operatorLocation) + "</OperatorLocation>");
                // ReportDate uses DateTime.ToString with the current culture, so its format
                // follows the machine's regional settings.
                sb.Append("<ReportDate>" + DateTime.Now.ToString() + "</ReportDate>");
                sb.Append("<OperatorPrimaryRole>" + clsHelper.RoleId + "</OperatorPrimaryRole>");
                sb.Append("</SystemInformation>");
                // The appended text must be XML that fits inside Query, because the whole string
                // is later parsed by LoadXml in both UpdateXMLOutFromXMLIn and CreateXSDOut.
                sb.Append(GetXmlFromTableNames(TableNames, clsHelper.SWSDBConnSettings.ConnectionString));
                sb.Append("</Query>");

                this.UpdateXMLOutFromXMLIn(XmlIn, sb.ToString(), TempDir + "\\wf_report_schema_out.xml");

                // The schema is built from the unmerged string, which does not matter because it
                // uses only element names. CreateXSDOut needs a Query/QueryOptions element, and
                // that can only come from the GetXmlFromTableNames text, since the
                // SystemInformation part built here has none.
                System.IO.File.WriteAllText(TempDir + "\\wf_report_schema_out.xsd", CreateXSDOut(sb.ToString()));

                TableNames = null;
                splitText = null;
                return TempDir + "\\wf_report_schema_out.xml";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies filter settings from the input query into the output query, then saves the output
        /// to OutFileName. For each child N of Query/Filter, the first element named N plus
        /// "FilterType" anywhere in the output receives the child's FilterType attribute, and N
        /// plus "FilterValue" receives its FilterValue; a missing attribute sets the text to empty.
        /// Output elements that do not exist are never created, so the output document decides
        /// which filters are kept.
        /// </summary>
        private void UpdateXMLOutFromXMLIn(string XmlIn, string XMLOut, string OutFileName)
        {
            try
            {
                XmlDocument cXMLInDoc = new XmlDocument();
                cXMLInDoc.LoadXml(XmlIn);
                XmlDocument cXMLOutDoc = new XmlDocument();
                cXMLOutDoc.LoadXml(XMLOut);
                // The path is relative to the document node, so XmlIn's root element must be Query
                // for any filter to be read.
                if (cXMLInDoc.SelectSingleNode("Query/Filter") != null)
                {
                    foreach (XmlNode cXMLInFilterParamNode in cXMLInDoc.SelectSingleNode("Query/Filter"))
                    {
                        if (cXMLOutDoc.SelectSingleNode("//" + cXMLInFilterParamNode.Name + "FilterType") != null)
                        {
                            if (cXMLInFilterParamNode.Attributes.GetNamedItem("FilterType") == null)
                            {
                                cXMLOutDoc.SelectSingleNode("//" + cXMLInFilterParamNode.Name + "FilterType").InnerText = "";
                            }
                            else
                            {
                                // Example: a filter child <Customer FilterType="S"
                                // FilterValue="100"/> sets CustomerFilterType to S and
                                // CustomerFilterValue to 100.
                                cXMLOutDoc.SelectSingleNode("//" + cXMLInFilterParamNode.Name + "FilterType").InnerText = cXMLInFilterParamNode.Attributes.GetNamedItem("FilterType").Value;
                            }
                        }
                        if (cXMLOutDoc.SelectSingleNode("//" + cXMLInFilterParamNode.Name + "FilterValue") != null)
                        {
                            if (cXMLInFilterParamNode.Attributes.GetNamedItem("FilterValue") == null)
                            {
                                cXMLOutDoc.SelectSingleNode("//" + cXMLInFilterParamNode.Name + "FilterValue").InnerText = "";
                            }
                            else
                            {
                                cXMLOutDoc.SelectSingleNode("//" + cXMLInFilterParamNode.Name + "FilterValue").InnerText = cXMLInFilterParamNode.Attributes.GetNamedItem("FilterValue").Value;
                            }
                        }
                    }
                }
                cXMLOutDoc.Save(OutFileName);
                cXMLOutDoc = null;
                cXMLInDoc = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a QueryOptions fragment as text from the input query's filters, emitting
        /// NFilterType and NFilterValue elements for each child N of Query/Filter, with empty
        /// elements when an attribute is missing. The Customer child above yields
        /// &lt;QueryOptions&gt;&lt;CustomerFilterType&gt;S&lt;/CustomerFilterType&gt;&lt;CustomerFilterValue&gt;100&lt;/CustomerFilterValue&gt;&lt;/QueryOptions&gt;.
        /// With no Filter element, the result is &lt;QueryOptions&gt;&lt;/QueryOptions&gt;.
        /// </summary>
        private string GetQueryOptions(string XMLIn)
        {
            try
            {
                XmlDocument cXMLInDoc = new XmlDocument();
                cXMLInDoc.LoadXml(XMLIn);
                string ParameterNames = "<QueryOptions>";
                
                if (cXMLInDoc.SelectSingleNode("Query/Filter") != null)
                {
                    foreach (XmlNode cXMLInFilterParamNode in cXMLInDoc.SelectSingleNode("Query/Filter"))
                    {
                        if (cXMLInFilterParamNode.Attributes.GetNamedItem("FilterType") != null)
                        {
                            ParameterNames += "<" + cXMLInFilterParamNode.Name + "FilterType>" + cXMLInFilterParamNode.Attributes.GetNamedItem("FilterType").Value + "</" + cXMLInFilterParamNode.Name + "FilterType>";
                        }
                        else
                        {
                            ParameterNames += "<" + cXMLInFilterParamNode.Name + "FilterType></" + cXMLInFilterParamNode.Name + "FilterType>";
                        }
                        if (cXMLInFilterParamNode.Attributes.GetNamedItem("FilterValue") != null)
                        {
                            ParameterNames += "<" + cXMLInFilterParamNode.Name + "FilterValue>" + cXMLInFilterParamNode.Attributes.GetNamedItem("FilterValue").Value + "</" + cXMLInFilterParamNode.Name + "FilterValue>";
                        }
                        else
                        {
                            ParameterNames += "<" + cXMLInFilterParamNode.Name + "FilterValue></" + cXMLInFilterParamNode.Name + "FilterValue>";
                        }
                    }
                }

                ParameterNames += "</QueryOptions>";
                return ParameterNames;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns an XSD as text for the Query document. It holds a fixed, optional
        /// SystemInformation sequence followed by a QueryOptions sequence that declares one string
        /// element per child of Query/QueryOptions in XmlOut. XmlOut's root must be Query and must
        /// contain QueryOptions; otherwise QueryOptionsNode is null and the foreach throws.
        /// </summary>
        private string CreateXSDOut(string XmlOut)
        {
            try
            {
                StringBuilder XMLMet = new StringBuilder();
                XMLMet.Append("<?xml version='1.0' encoding='Windows-1252'?>");
                XMLMet.Append("<xsd:schema elementFormDefault='qualified' attributeFormDefault='unqualified' xmlns:xsd='http://www.w3.org/2001/XMLSchema'>");
                XMLMet.Append("<xsd:element name='Query'>");
                XMLMet.Append("<xsd:complexType>");
                XMLMet.Append("<xsd:sequence>");

                XMLMet.Append("<xsd:element name='SystemInformation' minOccurs='0'>");
                XMLMet.Append("<xsd:complexType>");
                XMLMet.Append("<xsd:sequence>");
                XMLMet.Append("<xsd:element name='CssStyle' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='Language' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='DecFormat' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='DateFormat' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='Role' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='Version' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='CompanyId' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='CompanyName' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='OperatorCode' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='OperatorName' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='OperatorGroup' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='OperatorEmailAddress' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='OperatorLocation' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='LocalCurrency'/>");
                XMLMet.Append("<xsd:element name='LocalCurrencyDesc'/>");
                XMLMet.Append("<xsd:element name='GlPrdPerYear'/>");
                XMLMet.Append("<xsd:element name='ReportDate' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='UseSeparatorOnReports' type='xsd:string'/><xsd:element name='SeparatorToUse' type='xsd:string'/>");
                XMLMet.Append("<xsd:element name='OperatorPrimaryRole'/><xsd:element name='NoOfDigits' type='xsd:double' minOccurs='0'/>");
                XMLMet.Append("<xsd:element name='DecCharToUse'/></xsd:sequence></xsd:complexType></xsd:element>");

                XMLMet.Append("<xsd:element name='QueryOptions'>");
                XMLMet.Append("<xsd:complexType>");
                XMLMet.Append("<xsd:sequence>");

                XmlDocument cXmlDocument = new XmlDocument();
                cXmlDocument.LoadXml(XmlOut);
                XmlNode QueryOptionsNode = cXmlDocument.SelectSingleNode("Query/QueryOptions");
                foreach (XmlNode QueryOptionsParameterItem in QueryOptionsNode)
                {
                    // Child names are copied verbatim and in document order, so the schema's
                    // sequence follows the order of QueryOptions in the written .xml file.
                    XMLMet.Append("<xsd:element name='" + QueryOptionsParameterItem.Name + "' type='xsd:string'/>");
                }
                XMLMet.Append("</xsd:sequence></xsd:complexType>");
                XMLMet.Append("</xsd:element></xsd:sequence></xsd:complexType></xsd:element></xsd:schema>");
                
                return XMLMet.ToString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
