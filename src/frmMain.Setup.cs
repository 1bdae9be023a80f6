/*
 * Builds the main window's layout at load time. LoadForm fetches the menu definition from the
 * server once as XML, then builds the shortcut bar with its report-list, archive and scheduler
 * panels, creates the docking panes and status bar, and last hides the commands the operator's
 * rights do not allow. Each panel is a Windows Forms Panel whose window handle is passed to the
 * shortcut bar as an int, and the left and right docking panes are bound to existing panels by
 * handle in the same way. In other-menu mode only the report-list panel is built. Most methods
 * rethrow exceptions to their caller; only the pane-attach handler reports errors itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using XtremeShortcutBar;
using XtremeDockingPane;
using System.IO;
using belmevelLIB;



namespace SRS_Reporting_Services_Server
{
    public partial class frmMain : Form
    {
        #region "functions"


        /// <summary>
        /// Opens the purge dialog for the report archive and refreshes the archive view afterwards.
        /// It depends on trvArchive, which CreateReportArchive builds only when not in other-menu
        /// mode.
        /// </summary>
        public void PurgeArchive()
        {
            try
            {
                // The constructor argument selects the archive variant of the shared purge dialog.
                SRS_Reporting_Services_Server.Purge.frmPurgeRepository purgeRep = new global::SRS_Reporting_Services_Server.Purge.frmPurgeRepository(global::SRS_Reporting_Services_Server.Purge.frmPurgeRepository.SRSPurge.Archive);
                // The dialog receives the archive tree's root node, so it can work on the same
                // node collection shown in the left pane.
                purgeRep.trvArchiveNode = trvArchive.Nodes[0];
                purgeRep.ShowDialog();
                // ShowDialog blocks until the dialog closes, so this re-run of the handler for
                // item id 103 (the Report Archive shortcut item) sees whatever the purge changed.
                ShortCutIndexChanged(103);
                // After a purge the root may have no children left, so the first child is selected
                // only when one exists, which avoids an index error.
                if (trvArchive.Nodes[0].Nodes.Count > 0)
                {
                    trvArchive.SelectedNode = trvArchive.Nodes[0].Nodes[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Entry point for building the window. GetMenuFile runs first so the menu XML is in place
        /// before the panels are built, and SetupFormSecurity runs last because it hides controls
        /// such as tsAvail and tiPurgeArchive that SetupForm creates. If it ran earlier, tsAvail
        /// would still be null.
        /// </summary>
        private void LoadForm()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Update Status
                ContainerForm.UpdateStatus("Loading Main Menu...");

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Started Loading Main Menu");
                }

                // The archive report control shares the container form so it can reach the same
                // status-bar updates used here.
                srsRcArchive.ContainerForm = ContainerForm;
                srsRcArchive.wndReportControl.Enabled = true;
                srsRcArchive.wndReportControl.Dock = DockStyle.Fill;

                // Builds the menu XML at most once, because GetMenuFile does nothing while xmlMenu
                // is already set.
                GetMenuFile();  //Extract details to be used to construcate menu/function parameters
                SetupForm();
                SetupFormSecurity();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Update Status
                ContainerForm.UpdateStatus("Ready");
                this.Cursor = Cursors.Default;
                // Runs in finally, so the status text, cursor and command-bar theme are restored
                // even when loading fails and the exception propagates.
                SetUIThemes();
            }
        }

        /// <summary>
        /// Applies the command-bar theme supplied by the shared theme helper, so this bar matches
        /// the docking-pane theme set in CreateDockingPanes.
        /// </summary>
        private void SetUIThemes()
        {
            this.CommandBars.VisualTheme = CodeJock.SRSCodeJockThemescs.GetCommandBarsTheme;
        }

        /// <summary>
        /// Right-clicking a report row opens the archive context menu, but only while the Report
        /// Archive shortcut item (id 103) is selected. In any other item the click is ignored.
        /// </summary>
        private void wndReportControl_RowRClick(object sender, AxXtremeReportControl._DReportControlEvents_RowRClickEvent e)
        {
            try
            {
                int cb = this.sbMain.Selected.Id;

                if (cb == 103)
                {
                    // The clicked row event and the sending control are kept in fields, so they
                    // stay available after the context menu has opened and the event has returned.
                    rightClickReportItem = e;
                    rightClickReportControl = (AxXtremeReportControl.AxReportControl)sender;
                    cmArchive.Show(Control.MousePosition);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Hides menu items, toolbar items and separators according to the operator's permission
        /// flags in clsHelper. It only ever hides items and never shows them again, so each call
        /// can only narrow what is visible.
        /// </summary>
        private void SetupFormSecurity()
        {
            try
            {
                //Main Menu Options
                if (!clsHelper.allowedToMaintainMenu)
                {
                    cmAddOtherMenuItem.Visible = false;
                    cmAddSRSMenuItem.Visible = false;

                    cmRenameMenuItem.Visible = false;
                    cmDeleteMenuItem.Visible = false;

                    cmMenuSep2.Visible = false;
                    // Without menu-maintenance rights the whole report-list toolbar is hidden,
                    // along with its folder, move, delete, import and export buttons.
                    tsAvail.Visible = false;
                }

                //Form Options
                if (!clsHelper.allowedToMaintainForm)
                {
                    cmDesignForm.Visible = false;
                    cmReportControl.Visible = false;
                }

                //Report Options
                if (!clsHelper.allowedToMaintainReport)
                {
                    cmDesignReport.Visible = false;
                }

                //Module Settings
                if (!clsHelper.allowedToPurgeArc && tiPurgeArchive != null)
                {
                    // tiPurgeArchive exists only after CreateReportArchive has run, which it does
                    // not in other-menu mode, hence the null check in the condition above.
                    tiPurgeArchive.Visible = false;
                }

                //Context Menu Separator
                if (!clsHelper.allowedToMaintainMenu && !clsHelper.allowedToMaintainReport)
                {
                    cmMenuSep1.Visible = false;
                }

                // Together with the previous check, cmMenuSep1 is hidden when menu rights are
                // missing and report or form rights are also missing. Example: menu allowed but
                // form and report denied keeps the separator visible.
                if (!clsHelper.allowedToMaintainMenu && !clsHelper.allowedToMaintainForm)
                {
                    cmMenuSep1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Menu File
        /// </summary>
        private void GetMenuFile()
        {
            try
            {
                // Caches the menu document. Only the first call asks the server, and later calls
                // return straight away while xmlMenu is non-null.
                if (xmlMenu == null)
                {
                    xmlMenu = new XmlDocument();

                    // In other-menu mode a named menu file is requested. Otherwise an empty file
                    // name is sent.
                    if (IsOtherMenu)
                    {
                        // LoadXml throws if the server reply is not well-formed XML, and that
                        // exception reaches LoadForm through the rethrow.
                        xmlMenu.LoadXml(GetMenu(clsModule.otherReportMenuFileName));
                    }
                    else
                    {
                        xmlMenu.LoadXml(GetMenu(""));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an XML request envelope asking for a menu file (FileType MF) with the given
        /// FileName and sends it through clsHelper.callBOQuery. The reply string is returned as it
        /// came, and GetMenuFile parses it.
        /// </summary>
        private string GetMenu(string MenuName)
        {
            try
            {
                System.Text.StringBuilder BOd = new System.Text.StringBuilder();
                BOd.Append("<Report>");
                BOd.Append("<FunctionInformation>");
                BOd.Append("<FunctionMethod>Query</FunctionMethod>");
                BOd.Append("<FunctionObject>COMGET</FunctionObject>");
                BOd.Append("</FunctionInformation>");
                BOd.Append("<FunctionCredentials>");
                // Operator code and company id are wrapped in CDATA, so characters such as < or &
                // in them cannot break the envelope. The language code on the line after next is
                // inserted without that wrapping.
                BOd.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                BOd.Append("<Password/>");
                BOd.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                BOd.Append("<CompanyPassword/>");
                BOd.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                BOd.Append("<LogLevel/>");
                BOd.Append("<ServiceAccount/>");
                BOd.Append("<ExtendedData>");
                BOd.Append("<Logon><reporting>Y</reporting></Logon>");
                BOd.Append("</ExtendedData>");                
                BOd.Append("</FunctionCredentials>");
                BOd.Append("<FunctionRequest><Printer/><Schema/>");
                BOd.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                BOd.Append("<ReportName>Customer Query</ReportName>");
                BOd.Append("<ReportExtractType/>");
                BOd.Append("</FunctionRequest>");
                BOd.Append("<FunctionData>");
                BOd.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");                
                // MenuName is also wrapped in CDATA, so a file name containing XML special
                // characters still yields a well-formed request.
                BOd.Append("<FunctionXMLIn><Query><Key><FileType>MF</FileType><FileName><![CDATA[" + MenuName + "]]></FileName></Key></Query></FunctionXMLIn></FunctionData></Report>");


                // The request is sent synchronously. The calling UI thread waits until the reply
                // string comes back.
                string BOResult = clsHelper.callBOQuery(BOd.ToString());

                BOd = null;  

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Got Menu from Server");
                }

                return BOResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds the shortcut bar and panes first, then translates the form items, then applies
        /// either the standard preferences or the other-menu setup, depending on IsOtherMenu.
        /// </summary>
        private void SetupForm()
        {
            try
            {
                CreateShortCutBar();
                
                TranslateFormItems();

                if (!IsOtherMenu)
                {
                    SetupFormPreference();
                }
                else
                {
                    SetupOtherForm();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the shortcut bar items by id: 100 (Available Reports) always, then 103 (Report
        /// Archive) and 102 (Report Scheduler) only in standard mode. Each item gets the int handle
        /// of the panel built for it. The docking panes are created last.
        /// </summary>
        private void CreateShortCutBar()
        {
            try
            {
                // The label is translated, and the panel-building call runs before AddItem so that
                // its handle can be passed in.
                ItemAvailableReports = sbMain.AddItem(100, clsHelper.getTranslation("Available Reports"), CreateAvailabeReports());

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Created ItemAvailableReports");
                }

                // In other-menu mode trvArchive, tiPurgeArchive and the scheduler panel are never
                // created, so any code that uses them depends on this branch.
                if (!IsOtherMenu)
                {
                    ItemReportArchive = sbMain.AddItem(103, clsHelper.getTranslation("Report Archive"), CreateReportArchive());
                    
                    if (clsHelper.printDebug)
                    {
                        clsDebug.WriteDebug("Created ItemReportArchive");
                    }

                    ItemReportScheduler = sbMain.AddItem(102, clsHelper.getTranslation("Report Scheduler"), CreateReportSchedule());

                    
                    if (clsHelper.printDebug)
                    {
                        clsDebug.WriteDebug("Created Report Scheduler");
                    }
                }

                // The double cast through object converts between the icon interface types of two
                // separate COM libraries.
                sbMain.Icons = (XtremeShortcutBar.ImageManagerIcons)(object)ImageManager.Icons;

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Created Shortcut items on Main Menu");
                }

                CreateDockingPanes();
            }
            catch (Exception ex)

            {
                // The failure is written to the debug log before the exception is rethrown to
                // SetupForm.
                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Failed in CreateShorCutBar");
                }
                throw ex;
            }
        }

        /// <summary>
        /// Creates the docking-pane ActiveX control at runtime, configures its options, then either
        /// restores a saved layout from operator preferences or creates two default panes. It binds
        /// the panes to leftPanel and rightPanel by window handle and adds a two-pane status bar.
        /// </summary>
        private void CreateDockingPanes()
        {
            try
            {
                // A new control instance is created on every call, so this method is meant to run
                // once per form load.
                this.DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
                this.DockingPaneManager.BeginInit();

                // 
                // DockingPaneManager
                // 
                this.DockingPaneManager.Enabled = true;
                this.DockingPaneManager.Location = new System.Drawing.Point(1, 1);
                this.DockingPaneManager.Name = "DockingPaneManager";
                this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
                this.DockingPaneManager.TabIndex = 0;
                this.DockingPaneManager.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DockingPaneManager_AttachPaneEvent);

                // The control is added to the form before EndInit, while BeginInit is still in
                // effect, so the ActiveX control is initialised with the form as its parent.
                this.Controls.Add(this.DockingPaneManager);
                this.DockingPaneManager.EndInit();

                this.DockingPaneManager.ScaleMode = XtremeDockingPane.XTPScaleMode.xtpScaleTwips;

                this.DockingPaneManager.Options.ThemedFloatingFrames = true;
                this.DockingPaneManager.Options.LunaColors = true;
                this.DockingPaneManager.PaintManager.HighlightActiveCaption = false;
                this.DockingPaneManager.TabPaintManager.OneNoteColors = false;
                this.DockingPaneManager.PanelPaintManager.OneNoteColors = false;
                this.DockingPaneManager.TabPaintManager.ClientFrame = XtremeDockingPane.XTPTabClientFrame.xtpTabFrameNone;
                this.DockingPaneManager.Options.ShowDockingContextStickers = false;

                // Alpha docking context is turned on only when the OS major version is above 4.
                this.DockingPaneManager.Options.AlphaDockingContext = Environment.OSVersion.Version.Major > 4;
                // Because the left operand is false, && short-circuits: the theme comparison is
                // never evaluated and the option is always set to false.
                this.DockingPaneManager.Options.ShowCaptionMaximizeButton = false &&
                    this.DockingPaneManager.VisualTheme != XtremeDockingPane.XTPPaneTheme.xtpPaneThemeOffice2003;

                this.DockingPaneManager.Options.HideGroupOnButtonClick = true;
                this.DockingPaneManager.Options.ShowContentsWhileDragging = false;
                this.DockingPaneManager.Options.UseSplitterTracker = true;

                this.DockingPaneManager.Options.StickerStyle = DockingContextStickerStyle.xtpPaneStickerStyleWhidbey;
                this.DockingPaneManager.Options.FloatingFrameCaption = this.Text;
                this.DockingPaneManager.EnableKeyboardNavigate(DockingPaneKeyboardNavigate.xtpPaneKeyboardUseCtrlTab);
                this.DockingPaneManager.Options.HideClient = true;

                this.DockingPaneManager.Options.SideDocking = false;

                // Layout Manager

                this.DockingPaneManager.Dock = DockStyle.Fill;
                // A saved layout is stored as text under OperatorPreferences/Main/DockingPane. It
                // is used only when that node exists; otherwise the default layout below is built.
                if (clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Main/DockingPane") != null)
                {
                    string savedPaneState = clsHelper.xmlPreference.SelectSingleNode("OperatorPreferences/Main/DockingPane").InnerText;
                    // The CDATA markers are removed from the stored text, so only the inner layout
                    // string is passed to LoadStateFromString.
                    savedPaneState = savedPaneState.Replace("<![CDATA[", "");
                    savedPaneState = savedPaneState.Replace("]]>", "");
                    this.DockingPaneManager.LoadStateFromString(savedPaneState);
                    // After restoring, the panes are looked up by the same ids, 1 and 2, that the
                    // default branch uses when creating them.
                    dpLeftPane = this.DockingPaneManager.FindPane(1);
                    dpRightPane = this.DockingPaneManager.FindPane(2);
                    savedPaneState = null;

                }
                else
                {
                    // Default widths are 30% and 70% of the form width, truncated by the int cast.
                    // Example: a width of 1001 gives 300 for the left pane and 700 for the right.
                    dpLeftPane = this.DockingPaneManager.CreatePane(1, (int)(this.Width * 0.3), 120, DockingDirection.xtpPaneDockLeft);
                    dpLeftPane.Options = (PaneOptions)39;
                    dpLeftPane.Title = "Left Pane";

                    // The right pane is created relative to the left pane.
                    dpRightPane = this.DockingPaneManager.CreatePane(2, (int)(this.Width * 0.7), 120, DockingDirection.xtpPaneDockRight, dpLeftPane);
                    dpRightPane.Title = "Right Pane";
                    dpRightPane.Options = (PaneOptions)39;

                }

                // Attach controls to panes.
                dpLeftPane.Handle = this.leftPanel.Handle.ToInt32();

                // The shortcut bar fills leftPanel, which the left docking pane hosts through its
                // handle.
                this.sbMain.Dock = DockStyle.Fill;

                // Binding by handle places the existing panels inside the panes. This must happen
                // after the panes exist, in either branch.
                dpRightPane.Handle = this.rightPanel.Handle.ToInt32();

                this.StatusBar = this.CommandBars.StatusBar;
                this.StatusBar.Visible = true;
                
                this.CommandBars.ToolTipContext.Style = XtremeCommandBars.XTPToolTipStyle.xtpToolTipLuna;
                // Status pane 0 is a fixed "Count: " label.
                Pane = this.StatusBar.AddPane(0);
                Pane.Style = XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneNoBorders;
                Pane.Text = "Count: ";
                Pane.Width = 0;

                // Status pane 1 holds the count text and has the stretch style. The Pane field is
                // left referring to this second pane.
                Pane = this.StatusBar.AddPane(1);
                Pane.Style = XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneNoBorders | XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneStretch;
                Pane.Text = "0";
                Pane.Width = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Applied in finally, so the docking theme is set even when the setup above
                // throws.
                this.DockingPaneManager.VisualTheme = CodeJock.SRSCodeJockThemescs.GetDockingPaneTheme;
            }
        }

        /// <summary>
        /// Handles pane attachment for ids 1 and 2. Unlike the other methods, errors here are shown
        /// in a message box rather than rethrown.
        /// </summary>
        private void DockingPaneManager_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
                try
                {
                    switch (e.item.Id)
                    {
                        case 1:
                            break;

                        case 2:

                            break;

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Unable to attach pane", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
        }

        /// <summary>
        /// Builds the Available Reports panel: a menu tree with its event handlers and a toolbar of
        /// menu-maintenance commands. It returns the panel's window handle as an int for the
        /// shortcut bar.
        /// </summary>
        private int CreateAvailabeReports()
        {
            try
            {
                pnlAvailableReport = new System.Windows.Forms.Panel();
                pnlAvailableReport.Dock = DockStyle.Fill;

                //Treeview
                trvMenu = new TreeView();
                // The root node is added at creation, so the tree always has Nodes[0].
                trvMenu.Nodes.Add("Available Reports");
                trvMenu.Dock = DockStyle.Fill;
                trvMenu.ContextMenuStrip = this.cmMenu;
                trvMenu.ImageList = ilMain;
                trvMenu.HideSelection = false;


                // The handlers are attached to a fresh TreeView here because the tree is created
                // in code rather than in the designer.
                trvMenu.AfterSelect += new TreeViewEventHandler(trvMenu_AfterSelect);
                trvMenu.MouseUp += new MouseEventHandler(trvMenu_MouseUp);
                trvMenu.AfterLabelEdit += new NodeLabelEditEventHandler(trvMenu_AfterLabelEdit);
                trvMenu.DoubleClick += new EventHandler(trvMenu_DoubleClick);
                trvMenu.KeyUp += new KeyEventHandler(trvMenu_KeyUp);
                trvMenu.NodeMouseClick += new TreeNodeMouseClickEventHandler(trvMenu_NodeMouseClick);
                // The tree is added before the toolbar. Windows Forms docks in reverse z-order, so
                // the later-added top-docked toolbar takes its strip first and the fill-docked
                // tree gets the rest.
                pnlAvailableReport.Controls.Add(trvMenu);


                // tsAvail is kept in a field so SetupFormSecurity can hide the whole toolbar
                // later.
                tsAvail = new ToolStrip();
                tsAvail.Dock = DockStyle.Top;
                tsAvail.GripStyle = ToolStripGripStyle.Hidden;
                tsAvail.ImageList = ilMain;


                ToolStripButton tiAvailAddFolder = new global::System.Windows.Forms.ToolStripButton();
                tiAvailAddFolder.ToolTipText = clsHelper.getTranslation("Add New Folder");
                tiAvailAddFolder.ImageIndex = 1;
                tiAvailAddFolder.ImageTransparentColor = System.Drawing.Color.White;
                tiAvailAddFolder.Click += new EventHandler(this.tiAvailAddFolder_Click);
                tsAvail.Items.Add(tiAvailAddFolder);

                ToolStripButton tiRenameItem = new global::System.Windows.Forms.ToolStripButton();
                tiRenameItem.ToolTipText = clsHelper.getTranslation("Rename Menu Item");
                tiRenameItem.ImageIndex = 5;
                tiRenameItem.Click += new EventHandler(tiRenameItem_Click);
                tsAvail.Items.Add(tiRenameItem);

                ToolStripSeparator tsSep1 = new ToolStripSeparator();
                tsAvail.Items.Add(tsSep1);


                ToolStripButton tiMoveItemUp = new global::System.Windows.Forms.ToolStripButton();
                tiMoveItemUp.ToolTipText = clsHelper.getTranslation("Move Item Up");
                tiMoveItemUp.ImageIndex = 3;
                tiMoveItemUp.Click += new EventHandler(tiMoveItemUp_Click);
                tsAvail.Items.Add(tiMoveItemUp);

                ToolStripButton tiMoveItemDown = new global::System.Windows.Forms.ToolStripButton();
                tiMoveItemDown.ToolTipText = clsHelper.getTranslation("Move Item Down");
                tiMoveItemDown.ImageIndex = 4;
                tiMoveItemDown.Click += new EventHandler(tiMoveItemDown_Click);
                tsAvail.Items.Add(tiMoveItemDown);

                ToolStripSeparator tsSep2 = new ToolStripSeparator();
                tsAvail.Items.Add(tsSep2);


                ToolStripButton tiDeleteMenuItem = new global::System.Windows.Forms.ToolStripButton();
                tiDeleteMenuItem.ToolTipText = clsHelper.getTranslation("Delete Menu Item(s)");
                tiDeleteMenuItem.ImageIndex = 6;
                tiDeleteMenuItem.Click += new EventHandler(tiDeleteMenuItem_Click);
                tsAvail.Items.Add(tiDeleteMenuItem);

                ToolStripSeparator tsSep3 = new ToolStripSeparator();
                tsAvail.Items.Add(tsSep3);


                ToolStripButton tiAddSRSMenuItem = new global::System.Windows.Forms.ToolStripButton();
                tiAddSRSMenuItem.ToolTipText = clsHelper.getTranslation("Add SRS Menu Item...");
                tiAddSRSMenuItem.Click += new EventHandler(tiAddSRSMenuItem_Click);
                tiAddSRSMenuItem.ImageIndex = 7;
                tsAvail.Items.Add(tiAddSRSMenuItem);

                ToolStripButton tiAddOtherMenuItem = new global::System.Windows.Forms.ToolStripButton();
                tiAddOtherMenuItem.ToolTipText = clsHelper.getTranslation("Add Other Menu Item...");
                tiAddOtherMenuItem.Click += new EventHandler(tiAddOtherMenuItem_Click);
                tiAddOtherMenuItem.ImageIndex = 8;
                tsAvail.Items.Add(tiAddOtherMenuItem);

                ToolStripSeparator tsSep4 = new ToolStripSeparator();
                tsAvail.Items.Add(tsSep4);


                ToolStripButton tiReportControl = new global::System.Windows.Forms.ToolStripButton();
                tiReportControl.ToolTipText = clsHelper.getTranslation("Report Control");
                tiReportControl.Click += new EventHandler(tiReportControl_Click);
                tiReportControl.ImageIndex = 9;
                tsAvail.Items.Add(tiReportControl);


                ToolStripSeparator tsSep5 = new ToolStripSeparator();
                tsAvail.Items.Add(tsSep5);


                ToolStripButton tiExportReport = new global::System.Windows.Forms.ToolStripButton();
                tiExportReport.ToolTipText = clsHelper.getTranslation("Export Report Configuration");
                tiExportReport.Click += new EventHandler(tiExportReport_Click);
                tiExportReport.ImageIndex = 22;
                tsAvail.Items.Add(tiExportReport);

                ToolStripButton tiImportReport = new global::System.Windows.Forms.ToolStripButton();
                tiImportReport.ToolTipText = clsHelper.getTranslation("Import Report Configuration");
                tiImportReport.Click += new EventHandler(tiImportReport_Click);
                tiImportReport.ImageIndex = 23;
                tsAvail.Items.Add(tiImportReport);

                // The toolbar is added after the tree so that the docking order described above
                // holds.
                pnlAvailableReport.Controls.Add(tsAvail);

                // Reading Handle forces the panel's native window to be created, so the handle is
                // valid when passed to the shortcut bar.
                return pnlAvailableReport.Handle.ToInt32();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the Report Archive panel: an archive tree with a translated root, and a toolbar
        /// holding a format filter and a Purge Archive button. It returns the panel's handle as an
        /// int.
        /// </summary>
        private int CreateReportArchive()
        {
            try
            {
                pnlReportArchive = new System.Windows.Forms.Panel();
                pnlReportArchive.Dock = DockStyle.Fill;

                //Treeview
                trvArchive = new TreeView();
                trvArchive.Nodes.Add(clsHelper.getTranslation("Archived Reports"));
                trvArchive.Dock = DockStyle.Fill;
                trvArchive.ImageList = ilMain;
                trvArchive.HideSelection = false;
                // The archive tree uses the same cmArchive context menu that the report-row
                // right-click handler shows.
                trvArchive.ContextMenuStrip = cmArchive;

                trvArchive.MouseUp += new MouseEventHandler(trvArchive_MouseUp);
                trvArchive.AfterSelect += new TreeViewEventHandler(trvArchive_AfterSelect);

                pnlReportArchive.Controls.Add(trvArchive);


                tsArchive = new ToolStrip();
                tsArchive.Dock = DockStyle.Top;
                tsArchive.GripStyle = ToolStripGripStyle.Hidden;
                tsArchive.ImageList = ilMain;

                ToolStripLabel tiLabel = new System.Windows.Forms.ToolStripLabel();
                tiLabel.Text = clsHelper.getTranslation("Show:");
                tsArchive.Items.Add(tiLabel);

                // The filter has three entries at indexes 0 to 2: all formats, PDF and Crystal.
                // DropDownList stops free-text entry.
                tiFilterCombo = new System.Windows.Forms.ToolStripComboBox();
                tiFilterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                tiFilterCombo.Items.Add(clsHelper.getTranslation("All formats"));
                tiFilterCombo.Items.Add(clsHelper.getTranslation("Portable document format"));
                tiFilterCombo.Items.Add(clsHelper.getTranslation("Crystal report format"));
                tiFilterCombo.AutoSize = false;
                tiFilterCombo.Width = 150;
                // The initial selection is set before the handler is attached, so building the
                // panel does not fire tiFilterCombo_SelectedIndexChanged.
                tiFilterCombo.SelectedIndex = 0;
                tiFilterCombo.SelectedIndexChanged += new EventHandler(this.tiFilterCombo_SelectedIndexChanged);

                tsArchive.Items.Add(tiFilterCombo);

                ToolStripSeparator tsSep1 = new ToolStripSeparator();
                tsArchive.Items.Add(tsSep1);

                // tiPurgeArchive is stored in a field so SetupFormSecurity can hide it when the
                // operator may not purge.
                this.tiPurgeArchive = new global::System.Windows.Forms.ToolStripButton();
                this.tiPurgeArchive.Text = clsHelper.getTranslation("Purge Archive");
                this.tiPurgeArchive.AutoSize = false;
                this.tiPurgeArchive.TextAlign = ContentAlignment.MiddleLeft;
                this.tiPurgeArchive.Width = 100;
                this.tiPurgeArchive.ImageIndex = 12;
                this.tiPurgeArchive.Click +=new EventHandler(this.tiPurgeArchive_Click);
                tsArchive.Items.Add(this.tiPurgeArchive);

                pnlReportArchive.Controls.Add(tsArchive);

                // As with the report-list panel, reading Handle creates the native window before
                // its handle is passed to the shortcut bar.
                return pnlReportArchive.Handle.ToInt32();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
