/*
 * Hosts a code editor for one control event of a report form that is held as XML. The Load handler
 * builds two syntax-highlighted editors, one for field declarations and one for event code, plus a
 * compile-result list and a tree of form controls and system variables, each inside its own
 * docking pane. It then pulls the stored code out of the form's Events node. To fill the tree it
 * rebuilds a run-time form from the XML and walks that form's TabControl, GroupBoxes and input
 * controls into tree nodes. Double-clicking a node writes a field and an assignment into the
 * declarations text and inserts the name at the caret in the event code. Compiling joins both
 * texts and lists the errors with line numbers shifted back to the code pane; saving compiles
 * first, writes both texts back as CDATA and sends the whole form XML to the server, while a '*'
 * in the window title serves as the shared unsaved-changes flag that closing, saving and the
 * toolbar states all read.
 */
namespace SRS_Reporting_Services_Server.Designers.FormCodeDom
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using XtremeDockingPane;
    using XtremeReportControl;
    using SRS_Reporting_Services_Server.Controls.SyntaxHighlight;

    /// <summary>
    /// Windows Forms dialog that owns the editing session for one event. The four-argument
    /// constructor fixes the document and the event, Load builds the user interface and reads the
    /// code, and FormClosing and FormClosed guard unsaved code and store the window layout in the
    /// operator preferences.
    /// </summary>
    public class frmFormCodeDom : System.Windows.Forms.Form
    {
        #region Form Private Variables

        /// <summary>
        /// Report form definition being edited. LoadCode adds Events, Declarations, ControlsEvents
        /// and Controls children to it, and SaveForm sends its whole root element to the server, so
        /// every change made here lands in the caller's document object.
        /// </summary>
        private System.Xml.XmlDocument xmlForm;
        /// <summary>
        /// Run-time copy of the form, built from the XML only to discover its controls for the
        /// tree. LoadForm builds it while this field is still null, and this class never shows it.
        /// </summary>
        private System.Windows.Forms.Form NewForm;
        /// <summary>
        /// Code tables for each combo box and radio button created while rebuilding the form.
        /// EnableDisable looks rows up here by control name to decide which fields in a group to
        /// disable.
        /// </summary>
        private SRS_Reporting_Services_Server.ComboCollection.comboCollection ComboCollection;
        /// <summary>
        /// TabControl of the rebuilt form; UpdateTreeView walks its pages to fill the Form Controls
        /// branch of the tree.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;

        /// <summary>
        /// Name of the tab page that holds the group box named grpStandardReportOptions, recorded
        /// by AddRunGroupBox while the pages are built.
        /// </summary>
        private String TabPageName;
        /// <summary>
        /// Method name for the edited event: the control name and the event type joined by an
        /// underscore.
        /// </summary>
        private String EventName;

        /// <summary>
        /// Declarations element under Events. Its CDATA text feeds rtxtVariables and is overwritten
        /// on save.
        /// </summary>
        private XmlNode declarationsNode;
        /// <summary>
        /// ControlsEvents element under Events. Its text feeds rtxtCode and is overwritten on save.
        /// </summary>
        private XmlNode controlsEvents;

        /// <summary>
        /// List in the bottom pane that shows one row per compiler message, with its description,
        /// line and column.
        /// </summary>
        private BELMEVELReportControl.BELMEVELReportControl RcCompileCode;
        /// <summary>
        /// Editor for the event code. Its TextChanged event drives the unsaved marker and the
        /// undo/redo button states.
        /// </summary>
        private Controls.SyntaxHighlight.SyntaxHighlightRichTextBox rtxtCode;
        /// <summary>
        /// Editor for the field declarations and the SetTabControl method. Its text is placed ahead
        /// of rtxtCode when compiling.
        /// </summary>
        private Controls.SyntaxHighlight.SyntaxHighlightRichTextBox rtxtVariables;

        /// <summary>
        /// Argument array passed by reference to the compiler call. LoadCode gives it one slot.
        /// </summary>
        private object[] ObjectCollection;
        /// <summary>
        /// Table of system variable names. Tree nodes take their names from it, and the generated
        /// code reads SystemVariablesArray at the positions that AddSystemVariable assigns to those
        /// names.
        /// </summary>
        private String[] SystemVariables;

        /// <summary>
        /// Last row added to the compile list; CompileCode reuses this field for each message it
        /// lists.
        /// </summary>
        private XtremeReportControl.ReportRecord Record;
        /// <summary>
        /// Set when the compile call itself throws. While it is true, SaveXmlCode refuses to save
        /// and shows an error instead.
        /// </summary>
        private Boolean blCompileWithError;

        /// <summary>
        /// Global settings for the docking pane library. Both constructors give them a license and
        /// theme images before InitializeComponent runs.
        /// </summary>
        private XtremeDockingPane.DockingPaneGlobalSettings d_Dockingpane = new XtremeDockingPane.DockingPaneGlobalSettingsClass();
        /// <summary>
        /// Global settings for the report control library, configured the same way as the docking
        /// settings in both constructors.
        /// </summary>
        private XtremeReportControl.ReportControlGlobalSettings r_ReportControl = new XtremeReportControl.ReportControlGlobalSettingsClass();
        /// <summary>
        /// Docking host created at run time by CreateDockingPanes and filled with panes by
        /// BuildDockingPane.
        /// </summary>
        private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
        /// <summary>
        /// Pane with id 1, which hosts rtxtVariables.
        /// </summary>
        private XtremeDockingPane.Pane paneA;
        /// <summary>
        /// Pane with id 2, which hosts rtxtCode.
        /// </summary>
        private XtremeDockingPane.Pane paneB;
        /// <summary>
        /// Pane with id 3, which hosts the controls tree.
        /// </summary>
        private XtremeDockingPane.Pane paneC;
        /// <summary>
        /// Pane with id 4, which hosts the compile result list.
        /// </summary>
        private XtremeDockingPane.Pane paneD;

        /// <summary>
        /// Window title passed in by the caller; TranslateFormItems copies it to Text.
        /// </summary>
        String formText = "";
        /// <summary>
        /// Name of the control whose event is edited. It is also used as an XML element name under
        /// Events/Controls, so it must be a valid element name.
        /// </summary>
        String controlName = "";
        /// <summary>
        /// Event type. It is used in the same way as an element name, under the control's element.
        /// </summary>
        String eventType = "";
        #endregion
        #region Form Components
        /// <summary>
        /// Container that owns the image lists and disposes them in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Image list with the browse image that AddRunButton assigns to buttons whose names start
        /// with brw.
        /// </summary>
        private System.Windows.Forms.ImageList ilMain;

        /// <summary>
        /// Tree with three blue root nodes: form controls, system variables and setup variables.
        /// Double-clicking a node that is not blue inserts code.
        /// </summary>
        private System.Windows.Forms.TreeView trvControls;
        /// <summary>
        /// Image list for the tree. The numeric image indices used when adding nodes follow its
        /// order, and index 1 marks a system or setup variable for AddCode.
        /// </summary>
        private System.Windows.Forms.ImageList ilDesigner;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miFileSaveCompile;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSeparator miFileSep1;
        private ToolStripMenuItem miCompileCode;
        private ToolStripMenuItem miEdit;
        private ToolStripMenuItem miUndo;
        private ToolStripMenuItem miRedo;        
        private ToolStrip tsMain;
        private ToolStripButton tiSaveCode;
        private ToolStripSeparator tiSep1;
        private ToolStripButton tiCompileCode;
        private ToolStripButton tiUndo;
        private ToolStripButton tiRedo;
        /// <summary>
        /// Panel that fills the client area below the toolbar and receives the docking host.
        /// </summary>
        private Panel panel1;

        #endregion
        #region Form Constructors
        /// <summary>
        /// Form with no document, control or event set. The global settings for the docking pane
        /// and the report control get their license and theme images before InitializeComponent
        /// creates the controls that use them.
        /// </summary>
        public frmFormCodeDom()
        {
            {
                (this.d_Dockingpane as XtremeDockingPane.IDockingPaneGlobalSettings).License = clsHelper.DockingpaneLicense();
                (this.r_ReportControl as XtremeReportControl.IReportControlGlobalSettings).License = clsHelper.ReportControl();
                //setting themes ini file and images for report control and docking pane
                (this.d_Dockingpane as XtremeDockingPane.IDockingPaneGlobalSettings).ResourceImages
                .LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
                (this.r_ReportControl as XtremeReportControl.IReportControlGlobalSettings).ResourceImages
                .LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            }
            InitializeComponent();
        }

        /// <summary>
        /// Opens the editor for one event of one control. XmlForm is the form definition to edit
        /// and FormText is the window title. ControlName and EventType name both the handler method
        /// and the XML nodes that record it.
        /// </summary>
        public frmFormCodeDom(ref System.Xml.XmlDocument XmlForm, String FormText, String ControlName, String EventType)
        {
            {
                (this.d_Dockingpane as XtremeDockingPane.IDockingPaneGlobalSettings).License = clsHelper.DockingpaneLicense();
                (this.r_ReportControl as XtremeReportControl.IReportControlGlobalSettings).License = clsHelper.ReportControl();
                //setting themes ini file and images for report control and docking pane
                (this.d_Dockingpane as XtremeDockingPane.IDockingPaneGlobalSettings).ResourceImages
                .LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
                (this.r_ReportControl as XtremeReportControl.IReportControlGlobalSettings).ResourceImages
                .LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            }
            // The controls must exist before the fields below are set, because the Load handler
            // reads both.
            InitializeComponent();
            // The document object is kept and not copied, so nodes that LoadCode adds appear in
            // the caller's document.
            this.xmlForm = XmlForm;
            this.formText = FormText;
            this.controlName = ControlName;
            this.eventType = EventType;
            // For example, ControlName txtCustomer with EventType Leave gives txtCustomer_Leave.
            this.EventName = controlName + "_" + eventType;

        }
        #endregion

        #region Form Events

        /// <summary>
        /// Builds the window in a fixed order: the editors first, then the compile list columns,
        /// the docking host, the panes that host those controls and finally the document content.
        /// An error in any step is shown in one message box and the form stays open.
        /// </summary>
        private void frmFormCodeDom_Load(object sender, EventArgs e)
        {           
            try
            {
                // Both editors must exist before BuildDockingPane places them in panes and before
                // LoadCode sets their text.
                BuildControls();
                // The columns are added before any compile can add rows.
                BuilRCSpooler();
                // The docking host must exist before BuildDockingPane creates or restores panes on
                // it.
                CreateDockingPanes();
                BuildDockingPane();
                // Reads the code from the XML, fills the tree and applies the stored window
                // position.
                LoadForm();
                
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Themes are applied even when loading failed partway.
                SetUIThemes();
            }
        }                

        /// <summary>
        /// Applies the shared docking theme and the column header style of the compile list. It is
        /// called last, so it replaces the fixed theme that was set while the panes were built.
        /// </summary>
        private void SetUIThemes()
        {
                this.DockingPaneManager.VisualTheme
                    = CodeJock.SRSCodeJockThemescs.GetDockingPaneTheme;
                (this.RcCompileCode.wndReportControl.PaintManager as IReportPaintManager).ColumnStyle
                    = XTPReportColumnStyle.xtpReportColumnOffice2007;

        }

        /// <summary>
        /// Creates both editors with the same highlighting. Only the event code editor is hooked to
        /// TextChanged, so typing directly in the declarations pane does not set the '*' marker.
        /// </summary>
        private void BuildControls()
        {
            this.rtxtCode = this.CreateCodeTextBox(Color.DarkGreen);
            this.rtxtCode.TextChanged += new System.EventHandler(this.rtxtCode_TextChanged);

            this.rtxtVariables = this.CreateCodeTextBox(Color.Green);
        }

        /// <summary>
        /// Builds a syntax-highlighting editor with a fixed keyword list; commentColor colors both
        /// comment forms.
        /// </summary>
        private SyntaxHighlightRichTextBox CreateCodeTextBox(Color commentColor)
        {
            SyntaxHighlightRichTextBox codeBox = new SyntaxHighlightRichTextBox();
            codeBox.Location = new Point(0, 20);
            codeBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // These are the word boundaries for highlighting. ';', '(' and '[' are not separators,
            // so tokens such as false; and Control[] arrive as single words, which is why the
            // keyword list holds them in that form.
            foreach (char separator in new char[] { ' ', '\r', '\n', ',', '.', '-', '+' })
            {
                codeBox.Seperators.Add(separator);
            }

            // No wrapping and forced scrollbars keep one source line per visual line. AcceptsTab
            // lets Tab insert a tab character instead of moving focus.
            codeBox.WordWrap = false;
            codeBox.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            codeBox.AcceptsTab = true;

            // Words shown in blue. Matching is whole-word, so text is colored only when the whole
            // run between separators equals an entry.
            String[] keywords = new String[] { "if", "return", "ComboBox", "CheckBox", "Label", "TextBox", "RadioButton",
                                               "static", "void", "private", "public", "void", "ref", "TabControl", "GroupBox",
                                               "TabPage", "Control[]", "String[]", "else", "using", "false;", "true;", "null;",
                                               "string", "String", "int", "foreach", "for", "in", "switch", "case" };

            // Each keyword gets a blue descriptor; the list holds void twice, so that word gets
            // two descriptors.
            foreach (String keyword in keywords)
            {
                codeBox.HighlightDescriptors.Add(new HighlightDescriptor(keyword, Color.Blue, null,
                    DescriptorType.Word, DescriptorRecognition.WholeWord, false));
            }

            codeBox.HighlightDescriptors.Add(new HighlightDescriptor("/*", "*/", commentColor, null,
                DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));
            // Line comments run from // to the end of the line.
            codeBox.HighlightDescriptors.Add(new HighlightDescriptor("//", commentColor, null,
                DescriptorType.ToEOL, DescriptorRecognition.StartsWith, false));

            return codeBox;
        }
        
        /// <summary>
        /// Creates the docking host control in code, places it in panel1 and sets its behavior
        /// options. Any failure is rethrown to the Load handler.
        /// </summary>
        private void CreateDockingPanes()
        {
            try
            {
                // Placement and the parent are set between BeginInit and EndInit. The Options and
                // paint-manager objects below are only touched after EndInit.
                this.DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
                ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).BeginInit();

                this.DockingPaneManager.Enabled = true;
                this.DockingPaneManager.Location = new System.Drawing.Point(1, 1);
                this.DockingPaneManager.Name = "DockingPaneManager";
                this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
                this.DockingPaneManager.TabIndex = 0;

                // The host sits in panel1, below the menu and toolbar.
                this.panel1.Controls.Add(this.DockingPaneManager);

                ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).EndInit();

                this.DockingPaneManager.ScaleMode = XTPScaleMode.xtpScaleTwips;

                (this.DockingPaneManager.Options as IDockingPaneOptions).ThemedFloatingFrames = true;
                (this.DockingPaneManager.Options as IDockingPaneOptions).LunaColors = true;
                // A fixed theme is set here; SetUIThemes replaces it with the shared theme when
                // Load finishes.
                this.DockingPaneManager.VisualTheme = VisualTheme.xtpThemeOffice2007;
                (this.DockingPaneManager.PaintManager as IDockingPanePaintManager).HighlightActiveCaption = true;
                (this.DockingPaneManager.TabPaintManager as ITabPaintManager).OneNoteColors = false;
                (this.DockingPaneManager.PanelPaintManager as ITabPaintManager).OneNoteColors = false;

                (this.DockingPaneManager.TabPaintManager as ITabPaintManager).ClientFrame = XTPTabClientFrame.xtpTabFrameNone;

                (this.DockingPaneManager.Options as IDockingPaneOptions).ShowDockingContextStickers = false;
                (this.DockingPaneManager.Options as IDockingPaneOptions).AlphaDockingContext = Environment.OSVersion.Version.Major >= 5;
                (this.DockingPaneManager.Options as IDockingPaneOptions).ShowCaptionMaximizeButton = false;
                (this.DockingPaneManager.Options as IDockingPaneOptions).HideGroupOnButtonClick = true;
                (this.DockingPaneManager.Options as IDockingPaneOptions).ShowContentsWhileDragging = false;
                (this.DockingPaneManager.Options as IDockingPaneOptions).UseSplitterTracker = true;
                (this.DockingPaneManager.Options as IDockingPaneOptions).StickerStyle = XtremeDockingPane.DockingContextStickerStyle.xtpPaneStickerStyleWhidbey;
                (this.DockingPaneManager.Options as IDockingPaneOptions).FloatingFrameCaption = this.Text;

                // Ctrl+Tab moves the keyboard focus between panes.
                this.DockingPaneManager.EnableKeyboardNavigate(DockingPaneKeyboardNavigate.xtpPaneKeyboardUseCtrlTab);

                (this.DockingPaneManager.Options as IDockingPaneOptions).HideClient = true;
                (this.DockingPaneManager.Options as IDockingPaneOptions).SideDocking = false;
                // Fill docking, together with the HideClient option set just above, lets the panes
                // take the whole panel with no central client area. Side docking is switched off.
                this.DockingPaneManager.Dock = DockStyle.Fill;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Prepares the compile result list with three columns, description, line and column, whose
        /// captions go through the translation lookup. Sorting is off so rows stay in the order
        /// CompileCode adds them.
        /// </summary>
        private void BuilRCSpooler()
        {
            try
            {
                // Column widths are 600, 90 and 90. The order in which CompileCode adds items to a
                // row must follow this column order.
                this.RcCompileCode.wndReportControl.Columns.Add(0, clsHelper.getTranslation("Description", false), 600, true);
                this.RcCompileCode.wndReportControl.Columns.Add(1, clsHelper.getTranslation("Line", false), 90, true);
                this.RcCompileCode.wndReportControl.Columns.Add(2, clsHelper.getTranslation("Column", false), 90, true);
                (this.RcCompileCode.wndReportControl.PaintManager as IReportPaintManager).VerticalGridStyle = XTPReportGridStyle.xtpReportGridNoLines;

                // Every column is made unsortable.
                for (int columnIndex = 0; columnIndex < this.RcCompileCode.wndReportControl.Columns.Count; columnIndex++)
                {
                    this.RcCompileCode.wndReportControl.Columns[columnIndex].Sortable = false;
                }
                // Users may resize and reorder columns but not remove them, and only one row can
                // be selected at a time.
                this.RcCompileCode.wndReportControl.AllowColumnRemove = false;
                this.RcCompileCode.wndReportControl.AllowColumnResize = true;
                this.RcCompileCode.wndReportControl.AllowColumnReorder = true;
                this.RcCompileCode.wndReportControl.MultipleSelection = false;
                this.RcCompileCode.wndReportControl.BorderStyle = XTPReportBorderStyle.xtpReportBorderSingle;
                (this.RcCompileCode.wndReportControl.PaintManager as IReportPaintManager).HorizontalGridStyle = XTPReportGridStyle.xtpReportGridNoLines;
                (this.RcCompileCode.wndReportControl.PaintManager as IReportPaintManager).VerticalGridStyle = XTPReportGridStyle.xtpReportGridSolid;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Either restores the saved pane layout from the operator preferences or creates the four
        /// panes from scratch. It then hosts each editor, the tree and the compile list in its own
        /// panel and attaches that panel's window to the matching pane.
        /// </summary>
        private void BuildDockingPane()
        {
            try
            {
                // The saved layout sits in OperatorPreferences/DesignCodeForm/DockingPane, written
                // by UpdateFormPreference when the form closes.
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignCodeForm/DockingPane") != null)
                {
                    String buildLayout = clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/DesignCodeForm/DockingPane").InnerText;
                    // UpdateFormPreference stores the layout as text wrapped in literal CDATA
                    // markers, so the markers come back as ordinary characters in InnerText. They
                    // are stripped here before the string is handed to LoadStateFromString.
                    buildLayout = buildLayout.Replace("<![CDATA[", "");
                    buildLayout = buildLayout.Replace("]]>", "");
                    this.DockingPaneManager.LoadStateFromString(buildLayout);
                    // The fixed theme is set again after the state is restored.
                    this.DockingPaneManager.VisualTheme = VisualTheme.xtpThemeOffice2007;
                    // The ids 1 to 4 must match those that CreatePane uses below, since a restored
                    // layout is found by these ids.
                    paneA = this.DockingPaneManager.FindPane(1);
                    paneB = this.DockingPaneManager.FindPane(2);
                    paneC = this.DockingPaneManager.FindPane(3);
                    paneD = this.DockingPaneManager.FindPane(4);
                }
                else
                {
                    // Pane 1 is docked at the left, 300 by 110. None of the four panes can be
                    // closed, floated or hidden.
                    paneA = DockingPaneManager.CreatePane(1, 300, 110, DockingDirection.xtpPaneDockLeft, null);
                    paneA.Title = clsHelper.getTranslation("Variable Declaration", false);
                    paneA.Options = PaneOptions.xtpPaneNoCloseable | PaneOptions.xtpPaneNoFloatable | PaneOptions.xtpPaneNoHideable | PaneOptions.xtpPaneNoFloatableByTabDoubleClick;

                    (this.DockingPaneManager.Options as IDockingPaneOptions).LunaColors = true;

                    // Pane 2 is docked below pane 1, so the declarations sit above the event code
                    // in the same column.
                    paneB = DockingPaneManager.CreatePane(2, 300, 120, DockingDirection.xtpPaneDockBottom, paneA);
                    paneB.Title = clsHelper.getTranslation("Code Page", false);
                    paneB.Options = PaneOptions.xtpPaneNoCloseable | PaneOptions.xtpPaneNoFloatable | PaneOptions.xtpPaneNoHideable | PaneOptions.xtpPaneNoFloatableByTabDoubleClick;

                    // Pane 3 is docked at the right edge of the whole frame.
                    paneC = DockingPaneManager.CreatePane(3, 100, 220, DockingDirection.xtpPaneDockRight);
                    paneC.Title = clsHelper.getTranslation("Form Controls and Variables", false);
                    paneC.Options = PaneOptions.xtpPaneNoCloseable | PaneOptions.xtpPaneNoFloatable | PaneOptions.xtpPaneNoHideable | PaneOptions.xtpPaneNoFloatableByTabDoubleClick;

                    // Pane 4 spans the bottom, 10 narrower than the form's current width.
                    paneD = DockingPaneManager.CreatePane(4, this.Width - 10, 100, DockingDirection.xtpPaneDockBottom);
                    paneD.Title = clsHelper.getTranslation("Code Status List", false);
                    paneD.Options = PaneOptions.xtpPaneNoCloseable | PaneOptions.xtpPaneNoFloatable | PaneOptions.xtpPaneNoHideable | PaneOptions.xtpPaneNoFloatableByTabDoubleClick;

                }

                // Each hosted control goes into a new Panel whose window handle is given to a
                // pane. Reading Handle creates the panel's window, so a real handle exists to
                // pass. Pane 4 gets the compile list.
                Panel RC = new Panel();
                RC.Controls.Add(this.RcCompileCode);
                // The handle is passed as a 32-bit integer, the type this pane property takes.
                paneD.Handle = RC.Handle.ToInt32();
                RC.Visible = true;
                RcCompileCode.Visible = true;
                RcCompileCode.Dock = DockStyle.Fill;

                // Pane 3 gets the controls tree, filling its panel.
                Panel FormLayout = new Panel();
                FormLayout.Controls.Add(this.trvControls);
                paneC.Handle = FormLayout.Handle.ToInt32();
                FormLayout.Dock = DockStyle.Fill;
                trvControls.Dock = DockStyle.Fill;               

                // Pane 1 gets the declarations editor.
                Panel Variables = new Panel();
                Variables.Controls.Add(this.rtxtVariables);
                paneA.Handle = Variables.Handle.ToInt32();
                Variables.Dock = DockStyle.Fill;
                rtxtVariables.Dock = DockStyle.Fill;

                // Pane 2 gets the event code editor.
                Panel CompileCode = new Panel();
                CompileCode.Controls.Add(this.rtxtCode);
                paneB.Handle = CompileCode.Handle.ToInt32();
                CompileCode.Dock = DockStyle.Fill;
                rtxtCode.Dock = DockStyle.Fill;                
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion
                
        #region Compile Code

        /// <summary>
        /// Compiles the declarations text followed by the event code as one source and lists the
        /// messages in the compile list. The list is cleared first, so it only shows the latest
        /// compile.
        /// </summary>
        private void CompileCode()
        {
            try
            {
                // The wait cursor stays on for the whole compile; the finally block restores it on
                // every path.
                this.Cursor = Cursors.WaitCursor;
                this.RcCompileCode.wndReportControl.Records.DeleteAll();
                // The error flag is reset for each compile, and only an exception from the compile
                // call sets it again.
                this.blCompileWithError = false;
                CSharpProvider objCSharpCompile = new CSharpProvider();
                // Namespace given to the compiled class.
                objCSharpCompile.ClassNameSpace = "SRS_Reporting_Services";
                try
                {
                    // The two texts are concatenated directly. LoadCode ends the declarations text
                    // with a newline, so the event code begins on its own line. ObjectCollection
                    // is passed by reference.
                    objCSharpCompile.CompileCodeAllOnly(this.rtxtVariables.Text + this.rtxtCode.Text, ref this.ObjectCollection);
                    if (objCSharpCompile.CompilerErrors.Count != 0)
                    {
                        foreach (CompilerError err in objCSharpCompile.CompilerErrors)
                        {
                            this.Record = this.RcCompileCode.wndReportControl.Records.Add();
                            Int32 intLine = err.Line;
                            intLine -= this.rtxtVariables.Lines.Length;
                            // Row items follow the column order set in BuilRCSpooler: description,
                            // line, column.
                            this.Record.AddItem(err.ErrorText);
                            this.Record.AddItem(intLine.ToString());
                            this.Record.AddItem(err.Column.ToString());
                        }
                    }
                    
                    this.Record = this.RcCompileCode.wndReportControl.Records.Add();
                    this.Record.AddItem(clsHelper.getTranslation("No Errors Found", false));

                    this.Record = this.RcCompileCode.wndReportControl.Records.Add();
                    this.Record.AddItem(clsHelper.getTranslation("Build Successful", false));
                }
                catch (System.Exception ex)
                {
                    // An exception from the compile call marks the build as failed, which blocks
                    // saving. Each error the provider collected is listed, with the exception
                    // message as a fourth item.
                    this.blCompileWithError = true;
                    foreach (CompilerError err in objCSharpCompile.CompilerErrors)
                    {
                        this.Record = this.RcCompileCode.wndReportControl.Records.Add();
                        Int32 intLine = err.Line;
                        intLine -= this.rtxtVariables.Lines.Length;
                        this.Record.AddItem(err.ErrorText);
                        this.Record.AddItem(intLine.ToString());
                        this.Record.AddItem(err.Column.ToString());
                        this.Record.AddItem(ex.Message);
                    }

                    if (this.RcCompileCode.wndReportControl.Records.Count == 0)
                    {
                        this.Record.AddItem(ex.Message);
                    }
                }
                // Populate redraws the list after the row changes.
                this.RcCompileCode.wndReportControl.Populate();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }        

        /// <summary>
        /// Marks the window as changed. It appends ' *' to the title once, enables both save
        /// commands and syncs undo/redo with the event editor's history.
        /// </summary>
        private void AddAsterix()
        {
            try
            {
                // The Contains check keeps the marker from being added twice.
                if (!this.Text.Contains("*"))
                {
                    this.Text += " *";
                }

                // Toolbar and menu items are kept in step, because either can trigger the same
                // action.
                this.tiRedo.Enabled = this.rtxtCode.CanRedo;
                this.miRedo.Enabled = this.rtxtCode.CanRedo;
                this.tiUndo.Enabled = this.rtxtCode.CanUndo;
                this.miUndo.Enabled = this.rtxtCode.CanUndo;
                this.tiSaveCode.Enabled = true;
                this.miFileSaveCompile.Enabled = true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears the changed marker after a load or a save, disables both save commands and syncs
        /// undo/redo.
        /// </summary>
        private void RemoveAsterix()
        {
            try
            {
                if (this.Text.Contains("*"))
                {
                    // Every '*' in the title is removed, then the leftover space is trimmed, so a
                    // '*' in the caller's title text would be removed as well.
                    this.Text = this.Text.Replace("*", "");
                    this.Text = this.Text.Trim();
                }

                this.tiRedo.Enabled = this.rtxtCode.CanRedo;
                this.miRedo.Enabled = this.rtxtCode.CanRedo;
                this.tiUndo.Enabled = this.rtxtCode.CanUndo;
                this.miUndo.Enabled = this.rtxtCode.CanUndo;
                this.tiSaveCode.Enabled = false;
                this.miFileSaveCompile.Enabled = false;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves only code that compiled. The compile runs first, and when the compile call threw,
        /// a message is shown and nothing is written.
        /// </summary>
        private void SaveXmlCode()
        {
            try
            {
                this.CompileCode();
                if (this.blCompileWithError)
                {
                    MessageBox.Show(clsHelper.getError("420040"), clsHelper.getTranslation("Unable to save",false), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Both texts are written back wrapped in CDATA through InnerXml, so code
                // characters such as < and & are stored without escaping.
                this.declarationsNode.InnerXml = "<![CDATA[" + rtxtVariables.Text + "]]>";
                this.controlsEvents.InnerXml = "<![CDATA[" + rtxtCode.Text + "]]>";
                // Sends the updated document to the server and clears the marker.
                this.SaveForm();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an update request envelope around the whole form XML and sends it through
        /// clsHelper.callBOQuery. The marker is cleared only after that call returns without
        /// throwing, so a failed send leaves the form counted as unsaved.
        /// </summary>
        private void SaveForm()
        {
            try
            {
                // Target file name. The form's Name attribute gets the SaveValue appended when
                // SaveValue is _system in any letter case; for example, Name Query1 with SaveValue
                // _System gives Query1_System. Any other SaveValue is used as the whole name.
                String Name = this.xmlForm.SelectSingleNode("ReportForm").Attributes.GetNamedItem("Name").Value;
                String savingValue = this.xmlForm.SelectSingleNode("ReportForm").Attributes.GetNamedItem("SaveValue").Value;
                if (savingValue.ToLower() == "_system")
                {
                    Name += savingValue;
                }
                else
                {
                    Name = savingValue;
                }

                StringBuilder writeXML = new StringBuilder();

                // Request sections: FunctionInformation names the method and object,
                // FunctionCredentials carries the operator, company and language from clsHelper,
                // FunctionRequest holds fixed routing values, and FunctionData holds the
                // parameters and the payload.
                writeXML.Append("<Report>");

                writeXML.Append("<FunctionInformation>");
                writeXML.Append("<FunctionMethod>Update</FunctionMethod>");
                writeXML.Append("<FunctionObject>COMSET</FunctionObject>");
                writeXML.Append("</FunctionInformation>");

                writeXML.Append("<FunctionCredentials>");
                // Operator and company codes are wrapped in CDATA, while the language code is
                // inserted as it is.
                writeXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                writeXML.Append("<Password/>");
                writeXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                writeXML.Append("<CompanyPassword/>");
                writeXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                writeXML.Append("<LogLevel/>");
                writeXML.Append("<ServiceAccount/>");
                writeXML.Append("<ExtendedData>");
                writeXML.Append("<Logon><reporting>Y</reporting></Logon>");
                writeXML.Append("</ExtendedData>");
                writeXML.Append("</FunctionCredentials>");

                writeXML.Append("<FunctionRequest><Printer/><Schema/>");
                writeXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                writeXML.Append("<ReportName>Customer Query</ReportName>");
                writeXML.Append("<ReportExtractType/>");
                writeXML.Append("</FunctionRequest>");

                writeXML.Append("<FunctionData>");
                // The parameters mark the file type RF, the target file name and ValidateOnly N.
                writeXML.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>RF</filetype>");
                writeXML.Append("<filename><![CDATA[" + Name + "]]></filename>");
                writeXML.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                writeXML.Append("<FunctionXMLIn>");
                // The payload is the complete ReportForm root element, including the Events node
                // just written.
                writeXML.Append(xmlForm.DocumentElement.OuterXml);                
                writeXML.Append("</FunctionXMLIn></FunctionData></Report>");

                clsHelper.callBOQuery(writeXML.ToString());
                this.RemoveAsterix();
                writeXML = null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Event Controls
        /// <summary>
        /// Compile toolbar button; an error from CompileCode is shown in a message box.
        /// </summary>
        private void tiCompileCode_Click(object sender, EventArgs e)
        {
            try
            {
                this.CompileCode();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Compile",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Compile menu item, with Ctrl+Shift+B; it behaves the same as the toolbar button.
        /// </summary>
        private void miCompileCode_Click(object sender, EventArgs e)
        {
            try
            {
                this.CompileCode();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Compile",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Any change to the event code marks the window as changed, including text set by code, as
        /// in LoadCode or AddCode.
        /// </summary>
        private void rtxtCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.AddAsterix();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on code change",false), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Undoes the last edit in the event code editor and syncs the undo/redo states of both the
        /// toolbar and the menu.
        /// </summary>
        private void tiUndo_Click(object sender, EventArgs e)
        {
            try
            {
                this.rtxtCode.Undo();
                this.tiRedo.Enabled = this.rtxtCode.CanRedo;
                this.miRedo.Enabled = this.rtxtCode.CanRedo;
                this.tiUndo.Enabled = this.rtxtCode.CanUndo;
                this.miUndo.Enabled = this.rtxtCode.CanUndo;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Undo",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Menu version of tiUndo_Click, with Ctrl+Z.
        /// </summary>
        private void miUndo_Click(object sender, EventArgs e)
        {
            try
            {
                this.rtxtCode.Undo();
                this.tiRedo.Enabled = this.rtxtCode.CanRedo;
                this.miRedo.Enabled = this.rtxtCode.CanRedo;
                this.tiUndo.Enabled = this.rtxtCode.CanUndo;
                this.miUndo.Enabled = this.rtxtCode.CanUndo;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Undo",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Redoes in the event code editor and syncs both sets of commands.
        /// </summary>
        private void tiRedo_Click(object sender, EventArgs e)
        {
            try
            {
                this.rtxtCode.Redo();
                this.tiRedo.Enabled = this.rtxtCode.CanRedo;
                this.miRedo.Enabled = this.rtxtCode.CanRedo;
                this.tiUndo.Enabled = this.rtxtCode.CanUndo;
                this.miUndo.Enabled = this.rtxtCode.CanUndo;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Redo",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Menu version of tiRedo_Click, with Ctrl+Y.
        /// </summary>
        private void miRedo_Click(object sender, EventArgs e)
        {
            try
            {
                this.rtxtCode.Redo();
                this.tiRedo.Enabled = this.rtxtCode.CanRedo;
                this.miRedo.Enabled = this.rtxtCode.CanRedo;
                this.tiUndo.Enabled = this.rtxtCode.CanUndo;
                this.miUndo.Enabled = this.rtxtCode.CanUndo;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Redo",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Save toolbar button. A failed compile is reported by SaveXmlCode itself, and other
        /// errors are shown here.
        /// </summary>
        private void tiSaveCode_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveXmlCode();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Save",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Menu version of the save button, with Ctrl+S.
        /// </summary>
        private void miFileSaveCompile_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveXmlCode();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Save",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Blue nodes are the roots and folders and carry no code. Any other selected node is
        /// inserted.
        /// </summary>
        private void trvControls_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.trvControls.SelectedNode != null && this.trvControls.SelectedNode.ForeColor != Color.Blue)
                {
                    AddCode(this.trvControls.SelectedNode);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on variable add",false),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Uses the '*' in the title as the unsaved flag. Yes cancels this close and saves, so the
        /// window stays open and the next close goes through once the save has cleared the marker.
        /// No lets it close unsaved, and Cancel keeps it open; Cancel is the default button.
        /// </summary>
        private void frmFormCodeDom_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.Text.Contains("*"))
                {
                    DialogResult result = MessageBox.Show(clsHelper.getError("420041"), clsHelper.getTranslation("Code not saved",false),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);

                    if (result == DialogResult.Yes)
                    {
                        // The close is cancelled before saving, so a failing save leaves the form
                        // open with the code intact.
                        e.Cancel = true;
                        this.SaveXmlCode();
                    }

                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Closing",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// After closing, stores the window position, size and pane layout in the operator
        /// preferences.
        /// </summary>
        private void frmFormCodeDom_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.UpdateFormPreference();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #region Menu items
        /// <summary>
        /// Exit goes through Close, so FormClosing's prompt for unsaved code still runs.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close",false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #endregion
        #region Methods
        /*The LoadForm function controls what to do when the designer is loaded
         */
        private void LoadForm()
        {
            try
            {
                // The title, menu captions and the three tree roots are set before the tree is
                // filled, since later steps add children under Nodes[0], Nodes[1] and Nodes[2].
                this.TranslateFormItems();
                // Loads both code texts from the XML, adding any missing nodes and a stub for this
                // event.
                this.LoadCode();
                // The run-time form and the tree contents are built only once per form instance.
                if (this.NewForm == null)
                {
                    this.ComboCollection = new SRS_Reporting_Services_Server.ComboCollection.comboCollection();
                    this.NewForm = new System.Windows.Forms.Form();
                    // Rebuilds the form's tab pages and controls from the XML, then lists them in
                    // the tree.
                    BuildNewForm();
                    this.UpdateTreeView();
                    // System and setup variables come from the fixed table.
                    this.UpdateTreeViewSystemVariables();
                }
                //setting the form's size and location
                this.SetRunFormLocation();
                // Puts the caret at the end of the event code, after any stub LoadCode appended,
                // so a double-clicked name lands there.
                rtxtCode.Select(rtxtCode.TextLength, 0);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the title from the caller and translates each command caption, using its current
        /// text as the lookup key. It then recreates the three blue root nodes; the double-click
        /// handler relies on the blue color to tell roots apart from insertable nodes.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                this.Text = this.formText;
                this.tiSaveCode.Text = clsHelper.getTranslation(this.tiSaveCode.Text, true);
                this.miFileSaveCompile.Text = clsHelper.getTranslation(this.miFileSaveCompile.Text, true);
                this.tiCompileCode.Text = clsHelper.getTranslation(this.tiCompileCode.Text, true);
                this.miCompileCode.Text = clsHelper.getTranslation(this.miCompileCode.Text, true);
                this.miFile.Text = clsHelper.getTranslation(this.miFile.Text, true);
                this.exitToolStripMenuItem.Text = clsHelper.getTranslation(this.exitToolStripMenuItem.Text, true);
                this.miEdit.Text = clsHelper.getTranslation(this.miEdit.Text, true);
                this.trvControls.Nodes.Clear();
                // The form controls root uses image 0, and the two variable roots use image 1.
                this.trvControls.Nodes.Add("rootNode", clsHelper.getTranslation("Form Controls", false), 0, 0);
                this.trvControls.Nodes[0].ForeColor = Color.Blue;
                this.trvControls.Nodes.Add("rootNode1", clsHelper.getTranslation("System Variables", false), 1, 1);
                this.trvControls.Nodes[1].ForeColor = Color.Blue;
                this.trvControls.Nodes.Add("rootNode2", clsHelper.getTranslation("Setup Variables", false), 1, 1);
                this.trvControls.Nodes[2].ForeColor = Color.Blue;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Ensures the ReportForm element has Events/Declarations and Events/ControlsEvents
        /// children, creating defaults when they are missing, and copies their text into the two
        /// editors. It appends a stub method when this event's method name is not yet in the code,
        /// and records the event under Events/Controls.
        /// </summary>
        private void LoadCode()
        {
            try
            {
                // One-slot argument array for the compiler. It holds tabControl as it is at this
                // moment.
                this.ObjectCollection = new object[1];
                this.ObjectCollection[0] = tabControl;
                // Takes the first ReportForm element anywhere in the document; the lines below use
                // it as the parent for Events.
                XmlNode root = this.xmlForm.SelectSingleNode("//ReportForm");
                XmlNode eventsNode = null;

                // The node is created and appended only if it is missing, then selected again, so
                // both paths end with the same reference.
                if (root.SelectSingleNode("Events") == null)
                {
                    eventsNode = this.xmlForm.CreateElement("Events");

                    root.AppendChild(eventsNode);
                }

                eventsNode = root.SelectSingleNode("Events");

                //code for variable declarations
                this.declarationsNode = null;

                // A new form gets default declarations: the three fields that generated code uses,
                // and SetTabControl, which receives the tab control and the system variable array.
                // AddCode and AddSystemVariable later insert text by searching for the literal
                // text public void SetTabControl(, so that text must stay unchanged.
                if (eventsNode.SelectSingleNode("Declarations") == null)
                {
                    this.declarationsNode = this.xmlForm.CreateElement("Declarations");

                    StringBuilder xmlCode = new StringBuilder();
                    xmlCode.Append("<![CDATA[//Removing any of this code may result in unpredictable results" + Environment.NewLine);

                    xmlCode.Append("private TabControl tabControl = null;" + Environment.NewLine);
                    xmlCode.Append("private String[] SystemVariablesArray = null;" + Environment.NewLine);
                    xmlCode.Append("private Control[] control = null;" + Environment.NewLine + Environment.NewLine);
                    xmlCode.Append("//Constructor for class DO NOT REMOVE" + Environment.NewLine);
                    xmlCode.Append("public void SetTabControl(ref TabControl ctlTabControl, ref String[] SystemVariables)" + Environment.NewLine);
                    xmlCode.Append("{" + Environment.NewLine);
                    xmlCode.Append("  tabControl = ctlTabControl;" + Environment.NewLine);
                    xmlCode.Append("  SystemVariablesArray = SystemVariables;" + Environment.NewLine);
                    xmlCode.Append("}]]>");

                    // InnerXml parses the string, so the text becomes a CDATA section child of
                    // Declarations.
                    this.declarationsNode.InnerXml = xmlCode.ToString();

                    eventsNode.AppendChild(this.declarationsNode);
                }

                this.declarationsNode = eventsNode.SelectSingleNode("Declarations");
                // InnerText returns the CDATA content. It is trimmed and one newline is appended,
                // so the event code starts on a new line when CompileCode joins the two texts.
                this.rtxtVariables.Text = this.declarationsNode.InnerText.Trim() + Environment.NewLine;

                //code for events
                this.controlsEvents = null;

                // The same create-if-missing pattern is applied to the event code element.
                if (eventsNode.SelectSingleNode("ControlsEvents") == null)
                {
                    this.controlsEvents = this.xmlForm.CreateElement("ControlsEvents");

                    eventsNode.AppendChild(this.controlsEvents);
                }

                this.controlsEvents = eventsNode.SelectSingleNode("ControlsEvents");
                // Setting Text raises TextChanged, which marks the window as changed;
                // RemoveAsterix below clears that mark.
                this.rtxtCode.Text = this.controlsEvents.InnerText.Trim();

                //creating new Functionname for control events
                if (!this.rtxtCode.Text.Contains(this.controlName + "_" + this.eventType))
                {
                    // The test above is a plain substring search for the method name anywhere in
                    // the code. The stub is added only when that name does not appear at all, so
                    // the name in a comment or a call also counts as present.
                    this.rtxtCode.AppendText(this.CreateNewFunction());
                    this.rtxtCode.AppendText(Environment.NewLine);
                }

                // Records this control and event in the XML even when the code already had the
                // method.
                this.CreateControlNode(ref eventsNode);
                // Loading counts as unchanged, so the marker set by the Text assignments is
                // cleared here.
                this.RemoveAsterix();
                root = null;
                eventsNode = null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Makes sure the path Events/Controls/controlName/eventType exists and that the event
        /// element has an EventName attribute of controlName_eventType. Existing elements and an
        /// existing attribute are left as they are. The names become element names, so
        /// CreateElement throws for names that are not valid XML names.
        /// </summary>
        private void CreateControlNode(ref XmlNode eventsNode)
        {
            try
            {
                XmlNode controlsNode = null;

                if (eventsNode.SelectSingleNode("Controls") == null)
                {
                    controlsNode = this.xmlForm.CreateElement("Controls");

                    eventsNode.AppendChild(controlsNode);
                }

                controlsNode = eventsNode.SelectSingleNode("Controls");

                XmlNode controlNameNode = null;
                // The control name is also used as the XPath step to find the element again.
                if (controlsNode.SelectSingleNode(this.controlName) == null)
                {
                    controlNameNode = this.xmlForm.CreateElement(this.controlName);

                    controlsNode.AppendChild(controlNameNode);
                }

                controlNameNode = controlsNode.SelectSingleNode(this.controlName);

                XmlNode eventTypeNode = null;

                if (controlNameNode.SelectSingleNode(this.eventType) == null)
                {
                    eventTypeNode = this.xmlForm.CreateElement(this.eventType);

                    controlNameNode.AppendChild(eventTypeNode);
                }

                eventTypeNode = controlNameNode.SelectSingleNode(this.eventType);

                // An existing EventName attribute is kept as it is, even if it differs.
                if (eventTypeNode.Attributes.GetNamedItem("EventName") == null)
                {
                    XmlAttribute eventAttribute = this.xmlForm.CreateAttribute("EventName");

                    eventAttribute.Value = controlName + "_" + eventType;

                    eventTypeNode.Attributes.Append(eventAttribute);
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a stub method preceded by a comment line. For btnRun and Click it is a blank
        /// line, //Function for btnRun_Click, then public void btnRun_Click () with an empty body
        /// in braces, each on its own line.
        /// </summary>
        private String CreateNewFunction()
        {
            try
            {
                String newFunction = Environment.NewLine + "//Function for " + this.controlName + "_" + this.eventType + Environment.NewLine;
                newFunction += "public void " + this.controlName + "_" + this.eventType + " ()" + Environment.NewLine
                            + "{" + Environment.NewLine + "}" + Environment.NewLine;

                return newFunction;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a TabControl on NewForm from ReportForm/Form: one TabPage per TabPage element,
        /// with its Name and Text attributes, filled with controls from its child elements.
        /// </summary>
        private void BuildNewForm()
        {
            try
            {
                XmlNode formNode = this.xmlForm.SelectSingleNode("//ReportForm/Form");
                // Default tab control size, used when the Form element has no TabSize attribute.
                System.Drawing.Size tabSize = new System.Drawing.Size(260, 10);

                if (formNode.Attributes.GetNamedItem("TabSize") != null)
                {
                    // TabSize is in the Size.ToString format that GetSize parses, such as
                    // {Width=400, Height=300}.
                    tabSize = this.GetSize(formNode.Attributes.GetNamedItem("TabSize").Value);
                }

                XmlNodeList tabNodes = formNode.SelectNodes("TabPage");

                this.tabControl = new TabControl();
                this.tabControl.Size = tabSize;
                this.tabControl.Location = new Point(15, 15);
                this.tabControl.Name = "tabControl";
                this.NewForm.Controls.Add(this.tabControl);

                // The form is 35 wider and 90 taller than the tab control, so 400 by 300 gives a
                // 435 by 390 form.
                tabSize.Width += 35;
                tabSize.Height += 90;
                this.NewForm.Size = tabSize;

                foreach (XmlNode tabNode in tabNodes)
                {
                    TabPage tabPage = new TabPage();
                    // Name and Text are required on every TabPage element; a missing one makes
                    // GetNamedItem return null.
                    tabPage.Name = tabNode.Attributes.GetNamedItem("Name").Value;
                    tabPage.Text = tabNode.Attributes.GetNamedItem("Text").Value;

                    // Pages without child elements are added empty. The others get their controls,
                    // then the initial enabled state of their option groups.
                    if (tabNode.HasChildNodes)
                    {
                        this.AddRunControls(tabNode, ref tabPage);
                        this.FormLoadDisable(ref tabPage);
                    }

                    this.tabControl.TabPages.Add(tabPage);
                }

                if (this.tabControl.TabPages.Count == 0)
                {
                    this.Controls.Remove(this.tabControl);
                }

                this.trvControls.Nodes[0].Expand();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #region Updating and Preferences
        /// <summary>
        /// Applies the position and size stored at the last close. When there is no DesignCodeForm
        /// preference, the designer defaults stay.
        /// </summary>
        private void SetRunFormLocation()
        {
            try
            {
                XmlNode designerCodePref = null;

                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignCodeForm") != null)
                {
                    designerCodePref = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignCodeForm");                    
                }
                else
                {
                    return;
                }

                if (designerCodePref != null)
                {
                    // Both attributes are in the Point and Size ToString formats that
                    // UpdateFormPreference writes, and clsHelper parses them.
                    this.Location = clsHelper.getLocation(designerCodePref.Attributes.GetNamedItem("Location").Value);
                    this.Size = clsHelper.getSize(designerCodePref.Attributes.GetNamedItem("Size").Value);
                    
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores the window position and size as attributes of OperatorPreferences/DesignCodeForm,
        /// and the docking layout in its DockingPane child. The element is created under the
        /// document root when it is missing.
        /// </summary>
        private void UpdateFormPreference()
        {
            try
            {
                XmlNode designerCodePref = null;

                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignCodeForm") == null)
                {
                    designerCodePref = clsHelper.xmlPreference.CreateElement("DesignCodeForm");

                    clsHelper.xmlPreference.DocumentElement.AppendChild(designerCodePref);
                }

                designerCodePref = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/DesignCodeForm");
                // All attributes are cleared first, so only Location and Size remain afterwards.
                designerCodePref.Attributes.RemoveAll();

                XmlAttribute newAttribute = clsHelper.xmlPreference.CreateAttribute("Location");
                // Point.ToString gives text such as {X=100,Y=50}, which SetRunFormLocation reads
                // back.
                newAttribute.Value = this.Location.ToString();
                designerCodePref.Attributes.Append(newAttribute);
                newAttribute = null;

                newAttribute = clsHelper.xmlPreference.CreateAttribute("Size");
                // Size.ToString gives text such as {Width=800, Height=600}.
                newAttribute.Value = this.Size.ToString();
                designerCodePref.Attributes.Append(newAttribute);

                if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/DesignCodeForm/DockingPane") != null)
                {
                    // The layout string is stored as text with literal CDATA markers. Because it
                    // is assigned to InnerText, the markers are escaped as characters, which is
                    // why BuildDockingPane strips them when it reads the layout.
                    clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/DesignCodeForm/DockingPane").InnerText
                        = "<![CDATA[" + this.DockingPaneManager.SaveStateToString() + "]]>";
                }
                else
                {
                    XmlNode dockingLayout = clsHelper.xmlPreference.CreateElement("DockingPane");
                    dockingLayout.InnerText = "<![CDATA[" + this.DockingPaneManager.SaveStateToString() + "]]>";
                    designerCodePref.AppendChild(dockingLayout);
                }

                newAttribute = null;
                designerCodePref = null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion
        #region Tree View Methods
        /// <summary>
        /// Fills the Form Controls root with one node per tab page. Under each page it adds labels,
        /// text boxes, buttons, check boxes, radio buttons and combo boxes found directly on the
        /// page, inside a group box, or inside a group box nested one level deeper. Other control
        /// types are skipped, as are group boxes deeper than that.
        /// </summary>
        private void UpdateTreeView()
        {
            try
            {
                foreach (TabPage tabItem in this.tabControl.TabPages)
                {
                    TreeNode nodeTab = new TreeNode();
                    nodeTab.Name = tabItem.Name;
                    nodeTab.Text = tabItem.Text;
                    nodeTab.ImageIndex = 2;
                    nodeTab.SelectedImageIndex = 2;
                    // Tab page nodes are tagged TabPage and use image 2.
                    nodeTab.Tag = "TabPage";
                    this.trvControls.Nodes[0].Nodes.Add(nodeTab);

                    foreach (Control item in tabItem.Controls)
                    {
                        // Matching uses the exact run-time type name, so a subclass of one of
                        // these controls is not listed.
                        String controlType = item.GetType().Name;
                        switch (controlType)
                        {
                            case "GroupBox":
                                // Image indices by type: group box 4, label 3, text box 6, button
                                // 10, check box 7, radio button 9, combo box 8. The type name goes
                                // into Tag and later becomes the declared field type in AddCode.
                                TreeNode groupBox = AddControlToNode(item.Name, item.Text, 4, 4, item.GetType().Name);
                                nodeTab.Nodes.Add(groupBox);

                                foreach (Control childControl in item.Controls)
                                {
                                    String subControlType = childControl.GetType().Name;
                                    switch (subControlType)
                                    {
                                        case "GroupBox":
                                            TreeNode subgroupBox = AddControlToNode(childControl.Name, childControl.Text, 4, 4, childControl.GetType().Name);
                                            groupBox.Nodes.Add(subgroupBox);

                                            foreach (Control subchildControl in childControl.Controls)
                                            {
                                                // The third level lists only leaf controls; a group
                                                // box found here matches no case.
                                                String sub1ControlType = subchildControl.GetType().Name;
                                                switch (sub1ControlType)
                                                {
                                                    case "Label":
                                                        subgroupBox.Nodes.Add(AddControlToNode(subchildControl.Name, subchildControl.Text, 3, 3, subchildControl.GetType().Name));
                                                        break;
                                                    case "TextBox":
                                                        subgroupBox.Nodes.Add(AddControlToNode(subchildControl.Name, subchildControl.Text, 6, 6, subchildControl.GetType().Name));
                                                        break;
                                                    case "Button":
                                                        subgroupBox.Nodes.Add(AddControlToNode(subchildControl.Name, subchildControl.Text, 10, 10, subchildControl.GetType().Name));
                                                        break;
                                                    case "CheckBox":
                                                        subgroupBox.Nodes.Add(AddControlToNode(subchildControl.Name, subchildControl.Text, 7, 7, subchildControl.GetType().Name));
                                                        break;
                                                    case "RadioButton":
                                                        subgroupBox.Nodes.Add(AddControlToNode(subchildControl.Name, subchildControl.Text, 9, 9, subchildControl.GetType().Name));
                                                        break;
                                                    case "ComboBox":
                                                        subgroupBox.Nodes.Add(AddControlToNode(subchildControl.Name, subchildControl.Text, 8, 8, subchildControl.GetType().Name));
                                                        break;
                                                }
                                            }
                                            break;
                                        case "Label":
                                            groupBox.Nodes.Add(AddControlToNode(childControl.Name, childControl.Text, 3, 3, childControl.GetType().Name));
                                            break;
                                        case "TextBox":
                                            groupBox.Nodes.Add(AddControlToNode(childControl.Name, childControl.Text, 6, 6, childControl.GetType().Name));
                                            break;
                                        case "Button":
                                            groupBox.Nodes.Add(AddControlToNode(childControl.Name, childControl.Text, 10, 10, childControl.GetType().Name));
                                            break;
                                        case "CheckBox":
                                            groupBox.Nodes.Add(AddControlToNode(childControl.Name, childControl.Text, 7, 7, childControl.GetType().Name));
                                            break;
                                        case "RadioButton":
                                            groupBox.Nodes.Add(AddControlToNode(childControl.Name, childControl.Text, 9, 9, childControl.GetType().Name));
                                            break;
                                        case "ComboBox":
                                            groupBox.Nodes.Add(AddControlToNode(childControl.Name, childControl.Text, 8, 8, childControl.GetType().Name));
                                            break;
                                    }
                                }
                                break;
                            case "Label":
                                nodeTab.Nodes.Add(AddControlToNode(item.Name, item.Text, 3, 3, item.GetType().Name));
                                break;
                            case "TextBox":
                                nodeTab.Nodes.Add(AddControlToNode(item.Name, item.Text, 6, 6, item.GetType().Name));
                                break;
                            case "Button":
                                nodeTab.Nodes.Add(AddControlToNode(item.Name, item.Text, 10, 10, item.GetType().Name));
                                break;
                            case "CheckBox":
                                nodeTab.Nodes.Add(AddControlToNode(item.Name, item.Text, 7, 7, item.GetType().Name));
                                break;
                            case "RadioButton":
                                nodeTab.Nodes.Add(AddControlToNode(item.Name, item.Text, 9, 9, item.GetType().Name));
                                break;
                            case "ComboBox":
                                nodeTab.Nodes.Add(AddControlToNode(item.Name, item.Text, 8, 8, item.GetType().Name));
                                break;
                        }
                    }
                }
                // Expanded after filling, so the tab pages show when the form opens.
                this.trvControls.Nodes[0].Expand();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Makes a tree node whose Name is the control name and whose text reads type - text; Tag
        /// carries the type name.
        /// </summary>
        private TreeNode AddControlToNode(String Name, String Text, int ImageIndex, int SelectedImageIndex, String Tag)
        {
            try
            {
                // Null or empty text is shown as Blank, so a text box with no text appears as
                // TextBox - Blank.
                if (Text == "" || Text == null)
                {
                    Text = "Blank";
                }

                TreeNode treeNode = new TreeNode(){ Name = Name, 
                                                    Text = Tag + " - " + Text, 
                                                    ImageIndex = ImageIndex,
                                                    SelectedImageIndex = SelectedImageIndex,
                                                    Tag = Tag
                                                    };

                return treeNode;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the identifier for the chosen node at the caret in the event code. The first
        /// time a name is used, it also declares a field for it and adds the lines inside
        /// SetTabControl that fill that field.
        /// </summary>
        private void AddCode(TreeNode treeNode)
        {
            try
            {
                //Adding System variable represented as an int
                if (treeNode.ImageIndex == 1)
                {
                    // Nodes with image 1 are system and setup variables, and their names go
                    // through AddSystemVariable instead.
                    this.AddSystemVariable(treeNode);
                    return;
                }

                //Adding control that is not a system variable.
                String controlName = "";
                // When the node name is exactly 36 characters long, the identifier is built from
                // the node's display text: spaces become underscores and the listed punctuation is
                // removed. For example, TextBox - Customer name becomes TextBox_-_Customer_name
                // here and TextBox___Customer_name after the dash step below.
                if (this.trvControls.SelectedNode.Name.Length == 36)
                {
                    controlName = this.trvControls.SelectedNode.Text.Replace(" ", "_");
                    controlName = controlName.Replace(":", "");
                    controlName = controlName.Replace("~", "");
                    controlName = controlName.Replace("`", "");
                    controlName = controlName.Replace("!", "");
                    controlName = controlName.Replace("@", "");
                    controlName = controlName.Replace("#", "");
                    controlName = controlName.Replace("$", "");
                    controlName = controlName.Replace("%", "");
                    controlName = controlName.Replace("&", "");
                    controlName = controlName.Replace("*", "");
                    controlName = controlName.Replace("(", "");
                    controlName = controlName.Replace(")", "");
                    controlName = controlName.Replace("{", "");
                    controlName = controlName.Replace("}", "");
                    controlName = controlName.Replace("|", "");
                    controlName = controlName.Replace("\\", "");
                    controlName = controlName.Replace("[", "");
                    controlName = controlName.Replace("]", "");
                    controlName = controlName.Replace(".", "");
                    controlName = controlName.Replace("'", "");
                    controlName = controlName.Replace(",", "");
                    controlName = controlName.Replace("<", "");
                    controlName = controlName.Replace("?", "");
                    controlName = controlName.Replace("/", "");
                    controlName = controlName.Replace(">", "");
                }
                else
                {
                    // Otherwise the control's own name is the identifier.
                    controlName = this.trvControls.SelectedNode.Name;
                }
                // On both paths, brackets are dropped and '-' and '*' become underscores, so
                // cboRange* becomes cboRange_.
                controlName = controlName.Replace("[", "");
                controlName = controlName.Replace("]", "");
                controlName = controlName.Replace("-", "_");
                controlName = controlName.Replace("*", "_");

                // The name counts as already declared when it appears in the declarations text
                // with a space on both sides.
                if (!this.DeclarationAdded(controlName))
                {
                    // Finds the last ';' before the SetTabControl signature and inserts the new
                    // field after it, so the fields stay together after the existing ones. The
                    // signature text must be present, or IndexOf gives -1 and Substring throws.
                    int locationIndex = rtxtVariables.Text.IndexOf("public void SetTabControl(");
                    locationIndex--;

                    String firstpart = this.rtxtVariables.Text.Substring(0, locationIndex);
                    locationIndex = firstpart.LastIndexOf(";");
                    locationIndex++;
                    firstpart = this.rtxtVariables.Text.Substring(0, locationIndex);
                    String secondpart = this.rtxtVariables.Text.Substring(locationIndex);

                    // The field type is the node's Tag, for example private TextBox txtName =
                    // null;.
                    this.rtxtVariables.Text = firstpart + Environment.NewLine 
                                                    + "private " + this.trvControls.SelectedNode.Tag.ToString().Trim() 
                                                    + " " + controlName + " = null;" + secondpart;

                    // Second insertion: the assignment block goes just before the first '}' after
                    // the signature, at the end of the SetTabControl body. The index is recomputed
                    // because the first insertion shifted the text.
                    locationIndex = this.GetInsertLocation();
                    locationIndex--;
                    firstpart = this.rtxtVariables.Text.Substring(0, locationIndex);
                    secondpart = this.rtxtVariables.Text.Substring(locationIndex);

                    this.rtxtVariables.Text = firstpart + Environment.NewLine
                                                    + this.CreateDeclaration(controlName) + secondpart;
                }

                // The identifier is spliced in at the caret; assigning Text raises TextChanged,
                // which marks the window as changed.
                String preText = this.rtxtCode.Text.Substring(0, this.rtxtCode.SelectionStart);
                String postText = this.rtxtCode.Text.Substring(this.rtxtCode.SelectionStart);

                this.rtxtCode.Text = preText + controlName + postText;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        
        /// <summary>
        /// Returns the index of the first '}' after the SetTabControl signature. That is the
        /// method's closing brace as long as its body holds no earlier '}'. Callers step back one
        /// character before inserting.
        /// </summary>
        private int GetInsertLocation()
        {
            try
            {
                int locationIndex = 0;
                locationIndex = this.rtxtVariables.Text.IndexOf("public void SetTabControl(");
                locationIndex = this.rtxtVariables.Text.IndexOf("}", locationIndex);
                return locationIndex;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the lines that run in SetTabControl to bind a field: a comment, a search of the
        /// tab control and all its nested controls for the selected node's Name, and a cast of the
        /// first match to the node's Tag type. It reads trvControls.SelectedNode, so it must be
        /// called while that node is still selected.
        /// </summary>
        private String CreateDeclaration(String VariableName)
        {
            try
            {
                String updateVariable = Environment.NewLine;
                updateVariable = updateVariable + "  //Declare variable for - " + VariableName;
                updateVariable += Environment.NewLine;
                updateVariable = updateVariable + "  control = tabControl.Controls.Find(\"" + this.trvControls.SelectedNode.Name + "\",true);";
                updateVariable += Environment.NewLine;
                updateVariable = updateVariable + "  " + VariableName + " = (" + this.trvControls.SelectedNode.Tag.ToString().Trim() + ")control[0];";

                return updateVariable;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True when the declarations text already contains the name with a space on both sides, as
        /// in private TextBox txtName = null;. The name appearing that way anywhere else in the
        /// text also counts.
        /// </summary>
        private Boolean DeclarationAdded(String VariableName)
        {
            try
            {
                if (this.rtxtVariables.Text.Contains(" " + VariableName + " "))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Create System Variables Nodes

        /// <summary>
        /// Fills the System Variables root with a selection of common variables and builds the
        /// Setup Variables branch. That branch has blue folders with image 11 for each setup area
        /// and sub-section, and leaf nodes with image 1 whose Name is the untranslated variable
        /// name and whose Text is its translation.
        /// </summary>
        private void UpdateTreeViewSystemVariables()
        {
            try
            {
                TreeNode childNode = null;

                // Table of 120 names. AddSystemVariable turns a node's Name back into the array
                // position that generated code reads from SystemVariablesArray.
                SystemVariables = new String[120];

                SystemVariables[0] = "Operator";                        SystemVariables[1] = "OperatorName";
                SystemVariables[2] = "OperatorEmail";                   SystemVariables[3] = "OperatorLocation";
                SystemVariables[4] = "OperatorNetworkLogin";            SystemVariables[5] = "OperatorGroup";
                SystemVariables[6] = "OperatorLanguage";                SystemVariables[7] = "Company";
                SystemVariables[8] = "CompanyName";                     SystemVariables[9] = "InvoiceAgeingMethod";
                SystemVariables[10] = "ForeignCurrencySalesRequired";   SystemVariables[11] = "FIFOValuation";
                SystemVariables[12] = "CostingPerWarehouse";            SystemVariables[13] = "AssetFinYear";
                SystemVariables[14] = "AssetFinMonth";                  SystemVariables[15] = "OperatorDefaultWh";
                SystemVariables[16] = "OperatorDefaultWhDesc";          SystemVariables[17] = "GenCurrentYear"; 
                SystemVariables[18] = "GenCurrentMonth";                SystemVariables[19] = "LocalCurrency";
                SystemVariables[20] = "LocalCurrencyDesc";              SystemVariables[21] = "SubAssetsAllowed";
                SystemVariables[22] = "ApplyWhBOMCosts";                SystemVariables[23] = "CBCurrentFinYear";
                SystemVariables[24] = "CBCurrentFinMonth";              SystemVariables[25] = "APCurrentFinYear"; 
                SystemVariables[26] = "APCurrentFinMonth";              SystemVariables[27] = "ARCurrentFinYear"; 
                SystemVariables[28] = "ARCurrentFinMonth";              SystemVariables[29] = "StockControlLevel";
                SystemVariables[30] = "ECCInstalled";                   SystemVariables[31] = "Budget1";
                SystemVariables[32] = "Budget2";                        SystemVariables[33] = "Budget3"; 
                SystemVariables[34] = "Budget4";                        SystemVariables[35] = "Budget5"; 
                SystemVariables[36] = "Budget6";                        SystemVariables[37] = "Budget7"; 
                SystemVariables[38] = "Budget8";                        SystemVariables[39] = "ReleasePrompt"; 
                SystemVariables[40] = "RevisionPrompt";                 SystemVariables[41] = "ShortReleasePrompt"; 
                SystemVariables[42] = "ShortRevisionPrompt";            SystemVariables[43] = "DefaultPeriodSize";
                SystemVariables[44] = "FirstDayOfWeek";                 SystemVariables[45] = "NoDaysInPeriod";
                SystemVariables[46] = "SelectAll";                      SystemVariables[47] = "DeselectAll"; 
                SystemVariables[48] = "HeaderDetail";                   SystemVariables[49] = "LineDetail1"; 
                SystemVariables[50] = "LineDetail2";                    SystemVariables[51] = "CostingMethod"; 
                SystemVariables[52] = "WIPCurrentFinYear";              SystemVariables[53] = "WIPCurrentFinMonth"; 
                SystemVariables[54] = "INVCurrentFinYear";              SystemVariables[55] = "INVCurrentFinMonth"; 
                SystemVariables[56] = "DefaultBank";                    SystemVariables[57] = "ActivityBasedCostingRequired"; 
                SystemVariables[58] = "UseManufacturingUM";             SystemVariables[59] = "ConsolidateSelectedWH"; 
                SystemVariables[60] = "CheckPrintRequirements";         SystemVariables[61] = "OrderTypePrompt"; 
                SystemVariables[62] = "AlternateKeyDescription";        SystemVariables[63] = "ShippingInstructionsMessage"; 
                SystemVariables[64] = "SpecialInstructionsPrompt";      SystemVariables[65] = "UserDefinedLinePrompt";
                SystemVariables[66] = "YearEndDate1";                   SystemVariables[67] = "YearEndDate2";
                SystemVariables[68] = "YearEndDate3";                   SystemVariables[69] = "YearEndDate4";
                SystemVariables[70] = "YearEndDate5";                   SystemVariables[71] = "DefaultForecastCalendar";
                SystemVariables[72] = "UserDefinedField1";              SystemVariables[73] = "UserDefinedField2";
                SystemVariables[74] = "CurrentFinancialYear";           SystemVariables[75] = "CurrentFinancialMonth";
                SystemVariables[76] = "InventoryIntegratedFlag";        SystemVariables[77] = "MovementGlCodesPrompt";
                SystemVariables[78] = "MovCreditGlCodesPrompt";         SystemVariables[79] = "MultipleBins";
                SystemVariables[80] = "ActField1";                      SystemVariables[81] = "ActField2";
                SystemVariables[82] = "ActField3";                      SystemVariables[83] = "ForecastToUseInDemand";
                SystemVariables[84] = "ApplyGrossReqRuleForDemand";     SystemVariables[85] = "IncludeDependantDemand";
                SystemVariables[86] = "ApplyBatchingRuleToCalcMaximum"; SystemVariables[87] = "PeriodToUse";
                SystemVariables[88] = "ComparisonType";                 SystemVariables[89] = "ForecastToUse";
                SystemVariables[90] = "MonthsToCompare";                SystemVariables[91] = "MovingAverageMonths";
                SystemVariables[92] = "SnapshotMonths";                 SystemVariables[93] = "AltValuation1";
                SystemVariables[94] = "AltValuation2";                  SystemVariables[95] = "AltValuation3";
                SystemVariables[96] = "AltValuation4";                  SystemVariables[97] = "AltValuation5";
                SystemVariables[98] = "AltValuation6";                  SystemVariables[99] = "AltValuation7";
                SystemVariables[100] = "AltValuation8";                 SystemVariables[101] = "AltValuation9";
                SystemVariables[102] = "AltValuation10";                SystemVariables[103] = "NationalityCode";
                SystemVariables[104] = "PrevPeriod1MonthEndDate";       SystemVariables[105] = "PrevPeriod2MonthEndDate";
                SystemVariables[106] = "ShortDateFormat";               SystemVariables[107] = "AlternateRoutingsRequired";
                SystemVariables[108] = "ActualCosting";                 SystemVariables[109] = "APIntegrationLevel";
                SystemVariables[110] = "ARIntegrationLevel";            SystemVariables[111] = "AssetsIntegrationLevel";
                SystemVariables[112] = "CashBookIntegrationLevel";      SystemVariables[113] = "InventoryIntegrationLevel";
                SystemVariables[114] = "WIPIntegrationLevel";           SystemVariables[115] = "TaxSystem";
                SystemVariables[116] = "ECVatSystem";                   SystemVariables[117] = "CanadianGst";
                SystemVariables[118] = "CompanyDate";                   SystemVariables[119] = "NoGLPeriods";

                // System Variables receives entries 0 to 8, then 106, 103, 15, 16, 19, 20 and 118,
                // in that order.
                for (int i = 0; i < 9; i++)
                {
                    this.trvControls.Nodes[1].Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(), false), 1, 1);
                }
                this.trvControls.Nodes[1].Nodes.Add(SystemVariables[106].ToString(), clsHelper.getTranslation(SystemVariables[106].ToString(), false), 1, 1);
                this.trvControls.Nodes[1].Nodes.Add(SystemVariables[103].ToString(), clsHelper.getTranslation(SystemVariables[103].ToString(), false), 1, 1);
                this.trvControls.Nodes[1].Nodes.Add(SystemVariables[15].ToString(), clsHelper.getTranslation(SystemVariables[15].ToString(), false), 1, 1);
                this.trvControls.Nodes[1].Nodes.Add(SystemVariables[16].ToString(), clsHelper.getTranslation(SystemVariables[16].ToString(), false), 1, 1);
                this.trvControls.Nodes[1].Nodes.Add(SystemVariables[19].ToString(), clsHelper.getTranslation(SystemVariables[19].ToString(), false), 1, 1);
                this.trvControls.Nodes[1].Nodes.Add(SystemVariables[20].ToString(), clsHelper.getTranslation(SystemVariables[20].ToString(), false), 1, 1);
                this.trvControls.Nodes[1].Nodes.Add(SystemVariables[118].ToString(), clsHelper.getTranslation(SystemVariables[118].ToString(), false), 1, 1);

                //Add Accounts Setup system tree.               
                this.trvControls.Nodes[2].Nodes.Add("AccountReceivableSetup",clsHelper.getTranslation("Accounts Receivable Setup",false), 11, 11);
                // Folder nodes are addressed by position under Nodes[2], so each folder's index
                // depends on how many folders were added before it. Inserting a new folder in the
                // middle would shift every later index used below.
                this.trvControls.Nodes[2].Nodes[0].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[0].Nodes.Add("ARGeneral",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[0].Nodes[0].ForeColor = Color.Blue;
                // childNode points at the sub-section that the following loops fill. Loop bounds
                // are half-open, so 9 to 11 adds entries 9 and 10.
                childNode = this.trvControls.Nodes[2].Nodes[0].Nodes[0];
                for (int i = 9; i < 11; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                for (int i = 27; i < 29; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                // Entries 104 and 105 end the receivables general section.
                for (int i = 104; i < 106; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                
                        //Inventory setup Section
                this.trvControls.Nodes[2].Nodes.Add("InventorySetup", clsHelper.getTranslation("Inventory Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[1].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[1].Nodes.Add("INVGeneral", clsHelper.getTranslation("General", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[1].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[1].Nodes[0];
                for (int i = 11; i < 13; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                childNode.Nodes.Add(SystemVariables[22].ToString(), clsHelper.getTranslation(SystemVariables[22].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[51].ToString(), clsHelper.getTranslation(SystemVariables[51].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[54].ToString(), clsHelper.getTranslation(SystemVariables[54].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[55].ToString(), clsHelper.getTranslation(SystemVariables[55].ToString(),false), 1, 1);
                // Entries 66 to 71 go here. Entries 66 to 70 are also added under Sales Order
                // Setup, so the same variable can be picked from either folder.
                for (int i = 66; i < 72; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                childNode.Nodes.Add(SystemVariables[108].ToString(), clsHelper.getTranslation(SystemVariables[108].ToString(),false), 1, 1);
                for (int i = 76; i < 80; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                this.trvControls.Nodes[2].Nodes[1].Nodes.Add("INVModeling", clsHelper.getTranslation("Modeling", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[1].Nodes[1].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[1].Nodes[1];
                // Modeling receives entries 83 to 92.
                for (int i = 83; i < 93; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                //Adding Assets Setup
                this.trvControls.Nodes[2].Nodes.Add("AssetSetup", clsHelper.getTranslation("Assets Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[2].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[2].Nodes.Add("ASSGeneral", clsHelper.getTranslation("General", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[2].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[2].Nodes[0];
                for (int i = 13; i < 15; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                // Entries 93 to 102 follow 13 and 14 in the assets general section.
                for (int i = 93; i < 103; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                this.trvControls.Nodes[2].Nodes[2].Nodes.Add("ASSOptions", clsHelper.getTranslation("Options", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[2].Nodes[1].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[2].Nodes[1];
                childNode.Nodes.Add(SystemVariables[21].ToString(), clsHelper.getTranslation(SystemVariables[21].ToString(),false), 1, 1);

                //General Ledger Setup
                this.trvControls.Nodes[2].Nodes.Add("GENSetup", clsHelper.getTranslation("General Ledger Setup",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[3].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[3].Nodes.Add("GENGeneral",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[3].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[3].Nodes[0];
                childNode.Nodes.Add(SystemVariables[17].ToString(),clsHelper.getTranslation(SystemVariables[17].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[18].ToString(),clsHelper.getTranslation(SystemVariables[18].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[119].ToString(),clsHelper.getTranslation(SystemVariables[119].ToString(),false), 1, 1);

                this.trvControls.Nodes[2].Nodes[3].Nodes.Add("GENBudgets",clsHelper.getTranslation("Budget descriptions",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[3].Nodes[1].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[3].Nodes[1];
                // Budget descriptions receive entries 31 to 38.
                for (int i = 31; i < 39; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                this.trvControls.Nodes[2].Nodes[3].Nodes.Add("GENIntegration",clsHelper.getTranslation("GL Integration Methods",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[3].Nodes[2].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[3].Nodes[2];
                // GL integration methods receive entries 109 to 114.
                for (int i = 109; i < 115; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                //Accounts Payable Setup.
                this.trvControls.Nodes[2].Nodes.Add("APSetup", clsHelper.getTranslation("Accounts Payable Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[4].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[4].Nodes.Add("APGeneral",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[4].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[4].Nodes[0];
                for (int i = 25; i < 27; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(), clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                childNode.Nodes.Add(SystemVariables[60].ToString(),clsHelper.getTranslation(SystemVariables[60].ToString(),false), 1, 1);

                //Cash BOOK Setup
                this.trvControls.Nodes[2].Nodes.Add("CBSetup", clsHelper.getTranslation("Cash Book Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[5].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[5].Nodes.Add("CBGeneral",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[5].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[5].Nodes[0];
                for (int i = 23; i < 25; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                childNode.Nodes.Add(SystemVariables[56].ToString(),clsHelper.getTranslation(SystemVariables[56].ToString(),false), 1, 1);

                //BOM SETUP
                this.trvControls.Nodes[2].Nodes.Add("BOM", clsHelper.getTranslation("Bill of Materials Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[6].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[6].Nodes.Add("BOMGeneral",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[6].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[6].Nodes[0];
                childNode.Nodes.Add(SystemVariables[29].ToString(),clsHelper.getTranslation(SystemVariables[29].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[30].ToString(),clsHelper.getTranslation(SystemVariables[30].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[107].ToString(),clsHelper.getTranslation(SystemVariables[107].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[57].ToString(),clsHelper.getTranslation(SystemVariables[57].ToString(),false), 1, 1);
                // Entries 39 to 42 end the bill of materials section.
                for (int i = 39; i < 43; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                //RQP Setup
                this.trvControls.Nodes[2].Nodes.Add("RQP", clsHelper.getTranslation("Requirements Planning Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[7].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[7].Nodes.Add("RQPGeneral1", clsHelper.getTranslation("General", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[7].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[7].Nodes[0];
                for (int i = 43; i < 46; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                childNode.Nodes.Add(SystemVariables[59].ToString(),clsHelper.getTranslation(SystemVariables[59].ToString(),false), 1, 1);
                
                //Translation Setup
                this.trvControls.Nodes[2].Nodes.Add("Translate",clsHelper.getTranslation("Translation",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[8].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[8].Nodes.Add("TlTGeneral1",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[8].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[8].Nodes[0];
                childNode.Nodes.Add(SystemVariables[46].ToString(),clsHelper.getTranslation(SystemVariables[46].ToString(),false), 1, 1);
                childNode.Nodes.Add(SystemVariables[47].ToString(),clsHelper.getTranslation(SystemVariables[47].ToString(),false), 1, 1);

                //RMA Setup
                this.trvControls.Nodes[2].Nodes.Add("RMA", clsHelper.getTranslation("RMA Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[9].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[9].Nodes.Add("UserDefined",clsHelper.getTranslation("User Defined",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[9].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[9].Nodes[0];
                for (int i = 48; i < 51; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                //Adding work in Progress System

                this.trvControls.Nodes[2].Nodes.Add("WIP", clsHelper.getTranslation("Work in Progress Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[10].ForeColor = Color.Blue;

                // Several sub-sections are named General, so they are reached by position rather
                // than by key.
                this.trvControls.Nodes[2].Nodes[10].Nodes.Add("General",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[10].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[10].Nodes[0];
                for (int i = 52; i < 54; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
                childNode.Nodes.Add(SystemVariables[58].ToString(),clsHelper.getTranslation(SystemVariables[58].ToString(),false), 1, 1);

                //Sales Order Setup

                this.trvControls.Nodes[2].Nodes.Add("SO", clsHelper.getTranslation("Sales Order Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[11].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[11].Nodes.Add("General",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[11].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[11].Nodes[0];
                for (int i = 61; i < 63; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                // Entries 66 to 70, which are also listed under Inventory Setup.
                for (int i = 66; i < 71; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                this.trvControls.Nodes[2].Nodes[11].Nodes.Add("Dispatch Notes Setup",clsHelper.getTranslation("Dispatch Notes Setup",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[11].Nodes[1].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[11].Nodes[1];
                for (int i = 72; i < 74; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                this.trvControls.Nodes[2].Nodes[11].Nodes.Add("Details ",clsHelper.getTranslation("Details",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[11].Nodes[2].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[11].Nodes[2];
                // Details receives entries 63 to 65.
                for (int i = 63; i < 66; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                //Purchase Order Setup

                this.trvControls.Nodes[2].Nodes.Add("PO", clsHelper.getTranslation("Purchase Order Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[12].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[12].Nodes.Add("General",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[12].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[12].Nodes[0];
                for (int i = 74; i < 76; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                //CMS Setup
                this.trvControls.Nodes[2].Nodes.Add("CMS", clsHelper.getTranslation("Contact Management Setup", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[13].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[13].Nodes.Add("UserDefined",clsHelper.getTranslation("User Defined",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[13].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[13].Nodes[0];
                for (int i = 80; i < 83; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }

                //TAX Setup
                this.trvControls.Nodes[2].Nodes.Add("TAX", clsHelper.getTranslation("Tax Options", false), 11, 11);
                this.trvControls.Nodes[2].Nodes[14].ForeColor = Color.Blue;

                this.trvControls.Nodes[2].Nodes[14].Nodes.Add("General",clsHelper.getTranslation("General",false), 11, 11);
                this.trvControls.Nodes[2].Nodes[14].Nodes[0].ForeColor = Color.Blue;
                childNode = this.trvControls.Nodes[2].Nodes[14].Nodes[0];
                // Tax options receive entries 115 to 117.
                for (int i = 115; i < 118; i++)
                {
                    childNode.Nodes.Add(SystemVariables[i].ToString(),clsHelper.getTranslation(SystemVariables[i].ToString(),false), 1, 1);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps the node name to its array position and, the first time, declares a String field
        /// for it and assigns that field from SystemVariablesArray inside SetTabControl. It then
        /// inserts the name at the caret in the event code.
        /// </summary>
        private void AddSystemVariable(TreeNode treeNode)
        {
            try
            {
                String accessValue = null;
                // The switch turns each name into its array index as text. For example,
                // LocalCurrency gives 19, so the assignment reads SystemVariablesArray[19].
                switch (treeNode.Name)
                {
                    case "Operator":
                        accessValue = "0";
                        break;
                    case "OperatorName":
                        accessValue = "1";
                        break;
                    case "OperatorEmail":
                        accessValue = "2";
                        break;
                    case "OperatorLocation":
                        accessValue = "3";
                        break;
                    case "OperatorNetworkLogin":
                        accessValue = "4";
                        break;
                    case "OperatorGroup":
                        accessValue = "5";
                        break;
                    case "OperatorLanguage":
                        accessValue = "6";
                        break;
                    case "Company":
                        accessValue = "7";
                        break;
                    case "CompanyName":
                        accessValue = "8";
                        break;
                    case "InvoiceAgeingMethod":
                        accessValue = "9";
                        break;
                    case "ForeignCurrencySalesRequired":
                        accessValue = "10";
                        break;
                    case "FIFOValuation":
                        accessValue = "11";
                        break;
                    case "CostingPerWarehouse":
                        accessValue = "12";
                        break;
                    case "AssetFinYear":
                        accessValue = "13";
                        break;
                    case "AssetFinMonth":
                        accessValue = "14";
                        break;
                    case "OperatorDefaultWh":
                        accessValue = "15";
                        break;
                    case "OperatorDefaultWhDesc":
                        accessValue = "16";
                        break;
                    case "GenCurrentYear":
                        accessValue = "17";
                        break;
                    case "GenCurrentMonth":
                        accessValue = "18";
                        break;
                    case "LocalCurrency":
                        accessValue = "19";
                        break;
                    case "LocalCurrencyDesc":
                        accessValue = "20";
                        break;
                    case "SubAssetsAllowed":
                        accessValue = "21";
                        break;
                    case "ApplyWhBOMCosts":
                        accessValue = "22";
                        break;
                    case "CBCurrentFinYear":
                        accessValue = "23";
                        break;
                    case "CBCurrentFinMonth":
                        accessValue = "24";
                        break;
                    case "APCurrentFinYear":
                        accessValue = "25";
                        break;
                    case "APCurrentFinMonth":
                        accessValue = "26";
                        break;
                    case "ARCurrentFinYear":
                        accessValue = "27";
                        break;
                    case "ARCurrentFinMonth":
                        accessValue = "28";
                        break;
                    case "StockControlLevel":
                        accessValue = "29";
                        break;
                    case "ECCInstalled":
                        accessValue = "30";
                        break;
                    case "Budget1":
                        accessValue = "31";
                        break;
                    case "Budget2":
                        accessValue = "32";
                        break;
                    case "Budget3":
                        accessValue = "33";
                        break;
                    case "Budget4":
                        accessValue = "34";
                        break;
                    case "Budget5":
                        accessValue = "35";
                        break;
                    case "Budget6":
                        accessValue = "36";
                        break;
                    case "Budget7":
                        accessValue = "37";
                        break;
                    case "Budget8":
                        accessValue = "38";
                        break;
                    case "RevisionPrompt":
                        accessValue = "39";
                        break;
                    case "ReleasePrompt":
                        accessValue = "40";
                        break;
                    case "ShortRevisionPrompt":
                        accessValue = "41";
                        break;
                    case "ShortReleasePrompt":
                        accessValue = "42";
                        break;
                    case "DefaultPeriodSize":
                        accessValue = "43";
                        break;
                    case "FirstDayOfWeek":
                        accessValue = "44";
                        break;
                    case "NoDaysInPeriod":
                        accessValue = "45";
                        break;
                    case "SelectAll":
                        accessValue = "46";
                        break;
                    case "DeselectAll":
                        accessValue = "47";
                        break;
                    case "HeaderDetail":
                        accessValue = "48";
                        break;
                    case "LineDetail1":
                        accessValue = "49";
                        break;
                    case "LineDetail2":
                        accessValue = "50";
                        break;
                    case "CostingMethod":
                        accessValue = "51";
                        break;
                    case "WIPCurrentFinYear":
                        accessValue = "52";
                        break;
                    case "WIPCurrentFinMonth":
                        accessValue = "53";
                        break;
                    case "INVCurrentFinYear":
                        accessValue = "54";
                        break;
                    case "INVCurrentFinMonth":
                        accessValue = "55";
                        break;
                    case "DefaultBank":
                        accessValue = "56";
                        break;
                    case "ActivityBasedCostingRequired":
                        accessValue = "57";
                        break;
                    case "UseManufacturingUM":
                        accessValue = "58";
                        break;
                    case "ConsolidateSelectedWH":
                        accessValue = "59";
                        break;
                    case "CheckPrintRequirements":
                        accessValue = "60";
                        break;
                    case "OrderTypePrompt":
                        accessValue = "61";
                        break;
                    case "AlternateKeyDescription":
                        accessValue = "62";
                        break;
                    case "ShippingInstructionsMessage":
                        accessValue = "63";
                        break;
                    case "SpecialInstructionsPrompt":
                        accessValue = "64";
                        break;
                    case "UserDefinedLinePrompt":
                        accessValue = "65";
                        break;
                    case "YearEndDate1":
                        accessValue = "66";
                        break;
                    case "YearEndDate2":
                        accessValue = "67";
                        break;
                    case "YearEndDate3":
                        accessValue = "68";
                        break;
                    case "YearEndDate4":
                        accessValue = "69";
                        break;
                    case "YearEndDate5":
                        accessValue = "70";
                        break;
                    case "DefaultForecastCalendar":
                        accessValue = "71";
                        break;
                    case "UserDefinedField1":
                        accessValue = "72";
                        break;
                    case "UserDefinedField2":
                        accessValue = "73";
                        break;
                    case "CurrentFinancialYear":
                        accessValue = "74";
                        break;
                    case "CurrentFinancialMonth":
                        accessValue = "75";
                        break;
                    case "InventoryIntegratedFlag":
                        accessValue = "76";
                        break;
                    case "MovementGlCodesPrompt":
                        accessValue = "77";
                        break;
                    case "MovCreditGlCodesPrompt":
                        accessValue = "78";
                        break;
                    case "MultipleBins":
                        accessValue = "79";
                        break;
                    case "ActField1":
                        accessValue = "80";
                        break;
                    case "ActField2":
                        accessValue = "81";
                        break;
                    case "ActField3":
                        accessValue = "82";
                        break;
                    case "ForecastToUseInDemand":
                        accessValue = "83";
                        break;
                    case "ApplyGrossReqRuleForDemand":
                        accessValue = "84";
                        break;
                    case "IncludeDependantDemand":
                        accessValue = "85";
                        break;
                    case "ApplyBatchingRuleToCalcMaximum":
                        accessValue = "86";
                        break;
                    case "PeriodToUse":
                        accessValue = "87";
                        break;
                    case "ComparisonType":
                        accessValue = "88";
                        break;
                    case "ForecastToUse":
                        accessValue = "89";
                        break;
                    case "MonthsToCompare":
                        accessValue = "90";
                        break;
                    case "MovingAverageMonths":
                        accessValue = "91";
                        break;
                    case "SnapshotMonths":
                        accessValue = "92";
                        break;
                    case "AltValuation1":
                        accessValue = "93";
                        break;
                    case "AltValuation2":
                        accessValue = "94";
                        break;
                    case "AltValuation3":
                        accessValue = "95";
                        break;
                    case "AltValuation4":
                        accessValue = "96";
                        break;
                    case "AltValuation5":
                        accessValue = "97";
                        break;
                    case "AltValuation6":
                        accessValue = "98";
                        break;
                    case "AltValuation7":
                        accessValue = "99";
                        break;
                    case "AltValuation8":
                        accessValue = "100";
                        break;
                    case "AltValuation9":
                        accessValue = "101";
                        break;
                    case "AltValuation10":
                        accessValue = "102";
                        break;
                    case "NationalityCode":
                        accessValue = "103";
                        break;
                    case "PrevPeriod1MonthEndDate":
                        accessValue = "104";
                        break;
                    case "PrevPeriod2MonthEndDate":
                        accessValue = "105";
                        break;
                    case "ShortDateFormat":
                        accessValue = "106";
                        break;
                    case "AlternateRoutingsRequired":
                        accessValue = "107";
                        break;
                    case "ActualCosting":
                        accessValue = "108";
                        break;
                    case "APIntegrationLevel":
                        accessValue = "109";
                        break;
                    case "ARIntegrationLevel":
                        accessValue = "110";
                        break;
                    case "AssetsIntegrationLevel":
                        accessValue = "111";
                        break;
                    case "CashBookIntegrationLevel":
                        accessValue = "112";
                        break;
                    case "InventoryIntegrationLevel":
                        accessValue = "113";
                        break;
                    case "WIPIntegrationLevel":
                        accessValue = "114";
                        break;
                    case "TaxSystem":
                        accessValue = "115";
                        break;
                    case "ECVatSystem":
                        accessValue = "116";
                        break;
                    case "CanadianGst":
                        accessValue = "117";
                        break;
                    case "CompanyDate":
                        accessValue = "118";
                        break;
                    case "NoGLPeriods":
                        accessValue = "119";
                        break;
                }

                // The check looks for the exact field line this method writes, so a variable is
                // declared once no matter how often it is inserted.
                if (!this.rtxtVariables.Text.Contains("private String " + treeNode.Name + " = null;"))
                {
                    // Same two-step insertion as AddCode: the field goes after the last ';' before
                    // the SetTabControl signature, then the assignment goes before that method's
                    // closing brace.
                    int locationIndex = rtxtVariables.Text.IndexOf("public void SetTabControl(");
                    locationIndex--;

                    String firstpart = this.rtxtVariables.Text.Substring(0, locationIndex);
                    locationIndex = firstpart.LastIndexOf(";");
                    locationIndex++;
                    firstpart = this.rtxtVariables.Text.Substring(0, locationIndex);
                    String secondpart = this.rtxtVariables.Text.Substring(locationIndex);

                    this.rtxtVariables.Text = firstpart + Environment.NewLine
                                                    + "private " + "String " + treeNode.Name + " = null;" + secondpart;

                    locationIndex = this.GetInsertLocation();
                    locationIndex--;
                    firstpart = this.rtxtVariables.Text.Substring(0, locationIndex);
                    secondpart = this.rtxtVariables.Text.Substring(locationIndex);

                    // For example, LocalCurrency adds the line LocalCurrency =
                    // SystemVariablesArray[19]; inside SetTabControl.
                    this.rtxtVariables.Text = firstpart + Environment.NewLine
                                                    + "  " + treeNode.Name + " = SystemVariablesArray[" + accessValue + "];" + secondpart;
                }

                // Inserts the name at the caret; the Text assignment marks the window as changed.
                String preText = this.rtxtCode.Text.Substring(0, this.rtxtCode.SelectionStart);
                String postText = this.rtxtCode.Text.Substring(this.rtxtCode.SelectionStart);

                this.rtxtCode.Text = preText + treeNode.Name + postText;
               
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion
#region Run From Functions

        //Here we converting the string representation into a size object
        private System.Drawing.Size GetSize(String size)
        {
            try
            {
                System.Drawing.Size newSize = new Size();
                // Parses the Size.ToString format. {Width=260, Height=10} loses its braces and
                // splits at ',' into Width=260 and Height=10, and the value after '=' in each part
                // gives 260 and 10. The parts are read by position, so the width must come first.
                String tmpSize = size.Trim(new char[] { '{', '}' });
                String[] tmpSizes = tmpSize.Split(new char[] { ',' });
                String[] wSize = tmpSizes[0].Split(new char[] { '=' });
                newSize.Width = int.Parse(wSize[1]);

                String[] hSize = tmpSizes[1].Split(new char[] { '=' });
                newSize.Height = int.Parse(hSize[1]);

                return newSize;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Here we converting the string representation into a location object
        private System.Drawing.Point GetLocation(String Location)
        {
            try
            {
                System.Drawing.Point newLocation = new Point();
                // Same parsing for Point.ToString text, where {X=15,Y=20} gives X 15 and Y 20. A
                // string without ',' or '=' makes the array indexing throw.
                String tmpLocation = Location.Trim(new char[] { '{', '}' });
                String[] tmpLocations = tmpLocation.Split(new char[] { ',' });
                String[] xLocation = tmpLocations[0].Split(new char[] { '=' });
                newLocation.X = int.Parse(xLocation[1]);

                String[] yLocation = tmpLocations[1].Split(new char[] { '=' });
                newLocation.Y = int.Parse(yLocation[1]);

                return newLocation;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Here we add controls to our tabcontrol/tabpage - This function is used for adding controls directly on the tab page. 
        //Not through a group box
        private void AddRunControls(System.Xml.XmlNode TabNode, ref TabPage tabPage)
        {
            try
            {

                // Group boxes are built first, then the labels and check boxes placed directly on
                // the page. Other control types placed directly on a page are not created here.
                if (TabNode.SelectNodes("GroupBox") != null)
                {
                    this.AddRunGroupBox(TabNode.SelectNodes("GroupBox"), ref tabPage);
                }

                if (TabNode.SelectNodes("Label") != null)
                {
                    System.Xml.XmlNodeList runLabelNodeList = TabNode.SelectNodes("Label");
                    foreach (System.Xml.XmlNode runLabelNode in runLabelNodeList)
                    {
                        Label newlabel = this.AddRunLabel(runLabelNode);
                        tabPage.Controls.Add(newlabel);
                        newlabel = null;
                    }
                }

                if (TabNode.SelectNodes("CheckBox") != null)
                {
                    System.Xml.XmlNodeList runCheckBoxNodeList = TabNode.SelectNodes("CheckBox");
                    foreach (System.Xml.XmlNode runCheckBoxNode in runCheckBoxNodeList)
                    {
                        CheckBox newCheckbox = this.AddRunCheckBox(runCheckBoxNode);
                        tabPage.Controls.Add(newCheckbox);
                        newCheckbox = null;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Here we add controls to our tabcontrol/tabpage - This function is used for adding controls directly into groupboxes
        private void AddRunControls(System.Xml.XmlNode GroupNode, ref GroupBox groupBox)
        {
            try
            {
                // Same order for a group box's own child group boxes, labels and check boxes.
                // Boxes tagged S are filled this way, so other control types inside them are not
                // created.
                if (GroupNode.SelectNodes("GroupBox") != null)
                {
                    this.AddRunGroupBox(GroupNode.SelectNodes("GroupBox"), ref groupBox);
                }

                if (GroupNode.SelectNodes("Label") != null)
                {
                    foreach (System.Xml.XmlNode childNode in GroupNode.SelectNodes("Label"))
                    {
                        Label newLabel = this.AddRunLabel(childNode);
                        groupBox.Controls.Add(newLabel);
                        newLabel = null;
                    }
                }

                if (GroupNode.SelectNodes("CheckBox") != null)
                {
                    foreach (System.Xml.XmlNode childNode in GroupNode.SelectNodes("CheckBox"))
                    {
                        CheckBox newCheckBox = this.AddRunCheckBox(childNode);
                        groupBox.Controls.Add(newCheckBox);
                        newCheckBox = null;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Here we add GroupBoxes that sits inside tabcontrol/tabpages
        private void AddRunGroupBox(System.Xml.XmlNodeList GroupList, ref TabPage tabPage)
        {
            // Builds each group box from its Name, Text, Tag, Location, Size and TabIndex
            // attributes, all of which are required, then dispatches on Tag. S fills the box
            // through AddRunControls, R copies each supported child into it, and any other tag
            // drops the box and places its children on the page instead.
            try
            {

                GroupBox newGroupBox = null;

                foreach (System.Xml.XmlNode runGroupNode in GroupList)
                {
                    newGroupBox = new GroupBox();
                    newGroupBox.Name = runGroupNode.Attributes.GetNamedItem("Name").Value;
                    newGroupBox.Text = runGroupNode.Attributes.GetNamedItem("Text").Value;
                    newGroupBox.Tag = runGroupNode.Attributes.GetNamedItem("Tag").Value;
                    newGroupBox.Location = this.GetLocation(runGroupNode.Attributes.GetNamedItem("Location").Value);
                    newGroupBox.Size = this.GetSize(runGroupNode.Attributes.GetNamedItem("Size").Value);
                    newGroupBox.TabIndex = int.Parse(runGroupNode.Attributes.GetNamedItem("TabIndex").Value);

                    // Remembers which page holds the standard report options group.
                    if (newGroupBox.Name == "grpStandardReportOptions")
                    {
                        this.TabPageName = tabPage.Name;
                    }

                    if (newGroupBox.Tag.ToString() == "S")
                    {
                        this.AddStandardGroupBox(runGroupNode, ref tabPage, ref newGroupBox);
                    }
                    else
                    {
                        if (newGroupBox.Tag.ToString() == "R")
                        {
                            this.AddRunReportGroupBox(runGroupNode, ref tabPage, ref newGroupBox);
                        }
                        else
                        {
                            this.AddRunDummyGroupBox(runGroupNode, ref tabPage, ref newGroupBox);
                        }
                        newGroupBox = null;
                    }
                }
                GroupList = null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Here we add GroupBoxes that sits inside groupboxes
        private void AddRunGroupBox(System.Xml.XmlNodeList GroupList, ref GroupBox groupBox)
        {
            // Same dispatch, for group boxes nested inside a group box.
            try
            {
                GroupBox newGroupBox = null;

                foreach (System.Xml.XmlNode runGroupNode in GroupList)
                {
                    newGroupBox = new GroupBox();
                    newGroupBox.Name = runGroupNode.Attributes.GetNamedItem("Name").Value;
                    newGroupBox.Text = runGroupNode.Attributes.GetNamedItem("Text").Value;
                    newGroupBox.Tag = runGroupNode.Attributes.GetNamedItem("Tag").Value;
                    newGroupBox.Location = this.GetLocation(runGroupNode.Attributes.GetNamedItem("Location").Value);
                    newGroupBox.Size = this.GetSize(runGroupNode.Attributes.GetNamedItem("Size").Value);
                    newGroupBox.TabIndex = int.Parse(runGroupNode.Attributes.GetNamedItem("TabIndex").Value);

                    if (newGroupBox.Tag.ToString() == "S")
                    {
                        this.AddStandardGroupBox(runGroupNode, ref groupBox, ref newGroupBox);
                    }
                    else if (newGroupBox.Tag.ToString() == "R")
                    {
                        this.AddRunReportGroupBox(runGroupNode, ref groupBox, ref newGroupBox);
                    }
                    else
                    {
                        this.AddRunDummyGroupBox(runGroupNode, ref groupBox, ref newGroupBox);
                    }
                    newGroupBox = null;
                }
                GroupList = null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Here we add report Controls
        private void AddRunReportGroupBox(System.Xml.XmlNode GroupNode, ref TabPage tabPage, ref GroupBox newGroupBox)
        {
            try
            {
                // Children are added first, then the filled box goes on the page.
                this.AddChildrenInGroupBox(ref GroupNode, ref newGroupBox);
                tabPage.Controls.Add(newGroupBox);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Nested version, where the filled box goes into the parent group box.
        /// </summary>
        private void AddRunReportGroupBox(System.Xml.XmlNode GroupNode, ref GroupBox groupBox, ref GroupBox newGroupBox)
        {
            try
            {
                this.AddChildrenInGroupBox(ref GroupNode, ref newGroupBox);
                groupBox.Controls.Add(newGroupBox);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Here we add non standard controls such as report options
        private void AddRunDummyGroupBox(System.Xml.XmlNode GroupNode, ref TabPage tabPage, ref GroupBox newGroupBox)
        {
            // The group box itself is not added. Each supported child is placed on the page
            // shifted by the box's location, so it keeps its place on screen: a box at (10,20) and
            // a check box at (5,15) put the check box at (15,35). Radio buttons and nested group
            // boxes match no case here.
            try
            {
                foreach (System.Xml.XmlNode ChildNode in GroupNode)
                {
                    switch (ChildNode.Name)
                    {
                        case "CheckBox":
                            CheckBox newCheckBox = this.AddRunCheckBox(ChildNode);
                            newCheckBox.Location = new Point(newCheckBox.Location.X + newGroupBox.Location.X, newCheckBox.Location.Y + newGroupBox.Location.Y);
                            tabPage.Controls.Add(newCheckBox);
                            newCheckBox = null;
                            break;
                        case "Label":
                            Label newLabel = this.AddRunLabel(ChildNode);
                            newLabel.Location = new Point(newLabel.Location.X + newGroupBox.Location.X, newLabel.Location.Y + newGroupBox.Location.Y);
                            tabPage.Controls.Add(newLabel);
                            newLabel = null;
                            break;
                        case "ComboBox":
                            ComboBox newCombo = this.AddRunComboBox(ChildNode);
                            newCombo.Location = new Point(newCombo.Location.X + newGroupBox.Location.X, newCombo.Location.Y + newGroupBox.Location.Y);
                            tabPage.Controls.Add(newCombo);
                            newCombo = null;
                            break;
                        case "TextBox":
                            TextBox newTextBox = this.AddRunTextBox(ChildNode);
                            newTextBox.Location = new Point(newTextBox.Location.X + newGroupBox.Location.X, newTextBox.Location.Y + newGroupBox.Location.Y);
                            tabPage.Controls.Add(newTextBox);
                            newTextBox = null;
                            break;
                        case "Button":
                            Button newButton = this.AddRunButton(ChildNode);
                            newButton.Location = new Point(newButton.Location.X + newGroupBox.Location.X, newButton.Location.Y + newGroupBox.Location.Y);
                            tabPage.Controls.Add(newButton);
                            newButton = null;
                            break;
                    }
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Nested version, which adds the shifted children to the parent group box.
        /// </summary>
        private void AddRunDummyGroupBox(System.Xml.XmlNode GroupNode, ref GroupBox groupBox, ref GroupBox newGroupBox)
        {
            try
            {
                foreach (System.Xml.XmlNode ChildNode in GroupNode)
                {
                    switch (ChildNode.Name)
                    {
                        case "CheckBox":
                            CheckBox newCheckBox = this.AddRunCheckBox(ChildNode);
                            newCheckBox.Location = new Point(newCheckBox.Location.X + newGroupBox.Location.X, newCheckBox.Location.Y + newGroupBox.Location.Y);
                            groupBox.Controls.Add(newCheckBox);
                            newCheckBox = null;
                            break;
                        case "Label":
                            Label newLabel = this.AddRunLabel(ChildNode);
                            newLabel.Location = new Point(newLabel.Location.X + newGroupBox.Location.X, newLabel.Location.Y + newGroupBox.Location.Y);
                            groupBox.Controls.Add(newLabel);
                            newLabel = null;
                            break;
                        case "ComboBox":
                            ComboBox newCombo = this.AddRunComboBox(ChildNode);
                            newCombo.Location = new Point(newCombo.Location.X + newGroupBox.Location.X, newCombo.Location.Y + newGroupBox.Location.Y);
                            groupBox.Controls.Add(newCombo);
                            newCombo = null;
                            break;
                        case "TextBox":
                            TextBox newTextBox = this.AddRunTextBox(ChildNode);
                            newTextBox.Location = new Point(newTextBox.Location.X + newGroupBox.Location.X, newTextBox.Location.Y + newGroupBox.Location.Y);
                            groupBox.Controls.Add(newTextBox);
                            newTextBox = null;
                            break;
                        case "Button":
                            Button newButton = this.AddRunButton(ChildNode);
                            newButton.Location = new Point(newButton.Location.X + newGroupBox.Location.X, newButton.Location.Y + newGroupBox.Location.Y);
                            groupBox.Controls.Add(newButton);
                            newButton = null;
                            break;
                    }
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Tag S: child group boxes, labels and check boxes are built, then the box is added to the
        /// page.
        /// </summary>
        private void AddStandardGroupBox(System.Xml.XmlNode GroupNode, ref TabPage tabPage, ref GroupBox newGroupBox)
        {
            try
            {
                this.AddRunControls(GroupNode, ref newGroupBox);
                tabPage.Controls.Add(newGroupBox);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Nested version of the Tag S path.
        /// </summary>
        private void AddStandardGroupBox(System.Xml.XmlNode GroupNode, ref GroupBox groupBox, ref GroupBox newGroupBox)
        {
            try
            {
                this.AddRunControls(GroupNode, ref newGroupBox);
                groupBox.Controls.Add(newGroupBox);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds each supported child element of a Tag R box in document order. Nested group boxes
        /// take their attributes the same way as top-level ones but are filled by this method
        /// whatever their Tag.
        /// </summary>
        private void AddChildrenInGroupBox(ref System.Xml.XmlNode GroupNode, ref GroupBox newGroupBox)
        {
            try
            {
                foreach (System.Xml.XmlNode ChildNode in GroupNode)
                {
                    switch (ChildNode.Name)
                    {
                        case "CheckBox":
                            CheckBox newCheckBox = this.AddRunCheckBox(ChildNode);
                            newGroupBox.Controls.Add(newCheckBox);
                            // The save-preferences check box copies its initial state into
                            // clsModule.OutPrefere.
                            if (newCheckBox.Name == "stdchkSavePreferences")
                            {
                                clsModule.OutPrefere = newCheckBox.Checked;
                            }
                            newCheckBox = null;
                            break;
                        case "Label":
                            Label newLabel = this.AddRunLabel(ChildNode);
                            newGroupBox.Controls.Add(newLabel);
                            newLabel = null;
                            break;
                        case "ComboBox":
                            ComboBox newCombo = this.AddRunComboBox(ChildNode);
                            newGroupBox.Controls.Add(newCombo);
                            newCombo = null;
                            break;
                        case "TextBox":
                            TextBox newTextBox = this.AddRunTextBox(ChildNode);
                            newGroupBox.Controls.Add(newTextBox);
                            newTextBox = null;
                            break;
                        case "Button":
                            Button newButton = this.AddRunButton(ChildNode);
                            newGroupBox.Controls.Add(newButton);
                            newButton = null;
                            break;
                        case "RadioButton":
                            RadioButton newRadioButton = this.AddRunRadioButton(ChildNode);
                            newGroupBox.Controls.Add(newRadioButton);
                            newRadioButton = null;
                            break;
                        case "GroupBox":
                            GroupBox subGroupBox = new GroupBox();
                            subGroupBox.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                            subGroupBox.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                            subGroupBox.Tag = ChildNode.Attributes.GetNamedItem("Tag").Value;
                            subGroupBox.Location = this.GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                            subGroupBox.Size = this.GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                            subGroupBox.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                            System.Xml.XmlNode SubNode = ChildNode;
                            // Recursion handles any depth of nested group boxes inside a Tag R
                            // box.
                            this.AddChildrenInGroupBox(ref SubNode, ref subGroupBox);
                            newGroupBox.Controls.Add(subGroupBox);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a check box from the required Name, Text, Size, Location, TabIndex and Checked
        /// attributes; Checked must be true or false in text form for bool.Parse. The four report
        /// output check boxes also copy their state into the matching clsModule flags.
        /// </summary>
        private CheckBox AddRunCheckBox(System.Xml.XmlNode ChildNode)
        {
            try
            {
                CheckBox newCheckbox = new CheckBox();
                newCheckbox.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                newCheckbox.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                newCheckbox.Size = this.GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                newCheckbox.Location = this.GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                newCheckbox.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                newCheckbox.Checked = bool.Parse(ChildNode.Attributes.GetNamedItem("Checked").Value);
                if (newCheckbox.Name == "stdchkEmailReport")
                {
                    clsModule.OutEmail = newCheckbox.Checked;
                }

                if (newCheckbox.Name == "stdchkExportReport")
                {
                    clsModule.OutExport = newCheckbox.Checked;
                }

                if (newCheckbox.Name == "stdchkPrintReport")
                {
                    clsModule.OutPrint = newCheckbox.Checked;
                }

                if (newCheckbox.Name == "stdchkArchive")
                {
                    clsModule.OutArchive = newCheckbox.Checked;
                }
                ChildNode = null;

                return newCheckbox;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Labels take only Name, Text, Size and Location; no TabIndex attribute is read.
        /// </summary>
        private Label AddRunLabel(System.Xml.XmlNode ChildNode)
        {
            try
            {
                Label newlabel = new Label();
                newlabel.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                newlabel.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                newlabel.Size = this.GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                newlabel.Location = this.GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                ChildNode = null;

                return newlabel;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a drop-down list combo whose Items attribute is a ';'-separated list in braces,
        /// such as {A - All;S - Single;R - Range}. For ordinary combos, each item is split at '-'
        /// into a code and a display text and stored with its position in a ComboCollection entry,
        /// and the list then shows only the display texts. cboTheme instead lists No Theme and the
        /// themes fetched from the server.
        /// </summary>
        private ComboBox AddRunComboBox(System.Xml.XmlNode ChildNode)
        {
            try
            {
                ComboBox newCombo = new ComboBox();
                newCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                newCombo.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                newCombo.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                newCombo.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                newCombo.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);

                String comboItems = ChildNode.Attributes.GetNamedItem("Items").Value;
                // Braces are trimmed, and empty pieces, such as the one after a trailing ';', are
                // skipped.
                comboItems = comboItems.Trim(new char[] { '{', '}' });
                String[] comboItemsLabels = comboItems.Split(new char[] { ';' });

                foreach (String comboItemLabel in comboItemsLabels)
                {
                    if (comboItemLabel != "" && comboItemLabel != ";")
                    {
                        newCombo.Items.Add(comboItemLabel);
                    }
                }

                if (newCombo.Name != "cboTheme")
                {
                    SRS_Reporting_Services_Server.ComboCollection.combo newItem = new SRS_Reporting_Services_Server.ComboCollection.combo();
                    newItem.Name = newCombo.Name;
                    // Captured before any item is selected.
                    newItem.SelectedIndex = newCombo.SelectedIndex;
                    for (int i = 0; i < newCombo.Items.Count; i++)
                    {

                        String comboValue = newCombo.Items[i].ToString();

                        // For example, A - All splits into A and All: column 0 gets A, column 1
                        // gets All, and column 2 gets the position 0. An item without '-' uses its
                        // whole text for both code and display, and an item with more than one '-'
                        // keeps only the first two pieces.
                        String[] enumValues = comboValue.Split(new char[] { '-' });

                        newItem.Enum[i, 0] = enumValues[0].TrimEnd(new char[] { ' ' });

                        if (enumValues.Length > 1)
                        {
                            newItem.Enum[i, 1] = enumValues[1].TrimStart(new char[] { ' ' });
                        }
                        else
                        {
                            newItem.Enum[i, 1] = enumValues[0].TrimStart(new char[] { ' ' });
                        }
                        newItem.Enum[i, 2] = i.ToString();
                    }

                    // Registered so EnableDisable can later find the code for the selected
                    // position by combo name.
                    ComboCollection.Add(newItem);

                    newCombo.Items.Clear();
                    // Rebuilds the items from the display texts, stopping at the first row with no
                    // display text.
                    for (int i = 0; i < newItem.Enum.Length; i++)
                    {
                        if (newItem.Enum[i, 1] == null)
                        {
                            break;
                        }
                        newCombo.Items.Add(newItem.Enum[i, 1]);
                    }
                }
                else
                {
                    // No Theme is added here and FillThemeCombo appends the server's themes; the
                    // theme combo is enabled according to clsHelper.themesEnabled.
                    newCombo.Items.Add("No Theme");
                    this.FillThemeCombo(newCombo);
                    newCombo.Enabled = clsHelper.themesEnabled;
                }
                // SelectedIndex must be an index that is valid in the rebuilt item list.
                newCombo.SelectedIndex = int.Parse(ChildNode.Attributes.GetNamedItem("SelectedIndex").Value);
                // A non-empty default theme is then selected by value, replacing the stored
                // selection.
                if (newCombo.Name == "cboTheme" && clsHelper.defaultTheme != "")
                {
                    newCombo.SelectedItem = clsHelper.defaultTheme;
                }
                // Combos whose name ends in '*', and the theme combo, ignore the Enabled
                // attribute; the others take it when it is present.
                if (!newCombo.Name.EndsWith("*") && newCombo.Name != "cboTheme")
                {
                    if (ChildNode.Attributes.GetNamedItem("Enabled") != null)
                    {
                        newCombo.Enabled = bool.Parse(ChildNode.Attributes.GetNamedItem("Enabled").Value);
                    }
                }

                ChildNode = null;
                return newCombo;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a text box. A Text of {datenow}, in any letter case, is replaced with today's
        /// date as year-month-day.
        /// </summary>
        private TextBox AddRunTextBox(System.Xml.XmlNode ChildNode)
        {
            try
            {
                TextBox newTextBox = new TextBox();
                newTextBox.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                newTextBox.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                newTextBox.Size = GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                newTextBox.Location = GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                newTextBox.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);

                if (newTextBox.Text.ToLower() == "{datenow}")
                {
                    DateTime newDate = DateTime.Now;
                    newDate = newDate.Date;
                    int Month = newDate.Month;
                    int Day = newDate.Day;
                    String Mon = "";
                    String Dy = "";
                    // Month and day below 10 get a leading zero, so month 3 and day 5 give 03 and
                    // 05.
                    if (Month < 10)
                    {
                        Mon = "0" + Month.ToString();
                    }
                    else
                    {
                        Mon = Month.ToString();
                    }

                    if (Day < 10)
                    {
                        Dy = "0" + Day.ToString();
                    }
                    else
                    {
                        Dy = Day.ToString();
                    }
                    newTextBox.Text = newDate.Year + "-" + Mon + "-" + Dy;
                }
                ChildNode = null;
                return newTextBox;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a button that the Tab key skips; the Tag attribute is optional.
        /// </summary>
        private Button AddRunButton(System.Xml.XmlNode ChildNode)
        {
            try
            {
                Button newButton = new Button();
                newButton.Name = ChildNode.Attributes.GetNamedItem("Name").Value;
                newButton.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                newButton.Size = this.GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                newButton.Location = this.GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                newButton.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                if (ChildNode.Attributes.GetNamedItem("Tag") != null)
                {
                    newButton.Tag = ChildNode.Attributes.GetNamedItem("Tag").Value;
                }
                newButton.TabStop = false;

                // Buttons whose names start with brw show the first image of ilMain.
                if (newButton.Name.StartsWith("brw"))
                {
                    newButton.ImageList = this.ilMain;
                    newButton.ImageIndex = 0;
                }

                ChildNode = null;
                return newButton;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates a radio button and registers a one-row entry under its name. Text such as S -
        /// Single gives code S in column 0 and display Single in column 1, and the button then
        /// shows only Single. EnableDisable uses that code when this button is the checked one.
        /// </summary>
        private RadioButton AddRunRadioButton(System.Xml.XmlNode ChildNode)
        {
            try
            {
                RadioButton newRadioButton = new RadioButton();
                newRadioButton.Text = ChildNode.Attributes.GetNamedItem("Text").Value;
                newRadioButton.Size = this.GetSize(ChildNode.Attributes.GetNamedItem("Size").Value);
                newRadioButton.TabIndex = int.Parse(ChildNode.Attributes.GetNamedItem("TabIndex").Value);
                newRadioButton.Location = this.GetLocation(ChildNode.Attributes.GetNamedItem("Location").Value);
                newRadioButton.Checked = bool.Parse(ChildNode.Attributes.GetNamedItem("Checked").Value);
                newRadioButton.Name = ChildNode.Attributes.GetNamedItem("Name").Value;

                SRS_Reporting_Services_Server.ComboCollection.combo newItem = new SRS_Reporting_Services_Server.ComboCollection.combo();
                newItem.Name = newRadioButton.Name;

                String radioVal = newRadioButton.Text;
                String[] enumValues = radioVal.Split(new char[] { '-' });
                newItem.Enum[0, 0] = enumValues[0].TrimEnd(new char[] { ' ' });
                if (enumValues.Length > 1)
                {
                    newItem.Enum[0, 1] = enumValues[1].TrimStart(new char[] { ' ' });
                }
                else
                {
                    newItem.Enum[0, 1] = enumValues[0].TrimStart(new char[] { ' ' });
                }
                ComboCollection.Add(newItem);
                newRadioButton.Text = newItem.Enum[0, 1];                
                // Visible is optional, and the button stays visible without it.
                if (ChildNode.Attributes.GetNamedItem("Visible") != null)
                {
                    newRadioButton.Visible = bool.Parse(ChildNode.Attributes.GetNamedItem("Visible").Value);
                }
                ChildNode = null;

                return newRadioButton;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //Load themes into combo
        private void FillThemeCombo(ComboBox comboBox)
        {
            try
            {
                // Builds a query envelope with the same credential section as SaveForm, asks for
                // files of type LT, and loads the reply.
                StringBuilder writeXML = new StringBuilder();

                writeXML.Append("<Report>");

                writeXML.Append("<FunctionInformation>");
                writeXML.Append("<FunctionMethod>Query</FunctionMethod>");
                writeXML.Append("<FunctionObject>COMGET</FunctionObject>");
                writeXML.Append("</FunctionInformation>");

                writeXML.Append("<FunctionCredentials>");
                writeXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                writeXML.Append("<Password/>");
                writeXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                writeXML.Append("<CompanyPassword/>");
                writeXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                writeXML.Append("<LogLevel/>");
                writeXML.Append("<ServiceAccount/>");
                writeXML.Append("<ExtendedData>");
                writeXML.Append("<Logon><reporting>Y</reporting></Logon>");
                writeXML.Append("</ExtendedData>");
                writeXML.Append("</FunctionCredentials>");

                writeXML.Append("<FunctionRequest><Printer/><Schema/>");
                writeXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                writeXML.Append("<ReportName>Customer Query</ReportName>");
                writeXML.Append("<ReportExtractType/>");
                writeXML.Append("</FunctionRequest>");

                writeXML.Append("<FunctionData>");
                writeXML.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                writeXML.Append("<FunctionXMLIn><Query><Key><FileType>LT</FileType></Key></Query>");
                writeXML.Append("</FunctionXMLIn></FunctionData></Report>");

                XmlDocument xmlThemes = new XmlDocument();
                // With no resolver, loading the reply fetches no external DTD or entity.
                xmlThemes.XmlResolver = null;

                xmlThemes.LoadXml(clsHelper.callBOQuery(writeXML.ToString()));
                writeXML = null;

                // The theme names from the reply are appended to comboBox.
                this.AddToThemeCollection(xmlThemes, comboBox);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the standard and then the customized theme file names from the reply to the combo,
        /// each with its last four characters removed, and selects the first item. A name shorter
        /// than four characters makes Substring throw.
        /// </summary>
        private void AddToThemeCollection(XmlDocument xmlThemeList, ComboBox MyComboBox)
        {
            try
            {
                Themes.ThemeCollection newThemeCollection = new Themes.ThemeCollection();
                XmlNodeList StdNodes = xmlThemeList.SelectNodes("//Query/StandardThemes/FileName");
                XmlNodeList CustNodes = xmlThemeList.SelectNodes("//Query/CustomizedThemes/FileName");

                Themes.Theme reportDefaultTheme = new Themes.Theme();
                reportDefaultTheme.Name = "Report Default";
                reportDefaultTheme.IsCustomized = false;
                newThemeCollection.Add(reportDefaultTheme);

                Themes.Theme noTheme = new Themes.Theme();
                noTheme.Name = "No Theme";
                noTheme.IsCustomized = false;
                newThemeCollection.Add(noTheme);

                foreach (XmlNode Theme in StdNodes)
                {
                    Themes.Theme tmp = new Themes.Theme();
                    String ThemeName = Theme.InnerText.ToString().Trim();
                    ThemeName = ThemeName.Substring(0, ThemeName.Length - 4);
                    tmp.Name = ThemeName;
                    tmp.IsCustomized = false;
                    MyComboBox.Items.Add(tmp.Name.ToString());
                    newThemeCollection.Add(tmp);
                }

                foreach (XmlNode Theme in CustNodes)
                {
                    Themes.Theme tmp = new Themes.Theme();
                    String ThemeName = Theme.InnerText.ToString().Trim();
                    ThemeName = ThemeName.Substring(0, ThemeName.Length - 4);
                    tmp.Name = ThemeName;
                    tmp.IsCustomized = true;
                    MyComboBox.Items.Add(tmp.Name.ToString());
                    newThemeCollection.Add(tmp);
                }
                // Index 0 is the No Theme item that was added before the server call.
                MyComboBox.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the initial enabled state of the group boxes placed directly on the page. In the
        /// standard report options group, each output button matches its check box; every other Tag
        /// R group enables or disables its fields according to the current selection.
        /// </summary>
        private void FormLoadDisable(ref TabPage tabPage)
        {
            try
            {
                foreach (Control item in tabPage.Controls)
                {
                    if (item.GetType().Name == "GroupBox")
                    {
                        if (item.Name == "grpStandardReportOptions")
                        {
                            this.FormLoadDisableReportOptions((GroupBox)item);
                        }

                        if (item.Tag.ToString() == "R" && item.Name != "grpStandardReportOptions")
                        {
                            this.FormLoadDisableGroupBox((GroupBox)item);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each output button is enabled exactly when its check box is checked. The group must
        /// contain all three check boxes and all three buttons under these names.
        /// </summary>
        private void FormLoadDisableReportOptions(GroupBox groupBox)
        {
            try
            {
                CheckBox checkbox1 = (CheckBox)groupBox.Controls["stdchkEmailReport"];
                CheckBox checkbox2 = (CheckBox)groupBox.Controls["stdchkExportReport"];
                CheckBox checkbox3 = (CheckBox)groupBox.Controls["stdchkPrintReport"];

                if (checkbox1.Checked)
                {
                    groupBox.Controls["btnEmailReport"].Enabled = true;
                }
                else
                {
                    groupBox.Controls["btnEmailReport"].Enabled = false;
                }
                if (checkbox2.Checked)
                {
                    groupBox.Controls["btnExportReport"].Enabled = true;
                }
                else
                {
                    groupBox.Controls["btnExportReport"].Enabled = false;
                }
                if (checkbox3.Checked)
                {
                    groupBox.Controls["btnPrintReport"].Enabled = true;
                }
                else
                {
                    groupBox.Controls["btnPrintReport"].Enabled = false;
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the combo box, ignoring names that end in '*', and the radio buttons in the group,
        /// then applies the disable rules for the current choice. When there are several of a kind,
        /// the last one in the control collection is used.
        /// </summary>
        private void FormLoadDisableGroupBox(GroupBox groupBox)
        {
            try
            {
                Boolean ComboExists = false;
                Boolean RadioExists = false;

                ComboBox comboBox = null;
                RadioButton radioButton = null;

                foreach (Control item in groupBox.Controls)
                {
                    switch (item.GetType().Name)
                    {
                        case "ComboBox":
                            // continue moves to the next control in the foreach, leaving these
                            // combos out.
                            if (item.Name.EndsWith("*"))
                            {
                                continue;
                            }
                            ComboExists = true;
                            comboBox = (ComboBox)item;
                            break;
                        case "RadioButton":
                            RadioExists = true;
                            radioButton = (RadioButton)item;
                            break;
                    }

                }
                if (ComboExists && comboBox != null)
                {
                    this.EnableDisable(ref comboBox, ref groupBox);
                }

                if (RadioExists && radioButton != null)
                {
                    this.EnableDisable(ref radioButton, ref groupBox);
                }
                groupBox = null;
                radioButton = null;
                comboBox = null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the combo's entry and takes the code of the row whose stored position equals
        /// the selected index. With no match, such as when SelectedIndex is -1, the code stays A.
        /// </summary>
        private void EnableDisable(ref ComboBox comboBox, ref GroupBox groupBox)
        {
            SRS_Reporting_Services_Server.ComboCollection.combo enumType = null;
            try
            {

                enumType = this.GetComboItem(comboBox.Name);

                if (enumType != null)
                {
                    String enumValue = "A";
                    for (int i = 0; i < enumType.Enum.GetLength(0); i++)
                    {
                        if (enumType.Enum[i, 2] == comboBox.SelectedIndex.ToString())
                        {
                            enumValue = enumType.Enum[i, 0];
                            break;
                        }
                    }

                    this.DisableControls(enumValue, ref groupBox);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the last checked radio button in the group, and that button's one-row entry
        /// supplies the code. With no checked button nothing changes.
        /// </summary>
        private void EnableDisable(ref RadioButton radioButton, ref GroupBox groupBox)
        {
            SRS_Reporting_Services_Server.ComboCollection.combo enumType = null;
            try
            {

                String controlName = null;
                RadioButton tmpRadio = null;
                foreach (Control item in groupBox.Controls)
                {
                    if (item.GetType().Name == "RadioButton")
                    {
                        tmpRadio = (RadioButton)item;
                        if (tmpRadio.Checked)
                        {
                            controlName = tmpRadio.Name;
                        }
                    }
                }


                if (controlName != null)
                {

                    enumType = this.GetComboItem(controlName);

                    if (enumType != null)
                    {
                        this.DisableControls(enumType.Enum[0, 0], ref groupBox);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Re-enables every control in the group, then disables by name prefix for the given code.
        /// A disables txtS, txtR, brwS, brwR, brwC and btn controls plus combos with '*' in their
        /// name; S disables txtR, brwR and btn; R disables only btn; L disables the txt and brw
        /// groups and the '*' combos but keeps btn. Disabled txtS and txtR boxes are cleared, and
        /// any other code leaves everything enabled.
        /// </summary>
        private void DisableControls(String EnumType, ref GroupBox groupBox)
        {
            try
            {
                // The reset makes the result depend only on the current code and not on earlier
                // calls.
                for (int i = 0; i < groupBox.Controls.Count; i++)
                {
                    groupBox.Controls[i].Enabled = true;
                }
                //All level
                if (EnumType == "A")
                {
                    for (int i = 0; i < groupBox.Controls.Count; i++)
                    {

                        if (groupBox.Controls[i].Name.StartsWith("txtS") || groupBox.Controls[i].Name.StartsWith("txtR")
                                || groupBox.Controls[i].Name.StartsWith("brwS") || groupBox.Controls[i].Name.StartsWith("brwR")
                                || groupBox.Controls[i].Name.StartsWith("btn") || groupBox.Controls[i].Name.StartsWith("brwC"))
                        {
                            groupBox.Controls[i].Enabled = false;
                            if (groupBox.Controls[i].Name.StartsWith("txtS") || groupBox.Controls[i].Name.StartsWith("txtR"))
                            {
                                groupBox.Controls[i].Text = "";
                            }
                        }

                        if (groupBox.Controls[i].Name.Contains("*") && groupBox.Controls[i].GetType().Name == "ComboBox")
                        {
                            groupBox.Controls[i].Enabled = false;
                        }
                    }
                }

                //specific level
                if (EnumType == "S")
                {

                    for (int i = 0; i < groupBox.Controls.Count; i++)
                    {

                        if (groupBox.Controls[i].Name.StartsWith("txtR") || groupBox.Controls[i].Name.StartsWith("brwR")
                                || groupBox.Controls[i].Name.StartsWith("btn"))
                        {
                            groupBox.Controls[i].Enabled = false;
                            if (groupBox.Controls[i].Name.StartsWith("txtS") || groupBox.Controls[i].Name.StartsWith("txtR"))
                            {
                                groupBox.Controls[i].Text = "";
                            }
                        }
                    }
                }

                //Range level
                if (EnumType == "R")
                {

                    for (int i = 0; i < groupBox.Controls.Count; i++)
                    {

                        if (groupBox.Controls[i].Name.StartsWith("btn"))
                        {
                            groupBox.Controls[i].Enabled = false;
                            if (groupBox.Controls[i].Name.StartsWith("txtS") || groupBox.Controls[i].Name.StartsWith("txtR"))
                            {
                                groupBox.Controls[i].Text = "";
                            }
                        }
                    }
                }

                //Listbox level
                if (EnumType == "L")
                {

                    for (int i = 0; i < groupBox.Controls.Count; i++)
                    {
                        if (groupBox.Controls[i].Name.StartsWith("txtS") || groupBox.Controls[i].Name.StartsWith("txtR")
                          || groupBox.Controls[i].Name.StartsWith("brwS") || groupBox.Controls[i].Name.StartsWith("brwR")
                                || groupBox.Controls[i].Name.StartsWith("brwC"))
                        {
                            groupBox.Controls[i].Enabled = false;
                            if (groupBox.Controls[i].Name.StartsWith("txtS") || groupBox.Controls[i].Name.StartsWith("txtR"))
                            {
                                groupBox.Controls[i].Text = "";
                            }
                        }

                        if (groupBox.Controls[i].Name.Contains("*") && groupBox.Controls[i].GetType().Name == "ComboBox")
                        {
                            groupBox.Controls[i].Enabled = false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Logic for a check box in the report options group. The button name is btn plus the check
        /// box name after its first six characters, so stdchkEmailReport switches btnEmailReport;
        /// the archive box has no button. Each check box then updates its clsModule flag.
        /// </summary>
        private void ReportOptionsDisable(object sender)
        {
            try
            {
                CheckBox checkBox = (CheckBox)(sender);

                GroupBox groupBox = (GroupBox)checkBox.Parent;
                if (checkBox.Name != "stdchkArchive")
                {
                    String controlDec = checkBox.Name.Substring(6);

                    if (checkBox.Checked)
                    {
                        groupBox.Controls["btn" + controlDec].Enabled = true;
                    }
                    else
                    {
                        groupBox.Controls["btn" + controlDec].Enabled = false;
                    }
                }

                if (checkBox.Name == "stdchkEmailReport")
                {
                    clsModule.OutEmail = checkBox.Checked;
                }

                if (checkBox.Name == "stdchkExportReport")
                {
                    clsModule.OutExport = checkBox.Checked;
                }

                if (checkBox.Name == "stdchkPrintReport")
                {
                    clsModule.OutPrint = checkBox.Checked;
                }

                if (checkBox.Name == "stdchkArchive")
                {
                    clsModule.OutArchive = checkBox.Checked;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Linear search of ComboCollection by name; it returns null when the collection is empty.
        /// </summary>
        private SRS_Reporting_Services_Server.ComboCollection.combo GetComboItem(String comboName)
        {
            try
            {
                SRS_Reporting_Services_Server.ComboCollection.combo newItem = null;
                for (int i = 0; i < this.ComboCollection.Count; i++)
                {
                    newItem = this.ComboCollection.Item(i);
                    if (newItem.Name == comboName)
                    {
                        break;
                    }
                }

                return newItem;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
#endregion

        #region CodeJock Managed Windows Controls - Dispose

        /// <summary>
        /// Disposes the container-owned components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

 
        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Both save commands and both undo/redo commands start disabled and are
        /// enabled by AddAsterix, and the order of the tree images set here fixes the image indices
        /// used in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormCodeDom));
            this.ilDesigner = new System.Windows.Forms.ImageList(this.components);
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileSaveCompile = new System.Windows.Forms.ToolStripMenuItem();
            this.miCompileCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.miRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tiSaveCode = new System.Windows.Forms.ToolStripButton();
            this.tiSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompileCode = new System.Windows.Forms.ToolStripButton();
            this.tiSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiUndo = new System.Windows.Forms.ToolStripButton();
            this.tiRedo = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.trvControls = new System.Windows.Forms.TreeView();
            this.RcCompileCode = new SRS_Reporting_Services_Server.BELMEVELReportControl.BELMEVELReportControl();
            this.menuStrip1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilDesigner
            // 
            this.ilDesigner.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDesigner.ImageStream")));
            this.ilDesigner.TransparentColor = System.Drawing.Color.Magenta;
            this.ilDesigner.Images.SetKeyName(0, "DesignForm.png");
            this.ilDesigner.Images.SetKeyName(1, "1.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(2, "2.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(3, "3.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(4, "Control-Group Box.png");
            this.ilDesigner.Images.SetKeyName(5, "5.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(6, "RenameFolder.png");
            this.ilDesigner.Images.SetKeyName(7, "Checkbox.png");
            this.ilDesigner.Images.SetKeyName(8, "Combobox.png");
            this.ilDesigner.Images.SetKeyName(9, "Radiobutton.png");
            this.ilDesigner.Images.SetKeyName(10, "Button.png");
            this.ilDesigner.Images.SetKeyName(11, "Folder.png");
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Black;
            this.ilMain.Images.SetKeyName(0, "Browse1.png");
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(792, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFileSaveCompile,
            this.miCompileCode,
            this.miFileSep1,
            this.exitToolStripMenuItem});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            // 
            // miFileSaveCompile
            // 
            this.miFileSaveCompile.Enabled = false;
            this.miFileSaveCompile.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Save;
            this.miFileSaveCompile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miFileSaveCompile.Name = "miFileSaveCompile";
            this.miFileSaveCompile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.miFileSaveCompile.Size = new System.Drawing.Size(237, 22);
            this.miFileSaveCompile.Text = "&Compile and save code";
            this.miFileSaveCompile.Click += new System.EventHandler(this.miFileSaveCompile_Click);
            // 
            // miCompileCode
            // 
            this.miCompileCode.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Compile;
            this.miCompileCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miCompileCode.Name = "miCompileCode";
            this.miCompileCode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Shift)));
            this.miCompileCode.Size = new System.Drawing.Size(237, 22);
            this.miCompileCode.Text = "C&ompile code";
            this.miCompileCode.Click += new System.EventHandler(this.miCompileCode_Click);
            // 
            // miFileSep1
            // 
            this.miFileSep1.Name = "miFileSep1";
            this.miFileSep1.Size = new System.Drawing.Size(234, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUndo,
            this.miRedo});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(39, 20);
            this.miEdit.Text = "&Edit";
            // 
            // miUndo
            // 
            this.miUndo.Enabled = false;
            this.miUndo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Undo;
            this.miUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miUndo.Name = "miUndo";
            this.miUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.miUndo.Size = new System.Drawing.Size(152, 22);
            this.miUndo.Text = "Undo";
            this.miUndo.Click += new System.EventHandler(this.miUndo_Click);
            // 
            // miRedo
            // 
            this.miRedo.Enabled = false;
            this.miRedo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Redo;
            this.miRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miRedo.Name = "miRedo";
            this.miRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.miRedo.Size = new System.Drawing.Size(152, 22);
            this.miRedo.Text = "Redo";
            this.miRedo.Click += new System.EventHandler(this.miRedo_Click);
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiSaveCode,
            this.tiSep1,
            this.tiCompileCode,
            this.tiSep2,
            this.tiUndo,
            this.tiRedo});
            this.tsMain.Location = new System.Drawing.Point(0, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(792, 25);
            this.tsMain.TabIndex = 17;
            this.tsMain.Text = "toolStrip1";
            // 
            // tiSaveCode
            // 
            this.tiSaveCode.Enabled = false;
            this.tiSaveCode.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Save;
            this.tiSaveCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiSaveCode.Name = "tiSaveCode";
            this.tiSaveCode.Size = new System.Drawing.Size(150, 22);
            this.tiSaveCode.Text = "Compile and save code";
            this.tiSaveCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tiSaveCode.Click += new System.EventHandler(this.tiSaveCode_Click);
            // 
            // tiSep1
            // 
            this.tiSep1.Name = "tiSep1";
            this.tiSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tiCompileCode
            // 
            this.tiCompileCode.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Compile;
            this.tiCompileCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiCompileCode.Name = "tiCompileCode";
            this.tiCompileCode.Size = new System.Drawing.Size(101, 22);
            this.tiCompileCode.Text = "Compile code";
            this.tiCompileCode.Click += new System.EventHandler(this.tiCompileCode_Click);
            // 
            // tiSep2
            // 
            this.tiSep2.Name = "tiSep2";
            this.tiSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tiUndo
            // 
            this.tiUndo.Enabled = false;
            this.tiUndo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Undo;
            this.tiUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiUndo.Name = "tiUndo";
            this.tiUndo.Size = new System.Drawing.Size(56, 22);
            this.tiUndo.Text = "Undo";
            this.tiUndo.Click += new System.EventHandler(this.tiUndo_Click);
            // 
            // tiRedo
            // 
            this.tiRedo.Enabled = false;
            this.tiRedo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Redo;
            this.tiRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiRedo.Name = "tiRedo";
            this.tiRedo.Size = new System.Drawing.Size(54, 22);
            this.tiRedo.Text = "Redo";
            this.tiRedo.Click += new System.EventHandler(this.tiRedo_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.trvControls);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(792, 517);
            this.panel1.TabIndex = 18;
            // 
            // trvControls
            // 
            this.trvControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trvControls.HideSelection = false;
            this.trvControls.ImageIndex = 0;
            this.trvControls.ImageList = this.ilDesigner;
            this.trvControls.Location = new System.Drawing.Point(511, 60);
            this.trvControls.Name = "trvControls";
            this.trvControls.SelectedImageIndex = 0;
            this.trvControls.Size = new System.Drawing.Size(149, 324);
            this.trvControls.TabIndex = 0;
            this.trvControls.DoubleClick += new System.EventHandler(this.trvControls_DoubleClick);
            // 
            // RcCompileCode
            // 
            this.RcCompileCode._BrowseButtonParent = null;
            this.RcCompileCode.ActualTextBoxName = null;
            this.RcCompileCode.ContainerForm = null;
            this.RcCompileCode.AutoSize = true;
            this.RcCompileCode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RcCompileCode.Location = new System.Drawing.Point(0, 566);
            this.RcCompileCode.Name = "RcCompileCode";
            this.RcCompileCode.Size = new System.Drawing.Size(792, 0);
            this.RcCompileCode.TabIndex = 13;
            // 
            // frmFormCodeDom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.RcCompileCode);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFormCodeDom";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form Code Dom";
            this.Load += new System.EventHandler(this.frmFormCodeDom_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFormCodeDom_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFormCodeDom_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

        /// <summary>
        /// Separator between the compile button and the undo button on the toolbar.
        /// </summary>
        private ToolStripSeparator tiSep2;
    }
}
