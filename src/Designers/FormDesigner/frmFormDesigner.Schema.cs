/*
 * Turns report schemas, workflow table schemas or a general-ledger query reply into formItem
 * entries in formItemCollection, adds a tab of dynamic parameter panels from the service client,
 * and saves or restores the window's placement in clsHelper.xmlPreference. Each loader keeps an
 * element only when GetAppInfo or GetAppInfoFromXml yields a name=value list, then runs that list
 * through setAppInfo, setSimpleInfo or setSimpleInfoXML, and setEnumList. CheckIfFormExists loads
 * the shared xmlForm document that GetDynamicXmlNode queries later, so it must run first for
 * stored parameter queries to reach the service. CloseForm disposes the designer services these
 * methods share.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;

using SRS_Reporting_Services_Server;
using SRS_Reporting_Services_Server.ComboCollection;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using SRS_Reporting_Services_Server.SRSPerformance;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
	/// <summary>
	/// Summary description for frmFormDesigner.
	/// </summary>
	public partial class frmFormDesigner : System.Windows.Forms.Form
	{
		#region Methods
		/// <summary>
		/// Asks the service client which parameters the report needs and, when it reports dynamic
		/// parameters, builds a designer-owned "Dynamic parameters" tab from the generated panels.
		/// No tab is added on a service error, a null reply, no dynamic parameters or an empty
		/// parameter list.
		/// </summary>
		private void AddDynamicParameterTabPage()
		{
            // The service status check runs before the remote call so the call goes to a service
            // whose state has just been checked.
            CheckServiceStatus();

            var dynamicXmlNode = GetDynamicXmlNode();
            // Without a loaded ArrayOfParameterQueryInfo node the service receives null instead of
            // the stored query XML.
            var dynamicXml = (dynamicXmlNode != null) ? dynamicXmlNode.OuterXml : null;
		    var clientParameterContainer = client.CheckReportCrystalParameters(clsHelper.OperatorCodeToUse, clsHelper.operatorCode,
		                                                                       clsHelper.companyId, dynamicXml,
		                                                                       CrystalReport, SRSPerformance.clsSRSPerformance.DBName, SRSPerformance.clsSRSPerformance.DBSchema);
            // An error text in the reply is shown as a warning and ends the method, so a failed
            // check never leaves a half-built tab.
            if (clientParameterContainer != null && !string.IsNullOrEmpty(clientParameterContainer.ExceptionErrorMessage))
            {
                MessageBox.Show(clientParameterContainer.ExceptionErrorMessage,
                    clsHelper.getTranslation("Unable to Check Report Crystal Parameters", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return;
            }

            if (clientParameterContainer != null && clientParameterContainer.HaveDynamicParameters)
            {
                var paramFileds = clientParameterContainer.ClientParameterList;
                if (paramFileds != null && paramFileds.Count > 0)
                {
                    // The generated panel is only a source of child panels;
                    // AddDynamicParameterTabPageGroups empties it into the new tab.
                    var uiPanel = BELMEVELCrystalGuiClient.GuiGeneratorHelper.LoadUserInterface(paramFileds, true);
                    // Creating the tab through the designer host makes it a sited designer
                    // component, so it is named, selectable and serialized like the other designed
                    // controls.
                    CurrentTab = host.CreateComponent(typeof(TabPage)) as TabPage;
                    CurrentTab.Text = clsHelper.getTranslation("Dynamic parameters", false);
                    CurrentTab.AllowDrop = true;
                    CurrentTab.Dock = DockStyle.Top;
                    CurrentTab.AutoScroll = true;
                    // dynamicTabPage keeps a reference to this tab after CurrentTab moves on to
                    // other pages.
                    dynamicTabPage = CurrentTab;
                    AddDynamicParameterTabPageGroups(uiPanel, CurrentTab);

                    // The output options page's TabIndex is used as the insertion index, so the
                    // dynamic tab lands at that position; without an output options page it is
                    // appended last.
                    if (outputOptionsTabPage != null)
                        tabControl.TabPages.Insert(outputOptionsTabPage.TabIndex, CurrentTab);
                    else
                        tabControl.TabPages.Add(CurrentTab);

                    // The 15 pixels are added on top of the generated layout width. For example, a
                    // layout width of 600 gives 615; a form 500 wide becomes 615 by 455, while a
                    // form 700 wide is left alone. The height is always reset to 455 when
                    // widening.
                    var formMinWidth = BELMEVELCrystalGuiClient.GuiGeneratorHelper.GetUserInterfaceWidth(paramFileds) + 15;
                    if (form != null)
                    {
                        if (formMinWidth > form.Size.Width)
                            form.Size = new Size(formMinWidth, 455);
                    }
                }
            }
		}

        /// <summary>
        /// Returns the stored parameter query list from xmlForm, or null when the node is absent or
        /// the lookup throws, for example while xmlForm is still null before CheckIfFormExists has
        /// run.
        /// </summary>
        private XmlNode GetDynamicXmlNode()
		{
            try
            {
                return xmlForm.SelectSingleNode("//ReportForm/ArrayOfParameterQueryInfo");
            }
            catch
            {
                return null;
            }
		}

        /// <summary>
        /// Moves every Panel child of the generated panel into the tab, each wrapped in a new
        /// designer-created Panel. Children that are not Panels are removed and dropped.
        /// </summary>
        private void AddDynamicParameterTabPageGroups(Panel uiPanel, TabPage tabPage)
        {
            if (uiPanel == null)
                return;

            // The loop always works on index 0 and removes it each pass, so it ends once the
            // source is empty; without the RemoveAt a non-Panel child at index 0 would repeat
            // forever.
            while (uiPanel.Controls.Count > 0)
            {
                var panel = uiPanel.Controls[0] as Panel;
                uiPanel.Controls.RemoveAt(0);
                if (panel != null)
                {
                    // A new Guid as the component name gives each wrapper a name that cannot clash
                    // with existing designer components.
                    var pnl = host.CreateComponent(typeof(Panel), Guid.NewGuid().ToString()) as Panel;
                    pnl.Controls.Add(panel);
                    // The wrapper copies the inner panel's Dock and Size so the tab lays it out as
                    // the generator planned.
                    pnl.Dock = panel.Dock;
                    pnl.Size = panel.Size;
                    SetPanelQueryInfo(panel, pnl);

                    tabPage.Controls.Add(pnl);
                }
            }
        }

        /// <summary>
        /// Copies the parameter's query information onto the wrapper's Tag so it travels with the
        /// designed panel.
        /// </summary>
        private static void SetPanelQueryInfo(Panel panel, Panel markedPanel)
        {
            var fieldInfo = panel.Tag as BELMEVELCrystalGuiClient.Classes.GuiClientParameterField;

            // When the inner panel's Tag is not a parameter field object, the wrapper's Tag stays
            // unset.
            if (fieldInfo != null)
                markedPanel.Tag = fieldInfo.ClientFieldValue.QueryInfo;
        }

		/// <summary>
		/// Requests the stored control definition for ControlName from the back office through
		/// clsHelper.callBOQuery and returns the reply XML unchanged. The envelope matches
		/// getSchema's except for the key, which here uses FileType RC.
		/// </summary>
		private string getControl(string ControlName)
		{
			try
			{
                var tbl = new System.Text.StringBuilder();

                tbl.Append("<Report>");
                tbl.Append("<FunctionInformation>");
                tbl.Append("<FunctionMethod>Query</FunctionMethod>");
                tbl.Append("<FunctionObject>COMGET</FunctionObject>");
                tbl.Append("</FunctionInformation>");

                tbl.Append("<FunctionCredentials>");
                // Operator and company codes are wrapped in CDATA so their characters stay literal
                // inside the XML; the language code is inserted without that wrapping.
                tbl.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");//this is the operator code
                tbl.Append("<Password/>");
                tbl.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>"); //this is the company code
                tbl.Append("<CompanyPassword/>");
                tbl.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                tbl.Append("<LogLevel/>");
                tbl.Append("<ServiceAccount/>");
                tbl.Append("<ExtendedData>");
                tbl.Append("<Logon>");
                tbl.Append("<reporting>Y</reporting>");
                tbl.Append("</Logon>");
                tbl.Append("</ExtendedData>");
                tbl.Append("</FunctionCredentials>");
                
                tbl.Append("<FunctionRequest>");
                tbl.Append("<Printer/>");
                tbl.Append("<Schema/>");
                tbl.Append("<RouteTo>");
                tbl.Append("<Person>ADMIN</Person>");
                tbl.Append("</RouteTo>");
                tbl.Append("<ReportName>Customer Query</ReportName>");
                tbl.Append("<ReportExtractType/>");
                tbl.Append("</FunctionRequest>");

                tbl.Append("<FunctionData>");
                tbl.Append("<FunctionParameterXmlIn>");
                tbl.Append("<D>try</D>");
                tbl.Append("</FunctionParameterXmlIn>");

                tbl.Append("<FunctionXMLIn>");
    
                tbl.Append("<Query>");
                tbl.Append("<Key>");
                tbl.Append("<FileType>RC</FileType>");
                // The file name is the control name with a ctl_ prefix, so "Customer" is requested
                // as ctl_Customer.
                tbl.Append("<FileName><![CDATA[ctl_" + ControlName + "]]></FileName>");
                tbl.Append("</Key>");          
                tbl.Append("</Query>");

                tbl.Append("</FunctionXMLIn>");
                tbl.Append("</FunctionData>");
                tbl.Append("</Report>");

				string reportControlXML = clsHelper.callBOQuery(tbl.ToString());																 
				tbl = null;
				ControlName = null;

				return reportControlXML;
			}	
			catch(Exception eX)
			{
				throw eX;
			}
		}
		
		/// <summary>
		/// Disposes the design surface, undo engine, designed form, root designer, view, menu
		/// command service, docking pane manager and property grid, and clears the other designer
		/// fields. It can run only once: a second call throws on the already-null designSurface,
		/// and the exception is rethrown.
		/// </summary>
		private void CloseForm()
		{
			try
			{
				NodeName = null;
				NodeText = null;
				formItemCollection = null;
				comboItemCollection = null;
				// Each reference is disposed before being cleared, because once nulled it can no
				// longer be disposed.
				designSurface.Dispose();
				designSurface = null;
				host = null;
				serviceContainer = null;
				nameCreationService = null;
				codeDomComponentSerializationService = null;
				designerSerializationService = null;
				undoEngine.Dispose();
				undoEngine = null;
				selectionService = null;  
				form.Dispose();
				form = null;
				rootDesigner.Dispose();
				rootDesigner = null;
				view.Dispose();
				view = null; 
				menuCommandService.Dispose();
				menuCommandService = null;
				formPropSettings = null;
				tabControlPropSetting = null;
				tabPagePropSetting = null;
				groupBoxPropSetting = null;
				textBoxPropSetting = null;
				buttonPropSetting = null;
				checkBoxPropSetting = null;
				labelPropSetting = null;
				comboBoxPropSetting = null;
				radioButtonPropSetting = null;
				paneA = null;
				paneC = null;
				paneD = null;
				DockingPaneManager.Dispose();
				wndPropertyGrid.Dispose();
				
			}	
			catch(Exception eX)
			{
				throw eX;
			}
		}
		
		/// <summary>
		/// Loads the saved form definition for NodeName into the shared xmlForm field, replacing
		/// any earlier document, and rebuilds the designer from it when a non-empty Form element
		/// exists. Returns true only in that rebuilt case.
		/// </summary>
		private bool CheckIfFormExists()
		{
			try
			{
				bool check = false;
				xmlForm = new XmlDocument();
				xmlForm.LoadXml(clsHelper.GetForm(NodeName));

				XmlNode xNd = xmlForm.SelectSingleNode("//ReportForm");
				// A missing ReportForm element or Type attribute throws a NullReferenceException,
				// which is rethrown to the caller.
				string val = xNd.Attributes.GetNamedItem("Type").Value;
				
				// A Type of "0" is changed to "1" in the loaded document only; nothing is written
				// back here.
				if(val == "0")
				{
					xNd.Attributes.GetNamedItem("Type").Value = "1";
				}
				if(xmlForm.SelectSingleNode("//ReportForm/Form") == null)
				{
					check = false;
				}
				else
				{
					XmlNode node = xmlForm.SelectSingleNode("//ReportForm/Form");
					// A Form element with no children counts as no saved form, so the caller
					// starts from an empty design.
					if(node.HasChildNodes)
					{
						FormExistsBuild(node);
						check = true;
					}
					else
					{
						check = false;
					}
				}
				return check;
			}	
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Creates a fresh property-settings object for each of the ten designable control kinds,
		/// replacing any earlier ones; CloseForm clears the same ten fields.
		/// </summary>
		private void CreatePropertyGrid()
		{
			try
			{
				formPropSettings = new FormPropertySettings();
				tabControlPropSetting = new TabControlPropertySettings();
				tabPagePropSetting = new TabPropertySettings();
				groupBoxPropSetting = new GroupBoxPropertySettings();
				textBoxPropSetting = new TextBoxPropertySettings();
				buttonPropSetting = new ButtonPropertySettings();
				checkBoxPropSetting = new CheckBoxPropertySettings();
				labelPropSetting = new LabelPropertySettings();
				comboBoxPropSetting = new ComboBoxPropertySettings();
				radioButtonPropSetting = new RadioButtonPropertySettings();
			}	
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Asks whether to save the unsaved form. Returns true after saving on Yes, true without
		/// saving on No, and false on Cancel. Cancel is the default button, and closing a
		/// Yes/No/Cancel box also reports Cancel.
		/// </summary>
		private bool ValidateSaveForm()
		{
			try
			{
				bool check = false;

				DialogResult DL = MessageBox.Show(clsHelper.getTranslation(clsHelper.getError("420018"),false),
					clsHelper.getTranslation("Form not saved",false),
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button3);
				if(DL == DialogResult.Yes)
				{
					// If SaveForm throws, the exception is rethrown and no result is returned.
					SaveForm(true);
					check = true;
				}
				if(DL == DialogResult.No)
				{
					check = true;
				}
				if(DL == DialogResult.Cancel)
				{
					check = false;
				}
				return check;
			}
			catch(Exception eX)
			{
				throw eX;
			}
		}
		
		/// <summary>
		/// Writes the window state, location, size and docking layout into the DesignForm element
		/// of the operator preferences, creating the element on first use.
		/// </summary>
		private void UpdateFormPreference()
		{
			try
			{
				XmlNode xnFrom = null;
				// The DesignForm element is appended to the document element, so the preference
				// document must already have a root.
				if(clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignForm") == null)
				{
					xnFrom = clsHelper.xmlPreference.CreateElement("DesignForm");
					clsHelper.xmlPreference.DocumentElement.AppendChild(xnFrom);
				}
				xnFrom = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignForm");
				// Old attributes are cleared before the three are added again, so repeated saves
				// cannot append a duplicate attribute. Child elements such as DockingPane are kept
				// and reused.
				xnFrom.Attributes.RemoveAll();
				string formState = "0";

				// The stored numbers are FormWindowState values read back by SetRunFormLocation:
				// "2" is Maximized and "0" is Normal. A minimized window is stored as "0", so it
				// reopens in the normal state.
				switch(WindowState)
				{
					case FormWindowState.Maximized:
						formState = "2";
						break;
					case FormWindowState.Minimized:
						formState = "0";
						break;
					case FormWindowState.Normal:
						formState = "0";
						break;
				}
				
				XmlAttribute xA = clsHelper.xmlPreference.CreateAttribute("FormState");
				xA.Value = formState.ToString();
				xnFrom.Attributes.Append(xA);
				xA = null;

				xA = clsHelper.xmlPreference.CreateAttribute("Location");
				// Point.ToString writes text such as {X=10,Y=20}, and Size.ToString writes
				// {Width=800, Height=600}; clsHelper.getLocation and getSize read these strings
				// back.
				xA.Value = Location.ToString();
				xnFrom.Attributes.Append(xA);
				xA = null;

				xA = clsHelper.xmlPreference.CreateAttribute("Size");
				xA.Value = Size.ToString();
				xnFrom.Attributes.Append(xA);
				xA = null;

				XmlNode node;
				if(clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignForm/DockingPane") != null)
				{
					// InnerText stores the string as text, so the CDATA opening and closing
					// delimiters become part of the saved value rather than forming a CDATA
					// section.
					clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignForm/DockingPane").InnerText = "<![CDATA["+DockingPaneManager.SaveStateToString().ToString()+"]]>";
				}
				else
				{
					node = clsHelper.xmlPreference.CreateElement("DockingPane");
					node.InnerText = "<![CDATA["+DockingPaneManager.SaveStateToString().ToString()+"]]>";
					xnFrom.AppendChild(node);
				}
				xnFrom = null;
			}	 
			catch(Exception eX)
			{
				throw eX;
			}
		}
			
		/// <summary>
		/// Restores the window from the DesignForm preference element written by
		/// UpdateFormPreference, and does nothing when that element does not exist.
		/// </summary>
		private void SetRunFormLocation()
		{
			try
			{
				XmlNode xnFrmX = null;
				if(clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignForm") != null)
				{
					xnFrmX = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignForm");
				}
				else
				{
					return;
				}			
				if(xnFrmX != null)
				{	
					//window state fill
					WindowState = (FormWindowState)int.Parse(xnFrmX.Attributes.GetNamedItem("FormState").Value);
					
					// Location and Size are applied only to non-maximized windows. For example, a
					// stored FormState of "2" maximizes the form and ignores the saved bounds. A
					// missing FormState attribute throws and is rethrown.
					if(WindowState != FormWindowState.Maximized)
					{
						Location = clsHelper.getLocation(xnFrmX.Attributes.GetNamedItem("Location").Value);
						Size = clsHelper.getSize(xnFrmX.Attributes.GetNamedItem("Size").Value);
					}
				}
			}	 
			catch(Exception eX)
			{
				throw eX;
			}
		}
	 
		/// <summary>
		/// Fills formItemCollection from a workflow schema: from the variable-name XSD unless
		/// WFReportType is 2, otherwise from the XSD built for the tables listed in WFTables. Any
		/// exception is caught and discarded, so the collection keeps whatever items were added
		/// before the failure.
		/// </summary>
		private void LoadWFSchemaInCollection(string SchemaInName)
					{
						try 
						{
							// Both collections are replaced first, so earlier items are gone even
							// when loading fails.
							formItemCollection = new formCollection();
							comboItemCollection = new comboCollection();
							System.IO.TextReader txt = null;
							if(this.WFReportType != 2 )
							{
								txt = new System.IO.StringReader(clsHelper.GetXsdFromVariableNames(SchemaInName));
							}
							else 
							{
								System.Collections.Generic.List<string> filterTables = new System.Collections.Generic.List<string>();

								string[] tables = this.WFTables.Split(';');
								
								// The last split segment is skipped because the list is expected
								// to end with ';'. For example, "A;B;" splits into A, B and an
								// empty string and yields A and B, while "A;B" yields only A.
								for(int i = 0;i<tables.Length-1;i++)
								{
									filterTables.Add(tables[i]);
								}
                                // Without database connection settings, txt stays null.
                                if (clsHelper.SWSDBConnSettings != null)
                                    txt = new
                                        System.IO.StringReader(clsHelper.GetXsdFromTableNames(filterTables,
                                                                                              clsHelper.SWSDBConnSettings.
                                                                                                  ConnectionString));
							}
							System.Xml.Schema.XmlSchema sc = System.Xml.Schema.XmlSchema.Read(txt , new  System.Xml.Schema.ValidationEventHandler(SchemaInValidation));
							foreach(System.Xml.Schema.XmlSchemaObject scObj in sc.Items)
							{
								// Every top-level schema item is cast to an element; any other
								// item kind throws an InvalidCastException, which ends the load in
								// the empty catch.
								System.Xml.Schema.XmlSchemaElement previousSchemaElement = (System.Xml.Schema.XmlSchemaElement)scObj;
								// check that the annotation is not null (not sure if required)
								if (previousSchemaElement.Annotation != null)
								{
									//get the annotation for later processing
									System.Xml.Schema.XmlSchemaAnnotation previousSchemaElementAnnotation = previousSchemaElement.Annotation;
									//Get the app-info for the formItemCollection
									string[] appInfo = GetAppInfo(ref previousSchemaElementAnnotation);
									//if appInfo is null we ignore this element, otherweise we build the form item instance
									if(appInfo != null)
									{
										//ignore workflownames these are specific for this type of report
										if(previousSchemaElement.Name.ToLower() !=  "workflowname" && this.WFReportType != 2 )
										{
											// Except for report type 2, elements named
											// workflowname in any letter case are skipped.
											formItem fItem = new formItem();
											//now fill the form item with name and annotation(documentation)
											fItem.Name = previousSchemaElement.Name;
											fItem.Annotation = getAnnotation(ref previousSchemaElementAnnotation);					
											//now use the appInfo to fill the formItem further
											setAppInfo(ref fItem,ref appInfo);
											//set default data for FormItem
											setSimpleInfo(ref fItem,previousSchemaElement);							
											//now we add combo list values (enumeration)
											setEnumList(ref fItem,ref appInfo);
											//Add the formItem to the collection, but first we have to check if it is not an irrelevant item...
											formItemCollection.Add(fItem);										
											fItem = null;
										}
										// For report type 2, every element with screen app-info is
										// kept, workflowname included. The two branches exclude
										// each other through WFReportType, so no element is added
										// twice.
										if(this.WFReportType == 2)
										{
											formItem fItem = new formItem();
											//now fill the form item with name and annotation(documentation)
											fItem.Name = previousSchemaElement.Name;
											fItem.Annotation = getAnnotation(ref previousSchemaElementAnnotation);					
											//now use the appInfo to fill the formItem further
											setAppInfo(ref fItem,ref appInfo);
											//set default data for FormItem
											setSimpleInfo(ref fItem,previousSchemaElement);							
											//now we add combo list values (enumeration)
											setEnumList(ref fItem,ref appInfo);
											//Add the formItem to the collection, but first we have to check if it is not an irrelevant item...
											formItemCollection.Add(fItem);	
											fItem = null;
										
										}
									}
								}
							}
						}   
						catch(Exception )
						{}
					}
		
		/// <summary>
		/// Same element-to-formItem loop as the workflow loader, with the schema fetched by name
		/// through getSchema and no element filtered by name. Failures are rethrown, not swallowed.
		/// </summary>
		private void LoadSchemaInCollection(string SchemaInName)
		{
			try 
			{
				formItemCollection = new formCollection();
				comboItemCollection = new comboCollection();
				
				System.IO.TextReader txt = new System.IO.StringReader(getSchema(SchemaInName));
				System.Xml.Schema.XmlSchema sc = System.Xml.Schema.XmlSchema.Read(txt , new  System.Xml.Schema.ValidationEventHandler(SchemaInValidation));
				foreach(System.Xml.Schema.XmlSchemaObject scObj in sc.Items)
				{
					// The cast to XmlSchemaElement throws for any other kind of top-level schema
					// item, and the exception is rethrown.
					System.Xml.Schema.XmlSchemaElement previousSchemaElement = (System.Xml.Schema.XmlSchemaElement)scObj;
					// check that the annotation is not null (not sure if required)
					if (previousSchemaElement.Annotation != null)
					{
						//get the annotation for later processing
						System.Xml.Schema.XmlSchemaAnnotation previousSchemaElementAnnotation = previousSchemaElement.Annotation;
						//Get the app-info for the formItemCollection
						string[] appInfo = GetAppInfo(ref previousSchemaElementAnnotation);
						//if appInfo is null we ignore this element, otherweise we build the form item instance
						if(appInfo != null)
						{
							formItem fItem = new formItem();
							//now fill the form item with name and annotation(documentation)
							fItem.Name = previousSchemaElement.Name;
							fItem.Annotation = getAnnotation(ref previousSchemaElementAnnotation);					
							//now use the appInfo to fill the formItem further
							setAppInfo(ref fItem,ref appInfo);
							//set default data for FormItem
							setSimpleInfo(ref fItem,previousSchemaElement);							
							//now we add combo list values (enumeration)
							setEnumList(ref fItem,ref appInfo);
							//Add the formItem to the collection, but first we have to check if it is not an irrelevant item...
							formItemCollection.Add(fItem);										
							fItem = null;
						}
					}
				}
			}   
			catch(Exception eX)
			{
				throw eX;
			}
		}
		
		/// <summary>
		/// Builds form items for a general-ledger report from the reply of clsHelper.CallGenQrr.
		/// Ordinary QueryOptions children are added first. ReportCurrency, ReportTotalOnly,
		/// ReportZeroOnly and AvailableCompanies are then appended in that fixed order, each only
		/// if present. ValidateXmlElement keeps those four out of the first pass, so none is added
		/// twice.
		/// </summary>
		private void LoadXMLCollectionForReportTypeG(string ReportCode)
		{
			try 
			{
				formItemCollection = new formCollection();
				comboItemCollection = new comboCollection();
		
				XmlDocument xnDoc = new XmlDocument();
				xnDoc.LoadXml(clsHelper.CallGenQrr(ReportCode));	
				XmlNode xnReportPrompts = null;

				// A reply without QueryOptions produces empty collections, since the later paths
				// all sit under that element.
				if(xnDoc.SelectSingleNode("GLReportReader/QueryOptions") != null)
				{
					xnReportPrompts = xnDoc.SelectSingleNode("GLReportReader/QueryOptions");
					BuildFormControlsForTypeG(xnReportPrompts);
				}

				if(xnDoc.SelectSingleNode("GLReportReader/QueryOptions/ReportCurrency") != null)
				{
					xnReportPrompts = xnDoc.SelectSingleNode("GLReportReader/QueryOptions/ReportCurrency");
					SingleControl(xnReportPrompts);
				}

				if(xnDoc.SelectSingleNode("GLReportReader/QueryOptions/ReportTotalOnly") != null)
				{
					xnReportPrompts = xnDoc.SelectSingleNode("GLReportReader/QueryOptions/ReportTotalOnly");
					SingleControl(xnReportPrompts);
				}

				if(xnDoc.SelectSingleNode("GLReportReader/QueryOptions/ReportZeroOnly") != null)
				{
					xnReportPrompts = xnDoc.SelectSingleNode("GLReportReader/QueryOptions/ReportZeroOnly");
					SingleControl(xnReportPrompts);
				}

				if(xnDoc.SelectSingleNode("GLReportReader/QueryOptions/AvailableCompanies") != null )
				{
					xnReportPrompts = xnDoc.SelectSingleNode	("GLReportReader/QueryOptions/AvailableCompanies");
					SingleControl(xnReportPrompts);
				}

				xnDoc = null;
			}   
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Adds one form item for each QueryOptions child that ValidateXmlElement allows, removing
		/// a trailing ':' from both name and label. The child's inner text becomes the label.
		/// </summary>
		private void BuildFormControlsForTypeG(XmlNode xnReportPrompts)
		{
			try
			{
				foreach(XmlNode xn in xnReportPrompts)
				{	
					if(ValidateXmlElement(xn.Name))
					{
						string[] appInfo = GetAppInfoFromXml(xn.Name);
						formItem fItem = new formItem();
						fItem.Name = xn.Name;
						fItem.LabelText = xn.InnerText;
						if(fItem.Name.EndsWith(":"))
						{
							fItem.Name = fItem.Name.Substring(0,fItem.Name.Length-1);
						}
						if(fItem.LabelText.EndsWith(":"))
						{
							fItem.LabelText = fItem.LabelText.Substring(0,fItem.LabelText.Length-1);
						}
						fItem.Annotation = "";
						setAppInfo(ref fItem,ref appInfo);
						setSimpleInfoXML(ref fItem,ref appInfo);
						setEnumList(ref fItem,ref appInfo);
						formItemCollection.Add(fItem);
						fItem = null;
						// blGLPeriod is set inside GetAppInfoFromXml for period-style names. In
						// that case a companion "Period number" item is added. For example,
						// FromPeriod gets the period choice list, and then GLFromPeriod, which
						// starts with GL and contains PER, gets the 1 to 19 list. The flag is
						// cleared so the next child starts clean.
						if(this.blGLPeriod)
						{
							GLPeriod ++;
							BuilFormControl("GL" + xn.Name,"Period number");
							this.blGLPeriod = false;
						}
					}
				}
            }
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Returns false for the eight names reportcode, reportcurrency, reporttotalonly,
		/// reportzeroonly, availablecompanies, availablecurrencies, filter and maskvalue, compared
		/// case-insensitively. Every other name returns true.
		/// </summary>
		private bool ValidateXmlElement(string ElementName)
		{
			try
			{
				bool retValue = true;
				switch(ElementName.ToLower())
				{
					case "reportcode":
						retValue = false;
						break;
					case "reportcurrency":
						retValue = false;
						break;
					case "reporttotalonly":
						retValue = false;
						break;	
					case "reportzeroonly":
						retValue = false;
						break;	
					case "availablecompanies":
						retValue = false;
						break;				
					case "availablecurrencies":
						retValue = false;
						break;				
					case "filter":
						retValue = false;
						break;				
					case "maskvalue":
						retValue = false;
						break;				
				}
				return retValue;
			}
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Adds a single form item with an explicit name and label, processed like a QueryOptions
		/// child but with no period follow-up item.
		/// </summary>
		private void BuilFormControl(string ControlName, string ControlText)
		{
			try
			{
				string[] appInfo = GetAppInfoFromXml(ControlName);
				formItem fItem = new formItem();
				fItem.Name = ControlName;
				fItem.LabelText = ControlText;
				if(fItem.Name.EndsWith(":"))
				{
					fItem.Name = fItem.Name.Substring(0,fItem.Name.Length-1);
				}
				if(fItem.LabelText.EndsWith(":"))
				{
					fItem.LabelText = fItem.LabelText.Substring(0,fItem.LabelText.Length-1);
				}
				fItem.Annotation = "";
				setAppInfo(ref fItem,ref appInfo);
				setSimpleInfoXML(ref fItem,ref appInfo);
				setEnumList(ref fItem,ref appInfo);
				formItemCollection.Add(fItem);
				fItem = null;
			}
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Adds the form item for one of the separately handled general-ledger options.
		/// </summary>
		private void SingleControl(XmlNode xnReportPrompt)
		{
			try
			{
				string[] appInfo = GetAppInfoFromXml(xnReportPrompt.Name);
				formItem fItem = new formItem();
				fItem.Name = xnReportPrompt.Name;
				// The three report flags use their element name as the label, AvailableCompanies
				// uses a fixed label, and any other element uses its inner text.
				switch(xnReportPrompt.Name.ToLower())
				{
					case "reportcurrency":
						fItem.LabelText = xnReportPrompt.Name;
						break;	
					case "reporttotalonly":
						fItem.LabelText = xnReportPrompt.Name;
						break;	
					case "reportzeroonly":
						fItem.LabelText = xnReportPrompt.Name;
						break;
					case "availablecompanies":
						fItem.LabelText = "Select companies";
						break;	
					default:
						fItem.LabelText = xnReportPrompt.InnerText;
						break;
				}				
				if(fItem.Name.EndsWith(":"))
				{
					fItem.Name = fItem.Name.Substring(0,fItem.Name.Length-1);
				}
				if(fItem.LabelText.EndsWith(":"))
				{
					fItem.LabelText = fItem.LabelText.Substring(0,fItem.LabelText.Length-1);
				}
				fItem.Annotation = "";
				setAppInfo(ref fItem,ref appInfo);
				setSimpleInfoXML(ref fItem,ref appInfo);
				setEnumList(ref fItem,ref appInfo);
				formItemCollection.Add(fItem);
				fItem = null;
			}
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Fetches a schema document by name from the back office through clsHelper.callBOQuery. It
		/// sends the same request envelope as getControl, keyed by FileType SC and the schema name
		/// as given.
		/// </summary>
		public static string getSchema(string SchemaName)
		{
			try
			{
                var tbl = new System.Text.StringBuilder();

                tbl.Append("<Report>");
                tbl.Append("<FunctionInformation>");
                tbl.Append("<FunctionMethod>Query</FunctionMethod>");
                tbl.Append("<FunctionObject>COMGET</FunctionObject>");
                tbl.Append("</FunctionInformation>");

                tbl.Append("<FunctionCredentials>");
                tbl.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");//this is the operator code
                tbl.Append("<Password/>");
                tbl.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>"); //this is the company code
                tbl.Append("<CompanyPassword/>");
                tbl.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                tbl.Append("<LogLevel/>");
                tbl.Append("<ServiceAccount/>");
                tbl.Append("<ExtendedData>");
                tbl.Append("<Logon>");
                tbl.Append("<reporting>Y</reporting>");
                tbl.Append("</Logon>");
                tbl.Append("</ExtendedData>");
                tbl.Append("</FunctionCredentials>");
                
                tbl.Append("<FunctionRequest>");
                tbl.Append("<Printer/>");
                tbl.Append("<Schema/>");
                tbl.Append("<RouteTo>");
                tbl.Append("<Person>ADMIN</Person>");
                tbl.Append("</RouteTo>");
                tbl.Append("<ReportName>Customer Query</ReportName>");
                tbl.Append("<ReportExtractType/>");
                tbl.Append("</FunctionRequest>");

                tbl.Append("<FunctionData>");
                tbl.Append("<FunctionParameterXmlIn>");
                tbl.Append("<D>try</D>");
                tbl.Append("</FunctionParameterXmlIn>");

                tbl.Append("<FunctionXMLIn>");
    
                tbl.Append("<Query>");
                tbl.Append("<Key>");
                tbl.Append("<FileType>SC</FileType>");
                tbl.Append("<FileName><![CDATA[" + SchemaName + "]]></FileName>");
                tbl.Append("</Key>");          
                tbl.Append("</Query>");

                tbl.Append("</FunctionXMLIn>");
                tbl.Append("</FunctionData>");
                tbl.Append("</Report>");

				string reportSchemaXML = clsHelper.callBOQuery(tbl.ToString());
				SchemaName = null;
				tbl = null;
				return reportSchemaXML;
			}   
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Returns the whole ';'-separated Source of the first app-info entry that has a screenItem
		/// pair, or null. For example, "screenItem=Y;browse=TblX" is returned as two entries, while
		/// "screenItem=N;browse=TblX" gives null.
		/// </summary>
		private string[] GetAppInfo(ref System.Xml.Schema.XmlSchemaAnnotation elementAnnotation)
		{
			try
			{
				string[] returnAppInfo = null;

				foreach(System.Xml.Schema.XmlSchemaObject annotationObject in elementAnnotation.Items)  
				{
					if(annotationObject is System.Xml.Schema.XmlSchemaAppInfo)
					{
						System.Xml.Schema.XmlSchemaAppInfo previousSchemaApplicationInformation = (System.Xml.Schema.XmlSchemaAppInfo) annotationObject;
						if(previousSchemaApplicationInformation != null)
						{
							if (previousSchemaApplicationInformation.Source != null)
							{       
								// A Source with no ';' is a single entry, so it never yields a
								// list, even "screenItem=Y". Entries without a screenItem pair are
								// passed over, and the search moves on to the next app-info.
								string[] appInfoPair = previousSchemaApplicationInformation.Source.Split(';');
								//check if appInfo string has legal element
								if(appInfoPair.Length>1)
								{
									foreach(string appInfo in appInfoPair)
									{
										string[] Name_Value_Pair = appInfo.Split('=');
										
										// Only the first screenItem pair decides the result; its
										// value is compared without regard to letter case.
										if(Name_Value_Pair[0].ToLower() ==  "screenitem")
										{
											if(Name_Value_Pair[1].ToUpper() == "Y")
											{
												return appInfoPair;//not null! we must build a form item!
											}
											else
											{
												return null;
											}
										}
									}
								}
							}
						}
					}
				}
				return returnAppInfo;
			}   
			catch(Exception eX)
			{
				throw eX;
			}
		}

        /// <summary>
        /// Builds a name=value list for a general-ledger element from patterns in its name. Apart
        /// from the GL period case, which returns early, later matching tests overwrite earlier
        /// ones. For example, a name containing both PER and DATE ends with the date list, though
        /// blGLPeriod stays set.
        /// </summary>
        private string[] GetAppInfoFromXml(string XmlElementName)
		{
			try
			{
				// When no branch below matches, a single "screenItem=Y" entry is returned, because
				// callers pass it to setAppInfo, whose AppInfo.Length check needs a non-null array.
				string[] returnAppInfo = null;
				string appInfoPair = null;

				//{ Dates
				if(XmlElementName.ToUpper().Contains("GLPER") || (XmlElementName.ToUpper().StartsWith("GL") && XmlElementName.ToUpper().Contains("PER")))
				{
					// Builds "1=1;" through "19=19;". The split yields 20 entries, the last one
					// empty.
					for(int i = 1; i < 20; i ++)
					{
						appInfoPair = appInfoPair + i + "=" + i + ";";
					}

					string[] appInfoPairNew = appInfoPair.Split(';');
					return appInfoPairNew;
				}

				if(XmlElementName.ToUpper().Contains("PER"))
				{
					appInfoPair = @"C=Current period;P=Previous period;Y=Year end Period;L=Closing period;N=Period number";
					returnAppInfo = appInfoPair.Split(';');
					// This flag tells BuildFormControlsForTypeG to add the companion GL
					// period-number item after this one.
					this.blGLPeriod = true;
				}
				if(XmlElementName.ToUpper().Contains("QTR"))
				{
					appInfoPair = @"C=Current quarter;P=Previous quarter;1=First quarter;2=Second quarter;3=Third quarter;4=Fourth quarter";
					returnAppInfo = appInfoPair.Split(';');
				}
				// Builds "C=Current year;" followed by "1=Previous year 1;" through "9=Previous
				// year 9;", giving 11 entries after the split, the last one empty.
				if(XmlElementName.ToUpper().Contains("YEAR"))
				{
					appInfoPair = @"C=Current year;";
					for(int i = 1; i <= 9; i ++)
					{
						appInfoPair = appInfoPair + i +"=" + "Previous year " + i.ToString() + ";";
					}

					returnAppInfo = appInfoPair.Split(';');
				}
				// The browse value {date} becomes the item's BrowseTableName in setAppInfo.
				if(XmlElementName.ToUpper().Contains("DATE"))
				{
					appInfoPair = @"screenItem=Y;browse={date}";
					returnAppInfo = appInfoPair.Split(';');
				}
				//}
				//{ Value
				if(XmlElementName.ToUpper().Contains("VAL"))
				{
					appInfoPair = @"screenItem=Y";
					returnAppInfo = appInfoPair.Split(';');
				}
				//}
				//{ Text
				if(XmlElementName.ToUpper().Contains("TEXT"))
				{
					appInfoPair = @"screenItem=Y";
					returnAppInfo = appInfoPair.Split(';');
				}
				//}
				//{ Mask
				if(XmlElementName.ToUpper().Contains("MASK"))
				{
					appInfoPair = @"screenItem=Y";
					returnAppInfo = appInfoPair.Split(';');
				}
				//}
				//{ Currency
				if(XmlElementName.ToUpper().Contains("CURRENCY"))
				{
					appInfoPair = @"screenItem=Y;browse=TblCurrency";
					returnAppInfo = appInfoPair.Split(';');
				}
				//}
				//{ Booleans
				if(XmlElementName.ToLower() == "reporttotalonly")
				{
					appInfoPair = @"screenItem=Y;Y=Yes;N=No";
					returnAppInfo = appInfoPair.Split(';');
				}
				if(XmlElementName.ToLower() == "reportzeroonly")
				{
					appInfoPair = @"screenItem=Y;Y=Yes;N=No";
					returnAppInfo = appInfoPair.Split(';');
				}
				if(XmlElementName.ToLower() == "availablecompanies")
				{
					// The Current company label is translated before it is placed in the list, so
					// translated text containing ';' or '=' would split into extra entries.
					appInfoPair = @"screenItem=Y;browse=NULLG;0="+ clsHelper.getTranslation("Current company",false) +";L=List";
					returnAppInfo = appInfoPair.Split(';');
				    // Matching AvailableCompanies also copies this form's ReportType into the
				    // shared clsHelper.ReportType.
				    clsHelper.ReportType = ReportType;
				}
				//}
				if(returnAppInfo == null)
				{
					returnAppInfo = @"screenItem=Y".Split(';');
				}
				return returnAppInfo;
			}   
			catch(Exception eX)
			{
				throw eX;
			}
		}
	
		/// <summary>
		/// Starts from a translated no-documentation text. Each documentation entry with markup
		/// replaces it with the joined inner text of its nodes, so with several entries the last
		/// non-empty one wins.
		/// </summary>
		private string getAnnotation(ref System.Xml.Schema.XmlSchemaAnnotation elementAnnotation)
		{
			try
			{
				string elementAnnotationDocumention = clsHelper.getTranslation("There is currently no documentation for this form item",false);
				foreach(System.Xml.Schema.XmlSchemaObject annotationObject in elementAnnotation.Items)  
				{
					if(annotationObject is System.Xml.Schema.XmlSchemaDocumentation) 
					{
						System.Xml.Schema.XmlSchemaDocumentation previousSchemaDocumentation = (System.Xml.Schema.XmlSchemaDocumentation) annotationObject;
						if (previousSchemaDocumentation.Markup.Length > 0) 
						{
							elementAnnotationDocumention = "";
							foreach(System.Xml.XmlNode annotationNode in previousSchemaDocumentation.Markup)
								elementAnnotationDocumention = elementAnnotationDocumention + annotationNode.InnerText;
						}
					}
				}
				return elementAnnotationDocumention;
			}   
			catch(Exception eX)
			{
				throw eX;
			}
		}

		/// <summary>
		/// Copies recognized app-info keys, matched case-insensitively, onto the form item. A list
		/// with one entry, such as "screenItem=Y", sets nothing.
		/// </summary>
		private void setAppInfo(ref formItem formItemNew,ref string[] AppInfo)
		{
			try
			{
				// Entries are handled in list order. For repeated keys, the last value wins for
				// value fields, while name suffixes are appended once per occurrence.
				if(AppInfo.Length > 1)
				{
					// Split the appInfo into pairs
					foreach(string appInfoPair in AppInfo)
					{
						// split the pair into its components: Name and Value
						string[] Name_Value_Pair = appInfoPair.Split('=');

						// Only the text up to a second '=' is kept as the value, so "browse=a=b"
						// stores "a".
						if(Name_Value_Pair[0].ToLower() ==  "browse")
						{
							formItemNew.BrowseTableName = Name_Value_Pair[1];
						}
                        if (Name_Value_Pair[0].ToLower() == "browsefilter")
						{
							formItemNew.BrowseFilter = Name_Value_Pair[1];
						}
						if(Name_Value_Pair[0].ToLower() ==  "browsefilterbrowse")
						{
							formItemNew.BrowseFilterTableName = Name_Value_Pair[1];
						}
						if(Name_Value_Pair[0].ToLower() ==  "browsefiltercolumn")
						{
							formItemNew.BrowseFilterColumn = Name_Value_Pair[1];
						}
						if(Name_Value_Pair[0].ToLower() ==  "browsefiltercolumnvalue")
						{
							formItemNew.BrowseFilterColumnValue = Name_Value_Pair[1];
						}
						if(Name_Value_Pair[0].ToLower() ==  "key")
						{
							formItemNew.isKey = true;
							// The key marker changes the item name. For example, Customer becomes
							// Customer0key0, and with a later salhistorysumctl entry it becomes
							// Customer0key0shsctl.
							formItemNew.Name = formItemNew.Name + "0key0"; //to deal with duplicate keys in xml
						}
						if(Name_Value_Pair[0].ToLower() ==  "revrel")
						{
							formItemNew.HasRevRel = true;
						}
						if(Name_Value_Pair[0].ToLower() ==  "salhistorysumctl")
						{
							formItemNew.SalHistorySumCtl = true;
							formItemNew.Name = formItemNew.Name + "shsctl";
						}
						if(Name_Value_Pair[0].ToLower() ==  "startat")
						{
							formItemNew.StartAt = Name_Value_Pair[1];
						}
					}
				}
			}   
			catch(Exception eX)
			{
				throw eX;
			}
		}
		#endregion
	}
}
