/*
 * Turns the controls of the report-run form into XML fragments. Group boxes tagged 'R' or 'S' are
 * walked, and their inputs become option, key or filter elements appended to StringBuilders passed
 * by reference, with a running count for each. A filter group reads its mode letter through
 * GetGroupSelectedItem and becomes one self-closing element with FilterType and FilterValue
 * attributes. Its values are escaped and, where they would clash with a comma, joined with a
 * separator chosen by DelimeterCode; report type 'G' has its own simpler builder. The rest of the
 * file fetches a theme document through an XML query request and compiles the form's event code,
 * setting doneBuild only after a clean compile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text;
using System.CodeDom.Compiler;
using System.Xml;
using System.Data.Odbc;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;


namespace SRS_Reporting_Services_Server
{
    public partial class frmRunReport : System.Windows.Forms.Form
    {
        #region BuildXmlGroupItems

        /// <summary>
        /// Expects control to be a GroupBox with a non-null Tag, because the cast and
        /// Tag.ToString() throw otherwise. A group tagged 'R' either becomes one filter element in
        /// XmlFilters or adds option elements from its children. A group tagged 'S' adds options
        /// and keys, and recurses into nested group boxes. Any other Tag adds nothing.
        /// </summary>
        private void BuildXmlGroupItems(ref System.Text.StringBuilder XmlOptions, ref int OptionCount, ref System.Text.StringBuilder XmlFilters, ref int FilterCount, Control control, ref System.Text.StringBuilder XmlKey, ref int KeyCount)
        {
            try
            {
                System.Windows.Forms.GroupBox aGroupBox = (System.Windows.Forms.GroupBox)control;

                // Option element names come from dropping a three-character prefix from the group
                // or control name; for example, a group named grpSortOrder yields <SortOrder>.
                if (aGroupBox.Tag.ToString() == "R")
                {
                    if (IsFilterType(aGroupBox))
                    {
                        // FilterCount goes up even when BuildXmlGroupFilter returns an empty
                        // string. That happens when the group has no selected mode, or when its
                        // single-value combo box cannot be found.
                        XmlFilters.Append(BuildXmlGroupFilter(aGroupBox));
                        FilterCount++;
                    }
                    else
                    {
                        // In a non-filter 'R' group each child type below is handled separately.
                        // The loop stops at the first combo box, so children after it in the
                        // collection are not read.
                        foreach (Control aControl in aGroupBox.Controls)
                        {
                            if (aControl.GetType().Name == "ComboBox")
                            {
                                // The combo value is written under the group's name, not the
                                // combo's, and its text comes from GetSelectedItem for the combo's
                                // current SelectedIndex.
                                XmlOptions.Append("<" + aGroupBox.Name.Substring(3) + ">");
                                System.Windows.Forms.ComboBox aComboBox = (System.Windows.Forms.ComboBox)aControl;
                                ComboCollection.combo MyItems = GetComboItem(aComboBox.Name);
                                XmlOptions.Append(GetSelectedItem(MyItems, aComboBox.SelectedIndex));
                                XmlOptions.Append("</" + aGroupBox.Name.Substring(3) + ">");

                                OptionCount++;
                                break;
                            }
                            else if (aControl.GetType().Name == "RadioButton")
                            {
                                System.Windows.Forms.RadioButton aRadioButton = (System.Windows.Forms.RadioButton)aControl;
                                // Only a checked radio button writes. Its value is the first cell
                                // of the Enum table that GetComboItem returns for the button's
                                // name, so every button name needs an entry there.
                                if (aRadioButton.Checked)
                                {
                                    XmlOptions.Append("<" + aGroupBox.Name.Substring(3) + ">");
                                    ComboCollection.combo MyCombo = GetComboItem(aRadioButton.Name);
                                    XmlOptions.Append(MyCombo.Enum[0, 0].ToString());
                                    XmlOptions.Append("</" + aGroupBox.Name.Substring(3) + ">");
                                    OptionCount++;
                                }
                            }
                            else if (aControl.GetType().Name == "CheckBox")
                            {
                                System.Windows.Forms.CheckBox aCheckBox = (System.Windows.Forms.CheckBox)aControl;

                                // Both branches write an element, so every check box in the group
                                // yields exactly one Y or N option. Unlike combos and radio
                                // buttons, the element is named after the check box itself.
                                if (aCheckBox.Checked)
                                {
                                    XmlOptions.Append("<" + aControl.Name.Substring(3) + ">");
                                    if (aCheckBox.Checked)
                                    {
                                        XmlOptions.Append("Y");
                                    }
                                    else
                                    {
                                        XmlOptions.Append("N");
                                    }
                                    XmlOptions.Append("</" + aControl.Name.Substring(3) + ">");
                                    OptionCount++;
                                }
                                else
                                {
                                    XmlOptions.Append("<" + aControl.Name.Substring(3) + ">");
                                    XmlOptions.Append("N");
                                    XmlOptions.Append("</" + aControl.Name.Substring(3) + ">");
                                    OptionCount++;
                                }

                            }
                            else if (aControl.GetType().Name == "GroupBox" && aControl.Tag.ToString() == "D")
                            {
                                foreach (Control aControl2 in aControl.Controls)
                                {
                                    if (aControl2.GetType().Name == "TextBox")
                                    {
                                        // The name loses a four-character prefix and its last
                                        // character; for example, txtSFromDate1 gives FromDate.
                                        // The text is wrapped in CDATA rather than escaped.
                                        string controlName = aControl2.Name.Substring(4);
                                        controlName = controlName.Substring(0, controlName.Length - 1);
                                        XmlOptions.Append("<" + controlName + ">");
                                        XmlOptions.Append("<![CDATA[");
                                        XmlOptions.Append(aControl2.Text);
                                        XmlOptions.Append("]]>");
                                        XmlOptions.Append("</" + controlName + ">");
                                        OptionCount++;
                                    }
                                }
                            }
                        }
                    }
                }
                // This test is separate from the 'R' test rather than an else branch. Since a Tag
                // equals at most one of the letters, at most one branch runs.
                if (aGroupBox.Tag.ToString() == "S")
                {
                    foreach (Control aControl in aGroupBox.Controls)
                    {
                        // Every child of an 'S' group is tested against each control type in turn.
                        // Check boxes always write Y or N, so unchecked boxes are reported too.
                        if (aControl.GetType().Name == "CheckBox")
                        {
                            XmlOptions.Append("<" + aControl.Name.Substring(3) + ">");
                            System.Windows.Forms.CheckBox aCheckBox = (System.Windows.Forms.CheckBox)aControl;
                            if (aCheckBox.Checked)
                            {
                                XmlOptions.Append("Y");
                            }
                            else
                            {
                                XmlOptions.Append("N");
                            }
                            XmlOptions.Append("</" + aControl.Name.Substring(3) + ">");
                            OptionCount++;
                        }                        
                        if (aControl.GetType().Name == "TextBox")
                        {
                            // Text boxes drop a four-character prefix. A name that still contains
                            // '0key0' goes to XmlKey and raises KeyCount instead of OptionCount.
                            string controlName = aControl.Name.Substring(4);                            
                            if (controlName.Contains("0key0"))
                            {
                                // A key name that also contains 'shsctl' drops twelve trailing
                                // characters and keeps the text unconverted; for example, a
                                // remainder of Part0key0shsctl1 (16 characters) becomes Part.
                                // Other key names drop six characters, so Customer0key01 becomes
                                // Customer, and their text goes through GetDateValue.
                                if (controlName.Contains("shsctl"))
                                {
                                    controlName = controlName.Substring(0, controlName.Length - 12);
                                    XmlKey.Append("<" + controlName + ">");
                                    XmlKey.Append("<![CDATA[" + aControl.Text + "]]>");
                                    XmlKey.Append("</" + controlName + ">");
                                }
                                else
                                {
                                    controlName = controlName.Substring(0, controlName.Length - 6);
                                    XmlKey.Append("<" + controlName + ">");
                                    // GetDateValue receives the shortened name together with the
                                    // control, so it sees Customer rather than the full control
                                    // name.
                                    XmlKey.Append("<![CDATA[" + GetDateValue(controlName, aControl) + "]]>");
                                    XmlKey.Append("</" + controlName + ">");
                                }
                                KeyCount++;
                            }
                            else
                            {
                                // Plain option text boxes drop one trailing character. Their value
                                // is also produced by GetDateValue, with the shortened name passed
                                // in.
                                controlName = controlName.Substring(0, controlName.Length - 1);
                                XmlOptions.Append("<" + controlName + ">");
                                XmlOptions.Append("<![CDATA[" + GetDateValue(controlName, aControl) + "]]>");
                                XmlOptions.Append("</" + controlName + ">");
                                OptionCount++;
                            }
                        }
                        // Combo boxes in an 'S' group write under their own name, unlike those in
                        // 'R' groups, and the loop carries on after them.
                        if (aControl.GetType().Name == "ComboBox")
                        {
                            XmlOptions.Append("<" + aControl.Name.Substring(3) + ">");
                            System.Windows.Forms.ComboBox aComboBox = (System.Windows.Forms.ComboBox)aControl;
                            ComboCollection.combo MyItems = GetComboItem(aComboBox.Name);
                            XmlOptions.Append(GetSelectedItem(MyItems, aComboBox.SelectedIndex));
                            XmlOptions.Append("</" + aControl.Name.Substring(3) + ">");
                            OptionCount++;
                        }
                        // Nested group boxes go through this same method with the same builders
                        // and counters, so their own Tag decides how they are read. The group
                        // named grpStandardReportOptions is skipped.
                        if (aControl.GetType().Name == "GroupBox" && aControl.Name != "grpStandardReportOptions")
                        {
                            BuildXmlGroupItems(ref XmlOptions, ref OptionCount, ref XmlFilters, ref FilterCount, aControl, ref XmlKey, ref KeyCount);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region BuildXmlGroupFilter

        /// <summary>
        /// A group counts as a filter when any child is a TextBox, has a name ending in '*', or is
        /// a control whose name starts with 'btn' and ends with 'list'. Once a match is found, the
        /// check at the top of the next iteration ends the loop.
        /// </summary>
        private bool IsFilterType(System.Windows.Forms.GroupBox groupBox)
        {
            bool result;

            try
            {
                result = false;
                foreach (Control aControl in groupBox.Controls)
                {
                    if (result == true)
                        break;

                    if (aControl.GetType().Name == "TextBox")
                        result = true;

                    if (aControl.Name.EndsWith("*"))
                        result = true;

                    if (aControl.Name.StartsWith("btn") && aControl.Name.EndsWith("list"))
                        result = true;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Returns one self-closing element named after the group minus its three-character prefix,
        /// or an empty string when the group has no selected mode. The mode letter comes from
        /// GetGroupSelectedItem: 'A' all, 'S' single, 'R' range or 'L' list. Any other letter
        /// leaves the builder empty, so an empty string is returned.
        /// </summary>
        private string BuildXmlGroupFilter(System.Windows.Forms.GroupBox groupBox)
        {
            try
            {
                System.Text.StringBuilder XmlFilter = new System.Text.StringBuilder();

                string selectedItem = GetGroupSelectedItem(groupBox);

                if (selectedItem == null) return "";

                // ReportType 'G' is tested after the null check, so a group with no selection
                // returns empty even for that report type.
                if (ReportType == "G")
                    return XmlFilter.Append(BuildXmlGroupFilterForReportTypeG(groupBox)).ToString();

                // Mode 'A' carries no value; for example, grpCustomer gives <Customer
                // FilterType='A' />.
                if (selectedItem == "A") // object = All
                    return "<" + groupBox.Name.Substring(3) + " FilterType='A' />";

                if (selectedItem == "S") // Object = Single
                {
                    XmlFilter.Append("<" + groupBox.Name.Substring(3) + " FilterType='S' FilterValue='");

                    // The single-value text box is looked up by the convention txtS + group suffix
                    // + 1 among the group's direct children. A control with that name that is not
                    // a TextBox makes the cast throw.
                    TextBox aTextBox = (TextBox)groupBox.Controls["txtS" + groupBox.Name.Substring(3) + "1"];
                    if (aTextBox != null)
                    {
                        // Text that holds any of the five XML-special characters is escaped and
                        // written as it is. This skips the date conversion below, even when the
                        // name contains 'date'.
                        if (aTextBox.Text.Contains("&") || aTextBox.Text.Contains("'") || aTextBox.Text.Contains("<") || aTextBox.Text.Contains(">") || aTextBox.Text.Contains("\""))
                        {
                            XmlFilter.Append(FixInvalidXmlChars(aTextBox.Text));
                        }
                        else
                        {
                            if (aTextBox.Name.ToLower().Contains("date"))
                            {
                                // When GetDateValue rejects the text, the box gets focus and the
                                // exception is replaced by a translated message that quotes the
                                // expected short date format.
                                try
                                {
                                    XmlFilter.Append(GetDateValue(aTextBox.Name, aTextBox));
                                }
                                catch (Exception)
                                {
                                    aTextBox.Focus();
                                    throw new Exception(clsHelper.getTranslation("The date " + aTextBox.Text + " needs to be in the following format " + clsHelper.shortDateFormat + ".", false));
                                }
                            }
                            else
                            {
                                string[] items = { aTextBox.Text };
                                DelimeterCode(items);
                                XmlFilter.Append(FixInvalidXmlChars(aTextBox.Text));
                            }
                        }
                    }
                    else
                    {
                        // Without the text box, the value comes from a combo box named cbo +
                        // suffix + '*'. If that is also missing, the whole filter is dropped and
                        // an empty string is returned.
                        System.Windows.Forms.ComboBox aComboBox = (System.Windows.Forms.ComboBox)groupBox.Controls["cbo" + groupBox.Name.Substring(3) + "*"];
                        if (aComboBox == null) return "";
                        XmlFilter.Append(GetSelectedItem(GetComboItem(aComboBox.Name), aComboBox.SelectedIndex));
                    }
                    XmlFilter.Append("'");
                    XmlFilter.Append(" />");

                    // Find with true searches nested controls as well. When a lblSlashRevRel label
                    // exists, a RevisionRelease element goes to the form's XmlOptions member and
                    // OptionCount, not to the returned filter. Both boxes empty give an empty
                    // element, an empty release gives the revision alone, and otherwise both are
                    // joined, so revision B and release 3 give B/3. The txtRevision1 and
                    // txtRelease1 lookups use the non-recursive indexer, so both boxes must be
                    // direct children.
                    if (groupBox.Controls.Find("lblSlashRevRel", true).Length > 0)
                    {
                        if (groupBox.Controls["txtRevision1"].Text == "" && groupBox.Controls["txtRevision1"].Text == string.Empty &&
                            groupBox.Controls["txtRelease1"].Text == "" && groupBox.Controls["txtRelease1"].Text == string.Empty)
                        {
                            XmlOptions.Append("<RevisionRelease></RevisionRelease>");
                        }
                        else if (groupBox.Controls["txtRelease1"].Text == string.Empty)
                        {
                            XmlOptions.Append("<RevisionRelease>" + groupBox.Controls["txtRevision1"].Text + "</RevisionRelease>");
                        }
                        else
                        {
                            XmlOptions.Append("<RevisionRelease>" + groupBox.Controls["txtRevision1"].Text + "/" + groupBox.Controls["txtRelease1"].Text + "</RevisionRelease>");
                        }
                        OptionCount++;
                    }
                }

                // Object = Range
                if (selectedItem == "R")
                {
                    string controlText = null;

                    XmlFilter.Append("<" + groupBox.Name.Substring(3) + " FilterType='R' FilterValue='");

                    TextBox firstTextBox = (TextBox)groupBox.Controls["txtS" + groupBox.Name.Substring(3) + "1"];
                    if (firstTextBox != null)
                    {
                        controlText = firstTextBox.Text;
                    }

                    // The two ends are joined with ';' only so DelimeterCode can check both. When
                    // the first text already ends in ';', the second is not added. Both the txtS
                    // and txtR boxes are read unconditionally further down, so a range group needs
                    // both.
                    TextBox secondTextBox = (TextBox)groupBox.Controls["txtR" + groupBox.Name.Substring(3) + "1"];
                    if (secondTextBox != null && !controlText.EndsWith(";"))
                    {
                        controlText = controlText + ";" + secondTextBox.Text;
                    }

                    string[] items = controlText.Split(new char[] { ';' });
                    // The separator is chosen here from the texts as typed, before any date
                    // conversion below rewrites them.
                    string delimString = DelimeterCode(items);
                    controlText = null;
                    items = null;

                    // For groups whose name contains 'date', both boxes are overwritten in place
                    // with their converted values, and the XML below reads the values back from
                    // the boxes. controlText holds the unconverted text of the box being
                    // converted. If the first box still equals it, that box failed and gets focus;
                    // otherwise the second box does.
                    if (groupBox.Name.ToLower().Contains("date"))
                    {
                        try
                        {
                            try
                            {
                                controlText = firstTextBox.Text;
                                firstTextBox.Text = GetDateValue(firstTextBox.Name, firstTextBox);

                                controlText = secondTextBox.Text;
                                secondTextBox.Text = GetDateValue(secondTextBox.Name, secondTextBox);
                            }
                            catch (Exception)
                            {
                                if (firstTextBox.Text == controlText)
                                    firstTextBox.Focus();
                                else
                                    secondTextBox.Focus();

                                throw new Exception(clsHelper.getTranslation("The date " + controlText + " needs to be in the following format " + clsHelper.shortDateFormat + ".", false));
                            }
                        }
                        finally
                        {
                            controlText = null;
                        }
                    }

                    // A null or ',' separator gives the plain form, so 1 and 5 give
                    // FilterValue='1,5'. For 1,000 and 2,000 the comma is taken, DelimeterCode
                    // returns '*', and the value becomes $delim$*1,000*2,000.
                    if (delimString == null || delimString == ",")
                        XmlFilter.Append(FixInvalidXmlChars(firstTextBox.Text) + "," + FixInvalidXmlChars(secondTextBox.Text));
                    else
                        XmlFilter.Append("$delim$" + delimString + FixInvalidXmlChars(firstTextBox.Text) + delimString + FixInvalidXmlChars(secondTextBox.Text));

                    XmlFilter.Append("'");
                    XmlFilter.Append(" />");
                    delimString = null;
                }

                // Object = List
                if (selectedItem == "L")
                {
                    // List values live in the Tag of the first Button whose name starts with 'btn'
                    // and ends with 'list', as a ';'-separated string. Empty entries are skipped,
                    // and each value is trimmed and escaped. The $delim$ prefix is written only
                    // when the separator is not ','; for example, Tag 'A;B;' gives
                    // FilterValue='A,B'. Without such a button the value stays empty.
                    string delimString = null;

                    XmlFilter.Append("<" + groupBox.Name.Substring(3) + " FilterType='L' FilterValue='");

                    foreach (Control aControl in groupBox.Controls)
                    {
                        if (aControl.GetType().Name == "Button" && aControl.Name.StartsWith("btn") && aControl.Name.EndsWith("list"))
                        {
                            string[] items = aControl.Tag.ToString().Split(new char[] { ';' });
                            delimString = DelimeterCode(items);

                            if (delimString != ",") 
                                XmlFilter.Append("$delim$" + delimString);

                            int x = 0;
                            foreach (string value in items)
                            {
                                if (value != "" && value != null)
                                {
                                    if (x > 0)
                                        XmlFilter.Append(delimString + FixInvalidXmlChars(value.Trim()));
                                    else
                                        XmlFilter.Append(FixInvalidXmlChars(value.Trim()));
                                }
                                x++;
                            }
                            break;
                        }
                    }
                    XmlFilter.Append("'");
                    XmlFilter.Append(" />");
                    delimString = null;
                }

                // Only one mode letter can match, so the builder holds at most one element.
                return XmlFilter.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the five XML-special characters with entity references. '&amp;' is replaced
        /// first so the ampersands of entities added later are not escaped again; for example,
        /// A&amp;B's becomes A&amp;amp;B&amp;apos;s. Each test looks at the input as passed in,
        /// while each replacement works on the running copy. Text without these characters comes
        /// back unchanged, and a null input throws from Contains.
        /// </summary>
        private string FixInvalidXmlChars(string p)
        {
            try
            {
                string temp = p;
                if (p.Contains("&") || p.Contains("'") || p.Contains("<") || p.Contains(">") || p.Contains("\""))
                {
                    if (p.Contains("&"))
                        temp = temp.Replace("&", "&amp;");

                    if (p.Contains("'"))
                        temp = temp.Replace("'", "&apos;");

                    if (p.Contains("<"))
                        temp = temp.Replace("<", "&lt;");

                    if (p.Contains(">"))
                        temp = temp.Replace(">", "&gt;");

                    if (p.Contains("\""))
                        temp = temp.Replace("\"", "&quot;");

                    p = temp;
                    temp = string.Empty;
                }
                else
                {
                    p = temp;
                }
                return p;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks a separator from ? % # @ ! * , for joining the given values. A candidate found
        /// inside an item is removed from the list, and workingDelim is set to each candidate found
        /// missing. The result is normally the last candidate still available when the final item
        /// is scanned: ',' when no item holds any candidate, and '*' when the items hold commas but
        /// none of the others. An empty array returns null.
        /// </summary>
        private string DelimeterCode(string[] CheckItems)
        {
            try
            {
                List<string> delimeters = new List<string>();
                delimeters.Add("?");
                delimeters.Add("%");
                delimeters.Add("#");
                delimeters.Add("@");
                delimeters.Add("!");
                delimeters.Add("*");
                delimeters.Add(",");

                string workingDelim = null;

                //Cycle the Items
                for (int i = 0; i < CheckItems.Length; i++)
                {
                    // Test the delimter lists
                    for (int y = 0; y < delimeters.Count; y++)
                    {
                        // Is it inside the Item - if not then use it as delimter
                        // else remove it from the list as its definetly not to be used
                        if (!CheckItems[i].Contains(delimeters[y].ToString()))
                            workingDelim = delimeters[y].ToString();
                        else
                            delimeters.RemoveAt(y);
                    }
                }
                return workingDelim;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For report type 'G', list mode joins the button Tag's ';'-separated values with plain
        /// commas. The values are trimmed but not escaped, and DelimeterCode is not used. Every
        /// other mode letter writes a single-value filter holding clsHelper.companyId, whatever the
        /// user entered. The grpAvailableCompanies group is written as a Company element, and other
        /// groups use their name minus three characters.
        /// </summary>
        private string BuildXmlGroupFilterForReportTypeG(System.Windows.Forms.GroupBox groupBox)
        {
            System.Text.StringBuilder XmlFilter;
            string selectedItem;
            string[] items;

            try
            {
                XmlFilter = new System.Text.StringBuilder();
                selectedItem = GetGroupSelectedItem(groupBox);

                // Debug lines are written only when clsHelper.printDebug is set. This label names
                // grpAvailableCompanies whichever group is being read.
                if (clsHelper.printDebug)
                    clsDebug.WriteDebug("SelectedItem for grpAvailableCompanies: ", selectedItem);

                if (selectedItem == "L") // Object = List
                {
                    if (groupBox.Name == "grpAvailableCompanies")
                        XmlFilter.Append("<Company FilterType='L' FilterValue='");
                    else
                        XmlFilter.Append("<" + groupBox.Name.Substring(3) + " FilterType='L' FilterValue='");

                    foreach (Control aControl in groupBox.Controls)
                    {
                        if (aControl.GetType().Name == "Button" && aControl.Name.StartsWith("btn") && aControl.Name.EndsWith("list"))
                        {
                            // The values keep their Tag order; for example, Tag '01; 02;' gives
                            // FilterValue='01,02'.
                            items = aControl.Tag.ToString().Split(new char[] { ';' });
                            int x = 0;
                            foreach (string value in items)
                            {
                                if (value != "" && value != null)
                                {
                                    if (x > 0)
                                        XmlFilter.Append("," + value.Trim());
                                    else
                                        XmlFilter.Append(value.Trim());
                                }
                                x++;
                            }
                            break;
                        }
                    }
                    if (clsHelper.printDebug)
                        clsDebug.WriteDebug("FilterXml: ", XmlFilter.ToString());

                    XmlFilter.Append("'");
                    XmlFilter.Append(" />");
                }
                else
                {
                    if (clsHelper.printDebug)
                        clsDebug.WriteDebug("GroupboxName: ", groupBox.Name);
                    if (groupBox.Name == "grpAvailableCompanies")
                        XmlFilter.Append("<Company FilterType='S' FilterValue='");
                    else
                        XmlFilter.Append("<" + groupBox.Name.Substring(3) + " FilterType='S' FilterValue='");
                    XmlFilter.Append(clsHelper.companyId + "'");
                    XmlFilter.Append(" />");

                }
                return XmlFilter.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The mode comes from the first checked radio button (the first cell of its Enum entry) or
        /// the first combo box whose name does not end in '*', whichever comes first in the group's
        /// control order. Combos ending in '*' hold single values instead. Returns null when
        /// neither is found, which makes BuildXmlGroupFilter drop the group.
        /// </summary>
        private string GetGroupSelectedItem(System.Windows.Forms.GroupBox groupBox)
        {
            bool selected;
            string selectedItem;

            try
            {
                selected = false;
                selectedItem = null;
                foreach (Control aControl in groupBox.Controls)
                {
                    if (selected)
                        break;

                    if (aControl.GetType().Name == "RadioButton")
                    {
                        System.Windows.Forms.RadioButton aRadioButton = (System.Windows.Forms.RadioButton)aControl;
                        if (aRadioButton.Checked)
                        {
                            ComboCollection.combo MyCombo = GetComboItem(aRadioButton.Name);
                            selectedItem = MyCombo.Enum[0, 0].ToString();
                            selected = true;
                        }
                    }
                    if (aControl.GetType().Name == "ComboBox" && aControl.Name.EndsWith("*") == false)
                    {
                        System.Windows.Forms.ComboBox aComboBox = (System.Windows.Forms.ComboBox)aControl;
                        ComboCollection.combo MyCombo = GetComboItem(aComboBox.Name);
                        selectedItem = GetSelectedItem(MyCombo, aComboBox.SelectedIndex);
                        selected = true;
                    }
                }
                return selectedItem;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Set ReportTheme

        private XmlDocument GetReportTheme()
        {
            try
            {
                // With OutTheme 0, the configured default theme name is stored in
                // clsModule.OutThemeName unless it reads 'no theme' in any letter case. A document
                // is loaded only when OutTheme is greater than 1 and a name is set; null is
                // returned in every other case, including OutTheme 0 right after the name is
                // stored. LoadXml throws if the query result is not well-formed XML.
                if (OutTheme == 0 && clsHelper.defaultTheme.ToLower() != "no theme")
                    clsModule.OutThemeName = clsHelper.defaultTheme;

                if (OutTheme > 1)
                {
                    if (!string.IsNullOrEmpty(clsModule.OutThemeName))
                    {
                        XmlDocument aTheme = new XmlDocument();
                        aTheme.LoadXml(GetThemeFile(clsModule.OutThemeName));
                        return aTheme;
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds a Query request against COMGET with the current operator, company and language,
        /// asking for the file of type RT named ThemeName. The operator and company values are
        /// wrapped in CDATA, but ThemeName goes into element text directly, so it must not contain
        /// XML-special characters.
        /// </summary>
        private string GetThemeFile(string ThemeName)
        {
            try
            {
                System.Text.StringBuilder xmlCommand;

                xmlCommand = new System.Text.StringBuilder();
                xmlCommand.Append("<Report>");
                xmlCommand.Append("<FunctionInformation>");
                xmlCommand.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlCommand.Append("<FunctionObject>COMGET</FunctionObject>");
                xmlCommand.Append("</FunctionInformation>");
                xmlCommand.Append("<FunctionCredentials>");
                xmlCommand.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlCommand.Append("<Password/>");
                xmlCommand.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlCommand.Append("<CompanyPassword/>");
                xmlCommand.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlCommand.Append("<LogLevel/>");
                xmlCommand.Append("<ServiceAccount/>");
                xmlCommand.Append("<ExtendedData>");
                xmlCommand.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlCommand.Append("</ExtendedData>");
                xmlCommand.Append("</FunctionCredentials>");
                xmlCommand.Append("<FunctionRequest><Printer/><Schema/>");
                xmlCommand.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlCommand.Append("<ReportName>Customer Query</ReportName>");
                xmlCommand.Append("<ReportExtractType/>");
                xmlCommand.Append("</FunctionRequest>");
                xmlCommand.Append("<FunctionData>");
                xmlCommand.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlCommand.Append("<FunctionXMLIn><Query><Key><FileType>RT</FileType><FileName>" + ThemeName + "</FileName></Key></Query>");
                xmlCommand.Append("</FunctionXMLIn></FunctionData></Report>");

                // The string returned here is what GetReportTheme passes to LoadXml.
                return clsHelper.callBOQuery(xmlCommand.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Compile External Code

        /// <summary>
        /// doneBuild is set only after a compile without errors followed by Initialize, so a failed
        /// compile, or a form without event code, is tried again on the next call. The event code
        /// comes from the Declarations and ControlsEvents nodes of xmlForm. Both nodes must be
        /// present; otherwise FormHasEvents is cleared and nothing is compiled.
        /// </summary>
        private void BuildAndCompileExternalCode()
        {
            try
            {
                if (doneBuild) return;

                // SystemVariables is reallocated on every call that gets past doneBuild, including
                // calls that then find no event code.
                SystemVariables = new string[120];
                
                string declarationCode = null;
                if (xmlForm.SelectSingleNode("//ReportForm/Events/Declarations") != null)
                    declarationCode = xmlForm.SelectSingleNode("//ReportForm/Events/Declarations").InnerText;

                string ControlEventsCode = null;
                if (xmlForm.SelectSingleNode("//ReportForm/Events/ControlsEvents") != null)
                    ControlEventsCode = xmlForm.SelectSingleNode("//ReportForm/Events/ControlsEvents").InnerText;

                if ((declarationCode == null) || (ControlEventsCode == null))
                {
                    FormHasEvents = false;
                    return;
                }

                FormHasEvents = true;

                // CreateSystemVariables runs only once both code sections are known to exist, and
                // before the array is handed over below.
                CreateSystemVariables();

                ep = new Designers.FormCodeDom.CSharpProvider();
                ep.ClassNameSpace = "SRS_Reporting_Services";

                    // The declarations are placed ahead of the control event code in a single
                    // source string.
                    CodeToComplie = declarationCode + ControlEventsCode;

                    // The same object array, holding the tab control at index 0 and
                    // SystemVariables at index 1, is passed by ref to both CompileCodeAllOnly and
                    // Initialize.
                    ObjectCollection = new object[2];
                    ObjectCollection[0] = this.tabControl;
                    ObjectCollection[1] = SystemVariables;

                ep.CompileCodeAllOnly(CodeToComplie, ref ObjectCollection);
                    
                #region Apply errors and Save
                    // Compiler errors are joined one per line into a warning box, and the method
                    // returns before Initialize runs and before doneBuild is set.
                    if (ep.CompilerErrors.Count > 0)
                    {
                        string MyErrors = "";
                        foreach (CompilerError er in ep.CompilerErrors)
                        {
                            MyErrors += er.ErrorText + Environment.NewLine;
                        }
                        MessageBox.Show(MyErrors, "External Errors on Compile", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    ep.Initialize(ref ObjectCollection);
                #endregion

                    doneBuild = true;
            }
            catch (Exception ex)
            {
                // An exception that arrives with compiler errors recorded is reported the same way
                // and not rethrown; any other exception is rethrown.
                if (ep.CompilerErrors.Count > 0)
                {
                    string MyErrors = "";
                    foreach (CompilerError er in ep.CompilerErrors)
                    {
                        MyErrors += er.ErrorText + Environment.NewLine;
                    }
                    MessageBox.Show(MyErrors, "External Errors on Compile", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                    throw ex;
            }
        }

        #endregion

    }
}
