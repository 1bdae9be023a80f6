// Stand-in for the outside report-engine parameter GUI library (BELMEVELCrystalGuiClient.Classes):
// the parameter descriptions the report service hands out and the values the user enters for them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace BELMEVELCrystalGuiClient.Classes
{
    /// <summary>One report parameter as the report template declares it.</summary>
    public class ClientParameterField
    {
        public ParameterQueryInfo QueryInfo;                 // set for a dynamic parameter (its values come from a query)
        public string Name, PromptText, ValueType = "String", DefaultValue, TemplateName;
        public List<ParameterQueryResult> DefaultValues = new List<ParameterQueryResult>();   // fixed pick list
        public Control ValueControl;                         // the editor GuiGeneratorHelper made for it
        public QueryEventHandler QueryEvent;                 // raised by the browse button of a dynamic parameter

        public string GetValue()
        {
            if (ValueControl is CheckBox) return ((CheckBox)ValueControl).Checked.ToString();
            if (ValueControl is DateTimePicker) return ((DateTimePicker)ValueControl).Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            ComboBox combo = ValueControl as ComboBox;
            if (combo != null) return combo.SelectedItem is ParameterQueryResult ? ((ParameterQueryResult)combo.SelectedItem).Key : combo.Text;
            return ValueControl == null ? DefaultValue : ValueControl.Text;
        }

        public void SetValue(string value)
        {
            if (ValueControl != null) ValueControl.Text = value;
        }
    }

    /// <summary>Tag of each parameter panel GuiGeneratorHelper builds.</summary>
    public class GuiClientParameterField { public ClientParameterField ClientFieldValue; }

    /// <summary>Where a dynamic parameter takes its values from; saved in the report form as ArrayOfParameterQueryInfo.</summary>
    public class ParameterQueryInfo
    {
        public string ParameterName, DatabaseName, SchemaName, TableName, ColumnKeyName, TableNameDescription, ColumnDescriptionName, DescriptionLinkColumnName, HierarchicalLinkColumnNameListString, WhereClause;
        public int RecordLimit = 10000;
    }

    public class ClientParameterValue { public string Name, ValueType, Value; }

    /// <summary>The values entered for a report's parameters (GuiGeneratorHelper.RetrieveParameterValues).</summary>
    public class ClientParameterValueList : List<ClientParameterValue> { }

    public class ClientParameterContainer
    {
        public string ExceptionErrorMessage;
        public bool ReportCanContinue, HaveDynamicParameters;
        public List<ClientParameterField> ClientParameterList = new List<ClientParameterField>();
    }

    public class ParameterQueryResult
    {
        public string Key, Description;
        public override string ToString() { return string.IsNullOrEmpty(Description) ? Key : Key + " - " + Description; }
    }

    public class ParameterQueryResultList
    {
        public string ExceptionErrorMessage;
        public List<ParameterQueryResult> Results = new List<ParameterQueryResult>();
    }

    public class TranslationDictionaryItem { public string TextToTranslate, TranslatedText; public bool IsAmpersand; }
    public class TextTranslationDictionary { public Dictionary<string, TranslationDictionaryItem> TranslationDictionaryItems = new Dictionary<string, TranslationDictionaryItem>(); }
}
