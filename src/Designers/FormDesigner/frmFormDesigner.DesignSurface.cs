/*
 * Builds the report form designer's supporting data and UI. Each report form item gets its enum
 * codes and a simple/complex flag, taken either from a string array by matching the item's name or
 * from an XML schema element; the display text for those codes then comes from "code=text" pairs.
 * The tree view of report and standard controls is filled from formItemCollection. A DesignSurface
 * is created with its services, a root Form and a TabControl, and selection and component-change
 * events are hooked. For a selected component, the code fills settings objects, rebuilds the
 * property grid and turns menu items on or off. Errors are caught and rethrown to the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using TrialBalanceApplication;
using SRS_Reporting_Services_Server.Designers.FormDesigner;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.XPath;

using System.Collections.Generic;
using Color = System.Drawing.Color;


namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
	public partial class frmFormDesigner : System.Windows.Forms.Form
	{

		#region Enum Helpers

		/// <summary>
		/// Fills Enum column 0 from AppInfo by testing the item's name against several independent
		/// conditions, not else-if branches. EnumCount is reset once at the start, so a name that
		/// matches more than one condition collects entries from each matching block. A name that
		/// matches none ends with EnumCount 0 and IsSimple true. Each code is the first character
		/// of an entry, so an empty entry makes Substring throw.
		/// </summary>
		void setSimpleInfoXML(ref  formItem formItemNew, ref String[] AppInfo)
		{
			try
			{
				Boolean fIsSimple = true;
				
				formItemNew.EnumCount = 0;
				if(formItemNew.Name.ToLower().Contains("per"))
				{
					// GL period names skip the last AppInfo entry and take two characters from
					// index 9 onward, one before that. Example: with 12 entries, entries 0 to 10
					// are used, entry 9 "10=..." gives "10", and entry 3 "4=..." gives "4".
					if(formItemNew.Name.ToUpper().Contains("GLPER") || (formItemNew.Name.ToUpper().StartsWith("GL") && formItemNew.Name.ToUpper().Contains("PER")))
					{
						for (int i = 0; i < (AppInfo.Length-1) ; i++)
					    {

							if(i>=9)
							{
								formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,2);
							}
							else
							{
								formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,1);
							}
							
							formItemNew.EnumCount += 1;
					    }
					}
					else
					{
						// Other names containing "per" take one character from every entry, the
						// last included.
						for (int i = 0; i < (AppInfo.Length) ; i++)
						{
							formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,1);
							formItemNew.EnumCount += 1;
						}
					}
					
					fIsSimple = true;
				}
				if(formItemNew.Name.ToLower().Contains("year"))
				{
				    // Year and quarter lists, like GL periods, leave out the final AppInfo entry.
				    for (int i = 0; i < (AppInfo.Length-1) ; i++)
				    {

					    formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,1);
					    formItemNew.EnumCount += 1;
				    }
				    fIsSimple = true;
				}
				if(formItemNew.Name.ToLower().Contains("qtr"))
				{
				    for (int i = 0; i < (AppInfo.Length-1) ; i++)
				    {

					    formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,1);
					    formItemNew.EnumCount += 1;
				    }
				    fIsSimple = true;
				}
				if(formItemNew.Name.ToLower().Contains("reporttotalonly"))
				{
					// Both report-only flags skip the first AppInfo entry and use the rest.
					for (int i = 1; i < (AppInfo.Length) ; i++)
					{
						formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,1);
						formItemNew.EnumCount += 1;
					}
					fIsSimple = true;
				}
				if(formItemNew.Name.ToLower().Contains("reportzeroonly"))
				{
					for (int i = 1; i < (AppInfo.Length) ; i++)
					{
						formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,1);
						formItemNew.EnumCount += 1;
					}
					fIsSimple = true;
				}
				if(formItemNew.Name.ToLower().Equals("availablecompanies"))
				{
					// An exact name match is required here. Entries start at index 2, and the item
					// is marked not simple even when no entries are added. FilterValueEnumed is
					// cleared only if at least one entry is read.
					for (int i = 2; i < (AppInfo.Length); i++)
					{
                        formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0, 1);
						formItemNew.EnumCount++;
						formItemNew.FilterValueEnumed = false;
					}
                    fIsSimple = false;
				}
				if(formItemNew.Name.ToLower().Equals("reportcurrency"))
				{
					// Report currency also starts at index 2 but stays simple.
					for (int i = 2; i < (AppInfo.Length) ; i++)
					{
						formItemNew.Enum[formItemNew.EnumCount, 0] = AppInfo[i].Substring(0,1);
						formItemNew.EnumCount += 1;
					}
					fIsSimple = true;
				}
			
				formItemNew.IsSimple = fIsSimple;
			}
			catch(Exception errMsg)
			{
				throw errMsg;
			}
		}
	
    	///<summary>
		///
		///Method to define enum string list 
		///
		///</summary>
    	void setSimpleInfo(ref formItem formItemNew, XmlSchemaElement schemaElement)
    	{
    		try
    		{
    			
    			// Only inline types are read; an element that has no inline SchemaType is marked
    			// simple, and its enum counts are left untouched.
    			Boolean fIsSimple = true;

    			if (schemaElement.SchemaType != null) 
    			{
    				if (schemaElement.SchemaType is XmlSchemaSimpleType)
    				{
    					XmlSchemaSimpleType simpleType = (XmlSchemaSimpleType)schemaElement.SchemaType;
    					if (simpleType.Content is XmlSchemaSimpleTypeRestriction) 
    					{
    						XmlSchemaSimpleTypeRestriction simpleTypeRestriction = (XmlSchemaSimpleTypeRestriction)simpleType.Content;
    						// EnumCount is reset only when a restriction exists, so a simple type
    						// without one keeps its earlier count. Enumeration facets are copied
    						// in schema order.
    						formItemNew.EnumCount = 0;
    						foreach (XmlSchemaObject obj in simpleTypeRestriction.Facets) 
    						{
    							if (obj is XmlSchemaEnumerationFacet)
    							{
    								XmlSchemaEnumerationFacet enumFasset  = (XmlSchemaEnumerationFacet)obj;
    								formItemNew.Enum[formItemNew.EnumCount, 0] = enumFasset.Value;
    								formItemNew.EnumCount++;
    							}
    						}
    					}
    					fIsSimple = true;
    				} 
    				else if (schemaElement.SchemaType is XmlSchemaComplexType)
    				{
    					XmlSchemaComplexType complexType = (XmlSchemaComplexType)schemaElement.SchemaType;
    					fIsSimple = false;
    					// In a complex type, the first attribute with an inline type fills Enum.
    					// Every later one fills FilterValueEnum, and each of those resets
    					// EnumCountFilterValue, so only the last such attribute's facets remain.
    					Boolean fEname = true;
    					foreach (XmlSchemaAttribute schemaAttribute in complexType.Attributes) 
    					{
    						if (schemaAttribute.SchemaType != null)
    						{
    							XmlSchemaSimpleType simpleType = schemaAttribute.SchemaType;
    							if (simpleType.Content is XmlSchemaSimpleTypeRestriction)
    							{
    								XmlSchemaSimpleTypeRestriction simpleTypeRestriction = (XmlSchemaSimpleTypeRestriction)simpleType.Content;
    								if (fEname) 
    								{
    									formItemNew.EnumCount = 0;
    								}
    								else 
    								{
    									formItemNew.EnumCountFilterValue = 0;
    								}
    								foreach (XmlSchemaObject obj in simpleTypeRestriction.Facets) 
    								{
    									XmlSchemaEnumerationFacet enumFasset  = obj as XmlSchemaEnumerationFacet;
    									if (enumFasset == null) continue;
    									if (fEname) 
    									{
    										formItemNew.Enum[formItemNew.EnumCount, 0] = enumFasset.Value;
    										formItemNew.EnumCount++;
    										// FilterValueEnumed ends true only if a later
    										// attribute contributed facets after the first one's
    										// were read.
    										formItemNew.FilterValueEnumed = false;
    									}
    									else 
    									{
    										formItemNew.FilterValueEnum[formItemNew.EnumCountFilterValue, 0] = enumFasset.Value;
    										formItemNew.EnumCountFilterValue++;
    										formItemNew.FilterValueEnumed = true;
    									}
    								}
    							}
    							// The switch to filter values happens after the first attribute
    							// that has an inline type, even if that type had no restriction
    							// and gave no codes.
    							fEname = false;
    						}
    					}
    				}
    			}
    			formItemNew.IsSimple = fIsSimple;
    			schemaElement = null;
    		}	
    		catch (Exception errMsg)
    		{
    			throw errMsg;
    		}
    	}
    	
		/// <summary>
    	/// Method to set enum array list
		/// </summary>
		void setEnumList(ref formItem formItemNew, ref string [] AppInfo)
		{
			try
			{
				// An empty AppInfo leaves column 1 unchanged. Otherwise, each non-empty code in
				// column 0 is compared with the trimmed text before '=' in every AppInfo item, and
				// on a match the trimmed text after '=' goes into column 1. Later matches
				// overwrite earlier ones. Example: code "Y" with items "Y=Yes" and "N=No" gives
				// "Yes".
				if (AppInfo . Length >0)
				{
					//for name
					for (int iCount = 0; iCount < formItemNew.EnumCount; iCount++) 
					{
						if(formItemNew.Enum[iCount,0] != "" && formItemNew.Enum [iCount,0] != null)
						{
							string sEnum = formItemNew.Enum[iCount,0].Trim();
							foreach (string appItem in AppInfo)
							{
								// An item with no '=' splits into one part, so if its whole text
								// equals a code, reading strs[1] throws.
								string[] strs = appItem.Split('=');
								if (sEnum == strs[0].Trim())
								{
									// When the item has filter values, code "A" takes its text
									// only if that text is "all" in any case: "A=All" is stored,
									// while "A=Annual" leaves column 1 as it was.
									if (formItemNew.FilterValueEnumed)
									{
										if (strs[0].Trim() == "A")
										{
											if (strs[1].Trim().ToLower() == "all")
											{
												formItemNew.Enum[iCount, 1] = strs[1].Trim();
											}
										}
										else
										{
											formItemNew.Enum[iCount, 1] = strs[1].Trim();       
										}
									}
									else
									{
                                        formItemNew.Enum[iCount, 1] = strs[1].Trim();                                        
									}
								}

							}
						}
					}
					// For From range and to range
					if (formItemNew.FilterValueEnumed == true)
					{
						// Filter value codes get their text by the same lookup, without the "A"
						// rule.
						for (int iCount = 0; iCount < formItemNew.EnumCountFilterValue; iCount++) 
						{
							if(formItemNew.FilterValueEnum[iCount,0] != "" && formItemNew.FilterValueEnum [iCount,0] != null)
							{
								string sEnum = formItemNew.FilterValueEnum[iCount,0].Trim();
								foreach (string appItem in AppInfo)
								{
									string[] strs = appItem.Split('=');
									if (sEnum == strs[0].Trim())
									{
										formItemNew.FilterValueEnum[iCount, 1] = strs[1].Trim();
									}
								}
							}
						}  
					}
				}
			}
			catch(Exception errMsg)
			{
				throw errMsg;
			}
		}
	
		
		#endregion


		#region Design Surface Evnets

		#region "Tree View Node Creation Functions"

		private void LoadTreeview(string ReportType)
		{
			try
			{
				// The indexes used below assume the tree was empty, because Nodes.Add appends and
				// Nodes[0] must be this root. Report Controls must be added before Standard
				// Controls, as AddStandardControls writes into Nodes[0].Nodes[1].
				trvDesigner.Nodes.Add(NodeName, NodeText, 0, 0);
				trvDesigner.Nodes[0].ForeColor = Color.Blue;

				trvDesigner.Nodes[0].Nodes.Add("ReportControls", clsHelper.getTranslation("Report Controls", false) , 1, 1);
				trvDesigner.Nodes[0].Nodes[0].ForeColor = Color.Blue;

				// Only types S, W and G list report items; both branches call the same method, and
				// any other type leaves the Report Controls group empty.
				if(ReportType == "S" || ReportType == "W")
				{
					AddReportControls();
				}
				if(ReportType == "G")
				{
					AddReportControls();
				}

				trvDesigner.Nodes[0].Nodes.Add("StandardControls" , clsHelper.getTranslation("Standard Controls", false ) , 1, 1);
				trvDesigner.Nodes[0].Nodes[1].ForeColor = Color.Blue;
				AddStandardControls();

				trvDesigner.Nodes[0].Expand();
				
				trvDesigner.Nodes[0].Nodes[0].Expand();
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		private void AddReportControls()
		{
			try
			{
				TreeNode newItemAdd;
				foreach(formItem objFormItem in formItemCollection)
				{
					newItemAdd = new TreeNode();
					newItemAdd.Name = objFormItem.Name;
					// ReportType here is the class member, not LoadTreeview's parameter. For type
					// G, the translated LabelText replaces the "::"-prefixed name lookup.
					newItemAdd.Text = clsHelper.getTranslation("::" + objFormItem.Name, false);
					if (ReportType == "G")
					{
						newItemAdd.Text = clsHelper.getTranslation(objFormItem.LabelText, false);
					}
					// Image 6 marks a simple item with no codes, 7 a simple pair made only of Y
					// and N, and 8 any other list. Example: codes {"Y","N"} give 7, and {"Y","A"}
					// give 8. A simple item with one code, or a complex item with fewer than two,
					// matches none of these and keeps the node's default image.
					if (objFormItem.EnumCount == 0 && objFormItem.IsSimple)
					{
						newItemAdd.ImageIndex = 6;
					}
					if (objFormItem.EnumCount == 2 && objFormItem.IsSimple)
					{
						if (objFormItem.Enum[0 ,0] == "Y" || objFormItem.Enum[0 ,0] == "N")
						{
                            if (objFormItem.Enum[1, 0] == "Y" || objFormItem.Enum[1, 0] == "N")
							{
                                newItemAdd.ImageIndex = 7;
							}
							else
							{
                                newItemAdd.ImageIndex = 8;
							}
						}
						else
						{
							newItemAdd.ImageIndex = 8;
						}
					}
					if (objFormItem.EnumCount > 2 && objFormItem.IsSimple)
					{
						newItemAdd.ImageIndex = 8;
					}
					if (objFormItem.EnumCount >= 2 && !objFormItem.IsSimple)
					{
						newItemAdd.ImageIndex = 8;
					}
			
					// The selected image is set to match, so the icon does not change when the
					// node is clicked.
					newItemAdd.SelectedImageIndex = newItemAdd.ImageIndex;

					trvDesigner.Nodes[0].Nodes[0].Nodes.Add(newItemAdd);
				}
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}
			
		private void AddStandardControls()
		{
			try
			{
				trvDesigner.Nodes[0].Nodes[1].Nodes.Add("StandardTabPage", clsHelper.getTranslation("Tab Page", false ), 2, 2);
				trvDesigner.Nodes[0].Nodes[1].Nodes.Add("StandardLabel", clsHelper.getTranslation("Label", false) , 3, 3);
				trvDesigner.Nodes[0].Nodes[1].Nodes.Add("StandardGroupBox", clsHelper.getTranslation("Group Box", false), 4, 4);
				trvDesigner.Nodes[0].Nodes[1].Nodes.Add("StandardReportOptions", clsHelper.getTranslation("Output Options", false), 5, 5);
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		private void AddCrystalReportControls()
		{
			try
			{
				// This needs a third child group under the root, but LoadTreeview creates only
				// two, so Nodes[2] must be added before this runs.
				trvDesigner.Nodes[0].Nodes[2].Nodes.Add("ctlAllSingle" , clsHelper.getTranslation("All, Single" , false), 4, 4);
				trvDesigner.Nodes[0].Nodes[2].Nodes.Add("ctlAllSingleRange" , clsHelper.getTranslation("All, Single, Range", false) , 4, 4);
				trvDesigner.Nodes[0].Nodes[2].Nodes.Add("ctlAllSingleList" , clsHelper.getTranslation("All, Single, List", false), 4, 4);
				trvDesigner.Nodes[0].Nodes[2].Nodes.Add("ctlAllSingleRangeList", clsHelper.getTranslation("All, Single, Range, List", false), 4, 4);
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		#endregion

		#region "Design Surface Creation"

		/// <summary>
		/// The order matters. Services must be registered before CreateForm adds components, and the
		/// host events are hooked only once the form and its tab control exist, as the handlers use them.
		/// </summary>
		private void CreateDesignSurface()
		{
			try
			{
				// Create and initialize the DesignSurface.
				designSurface = new System.ComponentModel.Design.DesignSurface();

				// The host taken from the surface is what the service, form and event setup below
				// all use, so it must be set first.
				host = designSurface.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) 
					as System.ComponentModel.Design.IDesignerHost;
				// Add the services required by the loader to
				// its ServiceContainer.
				AddDesignServices();

				// Create the new form control.
				CreateForm();

				// Add host events to the DesignerHost.
				AddHostEvents();

			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}
		
		
		private void AddDesignServices()
		{
			try
			{
        
				// Get a reference to generic service container.
				serviceContainer = host.GetService(typeof(System.ComponentModel.Design.ServiceContainer)) 
					as System.ComponentModel.Design.IServiceContainer;

				nameCreationService = new NameCreationService();
				
				host.AddService( typeof( System.ComponentModel.Design.Serialization.INameCreationService), nameCreationService );
				host.AddService( typeof( System.ComponentModel.Design.ITypeResolutionService), new TypeResolutionService());

				// Adding the Menu Command Service
				menuCommandService = new MenuCommandServiceImpl(serviceContainer);
				// The service is registered under both the MenuCommandService class type and
				// the IMenuCommandService interface, so lookups may use either type.
				host.AddService( typeof( System.ComponentModel.Design.MenuCommandService), menuCommandService);
				host.AddService( typeof( System.ComponentModel.Design.IMenuCommandService), menuCommandService);
				
				codeDomComponentSerializationService = new System.ComponentModel.Design.Serialization.CodeDomComponentSerializationService(serviceContainer);
				host.AddService( typeof( System.ComponentModel.Design.Serialization.ComponentSerializationService), codeDomComponentSerializationService);

				designerSerializationService = new DesignerSerializationService(serviceContainer);
				host.AddService( typeof( System.ComponentModel.Design.Serialization.IDesignerSerializationService), designerSerializationService);
				
				// Create the undoEngine Sevice.
				CreateUndoEngine();
				// Initially the undo is disbled when the designer is opened.
				undoEngine.Enabled = false;

			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		private  void CreateUndoEngine()
		{
			try
			{
				// The undo engine is built on the same service container and registered on the
				// host under the UndoEngine type.
				undoEngine = new UndoEngineImpl(serviceContainer);
				host.AddService( typeof( System.ComponentModel.Design.UndoEngine), 
					undoEngine);
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		private void DestroyUndoEngine()
		{
			try
			{
				// The service is removed from the host before the engine is disabled and disposed.
				// The undoEngine field still refers to the disposed engine afterwards, so
				// CreateUndoEngine must run again before undo is used.
				host.RemoveService( typeof( System.ComponentModel.Design.UndoEngine ) );
				undoEngine.Enabled = false;
				undoEngine.Dispose();
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		private void AddHostEvents()
		{
			try
			{
        
				// Handle selection events.
				selectionService = host.GetService(typeof(System.ComponentModel.Design.ISelectionService)) 
					as System.ComponentModel.Design.ISelectionService;
				// These handlers are added with no earlier removal, so each call adds another
				// subscription; call this once per surface.
				selectionService.SelectionChanged += new EventHandler(selectionService_SelectionChanged);
        
				// Get the IComponentChangeService and handle events.
				changingService = host.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) 
					as System.ComponentModel.Design.IComponentChangeService;
				changingService.ComponentChanged += new System.ComponentModel.Design.ComponentChangedEventHandler(changingService_ComponentChanged);
				changingService.ComponentAdded += new System.ComponentModel.Design.ComponentEventHandler(changingService_ComponentAdded);

			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		private void CreateForm()
		{
			try
			{
				// Create a form and set default behavior.
				form = (Form)host.CreateComponent(typeof(Form),
					"Form1");
				form.Text = NodeText;
				form.ShowInTaskbar = false;
				form.MaximizeBox = false;
				form.MinimizeBox = false;
				form.AllowDrop = true;
				form.Size = new Size(396, 417);

				// Get the form designer and initialize the view.
				rootDesigner = (System.ComponentModel.Design.IRootDesigner)host.GetDesigner(form);
				// The view is the control that displays the design surface; it fills its
				// container, and AddTabControl then places the tab control on the form.
				view = (Control)rootDesigner.GetView(System.ComponentModel.Design.ViewTechnology.Default);
				view.Dock = DockStyle.Fill;
				AddTabControl();
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		#endregion

		#region "Tab Control Creation on the Design Surface"

		private void AddTabControl()
		{
			try
			{
				// Creating the tab control through the host sites it as a designable component
				// rather than a plain child control. ilMain supplies the tab images.
				tabControl = host.CreateComponent(typeof(TabControl),"tabControl") as TabControl;
				tabControl.Dock = DockStyle.Fill;
				tabControl.AllowDrop = true;
				tabControl.ImageList = ilMain;
				form.Controls.Add(tabControl);
				AddTabControlEvents();
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		private void AddTabControlEvents()
		{
			// Removing the handler before adding it keeps exactly one subscription, however often
			// this is called.
			tabControl.SelectedIndexChanged -= new EventHandler(tabControl_SelectedIndexChanged);
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);              
		}

		private void tabControl_SelectedIndexChanged(object sender , EventArgs e)
		{
			// The tree is enabled first. It is then disabled only while dynamicTabPage exists and
			// is the selected tab, so if either is null the tree stays enabled.
			if(null == trvDesigner) return;
			trvDesigner.Enabled = true;

			if(null == dynamicTabPage || null == tabControl.SelectedTab) return;

			trvDesigner.Enabled = !(tabControl.SelectedTab == dynamicTabPage);

        }
		#endregion

		#endregion

		#region "Property Setting related function" 

		private void GetPropertyDetails(Object SelectedObject)
		{
			try
			{
				if(SelectedObject != null)
				{
					// The match is on the exact runtime type name, so a derived class such as a
					// subclass of TextBox matches no case. It still becomes GlobleObject, and its
					// name goes to EnableDeleteConvert.
					switch(SelectedObject.GetType().Name)
					{
						case "Form"        : GetFormDetails(ref SelectedObject);
							break;
						case "TabControl"  : GetTabControlDetails(ref SelectedObject);
							break;
						case "TabPage"     : GetTabPageDetails(ref SelectedObject);
							break;
						case "GroupBox"    : GetGroupBoxDetails(ref SelectedObject);
							break;
						case "TextBox"     : GetTextBoxDetails(ref SelectedObject);
							break;
						case "Button"      : GetButtonDetails(ref SelectedObject);
							break;
						case "CheckBox"    : GetCheckBoxDetails(ref SelectedObject);
							break;
						case "Label"       : GetLabelDetails(ref SelectedObject);
							break;
						case "ComboBox"    : GetComboBoxDetails(ref SelectedObject);
							break;
						case "RadioButton" : GetRadioButtonDetails(ref SelectedObject);
							break;
						case "Panel"       : GetPanelDetails(ref SelectedObject);
							break;
					}

					GlobleObject = SelectedObject;

					EnableDeleteConvert(SelectedObject.GetType().Name);
				}
				else
				{
					// With no selection, GlobleObject keeps its previous value and only the
					// literal "null" goes to EnableDeleteConvert.
					EnableDeleteConvert("null");
				}
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}							
		}

		private void DisableAllEvents(System.Windows.Forms.ToolStripMenuItem menuItemToEnable)
		{
			try
			{
				// All four event menus are turned off, and then only the one passed in is turned
				// back on. The tab-move items are also turned off here; for a tab page,
				// EnableDisableMoveTabPage runs afterwards and sets them again.
				miEventForms.Enabled    = false;
				miEventCombo.Enabled    = false;
				miEventCheckBox.Enabled = false;
				miEventsRadio.Enabled   = false;

				if(null != menuItemToEnable) menuItemToEnable.Enabled = true;

				miMoveTabPageLeft.Enabled  = false;
				tiMoveTabLeft.Enabled      = false;
				miMoveTabPageRight.Enabled = false;
				tiMoveTabRight.Enabled     = false;
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}
		}

		#region " Hard Coded control Property setting functions that are displayed on property grid "

		private void GetFormDetails(ref object SelectedObject)
		{
			try
			{
				// The form's events menu is enabled only when the tab control has at least one
				// page; with no pages, DisableAllEvents is not called and the menu states stay as
				// they were.
				if(0 < tabControl.TabPages.Count) DisableAllEvents(miEventForms);

				Form TempForm = (Form)SelectedObject;
				formPropSettings.Name = TempForm.Name;
				formPropSettings.Text = TempForm.Text;
				formPropSettings.Size = TempForm.Size;

				// Clearing the categories first leaves only this object's items in the grid. Name
				// is read-only, and Size shows Width and Height as child items.
				wndPropertyGrid.Categories.Clear();

				XtremePropertyGrid.PropertyGridItem cateItem =wndPropertyGrid.AddCategory("Design");

				XtremePropertyGrid.PropertyGridItem subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Name", TempForm.Name);
				subItem.Selected = true;
				subItem.ReadOnly = true;
            
				XtremePropertyGrid.PropertyGridItem childItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Size", TempForm.Size.Width.ToString() + ", " + TempForm.Size.Height.ToString());
				childItem.ValueMetrics.Font.Bold = true;
            
				XtremePropertyGrid.PropertyGridItem childItem1 =childItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber,"Width", TempForm.Size.Width);
				childItem1.ValueMetrics.Font.Bold = true;
            
				childItem1 =childItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber,"Height", TempForm.Size.Height);
				childItem1.ValueMetrics.Font.Bold = true;
            
				subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Text", TempForm.Text);
				subItem.ValueMetrics.Font.Bold = true;
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}							
		}

		private void GetTabControlDetails(ref object SelectedObject)
		{
			try
			{
				// A tab control shows only its read-only Name, and all event and tab-move items
				// are disabled.
				DisableAllEvents(null);

				TabControl TempCntrl = (TabControl)SelectedObject;
				tabControlPropSetting.Name = TempCntrl.Name;
            
				wndPropertyGrid.Categories.Clear();
				XtremePropertyGrid.PropertyGridItem cateItem =wndPropertyGrid.AddCategory("Design");
            
				XtremePropertyGrid.PropertyGridItem subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Name", TempCntrl.Name);
				subItem.Selected = true;
				subItem.ReadOnly = true;
				subItem.ValueMetrics.Font.Bold = true;
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}							
		}

		private void GetTabPageDetails(ref object SelectedObject)
		{
			try
			{
				DisableAllEvents(null);

				TabPage TempCntrl = (TabPage)SelectedObject;
				tabPagePropSetting.Name = TempCntrl.Name;
				tabPagePropSetting.Text = TempCntrl.Text;

				wndPropertyGrid.Categories.Clear();
				XtremePropertyGrid.PropertyGridItem cateItem =wndPropertyGrid.AddCategory("Design");

				XtremePropertyGrid.PropertyGridItem subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Name", TempCntrl.Name);
				subItem.Selected = true;
				subItem.ReadOnly = true;
            
				subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Text", TempCntrl.Text);
				subItem.ValueMetrics.Font.Bold = true;

				// This must come after DisableAllEvents, which has just turned the move items off.
				EnableDisableMoveTabPage(TempCntrl);
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}							
		}

		void EnableDisableMoveTabPage(TabPage tabPage)
		{
			try
			{
				// With at most one page, all move items are off. Example with 3 pages: index 0
				// enables only right, index 2 only left, and index 1 both. A page not found gives
				// index -1, which falls through to the last branch and enables both directions.
				int tabPageCount = tabControl.TabPages.Count;
				if (tabPageCount <= 1)
				{
					miMoveTabPageRight.Enabled = false;
					tiMoveTabRight.Enabled     = false;
					miMoveTabPageLeft.Enabled  = false;
					tiMoveTabLeft.Enabled      = false;
				}
				else
				{
					int selectedIndx = tabControl.TabPages.IndexOf(tabPage);
					if (selectedIndx == 0) // Selected Tab Page is First Tab Page
					{ 
						miMoveTabPageLeft.Enabled  = false;
						tiMoveTabLeft.Enabled      = false;
						miMoveTabPageRight.Enabled = true;
						tiMoveTabRight.Enabled     = true;
					}
					else if (selectedIndx == (tabPageCount-1))  // Selected Tab Page is Last Tab Page
					{ 
						miMoveTabPageLeft.Enabled  = true;
						tiMoveTabLeft.Enabled      = true;
						miMoveTabPageRight.Enabled = false;
						tiMoveTabRight.Enabled     = false;
					}
					else
					{
						miMoveTabPageLeft.Enabled = true;
						tiMoveTabLeft.Enabled = true;
						miMoveTabPageRight.Enabled = true;
						tiMoveTabRight.Enabled = true;
					}
				}
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}							
		}

		private void GetGroupBoxDetails(ref object SelectedObject)
		{
			try
			{
				DisableAllEvents(null);

				GroupBox TempCntrl = (GroupBox)SelectedObject;
				// All five values are copied into groupBoxPropSetting before the grid is rebuilt.
				// The grid lists Location with X and Y, a read-only Name, Size with Width and
				// Height, TabIndex and Text, and the category is left expanded.
				groupBoxPropSetting.Name = TempCntrl.Name;
				groupBoxPropSetting.Text = TempCntrl.Text;
				groupBoxPropSetting.Size = TempCntrl.Size;
				groupBoxPropSetting.Location = TempCntrl.Location;
				groupBoxPropSetting.TabIndex = TempCntrl.TabIndex;

				wndPropertyGrid.Categories.Clear();
				XtremePropertyGrid.PropertyGridItem cateItem =wndPropertyGrid.AddCategory("Design");

				XtremePropertyGrid.PropertyGridItem subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Location", TempCntrl.Location.X.ToString() + ", " + TempCntrl.Location.Y.ToString());
				subItem.ValueMetrics.Font.Bold = true;
            
				XtremePropertyGrid.PropertyGridItem childItem =subItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, "X", TempCntrl.Location.X);
				childItem.ValueMetrics.Font.Bold = true;
            
				childItem =subItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, "Y", TempCntrl.Location.Y);
				childItem.ValueMetrics.Font.Bold = true;
            
				XtremePropertyGrid.PropertyGridItem subItem1 =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Name", TempCntrl.Name);
				subItem1.ReadOnly = true;
				subItem1.Selected = true;

				XtremePropertyGrid.PropertyGridItem childItem2 =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Size", TempCntrl.Size.Width.ToString() + ", " + TempCntrl.Size.Height.ToString());
				childItem2.ValueMetrics.Font.Bold = true;
            
				XtremePropertyGrid.PropertyGridItem childItem3 =childItem2.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, "Width", TempCntrl.Size.Width);
				childItem3.ValueMetrics.Font.Bold = true;
            
				childItem3 =childItem2.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, "Height", TempCntrl.Size.Height);
				childItem3.ValueMetrics.Font.Bold = true;
            
				subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, "TabIndex", TempCntrl.TabIndex);
				subItem.ValueMetrics.Font.Bold = true;
            
				subItem =cateItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Text", TempCntrl.Text);
				subItem.ValueMetrics.Font.Bold = true;
            
				cateItem.Expanded = true;
			}
			catch (Exception errMsg)
			{
				throw errMsg;
			}							
		}

		#endregion

		#endregion


	}
}
