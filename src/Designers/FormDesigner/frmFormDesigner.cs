/*
 * Hosts a Windows Forms design surface where a form of tab pages and controls is edited. Controls
 * are dragged from the tree view onto the surface and edited in the property grid. The designer's
 * selection and component-change services call the handlers here, which refresh the property grid,
 * update the undo and redo buttons and mark the form as changed. Closing first runs the save check
 * when the title holds a '*', then, for report type "G", checks that every control in the tree has
 * been placed. Each menu and toolbar pair calls one shared worker, and the click handlers show any
 * error in a message box.
 */
#region Using directives

using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using System.Xml;

#endregion

namespace SRS_Reporting_Services_Server.Designers.FormDesigner {
    public partial class frmFormDesigner : Form {
        private const string DP_DYNAMIC_PARAMETER_DESIGN = "Dynamic Parameter Design";
        private const string DP_NAME = "Parameter Name";
        private const string DP_DATABASE_NAME = "Database Name";
        private const string DP_SCHEMA_NAME = "Schema Name";
        private const string DP_TABLE_NAME_VALUE = "Table Name for Value Column";
        private const string DP_VALUE_COLUMN_NAME = "Value Column Name";
        private const string DP_TABLE_NAME_DESCRIPTION = "Table Name for Description Column";
        private const string DP_DESCRIPTION_COLUMN_NAME = "Description Column Name";
        private const string DP_DESCRIPTION_LINK_COLUMN_NAME = "Description Link Column Name";
        private const string DP_HIERARCHICAL_LINK_NAME = "Hierarchical Link Column Names";
        private const string DP_MAXIMUM_RECORDS = "Maximum Records";

        private SYSPROSRSServer.SYSPROSRSServer_Class client = null;
        private string fullReportName;
        private TabPage dynamicTabPage;
        private TabPage outputOptionsTabPage;
        private string NodeName;
        private string NodeText;
        private frmContainer ContainerForm;
        private formCollection formItemCollection;
        private SRS_Reporting_Services_Server.ComboCollection.comboCollection comboItemCollection;
        private int WFReportType;
        private string WFTables;
        /// <summary>
        /// Design-time services for the hosted surface. TreeViewItemDrag reads BehaviorService from
        /// designSurface, and the selection and change services call the handlers further down.
        /// </summary>
        private DesignSurface designSurface;
        private IDesignerHost host;
        private IServiceContainer serviceContainer;
        private NameCreationService nameCreationService;
        private CodeDomComponentSerializationService codeDomComponentSerializationService;
        private DesignerSerializationService designerSerializationService;
        /// <summary>
        /// Read by UpdateUndoRedoButtons through currentPos and undoListCount; TreeViewItemDrag
        /// takes it through DestroyUndoEngine and CreateUndoEngine around each drag.
        /// </summary>
        private UndoEngineImpl undoEngine;
        private ISelectionService selectionService;
        private IComponentChangeService changingService;
        private Form form;
        private IRootDesigner rootDesigner;
        private Control view;
        private TabControl tabControl;
        private MenuCommandServiceImpl menuCommandService;
        /// <summary>
        /// Set to the tab that is selected when a drag starts, then handed to the glyph that is
        /// built for that drag.
        /// </summary>
        private TabPage CurrentTab;
        /// <summary>
        /// These two are non-null only while TreeViewItemDrag runs; both are set back to null once
        /// the drag ends.
        /// </summary>
        private BehaviorService behaviorService;
        private Adorner designerActionAdorner;
        /// <summary>
        /// Holds the last component whose change changingService_ComponentChanged rejected as an
        /// invalid move.
        /// </summary>
        private object GlobleObject;
        private FormPropertySettings formPropSettings;
        private TabControlPropertySettings tabControlPropSetting;
        private TabPropertySettings tabPagePropSetting;
        private GroupBoxPropertySettings groupBoxPropSetting;
        private TextBoxPropertySettings textBoxPropSetting;
        private ButtonPropertySettings buttonPropSetting;
        private CheckBoxPropertySettings checkBoxPropSetting;
        private LabelPropertySettings labelPropSetting;
        private ComboBoxPropertySettings comboBoxPropSetting;
        private RadioButtonPropertySettings radioButtonPropSetting;
        private XtremePropertyGrid.PropertyGridItem PGSelectedItem;
        private int GLPeriod;
        private bool blGLPeriod;
        private XmlDocument xmlForm;
        private XtremeDockingPane.Pane paneC;
        private XtremeDockingPane.Pane paneD;
        private XtremeDockingPane.Pane paneA;
        private System.ComponentModel.IContainer components;
        private MenuStrip msDesigner;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miExit;
        private ToolStrip tsDesigner;
        private ToolStripMenuItem miSaveForm;
        private ToolStripMenuItem miSaveFormFor;
        private ToolStripSeparator miSep2;
        private ToolStripSeparator tiSep1;
        private ToolStripButton tiSaveForm;
        private ToolStripButton tiSaveFormFor;
        private ToolStripMenuItem miEdit;
        private ToolStripMenuItem miUndo;
        private ToolStripMenuItem miRedo;
        private ToolStripSeparator tiSep2;
        private ToolStripButton tiUndo;
        private ToolStripButton tiRedo;
        private ToolStripMenuItem miDeleteItem;
        private ToolStripButton tiDeleteItem;
        private ToolStripMenuItem miHelp;
        private ToolStripMenuItem miAbout;
        private TreeView trvDesigner;
        private ImageList ilDesigner;
        private ToolStripSeparator miEditSep1;
        private ToolStripMenuItem miConvertTo;
        private ToolStripSeparator tiSep3;
        private ToolStripMenuItem miCheckBox;
        private ToolStripMenuItem miDropDown;
        private ToolStripMenuItem miRadioButton;
        private ToolStripDropDownButton tiConvertTo;
        private ToolStripMenuItem tiCheckBox;
        private ToolStripMenuItem tiDropDown;
        private ToolStripMenuItem tiRadioButton;
        private ToolStripSeparator tiSep4;
        private ImageList ilMain;
        private ToolStripMenuItem miEvents;
        private ToolStripMenuItem miEventForms;
        private ToolStripMenuItem miEventsRadio;
        private ToolStripMenuItem miEventCheckBox;
        private ToolStripMenuItem miEventCombo;
        private ToolStripMenuItem miEventFormLoad;
        private ToolStripMenuItem miEventCheckChanged;
        private ToolStripMenuItem miEventRadioCheckChanged;
        private ToolStripMenuItem miEventComboIndexChanged;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miMoveTabPageLeft;
        private ToolStripMenuItem miMoveTabPageRight;
        private ToolStripButton tiMoveTabLeft;
        private ToolStripButton tiMoveTabRight;
        private ToolStripSeparator tiSep5;
        private ToolStripButton tiLinkToCrystal;
        private ToolStripSeparator tiSep6;
        private Panel panelControlLobrary;
        private Panel mainPanel;
        private Panel panelFormDesigner;
        private Panel panelNewPropertyGrid;
        private AxXtremePropertyGrid.AxPropertyGrid wndPropertyGrid;
        private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
        /// <summary>
        /// Field initializers run before any constructor body, so these objects already exist when
        /// the constructor sets their License and loads their resource images.
        /// </summary>
        public XtremeDockingPane.DockingPaneGlobalSettings d_DockingPane = new XtremeDockingPane.DockingPaneGlobalSettingsClass();
        public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid = new XtremePropertyGrid.PropertyGridGlobalSettingsClass();
        /// <summary>
        /// Compared against "G" when the form closes. With the empty default, the GL control check
        /// is skipped and closing is allowed.
        /// </summary>
        private string ReportType = string.Empty;
        private string CrystalReport = string.Empty;


        /// <summary>
        /// The global docking pane and property grid settings are licensed and themed before
        /// InitializeComponent builds the form's controls. The node name, node text and container
        /// are only stored here. The ref parameter is only read: the caller's variable is copied
        /// into ContainerForm and never reassigned.
        /// </summary>
        public frmFormDesigner(string sNodeName, string sNodeText, ref frmContainer frmContainerForm) {
            d_DockingPane.License = clsHelper.DockingpaneLicense();
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            p_PropertyGrid.ResourceImages.LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            d_DockingPane.ResourceImages.LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll, CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            InitializeComponent();
            NodeName = sNodeName;
            NodeText = sNodeText;
            ContainerForm = frmContainerForm;
        }


        /// <summary>
        /// Chains to the three-argument constructor first, so licensing, theming and
        /// InitializeComponent all finish before the report name is stored. The other constructor
        /// leaves fullReportName null.
        /// </summary>
        public frmFormDesigner(string sNodeName, string sNodeText, ref frmContainer frmContainerForm, string aReportName)
            : this(sNodeName, sNodeText, ref frmContainerForm) {
            fullReportName = aReportName;
        }


        /// <summary>
        /// If loading fails, the error is shown and the designer closes as soon as Show has finished,
        /// rather than staying open half-built (Mono's MDI window manager fails on a child closed
        /// inside its own Load).
        /// </summary>
        private void frmFormDesigner_Load(object sender, EventArgs e) {
            try {
                LoadForm();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                BeginInvoke(new MethodInvoker(Close));
            }
        }


        /// <summary>
        /// Runs after the window has already closed, so an error from CloseForm is only reported
        /// and cannot keep the form open.
        /// </summary>
        private void frmFormDesigner_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                CloseForm();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void frmFormDesigner_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // A '*' anywhere in Text sends the close through ValidateSaveForm first, and a
                // false result cancels it. A title that contains '*' for any other reason takes
                // the same path.
                if (Text.Contains("*")) {
                    bool isSuccess = ValidateSaveForm();
                    if (!isSuccess) {
                        e.Cancel = true;
                    }
                }
                // Runs even when the save step has already cancelled. Either check can set Cancel
                // to true, and neither path ever sets it back to false.
                if (!CheckAllControlsAcordingtoReportType()) {
                     e.Cancel = true;
                }
                // Runs whether or not the close was cancelled above.
                UpdateFormPreference();
            }
            catch (Exception Exc) {
                // Unlike the click handlers, this handler passes the exception on to whoever
                // raised the closing event instead of showing it.
                throw Exc;
            }
        }


        /// <summary>
        /// Only report type "G" is checked; every other type returns true at once. The user is
        /// asked at most once, because both answers end the loop.
        /// </summary>
        private bool CheckAllControlsAcordingtoReportType() {
            try {
                DialogResult YesNoResult;
                bool isReturn = true;
                if (ReportType == "G") {
                    // Walks the children of the first child of the tree's first root. A node not
                    // coloured blue counts as a control not yet on the form, the same test
                    // trvDesigner_ItemDrag uses to decide what may be dragged. Example: for nodes
                    // blue, black, black, the loop stops at the second node and asks once; Yes
                    // returns true and the close goes on, No returns false and cancels it. An
                    // empty list returns true without asking.
                    foreach (TreeNode TN in trvDesigner.Nodes[0].Nodes[0].Nodes) {
                        if (TN.ForeColor != Color.Blue) {
                            // form.Text is joined into the message before translation, so
                            // getTranslation receives the text with the form's caption already in
                            // it. form must have been set by loading for this line to work.
                            YesNoResult = MessageBox.Show(clsHelper.getTranslation("Reports that use the GL report writer require all the report controls to be added to the report form '" + form.Text + "' .\nWould you like to exit the forms designer?", false), clsHelper.getTranslation("Forms Designer", false), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (YesNoResult == DialogResult.Yes) {
                                isReturn = true;
                                break;
                            }
                            isReturn = false;
                            break;
                        }
                    }
                }
                return isReturn;
            }
            catch (Exception Exc) {
                throw Exc;
            }
        }


        private void miExit_Click(object sender, EventArgs e) {
            try {
                Close();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Matches the ValidationEventHandler signature. Only Error severity raises; warnings pass
        /// silently. The exception is caught at once and shown, so no exception ever leaves this
        /// handler.
        /// </summary>
        private static void SchemaInValidation(object sender, System.Xml.Schema.ValidationEventArgs args) {
            try {
                if (args.Severity == System.Xml.Schema.XmlSeverityType.Error) {
                    throw new System.Xml.Schema.XmlSchemaException(args.Message);
                }
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Refreshes the property grid from the primary selection. When two or more components are
        /// selected, SetButtons(false) runs; this method never turns the buttons back on for a
        /// single selection. The undo and redo state is refreshed on every selection change.
        /// </summary>
        private void selectionService_SelectionChanged(object sender, EventArgs e) {
            try {
                GetPropertyDetails(selectionService.PrimarySelection);
                if (selectionService.SelectionCount > 1)
                {
                    SetButtons(false);
                } UpdateUndoRedoButtons();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Selection", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Both property grids lead to SetPropertyDetails. This one passes the standard
        /// PropertyValueChangedEventArgs, and wndPropertyGrid_ValueChanged passes the Xtreme grid's
        /// event object to an overload of the same name.
        /// </summary>
        private void pgDesigner_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
            try {
                SetPropertyDetails(e);
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Change", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void wndPropertyGrid_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e) {
            try {
                SetPropertyDetails(e);
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Change", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Runs after each change made on the design surface. The property grid and undo and redo
        /// buttons are refreshed first. Then CheckInvalidMove decides: false means the change is
        /// kept and the form is marked as changed; true means the error text from getError is
        /// shown, UndoInvalidMove reverses the change, and the component is kept in GlobleObject.
        /// </summary>
        private void changingService_ComponentChanged(object sender, ComponentChangedEventArgs e) {
            try {
                GetPropertyDetails(selectionService.PrimarySelection);
                UpdateUndoRedoButtons();

                if (!CheckInvalidMove()) {
                    AddAsterix();
                }
                else {
                    MessageBox.Show(clsHelper.getError("420019"), clsHelper.getTranslation("Error on Move", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    UndoInvalidMove(e);

                    GlobleObject = e.Component;
                }
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Change", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void changingService_ComponentAdded(object sender, ComponentEventArgs e) {
            try {
                // A control can arrive with an empty Name; copying its site name keeps Name and
                // the designer's site name the same. Example: a TextBox sited as "textBox1" with
                // Name "" gets Name "textBox1". Components that are not controls are left as they
                // are.
                if (e.Component is Control && ((Control)e.Component).Name == "") ((Control)e.Component).Name = e.Component.Site.Name;
                GetPropertyDetails(selectionService.PrimarySelection);
                // Every addition marks the form as changed, whatever was added.
                AddAsterix();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Add", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Menu items and toolbar buttons come in pairs that call one shared worker. Each handler
        /// catches the error and shows it in a message box with its own title, so nothing escapes
        /// the click.
        /// </summary>
        private void miUndo_Click(object sender, EventArgs e) {
            try {
                UndoAction();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Undo", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void tiUndo_Click(object sender, EventArgs e) {
            try {
                UndoAction();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Undo", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Goes through GlobalInvoke with StandardCommands.Redo on menuCommandService instead of
        /// calling the undo engine directly. It then reads the engine's new position to set the
        /// buttons. Errors are rethrown for the click handler to show.
        /// </summary>
        private void RedoAction() {
            try {
                menuCommandService.GlobalInvoke(StandardCommands.Redo);
                UpdateUndoRedoButtons();
            }
            catch (Exception Exc) {
                throw Exc;
            }
        }


        /// <summary>
        /// Same as RedoAction, but with StandardCommands.Undo.
        /// </summary>
        private void UndoAction() {
            try {
                menuCommandService.GlobalInvoke(StandardCommands.Undo);
                UpdateUndoRedoButtons();
            }
            catch (Exception Exc) {
                throw Exc;
            }
        }


        private void miRedo_Click(object sender, EventArgs e) {
            try {
                RedoAction();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Redo", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void tiRedo_Click(object sender, EventArgs e) {
            try {
                RedoAction();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Redo", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Undo is on while currentPos is above 0, and redo is on while currentPos is below
        /// undoListCount. Example: with 3 recorded actions and currentPos 2, both are on; at 3 only
        /// undo is on; at 0 only redo is on. With an empty list both are off.
        /// </summary>
        private void UpdateUndoRedoButtons() {
            try {
                if (undoEngine.currentPos > 0) {
                    miUndo.Enabled = true;
                    tiUndo.Enabled = true;
                }
                else {
                    miUndo.Enabled = false;
                    tiUndo.Enabled = false;
                }
                if (undoEngine.currentPos < undoEngine.undoListCount) {
                    miRedo.Enabled = true;
                    tiRedo.Enabled = true;
                }
                else {
                    miRedo.Enabled = false;
                    tiRedo.Enabled = false;
                }
            }
            catch (Exception Exc) {
                throw Exc;
            }
        }


        /// <summary>
        /// The dragged node is selected first in every case. Blue nodes are dragged with
        /// DragDropEffects.None, so no drop target can accept them; all other nodes go through
        /// TreeViewItemDrag.
        /// </summary>
        private void trvDesigner_ItemDrag(object sender, ItemDragEventArgs e) {
            try {
                TreeNode pnlControl = (TreeNode) e.Item;
                trvDesigner.SelectedNode = pnlControl;
                if (pnlControl.ForeColor != Color.Blue) {
                    TreeViewItemDrag();
                }
                else {
                    DoDragDrop(trvDesigner.SelectedNode, DragDropEffects.None);
                }
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Item Drag", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// DestroyUndoEngine runs before the drag, and CreateUndoEngine runs after it, followed by
        /// a button refresh from the rebuilt engine. The glyph gets the tab selected when the drag
        /// starts, the designer host and both item collections. It is the only glyph on an adorner
        /// added just for this drag.
        /// </summary>
        private void TreeViewItemDrag() {
            try {
                DestroyUndoEngine();
                behaviorService = (BehaviorService)designSurface.GetService(typeof(BehaviorService));
                designerActionAdorner = new Adorner();
                behaviorService.Adorners.Add(designerActionAdorner);

                CurrentTab = tabControl.SelectedTab;
                MyGlyph myGlyph = new MyGlyph(behaviorService, ref CurrentTab, ref host, ref formItemCollection, ref comboItemCollection);
                designerActionAdorner.Glyphs.Add(myGlyph);

                // DoDragDrop blocks until the drop completes or is cancelled, so every line after
                // it is cleanup. If anything before the cleanup throws, the glyph and adorner stay
                // attached and CreateUndoEngine is not called.
                DoDragDrop(trvDesigner.SelectedNode, DragDropEffects.Copy);
                designerActionAdorner.Glyphs.Remove(myGlyph);
                behaviorService.Adorners.Remove(designerActionAdorner);

                behaviorService = null;
                designerActionAdorner = null;
                myGlyph = null;
                CreateUndoEngine();
                UpdateUndoRedoButtons();
            }
            catch (Exception Exc) {
                throw Exc;
            }
        }


        /// <summary>
        /// Both delete commands run DeleteFormItem, which works on the current selection in the
        /// designer.
        /// </summary>
        private void tiDeleteItem_Click(object sender, EventArgs e) {
            try {
                DeleteFormItem();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Item Delete", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miDeleteItem_Click(object sender, EventArgs e) {
            try {
                DeleteFormItem();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Item Delete", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Converting to a drop-down, a radio button or a check box each has a menu item and a
        /// toolbar item that call the same method.
        /// </summary>
        private void tiDropDown_Click(object sender, EventArgs e) {
            try {
                ConvertToDropDown();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Convert", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miDropDown_Click(object sender, EventArgs e) {
            try {
                ConvertToDropDown();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Convert", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miRadioButton_Click(object sender, EventArgs e) {
            try {
                ConvertToRadioButton();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Convert", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void tiRadioButton_Click(object sender, EventArgs e) {
            try {
                ConvertToRadioButton();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Convert", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miCheckBox_Click(object sender, EventArgs e) {
            try {
                ConvertToCheckBox();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Convert", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void tiCheckBox_Click(object sender, EventArgs e) {
            try {
                ConvertToCheckBox();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Convert", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Both save commands call SaveForm with true; the save-for commands below use SaveFormFor.
        /// </summary>
        private void tiSaveForm_Click(object sender, EventArgs e) {
            try {
                SaveForm(true);
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Save", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miSaveForm_Click(object sender, EventArgs e) {
            try {
                SaveForm(true);
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Save", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void tiSaveFormFor_Click(object sender, EventArgs e) {
            try {
                SaveFormFor();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Save Form for", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miSaveFormFor_Click(object sender, EventArgs e) {
            try {
                SaveFormFor();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Save Form for", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// The event menu items have no toolbar twins, and each one calls a single worker method.
        /// </summary>
        private void miEventFormLoad_Click(object sender, EventArgs e) {
            try {
                LoadFormEvent();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Load Form Event", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miEventRadioCheckChanged_Click(object sender, EventArgs e) {
            try {
                RadioButtonCheckChanged();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Check Changed Event", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miEventCheckChanged_Click(object sender, EventArgs e) {
            try {
                CheckBoxCheckChanged();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Check Changed Event", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miEventComboIndexChanged_Click(object sender, EventArgs e) {
            try {
                ComboBoxIndexChanged();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Selected Index Changed Event", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miAbout_Click(object sender, EventArgs e) {
            try {
                // Shown modally, with this form as its owner.
                AboutBox1 aboutBox =new AboutBox1();
                aboutBox.ShowDialog(this);
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Help about", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Moving tab pages left or right is offered from both the menu and the toolbar. Both
        /// routes call the same method.
        /// </summary>
        private void miMoveTabPageLeft_Click(object sender, EventArgs e){
            try {
                MoveTabPageLeft();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on TabPage left move", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void tiMoveTabLeft_Click(object sender, EventArgs e) {
            try {
                MoveTabPageLeft();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on TabPage left move", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void miMoveTabPageRight_Click(object sender, EventArgs e) {
            try {
                MoveTabPageRight();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on TabPage right move", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        private void tiMoveTabRight_Click(object sender, EventArgs e) {
            try {
                MoveTabPageRight();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on TabPage right move", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }


        /// <summary>
        /// Only the toolbar offers this command; there is no matching menu item.
        /// </summary>
        private void tiLinkToCrystal_Click(object sender, EventArgs e) {
            try {
                LinkToCrystal();
            }
            catch (Exception Exc) {
                MessageBox.Show(Exc.Message, clsHelper.getTranslation("Error on Link to Crystal", false), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
