/*
 * Edits from two kinds of property grid are applied to the designer's current selection,
 * GlobleObject, and the delete, convert, link and target-type buttons are switched to suit that
 * selection. GetPanelDetails fills the XtremePropertyGrid with a parameter panel's query settings.
 * It uses DP_ constants as captions so that the ValueChangedEvent overload of SetPropertyDetails
 * can route each edit back to the matching ParameterQueryInfo field. Both SetPropertyDetails
 * overloads finish by calling GetPropertyDetails and AddAsterix. The converters swap a check box,
 * radio button or combo box for another input type between DestroyUndoEngine and CreateUndoEngine,
 * then call EnableDeleteConvert("null") to drop the selection and reset the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELMEVELCrystalGuiClient;
using BELMEVELCrystalGuiClient.Classes;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    public partial class frmFormDesigner : Form
    {

        #region Property Grid and Settings
        
        /// <summary>
        /// Builds the grid only for a selected Panel whose Tag holds a ParameterQueryInfo. Any
        /// other selection returns early and leaves the grid's existing categories in place. The
        /// ref parameter is only read here.
        /// </summary>
        private void GetPanelDetails(ref object SelectedObject)
        {
            try
            {
                // Runs before the type checks, so it takes effect even when the method returns
                // early below.
                DisableAllEvents(miEventsRadio);
                Panel panel;
                ParameterQueryInfo dynamicParameter;

                panel = SelectedObject as Panel;
                if (panel == null)
                {
                    return;
                }
                dynamicParameter = panel.Tag as ParameterQueryInfo;
                if (dynamicParameter == null)
                {
                    return;
                }

                // Clearing first means the grid shows only this one category, so selecting another
                // panel replaces the rows instead of appending to them.
                wndPropertyGrid.Categories.Clear();
                XtremePropertyGrid.PropertyGridItem petCategory;
                petCategory = wndPropertyGrid.AddCategory(DP_DYNAMIC_PARAMETER_DESIGN);
                petCategory.Expanded = true;
                
                XtremePropertyGrid.PropertyGridItem petName;
                // Each caption is a DP_ constant that SetPropertyDetails switches on, so renaming
                // a caption here must be matched there. The name row is read-only and has no
                // matching case there, so it can't be changed through the grid.
                petName = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_NAME, dynamicParameter.ParameterName);
                petName.Tooltip = "The name of the parameter as defined in Crystal Reports";
                petName.ReadOnly = true;
                petName.Selected = false;

                XtremePropertyGrid.PropertyGridItem petDatabaseName;
                petDatabaseName = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_DATABASE_NAME, dynamicParameter.DatabaseName);
                petDatabaseName.ReadOnly = false;
                // The database name is the only row marked Selected, so it is the highlighted row
                // when the grid opens.
                petDatabaseName.Selected = true;

                XtremePropertyGrid.PropertyGridItem petSchemaName;
                petSchemaName = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_SCHEMA_NAME, dynamicParameter.SchemaName);
                petSchemaName.ReadOnly = false;
                petSchemaName.Selected = false;

                XtremePropertyGrid.PropertyGridItem petTableName;
                petTableName = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_TABLE_NAME_VALUE, dynamicParameter.TableName);
                petTableName.ReadOnly = false;
                petTableName.Selected = false;

                XtremePropertyGrid.PropertyGridItem petColumnValue;
                petColumnValue = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_VALUE_COLUMN_NAME, dynamicParameter.ColumnKeyName);
                petColumnValue.ReadOnly = false;
                petColumnValue.Selected = false;

                XtremePropertyGrid.PropertyGridItem petTableDescription;
                petTableDescription = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_TABLE_NAME_DESCRIPTION, dynamicParameter.TableNameDescription);
                petTableDescription.ReadOnly = false;
                petTableDescription.Selected = false;

                XtremePropertyGrid.PropertyGridItem petColumnDescription;
                petColumnDescription = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_DESCRIPTION_COLUMN_NAME, dynamicParameter.ColumnDescriptionName);
                petColumnDescription.ReadOnly = false;
                petColumnDescription.Selected = false;

                XtremePropertyGrid.PropertyGridItem petDescriptionLink;
                petDescriptionLink = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_DESCRIPTION_LINK_COLUMN_NAME, dynamicParameter.DescriptionLinkColumnName);
                petDescriptionLink.ReadOnly = false;
                petDescriptionLink.Selected = false;

                XtremePropertyGrid.PropertyGridItem petHierarchicalLink;
                // Shown and edited as one ;-separated string. SetPropertyDetails stores the text
                // back, then passes the info object to
                // SetParameterHelper.SetHierarchicalLinkColumnNames; no other field gets that
                // follow-up call.
                petHierarchicalLink = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, DP_HIERARCHICAL_LINK_NAME, dynamicParameter.HierarchicalLinkColumnNameListString);
                petHierarchicalLink.Tooltip = "Link Columns must be seperated with a ; character";
                petHierarchicalLink.ReadOnly = false;
                petHierarchicalLink.Selected = false;

                XtremePropertyGrid.PropertyGridItem petMaximumRecords;
                // This is the only numeric row. An edit that isn't a valid Int32 is stored as
                // 10000 by SetPropertyDetails rather than rejected.
                petMaximumRecords = petCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, DP_MAXIMUM_RECORDS, dynamicParameter.RecordLimit);
                petMaximumRecords.ReadOnly = false;
                petMaximumRecords.Selected = false;
                petCategory.Expanded = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Applies one ValueChanged edit from the XtremePropertyGrid to GlobleObject, picking the
        /// target property by the item's Caption. Unknown captions change nothing but still trigger
        /// the refresh at the end. Numeric captions use Int32.Parse, so text such as "12a" throws
        /// FormatException out of this method before the refresh runs.
        /// </summary>
        private void SetPropertyDetails(AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                // Compares the exact runtime type name, so only a plain Form takes this branch. A
                // class derived from Form falls to the Control branch, where the same captions
                // plus X, Y, Location and the others still apply. For forms only Text, Width,
                // Height and Size are handled.
                if (GlobleObject.GetType().Name == "Form")
                {
                    Form form = (Form)GlobleObject;
                    switch (e.item.Caption)
                    {
                        case "Text":
                            form.Text = e.item.Value.ToString();
                            break;

                        case "Width":
                            form.Width = Int32.Parse(e.item.Value.ToString());
                            break;

                        case "Height":
                            form.Height = Int32.Parse(e.item.Value.ToString());
                            break;

                        case "Size":
                            // The Form branch parses text the same way as the control branch.
                            form.Size = MySize(e.item.Value.ToString());
                            break;
                    }
                    
                }
                else
                {
                    // Any selection that isn't a plain Form must be a Control, or this cast throws
                    // InvalidCastException.
                    Control control = (Control)GlobleObject;
                    
                    // Shared by the DP_ cases below. Each one applies only when the selection is a
                    // Panel whose Tag is a ParameterQueryInfo, and does nothing otherwise.
                    Panel panel = null;
                    switch (e.item.Caption)
                    {
                        case "Text":
                            control.Text = e.item.Value.ToString();
                            break;

                        case "Width":
                            control.Width = Int32.Parse(e.item.Value.ToString());
                            break;

                        case "Height":
                            control.Height = Int32.Parse(e.item.Value.ToString());
                            break;

                        case "Size":
                            control.Size = MySize(e.item.Value.ToString());
                            break;

                        // X and Y rebuild Location from the edited coordinate and the current
                        // other one. For example, X = 40 on a control at (10, 20) gives (40, 20).
                        case "X":
                            control.Location = new Point(Int32.Parse(e.item.Value.ToString()), control.Location.Y);
                            break;

                        case "Y":
                            control.Location = new Point(control.Location.X, Int32.Parse(e.item.Value.ToString()));
                            break;

                        case "Location":
                            // MyPoint turns "30,15" into (30, 15). Text without exactly one comma
                            // gives (0, 0), which moves the control to its container's top-left
                            // corner.
                            control.Location = MyPoint(e.item.Value.ToString());
                            break;

                        case "TabIndex":
                            control.TabIndex = Int32.Parse(e.item.Value.ToString());
                            break;

                        case "Checked":
                            // Matches the exact type name, so other types, including subclasses of
                            // CheckBox or RadioButton, ignore a Checked edit. bool.Parse accepts
                            // "True" or "False" in any letter case and throws on anything else.
                            switch (control.GetType().Name)
                            {
                                case "CheckBox":
                                    CheckBox _checkBox = (CheckBox)control;
                                    _checkBox.Checked = bool.Parse(e.item.Value.ToString());
                                    break;
                                case "RadioButton":
                                    RadioButton _radioButton = (RadioButton)control;
                                    _radioButton.Checked = bool.Parse(e.item.Value.ToString());
                                    break;
                            }
                            break;

                        case "SelectedIndex":
                            // Assumes the selection is a ComboBox; any other control makes this
                            // cast throw. An index below -1 or at or beyond the item count makes
                            // the SelectedIndex setter throw ArgumentOutOfRangeException.
                            ComboBox _comboBox = (ComboBox)control;
                            _comboBox.SelectedIndex = Int32.Parse(e.item.Value.ToString());
                            break;

                        // The DP_ captions must be constants to serve as case labels. They must
                        // also differ from each other and from the literal captions above, or the
                        // switch won't compile.
                        case DP_DATABASE_NAME:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicDatabaseName = panel.Tag as ParameterQueryInfo;
                                if (_dynamicDatabaseName != null)
                                {
                                    _dynamicDatabaseName.DatabaseName = e.item.Value.ToString();
                                }
                            }
                            break;
                        case DP_SCHEMA_NAME:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicSchemaName = panel.Tag as ParameterQueryInfo;
                                if (_dynamicSchemaName != null)
                                {
                                    _dynamicSchemaName.SchemaName = e.item.Value.ToString();
                                }
                            }
                            break;
                        case DP_TABLE_NAME_VALUE:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicTableName = panel.Tag as ParameterQueryInfo;
                                if (_dynamicTableName != null)
                                {
                                    _dynamicTableName.TableName = e.item.Value.ToString();
                                }
                            }
                            break;
                        case DP_VALUE_COLUMN_NAME:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicValueColumn = panel.Tag as ParameterQueryInfo;
                                if (_dynamicValueColumn != null)
                                {
                                    _dynamicValueColumn.ColumnKeyName = e.item.Value.ToString();
                                }
                            }
                            break;

                        case DP_HIERARCHICAL_LINK_NAME:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicHierachical = panel.Tag as ParameterQueryInfo;
                                if (_dynamicHierachical != null)
                                {
                                    _dynamicHierachical.HierarchicalLinkColumnNameListString = e.item.Value.ToString();
                                    // Runs only after the raw string has been stored on the info
                                    // object, so the helper receives the edited text.
                                    SetParameterHelper.SetHierarchicalLinkColumnNames(_dynamicHierachical);
                                }
                            }
                            break;

                        case DP_MAXIMUM_RECORDS:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicMaxRecords = panel.Tag as ParameterQueryInfo;
                                if (_dynamicMaxRecords != null)
                                {
                                    int result;
                                    // Unlike the other numeric cases, this uses TryParse, so bad
                                    // text never throws. "500" stores 500, while "abc" or a number
                                    // beyond the Int32 range stores the fallback below.
                                    if (Int32.TryParse(e.item.Value.ToString(), out result))
                                    {
                                        _dynamicMaxRecords.RecordLimit = result;
                                    }
                                    else
                                    {
                                        _dynamicMaxRecords.RecordLimit = 10000; //default to 10000
                                    }
                                    
                                }
                            }
                            break;

                        case DP_DESCRIPTION_COLUMN_NAME:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicMaxRecords = panel.Tag as ParameterQueryInfo;
                                if (_dynamicMaxRecords != null)
                                {
                                    _dynamicMaxRecords.ColumnDescriptionName = e.item.Value.ToString();
                                }
                            }
                            break;
                        case DP_TABLE_NAME_DESCRIPTION:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicTableDescription = panel.Tag as ParameterQueryInfo;
                                if (_dynamicTableDescription != null)
                                {
                                    _dynamicTableDescription.TableNameDescription = e.item.Value.ToString();
                                }
                            }
                            break;

                        case DP_DESCRIPTION_LINK_COLUMN_NAME:
                            panel = control as Panel;
                            if (panel != null)
                            {
                                ParameterQueryInfo _dynamicDescriptionLinkColumnName = panel.Tag as ParameterQueryInfo;
                                if (_dynamicDescriptionLinkColumnName != null)
                                {
                                    _dynamicDescriptionLinkColumnName.DescriptionLinkColumnName = e.item.Value.ToString();
                                }
                            }
                            break;
                    }
                }
                // Both follow-up calls run after every edit, matched or not, and see the value
                // already applied above.
                GetPropertyDetails(GlobleObject);
                AddAsterix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses "x,y" text from the grid into a Point. Splitting on ',' must give exactly two
        /// parts; otherwise the default (0, 0) is returned, as for "5" or "1,2,3". Convert.ToInt32
        /// tolerates spaces around a number, so "10, 20" gives (10, 20), but it throws
        /// FormatException for a part such as "a" in "10,a".
        /// </summary>
        private Point MyPoint(string _Value)
        {
            try
            {
                Point _point = new Point();
                string[] s = _Value.Split(',');
                if (s.Length == 2)
                {
                    _point.X = Convert.ToInt32(s[0].ToString());
                    _point.Y = Convert.ToInt32(s[1].ToString());
                }
                return _point;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same parsing as MyPoint, for "width,height": "200,80" gives Size(200, 80). Text that
        /// doesn't split into exactly two parts gives Size(0, 0), which the caller applies as it
        /// stands.
        /// </summary>
        private Size MySize(string _Value)
        {
            try
            {
                Size _size = new Size();
                string[] s = _Value.Split(',');
                if (s.Length == 2)
                {
                    _size.Width = Convert.ToInt32(s[0].ToString());
                    _size.Height = Convert.ToInt32(s[1].ToString());
                }
                return _size;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Applies an edit from a standard WinForms PropertyGrid, matched by the changed item's
        /// Label. Here Size and Location arrive as typed values and are cast directly instead of
        /// parsed, and no DP_ parameter fields are handled. The checks are separate ifs, but one
        /// label can equal only one string, so at most one assignment runs.
        /// </summary>
        private void SetPropertyDetails(PropertyValueChangedEventArgs e)
        {
            try
            {
                if (GlobleObject.GetType().Name == "Form")
                {
                    Form form = (Form)GlobleObject;
                    if (e.ChangedItem.Label == "Text")
                    {
                        form.Text = e.ChangedItem.Value.ToString();
                    }
                    if (e.ChangedItem.Label == "Width")
                    {
                        form.Width = Int32.Parse(e.ChangedItem.Value.ToString());
                    }
                    if (e.ChangedItem.Label == "Height")
                    {
                        form.Height = Int32.Parse(e.ChangedItem.Value.ToString());
                    }
                    if (e.ChangedItem.Label == "Size")
                    {
                        // Unboxes the grid's value, and throws InvalidCastException if the item's
                        // value isn't a Size.
                        form.Size = (Size)e.ChangedItem.Value;
                    }
                }
                else
                {
                    Control control = (Control)GlobleObject;
                    if (e.ChangedItem.Label == "Text")
                    {
                        control.Text = e.ChangedItem.Value.ToString();
                    }
                    if (e.ChangedItem.Label == "Width")
                    {
                        control.Width = Int32.Parse(e.ChangedItem.Value.ToString());
                    }
                    if (e.ChangedItem.Label == "Height")
                    {
                        control.Height = Int32.Parse(e.ChangedItem.Value.ToString());
                    }
                    if (e.ChangedItem.Label == "Size")
                    {
                        control.Size = (Size)e.ChangedItem.Value;
                    }
                    if (e.ChangedItem.Label == "X")
                    {
                        // Keeps the current Y and replaces only X, the same as in the other
                        // overload.
                        control.Location = new Point(Int32.Parse(e.ChangedItem.Value.ToString()), control.Location.Y);
                    }
                    if (e.ChangedItem.Label == "Y")
                    {
                        control.Location = new Point(control.Location.X, Int32.Parse(e.ChangedItem.Value.ToString()));
                    }
                    if (e.ChangedItem.Label == "Location")
                    {
                        control.Location = (Point)e.ChangedItem.Value;
                    }
                    if (e.ChangedItem.Label == "TabIndex")
                    {
                        control.TabIndex = Int32.Parse(e.ChangedItem.Value.ToString());
                    }
                    if (e.ChangedItem.Label == "Checked")
                    {
                        // Uses the same exact-type-name matching as the other overload, so
                        // subclasses are skipped.
                        if (control.GetType().Name == "CheckBox")
                        {
                            CheckBox _checkBox = (CheckBox)control;
                            _checkBox.Checked = bool.Parse(e.ChangedItem.Value.ToString());
                        }
                        if (control.GetType().Name == "RadioButton")
                        {
                            RadioButton _radioButton = (RadioButton)control;
                            _radioButton.Checked = bool.Parse(e.ChangedItem.Value.ToString());
                        }
                    }
                    if (e.ChangedItem.Label == "SelectedIndex")
                    {
                        // Here too the cast assumes a ComboBox whenever the label is
                        // SelectedIndex.
                        ComboBox _comboBox = (ComboBox)control;
                        _comboBox.SelectedIndex = Int32.Parse(e.ChangedItem.Value.ToString());
                    }
                }
                // As in the other overload, these run whatever the label was.
                GetPropertyDetails(GlobleObject);
                AddAsterix();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Controll Buttons

        /// <summary>
        /// Sets the delete, convert, link and target-type buttons (ti* and mi* pairs) for the
        /// selection named by TypeOfControl, which is a type name or the literal "null". Everything
        /// is switched off first, so each case only turns on what it allows. A case that sets
        /// nothing, such as Panel, leaves all of them disabled. Most cases cast GlobleObject, so it
        /// must already be the selected object of that type.
        /// </summary>
        private void EnableDeleteConvert(string TypeOfControl)
        {
            try
            {
                // Reset step: SetButtons(false) clears delete and convert, and the following lines
                // clear the three target types and the link button.
                SetButtons(false);
                tiCheckBox.Enabled = false;
                tiDropDown.Enabled = false;
                tiRadioButton.Enabled = false;

                miCheckBox.Enabled = false;
                miDropDown.Enabled = false;
                miRadioButton.Enabled = false;

                tiLinkToCrystal.Enabled = false;

                switch (TypeOfControl)
                {
                    case "GroupBox":        
                        GroupBox _groupBox = (GroupBox)GlobleObject;               
                        // A group box can be deleted unless it has no parent or sits directly
                        // inside grpStandardReportOptions.
                        if (_groupBox.Parent != null && _groupBox.Parent.Name != "grpStandardReportOptions")
                        {
                            tiDeleteItem.Enabled = true;
                            miDeleteItem.Enabled = true;
                        }

                        // Tag.ToString() throws NullReferenceException when the group box has no
                        // Tag, so group boxes reaching here must carry one.
                        if (_groupBox.Tag.ToString() == "C" && ReportType == "3") //Crystal Report only
                        {
                            tiLinkToCrystal.Enabled = true;
                        }
                        else
                        {
                            tiLinkToCrystal.Enabled = false;
                        }
                        break;

                    case "Label":
                        Control _label = (Control)GlobleObject;
                        // Labels tagged "R" stay undeletable and any other Tag allows delete. A
                        // label with a null Tag throws here.
                        if (_label.Tag.ToString() != "R")
                        {
                            tiDeleteItem.Enabled = true;
                            miDeleteItem.Enabled = true;
                        }
                        break;

                    case "CheckBox":
                        SetCheckButtons();
                        break;

                    case "ComboBox":
                        ComboBox _combo = (ComboBox)GlobleObject;
                        // A combo box with no parent gets convert explicitly turned off. One
                        // inside grpStandardReportOptions is covered by the earlier reset.
                        if (_combo.Parent != null)
                        {
                            if (_combo.Parent.Name != "grpStandardReportOptions")
                            {
                                // Under a parent tagged "C", the only conversion offered is to
                                // radio buttons, which matches the ComboBox case of
                                // ConvertToRadioButton's "C" branch.
                                if (_combo.Parent.Tag.ToString() == "C")
                                {
                                    miConvertTo.Enabled = true;
                                    tiConvertTo.Enabled = true;
                                    miRadioButton.Enabled = true;
                                    tiRadioButton.Enabled = true;
                                }
                                else
                                {
                                    // Names ending in '*' skip the lookup and get no convert
                                    // option. Other names look up their ComboCollection entry, and
                                    // if none is found the buttons stay as reset.
                                    if (!_combo.Name.EndsWith("*"))
                                    {
                                        ComboCollection.combo _item = GetComboItem(_combo.Name);
                                        if (_item != null)
                                        {
                                            SetComboButtons(ref _item);
                                        }
                                    }
                                    else
                                    {
                                        miConvertTo.Enabled = false;
                                        tiConvertTo.Enabled = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            miConvertTo.Enabled = false;
                            tiConvertTo.Enabled = false;
                        }
                        break;

                    case "RadioButton":
                        RadioButton _radioButton = (RadioButton)GlobleObject;
                        // Unlike the ComboBox case, the parent isn't checked for null here, so a
                        // parentless radio button throws. Under a "C" parent only conversion to a
                        // drop-down is offered, which matches ConvertToDropDown's "C" branch.
                        if (_radioButton.Parent.Tag.ToString() == "C")
                        {
                            miConvertTo.Enabled = true;
                            tiConvertTo.Enabled = true;
                            miDropDown.Enabled = true;
                            tiDropDown.Enabled = true;
                        }
                        else
                        {
                            SetRadioButtons();
                        }
                        break;

                    case "Form":
                        tiDeleteItem.Enabled = false;
                        miDeleteItem.Enabled = false;
                        miConvertTo.Enabled = false;
                        tiConvertTo.Enabled = false;
                        break;

                    // The converters pass "null" after destroying the old control, so the
                    // PGSelectedItem reference is dropped together with the buttons.
                    case "null":
                        SetButtons(false);
                        PGSelectedItem = null;
                        break;
                    case "TabControl":
                        SetButtons(false);
                        break;
                    // Tab pages may always be deleted, and convert stays off from the reset.
                    case "TabPage":
                        tiDeleteItem.Enabled = true;
                        miDeleteItem.Enabled = true;
                        break;
                    case "TextBox":
                        miConvertTo.Enabled = false;
                        tiConvertTo.Enabled = false;
                        tiDeleteItem.Enabled = false;
                        miDeleteItem.Enabled = false;
                        break;
                    case "Button":
                        miConvertTo.Enabled = false;
                        tiConvertTo.Enabled = false;
                        tiDeleteItem.Enabled = false;
                        miDeleteItem.Enabled = false;
                        break;
                    case "Panel":
                        break;

                    default:                        
                        // For any other type, delete is allowed when the parent isn't
                        // grpStandardReportOptions and its Tag is neither "R" nor "D". The parent
                        // and its Tag must be non-null, or these checks throw.
                        Control control = (Control)GlobleObject;
                        if (control.Parent.Name != "grpStandardReportOptions")
                        {
                            if ((control.Parent.Tag.ToString() != "R") && (control.Parent.Tag.ToString() != "D"))
                            {
                                tiDeleteItem.Enabled = true;
                                miDeleteItem.Enabled = true;
                            }
                        }
                        else
                        {
                            SetButtons(false);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Touches only the delete and convert pairs. The target-type and link buttons are left to
        /// the callers.
        /// </summary>
        private void SetButtons(bool ButtonEnabled)
        {
            try
            {
                miDeleteItem.Enabled = ButtonEnabled;
                tiDeleteItem.Enabled = ButtonEnabled;
                miConvertTo.Enabled = ButtonEnabled;
                tiConvertTo.Enabled = ButtonEnabled;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For a selected CheckBox outside grpStandardReportOptions, enables convert, delete and
        /// the drop-down and radio-button targets. The check-box target stays off because the
        /// control already is one. A parentless check box, or one in that group, leaves every
        /// button off.
        /// </summary>
        private void SetCheckButtons()
        {            
            try
            {
                    CheckBox _checkbox = (CheckBox)GlobleObject;

                    tiCheckBox.Enabled = false;
                    tiDropDown.Enabled = false;
                    tiRadioButton.Enabled = false;

                    miCheckBox.Enabled = false;
                    miDropDown.Enabled = false;
                    miRadioButton.Enabled = false;

                    if (_checkbox.Parent != null && _checkbox.Parent.Name != "grpStandardReportOptions")
                    {
                        miConvertTo.Enabled = true;
                        tiConvertTo.Enabled = true; ;
                        miDropDown.Enabled = true;
                        tiDropDown.Enabled = true;
                        miRadioButton.Enabled = true;
                        tiRadioButton.Enabled = true;

                        miDeleteItem.Enabled = true;
                        tiDeleteItem.Enabled = true;
                    } 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Offers conversion to a drop-down for a radio button and keeps delete off. Check-box
        /// conversion is added only when the underlying formItem is a two-entry Y/N set.
        /// </summary>
        private void SetRadioButtons()
        {
            try
            {
                RadioButton _radioButton = (RadioButton)GlobleObject;

                tiCheckBox.Enabled = false;
                tiDropDown.Enabled = false;
                tiRadioButton.Enabled = false;

                miCheckBox.Enabled = false;
                miDropDown.Enabled = false;
                miRadioButton.Enabled = false;

                miDeleteItem.Enabled = false;
                tiDeleteItem.Enabled = false;

                miConvertTo.Enabled = true;
                tiConvertTo.Enabled = true; ;
                tiDropDown.Enabled = true;
                miDropDown.Enabled = true;

                // Drops the first two characters and the last one to get the form item name. For
                // example, "rbMode1" becomes "Mode1" and then "Mode". Names shorter than three
                // characters make Substring throw.
                String _name = _radioButton.Name.Substring(2);
                _name = _name.Substring(0, _name.Length - 1);
                formItem _formItem;
                _formItem = GetFormItem(_name);
                // Check-box conversion needs exactly two enum entries whose first-column values
                // are each "Y" or "N". Y/N qualifies and so does Y/Y, but Y/N/X (three entries) or
                // Y/Maybe does not.
                if (_formItem.EnumCount == 2)
                {
                    if (_formItem.Enum[0, 0] == "Y" || _formItem.Enum[0, 0] == "N")
                    {
                        if (_formItem.Enum[1, 0] == "Y" || _formItem.Enum[1, 0] == "N")
                        {
                            miCheckBox.Enabled = true;
                            tiCheckBox.Enabled = true;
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
        /// Works like SetRadioButtons for a combo box: it enables conversion to radio buttons and,
        /// for a two-entry Y/N form item, to a check box, with delete kept off.
        /// </summary>
        private void SetComboButtons(ref ComboCollection.combo ComboItem)
        {
            try
            {
                tiCheckBox.Enabled = false;
                tiDropDown.Enabled = false;
                tiRadioButton.Enabled = false;

                miCheckBox.Enabled = false;
                miDropDown.Enabled = false;
                miRadioButton.Enabled = false;

                miDeleteItem.Enabled = false;
                tiDeleteItem.Enabled = false;

                miConvertTo.Enabled = true;
                tiConvertTo.Enabled = true; ;
                miRadioButton.Enabled = true;
                tiRadioButton.Enabled = true;

                formItem _formItem;
                // The form item name is the combo item's name without its first three characters
                // and any trailing '*'. For example, "cboMode*" gives "Mode".
                _formItem = GetFormItem(ComboItem.Name.Substring(3).TrimEnd('*'));
                if (_formItem.EnumCount == 2)
                {
                    if (_formItem.Enum[0, 0] == "Y" || _formItem.Enum[0, 0] == "N")
                    {
                        if (_formItem.Enum[1, 0] == "Y" || _formItem.Enum[1, 0] == "N")
                        {
                            miCheckBox.Enabled = true;
                            tiCheckBox.Enabled = true;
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

        #region Convertes

        /// <summary>
        /// Replaces the selected control with a drop-down. Under a parent tagged "C", only radio
        /// buttons are converted, through ConvertCrystalRadioButtonToComboBox, and the method
        /// returns before the plain conversions. Both paths end with EnableDeleteConvert("null")
        /// because the selected control no longer exists.
        /// </summary>
        private void ConvertToDropDown()
        {
            try
            {
                Control control = (Control)GlobleObject;
                if (control.Parent.Tag.ToString() == "C")
                {
                    switch (control.GetType().Name)
                    {
                        case "RadioButton":
                            ConvertCrystalRadioButtonToComboBox(ref control);
                            break;
                    }
                    EnableDeleteConvert("null");
                    return;
                }
                switch (control.GetType().Name)
                {
                    case "CheckBox":
                        formItem _formItemCheckbox;
                        // A check box name loses its first three characters to give the form item
                        // name, so "chkMode" gives "Mode". Radio button names use the trim of two
                        // leading characters and one trailing character shown in SetRadioButtons.
                        _formItemCheckbox = GetFormItem(control.Name.Substring(3));
                        ConvertCheckBoxToDropDown(ref control, ref _formItemCheckbox);
                        break;
                        
                    case "RadioButton":
                        string _name = control.Name.Substring(2);
                        _name = _name.Substring(0, _name.Length - 1);
                        formItem _formItemRadioButton;
                        _formItemRadioButton = GetFormItem(_name);
                        ConvertRadioButtonToDropDown(ref control, ref _formItemRadioButton);
                        break;
                }
                EnableDeleteConvert("null");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same shape as ConvertToDropDown for the radio-button target. "C" parents
        /// send combo boxes to ConvertCrystalComboBoxToRadioButton. Other parents convert check
        /// boxes or combo boxes, using the form item found from the name without its first three
        /// characters.
        /// </summary>
        private void ConvertToRadioButton()
        {            
            try
            {
                Control control = (Control)GlobleObject;

                formItem _formItem;
                // The lookup runs before the "C" test, so a name shorter than three characters
                // throws even on that path.
                _formItem = GetFormItem(control.Name.Substring(3));

                if (control.Parent.Tag.ToString() == "C")
                {
                    switch (control.GetType().Name)
                    {                        
                        case "ComboBox":
                            ConvertCrystalComboBoxToRadioButton(ref control);
                            break;
                    }
                    EnableDeleteConvert("null");
                    return;
                }

                switch (control.GetType().Name)
                {
                    case "CheckBox":                        
                        ConvertCheckBoxToRadioButton(ref control, ref _formItem);
                        break;

                    case "ComboBox":                        
                        ConvertComboBoxToRadioButton(ref control, ref _formItem);
                        break;
                }
                EnableDeleteConvert("null");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// There is no "C" branch here: combo boxes and radio buttons are converted whatever their
        /// parent's Tag, with the same name trims as the other converters. Other types change
        /// nothing but still clear the selection.
        /// </summary>
        private void ConvertToCheckBox()
        {
            try
            {
                Control control = (Control)GlobleObject;
                switch (control.GetType().Name)
                {
                    case "ComboBox":
                        formItem _formItemCheckbox;
                        _formItemCheckbox = GetFormItem(control.Name.Substring(3));
                        ConvertComboBoxToCheckBox(ref control, ref _formItemCheckbox);
                        break;

                    case "RadioButton":
                        string _name1 = control.Name.Substring(2);
                        _name1 = _name1.Substring(0, _name1.Length-1);
                        formItem _formItemRadioButton;
                        _formItemRadioButton = GetFormItem(_name1);
                        ConvertRadioButtonToCheckBox(ref control, ref _formItemRadioButton);
                        break;
                }
                EnableDeleteConvert("null");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a group box holding a "Show" label and a combo box for the form item, places it
        /// where the check box was, and destroys the check box. The steps between DestroyUndoEngine
        /// and CreateUndoEngine run with no undo engine, so new steps belong inside that bracket,
        /// and UpdateUndoRedoButtons follows the rebuild.
        /// </summary>
        private void ConvertCheckBoxToDropDown(ref Control control, ref formItem FormItem)
        {
            try
            {
                DestroyUndoEngine();
                // The combo list entry keyed by the old control's name is removed before that
                // control is destroyed.
                RemoveComboItem(control.Name);
                GroupBox _groupBox = null;

                _groupBox = CreateGroupBox(false,FormItem.Name);
                _groupBox.Location = control.Location;
                Label _label;
                // The label is named "lblcbo" plus the item name. ConvertComboBoxToRadioButton
                // finds a combo's label as "lbl" plus the combo's name, so the two line up when
                // the combo is named "cbo" plus the item name.
                _label = CreateLabel("Show", true, "lblcbo" + FormItem.Name);
                // Positions are relative to the group box: the label sits at (8,14) and the combo
                // at (95,11). The group then grows 3 pixels taller and 25 wider.
                _label.Location = new Point(8,14);
                _groupBox.Controls.Add(_label);
                _label = null;
                ComboBox _combo = null;
                _combo = CreateComboBox(ref FormItem, true);
                _combo.Location = new Point(95,11);
                _groupBox.Controls.Add(_combo);
                _combo = null;
                _groupBox.Height += 3;
                _groupBox.Width += 25;
                // The new group box goes onto the currently selected tab, at the old control's
                // coordinates, and not onto the old control's parent.
                tabControl.SelectedTab.Controls.Add(_groupBox);
                _groupBox = null;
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
        /// Uses the same undo bracket and placement as ConvertCheckBoxToDropDown. Here the group
        /// box is captioned with the item name and filled by CreateRadioButtons instead of a label
        /// and combo.
        /// </summary>
        private void ConvertCheckBoxToRadioButton(ref Control control, ref formItem FormItem)
        {
            try
            {
                DestroyUndoEngine();
                RemoveComboItem(control.Name);
                GroupBox _groupBox = null;

                _groupBox = CreateGroupBox(false, FormItem.Name);
                _groupBox.Location = control.Location;
                _groupBox.Text = FormItem.Name;
                CreateRadioButtons(ref _groupBox, ref FormItem);
                _groupBox.Height += 3;
                _groupBox.Width += 25;
                tabControl.SelectedTab.Controls.Add(_groupBox);
                _groupBox = null;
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
        /// Converts in place. The combo's own parent, which must be a GroupBox or the cast throws,
        /// is reused, retagged "R", captioned with the item name and filled with radio buttons.
        /// With Tag "R", EnableDeleteConvert's default case keeps delete off for ordinary children
        /// of this group.
        /// </summary>
        private void ConvertComboBoxToRadioButton(ref Control control, ref formItem FormItem)
        {
            try
            {
                DestroyUndoEngine();
                RemoveComboItem(control.Name);
                GroupBox _groupBox = null;

                _groupBox = (GroupBox)control.Parent;
                _groupBox.Tag = "R";
                _groupBox.Text = FormItem.Name;
                CreateRadioButtons(ref _groupBox, ref FormItem);
                // The label is found through control.Parent, so it is destroyed first, while the
                // combo is still in the group. For a combo named "cboMode" the label looked up is
                // "lblcboMode".
                host.DestroyComponent(control.Parent.Controls["lbl" + control.Name]);
                host.DestroyComponent(control);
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
