namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    partial class frmFormDesigner
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormDesigner));
            this.msDesigner = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveForm = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveFormFor = new System.Windows.Forms.ToolStripMenuItem();
            this.miSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.miRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miConvertTo = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.miDropDown = new System.Windows.Forms.ToolStripMenuItem();
            this.miRadioButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miMoveTabPageLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.miMoveTabPageRight = new System.Windows.Forms.ToolStripMenuItem();
            this.miEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventForms = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventFormLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventsRadio = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventRadioCheckChanged = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventCheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventCheckChanged = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventCombo = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventComboIndexChanged = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDesigner = new System.Windows.Forms.ToolStrip();
            this.tiSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiSaveForm = new System.Windows.Forms.ToolStripButton();
            this.tiSaveFormFor = new System.Windows.Forms.ToolStripButton();
            this.tiSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiUndo = new System.Windows.Forms.ToolStripButton();
            this.tiRedo = new System.Windows.Forms.ToolStripButton();
            this.tiSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tiDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.tiConvertTo = new System.Windows.Forms.ToolStripDropDownButton();
            this.tiCheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.tiDropDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tiRadioButton = new System.Windows.Forms.ToolStripMenuItem();
            this.tiSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMoveTabLeft = new System.Windows.Forms.ToolStripButton();
            this.tiMoveTabRight = new System.Windows.Forms.ToolStripButton();
            this.tiSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.tiLinkToCrystal = new System.Windows.Forms.ToolStripButton();
            this.tiSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.trvDesigner = new System.Windows.Forms.TreeView();
            this.ilDesigner = new System.Windows.Forms.ImageList(this.components);
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.panelControlLobrary = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panelFormDesigner = new System.Windows.Forms.Panel();
            this.panelNewPropertyGrid = new System.Windows.Forms.Panel();
            this.wndPropertyGrid = new AxXtremePropertyGrid.AxPropertyGrid();
            this.msDesigner.SuspendLayout();
            this.tsDesigner.SuspendLayout();
            this.panelNewPropertyGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // msDesigner
            // 
            this.msDesigner.AllowMerge = false;
            this.msDesigner.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miEvents,
            this.miHelp});
            this.msDesigner.Location = new System.Drawing.Point(0, 0);
            this.msDesigner.Name = "msDesigner";
            this.msDesigner.Size = new System.Drawing.Size(692, 24);
            this.msDesigner.TabIndex = 0;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSaveForm,
            this.miSaveFormFor,
            this.miSep2,
            this.miExit});
            this.miFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "&File";
            // 
            // miSaveForm
            // 
            this.miSaveForm.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Save;
            this.miSaveForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miSaveForm.Name = "miSaveForm";
            this.miSaveForm.Size = new System.Drawing.Size(158, 22);
            this.miSaveForm.Text = "&Save Form";
            this.miSaveForm.Click += new System.EventHandler(this.miSaveForm_Click);
            // 
            // miSaveFormFor
            // 
            this.miSaveFormFor.Image = global::SRS_Reporting_Services_Server.Properties.Resources.SaveAll;
            this.miSaveFormFor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miSaveFormFor.Name = "miSaveFormFor";
            this.miSaveFormFor.Size = new System.Drawing.Size(158, 22);
            this.miSaveFormFor.Text = "Save &Form For...";
            this.miSaveFormFor.Click += new System.EventHandler(this.miSaveFormFor_Click);
            // 
            // miSep2
            // 
            this.miSep2.Name = "miSep2";
            this.miSep2.Size = new System.Drawing.Size(155, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(158, 22);
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUndo,
            this.miRedo,
            this.miEditSep1,
            this.miDeleteItem,
            this.miConvertTo,
            this.toolStripSeparator1,
            this.miMoveTabPageLeft,
            this.miMoveTabPageRight});
            this.miEdit.ForeColor = System.Drawing.SystemColors.ControlText;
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
            this.miUndo.Size = new System.Drawing.Size(206, 22);
            this.miUndo.Text = "&Undo Last Action";
            this.miUndo.Click += new System.EventHandler(this.miUndo_Click);
            // 
            // miRedo
            // 
            this.miRedo.Enabled = false;
            this.miRedo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Redo;
            this.miRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miRedo.Name = "miRedo";
            this.miRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.miRedo.Size = new System.Drawing.Size(206, 22);
            this.miRedo.Text = "&Redo Last Action";
            this.miRedo.Click += new System.EventHandler(this.miRedo_Click);
            // 
            // miEditSep1
            // 
            this.miEditSep1.Name = "miEditSep1";
            this.miEditSep1.Size = new System.Drawing.Size(203, 6);
            // 
            // miDeleteItem
            // 
            this.miDeleteItem.Enabled = false;
            this.miDeleteItem.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.miDeleteItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miDeleteItem.Name = "miDeleteItem";
            this.miDeleteItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.miDeleteItem.Size = new System.Drawing.Size(206, 22);
            this.miDeleteItem.Text = "&Delete Item";
            this.miDeleteItem.Click += new System.EventHandler(this.miDeleteItem_Click);
            // 
            // miConvertTo
            // 
            this.miConvertTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCheckBox,
            this.miDropDown,
            this.miRadioButton});
            this.miConvertTo.Enabled = false;
            this.miConvertTo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Convert;
            this.miConvertTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miConvertTo.Name = "miConvertTo";
            this.miConvertTo.Size = new System.Drawing.Size(206, 22);
            this.miConvertTo.Text = "&Convert to";
            // 
            // miCheckBox
            // 
            this.miCheckBox.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Checkbox;
            this.miCheckBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miCheckBox.Name = "miCheckBox";
            this.miCheckBox.Size = new System.Drawing.Size(151, 22);
            this.miCheckBox.Text = "&Check box";
            this.miCheckBox.Click += new System.EventHandler(this.miCheckBox_Click);
            // 
            // miDropDown
            // 
            this.miDropDown.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Combobox;
            this.miDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miDropDown.Name = "miDropDown";
            this.miDropDown.Size = new System.Drawing.Size(151, 22);
            this.miDropDown.Text = "&Drop down list";
            this.miDropDown.Click += new System.EventHandler(this.miDropDown_Click);
            // 
            // miRadioButton
            // 
            this.miRadioButton.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Radiobutton;
            this.miRadioButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miRadioButton.Name = "miRadioButton";
            this.miRadioButton.Size = new System.Drawing.Size(151, 22);
            this.miRadioButton.Text = "&Radio button";
            this.miRadioButton.Click += new System.EventHandler(this.miRadioButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(203, 6);
            // 
            // miMoveTabPageLeft
            // 
            this.miMoveTabPageLeft.Enabled = false;
            this.miMoveTabPageLeft.Image = global::SRS_Reporting_Services_Server.Properties.Resources.MoveLeft;
            this.miMoveTabPageLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miMoveTabPageLeft.Name = "miMoveTabPageLeft";
            this.miMoveTabPageLeft.Size = new System.Drawing.Size(206, 22);
            this.miMoveTabPageLeft.Text = "Move Tab Page &Left";
            this.miMoveTabPageLeft.Click += new System.EventHandler(this.miMoveTabPageLeft_Click);
            // 
            // miMoveTabPageRight
            // 
            this.miMoveTabPageRight.Enabled = false;
            this.miMoveTabPageRight.Image = global::SRS_Reporting_Services_Server.Properties.Resources.MoveRight;
            this.miMoveTabPageRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miMoveTabPageRight.Name = "miMoveTabPageRight";
            this.miMoveTabPageRight.Size = new System.Drawing.Size(206, 22);
            this.miMoveTabPageRight.Text = "Move Tab Page &Right";
            this.miMoveTabPageRight.Click += new System.EventHandler(this.miMoveTabPageRight_Click);
            // 
            // miEvents
            // 
            this.miEvents.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEventForms,
            this.miEventsRadio,
            this.miEventCheckBox,
            this.miEventCombo});
            this.miEvents.Name = "miEvents";
            this.miEvents.Size = new System.Drawing.Size(53, 20);
            this.miEvents.Text = "E&vents";
            // 
            // miEventForms
            // 
            this.miEventForms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEventFormLoad});
            this.miEventForms.Enabled = false;
            this.miEventForms.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Control_Form;
            this.miEventForms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventForms.Name = "miEventForms";
            this.miEventForms.Size = new System.Drawing.Size(143, 22);
            this.miEventForms.Text = "&Form";
            // 
            // miEventFormLoad
            // 
            this.miEventFormLoad.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Event;
            this.miEventFormLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventFormLoad.Name = "miEventFormLoad";
            this.miEventFormLoad.Size = new System.Drawing.Size(100, 22);
            this.miEventFormLoad.Text = "&Load";
            this.miEventFormLoad.Click += new System.EventHandler(this.miEventFormLoad_Click);
            // 
            // miEventsRadio
            // 
            this.miEventsRadio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEventRadioCheckChanged});
            this.miEventsRadio.Enabled = false;
            this.miEventsRadio.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Radiobutton;
            this.miEventsRadio.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventsRadio.Name = "miEventsRadio";
            this.miEventsRadio.Size = new System.Drawing.Size(143, 22);
            this.miEventsRadio.Text = "&Radio Button";
            // 
            // miEventRadioCheckChanged
            // 
            this.miEventRadioCheckChanged.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Event;
            this.miEventRadioCheckChanged.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventRadioCheckChanged.Name = "miEventRadioCheckChanged";
            this.miEventRadioCheckChanged.Size = new System.Drawing.Size(158, 22);
            this.miEventRadioCheckChanged.Text = "&Check Changed";
            this.miEventRadioCheckChanged.Click += new System.EventHandler(this.miEventRadioCheckChanged_Click);
            // 
            // miEventCheckBox
            // 
            this.miEventCheckBox.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEventCheckChanged});
            this.miEventCheckBox.Enabled = false;
            this.miEventCheckBox.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Checkbox;
            this.miEventCheckBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventCheckBox.Name = "miEventCheckBox";
            this.miEventCheckBox.Size = new System.Drawing.Size(143, 22);
            this.miEventCheckBox.Text = "&Check Box";
            // 
            // miEventCheckChanged
            // 
            this.miEventCheckChanged.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Event;
            this.miEventCheckChanged.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventCheckChanged.Name = "miEventCheckChanged";
            this.miEventCheckChanged.Size = new System.Drawing.Size(158, 22);
            this.miEventCheckChanged.Text = "&Check Changed";
            this.miEventCheckChanged.Click += new System.EventHandler(this.miEventCheckChanged_Click);
            // 
            // miEventCombo
            // 
            this.miEventCombo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEventComboIndexChanged});
            this.miEventCombo.Enabled = false;
            this.miEventCombo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Combobox;
            this.miEventCombo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventCombo.Name = "miEventCombo";
            this.miEventCombo.Size = new System.Drawing.Size(143, 22);
            this.miEventCombo.Text = "Combo &Box";
            // 
            // miEventComboIndexChanged
            // 
            this.miEventComboIndexChanged.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Event;
            this.miEventComboIndexChanged.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miEventComboIndexChanged.Name = "miEventComboIndexChanged";
            this.miEventComboIndexChanged.Size = new System.Drawing.Size(200, 22);
            this.miEventComboIndexChanged.Text = "&Selected Index Changed";
            this.miEventComboIndexChanged.Click += new System.EventHandler(this.miEventComboIndexChanged_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout});
            this.miHelp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(44, 20);
            this.miHelp.Text = "&Help";
            // 
            // miAbout
            // 
            this.miAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(116, 22);
            this.miAbout.Text = "&About...";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // tsDesigner
            // 
            this.tsDesigner.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDesigner.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiSep1,
            this.tiSaveForm,
            this.tiSaveFormFor,
            this.tiSep2,
            this.tiUndo,
            this.tiRedo,
            this.tiSep3,
            this.tiDeleteItem,
            this.tiConvertTo,
            this.tiSep4,
            this.tiMoveTabLeft,
            this.tiMoveTabRight,
            this.tiSep5,
            this.tiLinkToCrystal,
            this.tiSep6});
            this.tsDesigner.Location = new System.Drawing.Point(0, 24);
            this.tsDesigner.Name = "tsDesigner";
            this.tsDesigner.Size = new System.Drawing.Size(692, 25);
            this.tsDesigner.TabIndex = 1;
            // 
            // tiSep1
            // 
            this.tiSep1.Name = "tiSep1";
            this.tiSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tiSaveForm
            // 
            this.tiSaveForm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiSaveForm.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Save;
            this.tiSaveForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiSaveForm.Name = "tiSaveForm";
            this.tiSaveForm.Size = new System.Drawing.Size(23, 22);
            this.tiSaveForm.ToolTipText = "Save Form";
            this.tiSaveForm.Click += new System.EventHandler(this.tiSaveForm_Click);
            // 
            // tiSaveFormFor
            // 
            this.tiSaveFormFor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiSaveFormFor.Image = global::SRS_Reporting_Services_Server.Properties.Resources.SaveAll;
            this.tiSaveFormFor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiSaveFormFor.Name = "tiSaveFormFor";
            this.tiSaveFormFor.Size = new System.Drawing.Size(23, 22);
            this.tiSaveFormFor.ToolTipText = "Save Form For...";
            this.tiSaveFormFor.Click += new System.EventHandler(this.tiSaveFormFor_Click);
            // 
            // tiSep2
            // 
            this.tiSep2.Name = "tiSep2";
            this.tiSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tiUndo
            // 
            this.tiUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiUndo.Enabled = false;
            this.tiUndo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Undo;
            this.tiUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiUndo.Name = "tiUndo";
            this.tiUndo.Size = new System.Drawing.Size(23, 22);
            this.tiUndo.ToolTipText = "Undo Last Action";
            this.tiUndo.Click += new System.EventHandler(this.tiUndo_Click);
            // 
            // tiRedo
            // 
            this.tiRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiRedo.Enabled = false;
            this.tiRedo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Redo;
            this.tiRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiRedo.Name = "tiRedo";
            this.tiRedo.Size = new System.Drawing.Size(23, 22);
            this.tiRedo.ToolTipText = "Redo Last Action";
            this.tiRedo.Click += new System.EventHandler(this.tiRedo_Click);
            // 
            // tiSep3
            // 
            this.tiSep3.Name = "tiSep3";
            this.tiSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // tiDeleteItem
            // 
            this.tiDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiDeleteItem.Enabled = false;
            this.tiDeleteItem.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Delete;
            this.tiDeleteItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiDeleteItem.Name = "tiDeleteItem";
            this.tiDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.tiDeleteItem.ToolTipText = "Delete Item";
            this.tiDeleteItem.Click += new System.EventHandler(this.tiDeleteItem_Click);
            // 
            // tiConvertTo
            // 
            this.tiConvertTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiCheckBox,
            this.tiDropDown,
            this.tiRadioButton});
            this.tiConvertTo.Enabled = false;
            this.tiConvertTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tiConvertTo.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Convert;
            this.tiConvertTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiConvertTo.Name = "tiConvertTo";
            this.tiConvertTo.Size = new System.Drawing.Size(92, 22);
            this.tiConvertTo.Text = "Convert to";
            // 
            // tiCheckBox
            // 
            this.tiCheckBox.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Checkbox;
            this.tiCheckBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiCheckBox.Name = "tiCheckBox";
            this.tiCheckBox.Size = new System.Drawing.Size(151, 22);
            this.tiCheckBox.Text = "&Check box";
            this.tiCheckBox.Click += new System.EventHandler(this.tiCheckBox_Click);
            // 
            // tiDropDown
            // 
            this.tiDropDown.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Combobox;
            this.tiDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiDropDown.Name = "tiDropDown";
            this.tiDropDown.Size = new System.Drawing.Size(151, 22);
            this.tiDropDown.Text = "&Drop down list";
            this.tiDropDown.Click += new System.EventHandler(this.tiDropDown_Click);
            // 
            // tiRadioButton
            // 
            this.tiRadioButton.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Radiobutton;
            this.tiRadioButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiRadioButton.Name = "tiRadioButton";
            this.tiRadioButton.Size = new System.Drawing.Size(151, 22);
            this.tiRadioButton.Text = "&Radio button";
            this.tiRadioButton.Click += new System.EventHandler(this.tiRadioButton_Click);
            // 
            // tiSep4
            // 
            this.tiSep4.Name = "tiSep4";
            this.tiSep4.Size = new System.Drawing.Size(6, 25);
            // 
            // tiMoveTabLeft
            // 
            this.tiMoveTabLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiMoveTabLeft.Enabled = false;
            this.tiMoveTabLeft.Image = global::SRS_Reporting_Services_Server.Properties.Resources.MoveLeft;
            this.tiMoveTabLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveTabLeft.Name = "tiMoveTabLeft";
            this.tiMoveTabLeft.Size = new System.Drawing.Size(23, 22);
            this.tiMoveTabLeft.Text = "Move Tab Page Left";
            this.tiMoveTabLeft.Click += new System.EventHandler(this.tiMoveTabLeft_Click);
            // 
            // tiMoveTabRight
            // 
            this.tiMoveTabRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiMoveTabRight.Enabled = false;
            this.tiMoveTabRight.Image = global::SRS_Reporting_Services_Server.Properties.Resources.MoveRight;
            this.tiMoveTabRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveTabRight.Name = "tiMoveTabRight";
            this.tiMoveTabRight.Size = new System.Drawing.Size(23, 22);
            this.tiMoveTabRight.Text = "Move Tab Page Right";
            this.tiMoveTabRight.Click += new System.EventHandler(this.tiMoveTabRight_Click);
            // 
            // tiSep5
            // 
            this.tiSep5.Name = "tiSep5";
            this.tiSep5.Size = new System.Drawing.Size(6, 25);
            // 
            // tiLinkToCrystal
            // 
            this.tiLinkToCrystal.Enabled = false;
            this.tiLinkToCrystal.Image = global::SRS_Reporting_Services_Server.Properties.Resources.crystal21;
            this.tiLinkToCrystal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiLinkToCrystal.Name = "tiLinkToCrystal";
            this.tiLinkToCrystal.Size = new System.Drawing.Size(140, 22);
            this.tiLinkToCrystal.Text = "Link to Crystal Report";
            this.tiLinkToCrystal.Visible = false;
            this.tiLinkToCrystal.Click += new System.EventHandler(this.tiLinkToCrystal_Click);
            // 
            // tiSep6
            // 
            this.tiSep6.Name = "tiSep6";
            this.tiSep6.Size = new System.Drawing.Size(6, 25);
            this.tiSep6.Visible = false;
            // 
            // trvDesigner
            // 
            this.trvDesigner.AllowDrop = true;
            this.trvDesigner.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trvDesigner.ForeColor = System.Drawing.SystemColors.ControlText;
            this.trvDesigner.ImageIndex = 0;
            this.trvDesigner.ImageList = this.ilDesigner;
            this.trvDesigner.Location = new System.Drawing.Point(26, 164);
            this.trvDesigner.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.trvDesigner.Name = "trvDesigner";
            this.trvDesigner.SelectedImageIndex = 0;
            this.trvDesigner.Size = new System.Drawing.Size(186, 139);
            this.trvDesigner.TabIndex = 0;
            this.trvDesigner.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvDesigner_ItemDrag);
            // 
            // ilDesigner
            // 
            this.ilDesigner.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDesigner.ImageStream")));
            this.ilDesigner.TransparentColor = System.Drawing.Color.Magenta;
            this.ilDesigner.Images.SetKeyName(0, "Control_Form.png");
            this.ilDesigner.Images.SetKeyName(1, "1.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(2, "2.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(3, "3.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(4, "Control-Group Box.png");
            this.ilDesigner.Images.SetKeyName(5, "5.System.Drawing.png");
            this.ilDesigner.Images.SetKeyName(6, "RenameFolder.png");
            this.ilDesigner.Images.SetKeyName(7, "Checkbox.png");
            this.ilDesigner.Images.SetKeyName(8, "Combobox.png");
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Black;
            this.ilMain.Images.SetKeyName(0, "Browse1.png");
            // 
            // panelControlLobrary
            // 
            this.panelControlLobrary.Location = new System.Drawing.Point(381, 80);
            this.panelControlLobrary.Name = "panelControlLobrary";
            this.panelControlLobrary.Size = new System.Drawing.Size(95, 52);
            this.panelControlLobrary.TabIndex = 5;
            // 
            // mainPanel
            // 
            this.mainPanel.Location = new System.Drawing.Point(506, 94);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(95, 52);
            this.mainPanel.TabIndex = 7;
            // 
            // panelFormDesigner
            // 
            this.panelFormDesigner.Location = new System.Drawing.Point(117, 80);
            this.panelFormDesigner.Name = "panelFormDesigner";
            this.panelFormDesigner.Size = new System.Drawing.Size(95, 52);
            this.panelFormDesigner.TabIndex = 8;
            // 
            // panelNewPropertyGrid
            // 
            this.panelNewPropertyGrid.Controls.Add(this.wndPropertyGrid);
            this.panelNewPropertyGrid.Location = new System.Drawing.Point(470, 188);
            this.panelNewPropertyGrid.Name = "panelNewPropertyGrid";
            this.panelNewPropertyGrid.Size = new System.Drawing.Size(210, 214);
            this.panelNewPropertyGrid.TabIndex = 9;
            // 
            // wndPropertyGrid
            // 
            this.wndPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wndPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.wndPropertyGrid.Name = "wndPropertyGrid";
            this.wndPropertyGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndPropertyGrid.OcxState")));
            this.wndPropertyGrid.Size = new System.Drawing.Size(210, 214);
            this.wndPropertyGrid.TabIndex = 10;
            this.wndPropertyGrid.SelectionChanged += new AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEventHandler(this.wndPropertyGrid_SelectionChanged);
            this.wndPropertyGrid.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.wndPropertyGrid_ValueChanged);
            // 
            // frmFormDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 516);
            this.Controls.Add(this.panelNewPropertyGrid);
            this.Controls.Add(this.trvDesigner);
            this.Controls.Add(this.panelFormDesigner);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panelControlLobrary);
            this.Controls.Add(this.tsDesigner);
            this.Controls.Add(this.msDesigner);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msDesigner;
            this.Name = "frmFormDesigner";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form Designer";
            this.Load += new System.EventHandler(this.frmFormDesigner_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFormDesigner_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFormDesigner_FormClosing);
            this.msDesigner.ResumeLayout(false);
            this.msDesigner.PerformLayout();
            this.tsDesigner.ResumeLayout(false);
            this.tsDesigner.PerformLayout();
            this.panelNewPropertyGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public partial class FormPropertySettings
        {
            private System.Drawing.Size size;
        }
    }
}
