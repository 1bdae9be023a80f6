/*
 * Builds the run-report form's controls at runtime from XML layout nodes. Group nodes are read
 * into GroupBoxes and then dispatched by their Tag attribute: "S" groups fill through
 * AddRunControls, "R" and "C" groups get their children built in place (recursing into nested
 * groups), and any other tag has its children placed straight onto the parent, offset by the
 * group's position. Per-type builders (check box, label, combo box, text box, button, radio
 * button) read Name, Text, Size, Location and TabIndex attributes, pass display text through
 * clsHelper.getTranslation, and wire event handlers chosen by control name. Combo boxes and radio
 * buttons also register their value and display pairs in ComboCollection, and the theme combo is
 * filled from a back-office query. Build results also land in shared state: the clsModule output
 * flags, resetPref, TabPageName and ConatinsSHSCTL.
 */
#region Using directives
using SRS_Reporting_Services_Server.ComboCollection;
using SRS_Reporting_Services_Server.Themes;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using XtremeCommandBars;
using System.ComponentModel.Design;
using SrsTheme = SRS_Reporting_Services_Server.Themes;
using System.Globalization;
using System.Resources;
using SRS_Reporting_Services_Server.Properties;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Xml.Linq;
#endregion

namespace SRS_Reporting_Services_Server
{
    public partial class frmRunReport : Form
    {
        #region Functions

        
        //Add the navigation nodes group boxes
        void AddRunGroupBox(XmlNodeList GroupList, ref TabPage tabPage)
        {
            // Top-level builder that places each group node onto a tab page. Every group node must
            // carry Name, Text, Tag, Location, Size and TabIndex attributes; a missing one throws
            // a NullReferenceException and a non-numeric TabIndex throws a FormatException, and
            // either stops the whole build.
            try
            {
                GroupBox newGroupBox;
                foreach (XmlNode GroupNode in GroupList)
                {
                    newGroupBox = new GroupBox();
                    newGroupBox.Name = GroupNode.Attributes.GetNamedItem("Name").Value;
                    newGroupBox.Text = clsHelper.getTranslation(GroupNode.Attributes.GetNamedItem("Text").Value);
                    newGroupBox.Tag = GroupNode.Attributes.GetNamedItem("Tag").Value;
                    newGroupBox.Location = GetLocation(GroupNode.Attributes.GetNamedItem("Location").Value);
                    newGroupBox.Size = GetSize(GroupNode.Attributes.GetNamedItem("Size").Value.ToString());
                    newGroupBox.TabIndex = int.Parse(GroupNode.Attributes.GetNamedItem("TabIndex").Value);
                    // The standard options group is made 30 pixels shorter, which matches the
                    // 30-pixel upward shift applied to its save-preferences and archive check
                    // boxes and to grpLine in AddChildrenInGroupBox; changing one offset without
                    // the others breaks the alignment.
                    if (newGroupBox.Name == "grpStandardReportOptions")
                    {
                        newGroupBox.Size = new Size(newGroupBox.Size.Width, newGroupBox.Size.Height - 30);//Reduce Size
                    }

                    // Remembers which tab page holds the standard options group, so other code on
                    // this form can find that tab by name.
                    if (newGroupBox.Name == "grpStandardReportOptions")
                    {
                        TabPageName = tabPage.Name;
                    }

                    // Tag chooses how the group is built: "S" goes through AddRunControls, "R" and
                    // "C" keep the group box as a real container, and any other value has only its
                    // children placed on the tab page.
                    if (newGroupBox.Tag.ToString() == "S")
                    {
                        AddStandardGroupBox(GroupNode, ref tabPage, ref newGroupBox);
                    }
                    else
                    {
                        if (newGroupBox.Tag.ToString() == "R" || newGroupBox.Tag.ToString() == "C")
                            AddRunReportGroupBox(GroupNode, ref tabPage, ref newGroupBox);
                        else
                            AddRunDummyGroupBox(GroupNode, ref tabPage, ref newGroupBox);

                        // The test ignores case, so a group named "grpKeyCustomerFilter" starts
                        // disabled. "S" groups skip this check because they take the other branch.
                        if (newGroupBox.Name.ToLower().StartsWith("grpkey") && newGroupBox.Name.ToLower().EndsWith("filter"))//hide filters section at start
                            newGroupBox.Enabled = false;
                        newGroupBox = null;
                    }

                }
                GroupList = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overload for nesting: it does the same attribute reading and Tag dispatch, but it adds
        /// into an existing GroupBox instead of a tab page. Unlike the tab-page version, it has no
        /// size reduction, no TabPageName capture and no filter disabling.
        /// </summary>
        void AddRunGroupBox(XmlNodeList GroupList, ref GroupBox groupBox)
        {
            try
            {
                GroupBox newGroupBox;
                foreach (XmlNode GroupNode in GroupList)
                {
                    newGroupBox = new GroupBox();
                    newGroupBox.Name = GroupNode.Attributes.GetNamedItem("Name").Value;
                    newGroupBox.Text = clsHelper.getTranslation(GroupNode.Attributes.GetNamedItem("Text").Value);
                    newGroupBox.Tag = GroupNode.Attributes.GetNamedItem("Tag").Value;
                    newGroupBox.Location = GetLocation(GroupNode.Attributes.GetNamedItem("Location").Value);
                    newGroupBox.Size = GetSize(GroupNode.Attributes.GetNamedItem("Size").Value.ToString());
                    newGroupBox.TabIndex = int.Parse(GroupNode.Attributes.GetNamedItem("TabIndex").Value);

                    if (newGroupBox.Tag.ToString() == "S")
                    {
                        AddStandardGroupBox(GroupNode, ref groupBox, ref newGroupBox);
                    }
                    else if (newGroupBox.Tag.ToString() == "R" || newGroupBox.Tag.ToString() == "C")
                        AddRunReportGroupBox(GroupNode, ref groupBox, ref  newGroupBox);
                    else
                        AddRunDummyGroupBox(GroupNode, ref groupBox, ref  newGroupBox);
                    newGroupBox = null;
                }
                GroupList = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Builds a Group Box and its children
        void AddRunReportGroupBox(XmlNode GroupNode, ref TabPage tabPage, ref GroupBox newGroupBox)
        {
            try
            {
                // Children are built into the new group box first, then the group box is added to
                // the tab page, so its child controls already exist when it joins the form.
                AddChildrenInGroupBox(ref GroupNode, ref newGroupBox);
                tabPage.Controls.Add(newGroupBox);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as the tab-page overload, but the finished group box goes inside another GroupBox.
        /// </summary>
        void AddRunReportGroupBox(XmlNode GroupNode, ref GroupBox groupBox, ref GroupBox newGroupBox)
        {
            try
            {
                AddChildrenInGroupBox(ref GroupNode, ref newGroupBox);
                groupBox.Controls.Add(newGroupBox);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For groups with a tag other than S, R or C, the GroupBox itself is never added to the
        /// form; it only provides a coordinate origin. Each child is moved by the group's Location
        /// and then added directly to the tab page. Radio buttons and nested GroupBox nodes are not
        /// matched here, so such children are dropped silently.
        /// </summary>
        void AddRunDummyGroupBox(XmlNode GroupNode, ref TabPage tabPage, ref GroupBox newGroupBox)
        {
            try
            {
                CheckBox CheckBoxControl;
                Label LabelControl;
                ComboBox ComboBoxControl;
                TextBox TextBoxControl;
                Button ButtonControl;
                foreach (XmlNode ctrlNode in GroupNode)
                {
                    switch (ctrlNode.Name)
                    {
                        case "CheckBox":
                            CheckBoxControl = AddRunCheckBox(ctrlNode);
                            // Example: a group at (10, 20) holding a check box at (5, 15) puts the
                            // check box at (15, 35) on the tab page. This matches where it would
                            // appear if it sat inside the group.
                            CheckBoxControl.Location = new Point(CheckBoxControl.Location.X + newGroupBox.Location.X, CheckBoxControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            tabPage.Controls.Add(CheckBoxControl);
                            CheckBoxControl = null;
                            break;
                        case "Label":
                            LabelControl = AddRunLabel(ctrlNode);
                            LabelControl.Location = new Point(LabelControl.Location.X + newGroupBox.Location.X, LabelControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            tabPage.Controls.Add(LabelControl);
                            LabelControl = null;
                            break;
                        case "ComboBox":
                            ComboBoxControl = AddRunComboBox(ctrlNode);
                            ComboBoxControl.Location = new Point(ComboBoxControl.Location.X + newGroupBox.Location.X, ComboBoxControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            tabPage.Controls.Add(ComboBoxControl);
                            ComboBoxControl = null;
                            break;
                        case "TextBox":
                            TextBoxControl = AddRunTextBox(ctrlNode);
                            TextBoxControl.Location = new Point(TextBoxControl.Location.X + newGroupBox.Location.X, TextBoxControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            tabPage.Controls.Add(TextBoxControl);
                            TextBoxControl = null;
                            break;
                        case "Button":
                            ButtonControl = AddRunButton(ctrlNode);
                            ButtonControl.Location = new Point(ButtonControl.Location.X + newGroupBox.Location.X, ButtonControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            tabPage.Controls.Add(ButtonControl);
                            ButtonControl = null;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same flattening as the tab-page overload, except that the shifted children are added
        /// into the enclosing GroupBox.
        /// </summary>
        void AddRunDummyGroupBox(XmlNode GroupNode, ref GroupBox groupBox, ref GroupBox newGroupBox)
        {
            try
            {
                CheckBox CheckBoxControl;
                Label LabelControl;
                ComboBox ComboBoxControl;
                TextBox TextBoxControl;
                Button ButtonControl;
                foreach (XmlNode ctrlNode in GroupNode)
                {
                    switch (ctrlNode.Name)
                    {
                        case "CheckBox":
                            CheckBoxControl = AddRunCheckBox(ctrlNode);
                            CheckBoxControl.Location = new Point(CheckBoxControl.Location.X + newGroupBox.Location.X, CheckBoxControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            groupBox.Controls.Add(CheckBoxControl);
                            CheckBoxControl = null;
                            break;
                        case "Label":
                            LabelControl = AddRunLabel(ctrlNode);
                            LabelControl.Location = new Point(LabelControl.Location.X + newGroupBox.Location.X, LabelControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            groupBox.Controls.Add(LabelControl);
                            LabelControl = null;
                            break;
                        case "ComboBox":
                            ComboBoxControl = AddRunComboBox(ctrlNode);
                            ComboBoxControl.Location = new Point(ComboBoxControl.Location.X + newGroupBox.Location.X, ComboBoxControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            groupBox.Controls.Add(ComboBoxControl);
                            ComboBoxControl = null;
                            break;
                        case "TextBox":
                            TextBoxControl = AddRunTextBox(ctrlNode);
                            TextBoxControl.Location = new Point(TextBoxControl.Location.X + newGroupBox.Location.X, TextBoxControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            groupBox.Controls.Add(TextBoxControl);
                            TextBoxControl = null;
                            break;
                        case "Button":
                            ButtonControl = AddRunButton(ctrlNode);
                            ButtonControl.Location = new Point(ButtonControl.Location.X + newGroupBox.Location.X, ButtonControl.Location.Y + newGroupBox.Location.Y);//add the group box location
                            groupBox.Controls.Add(ButtonControl);
                            ButtonControl = null;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Standard ("S") groups hand their children to AddRunControls instead of the per-type
        /// builders below, then join the tab page.
        /// </summary>
        void AddStandardGroupBox(XmlNode GroupNode, ref TabPage tabPage, ref GroupBox newGroupBox)
        {
            try
            {
                AddRunControls(GroupNode, ref newGroupBox);
                tabPage.Controls.Add(newGroupBox);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as the tab-page overload, but the group box is added inside another GroupBox.
        /// </summary>
        void AddStandardGroupBox(XmlNode GroupNode, ref GroupBox groupBox, ref GroupBox newGroupBox)
        {
            try
            {
                AddRunControls(GroupNode, ref newGroupBox);
                groupBox.Controls.Add(newGroupBox);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Build the controls of a Group Box
        void AddChildrenInGroupBox(ref XmlNode GroupNode, ref GroupBox newGroupBox)
        {
            // Builds every child node of a group into that group, keeping coordinates relative to
            // the group. A nested "GroupBox" node becomes an inner GroupBox and is filled by a
            // recursive call, so nesting can go any depth. Node names that match no case, such as
            // comments or text nodes, are skipped.
            try
            {
                CheckBox CheckBoxControl;
                Point lastLocation;//Last preferences location
                Label LabelControl;
                ComboBox ComboBoxControl;
                TextBox TextBoxControl;
                Button ButtonControl;
                RadioButton RadioButtonControl;

                GroupBox InnerGroupBox;
                XmlNode InnerSecondNode;
                foreach (XmlNode ctrlNode in GroupNode)
                {
                    switch (ctrlNode.Name)
                    {
                        case "CheckBox":
                            CheckBoxControl = AddRunCheckBox(ctrlNode);
                            newGroupBox.Controls.Add(CheckBoxControl);
                            // The save-preferences check box seeds clsModule.OutPrefere and gets a
                            // "Clear Form" button placed to its right, which is stored in the
                            // resetPref field and wired to resetPref_Click.
                            if (CheckBoxControl.Name == "stdchkSavePreferences")
                            {
                                clsModule.OutPrefere = CheckBoxControl.Checked;
                                resetPref = new Button();
                                resetPref.Text = clsHelper.getTranslation("Clear Form");
                                resetPref.Width = 100;
                                // The button's position comes from the check box's position before
                                // the check box is raised by 30. Example: a check box at (10, 100)
                                // with width 120 puts the button at (132, 70), and the check box
                                // then moves to (10, 70), so both sit on the same row.
                                lastLocation = new Point(CheckBoxControl.Location.X, CheckBoxControl.Location.Y);
                                lastLocation.X += CheckBoxControl.Width + 2;
                                resetPref.Location = lastLocation;
                                resetPref.Location = new Point(resetPref.Location.X, resetPref.Location.Y - 30); //Modified for align
                                resetPref.Click += new EventHandler(resetPref_Click);
                                newGroupBox.Controls.Add(resetPref);
                                // When defineOptions is set, the button is still created and wired
                                // but kept hidden.
                                if (defineOptions)
                                {
                                    resetPref.Visible = false;
                                }
                            }
                            // Raises these two check boxes by 30 pixels to match the shorter
                            // standard options group.
                            if (CheckBoxControl.Name == "stdchkSavePreferences" || CheckBoxControl.Name == "stdchkArchive")
                                CheckBoxControl.Location = new Point(CheckBoxControl.Location.X, CheckBoxControl.Location.Y - 30); //Modified for align
                            CheckBoxControl = null;
                            break;
                        case "Label":
                            LabelControl = AddRunLabel(ctrlNode);
                            newGroupBox.Controls.Add(LabelControl);
                            LabelControl = null;
                            break;
                        case "ComboBox":
                            ComboBoxControl = AddRunComboBox(ctrlNode);
                            newGroupBox.Controls.Add(ComboBoxControl);
                            ComboBoxControl = null;
                            break;
                        case "TextBox":
                            TextBoxControl = AddRunTextBox(ctrlNode);
                            newGroupBox.Controls.Add(TextBoxControl);
                            TextBoxControl = null;
                            break;
                        case "Button":
                            ButtonControl = AddRunButton(ctrlNode);
                            newGroupBox.Controls.Add(ButtonControl);
                            ButtonControl = null;
                            break;
                        case "RadioButton":
                            RadioButtonControl = AddRunRadioButton(ctrlNode);
                            newGroupBox.Controls.Add(RadioButtonControl);
                            RadioButtonControl = null;
                            break;
                        case "GroupBox":

                            // Inner group boxes need the same six attributes as top-level groups;
                            // a missing one throws.
                            InnerGroupBox = new GroupBox();
                            InnerGroupBox.Name = ctrlNode.Attributes.GetNamedItem("Name").Value;
                            InnerGroupBox.Text = clsHelper.getTranslation(ctrlNode.Attributes.GetNamedItem("Text").Value);
                            InnerGroupBox.Tag = ctrlNode.Attributes.GetNamedItem("Tag").Value;
                            InnerGroupBox.Location = GetLocation(ctrlNode.Attributes.GetNamedItem("Location").Value);
                            // grpLine is raised by the same 30 pixels as the other aligned
                            // controls in the shortened group.
                            if (InnerGroupBox.Name == "grpLine")
                                InnerGroupBox.Location = new Point(InnerGroupBox.Location.X, InnerGroupBox.Location.Y - 30); //Modified for align
                            InnerGroupBox.Size = GetSize(ctrlNode.Attributes.GetNamedItem("Size").Value.ToString());
                            InnerGroupBox.TabIndex = int.Parse(ctrlNode.Attributes.GetNamedItem("TabIndex").Value);
                            //One recursion step
                            InnerSecondNode = ctrlNode;
                            // The inner box is filled before it is added to its parent, with the
                            // current node passed by ref as the new group node.
                            AddChildrenInGroupBox(ref InnerSecondNode, ref InnerGroupBox);
                            newGroupBox.Controls.Add(InnerGroupBox);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a check box from its node. It needs a Checked attribute of "true" or "false",
        /// compared without regard to case; anything else makes Boolean.Parse throw. AutoSize is
        /// turned on, so the Size attribute is overridden once layout runs.
        /// </summary>
        CheckBox AddRunCheckBox(XmlNode ChildNode)
        {
            try
            {
                CheckBox CheckBoxControl = new CheckBox();
                CheckBoxControl.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                CheckBoxControl.Text = clsHelper.getTranslation(ChildNode.Attributes.GetNamedItem("Text").Value);
                CheckBoxControl.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                CheckBoxControl.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                CheckBoxControl.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                CheckBoxControl.Checked = Boolean.Parse(ChildNode.Attributes.GetNamedItem("Checked").Value);
                CheckBoxControl.AutoSize = true;

                // The preview check box is still built and keeps its Checked value, but the user
                // never sees it.
                if (CheckBoxControl.Name == "stdchkPreviewReport")
                {
                    CheckBoxControl.Visible = false;
                }
                bool returnValue = false;
                // Each output check box (email, export, print, archive) copies its starting state
                // into the matching clsModule flag and gets its own CheckedChanged handler, which
                // presumably keeps that flag in step.
                if (CheckBoxControl.Name == "stdchkEmailReport")
                {
                    clsModule.OutEmail = CheckBoxControl.Checked;
                    CheckBoxControl.CheckedChanged += new EventHandler(CheckBoxEmail_CheckedChanged);
                    returnValue = true;

                }
                if (CheckBoxControl.Name == "stdchkExportReport")
                {
                    clsModule.OutExport = CheckBoxControl.Checked;
                    CheckBoxControl.CheckedChanged += new EventHandler(CheckBoxExport_CheckedChanged);
                    returnValue = true;
                }
                if (CheckBoxControl.Name == "stdchkPrintReport")
                {
                    clsModule.OutPrint = CheckBoxControl.Checked;
                    CheckBoxControl.CheckedChanged += new EventHandler(CheckBoxPrint_CheckedChanged);
                    returnValue = true;
                }
                if (CheckBoxControl.Name == "stdchkArchive")
                {
                    clsModule.OutArchive = CheckBoxControl.Checked;
                    CheckBoxControl.CheckedChanged += new EventHandler(CheckBoxArchive_CheckedChanged);
                    returnValue = true;
                }
                // Only check boxes with no dedicated handler above are checked against the
                // external-event list, so an output check box never gets the external handler as
                // well.
                if (returnValue == false)
                {
                    if (CheckExternalEvent(CheckBoxControl.Name, "CheckedChanged"))
                        CheckBoxControl.CheckedChanged += new EventHandler(newCheckBoxExternal_CheckedChanged);
                }
                ChildNode = null;
                return CheckBoxControl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Labels get name, translated text, size and location only; they have no TabIndex and no
        /// event wiring.
        /// </summary>
        Label AddRunLabel(XmlNode ChildNode)
        {
            try
            {
                Label LabelControl = new Label();
                LabelControl.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                LabelControl.Text = clsHelper.getTranslation(ChildNode.Attributes.GetNamedItem("Text").Value);
                LabelControl.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                LabelControl.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                ChildNode = null;
                return LabelControl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a combo box from its node. For ordinary combos, each item is stored as a code
        /// and description pair in ComboCollection while the box shows only the translated
        /// description. The theme combo is filled from the server instead. GL period combos are
        /// refilled with period numbers. Items, SelectedIndex and TabIndex attributes are required;
        /// Enabled is optional.
        /// </summary>
        ComboBox AddRunComboBox(XmlNode ChildNode)
        {
            try
            {
                ComboBox comboBoxControl = new ComboBox();
                // DropDownList stops free text, so the selection is always one of the listed
                // items.
                comboBoxControl.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxControl.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                comboBoxControl.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                comboBoxControl.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                comboBoxControl.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                // Example: Items "{A - Alpha;B - Beta;}" loses its braces, splits on ';' into "A -
                // Alpha", "B - Beta" and "", and the empty piece is skipped.
                String[] numTemp = ChildNode.Attributes.GetNamedItem("Items").Value.ToString().Trim(new char[] { '{', '}' }).Split(new char[] { ';' });

                foreach (string number in numTemp)
                {
                    if (number != "" && number != ";")
                        comboBoxControl.Items.Add(number);
                }

                // Every combo except the theme combo gets a ComboCollection entry under the
                // combo's own name, which lets a shown description be turned back into its code.
                if (comboBoxControl.Name != "cboTheme")
                {
                    //Treat outside textItems

                    SRS_Reporting_Services_Server.ComboCollection.combo comboInner = new SRS_Reporting_Services_Server.ComboCollection.combo();
                    comboInner.Name = comboBoxControl.Name;
                    // No item is selected yet, so this stores the ComboBox default of -1.
                    comboInner.SelectedIndex = comboBoxControl.SelectedIndex;

                    for (int i = 0; i < comboBoxControl.Items.Count; i++)
                    {
                        string tempName = comboBoxControl.Items[i].ToString();
                        // The split stops at the first '-', so "A - Alpha" gives code "A" and
                        // description "Alpha", and "X - a-b" gives "X" and "a-b". An item without
                        // '-' uses its whole text as both code and description. Column 2 keeps the
                        // item's position as a string.
                        String[] colName = tempName.Split(new char[] { '-' }, 2);
                        comboInner.Enum[i, 0] = colName[0].TrimEnd(new char[] { ' ' });
                        if (colName.Length > 1) //Split return - items
                            comboInner.Enum[i, 1] = colName[1].TrimStart(new char[] { ' ' });
                        else
                            comboInner.Enum[i, 1] = colName[0].TrimStart(new char[] { ' ' });

                        comboInner.Enum[i, 2] = i.ToString();
                    }
                    this.ComboCollection.Add(comboInner);

                    // The raw "code - description" strings are replaced by translated
                    // descriptions, in the same order, so item index i still lines up with Enum
                    // row i.
                    comboBoxControl.Items.Clear();
                    //ReBuild comboBoxControl.Items array
                    for (int k = 0; k < comboInner.Enum.Length; k++)
                    {
                        // Rows past the last item have no description, so the first empty row ends
                        // the rebuild.
                        if (comboInner.Enum[k, 1] == null)
                            break;//No more items
                        comboBoxControl.Items.Add(clsHelper.getTranslation(comboInner.Enum[k, 1]));
                    }
                }
                else
                {
                    //Add empty theme option
                    comboBoxControl.Items.Add(clsHelper.getTranslation("No Theme"));
                    // The theme list ends up as "No Theme", then standard themes, then customized
                    // themes. The box is enabled only when clsHelper.themesEnabled allows it.
                    FillThemeCombo(comboBoxControl);
                    comboBoxControl.Enabled = clsHelper.themesEnabled;
                }

                // SelectedIndex from the node is applied before any SelectedIndexChanged handler
                // is attached, so setting the starting selection raises no handler here. It must
                // be a valid index or -1, or the assignment throws.
                comboBoxControl.SelectedIndex = int.Parse(ChildNode.Attributes.GetNamedItem("SelectedIndex").Value);

                // A non-empty default theme name overrides the index from the node. If the name
                // matches no item, the selection is left as it was.
                if (comboBoxControl.Name == "cboTheme" && clsHelper.defaultTheme != "")
                {
                    comboBoxControl.SelectedItem = clsHelper.defaultTheme;
                }


                // A trailing '*' in the name, or being the theme combo, opts out of the internal
                // change handler; external handlers are decided separately below.
                if (!comboBoxControl.Name.EndsWith("*") && comboBoxControl.Name != "cboTheme")
                    comboBoxControl.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                // The Enabled attribute is optional; without it the combo keeps the enabled state
                // set above.
                if (ChildNode.Attributes.GetNamedItem("Enabled") != null)
                {
                    bool isEnabled = Boolean.Parse(ChildNode.Attributes.GetNamedItem("Enabled").Value);
                    comboBoxControl.Enabled = isEnabled;
                }
                if (CheckExternalEvent(comboBoxControl.Name, "SelectedIndexChanged"))
                    comboBoxControl.SelectedIndexChanged += new EventHandler(comboBoxExternal_SelectedIndexChanged);

                // For "G" reports with a mask document loaded, period combos, found by name
                // ignoring case, ignore their XML items and get one entry per period.
                if (ReportType == "G" && (comboBoxControl.Name.ToUpper().Contains("CBOGLPER") || (comboBoxControl.Name.ToUpper().StartsWith("CBOGL") && comboBoxControl.Name.ToUpper().Contains("PER"))) && MaskDoc != null)
                {
                    int maximum = int.Parse(MaskDoc.SelectSingleNode("GLReportReader/SystemInformation/GlPrdPerYear").InnerText);
                    comboBoxControl.Items.Clear();
                    // The loop runs from 1 to maximum + 1, so GlPrdPerYear of 12 gives items "1"
                    // to "13".
                    for (int i = 1; i < maximum + 2; i++)
                    {
                        comboBoxControl.Items.Add(i.ToString());
                    }
                    // This runs after the handlers are attached, so moving from the cleared state
                    // (-1) to 0 raises SelectedIndexChanged on them. Enabling here overrides both
                    // the Enabled attribute and the node's SelectedIndex.
                    comboBoxControl.SelectedIndex = 0;
                    comboBoxControl.Enabled = true;
                }

                ChildNode = null;
                return comboBoxControl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a text box from its node. Its text is not translated, because it is a value, not
        /// a caption. Defaults can come from the mask document for "G" reports, or from the
        /// {datenow} placeholder.
        /// </summary>
        TextBox AddRunTextBox(XmlNode ChildNode)
        {
            try
            {
                TextBox TextBoxControl = new TextBox();
                TextBoxControl.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                TextBoxControl.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                TextBoxControl.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                TextBoxControl.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                TextBoxControl.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);

                // In "G" reports with no mask, every text box is enabled, except that mask-named
                // boxes are disabled by the check further down. With a mask, a mask-named box
                // takes the MaskValue text when that node exists.
                if (ReportType == "G")
                {
                    if (!HasMask())
                    {
                        TextBoxControl.Enabled = true;
                    }
                    else
                    {
                        if (TextBoxControl.Name.ToUpper().Contains("MASK") && MaskDoc.SelectSingleNode("//MaskValue") != null)
                            TextBoxControl.Text = MaskDoc.SelectSingleNode("//MaskValue").InnerText;
                       
                    }

                    // Runs after the block above, so a mask-named box with no mask ends disabled
                    // even though it was enabled a moment earlier.
                    if (TextBoxControl.Name.ToUpper().Contains("MASK") && !HasMask())
                    {
                        TextBoxControl.Enabled = false;
                    }

                    // A currency-named box takes the report currency and is enabled whenever the
                    // mask document has a ReportCurrency node.
                    if (TextBoxControl.Name.ToUpper().Contains("CURRENCY") && MaskDoc.SelectSingleNode("//ReportCurrency") != null)
                    {
                        TextBoxControl.Text = MaskDoc.SelectSingleNode("//ReportCurrency").InnerText;
                        TextBoxControl.Enabled = true;
                    }
                    
                }

                // ConatinsSHSCTL is a form-level flag that stays set: once a text box whose name
                // contains "shsctl" has been built, that box and every later text box on the form
                // get the TextChanged handler below, while earlier ones do not.
                if (!ConatinsSHSCTL)
                    ConatinsSHSCTL = TextBoxControl.Name.Contains("shsctl");


                // The placeholder is matched without regard to case and replaced with today's date
                // in clsHelper.shortDateFormat, formatted with en-US culture so month and day
                // names are English.
                if (TextBoxControl.Text.ToLower() == "{datenow}")
                {
                    DateTime dt = DateTime.Now;
                    TextBoxControl.Text = String.Format(new CultureInfo("en-US"), "{0:" +clsHelper.shortDateFormat+ "}", dt);
                }
                // Every text box gets the KeyUp handler, whatever its name.
                TextBoxControl.KeyUp += new KeyEventHandler(TextBox_KeyUp);

                if (ConatinsSHSCTL)
                {
                    TextBoxControl.TextChanged += new EventHandler(newTextBox_TextChanged);

                }


                ChildNode = null;
                return TextBoxControl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Creates a button from its node. Its click handler is chosen by name prefix and suffix,
        /// or by exact name, so the name carries the behaviour.
        /// </summary>
        Button AddRunButton(XmlNode ChildNode)
        {
            try
            {
                Button ButtonControl = new Button();
                ButtonControl.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                // When descriptive tax is on, the bracketed suffix of an ADMTAX button is
                // replaced. Example: "btnFoo[AdmTax]list" becomes "btnFoo[AdmAltTax]", which drops
                // anything after the last '['. A name with no '[' becomes just "AdmAltTax]".
                if (clsHelper.UseDescriptiveTax && ButtonControl.Name.ToUpper().Contains("ADMTAX"))
                    ButtonControl.Name = ButtonControl.Name.Substring(0, (ButtonControl.Name.LastIndexOf("[") + 1)) + "AdmAltTax]";
                ButtonControl.Text = clsHelper.getTranslation(ChildNode.Attributes.GetNamedItem("Text").Value);
                ButtonControl.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                ButtonControl.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                ButtonControl.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                
                // The Tag attribute is optional; when it is absent, Tag stays null unless it is
                // set later in this method.
                if (ChildNode.Attributes.GetNamedItem("Tag") != null)
                    ButtonControl.Tag = ChildNode.Attributes.GetNamedItem("Tag").Value;

                // "brw" buttons show image 0 from ilMain. A "{date}" anywhere in the name,
                // ignoring case, picks the date browser; otherwise the table browser is used.
                if (ButtonControl.Name.StartsWith("brw"))
                {
                    ButtonControl.ImageList = ilMain;
                    ButtonControl.ImageIndex = 0;
                    if (ButtonControl.Name.ToLower().Contains("{date}"))
                        ButtonControl.Click += new EventHandler(BrowseDate_Click);
                    else
                        ButtonControl.Click += new EventHandler(BrowseTable_Click);
                }

                // Both the prefix and the suffix must match with the same case, so "btnXList" gets
                // no list handler.
                if (ButtonControl.Name.StartsWith("btn") && ButtonControl.Name.EndsWith("list"))
                    ButtonControl.Click += new EventHandler(ShowList_Click);
                if (ButtonControl.Name == "btnEmailReport")
                    ButtonControl.Click += new EventHandler(Email_Click);
                if (ButtonControl.Name == "btnExportReport")
                    ButtonControl.Click += new EventHandler(Export_Click);
                if (ButtonControl.Name == "btnPrintReport")
                    ButtonControl.Click += new EventHandler(Print_Click);
                // This runs after the Tag attribute is applied, so for "G" reports this button's
                // Tag is always replaced by the current company id. The test uses
                // clsHelper.ReportType, not the form's ReportType field used elsewhere.
                if (clsHelper.ReportType == "G" && ButtonControl.Name == "btnAvailableCompanies[NULLG]list")
                {
                    ButtonControl.Tag = clsHelper.companyId;
                }
                ChildNode = null;
                return ButtonControl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a radio button from its node. As with combo items, its text is split into a code
        /// and a description, and the pair is stored in ComboCollection under the radio button's
        /// name. Text, Size, TabIndex, Location, Checked and Name are all required.
        /// </summary>
        RadioButton AddRunRadioButton(XmlNode ChildNode)
        {
            try
            {
                RadioButton RadioButtonControl = new RadioButton();
                RadioButtonControl.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                RadioButtonControl.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                RadioButtonControl.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                RadioButtonControl.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                RadioButtonControl.Checked = Boolean.Parse(ChildNode.Attributes.GetNamedItem("Checked").Value);
                RadioButtonControl.Name = ChildNode.Attributes.GetNamedItem("Name").Value;

                // Example: Text "Y - Yes" stores code "Y" and description "Yes" in row 0. Text
                // with no '-' uses the whole string for both. Unlike combo items, column 2 is not
                // filled.
                SRS_Reporting_Services_Server.ComboCollection.combo comboInner = new SRS_Reporting_Services_Server.ComboCollection.combo();
                comboInner.Name = RadioButtonControl.Name;
                string tempName = RadioButtonControl.Text;
                String[] colName = tempName.Split(new char[] { '-' }, 2);
                comboInner.Enum[0, 0] = colName[0].TrimEnd(new char[] { ' ' });
                if (colName.Length > 1) //Split return - items
                    comboInner.Enum[0, 1] = colName[1].TrimStart(new char[] { ' ' });
                else
                    comboInner.Enum[0, 1] = colName[0].TrimStart(new char[] { ' ' });
                this.ComboCollection.Add(comboInner);
                // The caption is replaced by the translated description, so the raw "code -
                // description" text is never shown.
                RadioButtonControl.Text = clsHelper.getTranslation(comboInner.Enum[0, 1]);

                // Every radio button gets the internal handler; the external handler is added on
                // top only when CheckExternalEvent reports one for this name.
                RadioButtonControl.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                if (CheckExternalEvent(RadioButtonControl.Name, "CheckedChanged"))
                    RadioButtonControl.CheckedChanged += new EventHandler(radioButtonExternal_CheckedChanged);
                ChildNode = null;
                return RadioButtonControl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        void FillThemeCombo(ComboBox comboBox)
        {
            try
            {
                // Builds a Query request envelope asking for file type "LT", with the current
                // operator, company and language in the credentials block. The password fields are
                // left empty.
                StringBuilder theQuery = new StringBuilder();
                theQuery.Append("<Report>");
                theQuery.Append("<FunctionInformation>");
                theQuery.Append("<FunctionMethod>Query</FunctionMethod>");
                theQuery.Append("<FunctionObject>COMGET</FunctionObject>");
                theQuery.Append("</FunctionInformation>");
                theQuery.Append("<FunctionCredentials>");
                // The operator and company values are wrapped in CDATA, so characters such as '<'
                // or '&' in them do not break the request XML. The language code is inserted as
                // is.
                theQuery.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                theQuery.Append("<Password/>");
                theQuery.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                theQuery.Append("<CompanyPassword/>");
                theQuery.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                theQuery.Append("<LogLevel/>");
                theQuery.Append("<ServiceAccount/>");
                theQuery.Append("<ExtendedData>");
                theQuery.Append("<Logon><reporting>Y</reporting></Logon>");
                theQuery.Append("</ExtendedData>");
                theQuery.Append("</FunctionCredentials>");
                theQuery.Append("<FunctionRequest><Printer/><Schema/>");
                theQuery.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                theQuery.Append("<ReportName>Customer Query</ReportName>");
                theQuery.Append("<ReportExtractType/>");
                theQuery.Append("</FunctionRequest>");
                theQuery.Append("<FunctionData>");
                theQuery.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                theQuery.Append("<FunctionXMLIn><Query><Key><FileType>LT</FileType></Key></Query>");
                theQuery.Append("</FunctionXMLIn></FunctionData></Report>");
                XmlDocument xmlQueryResult = new XmlDocument();
                // The response from clsHelper.callBOQuery must be well-formed XML; otherwise
                // LoadXml throws and the exception reaches the combo box builder.
                xmlQueryResult.LoadXml(clsHelper.callBOQuery(theQuery.ToString()));
                theQuery = null;
                AddToThemeCollection(xmlQueryResult, comboBox);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void AddToThemeCollection(XmlDocument xmlThemeList, ComboBox MyComboBox)
        {
            try
            {
                // Theme names from the response are added to the combo in order: every standard
                // theme first, then every customized one. The local ThemeCollection also gets
                // "Report Default" and "No Theme" entries, but those two are not added to the
                // combo here.
                ThemeCollection t = new ThemeCollection();
                XmlNodeList StandardThemesFileName = xmlThemeList.SelectNodes("//Query/StandardThemes/FileName");
                XmlNodeList CustomizedFileName = xmlThemeList.SelectNodes("//Query/CustomizedThemes/FileName");

                Theme reportDefaultTheme = new Theme();
                reportDefaultTheme.Name = "Report Default";
                reportDefaultTheme.IsCustomized = false;

                t.Add(reportDefaultTheme);
                Theme noTheme = new Theme();
                noTheme.Name = "No Theme";
                noTheme.IsCustomized = false;

                t.Add(noTheme);


                // The last four characters are cut off to drop the file extension, so "Blue.xml"
                // becomes "Blue". A file name shorter than four characters makes Substring throw.
                foreach (XmlNode Node in StandardThemesFileName)
                {
                    Theme newTheme = new Theme();
                    string temp = Node.InnerText.ToString().Trim();
                    temp = temp.Substring(0, temp.Length - 4);
                    newTheme.Name = temp;
                    newTheme.IsCustomized = false;
                    MyComboBox.Items.Add(newTheme.Name.ToString());
                    t.Add(newTheme);

                }
                foreach (XmlNode Node in CustomizedFileName)
                {
                    Theme newTheme = new Theme();
                    string temp = Node.InnerText.ToString().Trim();
                    temp = temp.Substring(0, temp.Length - 4);
                    newTheme.Name = temp;
                    newTheme.IsCustomized = true;
                    MyComboBox.Items.Add(newTheme.Name.ToString());
                    t.Add(newTheme);

                }

                // Selects the first item, "No Theme". The caller's later SelectedIndex and
                // default-theme assignments can still change it.
                MyComboBox.SelectedIndex = 0;


            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        #endregion
    }
}
