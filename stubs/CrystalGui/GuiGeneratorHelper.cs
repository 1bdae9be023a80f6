// Stand-in for the outside report-engine parameter GUI library (BELMEVELCrystalGuiClient): builds the
// parameter panels (Windows Forms) from the fields the report service declares, reads and checks the
// values entered, and offers the browse dialog of a dynamic parameter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BELMEVELCrystalGuiClient.Classes;

namespace BELMEVELCrystalGuiClient
{
    public delegate void QueryEventHandler(object sender, EventArgs e);   // sender: the ClientParameterField

    public static class GuiGeneratorHelper
    {
        private const int RowHeight = 30, EditorWidth = 200, ButtonWidth = 30;

        /// <summary>
        /// One panel (Dock Top, Tag = GuiClientParameterField) per parameter with a label and an editor; a dynamic
        /// parameter gets a browse button. In design mode only the dynamic parameters are shown, their editors disabled.
        /// </summary>
        public static Panel LoadUserInterface(List<ClientParameterField> f, bool d)
        {
            Panel outer = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            int labelWidth = GetLabelWidth(f);
            // Dock Top lays the last added control on top, so the rows are added from the last one up.
            for (int i = f.Count - 1; i >= 0; i--)
            {
                ClientParameterField field = f[i];
                if (d && field.QueryInfo == null) continue;
                Panel row = new Panel { Dock = DockStyle.Top, Height = RowHeight, Name = "pnl" + field.Name, Tag = new GuiClientParameterField { ClientFieldValue = field } };
                row.Controls.Add(new Label { Text = string.IsNullOrEmpty(field.PromptText) ? field.Name : field.PromptText, Left = 5, Top = 7, Width = labelWidth, AutoSize = false });
                Control editor = CreateEditor(field);
                editor.Left = labelWidth + 10; editor.Top = 4; editor.Width = EditorWidth; editor.Enabled = !d;
                row.Controls.Add(editor);
                field.ValueControl = editor;
                if (field.QueryInfo != null)
                {
                    Button browse = new Button { Text = "...", Left = editor.Right + 5, Top = 3, Width = ButtonWidth, Enabled = !d };
                    browse.Click += (s, e) => { if (field.QueryEvent != null) field.QueryEvent(field, EventArgs.Empty); };
                    row.Controls.Add(browse);
                }
                outer.Controls.Add(row);
            }
            return outer;
        }

        public static void SetCompanyIdForParameters(List<ClientParameterField> f, string c, QueryEventHandler h)
        {
            foreach (ClientParameterField field in f)
            {
                field.QueryEvent = h;
            }
        }

        public static int GetUserInterfaceWidth(List<ClientParameterField> f)
        {
            return GetLabelWidth(f) + 10 + EditorWidth + 5 + ButtonWidth + 40;
        }

        /// <summary>The browse dialog for a dynamic parameter; the open one is reused (and reloaded) for the same parameter.</summary>
        public static Forms.BrowseForm GetBrowseForm(ClientParameterField f, ParameterQueryResultList r, Forms.BrowseForm b, out bool reload)
        {
            reload = b != null && !b.IsDisposed && b.Field == f;
            if (reload)
            {
                b.LoadResults(r);
                return b;
            }
            if (b != null && !b.IsDisposed) b.Dispose();
            return new Forms.BrowseForm(f, r);
        }

        /// <summary>The values entered on a panel made by LoadUserInterface (or on any control holding such panels).</summary>
        public static ClientParameterValueList RetrieveParameterValues(Control panel)
        {
            ClientParameterValueList values = new ClientParameterValueList();
            if (panel == null) return values;
            Collect(panel, values);
            values.Reverse();   // rows were added last first
            return values;
        }

        private static void Collect(Control control, ClientParameterValueList values)
        {
            foreach (Control c in control.Controls)
            {
                GuiClientParameterField tag = c.Tag as GuiClientParameterField;
                if (tag != null)
                    values.Add(new ClientParameterValue { Name = tag.ClientFieldValue.Name, ValueType = tag.ClientFieldValue.ValueType, Value = tag.ClientFieldValue.GetValue() });
                else
                    Collect(c, values);
            }
        }

        private static Control CreateEditor(ClientParameterField field)
        {
            string type = (field.ValueType ?? "").ToLowerInvariant();
            if (type == "boolean")
            {
                bool check;
                return new CheckBox { Checked = bool.TryParse(field.DefaultValue, out check) && check };
            }
            if (type == "date" || type == "datetime")
            {
                DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
                DateTime date;
                if (DateTime.TryParse(field.DefaultValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) picker.Value = date;
                return picker;
            }
            if (field.QueryInfo == null && field.DefaultValues.Count > 0)
            {
                ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                foreach (ParameterQueryResult item in field.DefaultValues)
                {
                    combo.Items.Add(item);
                    if (item.Key == field.DefaultValue) combo.SelectedItem = item;
                }
                return combo;
            }
            return new TextBox { Text = field.DefaultValue ?? "" };
        }

        private static int GetLabelWidth(List<ClientParameterField> f)
        {
            int longest = 0;
            foreach (ClientParameterField field in f)
                longest = Math.Max(longest, (string.IsNullOrEmpty(field.PromptText) ? field.Name ?? "" : field.PromptText).Length);
            return Math.Max(120, longest * 7 + 10);
        }
    }

    public static class SetParameterHelper
    {
        /// <summary>The values as XML (UTF-8), the form in which a report request carries them.</summary>
        public static byte[] SerialiseClientParameters(ClientParameterValueList v)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(typeof(ClientParameterValueList)).Serialize(ms, v ?? new ClientParameterValueList());
                return ms.ToArray();
            }
        }

        /// <summary>False when a value is empty, or a number or date value does not read as one.</summary>
        public static bool ValidateAllParametersHasBeenSetByUser(ClientParameterValueList v)
        {
            if (v == null) return true;
            foreach (ClientParameterValue value in v)
            {
                if (string.IsNullOrEmpty(value.Value)) return false;
                string type = (value.ValueType ?? "").ToLowerInvariant();
                decimal number; DateTime date;
                if (type == "number" && !decimal.TryParse(value.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out number)) return false;
                if ((type == "date" || type == "datetime") && !DateTime.TryParse(value.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return false;
            }
            return true;
        }

        /// <summary>The split list of HierarchicalLinkColumnNameListString is read by nothing here: nothing to do.</summary>
        public static void SetHierarchicalLinkColumnNames(ParameterQueryInfo i) { }
    }
}
