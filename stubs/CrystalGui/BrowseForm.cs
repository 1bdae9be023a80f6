// Stand-in for the outside report-engine parameter GUI library (BELMEVELCrystalGuiClient.Forms.BrowseForm):
// the list dialog of a dynamic parameter; OK puts the chosen key into the parameter's editor.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELMEVELCrystalGuiClient.Classes;

namespace BELMEVELCrystalGuiClient.Forms
{
    public class BrowseForm : Form
    {
        public TextTranslationDictionary TextTranslationDictionary;
        public ClientParameterField Field { get; private set; }
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly Button btnOK = new Button { Text = "&OK", DialogResult = DialogResult.OK, Width = 80 };
        private readonly Button btnCancel = new Button { Text = "&Cancel", DialogResult = DialogResult.Cancel, Width = 80 };

        public BrowseForm(ClientParameterField field, ParameterQueryResultList results)
        {
            Field = field;
            Text = "Browse on " + (field == null ? "" : string.IsNullOrEmpty(field.PromptText) ? field.Name : field.PromptText);
            Width = 450; Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            list.Columns.Add("Key", 120);
            list.Columns.Add("Description", 280);
            list.DoubleClick += (s, e) => { if (list.SelectedItems.Count > 0) { DialogResult = DialogResult.OK; } };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = btnOK; CancelButton = btnCancel;
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK && list.SelectedItems.Count > 0 && Field != null) Field.SetValue(list.SelectedItems[0].Text); };
            LoadResults(results);
        }

        /// <summary>Fills the list; the row of the parameter's current value is selected.</summary>
        public void LoadResults(ParameterQueryResultList results)
        {
            list.Items.Clear();
            if (results == null) return;
            string current = Field == null ? null : Field.GetValue();
            foreach (ParameterQueryResult result in results.Results)
            {
                ListViewItem item = list.Items.Add(result.Key);
                item.SubItems.Add(result.Description ?? "");
                item.Selected = result.Key == current;
            }
        }

        /// <summary>Puts the texts of the dialog into TextTranslationDictionary, keyed by where they are shown.</summary>
        public void SetItemsToBeTranslated()
        {
            TextTranslationDictionary = new TextTranslationDictionary();
            Dictionary<string, TranslationDictionaryItem> items = TextTranslationDictionary.TranslationDictionaryItems;
            items["Form"] = new TranslationDictionaryItem { TextToTranslate = Text };
            items["btnOK"] = new TranslationDictionaryItem { TextToTranslate = btnOK.Text, IsAmpersand = true };
            items["btnCancel"] = new TranslationDictionaryItem { TextToTranslate = btnCancel.Text, IsAmpersand = true };
            for (int i = 0; i < list.Columns.Count; i++)
                items["Column" + i] = new TranslationDictionaryItem { TextToTranslate = list.Columns[i].Text };
        }

        /// <summary>Shows the TranslatedText of each dictionary item (where one was set).</summary>
        public void PerformTranslation()
        {
            if (TextTranslationDictionary == null) return;
            foreach (KeyValuePair<string, TranslationDictionaryItem> pair in TextTranslationDictionary.TranslationDictionaryItems)
            {
                string text = pair.Value.TranslatedText;
                if (string.IsNullOrEmpty(text)) continue;
                if (pair.Key == "Form") Text = text;
                else if (pair.Key == "btnOK") btnOK.Text = text;
                else if (pair.Key == "btnCancel") btnCancel.Text = text;
                else list.Columns[int.Parse(pair.Key.Substring(6))].Text = text;
            }
        }
    }
}
