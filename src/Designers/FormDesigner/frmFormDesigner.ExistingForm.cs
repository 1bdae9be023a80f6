/*
 * Rebuilds a saved form design from its XML description onto the designer surface, and writes
 * radio buttons back out to that XML. FormExistsBuild walks the TabPage elements,
 * FormExistsChildNodes and FormExistGroupChildNodes route each child element to an addXml helper,
 * and group boxes recurse through FormExistsGroupBox to any depth. Every control is created
 * through the designer host under its stored name, with sizes and locations parsed from the text
 * that Size.ToString and Point.ToString produce, which is the same text the save helpers write.
 * The event methods open the code editor for the shared xmlForm document only while the window
 * title shows no unsaved marker.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Resources;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    public partial class frmFormDesigner : Form
    {
        /// <summary>
        /// Writes one RadioButton element under GroupNode with Name, Text, Size, Location, Checked
        /// and TabIndex attributes, in exactly the formats addXmlRadioButton parses back. The node
        /// is appended to the group before the attributes are added, so the element is in place
        /// even if a later step throws.
        /// </summary>
        void SaveAddItemRadioButton(ref XmlNode GroupNode, Control ControlItem)
        {
            try
            {
                RadioButton myButton = (RadioButton)ControlItem;

                XmlNode ControlNode = xmlForm.CreateNode(XmlNodeType.Element, "RadioButton", null);
                GroupNode.AppendChild(ControlNode);

                // Size and Location are stored through ToString, for example "{Width=100,
                // Height=17}" and "{X=6,Y=19}", and Checked as "True" or "False", which bool.Parse
                // accepts on load.
                SaveAddItem(ref ControlNode, "Name", myButton.Name);
                SaveAddItem(ref ControlNode, "Text", myButton.Text);
                SaveAddItem(ref ControlNode, "Size", myButton.Size.ToString());
                SaveAddItem(ref ControlNode, "Location", myButton.Location.ToString());
                SaveAddItem(ref ControlNode, "Checked", myButton.Checked.ToString());
                SaveAddItem(ref ControlNode, "TabIndex", myButton.TabIndex.ToString());

                myButton = null;
                ControlItem = null;
                ControlNode = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds one attribute to CurrentNode. The attribute is created by xmlForm, so CurrentNode
        /// must belong to that same document, or the append fails.
        /// </summary>
        void SaveAddItem(ref XmlNode CurrentNode, string itemName, string itemValue)
        {
            try
            {
                XmlAttribute nodeAttribute = xmlForm.CreateAttribute(itemName);
                nodeAttribute.Value = itemValue;
                CurrentNode.Attributes.Append(nodeAttribute);

                itemName = null;
                itemValue = null;
                nodeAttribute = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        void FormExistsBuild(XmlNode FormNode)
        {
            try
            {
                // The form's size comes from the form element's TabSize attribute. A missing
                // attribute makes GetNamedItem return null and the Value access throws.
                form.Size = GetSize(FormNode.Attributes.GetNamedItem("TabSize").Value);
                //Tabs
                XmlNodeList tabPageList = FormNode.SelectNodes("TabPage");
                string myTab;
                TabPage tabP;
                string outputOptions;
                foreach (XmlNode tabPageNode in tabPageList)
                {
                    // The tab text is lowercased before the test, so any tab whose caption
                    // contains "dynamic" in any letter case is skipped entirely, together with all
                    // of its controls.
                    myTab = tabPageNode.Attributes.GetNamedItem("Text").Value;
                    myTab = myTab.ToLower();
                    if (myTab.Contains("dynamic")==false)
                    {
                        // CreateComponent sites the new tab page in the designer under the stored
                        // Name, so it appears on the design surface rather than as a plain
                        // control.
                        tabP = host.CreateComponent(typeof(TabPage), tabPageNode.Attributes.GetNamedItem("Name").Value) as TabPage;
                        tabP.Text = tabPageNode.Attributes.GetNamedItem("Text").Value;
                        // The Output Options tab is recognised by either its translated caption or
                        // the literal English one. If several tabs match, the last one wins.
                        outputOptions = clsHelper.getTranslation("Output Options", false);
                        if (outputOptions == tabP.Text || tabP.Text == "Output Options")
                        {
                            outputOptionsTabPage = tabP;
                        }
                        tabControl.TabPages.Add(tabP);
                        //Add Controls to tabs
                        FormExistsChildNodes(tabPageNode, ref tabP);
                    }
                }

                // Makes the first built tab current. If every tab was skipped or none exist,
                // indexing TabPages[0] throws.
                CurrentTab = tabControl.TabPages[0];
                FormNode = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds only group boxes, check boxes and labels placed directly on a tab page, in that
        /// order, so a tab's group boxes are always added before its loose check boxes and labels,
        /// whatever their order in the XML. Other control kinds found directly under a tab element
        /// are not built here.
        /// </summary>
        void FormExistsChildNodes(XmlNode tabPageNode, ref TabPage tabPage)
        {
            try
            {
               
                //Group Boxes
                if (tabPageNode.SelectNodes("GroupBox") != null)
                {
                    FormExistsGroupBox(ref tabPageNode, ref tabPage);
                }
                
                //Checkboxs
                if (tabPageNode.SelectNodes("CheckBox") != null)
                {
                    FormExistsCheckBox(ref tabPageNode, ref tabPage);
                }

                //Labels
                if (tabPageNode.SelectNodes("Label") != null)
                {
                    FormExistsLabel(ref tabPageNode, ref tabPage);
                }
                tabPageNode = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds every GroupBox element directly under the tab element and adds each one to the
        /// tab page. Name, Text, Tag, Location, Size and TabIndex are all required attributes; a
        /// missing one throws.
        /// </summary>
        void FormExistsGroupBox(ref XmlNode tabPageNode, ref TabPage tabPage)
        {
            try
            {

                XmlNodeList groupBoxList = tabPageNode.SelectNodes("GroupBox");
                GroupBox groupBox;
                foreach (XmlNode groupNode in groupBoxList)
                {
                    groupBox = host.CreateComponent(typeof(GroupBox), groupNode.Attributes.GetNamedItem("Name").Value) as GroupBox;
                    groupBox.Text = groupNode.Attributes.GetNamedItem("Text").Value;
                    groupBox.Tag=groupNode.Attributes.GetNamedItem("Tag").Value;
                    groupBox.Location = GetLocation(groupNode.Attributes.GetNamedItem("Location").Value);
                    groupBox.Size = GetSize(groupNode.Attributes.GetNamedItem("Size").Value);
                    groupBox.TabIndex = int.Parse(groupNode.Attributes.GetNamedItem("TabIndex").Value);
                    tabPage.Controls.Add(groupBox);
                    // Fills the new group box before moving on, so nested content is complete
                    // before the next sibling group is built.
                    FormExistGroupChildNodes(groupNode, ref groupBox);
                    // Passes the name without its first three characters to the report tree view.
                    // A name shorter than three characters makes Substring throw.
                    UpdateReportTreeviewBlue(groupBox.Name.Substring(3));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same construction as the tab page overload, but each group box is added to the enclosing
        /// group box, which is how FormExistGroupChildNodes nests groups to any depth.
        /// </summary>
        void FormExistsGroupBox(ref XmlNode tabPageNode, ref GroupBox groupBoxToAddTo)
        {
            try
            {

                XmlNodeList groupBoxList = tabPageNode.SelectNodes("GroupBox");
                GroupBox groupBox;
                foreach (XmlNode groupNode in groupBoxList)
                {
                    groupBox = host.CreateComponent(typeof(GroupBox), groupNode.Attributes.GetNamedItem("Name").Value) as GroupBox;
                    groupBox.Text = groupNode.Attributes.GetNamedItem("Text").Value;
                    groupBox.Tag = groupNode.Attributes.GetNamedItem("Tag").Value;
                    groupBox.Location = GetLocation(groupNode.Attributes.GetNamedItem("Location").Value);
                    groupBox.Size = GetSize(groupNode.Attributes.GetNamedItem("Size").Value);
                    groupBox.TabIndex = int.Parse(groupNode.Attributes.GetNamedItem("TabIndex").Value);
                    groupBoxToAddTo.Controls.Add(groupBox);
                    FormExistGroupChildNodes(groupNode, ref groupBox);
                    UpdateReportTreeviewBlue(groupBox.Name.Substring(3));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds every CheckBox element placed directly on the tab and reports each one to the
        /// tree view by its name without its first three characters, as the group box path does.
        /// </summary>
        void FormExistsCheckBox(ref XmlNode tabPageNode, ref TabPage tabPage)
        {
            try
            {
                XmlNodeList checkBoxList = tabPageNode.SelectNodes("CheckBox");
                CheckBox checkBox;
                foreach (XmlNode checkNode in checkBoxList)
                {
                    checkBox = addXmlCheckBox(checkNode);
                    tabPage.Controls.Add(checkBox);
                    UpdateReportTreeviewBlue(checkBox.Name.Substring(3));
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Labels on a tab are built and added without any tree view update, unlike check boxes and
        /// group boxes.
        /// </summary>
        private void FormExistsLabel(ref XmlNode tabPageNode, ref TabPage tabPage)
        {
            try
            {
                XmlNodeList labelList = tabPageNode.SelectNodes("Label");
                Label labelItem;
                foreach (XmlNode labelNode in labelList)
                {
                    labelItem = addXmlLabel(labelNode);
                    tabPage.Controls.Add(labelItem);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Walks every child node of a group element in document order and builds the matching
        /// control into the group box. Nodes with any other name, including text or comment nodes,
        /// fall through the default case.
        /// </summary>
        void FormExistGroupChildNodes(XmlNode groupNode, ref GroupBox groupBox)
        {
            try
            {
                // FormExistsGroupBox builds all GroupBox children of this group in one call, so
                // this flag stops a second GroupBox child from building the whole set again. As a
                // result every nested group is added at the position of the first one.
                bool groupBoxBuild = false;
                Label labelItem;
                CheckBox checkBox;
                TextBox textBox;
                Button buttonItem;
                RadioButton radioItem;
                ComboBox comboItem;
                foreach (XmlNode childNode in groupNode)
                {
                    switch (childNode.Name)
                    {
                        case "Label":
                            labelItem = addXmlLabel(childNode);
                            groupBox.Controls.Add(labelItem);
                            break;

                        case "CheckBox":
                            checkBox = addXmlCheckBox(childNode);
                            groupBox.Controls.Add(checkBox);
                            // Check boxes inside a group are reported to the tree view like
                            // top-level ones. Labels, text boxes, buttons, radio buttons and combo
                            // boxes are not.
                            UpdateReportTreeviewBlue(checkBox.Name.Substring(3));
                            break;

                        case "TextBox":
                            textBox = addXmlTextBox(childNode);
                            groupBox.Controls.Add(textBox);
                            break;

                        case "Button":
                            buttonItem = addXmlButton(childNode);
                            groupBox.Controls.Add(buttonItem);
                            break;

                        case "RadioButton":
                            radioItem = addXmlRadioButton(childNode);
                            groupBox.Controls.Add(radioItem);
                            break;

                        case "ComboBox":
                            comboItem = addXmlComboBox(childNode);
                            groupBox.Controls.Add(comboItem);
                            break;

                        case "GroupBox":
                            if (groupBoxBuild == false)
                            {
                                FormExistsGroupBox(ref groupNode, ref groupBox);
                            }
                            groupBoxBuild = true;
                            break;

                        default:
                            break;

                    } //Node Switch
                } //Node Loop

                groupNode = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a designer-sited label from its element. Text, Size, Location and Tag must all
        /// be present; no TabIndex is read for labels.
        /// </summary>
        Label addXmlLabel(XmlNode childNode)
        {
            try
            {
                Label labelItem = host.CreateComponent(typeof(Label), childNode.Attributes.GetNamedItem("Name").Value) as Label;
                labelItem.Text = childNode.Attributes.GetNamedItem("Text").Value;
                labelItem.Size = GetSize(childNode.Attributes.GetNamedItem("Size").Value);
                labelItem.Location = GetLocation(childNode.Attributes.GetNamedItem("Location").Value);
                labelItem.Tag = childNode.Attributes.GetNamedItem("Tag").Value;
                childNode = null;

                return labelItem;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a designer-sited check box. Checked must be "True" or "False" in any letter
        /// case, or bool.Parse throws a FormatException.
        /// </summary>
        CheckBox addXmlCheckBox(XmlNode childNode)
        {
            try
            {

                CheckBox checkBox = host.CreateComponent(typeof(CheckBox), childNode.Attributes.GetNamedItem("Name").Value) as CheckBox;
                checkBox.Text = childNode.Attributes.GetNamedItem("Text").Value;
                checkBox.Size = GetSize(childNode.Attributes.GetNamedItem("Size").Value);
                checkBox.TabIndex = int.Parse(childNode.Attributes.GetNamedItem("TabIndex").Value);
                checkBox.Location = GetLocation(childNode.Attributes.GetNamedItem("Location").Value);
                checkBox.Checked = bool.Parse(childNode.Attributes.GetNamedItem("Checked").Value);
                childNode = null;

                return checkBox;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a designer-sited text box from Name, Text, Size, Location and TabIndex; all five
        /// attributes are required.
        /// </summary>
        private TextBox addXmlTextBox(XmlNode childNode)
        {
            try
            {

                TextBox textBox = host.CreateComponent(typeof(TextBox), childNode.Attributes.GetNamedItem("Name").Value) as TextBox;
                textBox.Text = childNode.Attributes.GetNamedItem("Text").Value;
                textBox.Size = GetSize(childNode.Attributes.GetNamedItem("Size").Value);
                textBox.Location = GetLocation(childNode.Attributes.GetNamedItem("Location").Value);
                textBox.TabIndex = int.Parse(childNode.Attributes.GetNamedItem("TabIndex").Value);
                childNode = null;

                return textBox;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a designer-sited button. Tag is optional here, unlike for labels and group
        /// boxes, but ImageIndex must be present.
        /// </summary>
        private Button addXmlButton(XmlNode childNode)
        {
            try
            {
                Button buttonItem = host.CreateComponent(typeof(Button), childNode.Attributes.GetNamedItem("Name").Value) as Button;
                buttonItem.Text = childNode.Attributes.GetNamedItem("Text").Value;
                buttonItem.Size = GetSize(childNode.Attributes.GetNamedItem("Size").Value);
                buttonItem.Location = GetLocation(childNode.Attributes.GetNamedItem("Location").Value);
                buttonItem.TabIndex = int.Parse(childNode.Attributes.GetNamedItem("TabIndex").Value);

                if (childNode.Attributes.GetNamedItem("Tag") != null)
                {
                    buttonItem.Tag = childNode.Attributes.GetNamedItem("Tag").Value;
                }

                // The literal text "null" marks a button with no image. Any other value must be an
                // integer index into ilMain, which is attached as the button's image list before
                // the index is set.
                string myImageIndex = childNode.Attributes.GetNamedItem("ImageIndex").Value;
                if (myImageIndex != "null")
                {
                    buttonItem.ImageList = ilMain;
                    buttonItem.ImageIndex = int.Parse(myImageIndex);
                }

                childNode = null;

                return buttonItem;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private RadioButton addXmlRadioButton(XmlNode childNode)
        {
            try
            {
                RadioButton radioItem = host.CreateComponent(typeof(RadioButton), childNode.Attributes.GetNamedItem("Name").Value) as RadioButton;
                radioItem.Text = childNode.Attributes.GetNamedItem("Text").Value;
                radioItem.Size = GetSize(childNode.Attributes.GetNamedItem("Size").Value);
                radioItem.TabIndex = int.Parse(childNode.Attributes.GetNamedItem("TabIndex").Value);
                radioItem.Location = GetLocation(childNode.Attributes.GetNamedItem("Location").Value);
                radioItem.Checked = bool.Parse(childNode.Attributes.GetNamedItem("Checked").Value);
                childNode = null;

                return radioItem;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a drop-down-list combo box, fills its items from a single Items attribute, and
        /// records the items in comboItemCollection so they can later be looked up by name.
        /// </summary>
        private ComboBox addXmlComboBox(XmlNode childNode)
        {
            try
            {
                ComboBox comboItem = host.CreateComponent(typeof(ComboBox), childNode.Attributes.GetNamedItem("Name").Value) as ComboBox;
                // DropDownList means the user can only pick a listed item, never type free text.
                comboItem.DropDownStyle = ComboBoxStyle.DropDownList;
                comboItem.Size = GetSize(childNode.Attributes.GetNamedItem("Size").Value);
                comboItem.Location = GetLocation(childNode.Attributes.GetNamedItem("Location").Value);
                comboItem.TabIndex = int.Parse(childNode.Attributes.GetNamedItem("TabIndex").Value);

                // Items are stored as one semicolon-separated string in braces. For example "{1 -
                // Yes;2 - No;}" trims to "1 - Yes;2 - No;" and splits to "1 - Yes", "2 - No" and a
                // trailing empty string, which the check below drops.
                string myItems = childNode.Attributes.GetNamedItem("Items").Value;
                myItems = myItems.Trim(new char[] { '{', '}' });
                string[] myComboItems = myItems.Split(';');

                foreach (string comboItems in myComboItems)
                {
                    if ( comboItems != "" && comboItems != ";") { comboItem.Items.Add(comboItems); }
                }
                // SelectedIndex must be a valid index into the items just added, or -1 for no
                // selection; any other value throws when it is assigned.
                comboItem.SelectedIndex = int.Parse(childNode.Attributes.GetNamedItem("SelectedIndex").Value);

                SRS_Reporting_Services_Server.ComboCollection.combo comboObj = new SRS_Reporting_Services_Server.ComboCollection.combo();
                comboObj.Name = comboItem.Name;
                comboObj.SelectedIndex = comboItem.SelectedIndex;

                // Each item becomes one row of comboObj.Enum: column 0 holds the text before the
                // first dash, column 1 the text after it, and column 2 the item's position as a
                // string.
                for (int item = 0; item < comboItem.Items.Count; item++)
                {
                    string myCombField = comboItem.Items[item].ToString();
                    string[] values = myCombField.Split('-');

                    comboObj.Enum[item, 0] = values[0].TrimEnd(' '); //LHS
                    // For "1 - Yes" the split gives "1 " and " Yes", so the row is "1", "Yes",
                    // "0". An item without a dash, such as "Maybe", fills both text columns with
                    // "Maybe". Text after a second dash is dropped.
                    if (values.Length > 1) { comboObj.Enum[item, 1] = values[1].TrimStart(' '); } else { comboObj.Enum[item, 1] = values[0].TrimStart(' '); }  //RHS
                    comboObj.Enum[item, 2] = item.ToString(); //Item Location
                }

                // The collection is created on first use, so combo boxes from every tab and group
                // go into the same collection.
                if (this.comboItemCollection == null) { comboItemCollection = new SRS_Reporting_Services_Server.ComboCollection.comboCollection(); }

                this.comboItemCollection.Add(comboObj);
                childNode = null;
                comboObj = null;

                return comboItem;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Parses the text written by Size.ToString. "{Width=100, Height=17}" loses its braces,
        /// splits at the comma into "Width=100" and " Height=17", and the part after each equals
        /// sign gives width 100 and height 17. Any other layout throws an IndexOutOfRangeException
        /// or a FormatException.
        /// </summary>
        private Size GetSize(string size)
        {
            try
            {
                Size NWSize;
                NWSize = new Size();

                string myTrim = size.Trim(new char[] { '{', '}' });
                string[] myMatch = myTrim.Split(',');
                string[] width = myMatch[0].Split('=');
                NWSize.Width = int.Parse(width[1]);
                width = myMatch[1].Split('=');
                NWSize.Height = int.Parse(width[1]);

                return NWSize;


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses the text written by Point.ToString in the same way, so "{X=6,Y=19}" gives the
        /// point (6, 19).
        /// </summary>
        private Point GetLocation(string Location)
        {
            try
            {
                Point NWPoint;
                NWPoint = new Point();

                string myTrim = Location.Trim(new char[] { '{', '}' });
                string[] myMatch = myTrim.Split(',');
                string[] width = myMatch[0].Split('=');
                NWPoint.X = int.Parse(width[1]);
                width = myMatch[1].Split('=');
                NWPoint.Y = int.Parse(width[1]);

                return NWPoint;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the code editor modally for the form's Load event. The caption joins the
        /// translated title with NodeText in braces, and xmlForm is passed by reference so the
        /// editor works on the same document the designer saves.
        /// </summary>
        private void LoadFormEvent()
        {
            try
            {
                if (CheckFormSaved() == true)
                {
                    SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom frmCode = new SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom(ref xmlForm, clsHelper.getTranslation("Form Load Event", false) + " {" + NodeText + "}", "Form", "Load");
                    frmCode.ShowDialog(this);
                }
                else
                {
                    MessageBox.Show(clsHelper.getTranslation("The form must be saved before any events can be created.", false), "Save form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Opens the code editor for the CheckedChanged event of the check box currently shown in
        /// checkBoxPropSetting, under the same saved-form rule as the other event methods.
        /// </summary>
        private void CheckBoxCheckChanged()
        {
            try
            {
                if (CheckFormSaved() == true)
                {
                    SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom frmCode = new SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom(ref xmlForm, clsHelper.getTranslation("CheckBox Checked Changed Event", false) + " {" + NodeText + "}", checkBoxPropSetting.Name, "CheckedChanged");
                    frmCode.ShowDialog(this);
                }
                else
                {
                    MessageBox.Show(clsHelper.getTranslation("The form must be saved before any events can be created.", false), "Save form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the code editor for the CheckedChanged event of the radio button currently shown
        /// in radioButtonPropSetting.
        /// </summary>
        private void RadioButtonCheckChanged()
        {
            try
            {
                if (CheckFormSaved() == true)
                {
                    SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom frmCode = new SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom(ref xmlForm, clsHelper.getTranslation("Radio Button Checked Changed Event", false) + " {" + NodeText + "}", radioButtonPropSetting.Name, "CheckedChanged");
                    frmCode.ShowDialog(this);
                }
                else
                {
                    MessageBox.Show(clsHelper.getTranslation("The form must be saved before any events can be created.", false), "Save form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the code editor for the SelectedIndexChanged event of the combo box currently
        /// shown in comboBoxPropSetting.
        /// </summary>
        private void ComboBoxIndexChanged()
        {
            try
            {
                if (CheckFormSaved() == true)
                {
                    string myComboName=comboBoxPropSetting.Name;
                    
                    //Check for * in Combobox name
                    if(myComboName.EndsWith("*"))
                    {
                        myComboName=myComboName.Replace("*","Asterix");
                    }

                    SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom frmCode = new SRS_Reporting_Services_Server.Designers.FormCodeDom.frmFormCodeDom(ref xmlForm, clsHelper.getTranslation("ComboBox Index Changed Event", false) + " {" + NodeText + "}", myComboName , "SelectedIndexChanged");
                    frmCode.ShowDialog(this);
                }
                else
                {
                    MessageBox.Show(clsHelper.getTranslation("The form must be saved before any events can be created.", false), "Save form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// An asterisk anywhere in the window title counts as unsaved changes. This is the only
        /// test the event methods use before opening the code editor.
        /// </summary>
        private bool CheckFormSaved()
        {
            try
            {
                if (this.Text.Contains("*") == true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps the property grid's current selection in PGSelectedItem for other handlers to
        /// read.
        /// </summary>
        private void wndPropertyGrid_SelectionChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEvent e)
        {
            try
            {
                PGSelectedItem = e.item;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        override protected void Dispose(bool disposing)
        {
                // Only managed components are released, and only when called with disposing set to
                // true; the base class is disposed in every case.
                if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
