/*
 * A modal dialog that edits the PrinterSettings object passed to its constructor, offering the
 * printers that a server client reports. The constructor sets component licenses and images, keeps
 * the settings reference and creates the controls. The Load handler then translates the title,
 * builds the toolbar, builds the property grid (which fetches the printer list and fills the items
 * from the kept settings) and sizes the grid under the toolbar. Grid items are found by the
 * numeric Ids 15 to 20, which save, load and the value-changed handler share. Save writes back
 * into the caller's object and closes with OK; Close or Escape closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYSPROSRSServer;



namespace SRS_Reporting_Services_Server.ServerPrintDialog
{
    public class frmServerPrintDialog : System.Windows.Forms.Form
    {
        
        /// <summary>
        /// Created anew by each call to GetPrintersInstalledOnServer, not in the constructor.
        /// </summary>
        SYSPROSRSServer.SYSPROSRSServer_Class client;

        //Setup the licensing for the various components 
        public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid = new XtremePropertyGrid.PropertyGridGlobalSettingsClass();
        /// <summary>
        /// License and resource images for the command bar component; both are set in the
        /// constructor.
        /// </summary>
        public XtremeCommandBars.CommandBarsGlobalSettings c_ShortCut = new XtremeCommandBars.CommandBarsGlobalSettingsClass();
        /// <summary>
        /// Toolbar created in BuildToolBar that holds the Save and Close buttons.
        /// </summary>
        private XtremeCommandBars.CommandBar SimultorToolBar;
        private IContainer components;
        private Button btnCancel;
        private AxXtremePropertyGrid.AxPropertyGrid wndPropertyGrid;
        private AxXtremeCommandBars.AxCommandBars CommandBars;
        /// <summary>
        /// Reused for both toolbar buttons, so after BuildToolBar it refers to the Close button.
        /// Clicks are told apart by control Id in CommandBars_Execute, not through this field.
        /// </summary>
        private XtremeCommandBars.CommandBarButton cmdRecordInCMS;
        private AxXtremeCommandBars.AxImageManager axImageManager1;
        /// <summary>
        /// Filled by GetPrintersInstalledOnServer; its first entry may be an error text instead of
        /// a printer name.
        /// </summary>
        List<string> ListOfPrintersOnServer = new List<string>();
        /// <summary>
        /// The constructor replaces this instance with the caller's object. Because PrinterSettings
        /// is a reference type, SavePrinterSettings changes the caller's settings directly.
        /// </summary>
        System.Drawing.Printing.PrinterSettings PS = new System.Drawing.Printing.PrinterSettings();

        /// <summary>
        /// Licenses and theme images are assigned before InitializeComponent creates the grid and
        /// command bar controls.
        /// </summary>
        public frmServerPrintDialog(System.Drawing.Printing.PrinterSettings ps)
        {
            //Ensure that the license is loaded
            this.p_PropertyGrid.License = clsHelper.PropertyGrid();
            this.c_ShortCut.License = clsHelper.CaptionBarLicense();

            //Load the images used in the menus from the custom ini file
            this.p_PropertyGrid.ResourceImages.LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll,
                    CodeJock.SRSCodeJockThemescs.CodeJockIniDll);
            this.c_ShortCut.ResourceImages.LoadFromFile(CodeJock.SRSCodeJockThemescs.StylesPath() + CodeJock.SRSCodeJockThemescs.CodeJockThemeDll,
                CodeJock.SRSCodeJockThemescs.CodeJockIniDll);

            //Keep hold of the ps parameter
            PS = ps;
            // Only creates and wires the controls; grid items and toolbar buttons are added later,
            // in the Load handler.
            InitializeComponent();

        }

        /// <summary>
        /// Order matters here. BuildPropertyGrid names its category from this.Text, so the title is
        /// translated first. SetReportControlBounds reads CommandBars.Height, so the toolbar must
        /// exist before it. An exception from the title, grid or bounds step stops the later steps
        /// and shows a message. BuildToolBar handles its own errors, so a toolbar failure does not
        /// stop the grid. Themes are applied in finally, so they are set even after a failure.
        /// </summary>
        private void frmServerPrintDialog_Load(object sender, EventArgs e)
        {
            try
            {
                //Translate the contents of the dialog
                translateFormItems();
                BuildToolBar();
                BuildPropertyGrid();
                SetReportControlBounds();
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                SetUIThemes();
            }
        }

        //Set the UI themes based on the selected theme
        void SetUIThemes()
        {
            // Theme values come from the shared theme helper, so this dialog matches the rest of
            // the program.
            this.wndPropertyGrid.VisualTheme = CodeJock.SRSCodeJockThemescs.GetPropertyGridTheme;
            this.CommandBars.VisualTheme = CodeJock.SRSCodeJockThemescs.GetCommandBarsTheme;
        }

        private void translateFormItems()
        {
            try
            {
                // This translated title also becomes the caption of the grid's top category.
                this.Text = clsHelper.getTranslation("Print Dialog", false);
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Errors from the server client come back as a list whose first entry starts with "ERROR".
        /// That entry is shown but stays in the list, so BuildPropertyGrid still offers it as a
        /// choice. Any exception is rethrown to the Load handler's message box.
        /// </summary>
        void GetPrintersInstalledOnServer()
        {
            try
            {
                client = new SYSPROSRSServer_Class();
                //use the RetrievePrintersOnServer to receive the list of printers installed on the server
                ListOfPrintersOnServer = client.RetrievePrintersOnServer();

                // Substring(7) drops the first seven characters; for "ERROR: no access" the
                // message shows "no access". An entry shorter than seven characters, such as
                // "ERROR", makes Substring throw.
                if ((ListOfPrintersOnServer.Count > 0) && (ListOfPrintersOnServer[0].StartsWith("ERROR")))
                {
                    MessageBox.Show(ListOfPrintersOnServer[0].Substring(7), "Retrieve Printers on Server", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }


        /// <summary>
        /// Item Ids: 15 printer name, 16 copies, 17 all-pages check box, 18 from page, 19 to page,
        /// 20 orientation. SavePrinterSettings, LoadSavedPrinterSettings and
        /// wndPropertyGrid_ValueChanged all look items up by these numbers, so changing one means
        /// changing all four methods.
        /// </summary>
        void BuildPropertyGrid()
        {
            try
            {
                //get the list of printers on the server
                GetPrintersInstalledOnServer();

                //Load the icons used on the property grid
                this.wndPropertyGrid.Icons = (XtremePropertyGrid.ImageManagerIcons)this.axImageManager1.Icons;
                //Add the item to the property grid
                XtremePropertyGrid.PropertyGridItem Category = this.wndPropertyGrid.AddCategory(this.Text);
                //Make sure Expanded
                Category.Expanded = true;
                //Create a item which enables us to select the printer from a drop down list on the server
                XtremePropertyGrid.PropertyGridItem Item = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Printer name:", false), "");
                // Printer name item. Save and load read and write its MaskedText, not its
                // constraint index.
                Item.Id = 15;
                ((XtremePropertyGrid.PropertyGridInplaceButton)Item.InplaceButtons[1]).ShowAlways = true;
                // Each printer becomes a drop-down choice whose value is its list index; for two
                // printers the values are 0 and 1.
                for (int i = 0; i < ListOfPrintersOnServer.Count; i++)
                {
                    Item.Constraints.Add(ListOfPrintersOnServer[i], i);
                }
                // With no printers, one blank choice is added. Picking it leaves an empty name,
                // which SavePrinterSettings rejects with a message.
                if (ListOfPrintersOnServer.Count == 0)
                {
                    Item.Constraints.Add("", 0);
                }

                // Declared here because the added item must be cast to the bool item type to turn
                // on its check-box style.
                XtremePropertyGrid.PropertyGridItemBool itemCheckBox = null;
                //Group the items up on the property grid
                XtremePropertyGrid.PropertyGridItem PrinterSettings = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemCategory, clsHelper.getTranslation("Printer settings", false), Type.Missing);
                PrinterSettings.Expanded = true;
                //Add items to the property grid
                XtremePropertyGrid.PropertyGridItem NewItem = PrinterSettings.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, clsHelper.getTranslation("Copies", false), Convert.ToInt32(1));
                NewItem.Id = 16;
                //Add checkbox to the property menu
                itemCheckBox = (XtremePropertyGrid.PropertyGridItemBool)PrinterSettings.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemBool, clsHelper.getTranslation("All pages", false), false);
                // Id 17 is the item whose changes lock or unlock the From and To items in
                // wndPropertyGrid_ValueChanged.
                itemCheckBox.Id = 17;
                //Add checkbox to the property menu
                itemCheckBox.CheckBoxStyle = true;
                // From and To both start at 1 and are then replaced by the kept FromPage and
                // ToPage.
                NewItem = PrinterSettings.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, clsHelper.getTranslation("From", false), Convert.ToInt32(1));
                NewItem.Id = 18;
                NewItem = PrinterSettings.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemNumber, clsHelper.getTranslation("To", false), Convert.ToInt32(1));
                NewItem.Id = 19;

                //Add orientation to the property grid
                Item = Category.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, clsHelper.getTranslation("Orientation", false), "");
                // Orientation choices use 0 for portrait and 1 for landscape. SavePrinterSettings
                // compares the item's value text with "1", and loading writes 0 or 1 back.
                Item.Id = 20;
                Item.Constraints.Add(clsHelper.getTranslation("Portrait", false), 0);
                Item.Constraints.Add(clsHelper.getTranslation("Landscape", false), 1);
                ((XtremePropertyGrid.PropertyGridInplaceButton)Item.InplaceButtons[1]).ShowAlways = true;

                //load the previously selected printer settings
                LoadSavedPrinterSettings();

            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Errors are shown here and not rethrown, so the Load handler goes on to build the grid
        /// even if the toolbar fails.
        /// </summary>
        void BuildToolBar()
        {
            try
            {
                //Define the toolbars and their style
                this.CommandBars.ActiveMenuBar.Visible = false;
                this.CommandBars.ActiveMenuBar.Closeable = false;
                this.CommandBars.ActiveMenuBar.ShowGripper = true;
                this.CommandBars.ActiveMenuBar.ShowExpandButton = false;

                this.CommandBars.Icons = this.axImageManager1.Icons;

                // The built-in menu bar is hidden above, so this stretched top toolbar is the
                // dialog's only command bar.
                this.SimultorToolBar = this.CommandBars.Add("SaveForToolbar", XtremeCommandBars.XTPBarPosition.xtpBarTop);
                this.SimultorToolBar.EnableDocking(XtremeCommandBars.XTPToolBarFlags.xtpFlagStretched);
                this.SimultorToolBar.DefaultButtonStyle = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                this.SimultorToolBar.Visible = true;

                //Add buttons to the toolbar
                cmdRecordInCMS = (XtremeCommandBars.CommandBarButton)this.SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 1, clsHelper.getTranslation("&Save", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                // Icon 2 is taken from axImageManager1, which was assigned as the command bar icon
                // source above.
                cmdRecordInCMS.IconId = 2;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("Saves the selected printer settings", true);
                // Close has no icon and shows only its caption, unlike Save.
                cmdRecordInCMS = (XtremeCommandBars.CommandBarButton)this.SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 2, clsHelper.getTranslation("&Close", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonCaption;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Close", true);

                // Redraws the command bars so the new toolbar is laid out before
                // SetReportControlBounds reads its height.
                this.CommandBars.Refresh();
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error on Build ToolBar", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Places the grid under the toolbar and fills the rest of the command bar client area.
        /// Example: a client rect of (0, 0, 457, 308) with a toolbar 30 high gives the grid a
        /// position of (0, 30) and a size of 457 by 278.
        /// </summary>
        private void SetReportControlBounds()
        {
            //Ensure that the toolbar is drawn correctly at all times
            try
            {
                int nLeft, nRight, nTop, nBottom;
                this.CommandBars.GetClientRect(out nLeft, out nTop, out nRight, out nBottom);
                wndPropertyGrid.SetBounds(nLeft, nTop + CommandBars.Height, nRight - nLeft, nBottom - (nTop + CommandBars.Height));
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Nothing is written unless a printer name is present; otherwise a message is shown and
        /// the dialog stays open. Fields are assigned one at a time, so a bad number in From or To
        /// can leave the name and copies already updated when the error message appears.
        /// </summary>
        void SavePrinterSettings()
        {
            try
            {
                //Select the printer orientation item
                ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(20)).Selected = true;
                //Save printer settings
                if (!String.IsNullOrEmpty(((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(15)).MaskedText))
                {
                    //save printer name
                    PS.PrinterName = ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(15)).MaskedText;
                    //save printer copies
                    PS.Copies = (short)Convert.ToInt32(((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(16)).Value.ToString());

                    // The check box value is read back as text and parsed as a bool. When it is
                    // ticked, the From and To items are ignored.
                    if (bool.Parse(((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(17)).Value.ToString()) == true)
                    {
                        PS.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                    }
                    else
                    {
                        //Save printer from page 
                        PS.FromPage = Convert.ToInt32(((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(18)).Value.ToString());
                        //Save printer to page
                        PS.ToPage = Convert.ToInt32(((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(19)).Value.ToString());
                        // A page range is stored as PrintRange.SomePages. LoadSavedPrinterSettings
                        // only checks for AllPages, so any other range reopens with the box
                        // unticked and the stored From/To values.
                        PS.PrintRange = System.Drawing.Printing.PrintRange.SomePages;

                    }
                    //Save the orientation of the document count 0 = portrait | 1 = landscape
                    if (((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(20)).Value.ToString() == "1")
                    {
                        // Orientation is stored in DefaultPageSettings, not as a separate setting.
                        PS.DefaultPageSettings.Landscape = true;
                    }
                    else
                    {
                        PS.DefaultPageSettings.Landscape = false;
                    }

                    //Change the dialog result and close the form
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    // DialogResult is OK only on this path; every other way out of the dialog
                    // returns Cancel.
                    this.Close();       
                }
                else
                {
                    // The settings are left unchanged and the dialog stays open, so the user can
                    // pick a printer and save again.
                    MessageBox.Show(clsHelper.getTranslation("Please select a valid printer name", false), clsHelper.getTranslation("Invalid Printer Name", false),
                          MessageBoxButtons.OK, MessageBoxIcon.Information,
                          MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception Ex)
            {
                // Conversion or parse errors end up here, so the dialog stays open and does not
                // return OK.
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Save", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs at the end of BuildPropertyGrid, after items 15 to 20 exist, or FindItem would
        /// return nothing. A stored printer name that is not in the server list is still shown,
        /// because it is written to MaskedText directly.
        /// </summary>
        void LoadSavedPrinterSettings()
        {
            try
            {
                //Load printer name
                ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(15)).MaskedText = PS.PrinterName;
                //Load printer copies
                ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(16)).Value = PS.Copies;
                //Load the printer pages from
                ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(18)).Value = PS.FromPage;
                //Load the printer pages until
                ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(19)).Value = PS.ToPage;

                // Cast to the bool item type so its Value can be set to true.
                XtremePropertyGrid.PropertyGridItemBool boolItem = (XtremePropertyGrid.PropertyGridItemBool)this.wndPropertyGrid.FindItem(17);
                // Only AllPages ticks the box and locks From and To. Any other range keeps the
                // unticked default, with both items editable.
                if (PS.PrintRange == System.Drawing.Printing.PrintRange.AllPages)
                {
                    boolItem.Value = true;
                    ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(18)).ReadOnly = ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(19)).ReadOnly = true;
                }
                //Load the previously shown orientation
                if (PS.DefaultPageSettings.Landscape == true)
                {
                    ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(20)).Value = 1;
                }
                else
                {
                    ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(20)).Value = 0;
                }
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Only Ids 1 and 2 exist, so other controls fall through without action. Errors from these
        /// actions are shown in a message instead of being rethrown.
        /// </summary>
        void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            try
            {
                switch (e.control.Id)
                {
 
                    //if the Save button has been pressed we write the users settings to the printersettings object
                    case 1:
                        SavePrinterSettings();
                        break;
                    case 2:
                        // Same result as the designer's Cancel button, which is the form's
                        // CancelButton and so answers Escape.
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.Close();
                        break;
                }
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on Toolbar Event", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Keeps the read-only state of From and To in step with the all-pages check box while the
        /// user edits, as LoadSavedPrinterSettings does when the dialog opens.
        /// </summary>
        private void wndPropertyGrid_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            try
            {
                // The event item is cast to read the Id given in BuildPropertyGrid. Only Id 17
                // does anything.
                int ItemID = ((XtremePropertyGrid.PropertyGridItem)e.item).Id;

                switch (ItemID)
                {
                    //Enable / Disable To - Until setings dependant on the all page check boc
                    case 17:
                        ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(18)).ReadOnly = ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(19)).ReadOnly = false;
                        // Both items are first made editable and then locked again only when the
                        // box is ticked. This way an unticked box always leaves them editable.
                        if ((bool.Parse(((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(17)).Value.ToString()) == true))
                        {
                            ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(18)).ReadOnly = ((XtremePropertyGrid.PropertyGridItem)this.wndPropertyGrid.FindItem(19)).ReadOnly = true;
                        }
                        break;
                    default:
                        break;

                }
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the ActiveX controls are in the form's
            // Controls collection and are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServerPrintDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.wndPropertyGrid = new AxXtremePropertyGrid.AxPropertyGrid();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.axImageManager1 = new AxXtremeCommandBars.AxImageManager();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(175, 148);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // wndPropertyGrid
            // 
            this.wndPropertyGrid.Location = new System.Drawing.Point(47, 22);
            this.wndPropertyGrid.Name = "wndPropertyGrid";
            this.wndPropertyGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndPropertyGrid.OcxState")));
            this.wndPropertyGrid.Size = new System.Drawing.Size(323, 254);
            this.wndPropertyGrid.TabIndex = 14;
            this.wndPropertyGrid.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.wndPropertyGrid_ValueChanged);
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(188, 132);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 17;
            this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CommandBars_Execute);
            // 
            // axImageManager1
            // 
            this.axImageManager1.Enabled = true;
            this.axImageManager1.Location = new System.Drawing.Point(226, 162);
            this.axImageManager1.Name = "axImageManager1";
            this.axImageManager1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageManager1.OcxState")));
            this.axImageManager1.Size = new System.Drawing.Size(24, 24);
            this.axImageManager1.TabIndex = 18;
            // 
            // frmServerPrintDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(457, 308);
            this.Controls.Add(this.axImageManager1);
            this.Controls.Add(this.CommandBars);
            this.Controls.Add(this.wndPropertyGrid);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmServerPrintDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printer Options";
            this.Load += new System.EventHandler(this.frmServerPrintDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
