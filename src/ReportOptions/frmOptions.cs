/*
 * A modal dialog that shows report settings kept in static clsHelper fields, lets the user change
 * them, and writes them back to those fields and to the server. On load, TranslateFormItems
 * relabels the controls and fills the paper size list, then GetFormItems copies clsHelper values
 * into the controls and calls LoadThemes to ask the server for theme file names. Saving runs the
 * other way: SaveOptions copies the controls into clsHelper, and SaveOptionsToServer writes the
 * same values into clsHelper.xmlCompPreference and sends that whole document in an Update request
 * before the form closes. Exceptions from these steps rise to the Load or Save click handler,
 * which shows the message in a box.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace SRS_Reporting_Services_Server.ReportOptions
{
	public class frmOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns ilMain, which is created with this container, so Dispose releases it through
		/// components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageOptions;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpArchive;
		private System.Windows.Forms.ImageList ilMain;
		private System.Windows.Forms.ComboBox cboDefaultTheme;
		private System.Windows.Forms.Label lblDefaultTheme;
		/// <summary>
		/// rbCrystal, rbPDF and rbBoth share grpArchive, so at most one is checked; they map to the
		/// archiveType codes "RPT", "PDF" and "BTH".
		/// </summary>
		private System.Windows.Forms.RadioButton rbPDF;
		private System.Windows.Forms.RadioButton rbCrystal;
		private System.Windows.Forms.GroupBox grpThemes;
		private System.Windows.Forms.CheckBox chkDisableTheme;
		private System.Windows.Forms.GroupBox grpOutputOptions;
		private System.Windows.Forms.CheckBox chkAlwayArchiveReport;
		private System.Windows.Forms.CheckBox chkAlwaySaveReportOptions;
		private System.Windows.Forms.CheckBox chkDisableArchiveReport;
		private System.Windows.Forms.CheckBox chkDisableSaveReportOptions;
		private System.Windows.Forms.RadioButton rbBoth;
		/// <summary>
		/// Enabled only while chkDisableSaveReportOptions is unchecked; the CheckedChanged handler
		/// keeps this in step.
		/// </summary>
		private System.Windows.Forms.CheckBox chkDefaultTo;
		private System.Windows.Forms.GroupBox grpPaperSize;
		private System.Windows.Forms.Label lblDefaultPaperSize;
		private System.Windows.Forms.ComboBox cboDefaultPaperSize;

		public frmOptions()
		{
			InitializeComponent();
		}

		private void frmOptions_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				LoadForm();
			}
			catch (Exception ex)
			{
				// The caption is translated, but the text shown is the raw exception message from
				// whichever load step failed.
				MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				SaveOptions();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on options save", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		private void chkDisableSaveReportOptions_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				// This also fires while GetFormItems loads a true saveOptionsDisabled, so the
				// loaded state greys out chkDefaultTo too; a loaded false raises no event and
				// relies on the designer default of enabled.
				if (chkDisableSaveReportOptions.Checked)
				{
					chkDefaultTo.Enabled = false;
				}
				else
				{
					chkDefaultTo.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on options change", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		private void LoadForm()
		{
			try
			{
				// Must run first: GetFormItems sets cboDefaultPaperSize.SelectedIndex, which needs
				// the items that TranslateFormItems adds.
				TranslateFormItems();
				GetFormItems();
			}
			catch (Exception q)
			{
				throw (q);
			}
		}

		private void TranslateFormItems()
		{
			try
			{
				// Each control's designer text is used as the lookup key, so the English text set
				// in InitializeComponent must match the translation keys.
				this.Text = clsHelper.getTranslation(this.Text, false);

				tabPageOptions.Text = clsHelper.getTranslation(tabPageOptions.Text, false);

				btnCancel.Text = clsHelper.getTranslation(btnCancel.Text, false);
				btnSave.Text = clsHelper.getTranslation(btnSave.Text, false);

				grpArchive.Text = clsHelper.getTranslation(grpArchive.Text, false);
				// The radio captions are passed as literals rather than their current Text, giving
				// the same keys the designer sets.
				rbCrystal.Text = clsHelper.getTranslation("Crystal Report", false);
				rbPDF.Text = clsHelper.getTranslation("Portable Document Format", false);
				rbBoth.Text = clsHelper.getTranslation("Both", false);
				chkAlwayArchiveReport.Text = clsHelper.getTranslation(chkAlwayArchiveReport.Text, false);
				chkDisableArchiveReport.Text = clsHelper.getTranslation(chkDisableArchiveReport.Text, false);

				grpThemes.Text = clsHelper.getTranslation(grpThemes.Text, false);
				lblDefaultTheme.Text = clsHelper.getTranslation(lblDefaultTheme.Text, false);
				chkDisableTheme.Text = clsHelper.getTranslation(chkDisableTheme.Text, false);

				grpOutputOptions.Text = clsHelper.getTranslation(grpOutputOptions.Text, false);
				chkAlwaySaveReportOptions.Text = clsHelper.getTranslation(chkAlwaySaveReportOptions.Text, false);
				chkDisableSaveReportOptions.Text = clsHelper.getTranslation(chkDisableSaveReportOptions.Text, false);
				chkDefaultTo.Text = clsHelper.getTranslation(chkDefaultTo.Text, false);

				grpPaperSize.Text = clsHelper.getTranslation(grpPaperSize.Text, false);
				lblDefaultPaperSize.Text = clsHelper.getTranslation(lblDefaultPaperSize.Text, false);
				// The item order fixes the meaning of clsHelper.defaultPrintPageSize: 0 is the
				// report's own size, 1 Letter and 2 A4.
				cboDefaultPaperSize.Items.Add(clsHelper.getTranslation("Report Default Paper Size", false));
				cboDefaultPaperSize.Items.Add(clsHelper.getTranslation("Letter", false));
				cboDefaultPaperSize.Items.Add(clsHelper.getTranslation("A4", false));
			}
			catch (Exception q)
			{
				throw (q);
			}
		}

		private void GetFormItems()
		{
			try
			{
				// A code matching none of the three leaves rbCrystal checked, as set in the
				// designer.
				if (clsHelper.archiveType == "RPT")
				{
					rbCrystal.Checked = true;
				}
				if (clsHelper.archiveType == "PDF")
				{
					rbPDF.Checked = true;
				}
				if (clsHelper.archiveType == "BTH")
				{
					rbBoth.Checked = true;
				}
				// Added before LoadThemes so "No Theme" is always index 0, the fallback used
				// below.
				cboDefaultTheme.Items.Add("No Theme");
				LoadThemes();

				if (clsHelper.defaultTheme.Trim() == "" || clsHelper.defaultTheme.Trim() == " ")
				{
					cboDefaultTheme.SelectedIndex = 0;
				}
				else
				{
					// On a DropDownList, a value not in Items leaves nothing selected, so
					// SelectedItem reads back null; for example, a saved theme that the server no
					// longer lists falls back to "No Theme".
					cboDefaultTheme.SelectedItem = clsHelper.defaultTheme.Trim();
					if (cboDefaultTheme.SelectedItem == null)
					{
						cboDefaultTheme.SelectedIndex = 0;
					}
				}

				// The checkbox shows the inverse of themesEnabled, so true leaves "Disable theme
				// selection" unchecked.
				if (clsHelper.themesEnabled)
				{
					chkDisableTheme.Checked = false;
				}
				else
				{
					chkDisableTheme.Checked = true;
				}

				chkAlwaySaveReportOptions.Checked = clsHelper.saveOptionsChecked;
				chkDisableSaveReportOptions.Checked = clsHelper.saveOptionsDisabled;
				chkAlwayArchiveReport.Checked = clsHelper.archiveReportChecked;
				chkDisableArchiveReport.Checked = clsHelper.archiveReportDisabled;
				chkDefaultTo.Checked = clsHelper.saveOptionsDefault;

				// Taken as an index into the three items added in TranslateFormItems; a value
				// outside 0 to 2 makes the setter throw and the form reports a load error.
				cboDefaultPaperSize.SelectedIndex = clsHelper.defaultPrintPageSize;
			}
			catch (Exception q)
			{
				throw (q);
			}
		}

		private void SaveOptions()
		{
			try
			{
				// Relies on GetFormItems having selected an item; the "No Theme" caption itself is
				// stored when that entry is chosen.
				clsHelper.defaultTheme = cboDefaultTheme.SelectedItem.ToString();

				// Only one radio can be checked, so exactly one of these assignments applies when
				// any is checked.
				if (rbCrystal.Checked)
				{
					clsHelper.archiveType = "RPT";
				}
				if (rbPDF.Checked)
				{
					clsHelper.archiveType = "PDF";
				}
				if (rbBoth.Checked)
				{
					clsHelper.archiveType = "BTH";
				}

				if (chkDisableTheme.Checked)
				{
					clsHelper.themesEnabled = false;
				}
				else
				{
					clsHelper.themesEnabled = true;
				}

				// clsHelper is updated before the server call, so if SaveOptionsToServer throws,
				// these values stay changed while the form stays open.
				clsHelper.saveOptionsChecked = chkAlwaySaveReportOptions.Checked;
				clsHelper.saveOptionsDisabled = chkDisableSaveReportOptions.Checked;
				clsHelper.archiveReportChecked = chkAlwayArchiveReport.Checked;
				clsHelper.archiveReportDisabled = chkDisableArchiveReport.Checked;
				clsHelper.saveOptionsDefault = chkDefaultTo.Checked;

				clsHelper.defaultPrintPageSize = cboDefaultPaperSize.SelectedIndex;

				SaveOptionsToServer();

				// Reached only when the server call returned without an exception.
				this.Close();
			}
			catch (Exception q)
			{
				throw (q);
			}
		}

		private void SaveOptionsToServer()
		{
			try
			{
				XmlNode node;
				// Archive, Theme and Output must already exist with their attributes; a missing
				// node or attribute gives a null and a NullReferenceException here.
				node = clsHelper.xmlCompPreference.SelectSingleNode("//ReportingServicesOptions/Archive");
				node.Attributes.GetNamedItem("Type").Value = clsHelper.archiveType;

				XmlNode nodeTheme;
				nodeTheme = clsHelper.xmlCompPreference.SelectSingleNode("//ReportingServicesOptions/Theme");
				nodeTheme.Attributes.GetNamedItem("Name").Value = clsHelper.defaultTheme;
				// bool.ToString gives "True" or "False", so the document carries those spellings.
				nodeTheme.Attributes.GetNamedItem("Enabled").Value = clsHelper.themesEnabled.ToString();

				XmlNode nodeOutput;
				nodeOutput = clsHelper.xmlCompPreference.SelectSingleNode("//ReportingServicesOptions/Output");
				nodeOutput.Attributes.GetNamedItem("Save").Value = clsHelper.saveOptionsChecked.ToString();
				nodeOutput.Attributes.GetNamedItem("DisableSave").Value = clsHelper.saveOptionsDisabled.ToString();
				nodeOutput.Attributes.GetNamedItem("Archive").Value = clsHelper.archiveReportChecked.ToString();
				nodeOutput.Attributes.GetNamedItem("DisableArchive").Value = clsHelper.archiveReportDisabled.ToString();
				nodeOutput.Attributes.GetNamedItem("DefaultSave").Value = clsHelper.saveOptionsDefault.ToString();

				XmlNode nodePrint = null;
				XmlAttribute createAttributePrint;
				// Printing is the one node created when absent, with PaperSize "0", then found
				// again below; the XPath finds the new node only when the document element is
				// ReportingServicesOptions.
				if (clsHelper.xmlCompPreference.SelectSingleNode("//ReportingServicesOptions/Printing") == null)
				{
					nodePrint = clsHelper.xmlCompPreference.CreateElement("Printing");
					createAttributePrint = clsHelper.xmlCompPreference.CreateAttribute("PaperSize");
					createAttributePrint.Value = "0";
					nodePrint.Attributes.Append(createAttributePrint);
					clsHelper.xmlCompPreference.DocumentElement.AppendChild(nodePrint);
				}
				nodePrint = clsHelper.xmlCompPreference.SelectSingleNode("//ReportingServicesOptions/Printing");
				// Stores the combo index as text; picking A4, for example, writes "2".
				nodePrint.Attributes.GetNamedItem("PaperSize").Value = clsHelper.defaultPrintPageSize.ToString();

				System.Text.StringBuilder sbXMLString = new System.Text.StringBuilder();
				sbXMLString.Append("<Report>");
				sbXMLString.Append("<FunctionInformation>");
				sbXMLString.Append("<FunctionMethod>Update</FunctionMethod>");
				sbXMLString.Append("<FunctionCode>A1234</FunctionCode>");
				sbXMLString.Append("<FunctionObject>COMSET</FunctionObject>");
				sbXMLString.Append("</FunctionInformation>");
				sbXMLString.Append("<FunctionCredentials>");
				// CDATA keeps markup characters in the operator code and company id from being
				// read as XML; the language code is inserted as is.
				sbXMLString.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
				sbXMLString.Append("<Password/>");
				sbXMLString.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
				sbXMLString.Append("<CompanyPassword/>");
				sbXMLString.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
				sbXMLString.Append("<LogLevel/>");
				sbXMLString.Append("<ServiceAccount/>");
				sbXMLString.Append("<ExtendedData>");
				sbXMLString.Append("<Logon><reporting>Y</reporting></Logon>");
				sbXMLString.Append("</ExtendedData>");
				sbXMLString.Append("</FunctionCredentials>");
				sbXMLString.Append("<FunctionRequest><Printer/><Schema/>");
				sbXMLString.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
				sbXMLString.Append("<ReportName>Customer Query</ReportName>");
				sbXMLString.Append("<ReportExtractType/>");
				sbXMLString.Append("</FunctionRequest>");
				sbXMLString.Append("<FunctionData>");
				sbXMLString.Append("<FunctionParameterXmlIn><setupcomset><parameters><filetype>RO</filetype></parameters></setupcomset></FunctionParameterXmlIn>");
				// The whole preference document, including the values just set, is embedded as the
				// request body; the reply from callBOQuery is not read here.
				sbXMLString.Append("<FunctionXmlIn>" + clsHelper.xmlCompPreference.OuterXml + "</FunctionXmlIn></FunctionData></Report>");
				clsHelper.callBOQuery(sbXMLString.ToString());
				node = null;
				nodeTheme = null;

				sbXMLString = null;
			}
			catch (Exception q)
			{
				throw (q);
			}
		}

		private void LoadThemes()
		{
			try
			{
				System.Text.StringBuilder sbXMLString = new System.Text.StringBuilder();
				sbXMLString.Append("<Report>");
				sbXMLString.Append("<FunctionInformation>");
				sbXMLString.Append("<FunctionMethod>Query</FunctionMethod>");
				sbXMLString.Append("<FunctionObject>COMGET</FunctionObject>");
				sbXMLString.Append("</FunctionInformation>");
				sbXMLString.Append("<FunctionCredentials>");
				sbXMLString.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
				sbXMLString.Append("<Password/>");
				sbXMLString.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
				sbXMLString.Append("<CompanyPassword/>");
				sbXMLString.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
				sbXMLString.Append("<LogLevel/>");
				sbXMLString.Append("<ServiceAccount/>");
				sbXMLString.Append("<ExtendedData>");
				sbXMLString.Append("<Logon><reporting>Y</reporting></Logon>");
				sbXMLString.Append("</ExtendedData>");
				sbXMLString.Append("</FunctionCredentials>");
				sbXMLString.Append("<FunctionRequest><Printer/><Schema/>");
				sbXMLString.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
				sbXMLString.Append("<ReportName>Customer Query</ReportName>");
				sbXMLString.Append("<ReportExtractType/>");
				sbXMLString.Append("</FunctionRequest>");
				sbXMLString.Append("<FunctionData>");
				// This request has no FunctionCode element, unlike the Update request in
				// SaveOptionsToServer.
				sbXMLString.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
				sbXMLString.Append("<FunctionXMLIn><Query><Key><FileType>LT</FileType></Key></Query>");
				sbXMLString.Append("</FunctionXMLIn></FunctionData></Report>");

				var xmlThemeList = new XmlDocument();
				// The reply must be well-formed XML, or LoadXml throws and the form reports a load
				// error.
				xmlThemeList.LoadXml(clsHelper.callBOQuery(sbXMLString.ToString()));

				FillThemeCombo(ref xmlThemeList);
			}
			catch (Exception q)
			{
				throw (q);
			}
		}

		private void FillThemeCombo(ref XmlDocument xmlThemeList)
		{
			try
			{
				// Standard themes are added before customized ones, so the list keeps that order
				// after "No Theme".
				XmlNodeList nodeList = xmlThemeList.SelectNodes("//Query/StandardThemes/FileName");
				XmlNodeList nodeListCust = xmlThemeList.SelectNodes("//Query/CustomizedThemes/FileName");

				foreach (XmlNode node in nodeList)
				{
					string sTemp = node.InnerText.ToString().Trim();
					// Drops the last four characters of each trimmed file name, for example
					// "Blue.xml" becomes "Blue"; a name shorter than four characters makes
					// Substring throw and stops the load.
					sTemp = sTemp.Substring(0, sTemp.Length - 4);
					cboDefaultTheme.Items.Add(sTemp);
				}
				foreach (XmlNode nodecust in nodeListCust)
				{
					string sTemp = nodecust.InnerText.ToString().Trim();
					sTemp = sTemp.Substring(0, sTemp.Length - 4);
					cboDefaultTheme.Items.Add(sTemp);
				}
			}
			catch (Exception q)
			{
				throw (q);
			}
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only an explicit Dispose passes true; finalization skips releasing the managed
			// components.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageOptions = new System.Windows.Forms.TabPage();
			this.grpPaperSize = new System.Windows.Forms.GroupBox();
			this.cboDefaultPaperSize = new System.Windows.Forms.ComboBox();
			this.lblDefaultPaperSize = new System.Windows.Forms.Label();
			this.grpOutputOptions = new System.Windows.Forms.GroupBox();
			this.chkDefaultTo = new System.Windows.Forms.CheckBox();
			this.chkDisableSaveReportOptions = new System.Windows.Forms.CheckBox();
			this.chkAlwaySaveReportOptions = new System.Windows.Forms.CheckBox();
			this.grpThemes = new System.Windows.Forms.GroupBox();
			this.cboDefaultTheme = new System.Windows.Forms.ComboBox();
			this.chkDisableTheme = new System.Windows.Forms.CheckBox();
			this.lblDefaultTheme = new System.Windows.Forms.Label();
			this.grpArchive = new System.Windows.Forms.GroupBox();
			this.chkDisableArchiveReport = new System.Windows.Forms.CheckBox();
			this.rbBoth = new System.Windows.Forms.RadioButton();
			this.rbPDF = new System.Windows.Forms.RadioButton();
			this.chkAlwayArchiveReport = new System.Windows.Forms.CheckBox();
			this.rbCrystal = new System.Windows.Forms.RadioButton();
			this.ilMain = new System.Windows.Forms.ImageList(this.components);
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabPageOptions.SuspendLayout();
			this.grpPaperSize.SuspendLayout();
			this.grpOutputOptions.SuspendLayout();
			this.grpThemes.SuspendLayout();
			this.grpArchive.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageOptions);
			this.tabControl.Location = new System.Drawing.Point(10, 10);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(374, 374);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageOptions
			// 
			this.tabPageOptions.Controls.Add(this.grpPaperSize);
			this.tabPageOptions.Controls.Add(this.grpOutputOptions);
			this.tabPageOptions.Controls.Add(this.grpThemes);
			this.tabPageOptions.Controls.Add(this.grpArchive);
			this.tabPageOptions.Location = new System.Drawing.Point(4, 22);
			this.tabPageOptions.Name = "tabPageOptions";
			this.tabPageOptions.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageOptions.Size = new System.Drawing.Size(366, 348);
			this.tabPageOptions.TabIndex = 0;
			this.tabPageOptions.Text = "Options";
			this.tabPageOptions.UseVisualStyleBackColor = true;
			// 
			// grpPaperSize
			// 
			this.grpPaperSize.Controls.Add(this.cboDefaultPaperSize);
			this.grpPaperSize.Controls.Add(this.lblDefaultPaperSize);
			this.grpPaperSize.Location = new System.Drawing.Point(9, 271);
			this.grpPaperSize.Name = "grpPaperSize";
			this.grpPaperSize.Size = new System.Drawing.Size(343, 61);
			this.grpPaperSize.TabIndex = 3;
			this.grpPaperSize.TabStop = false;
			this.grpPaperSize.Text = "Default printing paper size";
			// 
			// cboDefaultPaperSize
			// 
			this.cboDefaultPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDefaultPaperSize.FormattingEnabled = true;
			this.cboDefaultPaperSize.Location = new System.Drawing.Point(152, 24);
			this.cboDefaultPaperSize.Name = "cboDefaultPaperSize";
			this.cboDefaultPaperSize.Size = new System.Drawing.Size(149, 21);
			this.cboDefaultPaperSize.TabIndex = 1;
			// 
			// lblDefaultPaperSize
			// 
			this.lblDefaultPaperSize.AutoSize = true;
			this.lblDefaultPaperSize.Location = new System.Drawing.Point(12, 27);
			this.lblDefaultPaperSize.Name = "lblDefaultPaperSize";
			this.lblDefaultPaperSize.Size = new System.Drawing.Size(137, 13);
			this.lblDefaultPaperSize.TabIndex = 0;
			this.lblDefaultPaperSize.Text = "Default printing paper size:";
			// 
			// grpOutputOptions
			// 
			this.grpOutputOptions.Controls.Add(this.chkDefaultTo);
			this.grpOutputOptions.Controls.Add(this.chkDisableSaveReportOptions);
			this.grpOutputOptions.Controls.Add(this.chkAlwaySaveReportOptions);
			this.grpOutputOptions.Location = new System.Drawing.Point(9, 178);
			this.grpOutputOptions.Name = "grpOutputOptions";
			this.grpOutputOptions.Size = new System.Drawing.Size(343, 87);
			this.grpOutputOptions.TabIndex = 2;
			this.grpOutputOptions.TabStop = false;
			this.grpOutputOptions.Text = "Output options";
			// 
			// chkDefaultTo
			// 
			this.chkDefaultTo.AutoSize = true;
			this.chkDefaultTo.Location = new System.Drawing.Point(12, 50);
			this.chkDefaultTo.Name = "chkDefaultTo";
			this.chkDefaultTo.Size = new System.Drawing.Size(177, 17);
			this.chkDefaultTo.TabIndex = 3;
			this.chkDefaultTo.Text = "Default to saved report options";
			this.chkDefaultTo.UseVisualStyleBackColor = true;
			// 
			// chkDisableSaveReportOptions
			// 
			this.chkDisableSaveReportOptions.AutoSize = true;
			this.chkDisableSaveReportOptions.Location = new System.Drawing.Point(170, 25);
			this.chkDisableSaveReportOptions.Name = "chkDisableSaveReportOptions";
			this.chkDisableSaveReportOptions.Size = new System.Drawing.Size(157, 17);
			this.chkDisableSaveReportOptions.TabIndex = 2;
			this.chkDisableSaveReportOptions.Text = "Disable save report options";
			this.chkDisableSaveReportOptions.UseVisualStyleBackColor = true;
			this.chkDisableSaveReportOptions.CheckedChanged += new System.EventHandler(this.chkDisableSaveReportOptions_CheckedChanged);
			// 
			// chkAlwaySaveReportOptions
			// 
			this.chkAlwaySaveReportOptions.AutoSize = true;
			this.chkAlwaySaveReportOptions.Location = new System.Drawing.Point(12, 25);
			this.chkAlwaySaveReportOptions.Name = "chkAlwaySaveReportOptions";
			this.chkAlwaySaveReportOptions.Size = new System.Drawing.Size(157, 17);
			this.chkAlwaySaveReportOptions.TabIndex = 1;
			this.chkAlwaySaveReportOptions.Text = "Always save report options";
			this.chkAlwaySaveReportOptions.UseVisualStyleBackColor = true;
			// 
			// grpThemes
			// 
			this.grpThemes.Controls.Add(this.cboDefaultTheme);
			this.grpThemes.Controls.Add(this.chkDisableTheme);
			this.grpThemes.Controls.Add(this.lblDefaultTheme);
			this.grpThemes.Location = new System.Drawing.Point(9, 95);
			this.grpThemes.Name = "grpThemes";
			this.grpThemes.Size = new System.Drawing.Size(343, 77);
			this.grpThemes.TabIndex = 1;
			this.grpThemes.TabStop = false;
			this.grpThemes.Text = "Theme options";
			// 
			// cboDefaultTheme
			// 
			this.cboDefaultTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDefaultTheme.FormattingEnabled = true;
			this.cboDefaultTheme.Location = new System.Drawing.Point(99, 19);
			this.cboDefaultTheme.Name = "cboDefaultTheme";
			this.cboDefaultTheme.Size = new System.Drawing.Size(171, 21);
			this.cboDefaultTheme.TabIndex = 0;
			// 
			// chkDisableTheme
			// 
			this.chkDisableTheme.AutoSize = true;
			this.chkDisableTheme.Location = new System.Drawing.Point(12, 50);
			this.chkDisableTheme.Name = "chkDisableTheme";
			this.chkDisableTheme.Size = new System.Drawing.Size(138, 17);
			this.chkDisableTheme.TabIndex = 1;
			this.chkDisableTheme.Text = "Disable theme selection";
			this.chkDisableTheme.UseVisualStyleBackColor = true;
			// 
			// lblDefaultTheme
			// 
			this.lblDefaultTheme.AutoSize = true;
			this.lblDefaultTheme.Location = new System.Drawing.Point(9, 22);
			this.lblDefaultTheme.Name = "lblDefaultTheme";
			this.lblDefaultTheme.Size = new System.Drawing.Size(79, 13);
			this.lblDefaultTheme.TabIndex = 2;
			this.lblDefaultTheme.Text = "Default theme:";
			// 
			// grpArchive
			// 
			this.grpArchive.Controls.Add(this.chkDisableArchiveReport);
			this.grpArchive.Controls.Add(this.rbBoth);
			this.grpArchive.Controls.Add(this.rbPDF);
			this.grpArchive.Controls.Add(this.chkAlwayArchiveReport);
			this.grpArchive.Controls.Add(this.rbCrystal);
			this.grpArchive.Location = new System.Drawing.Point(9, 10);
			this.grpArchive.Name = "grpArchive";
			this.grpArchive.Size = new System.Drawing.Size(343, 79);
			this.grpArchive.TabIndex = 0;
			this.grpArchive.TabStop = false;
			this.grpArchive.Text = "Always archive documents to";
			// 
			// chkDisableArchiveReport
			// 
			this.chkDisableArchiveReport.AutoSize = true;
			this.chkDisableArchiveReport.Location = new System.Drawing.Point(148, 54);
			this.chkDisableArchiveReport.Name = "chkDisableArchiveReport";
			this.chkDisableArchiveReport.Size = new System.Drawing.Size(131, 17);
			this.chkDisableArchiveReport.TabIndex = 5;
			this.chkDisableArchiveReport.Text = "Disable archive report";
			this.chkDisableArchiveReport.UseVisualStyleBackColor = true;
			// 
			// rbBoth
			// 
			this.rbBoth.AutoSize = true;
			this.rbBoth.Location = new System.Drawing.Point(289, 22);
			this.rbBoth.Name = "rbBoth";
			this.rbBoth.Size = new System.Drawing.Size(47, 17);
			this.rbBoth.TabIndex = 2;
			this.rbBoth.Text = "Both";
			this.rbBoth.UseVisualStyleBackColor = true;
			// 
			// rbPDF
			// 
			this.rbPDF.AutoSize = true;
			this.rbPDF.Location = new System.Drawing.Point(122, 22);
			this.rbPDF.Name = "rbPDF";
			this.rbPDF.Size = new System.Drawing.Size(153, 17);
			this.rbPDF.TabIndex = 1;
			this.rbPDF.Text = "Portable Document Format";
			this.rbPDF.UseVisualStyleBackColor = true;
			// 
			// chkAlwayArchiveReport
			// 
			this.chkAlwayArchiveReport.AutoSize = true;
			this.chkAlwayArchiveReport.Location = new System.Drawing.Point(15, 54);
			this.chkAlwayArchiveReport.Name = "chkAlwayArchiveReport";
			this.chkAlwayArchiveReport.Size = new System.Drawing.Size(131, 17);
			this.chkAlwayArchiveReport.TabIndex = 3;
			this.chkAlwayArchiveReport.Text = "Always archive report";
			this.chkAlwayArchiveReport.UseVisualStyleBackColor = true;
			// 
			// rbCrystal
			// 
			this.rbCrystal.AutoSize = true;
			this.rbCrystal.Checked = true;
			this.rbCrystal.Location = new System.Drawing.Point(15, 22);
			this.rbCrystal.Name = "rbCrystal";
			this.rbCrystal.Size = new System.Drawing.Size(95, 17);
			this.rbCrystal.TabIndex = 0;
			this.rbCrystal.TabStop = true;
			this.rbCrystal.Text = "Crystal Report";
			this.rbCrystal.UseVisualStyleBackColor = true;
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			this.ilMain.TransparentColor = System.Drawing.Color.Black;
			this.ilMain.Images.SetKeyName(0, "Browse1.png");
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(231, 390);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(312, 390);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmOptions
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(397, 422);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.tabControl);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SRS Options";
			this.Load += new System.EventHandler(this.frmOptions_Load);
			this.tabControl.ResumeLayout(false);
			this.tabPageOptions.ResumeLayout(false);
			this.grpPaperSize.ResumeLayout(false);
			this.grpPaperSize.PerformLayout();
			this.grpOutputOptions.ResumeLayout(false);
			this.grpOutputOptions.PerformLayout();
			this.grpThemes.ResumeLayout(false);
			this.grpThemes.PerformLayout();
			this.grpArchive.ResumeLayout(false);
			this.grpArchive.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
