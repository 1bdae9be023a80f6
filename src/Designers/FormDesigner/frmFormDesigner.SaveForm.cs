using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BELMEVELCrystalGuiClient.Classes;
using SRS_Reporting_Services_Server.ComboCollection;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    public partial class frmFormDesigner : Form
    {
        #region Save Form

        /// <summary>
        /// Writes the design surface into xmlForm. With SaveToServer the form is then sent to the
        /// ERP host (COMSET Update, file type RF) and the unsaved marker is cleared; without it
        /// only xmlForm is brought up to date, as Save Form For needs. The file name follows
        /// ReportForm/@SaveValue as in frmFormCodeDom.SaveForm: "_system" is appended to
        /// ReportForm/@Name, any other value is the file name itself.
        /// </summary>
        private void SaveForm(bool SaveToServer)
        {
            try
            {
                SaveFormToXml();
                if (!SaveToServer)
                {
                    return;
                }
                XmlNode RootNode = xmlForm.SelectSingleNode("//ReportForm");
                String Name = RootNode.Attributes.GetNamedItem("Name").Value;
                String savingValue = RootNode.Attributes.GetNamedItem("SaveValue").Value;
                if (savingValue.ToLower() == "_system")
                {
                    Name += savingValue;
                }
                else
                {
                    Name = savingValue;
                }

                StringBuilder writeXML = new StringBuilder();
                clsHelper.BuildQueryXml(ref writeXML, "Update", "COMSET");
                writeXML.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RF</filetype>");
                writeXML.Append("<filename><![CDATA[" + Name + "]]></filename>");
                writeXML.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                writeXML.Append("<FunctionXMLIn>");
                writeXML.Append(xmlForm.DocumentElement.OuterXml);
                writeXML.Append("</FunctionXMLIn></FunctionData></Report>");

                clsHelper.callBOQuery(writeXML.ToString());
                // The marker is cleared only once the host has taken the form.
                RemoveAsterix();
                writeXML = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// frmSaveFor (type 1, form) saves a copy of the current form under "frm_" + NodeName +
        /// "_" + the chosen company, group, operator or role.
        /// </summary>
        private void SaveFormFor()
        {
            try
            {
                SaveForm(false);
                SaveFor.frmSaveFor saveFor = new SaveFor.frmSaveFor(clsHelper.getTranslation("Save Form For", false), 1, xmlForm, NodeName);
                saveFor.ShowDialog(this);
                saveFor = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces ReportForm/Form with the tab pages on the surface, in the shape FormExistsBuild
        /// and the run form read back. The dynamic parameter page is rebuilt on every load, so
        /// only its query settings are kept, as ArrayOfParameterQueryInfo. Events and CrystalLink
        /// stay as they are.
        /// </summary>
        private void SaveFormToXml()
        {
            try
            {
                XmlNode RootNode = xmlForm.SelectSingleNode("//ReportForm");
                XmlNode FormNode = xmlForm.CreateNode(XmlNodeType.Element, "Form", null);
                SaveAddItem(ref FormNode, "TabSize", form.Size.ToString());
                foreach (TabPage tabPage in tabControl.TabPages)
                {
                    if (tabPage != dynamicTabPage)
                    {
                        XmlNode TabNode = xmlForm.CreateNode(XmlNodeType.Element, "TabPage", null);
                        FormNode.AppendChild(TabNode);
                        SaveAddItem(ref TabNode, "Name", tabPage.Name);
                        SaveAddItem(ref TabNode, "Text", tabPage.Text);
                        foreach (Control ControlItem in tabPage.Controls)
                        {
                            SaveAddItemControl(ref TabNode, ControlItem);
                        }
                    }
                }
                if (RootNode.SelectSingleNode("Form") != null)
                {
                    RootNode.ReplaceChild(FormNode, RootNode.SelectSingleNode("Form"));
                }
                else
                {
                    RootNode.PrependChild(FormNode);
                }

                if (dynamicTabPage != null)
                {
                    List<ParameterQueryInfo> QueryInfoList = new List<ParameterQueryInfo>();
                    foreach (Control ControlItem in dynamicTabPage.Controls)
                    {
                        if (ControlItem.Tag is ParameterQueryInfo)
                        {
                            QueryInfoList.Add((ParameterQueryInfo)ControlItem.Tag);
                        }
                    }
                    StringWriter QueryInfoText = new StringWriter();
                    new XmlSerializer(typeof(List<ParameterQueryInfo>)).Serialize(QueryInfoText, QueryInfoList);
                    XmlDocument QueryInfoXml = new XmlDocument();
                    QueryInfoXml.LoadXml(QueryInfoText.ToString());
                    XmlNode QueryInfoNode = xmlForm.ImportNode(QueryInfoXml.DocumentElement, true);
                    if (GetDynamicXmlNode() != null)
                    {
                        RootNode.ReplaceChild(QueryInfoNode, GetDynamicXmlNode());
                    }
                    else
                    {
                        RootNode.AppendChild(QueryInfoNode);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one control as an element named after its type, with the attributes the
        /// addXml... readers take. Group boxes carry their children; other types (the panels of
        /// the dynamic page) are not written.
        /// </summary>
        void SaveAddItemControl(ref XmlNode ParentNode, Control ControlItem)
        {
            try
            {
                string TypeName = ControlItem.GetType().Name;
                if (TypeName == "RadioButton")
                {
                    SaveAddItemRadioButton(ref ParentNode, ControlItem);
                    return;
                }
                if (TypeName != "GroupBox" && TypeName != "Label" && TypeName != "CheckBox" && TypeName != "TextBox" && TypeName != "Button" && TypeName != "ComboBox")
                {
                    return;
                }
                XmlNode ControlNode = xmlForm.CreateNode(XmlNodeType.Element, TypeName, null);
                ParentNode.AppendChild(ControlNode);
                SaveAddItem(ref ControlNode, "Name", ControlItem.Name);
                SaveAddItem(ref ControlNode, "Text", ControlItem.Text);
                SaveAddItem(ref ControlNode, "Size", ControlItem.Size.ToString());
                SaveAddItem(ref ControlNode, "Location", ControlItem.Location.ToString());
                SaveAddItem(ref ControlNode, "TabIndex", ControlItem.TabIndex.ToString());
                switch (TypeName)
                {
                    case "GroupBox":
                        SaveAddItem(ref ControlNode, "Tag", Convert.ToString(ControlItem.Tag));
                        foreach (Control ChildItem in ControlItem.Controls)
                        {
                            SaveAddItemControl(ref ControlNode, ChildItem);
                        }
                        break;
                    case "Label":
                        SaveAddItem(ref ControlNode, "Tag", Convert.ToString(ControlItem.Tag));
                        break;
                    case "CheckBox":
                        SaveAddItem(ref ControlNode, "Checked", ((CheckBox)ControlItem).Checked.ToString());
                        break;
                    case "Button":
                        Button ButtonItem = (Button)ControlItem;
                        if (ButtonItem.Tag != null)
                        {
                            SaveAddItem(ref ControlNode, "Tag", ButtonItem.Tag.ToString());
                        }
                        // "null" means no picture; addXmlButton takes any other value as an index
                        // into ilMain.
                        SaveAddItem(ref ControlNode, "ImageIndex", ButtonItem.ImageList == null ? "null" : ButtonItem.ImageIndex.ToString());
                        break;
                    case "ComboBox":
                        ComboBox ComboItem = (ComboBox)ControlItem;
                        // The items as one string between braces, each ended by ';'.
                        StringBuilder Items = new StringBuilder("{");
                        foreach (object Item in ComboItem.Items)
                        {
                            Items.Append(Item.ToString() + ";");
                        }
                        SaveAddItem(ref ControlNode, "Items", Items.Append("}").ToString());
                        SaveAddItem(ref ControlNode, "SelectedIndex", ComboItem.SelectedIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Create Controls

        /// <summary>
        /// As MyGlyph.MyBehavior.CreateGroupBox, for a form item known by name: "D" is the
        /// borderless wrapper without caption, "R" a report group captioned with the item name.
        /// </summary>
        private GroupBox CreateGroupBox(bool CreateAsDummy, string GroupName)
        {
            try
            {
                GroupBox NewgroupBox = host.CreateComponent(typeof(GroupBox), "grp" + GroupName) as GroupBox;
                NewgroupBox.Height = 35;
                if (CreateAsDummy)
                {
                    NewgroupBox.Tag = "D";
                    NewgroupBox.Text = "";
                }
                else
                {
                    NewgroupBox.Tag = "R";
                    NewgroupBox.Text = GroupName;
                }
                return NewgroupBox;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// As MyGlyph.MyBehavior.CreateLabel, which cannot be called from here (a MyBehavior needs a
        /// Behavior base, whose constructor Mono does not implement): an 80 x 18 label whose text
        /// is the translation of the text with ":" added, tagged "R" for a report label.
        /// </summary>
        private Label CreateLabel(string LabelText, bool CreateAsReport, string LabelName)
        {
            try
            {
                Label NewLabel;
                if (LabelName != null)
                {
                    NewLabel = host.CreateComponent(typeof(Label), LabelName) as Label;
                }
                else
                {
                    NewLabel = host.CreateComponent(typeof(Label)) as Label;
                }
                NewLabel.AutoSize = false;
                NewLabel.Width = 80;
                NewLabel.Height = 18;
                NewLabel.Text = clsHelper.getTranslation(LabelText + ":", false);
                NewLabel.Tag = CreateAsReport ? "R" : "";
                return NewLabel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// As MyGlyph.MyBehavior.CreateComboBox, named "cbo" + item name: the item's values as
        /// "code - description" (the code alone where a value has no description), the first
        /// selected, and with AddToComboCollection its memory entry in comboItemCollection.
        /// </summary>
        private ComboBox CreateComboBox(ref formItem FormItem, bool AddToComboCollection)
        {
            try
            {
                ComboBox NewComboBox = host.CreateComponent(typeof(ComboBox), "cbo" + FormItem.Name) as ComboBox;
                NewComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                NewComboBox.Enabled = true;
                NewComboBox.Width = 120;
                bool IsTyping = false;
                for (int i = 0; i < FormItem.EnumCount; i++)
                {
                    if (FormItem.Enum[i, 1] == null)
                    {
                        NewComboBox.Items.Add(clsHelper.getTranslation(FormItem.Enum[i, 0], false));
                        IsTyping = true;
                    }
                    else
                    {
                        NewComboBox.Items.Add(FormItem.Enum[i, 0] + " - " + clsHelper.getTranslation(FormItem.Enum[i, 1], false));
                    }
                }
                if (AddToComboCollection)
                {
                    combo memFormItem = new combo();
                    memFormItem.IsSimple = FormItem.IsSimple;
                    memFormItem.Name = NewComboBox.Name;
                    for (int i = 0; i < FormItem.EnumCount; i++)
                    {
                        memFormItem.Enum[i, 0] = FormItem.Enum[i, 0];
                        memFormItem.Enum[i, 1] = IsTyping ? FormItem.Enum[i, 0] : FormItem.Enum[i, 1];
                        memFormItem.Enum[i, 2] = i.ToString();
                    }
                    memFormItem.SelectedIndex = 0;
                    comboItemCollection.Add(memFormItem);
                }
                NewComboBox.SelectedIndex = 0;
                return NewComboBox;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One radio button per value of the item, "rb" + item name + position, side by side on the
        /// row of the drop-down they replace (as ConvertCrystalComboBoxToRadioButton lays them out),
        /// the first checked. The text is "code - description" as in the drop-downs, so the run form
        /// can take the code from it. The group is widened to hold them; its other controls stay.
        /// </summary>
        private void CreateRadioButtons(ref GroupBox groupBox, ref formItem FormItem)
        {
            try
            {
                RadioButton NewRadioButton;
                int NextLeft = 8;
                for (int i = 0; i < FormItem.EnumCount; i++)
                {
                    NewRadioButton = host.CreateComponent(typeof(RadioButton), "rb" + FormItem.Name + i.ToString()) as RadioButton;
                    if (FormItem.Enum[i, 1] == null)
                    {
                        NewRadioButton.Text = clsHelper.getTranslation(FormItem.Enum[i, 0], false);
                    }
                    else
                    {
                        NewRadioButton.Text = FormItem.Enum[i, 0] + " - " + clsHelper.getTranslation(FormItem.Enum[i, 1], false);
                    }
                    NewRadioButton.AutoSize = true;
                    NewRadioButton.Size = NewRadioButton.PreferredSize;
                    NewRadioButton.Location = new Point(NextLeft, 14);
                    NewRadioButton.Checked = (i == 0);
                    groupBox.Controls.Add(NewRadioButton);
                    NextLeft += NewRadioButton.Width + 5;
                }
                groupBox.Width = Math.Max(groupBox.Width, NextLeft + 3);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Convert

        /// <summary>
        /// The drop-down's group (with its label) gives way to a check box at the group's place,
        /// as a Y/N item dropped from the tree is built.
        /// </summary>
        private void ConvertComboBoxToCheckBox(ref Control control, ref formItem FormItem)
        {
            try
            {
                DestroyUndoEngine();
                RemoveComboItem(control.Name);
                ReplaceGroupWithCheckBox((GroupBox)control.Parent, FormItem);
                CreateUndoEngine();
                UpdateUndoRedoButtons();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ConvertRadioButtonToCheckBox(ref Control control, ref formItem FormItem)
        {
            try
            {
                DestroyUndoEngine();
                ReplaceGroupWithCheckBox((GroupBox)control.Parent, FormItem);
                CreateUndoEngine();
                UpdateUndoRedoButtons();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The check box "chk" + item name, captioned as the item's tree node, takes the group's
        /// place in the group's parent and gets its memory entry as MyBehavior.AddReportCheckBox
        /// gives it; the group and everything in it are destroyed.
        /// </summary>
        private void ReplaceGroupWithCheckBox(GroupBox groupBox, formItem FormItem)
        {
            try
            {
                CheckBox NewCheckBox = host.CreateComponent(typeof(CheckBox), "chk" + FormItem.Name) as CheckBox;
                TreeNode ItemNode = trvDesigner.Nodes[0].Nodes[0].Nodes[FormItem.Name];
                NewCheckBox.Text = clsHelper.getTranslation(ItemNode != null ? ItemNode.Text : FormItem.Name, false);
                NewCheckBox.AutoSize = true;
                NewCheckBox.Location = groupBox.Location;
                groupBox.Parent.Controls.Add(NewCheckBox);

                combo memFormItem = new combo();
                memFormItem.IsSimple = FormItem.IsSimple;
                memFormItem.Name = NewCheckBox.Name;
                for (int i = 0; i < FormItem.EnumCount; i++)
                {
                    memFormItem.Enum[i, 0] = FormItem.Enum[i, 0];
                    memFormItem.Enum[i, 1] = FormItem.Enum[i, 1] != null ? FormItem.Enum[i, 1] : FormItem.Enum[i, 0];
                    memFormItem.Enum[i, 2] = i.ToString();
                }
                memFormItem.SelectedIndex = 0;
                comboItemCollection.Add(memFormItem);

                // Each destroy takes the control out of groupBox.Controls.
                while (groupBox.Controls.Count > 0)
                {
                    host.DestroyComponent(groupBox.Controls[0]);
                }
                host.DestroyComponent(groupBox);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The reverse of ConvertComboBoxToRadioButton: the radio buttons leave the group and the
        /// "Show" label and drop-down take their place, as in ConvertCheckBoxToDropDown.
        /// </summary>
        private void ConvertRadioButtonToDropDown(ref Control control, ref formItem FormItem)
        {
            try
            {
                DestroyUndoEngine();
                GroupBox _groupBox = (GroupBox)control.Parent;
                for (int i = _groupBox.Controls.Count - 1; i >= 0; i--)
                {
                    if (_groupBox.Controls[i] is RadioButton)
                    {
                        host.DestroyComponent(_groupBox.Controls[i]);
                    }
                }
                Label _label = CreateLabel("Show", true, "lblcbo" + FormItem.Name);
                _label.Location = new Point(8, 14);
                _groupBox.Controls.Add(_label);
                ComboBox _combo = CreateComboBox(ref FormItem, true);
                _combo.Location = new Point(95, 11);
                _groupBox.Controls.Add(_combo);
                CreateUndoEngine();
                UpdateUndoRedoButtons();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A Crystal group's "Show" list becomes one radio button per entry ("rb" + item +
        /// position, text as the entry), side by side on the row of the label and list, the
        /// selected entry checked. The label and list are destroyed.
        /// </summary>
        private void ConvertCrystalComboBoxToRadioButton(ref Control control)
        {
            try
            {
                DestroyUndoEngine();
                RemoveComboItem(control.Name);
                ComboBox _combo = (ComboBox)control;
                GroupBox _groupBox = (GroupBox)control.Parent;
                string ItemName = _groupBox.Name.Substring(3);
                int NextLeft = 8;
                for (int i = 0; i < _combo.Items.Count; i++)
                {
                    RadioButton NewRadioButton = host.CreateComponent(typeof(RadioButton), "rb" + ItemName + i.ToString()) as RadioButton;
                    NewRadioButton.Text = _combo.Items[i].ToString();
                    NewRadioButton.AutoSize = true;
                    NewRadioButton.Size = NewRadioButton.PreferredSize;
                    NewRadioButton.Location = new Point(NextLeft, 17);
                    NewRadioButton.Checked = (i == _combo.SelectedIndex);
                    _groupBox.Controls.Add(NewRadioButton);
                    NextLeft += NewRadioButton.Width + 5;
                }
                _groupBox.Width = Math.Max(_groupBox.Width, NextLeft + 3);
                host.DestroyComponent(_groupBox.Controls["lbl" + control.Name]);
                host.DestroyComponent(control);
                CreateUndoEngine();
                UpdateUndoRedoButtons();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The reverse: the radio buttons of the Crystal group become its "Show" label and list
        /// again (at MyBehavior's Crystal places), the checked one selected.
        /// </summary>
        private void ConvertCrystalRadioButtonToComboBox(ref Control control)
        {
            try
            {
                DestroyUndoEngine();
                GroupBox _groupBox = (GroupBox)control.Parent;
                string ItemName = _groupBox.Name.Substring(3);
                Label _label = CreateLabel("Show", true, "lblcbo" + ItemName);
                _label.Location = new Point(8, 20);
                _groupBox.Controls.Add(_label);
                ComboBox _combo = host.CreateComponent(typeof(ComboBox), "cbo" + ItemName) as ComboBox;
                _combo.DropDownStyle = ComboBoxStyle.DropDownList;
                _combo.Location = new Point(95, 17);
                List<Control> RadioButtons = new List<Control>();
                foreach (Control ControlItem in _groupBox.Controls)
                {
                    if (ControlItem is RadioButton)
                    {
                        RadioButtons.Add(ControlItem);
                    }
                }
                foreach (Control ControlItem in RadioButtons)
                {
                    _combo.Items.Add(ControlItem.Text);
                    if (((RadioButton)ControlItem).Checked)
                    {
                        _combo.SelectedIndex = _combo.Items.Count - 1;
                    }
                    host.DestroyComponent(ControlItem);
                }
                _groupBox.Controls.Add(_combo);
                CreateUndoEngine();
                UpdateUndoRedoButtons();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
