/*
 * Shows a small dialog that exports one report's configuration to a folder the user picks. The
 * user types a directory or browses to one (button or F9). Save is enabled only while the box is
 * non-empty, and it checks that the directory exists. SaveConfiguration_As then creates a
 * subfolder named after NodeText, stores its path in pathToCreate and calls ExportReport, which
 * reads that field. ExportReport fetches the control document and, depending on its Type
 * attribute, the form, schemas and definition through clsHelper server queries, and saves them
 * together as one XML file. It then downloads the report template into the same subfolder.
 */
#region "UsingDirectives"

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml;
using System.IO;

#endregion

namespace SRS_Reporting_Services_Server.Export
{
    /// <summary>
    /// Dialog that writes one report's configuration bundle and template file into a user-chosen
    /// directory; the caller supplies the report through the three-argument constructor.
    /// </summary>
    public class frmExportReport : Form
    {
        /// <summary>
        /// Parsed control document for the report, rebuilt on every ExportReport call; its Control
        /// node's attributes decide which other parts are fetched.
        /// </summary>
        private XmlDocument xmlControl;

        #region Constructors

        /// <summary>
        /// Parameterless constructor; NodeName and NodeText stay empty, so export queries would ask
        /// for "ctl_" with no report name.
        /// </summary>
        public frmExportReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// sNodeName keys the server lookups and generated file names, and sNodeText names the
        /// export subfolder and is shown in the title and prompts; set these before the form loads,
        /// since TranslateFormItems reads NodeText.
        /// </summary>
        public frmExportReport(string sNodeName, string sNodeText, string sReportType)
        {
            InitializeComponent();
            NodeName = sNodeName;
            NodeText = sNodeText;
            ReportType = sReportType;
        }

        #endregion

        #region Events

        /// <summary>
        /// Translates the captions before focusing the path box; any exception is shown in a
        /// message box rather than stopping the form from opening.
        /// </summary>
        private void frmExportReport_Load(object sender, EventArgs e)
        {
            try
            {
                TranslateFormItems();
                txtExportConfiguration.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }            
        }

        /// <summary>
        /// F9 in the path box opens the same folder picker as the browse button.
        /// </summary>
        private void txtExportConfiguration_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    FolderBrowser();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }            
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowser();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// Runs on every edit, including text set by code such as FolderBrowser and
        /// TranslateFormItems, so the Save state always follows the box's content.
        /// </summary>
        private void txtExportConfiguration_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckTextBoxBlank returns true when the text is non-empty, so Save is enabled
                // only when something has been entered.
                btnSave.Enabled = CheckTextBoxBlank();            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Text Changed"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// Save is also the form's AcceptButton, so Enter in the path box reaches this handler too.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // First check on the raw text; SaveConfiguration_As checks again after trimming
                // trailing backslashes.
                if (Directory.Exists(txtExportConfiguration.Text))
                {
                    SaveConfiguration_As();
                }
                else 
                {
                    // The message text comes from clsHelper.getError with the entered path as its
                    // argument, and focus returns to the box for correction.
                    MessageBox.Show(clsHelper.getError("120012", txtExportConfiguration.Text),
                        clsHelper.getTranslation("Invalid Path"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    txtExportConfiguration.Focus();
                }
            } 
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Export Report Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Report identity passed in by the constructor; NodeName builds the ctl_, frm_ and
        /// _config.xml names, and NodeText becomes the export subfolder name.
        /// </summary>
        string NodeName = string.Empty;
        string NodeText = string.Empty;
        string ReportType = string.Empty;
        /// <summary>
        /// Export subfolder, assigned in SaveConfiguration_As and read by ExportReport and
        /// GetTemplate through its parameter; ExportReport must not run before it is set.
        /// </summary>
        string pathToCreate = string.Empty;		
		/// <summary>
		/// Set by GetTemplate to the full path of the downloaded .rpt file.
		/// </summary>
		string FullReportName = string.Empty;
		string TemplateName = string.Empty;
		string reporttype = string.Empty;

		/// <summary>
		/// Normalises the chosen directory, creates the report subfolder, runs the export and
		/// closes the dialog; errors from the export are shown here and leave the dialog open.
		/// </summary>
		private void SaveConfiguration_As()
		{ 
			try
			{                
				string dirpath = txtExportConfiguration.Text;
				
				// Removes every trailing backslash so exactly one can be added back, e.g.
				// "C:\Exports\\" becomes "C:\Exports", then "C:\Exports\" in the box and
				// "C:\Exports\Sales" as pathToCreate when NodeText is "Sales".
				while (dirpath.EndsWith("\\"))
				{					
					dirpath = dirpath.Substring(0,dirpath.Length - 1);
				}
				
				if (Directory.Exists(dirpath+"\\"))
				{
					// Writing the normalised path back fires TextChanged, which re-evaluates the
					// Save button.
					txtExportConfiguration.Text = dirpath+"\\";
					pathToCreate = (dirpath + "\\" + NodeText);
					// Directory.CreateDirectory does nothing if the folder already exists, so
					// re-exporting into the same place does not fail here.
					Directory.CreateDirectory(pathToCreate);
					
					// If ExportReport throws, Close is skipped and the catch below shows the
					// message, so the user can pick another path.
					ExportReport();
                    // Reached whether or not the user accepted overwriting an existing config file
                    // in ExportReport.
                    Close();				
				}
				else
				{
					// Shown when the trimmed path no longer exists, with the text selected so it
					// can be retyped straight away.
					MessageBox.Show(clsHelper.getError("420048", txtExportConfiguration.Text), clsHelper.getTranslation("Path not found"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					txtExportConfiguration.Focus();
					txtExportConfiguration.SelectAll();			
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Export"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
        
        /// <summary>
        /// Returns true for non-empty text and false for empty or null, despite the name; the
        /// result drives btnSave.Enabled directly.
        /// </summary>
        private bool CheckTextBoxBlank()
        {
            try
            {
                if (txtExportConfiguration.Text == "" || txtExportConfiguration.Text == null)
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
        /// Builds an ExportReportConfiguration XML document with NodeName and NodeText attributes
        /// and a child element for each fetched part. Each part's content goes into InnerXml and
        /// its Name attribute holds the source name. The document is saved as NodeName_config.xml
        /// in pathToCreate, and the template is then downloaded beside it.
        /// </summary>
        private void ExportReport()
        {
            try
            {
                XmlDocument xmlNew = new XmlDocument();
                xmlNew.LoadXml("<ExportReportConfiguration/>");
                xmlNew.DocumentElement.SetAttribute("NodeName", NodeName);
                xmlNew.DocumentElement.SetAttribute("NodeText", NodeText);

                //Set up report control
                xmlControl = new XmlDocument();
                // GetControlDocument returns the server reply as a string; it must be well-formed
                // XML or LoadXml throws and the export stops before any file is written.
                xmlControl.LoadXml(GetControlDocument());

                // The reply must contain a ReportControl/Control element; if not, ControlNode is
                // null and the attribute reads below throw.
                XmlNode ControlNode = xmlControl.SelectSingleNode("//ReportControl/Control");

                string reportType = ControlNode.Attributes.GetNamedItem("Type").Value;//S,G,W,3
				// Template is read for every report type, so a control without a Template
				// attribute fails here even when no other part needs it.
				string strextracttemplate = ControlNode.Attributes.GetNamedItem("Template").Value;//Template

                 // Types S and G get the fullest bundle: control, form, input and output schemas,
                 // plus a definition file when the BO attribute matches below.
                 if (reportType == "S" || reportType == "G")
                 {
                     XmlElement myControlElement = xmlNew.CreateElement("ControlFile");
                     xmlNew.DocumentElement.AppendChild(myControlElement);

                     XmlAttribute xmlA = xmlNew.CreateAttribute("Name");
                     xmlA.Value = NodeName;
                     myControlElement.Attributes.Append(xmlA);

                     // The whole control document is embedded, not only the Control node.
                     myControlElement.InnerXml = xmlControl.OuterXml;
 
                     //Set up report form
                     XmlDocument xmlForm = new XmlDocument();
                     // clsHelper.GetForm is looked up by NodeName, and its reply must parse as
                     // XML.
                     xmlForm.LoadXml(clsHelper.GetForm(NodeName));

                     XmlElement myFormElement = xmlNew.CreateElement("FormFile");
                     xmlNew.DocumentElement.AppendChild(myFormElement);

                     XmlAttribute xmlA2 = xmlNew.CreateAttribute("Name");
                     // The form entry is named from the report, e.g. NodeName "SALES01" gives
                     // "frm_SALES01.xml".
                     xmlA2.Value = "frm_" + NodeName + ".xml";
                     myFormElement.Attributes.Append(xmlA2);

                     myFormElement.InnerXml = xmlForm.OuterXml;

                     //Set up input
                     string _in = ControlNode.Attributes.GetNamedItem("SchemaIn").Value;
                     // SchemaIn must be present on the Control node; GetXSD strips any .xsd suffix
                     // before querying, but the Name attribute keeps the name as given.
                     XmlDocument xmlSchema_in = new XmlDocument();
                     xmlSchema_in.LoadXml(GetXSD(ControlNode.Attributes.GetNamedItem("SchemaIn").Value));

                     XmlElement mySchemaInElement = xmlNew.CreateElement("SchemaIn");
                     xmlNew.DocumentElement.AppendChild(mySchemaInElement);

                     XmlAttribute xmlA3 = xmlNew.CreateAttribute("Name");
                     xmlA3.Value = _in;
                     mySchemaInElement.Attributes.Append(xmlA3);

                     // Schemas are embedded through DocumentElement, so only the root element and
                     // its content are copied, while control and form use the document's OuterXml.
                     mySchemaInElement.InnerXml = xmlSchema_in.DocumentElement.OuterXml;

                     //Set up output
                     string _out = ControlNode.Attributes.GetNamedItem("SchemaOut").Value;
                     XmlDocument xmlSchema_out = new XmlDocument();
                     // Same steps as the input schema, using the SchemaOut attribute.
                     xmlSchema_out.LoadXml(GetXSD(ControlNode.Attributes.GetNamedItem("SchemaOut").Value));

                     XmlElement mySchemaOutElement = xmlNew.CreateElement("SchemaOut");
                     xmlNew.DocumentElement.AppendChild(mySchemaOutElement);

                     XmlAttribute xmlA4 = xmlNew.CreateAttribute("Name");
                     xmlA4.Value = _out;
                     mySchemaOutElement.Attributes.Append(xmlA4);

                     mySchemaOutElement.InnerXml = xmlSchema_out.DocumentElement.OuterXml;

                     //Set up definition
                     string _def = ControlNode.Attributes.GetNamedItem("Definition").Value;
                     // The Definition attribute is read just above before this test, so it must
                     // exist for S and G types even when BO is not "comgrw"; the comparison is
                     // exact and case-sensitive.
                     if (ControlNode.Attributes.GetNamedItem("BO").Value == "comgrw")
                     {
                         XmlDocument xmlDefinition = new XmlDocument();
                         // GetDefinitionFile drops a trailing ".xml" before querying, while the
                         // Name attribute below keeps the original value.
                         xmlDefinition.LoadXml(GetDefinitionFile(ControlNode.Attributes.GetNamedItem("Definition").Value));

                         XmlElement myDefinitionElement = xmlNew.CreateElement("DefinitionFile");
                         xmlNew.DocumentElement.AppendChild(myDefinitionElement);

                         XmlAttribute xmlA5 = xmlNew.CreateAttribute("Name");
                         xmlA5.Value = _def;
                         myDefinitionElement.Attributes.Append(xmlA5);

                         myDefinitionElement.InnerXml = xmlDefinition.DocumentElement.OuterXml;
                     }             

                 }
                 // Type W bundles only the control and form documents.
                 if (reportType == "W")
                 {
                     XmlElement myControlElement = xmlNew.CreateElement("ControlFile");
                     xmlNew.DocumentElement.AppendChild(myControlElement);

                     XmlAttribute xmlA = xmlNew.CreateAttribute("Name");
                     xmlA.Value = NodeName;
                     myControlElement.Attributes.Append(xmlA);

                     myControlElement.InnerXml = xmlControl.OuterXml;

                     //Set up report form
                     XmlDocument xmlForm = new XmlDocument();
                     xmlForm.LoadXml(clsHelper.GetForm(NodeName));

                     XmlElement myFormElement = xmlNew.CreateElement("FormFile");
                     xmlNew.DocumentElement.AppendChild(myFormElement);

                     XmlAttribute xmlA2 = xmlNew.CreateAttribute("Name");
                     xmlA2.Value = "frm_" + NodeName + ".xml";
                     myFormElement.Attributes.Append(xmlA2);

                     myFormElement.InnerXml = xmlForm.OuterXml;
                 }
                 // Type "3" bundles the same two parts as W; any other Type value leaves only the
                 // root element, and that is still saved with the template.
                 if (reportType == "3")
                 {
                     XmlElement myControlElement = xmlNew.CreateElement("ControlFile");
                     xmlNew.DocumentElement.AppendChild(myControlElement);

                     XmlAttribute xmlA = xmlNew.CreateAttribute("Name");
                     xmlA.Value = NodeName;
                     myControlElement.Attributes.Append(xmlA);

                     myControlElement.InnerXml = xmlControl.OuterXml;

                     //Set up report form
                     XmlDocument xmlForm = new XmlDocument();
                     xmlForm.LoadXml(clsHelper.GetForm(NodeName));

                     XmlElement myFormElement = xmlNew.CreateElement("FormFile");
                     xmlNew.DocumentElement.AppendChild(myFormElement);

                     XmlAttribute xmlA2 = xmlNew.CreateAttribute("Name");
                     xmlA2.Value = "frm_" + NodeName + ".xml";
                     myFormElement.Attributes.Append(xmlA2);

                     myFormElement.InnerXml = xmlForm.OuterXml;
                 }


                //Check config existence
                if (File.Exists(pathToCreate + "\\" + NodeName + "_config.xml") == true)
                {
                    // An existing config file triggers a Yes/No prompt; No skips both the save and
                    // the template download, and the dialog still closes afterwards.
                    DialogResult dr =
                        MessageBox.Show(clsHelper.getError("420047", NodeText), clsHelper.getTranslation("Template File Selected"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    if (dr == DialogResult.Yes)
                    {
                        // Overwrites the file, e.g. "C:\Exports\Sales\SALES01_config.xml", then
                        // fetches the template into the same folder.
                        xmlNew.Save(pathToCreate + "\\" + NodeName + "_config.xml");
                        GetTemplate(pathToCreate, strextracttemplate);
						MessageBox.Show(clsHelper.getError("420048"), clsHelper.getTranslation("Export Report Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    // No earlier file, so save and fetch the template without asking.
                    xmlNew.Save(pathToCreate + "\\" + NodeName + "_config.xml");
                    GetTemplate(pathToCreate, strextracttemplate);
					MessageBox.Show(clsHelper.getError("420048"), clsHelper.getTranslation("Export Report Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }       
                       
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a COMGET Query request for the report control file: FileType RC and FileName
        /// "ctl_" plus NodeName in CDATA. The credentials come from clsHelper's operator, company
        /// and language values, and the password elements stay empty. The raw reply string is
        /// returned for ExportReport to parse.
        /// </summary>
        private string GetControlDocument()
        {
            try
            {
                StringBuilder sbQuery = new StringBuilder();

                sbQuery.Append("<Report>");
                sbQuery.Append("<FunctionInformation>");
                sbQuery.Append("<FunctionMethod>Query</FunctionMethod>");
                sbQuery.Append("<FunctionObject>COMGET</FunctionObject>");
                sbQuery.Append("</FunctionInformation>");
                sbQuery.Append("<FunctionCredentials>");
                sbQuery.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbQuery.Append("<Password/>");
                sbQuery.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbQuery.Append("<CompanyPassword/>");
                // languageCode is inserted without CDATA, so it must not contain XML-special
                // characters such as < or &, or the request is malformed.
                sbQuery.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbQuery.Append("<LogLevel/>");
                sbQuery.Append("<ServiceAccount/>");
                sbQuery.Append("<ExtendedData>");
                sbQuery.Append("<Logon><reporting>Y</reporting></Logon>");
                sbQuery.Append("</ExtendedData>");
                sbQuery.Append("</FunctionCredentials>");
                sbQuery.Append("<FunctionRequest>");
                sbQuery.Append("<Printer/>");
                sbQuery.Append("<Schema/>");
                sbQuery.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbQuery.Append("<ReportName>Customer Query</ReportName>");
                sbQuery.Append("<ReportExtractType/>");
                sbQuery.Append("</FunctionRequest>");
                sbQuery.Append("<FunctionData>");
                sbQuery.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQuery.Append("<FunctionXMLIn>");
                sbQuery.Append("<Query>");
                sbQuery.Append("<Key>");
                sbQuery.Append("<FileType>RC</FileType>");
                sbQuery.Append("<FileName><![CDATA[ctl_" + NodeName + "]]></FileName>");
                sbQuery.Append("</Key>");
                sbQuery.Append("</Query>");
                sbQuery.Append("</FunctionXMLIn>");
                sbQuery.Append("</FunctionData>");
                sbQuery.Append("</Report>");

                string result;
                // The request and reply are plain strings; clsHelper.callBOQuery performs the
                // exchange.
                result = clsHelper.callBOQuery(sbQuery.ToString());
                sbQuery = null;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Requests the template (FileType TM) by name and has callBOQueryFileNoCheck write the
        /// reply to TempPath\TemplateName.rpt. For example, "INV" in "C:\Exports\Sales" gives
        /// "C:\Exports\Sales\INV.rpt". The TemplateName parameter hides the field of the same name,
        /// so that field is not set here.
        /// </summary>
        private void GetTemplate(string TempPath, string TemplateName)
        {
            try
            {
                StringBuilder sbQuery = new StringBuilder();

                sbQuery.Append("<Report>");
                sbQuery.Append("<FunctionInformation>");
                sbQuery.Append("<FunctionMethod>Query</FunctionMethod>");
                sbQuery.Append("<FunctionObject>COMGET</FunctionObject>");
                sbQuery.Append("</FunctionInformation>");
                sbQuery.Append("<FunctionCredentials>");
                sbQuery.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbQuery.Append("<Password/>");
                sbQuery.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbQuery.Append("<CompanyPassword/>");
                sbQuery.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbQuery.Append("<LogLevel/>");
                sbQuery.Append("<ServiceAccount/>");
                sbQuery.Append("<ExtendedData>");
                sbQuery.Append("<Logon><reporting>Y</reporting></Logon>");
                sbQuery.Append("</ExtendedData>");
                sbQuery.Append("</FunctionCredentials>");
                sbQuery.Append("<FunctionRequest>");
                sbQuery.Append("<Printer/>");
                sbQuery.Append("<Schema/>");
				sbQuery.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbQuery.Append("<ReportName>Customer Query</ReportName>");
                sbQuery.Append("<ReportExtractType/>");
                sbQuery.Append("</FunctionRequest>");
                sbQuery.Append("<FunctionData>");
                sbQuery.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQuery.Append("<FunctionXMLIn>");
                sbQuery.Append("<Query>");
                sbQuery.Append("<Key>");
                sbQuery.Append("<FileType>TM</FileType>");
                // Unlike the control and definition requests, the name goes into a lower-case
                // filename element without CDATA, so it must be XML-safe text.
                sbQuery.Append("<filename>" + TemplateName + "</filename>");
                sbQuery.Append("</Key>");
                sbQuery.Append("</Query>");
                sbQuery.Append("</FunctionXMLIn>");
                sbQuery.Append("</FunctionData>");
                sbQuery.Append("</Report>");
				
				clsHelper.callBOQueryFileNoCheck(sbQuery.ToString(), TempPath + "\\" + TemplateName + ".rpt");
				// Records the written file's path after the download call returns.
				FullReportName = TempPath + "\\" + TemplateName + ".rpt";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches a schema (FileType SC) by name, with a case-insensitive ".xsd" suffix removed
        /// first, e.g. "Orders.XSD" becomes "Orders"; a null name throws at ToLower.
        /// </summary>
        private string GetXSD(string SchemaName)
        {
            try
            {
                if (SchemaName.ToLower().EndsWith(".xsd"))
                {
                    SchemaName = SchemaName.Substring(0, SchemaName.Length - 4);
                }

                StringBuilder sbQuery = new StringBuilder();

                sbQuery.Append("<Report>");
                sbQuery.Append("<FunctionInformation>");
                sbQuery.Append("<FunctionMethod>Query</FunctionMethod>");
                sbQuery.Append("<FunctionObject>COMGET</FunctionObject>");
                sbQuery.Append("</FunctionInformation>");
                sbQuery.Append("<FunctionCredentials>");
                sbQuery.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbQuery.Append("<Password/>");
                sbQuery.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbQuery.Append("<CompanyPassword/>");
                sbQuery.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbQuery.Append("<LogLevel/>");
                sbQuery.Append("<ServiceAccount/>");
                sbQuery.Append("<ExtendedData>");
                sbQuery.Append("<Logon><reporting>Y</reporting></Logon>");
                sbQuery.Append("</ExtendedData>");
                sbQuery.Append("</FunctionCredentials>");
                sbQuery.Append("<FunctionRequest>");
                sbQuery.Append("<Printer/>");
                sbQuery.Append("<Schema/>");
				sbQuery.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbQuery.Append("<ReportName>Customer Query</ReportName>");
                sbQuery.Append("<ReportExtractType/>");
                sbQuery.Append("</FunctionRequest>");
                sbQuery.Append("<FunctionData>");
                sbQuery.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQuery.Append("<FunctionXMLIn>");
                sbQuery.Append("<Query>");
                sbQuery.Append("<Key>");
                sbQuery.Append("<FileType>SC</FileType>");
                // Sent in a lower-case filename element without CDATA, as in GetTemplate.
                sbQuery.Append("<filename>" + SchemaName + "</filename>");
                sbQuery.Append("</Key>");
                sbQuery.Append("</Query>");
                sbQuery.Append("</FunctionXMLIn>");
                sbQuery.Append("</FunctionData>");
                sbQuery.Append("</Report>");

                string result;
                result = clsHelper.callBOQuery(sbQuery.ToString());
                sbQuery = null;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches a report definition (FileType RD). The ".xml" suffix is stripped only in that
        /// exact lower case, so "def.xml" becomes "def" but "def.XML" is sent unchanged.
        /// </summary>
        private string GetDefinitionFile(string Definition)
        {
            if (Definition.EndsWith(".xml"))
            {
                Definition = Definition.Substring(0, Definition.Length - 4);
            }            
                       
            try
            {
                StringBuilder sbQuery = new StringBuilder();

                sbQuery.Append("<Report>");
                sbQuery.Append("<FunctionInformation>");
                sbQuery.Append("<FunctionMethod>Query</FunctionMethod>");
                sbQuery.Append("<FunctionObject>COMGET</FunctionObject>");
                sbQuery.Append("</FunctionInformation>");
                sbQuery.Append("<FunctionCredentials>");
                sbQuery.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbQuery.Append("<Password/>");
                sbQuery.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbQuery.Append("<CompanyPassword/>");
                sbQuery.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbQuery.Append("<LogLevel/>");
                sbQuery.Append("<ServiceAccount/>");
                sbQuery.Append("<ExtendedData>");
                sbQuery.Append("<Logon><reporting>Y</reporting></Logon>");
                sbQuery.Append("</ExtendedData>");
                sbQuery.Append("</FunctionCredentials>");
                sbQuery.Append("<FunctionRequest>");
                sbQuery.Append("<Printer/>");
                sbQuery.Append("<Schema/>");
                sbQuery.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                sbQuery.Append("<ReportName>Customer Query</ReportName>");
                sbQuery.Append("<ReportExtractType/>");
                sbQuery.Append("</FunctionRequest>");
                sbQuery.Append("<FunctionData>");
                sbQuery.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                sbQuery.Append("<FunctionXMLIn>");
                sbQuery.Append("<Query>");
                sbQuery.Append("<Key>");
                sbQuery.Append("<FileType>RD</FileType>");
                sbQuery.Append("<FileName><![CDATA[" + Definition + "]]></FileName>");
                sbQuery.Append("</Key>");
                sbQuery.Append("</Query>");
                sbQuery.Append("</FunctionXMLIn>");
                sbQuery.Append("</FunctionData>");
                sbQuery.Append("</Report>");

                string result;
                result = clsHelper.callBOQuery(sbQuery.ToString());
                sbQuery = null;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Browse Button Code

        /// <summary>
        /// Shows the folder picker and copies its SelectedPath into the path box; the dialog result
        /// is not examined, so the box is set from SelectedPath whichever button closed the picker.
        /// </summary>
        private void FolderBrowser()
        {
            FolderBrowserDialog fbrSave = new FolderBrowserDialog();

            try
            {
                fbrSave.ShowDialog(this);

                txtExportConfiguration.Focus();
                txtExportConfiguration.SelectAll();
                // Setting Text fires TextChanged, so Save is enabled or disabled according to the
                // chosen path.
                txtExportConfiguration.Text = fbrSave.SelectedPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        #endregion

        /// <summary>
        /// Passes each caption through clsHelper.getTranslation and appends NodeText in braces to
        /// the title. For example, if "Export Report Configuration" comes back unchanged and
        /// NodeText is "Sales", the title is "Export Report Configuration {Sales}".
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                this.Text = clsHelper.getTranslation(this.Text) + " {" + NodeText + "}";
                grpExportReportConfiguration.Text = clsHelper.getTranslation(grpExportReportConfiguration.Text);
                btnSave.Text = clsHelper.getTranslation(btnSave.Text);
                btnClose.Text = clsHelper.getTranslation(btnClose.Text);
                lblExportConfiguration.Text = clsHelper.getTranslation(lblExportConfiguration.Text);
                // The path box starts with designer text, and translating it fires TextChanged,
                // which sets the Save button from the result.
                txtExportConfiguration.Text = clsHelper.getTranslation(txtExportConfiguration.Text);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the components created with this container, such as ilMain, so that Dispose
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblExportConfiguration;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtExportConfiguration;
        private System.Windows.Forms.ImageList ilMain;
        private System.Windows.Forms.GroupBox grpExportReportConfiguration;

        /// <summary>
        /// Disposes the container's components only on explicit disposal, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the handlers above. Save starts disabled and
        /// is the AcceptButton. Close is the CancelButton with DialogResult.Cancel, so Escape or a
        /// click closes the dialog when it is shown modally, without a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportReport));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblExportConfiguration = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.txtExportConfiguration = new System.Windows.Forms.TextBox();
            this.grpExportReportConfiguration = new System.Windows.Forms.GroupBox();
            this.grpExportReportConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(438, 77);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(519, 77);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lblExportConfiguration
            // 
            this.lblExportConfiguration.AutoSize = true;
            this.lblExportConfiguration.Location = new System.Drawing.Point(6, 26);
            this.lblExportConfiguration.Name = "lblExportConfiguration";
            this.lblExportConfiguration.Size = new System.Drawing.Size(155, 13);
            this.lblExportConfiguration.TabIndex = 2;
            this.lblExportConfiguration.Text = "Export configuration directory:";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new System.Drawing.Point(550, 21);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(28, 24);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.TabStop = false;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Black;
            this.ilMain.Images.SetKeyName(0, "Browse1.png");
            // 
            // txtExportConfiguration
            // 
            this.txtExportConfiguration.Location = new System.Drawing.Point(162, 23);
            this.txtExportConfiguration.Name = "txtExportConfiguration";
            this.txtExportConfiguration.Size = new System.Drawing.Size(382, 21);
            this.txtExportConfiguration.TabIndex = 1;
            this.txtExportConfiguration.TextChanged += new System.EventHandler(this.txtExportConfiguration_TextChanged);
            this.txtExportConfiguration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtExportConfiguration_KeyUp);
            // 
            // grpExportReportConfiguration
            // 
            this.grpExportReportConfiguration.Controls.Add(this.lblExportConfiguration);
            this.grpExportReportConfiguration.Controls.Add(this.btnBrowse);
            this.grpExportReportConfiguration.Controls.Add(this.txtExportConfiguration);
            this.grpExportReportConfiguration.Location = new System.Drawing.Point(10, 10);
            this.grpExportReportConfiguration.Name = "grpExportReportConfiguration";
            this.grpExportReportConfiguration.Size = new System.Drawing.Size(584, 61);
            this.grpExportReportConfiguration.TabIndex = 2;
            this.grpExportReportConfiguration.TabStop = false;
            this.grpExportReportConfiguration.Text = "Export report configuration";
            // 
            // frmExportReport
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(603, 108);
            this.Controls.Add(this.grpExportReportConfiguration);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Report Configuration";
            this.Load += new System.EventHandler(this.frmExportReport_Load);
            this.grpExportReportConfiguration.ResumeLayout(false);
            this.grpExportReportConfiguration.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
