/*
 * Shows a read-only, two-pane information dialog about one report. The left pane lists report and
 * control details, and the right pane lists operator and company details. The constructors license
 * and theme the docking-pane and property-grid ActiveX globals before InitializeComponent creates
 * the grids. On Load, LoadForm builds the docking manager and two fixed panes that host the
 * designer panels, translates the caption, and fills both grids. Filling runs in two passes:
 * UpdateReportInformation adds every item with a numeric Id and an initial value, then
 * UpdateControlInformation sends an XML query through clsHelper.callBOQuery and overwrites items
 * it finds by those Ids.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Security.Permissions;

using System.Windows.Forms;
using System.ComponentModel;

namespace SRS_Reporting_Services_Server.ShiftF7
{
    /// <summary>
    /// Summary description for frmRunReportSHF7.
    /// </summary>
    public class frmRunReportSHF7 : System.Windows.Forms.Form
    {
        /// <summary>
        /// True only when the two-argument constructor passes true. It decides whether a load or
        /// key error also closes the form after the message box.
        /// </summary>
        private bool StandAlone = false;
        /// <summary>
        /// The calling report form, assigned only by the two-argument constructor. Its NodeName,
        /// NodeText and GuidName feed the grids and the query.
        /// </summary>
        private frmRunReport FrmRunReport;

        /// <summary>
        /// Created in code by CreateDockingPanes, not by the designer. It is then added to panel1
        /// and docked to fill it.
        /// </summary>
        private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
        /// <summary>
        /// Left pane, which hosts panelA and so grid A; paneB is the right pane, which hosts panelB
        /// and grid B.
        /// </summary>
        private XtremeDockingPane.Pane paneA;
        private XtremeDockingPane.Pane paneB;

        /// <summary>
        /// The global settings objects are field initializers, so they exist before either
        /// constructor body sets their license and resource images.
        /// </summary>
        private XtremeDockingPane.DockingPaneGlobalSettings d_Dockingpane = new XtremeDockingPane.DockingPaneGlobalSettingsClass();
        public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid = new XtremePropertyGrid.PropertyGridGlobalSettingsClass();

        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// panel1 fills the form and is the parent of the docking manager. panelA and panelB are
        /// only positioned by the designer; their window handles are later handed to the panes,
        /// which then host them.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelA;
        private System.Windows.Forms.Panel panelB;

        /// <summary>
        /// Grid A shows report and control items, and grid B shows operator and company items. Each
        /// grid has its own Id space, so Id 3 in one is unrelated to Id 3 in the other.
        /// </summary>
        private AxXtremePropertyGrid.AxPropertyGrid PropertyGridA;
        private AxXtremePropertyGrid.AxPropertyGrid PropertyGridB;
        private System.Windows.Forms.Button btnCancel;
        

        /// <summary>
        /// Parameterless constructor. It leaves StandAlone false and FrmRunReport unassigned, while
        /// the load step reads FrmRunReport.
        /// </summary>
        public frmRunReportSHF7()
        {
            /* DockingPane license file*/
            d_Dockingpane.License = clsHelper.DockingpaneLicense();

            /* Property Grid license file*/
            p_PropertyGrid.License = clsHelper.PropertyGrid();

            // Both global objects load the same theme resource: the styles folder joined to the
            // theme file name, with the ini name as a second argument. This happens before
            // InitializeComponent creates the grids.
            d_Dockingpane.ResourceImages.LoadFromFile(SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.StylesPath() + SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            p_PropertyGrid.ResourceImages.LoadFromFile(SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.StylesPath() + SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockIniDll);

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// frmRunReport
        /// </summary>
        public frmRunReportSHF7(bool standAlone, frmRunReport FfrmRunReport)
        {
            /* DockingPane license file*/
            d_Dockingpane.License = clsHelper.DockingpaneLicense();

            /* Property Grid license file*/
            p_PropertyGrid.License = clsHelper.PropertyGrid();

            // Same licensing and theme steps as the parameterless constructor, in the same order
            // ahead of InitializeComponent.
            d_Dockingpane.ResourceImages.LoadFromFile(SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.StylesPath() + SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            p_PropertyGrid.ResourceImages.LoadFromFile(SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.StylesPath() + SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Assigned after InitializeComponent. The designer code does not read them, and Load,
            // which does read them, fires only once the form is shown.
            StandAlone = standAlone;
            FrmRunReport = FfrmRunReport;
        }

        /// <summary>
        /// Runs LoadForm when the form first loads. Any exception from pane setup, translation or
        /// the query surfaces here, and only its message is shown, under a translated caption.
        /// </summary>
        private void frmRunReportSHF7_Load(object sender, System.EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch (Exception myException)
            {
                MessageBox.Show(myException.Message, clsHelper.getTranslation("Error on Form Load"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                // A stand-alone form closes after the error. Otherwise it stays open with whatever
                // items were added before the failure.
                if (StandAlone == true)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Form-level key handler. KeyPreview is set in the designer, so the form sees key events
        /// before its focused WinForms control; the grids have their own Escape handlers further
        /// down.
        /// </summary>
        private void frmRunReportSHF7_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception myException)
            {
                // Mirrors the Load handler: show the message, then close again only for a
                // stand-alone form.
                MessageBox.Show(myException.Message, clsHelper.getTranslation("Error on Form Close"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                if (StandAlone == true)
                {
                    Close();
                }
            }
        }

        #region VISUAL INTERFACES
            /// <summary>
            /// Set User Interface Themes
            /// </summary>
            private void SetUIThemes()
            {
                // Theme values come from the shared theme helper, and one chained assignment gives
                // both grids the same theme.
                PropertyGridA.VisualTheme = PropertyGridB.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetPropertyGridTheme;
                DockingPaneManager.VisualTheme = SRS_Reporting_Services_Server.CodeJock.SRSCodeJockThemescs.GetDockingPaneTheme;
            }

            /// <summary>
            /// Order matters here. The panes must exist before the grids are filled, and filling
            /// relies on the item Ids created in the first pass. SetUIThemes sits in finally, so
            /// themes are applied even when a step fails, before the exception travels on to the
            /// Load handler.
            /// </summary>
            private void LoadForm()
            {
                try
                {
                    /* create the dock panes*/
                    CreateDockingPanes();
                    
                    /* Translate the form*/
                    Text = clsHelper.getTranslation(Text);
                    
                    // Fills both grids. If this throws, the panes and the translated caption are
                    // already in place.
                    UpdateInformation();
                }
                catch (Exception myException)
                {
                    throw myException;
                }
                finally
                {
                    SetUIThemes();
                }
            }

            /// <summary>
            /// Builds the docking manager inside BeginInit and EndInit and adds it to panel1 before
            /// setting any options. It then creates two fixed panes and attaches the designer
            /// panels to them.
            /// </summary>
            private void CreateDockingPanes()
            {
                try
                {
                    /* create the DockingPane Manager*/
                    DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
                    ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).BeginInit();
                    this.DockingPaneManager.Enabled = true;
                    // The position and 24 by 24 size are only initial values; Dock = Fill later
                    // makes the manager fill panel1.
                    this.DockingPaneManager.Location = new Point(1, 1);
                    this.DockingPaneManager.Name = "DockingPaneManager";
                    this.DockingPaneManager.Size = new Size(24, 24);
                    this.DockingPaneManager.TabIndex = 0;
                    this.panel1.Controls.Add(DockingPaneManager);
                    ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).EndInit();

                    DockingPaneManager.ScaleMode = XtremeDockingPane.XTPScaleMode.XTP_SCALEMODE_DPI;

                    DockingPaneManager.Options.ThemedFloatingFrames = true;
                    DockingPaneManager.Options.LunaColors = true;
                    DockingPaneManager.PaintManager.HighlightActiveCaption = true;

                    /* add the viusal interfaces*/
                    DockingPaneManager.TabPaintManager.OneNoteColors = DockingPaneManager.PanelPaintManager.OneNoteColors = false;
                    DockingPaneManager.TabPaintManager.ClientFrame = XtremeDockingPane.XTPTabClientFrame.xtpTabFrameNone;

                    DockingPaneManager.Options.ShowDockingContextStickers = false;
                    DockingPaneManager.Options.AlphaDockingContext = (System.Environment.OSVersion.Version.Major >= 5);

                    DockingPaneManager.Options.ShowCaptionMaximizeButton = false;

                    DockingPaneManager.Options.HideGroupOnButtonClick = true;
                    DockingPaneManager.Options.ShowContentsWhileDragging = false;
                    DockingPaneManager.Options.UseSplitterTracker = true;
                    DockingPaneManager.Options.StickerStyle = XtremeDockingPane.DockingContextStickerStyle.xtpContextStickerStyleDefault;
                    DockingPaneManager.Options.FloatingFrameCaption = Text;

                    DockingPaneManager.EnableKeyboardNavigate(XtremeDockingPane.DockingPaneKeyboardNavigate.xtpDockingPaneKeyboardTab);

                    // With HideClient on and SideDocking off, the two panes share panel1 between
                    // them.
                    DockingPaneManager.Options.HideClient = true;
                    DockingPaneManager.Options.SideDocking = false;

                    this.DockingPaneManager.Dock = DockStyle.Fill;
                    // Pane 1 docks left with a width of panel1.Width / 2, using integer division.
                    // With the designer width of 771, that is 385.
                    paneA = DockingPaneManager.CreatePane(1, this.panel1.Width / 2, 110, XtremeDockingPane.DockingDirection.xtpPaneDockLeft, null);
                    paneA.Title = clsHelper.getTranslation("Current Information");
                    // These flags lock the pane so it cannot be closed, auto-hidden, floated or
                    // re-docked, which keeps the layout as two side-by-side panes.
                    paneA.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable | XtremeDockingPane.PaneOptions.xtpPaneNoHideable | XtremeDockingPane.PaneOptions.xtpPaneNoFloatable | XtremeDockingPane.PaneOptions.xtpPaneNoDockable;
                    DockingPaneManager.Options.LunaColors = true;
                    // Pane 2 gets the same half width and docks to the right, with paneA passed as
                    // its neighbour.
                    paneB = DockingPaneManager.CreatePane(2, this.panel1.Width / 2, 120, XtremeDockingPane.DockingDirection.xtpPaneDockRight, paneA);
                    paneB.Title = clsHelper.getTranslation("System Information");
                    paneB.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable | XtremeDockingPane.PaneOptions.xtpPaneNoHideable | XtremeDockingPane.PaneOptions.xtpPaneNoFloatable | XtremeDockingPane.PaneOptions.xtpPaneNoDockable;

                    // Handing a panel's window handle to a pane makes the pane host that panel and
                    // the grid docked inside it. ToInt32 narrows the handle to the control's
                    // integer property.
                    paneA.Handle = panelA.Handle.ToInt32();
                    paneB.Handle = panelB.Handle.ToInt32();
                }
                catch (Exception myException)
                {
                    throw myException;
                }
            }

            /// <summary>
            /// Runs the two filling passes in order. UpdateControlInformation looks items up by the
            /// Ids that UpdateReportInformation assigns, so swapping the calls would leave FindItem
            /// without those items.
            /// </summary>
            private void UpdateInformation()
            {
                try
                {
                    UpdateReportInformation();
                    UpdateControlInformation();
                }
                catch (Exception myException)
                {
                    throw myException;
                }
            }

            /// <summary>
            /// First pass: adds the categories and items with their Ids and initial values and
            /// makes each item read-only. Only Ids 1 and 2 of grid A get their final values here,
            /// from NodeName and NodeText. The others keep their initial text unless the second
            /// pass overwrites them.
            /// </summary>
            private void UpdateReportInformation()
            {
                try
                {
                    XtremePropertyGrid.PropertyGridItem myCategory = null;
                    XtremePropertyGrid.PropertyGridItem myItem = null;

                    // Category captions and item labels go through getTranslation. Among the
                    // values, only item 14's initial value does.
                    myCategory = PropertyGridA.AddCategory(clsHelper.getTranslation("Report Information"));

                    /* Report ID    ***************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report id"), FrmRunReport.NodeName); 
                    myItem.Selected = true;
                    myItem.Id = 1; //1
                    SetItemProperty(myItem);

                    /* Report description ****************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report description"), FrmRunReport.NodeText); 
                    myItem.Selected = true;
                    myItem.Id = 2; //2
                    SetItemProperty(myItem);

                    /* Report Uses XML Driver or the BO ****************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Uses XML driver"), clsHelper.getTranslation("No")); 
                    myItem.Selected = true;
                    // Id 14 is out of sequence with its neighbours. The second pass looks it up by
                    // this number to set Yes or No.
                    myItem.Id = 14; //14
                    SetItemProperty(myItem);

                    myCategory = PropertyGridA.AddCategory(clsHelper.getTranslation("Control Information"));
                    myCategory.Expanded = true;

                    /* Control Name  ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("File name"), "ctl_report_id"); 
                    // Ids 3 to 11 belong to this category, and the second pass rewrites them from
                    // the query reply.
                    myItem.Id = 3; //3
                    SetItemProperty(myItem);

                    /* Business Object ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Business object"), "COMFND"); 
                    myItem.Id = 4; //4
                    SetItemProperty(myItem);

                    /* Schema  IN ************************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Schema in"), "list_of_suppliers.xsd"); 
                    myItem.Id = 5; //5
                    SetItemProperty(myItem);

                    /* Schema  OUT ************************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Schema out"), "list_of_suppliers_out.xsd"); 
                    myItem.Id = 6; //6
                    SetItemProperty(myItem);

                    /* Report template ***********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report template"), "tem_list_of_suppliers.rpt"); 
                    myItem.Id = 7; //7
                    SetItemProperty(myItem);

                    /* Definition *****************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("List definition"), "def_list_of_suppliers.xml"); 
                    myItem.Id = 8; //8
                    SetItemProperty(myItem);

                    /* Report Type *********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report type"), "S"); 
                    // Item 9 keeps this initial text unless the reply's Type is one of the values
                    // the second pass recognises.
                    myItem.Id = 9; //9
                    SetItemProperty(myItem);

                    /* Sub Reports *************************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Sub reports"), ""); 
                    // Sub reports starts empty, and for some replies it stays that way.
                    myItem.Id = 10; //10
                    SetItemProperty(myItem);

                    /* temp directory *************************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Report temp"), @"C:\"); 
                    myItem.Id = 11; //11
                    SetItemProperty(myItem);

                    /* Current Operator Information */
                    myCategory = PropertyGridB.AddCategory(clsHelper.getTranslation("Current Operator"));
                    myCategory.Expanded = true;

                    /* Operator Code ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Operator"), "Admin"); 
                    // Grid B item Ids restart at 1. All seven items are overwritten from the
                    // reply's SystemInformation node.
                    myItem.Id = 1; //1
                    SetItemProperty(myItem);

                    /* Operator Name ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Name"), "Alex Sample"); 
                    myItem.Id = 2;
                    SetItemProperty(myItem);

                    /* Operator Location ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Location"), "Unknown"); 
                    myItem.Id = 3;
                    SetItemProperty(myItem);

                    /* Operator E-Mail */
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Email"), "alex.sample@mail.example"); 
                    myItem.Id = 4;
                    SetItemProperty(myItem);

                    /*Operator Group ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Primary group"), "Admin"); 
                    myItem.Id = 5;
                    SetItemProperty(myItem);

                    /*Language Code ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Language"), "EN"); 
                    myItem.Id = 6;
                    SetItemProperty(myItem);

                    // The company name item under this category is Id 7. The second pass also
                    // appends the company id to a grid B category caption.
                    myCategory = PropertyGridB.AddCategory(clsHelper.getTranslation("Company"));
                    myCategory.Expanded = true;
                    myCategory.Id = 13;

                    /*Company Name ********************************************************/
                    myItem = myCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, clsHelper.getTranslation("Company"), "The Outdoors Company"); 
                    myItem.Id = 7;
                    SetItemProperty(myItem);

                    myCategory = null;
                    myItem = null;
                }
                catch (Exception myException)
                {
                    throw myException;
                }
            }

            /// <summary>
            /// Marks an item read-only and paints its caption black on white. ColorTranslator.ToOle
            /// gives the OLE color as an int, which is cast to uint for the ActiveX property.
            /// </summary>
            private void SetItemProperty(XtremePropertyGrid.PropertyGridItem ItemLocation)
            {
                try
                {
                    ItemLocation.ReadOnly = true;
                    ItemLocation.CaptionMetrics.BackColor = (uint)(ColorTranslator.ToOle(Color.White));
                    ItemLocation.CaptionMetrics.ForeColor = (uint)(ColorTranslator.ToOle(Color.Black));
                }
                catch (Exception myException)
                {
                    throw myException;
                }
            }

            /* Update Control Information*/
            private void UpdateControlInformation()
            {
                try
                {
                    // Second pass. Builds the request XML by string concatenation. The operator
                    // code and company id go into CDATA sections, while the language code and
                    // NodeName are inserted as they are.
                    StringBuilder myStringBuilder = new StringBuilder();
                    myStringBuilder.Append("<Report>");
                        myStringBuilder.Append("<FunctionInformation>");
                            myStringBuilder.Append("<FunctionMethod>Query</FunctionMethod>");
                            myStringBuilder.Append("<FunctionObject>COMGET</FunctionObject>");
                        myStringBuilder.Append("</FunctionInformation>");
                        myStringBuilder.Append("<FunctionCredentials>");
                            // CDATA keeps characters such as & or < in the operator code from
                            // breaking the XML structure.
                            myStringBuilder.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                            myStringBuilder.Append("<Password/>");
                            myStringBuilder.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                            myStringBuilder.Append("<CompanyPassword/>");
                            myStringBuilder.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                            myStringBuilder.Append("<LogLevel/>");
                            myStringBuilder.Append("<ServiceAccount/>");
                            myStringBuilder.Append("<ExtendedData>");
                            myStringBuilder.Append("<Logon><reporting>Y</reporting></Logon>");
                                myStringBuilder.Append("</ExtendedData>");
                        myStringBuilder.Append("</FunctionCredentials>");
                        myStringBuilder.Append("<FunctionRequest><Printer/><Schema/>");
                            myStringBuilder.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                            myStringBuilder.Append("<ReportName>Customer Query</ReportName>");
                            myStringBuilder.Append("<ReportExtractType/>");
                        myStringBuilder.Append("</FunctionRequest>");
                        myStringBuilder.Append("<FunctionData>");
                            myStringBuilder.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                        // The control file key is "ctl_" plus NodeName. For a NodeName of "rep1",
                        // the request asks for FileName "ctl_rep1".
                        myStringBuilder.Append("<FunctionXMLIn><Query><Key><FileType>F7</FileType><FileName>ctl_" + FrmRunReport.NodeName + "</FileName></Key></Query></FunctionXMLIn></FunctionData></Report>");

                    XmlDocument myXmlDocument = new XmlDocument();
                    // callBOQuery returns the reply as a string. LoadXml throws if that string is
                    // not well-formed XML, and the exception reaches the Load handler.
                    myXmlDocument.LoadXml(clsHelper.callBOQuery(myStringBuilder.ToString()));

                    // ControlFileName must exist in the reply; a missing node throws, and the
                    // error surfaces through the Load handler. Only the part after the last "/" is
                    // kept, or else the part after the last "\". With neither separator,
                    // LastIndexOf gives -1 and the whole name stays, so "reports/ctl_1.xml" shows
                    // as "ctl_1.xml". This replaces the placeholder file name set under Id 3.
                    string controlName = myXmlDocument.SelectSingleNode("//Query/ControlFileName").InnerText;

                    if (controlName.Contains("/")) 
                    {
                        PropertyGridA.FindItem(3).Value = controlName.Substring(controlName.LastIndexOf("/") + 1);
                    }
                    else
                    {
                        PropertyGridA.FindItem(3).Value = controlName.Substring(controlName.LastIndexOf(@"\") + 1);
                    }

                     /* get the type first*/
                    string ReportType = "";
                    // Type is optional. Without it, ReportType stays empty, item 9 keeps its
                    // initial value, and every later S or G test takes its other branch.
                    if (myXmlDocument.SelectSingleNode("//Query/Type") != null)
                    {
                        ReportType = myXmlDocument.SelectSingleNode("//Query/Type").InnerText.Trim();

                        // Values are trimmed before comparing, so " S " counts as "S". S and G
                        // share one label, 3 gets another, and any other value leaves item 9
                        // unchanged.
                        if (myXmlDocument.SelectSingleNode("//Query/Type").InnerText.Trim() == "S" || (myXmlDocument.SelectSingleNode("//Query/Type").InnerText.Trim() == "G"))
                        {
                            PropertyGridA.FindItem(9).Value = clsHelper.getTranslation("BELMEVEL Business Object");
                        }
                        if (myXmlDocument.SelectSingleNode("//Query/Type").InnerText.Trim() == "3")
                        {
                            PropertyGridA.FindItem(9).Value = clsHelper.getTranslation("Crystal driver");
                        }
                    }

                    // For types S and G, the BO node is required. It is shown upper-cased, joined
                    // to the report description: BO "comfnd" with NodeText "Suppliers" gives
                    // "COMFND - Suppliers". Other types show a translated N/A.
                    if ((ReportType == "S") || (ReportType == "G"))
                    {
                        PropertyGridA.FindItem(4).Value = myXmlDocument.SelectSingleNode("//Query/BO").InnerText.ToUpper() + " - " + FrmRunReport.NodeText;
                    }
                    else
                    {
                        PropertyGridA.FindItem(4).Value = clsHelper.getTranslation("N/A"); //studio have no given BO
                    }

                    if ((ReportType == "S") || (ReportType == "G"))
                    {
                        // Schema names arrive without an extension, so ".xsd" is appended:
                        // SchemaIn "abc" shows as "abc.xsd". The SchemaIn and SchemaOut nodes are
                        // required for types S and G.
                        PropertyGridA.FindItem(5).Value = myXmlDocument.SelectSingleNode("//Query/SchemaIn").InnerText + ".xsd";
                    }
                    else
                    {
                        PropertyGridA.FindItem(5).Value = clsHelper.getTranslation("N/A"); //studio have no given schema 
                    }

                    if ((ReportType == "S") || (ReportType == "G"))
                    {
                        PropertyGridA.FindItem(6).Value = myXmlDocument.SelectSingleNode("//Query/SchemaOut").InnerText + ".xsd";
                    }
                    else
                    {
                        PropertyGridA.FindItem(6).Value = clsHelper.getTranslation("N/A"); //studio have no given schema 
                    }

                    // Template is optional. When it is absent, the empty string takes the
                    // backslash branch, where LastIndexOf gives -1 and Substring(0) returns "", so
                    // item 7 shows an empty value.
                    string ReportTemplate = "";
                    if (myXmlDocument.SelectSingleNode("//Query/Template") != null)
                    {
                        ReportTemplate = myXmlDocument.SelectSingleNode("//Query/Template").InnerText;
                    }

                    // The template path is trimmed the same way as the control file name, keeping
                    // only the text after the last separator.
                    if (ReportTemplate.Contains("/")) 
                    {
                        PropertyGridA.FindItem(7).Value = ReportTemplate.Substring(ReportTemplate.LastIndexOf("/") + 1);
                    }
                    else
                    {
                        PropertyGridA.FindItem(7).Value = ReportTemplate.Substring(ReportTemplate.LastIndexOf(@"\") + 1);
                    }
                    
                    if ((ReportType == "S") || (ReportType == "G"))
                    {
                        // Only BO COMGRW, compared after upper-casing, shows the Definition node,
                        // which is then required. Other BOs and other types show N/A.
                        if (myXmlDocument.SelectSingleNode("//Query/BO").InnerText.ToUpper() == "COMGRW")
                        {
                            PropertyGridA.FindItem(8).Value = myXmlDocument.SelectSingleNode("//Query/Definition").InnerText;
                        }
                        else
                        {
                            PropertyGridA.FindItem(8).Value = clsHelper.getTranslation("N/A");
                        }
                    }
                    else
                    {
                        PropertyGridA.FindItem(8).Value = clsHelper.getTranslation("N/A"); 
                    }

                    if ((ReportType == "S") || (ReportType == "G"))
                    {
                        // SubReports is optional for S and G. Without it, item 10 keeps its empty
                        // initial value.
                        if (myXmlDocument.SelectSingleNode("//Query/SubReports") != null)
                        {
                            PropertyGridA.FindItem(10).Value = myXmlDocument.SelectSingleNode("//Query/SubReports").InnerText;
                        }
                    }
                    else
                    {
                        PropertyGridA.FindItem(10).Value = clsHelper.getTranslation("N/A");
                    }

                    // The temp location is the user temp path plus the report form's GuidName.
                    // GetTempPath already ends with a separator, so none is added.
                    PropertyGridA.FindItem(11).Value = System.IO.Path.GetTempPath() + FrmRunReport.GuidName;

                    // These SystemInformation nodes are all required. The first missing one
                    // throws, and the remaining grid B items keep their initial values.
                    PropertyGridB.FindItem(1).Value = myXmlDocument.SelectSingleNode("//Query/SystemInformation/OperatorCode").InnerText;
                    PropertyGridB.FindItem(2).Value = myXmlDocument.SelectSingleNode("//Query/SystemInformation/OperatorName").InnerText;
                    PropertyGridB.FindItem(3).Value = myXmlDocument.SelectSingleNode("//Query/SystemInformation/OperatorLocation").InnerText;
                    PropertyGridB.FindItem(4).Value = myXmlDocument.SelectSingleNode("//Query/SystemInformation/OperatorEmailAddress").InnerText;
                    PropertyGridB.FindItem(5).Value = myXmlDocument.SelectSingleNode("//Query/SystemInformation/OperatorGroup").InnerText;
                    PropertyGridB.FindItem(6).Value = myXmlDocument.SelectSingleNode("//Query/SystemInformation/Language").InnerText;
                    // Appends the company id in parentheses to a category caption, so caption "X"
                    // with CompanyId "01" becomes "X (01)".
                    PropertyGridB.Categories[2].Caption = PropertyGridB.Categories[2].Caption + " (" + myXmlDocument.SelectSingleNode("//Query/SystemInformation/CompanyId").InnerText + ")";
                    PropertyGridB.FindItem(7).Value = myXmlDocument.SelectSingleNode("//Query/SystemInformation/CompanyName").InnerText;


                    // Reads the business object text back from item 4. Only text longer than six
                    // characters is cut to its first six, so "COMFND - Suppliers" gives "COMFND".
                    // Shorter text skips the check, and item 14 keeps its initial "No".
                    string BOName = PropertyGridA.FindItem(4).Value.ToString();
                    if (BOName.Length > 6)
                    {
                        BOName = PropertyGridA.FindItem(4).Value.ToString().Substring(0, 6);
                        // A true result from the performance check shows "No" for the XML driver
                        // item; a false result shows "Yes".
                        if (SRSPerformance.clsSRSPerformance.ReportQualifiesForOptimization(FrmRunReport.NodeName, @"C:\Temp\nofile.xml", BOName))
                        {
                            PropertyGridA.FindItem(14).Value = clsHelper.getTranslation("No");
                        }
                        else
                        {
                            PropertyGridA.FindItem(14).Value = clsHelper.getTranslation("Yes");
                        }
                    }
                }
                catch (Exception myException)
                {
                    throw myException;
                }
            }

            /// <summary>
            /// Escape, key code 27, closes the form from grid B on key up and from grid A on key
            /// down, because the grids raise their own key events.
            /// </summary>
            private void PropertyGridB_KeyUpEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEvent e)
            {
                if (e.keyCode == 27)
                {
                    Close();
                }
            }

            private void PropertyGridA_KeyDownEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEvent e)
            {
                if (e.keyCode == 27)
                {
                    Close();
                }
            }

            #endregion VISUAL INTERFACES
        
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Base disposal runs whether or not disposing is true, releasing the form's own
            // resources.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRunReportSHF7));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelB = new System.Windows.Forms.Panel();
            this.PropertyGridB = new AxXtremePropertyGrid.AxPropertyGrid();
            this.panelA = new System.Windows.Forms.Panel();
            this.PropertyGridA = new AxXtremePropertyGrid.AxPropertyGrid();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panelB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGridB)).BeginInit();
            this.panelA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGridA)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelB);
            this.panel1.Controls.Add(this.panelA);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(771, 314);
            this.panel1.TabIndex = 100;
            // 
            // panelB
            // 
            this.panelB.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panelB.Controls.Add(this.PropertyGridB);
            this.panelB.Location = new System.Drawing.Point(353, 284);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(175, 82);
            this.panelB.TabIndex = 102;
            // 
            // PropertyGridB
            // 
            this.PropertyGridB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertyGridB.Location = new System.Drawing.Point(0, 0);
            this.PropertyGridB.Name = "PropertyGridB";
            this.PropertyGridB.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PropertyGridB.OcxState")));
            this.PropertyGridB.Size = new System.Drawing.Size(175, 82);
            this.PropertyGridB.TabIndex = 11;
            this.PropertyGridB.KeyUpEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEventHandler(this.PropertyGridB_KeyUpEvent);
            // 
            // panelA
            // 
            this.panelA.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panelA.Controls.Add(this.PropertyGridA);
            this.panelA.Location = new System.Drawing.Point(125, 284);
            this.panelA.Name = "panelA";
            this.panelA.Size = new System.Drawing.Size(175, 82);
            this.panelA.TabIndex = 101;
            // 
            // PropertyGridA
            // 
            this.PropertyGridA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertyGridA.Location = new System.Drawing.Point(0, 0);
            this.PropertyGridA.Name = "PropertyGridA";
            this.PropertyGridA.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PropertyGridA.OcxState")));
            this.PropertyGridA.Size = new System.Drawing.Size(175, 82);
            this.PropertyGridA.TabIndex = 11;
            this.PropertyGridA.KeyDownEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEventHandler(this.PropertyGridA_KeyDownEvent);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(322, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 103;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // frmRunReportSHF7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(771, 314);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRunReportSHF7";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System Information";
            this.Load += new System.EventHandler(this.frmRunReportSHF7_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmRunReportSHF7_KeyUp);
            this.panel1.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGridB)).EndInit();
            this.panelA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGridA)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
