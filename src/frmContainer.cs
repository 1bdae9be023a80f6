/*
 * Runs the MDI main window of the reporting workspace. On load it translates its title and every
 * menu, toolbar and status item, hides the commands the operator's rights in clsHelper do not
 * allow, then opens the main menu window frmMain as its child. Commands act on that window, on the
 * active menu window, or open a setup form as a modal dialog through ShowDialogForm. Some dialogs
 * report back through clsModule flags that are cleared before they open and read after they close.
 * For New Report, AddNewReport turns the values gathered into a menu entry, a server control file
 * and a report template.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// The MDI main window of the reporting workspace. It holds the menu child frmMainMenu and
    /// opens the setup forms; each menu item is shown only with the right the code checks.
    /// </summary>
    public partial class frmContainer : Form
    {
        /// <summary>
        /// Created in frmContainer_Load, so it is null until the form has loaded. The format,
        /// scheduler and archive commands always act on this window, whichever menu window is
        /// active.
        /// </summary>
        public frmMain frmMainMenu;

        /// <summary>
        /// Year and month of the archive row last selected (set by BELMEVELReportControl).
        /// </summary>
        public string CurrentYearMonth;

        public frmContainer()
        {
            InitializeComponent();
            // Registers this window in clsHelper.frmMainContainer, where other code can reach it.
            clsHelper.frmMainContainer = this;
        }

        #region Form events
        private void frmContainer_Load(object sender, EventArgs e)
        {
            try
            {
                // Translation runs before the security step and before the child window opens, so
                // hidden items are translated too.
                this.Text = clsHelper.getTranslation(this.Text);
                TranslateItems(msMain.Items);
                TranslateItems(tsMain.Items);
                TranslateItems(ssMain.Items);
                SetupFormSecurity();

                // The menu window is opened only after the security step, so its own items and the
                // container's follow the same rights.
                frmMainMenu = new frmMain(this, false);
                frmMainMenu.MdiParent = this;
                frmMainMenu.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        public void UpdateStatus(string text)
        {
            slStatus.Text = text;
            // Refresh repaints the strip at once, so text set just before a long step
            // (ArchiveSelected sets "Displaying Archive...") shows while the UI thread is busy.
            ssMain.Refresh();
        }

        private void TranslateItems(ToolStripItemCollection items)
        {
            // Recurses through DropDownItems, so sub-items such as PDF and RPT under Archive
            // Format are translated as well.
            foreach (ToolStripItem item in items)
            {
                item.Text = clsHelper.getTranslation(item.Text);
                if (item is ToolStripMenuItem)
                {
                    TranslateItems(((ToolStripMenuItem)item).DropDownItems);
                }
            }
        }

        /// <summary>
        /// Hides what the operator may not use, as frmMain.SetupFormSecurity does for its own items.
        /// </summary>
        private void SetupFormSecurity()
        {
            miSaveMenu.Visible = clsHelper.allowedToMaintainMenu;
            tiSave.Visible = clsHelper.allowedToMaintainMenu;
            miSaveMenuFor.Visible = clsHelper.allowedToMaintainMenu;
            // Either the all-archive right or the group-archive right is enough. Report Designer,
            // Search Windows, Maintain Report Menus and Report Queue are not restricted here.
            miOpenOtherArchive.Visible = clsHelper.allowedToViewAllArc || clsHelper.allowedToViewGroupArc;
            miReportOptions.Visible = clsHelper.operatorIsAdmin;
            miBusinessObjectSetup.Visible = clsHelper.allowedToMaintainReport;
            miMaintainCustomisedReports.Visible = clsHelper.allowedToMaintainReport;
            miNewReport.Visible = clsHelper.allowedToMaintainReport;
            miPurgeRepository.Visible = clsHelper.allowedToPurgeArc;
        }

        /// <summary>
        /// The menu the save commands act on: the active menu window, else the main menu.
        /// </summary>
        private frmMain ActiveMenu()
        {
            // ActiveMdiChild can be a designer or another non-menu window; then the as-cast gives
            // null and the main menu is used.
            frmMain menu = this.ActiveMdiChild as frmMain;
            return menu != null ? menu : frmMainMenu;
        }
        #endregion

        #region File
        private void miSaveMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Save acts on the active menu window, whose unsaved mark
                // ActivateDeactiveOtherMenu uses to enable this item.
                ActiveMenu().SaveMenu();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Save Menu"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void miSaveMenuFor_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new SaveFor.frmSaveFor(clsHelper.getTranslation("Save Menu For"), 0, ActiveMenu().xmlMenu));
        }

        private void miMaintainMenus_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new OpenOtherMenu.frmMaintainMenu());
        }

        private void miOpenOtherArchive_Click(object sender, EventArgs e)
        {
            // Cleared first, because AddBELMEVELMenuItem and AddOtherMenuItem also raise this
            // flag, and a value left from them would rebuild the archive without an OK here.
            clsModule.srsMenuItemAdded = false;
            ShowDialogForm(new OpenOtherMenu.frmOpenOtherArchive());
            try
            {
                // OK raises the flag: the archive pane then shows the group's or operator's archive.
                if (clsModule.srsMenuItemAdded)
                {
                    frmMainMenu.ShowOtherArchive();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Archive show"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region View
        private void miArchiveFormat_Click(object sender, EventArgs e)
        {
            try
            {
                // One handler serves all three items; comparing the sender leaves exactly one
                // checked. For example, RPT gives false, false, true, so 2 is passed (PDF gives 1,
                // All Formats gives 0).
                miArchiveAllFormats.Checked = sender == miArchiveAllFormats;
                miArchivePDF.Checked = sender == miArchivePDF;
                miArchiveRPT.Checked = sender == miArchiveRPT;
                // ChangeFilterFormatType sets these checks again and also brings the combo and the
                // context menu into step.
                frmMainMenu.ChangeFilterFormatType(miArchivePDF.Checked ? 1 : (miArchiveRPT.Checked ? 2 : 0));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on filter type archive"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miReportSchedulerStatus_Click(object sender, EventArgs e)
        {
            try
            {
                frmMainMenu.ShowScheduleStatus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miReportQueue_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new frmReportQueue());
        }
        #endregion

        #region Setup
        private void miReportOptions_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new ReportOptions.frmOptions());
        }

        private void miBusinessObjectSetup_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new ReportControl.frmBusinessObjectsSetup());
        }

        private void miMaintainCustomisedReports_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new ReportControl.frmMaintainReportControl());
        }

        private void miReportDesigner_Click(object sender, EventArgs e)
        {
            try
            {
                // Not stand-alone: the designer places itself on its MDI parent when it loads.
                Designers.Report_Designer.frmReportDesigner designer = new Designers.Report_Designer.frmReportDesigner();
                // Not shown as a dialog or disposed here; as an MDI child it lives until the
                // operator closes it.
                designer.MdiParent = this;
                designer.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miNewReport_Click(object sender, EventArgs e)
        {
            // frmMainMenu is passed by reference. After the dialog closes, clsModule.NewAdd tells
            // whether the operator completed it.
            ShowDialogForm(new NewReport.frmNewReport(ref frmMainMenu));
            try
            {
                if (clsModule.NewAdd)
                {
                    // Cleared before AddNewReport runs, so a report that fails to be added is not
                    // added again after the next New Report dialog.
                    clsModule.NewAdd = false;
                    AddNewReport();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Create"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the report frmNewReport gathered (clsModule.New*) to the chosen module of the menu,
        /// saves its control file ctl_&lt;id&gt;_system on the ERP host, then has the report server
        /// make its template and opens that in the report designer.
        /// </summary>
        private void AddNewReport()
        {
            // The Id is the lowercased name with underscores, for example "Sales Summary" becomes
            // "sales_summary".
            string Id = clsModule.NewReportName.Replace(" ", "_").ToLower();
            // Tree lookup by key: the module directly under the root, or under the parent module
            // when NewIdParent is set.
            TreeNode ModuleNode = clsModule.NewIdParent == null ? frmMainMenu.trvMenu.Nodes[0].Nodes[clsModule.NewId]
                : frmMainMenu.trvMenu.Nodes[0].Nodes[clsModule.NewIdParent].Nodes[clsModule.NewId];
            XmlElement Report = frmMainMenu.xmlMenu.CreateElement("Report");
            Report.SetAttribute("Id", Id);
            Report.SetAttribute("Description", clsModule.NewReportName);
            Report.SetAttribute("Type", clsModule.NewReportType);
            Report.SetAttribute("Sample", "sam_blank");
            Report.SetAttribute("Dev", "false");
            // The XPath takes the first Module with that Id anywhere in xmlMenu.
            frmMainMenu.xmlMenu.SelectSingleNode("//Module[@Id = '" + clsModule.NewId + "']").AppendChild(Report);
            TreeNode ReportNode = ModuleNode.Nodes.Add(Id, clsModule.NewReportName, 2, 2);
            // The same Tag AddAvailableMenuNodes gives a report without a Sample attribute.
            ReportNode.Tag = "sam_blank";
            frmMainMenu.trvMenu.SelectedNode = ReportNode;
            // Only the unsaved mark is set; the menu itself reaches the server when the operator
            // saves it.
            frmMainMenu.addAsterix();

            XmlDocument Control = new XmlDocument();
            Control.LoadXml("<ReportControl><Control/></ReportControl>");
            // SaveValue is, for example, "ctl_sales_summary_system", the same name that
            // SaveControlFileToServer is given.
            Control.DocumentElement.SetAttribute("SaveValue", "ctl_" + Id + "_system");
            XmlElement ControlNode = (XmlElement)Control.DocumentElement.FirstChild;
            ControlNode.SetAttribute("Type", clsModule.NewReportType);
            if (clsModule.NewBOName != null) { ControlNode.SetAttribute("BO", clsModule.NewBOName); }
            // A report code is stored only for type G reports.
            if (clsModule.NewReportType == "G") { ControlNode.SetAttribute("Code", clsModule.NewReportCode); }
            // Only the bare file name is kept; for example "C:\data\orders.xsd" becomes "orders".
            if (clsModule.NewXsd != null) { ControlNode.SetAttribute("SchemaOut", Path.GetFileNameWithoutExtension(clsModule.NewXsd.Replace("\\", "/"))); }
            if (clsModule.NewXml != null) { ControlNode.SetAttribute("XmlFile", Path.GetFileNameWithoutExtension(clsModule.NewXml.Replace("\\", "/"))); }
            ControlNode.SetAttribute("Template", Id);
            clsHelper.SaveControlFileToServer("ctl_" + Id + "_system", Control);

            // The report server writes the template into NewPath. The designer opens only if
            // <NewPath>\<Id>.rpt then exists, under the name "<Id>_system".
            new Designers.ReportDesignerClass(Control.DocumentElement.OuterXml, clsModule.NewPath, true).DesignReportOnServer();
            if (File.Exists(clsModule.NewPath + "\\" + Id + ".rpt"))
            {
                clsHelper.launchCrystalReportDesigner(clsModule.NewPath + "\\" + Id + ".rpt", Id + "_system");
            }
        }

        private void miPurgeRepository_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new Purge.frmPurgeRepository(Purge.frmPurgeRepository.SRSPurge.Repository));
        }

        private void miSearchWindows_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new Search.frmSearchWindows());
        }
        #endregion

        #region Help
        private void miHelpContents_Click(object sender, EventArgs e)
        {
            ShowDialogForm(new Help.frmHelp("srsmnu.htm"));
        }
        #endregion

        /// <summary>
        /// Opens a setup form as a dialog of this window, as its own designer code expects
        /// (centred on its parent, not in the task bar).
        /// </summary>
        private void ShowDialogForm(Form form)
        {
            try
            {
                // Owned by this window, so the dialog stays in front of it. An exception from the
                // dialog is reported here, so callers still go on to read their clsModule flags.
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // A form shown with ShowDialog is hidden on close but not disposed, so it is
                // disposed here. Each caller therefore passes a new instance.
                form.Dispose();
            }
        }
    }
}
