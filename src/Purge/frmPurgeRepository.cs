/*
 * Shows a small dialog that asks for a purge range and sends one delete request through
 * clsHelper.callBOQuery. The SRSPurge value given to the constructor is fixed for the form's life
 * and picks the title, the toolbar tooltip, the grid rows and the purge method. On load the title
 * is translated first, then the toolbar is built, then the grid (which reads the title and the
 * toolbar), and then the grid is placed under the toolbar. Grid rows are found again by their Ids
 * 15 and 16, which both modes reuse for their two inputs. The toolbar's Execute event starts the
 * purge or closes the form.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SRS_Reporting_Services_Server.CodeJock;

namespace SRS_Reporting_Services_Server.Purge {
    public partial class frmPurgeRepository : Form {

        #region [Enum]
        /// <summary>
        /// The two purge modes. Archive asks for a year and a month, and Repository asks for a from
        /// date and a to date.
        /// </summary>
        public enum SRSPurge {
            Archive,
            Repository
        }
        #endregion

        #region [Variables]

        /// <summary>
        /// Set once in the constructor. Every later switch on the mode reads it, and no branch
        /// handles any value other than these two.
        /// </summary>
        private SRSPurge _SRSPURGE {get; set;}
        /// <summary>
        /// Holds the Purge button and is then reassigned to the Close button in BuildToolBar, so
        /// after the build it refers to Close.
        /// </summary>
        private XtremeCommandBars.CommandBarButton cmdRecordInCMS;
        /// <summary>
        /// Created in BuildToolBar. The archive grid setup and both purge methods use its
        /// Controls[1] entry, so it has to exist before they run.
        /// </summary>
        private XtremeCommandBars.CommandBar SimultorToolBar;
        /// <summary>
        /// In Archive mode the caller must set this before the form loads. It is read without a
        /// null check, so a missing node makes Load fail and show its error box.
        /// </summary>
        public TreeNode trvArchiveNode;
        /// <summary>
        /// The hidden "Purging archive..." row (Id 17). It is only created in Archive mode, is
        /// shown while PurgeArchive runs, and is hidden again if that purge fails.
        /// </summary>
        private XtremePropertyGrid.PropertyGridItem StringItem;
        /// <summary>
        /// Set only by the toolbar Close command. Closing with the Cancel button or with Escape in
        /// the grid leaves it false.
        /// </summary>
        public bool CancelClicked;
        public XtremePropertyGrid.PropertyGridGlobalSettings p_PropertyGrid =
            new XtremePropertyGrid.PropertyGridGlobalSettingsClass();
        public XtremeCommandBars.CommandBarsGlobalSettings c_ShortCut =
            new XtremeCommandBars.CommandBarsGlobalSettingsClass();

        #endregion

        #region [Constructor]
        /// <summary>
        /// The licenses and theme images are set on the global settings objects before
        /// InitializeComponent creates the grid and command bar controls.
        /// </summary>
        public frmPurgeRepository(SRSPurge _srspurge) {

            #region [Grid License Set]
            p_PropertyGrid.License = clsHelper.PropertyGrid();
            c_ShortCut.License = clsHelper.CaptionBarLicense();
            #endregion

            #region [Grid Icons Load]
            p_PropertyGrid.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() +
                SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            c_ShortCut.ResourceImages.LoadFromFile(SRSCodeJockThemescs.StylesPath() +
                SRSCodeJockThemescs.CodeJockThemeDll, SRSCodeJockThemescs.CodeJockIniDll);
            #endregion

            // The mode is stored before InitializeComponent, so it is already set when Load fires
            // and the builders read it.
            _SRSPURGE = _srspurge;
            InitializeComponent();
        }
        #endregion

        #region [Form Events]
        /// <summary>
        /// The steps run in a set order. The grid category caption is this.Text, so the title must
        /// be translated first. The archive grid can disable a toolbar control, so the toolbar must
        /// exist before the grid.
        /// </summary>
        private void frmExport_Load(object sender, EventArgs e) {
            try {
                translateFormItems();
                BuildToolBar();
                BuildPropertyGrid();
                this.SetReportControlBounds();
            } catch (Exception ex) {
                // Any failure in these steps is shown to the user and the form stays open,
                // possibly half built.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Load Purge Screen", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            } finally {
                // Runs even after a failed load, so the themes are always applied.
                SetUIThemes();
            }
        }

        //[CANCEL - Close form
        private void btnClose_Click(object sender, EventArgs e) {
            // The designer also sets this button's DialogResult to Cancel and makes it the form's
            // CancelButton. Closing here does not set CancelClicked.
            try {
                this.Close();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Close Form", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region [Build Dynamic Form Objects]

        //[Build Properties Grid]
        private void BuildPropertyGrid() {
            // add some property items
            try {
                // The grid shares the image manager's icons with the toolbar. IconIndex 3 on the
                // date buttons refers to this shared set.
                wndPropertyGrid.Icons = (XtremePropertyGrid.ImageManagerIcons)axImageManager1.Icons;
                XtremePropertyGrid.PropertyGridItem objectCategory = null;
                XtremePropertyGrid.PropertyGridItem objectItem = null;
                // The single category takes the already translated window title, so it reads
                // "Purge Archive" or "Purge Repository".
                objectCategory = wndPropertyGrid.AddCategory(this.Text);
                objectCategory.Expanded = true;

                #region [Archive]
                switch (_SRSPURGE) {
                    case SRSPurge.Archive:
                        objectItem = objectCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.pgItemEditCombo,
                            clsHelper.getTranslation("Purge all archived documents run before:", false), "");
                        // Ids 15 and 16 are how PurgeArchive later finds the year and month rows.
                        // The repository branch reuses the same Ids for its two dates.
                        objectItem.Id = 15;
                        objectItem.InplaceButtons[1].ShowAlways = true;

                        #region [Year]
                        // Year choices come only from the first child of trvArchiveNode. Each of
                        // that child's own children adds its Name as one entry. For example, three
                        // such nodes get the values 0, 1 and 2 in tree order.
                        if (trvArchiveNode.Nodes.Count > 0) {
                            TreeNode node = trvArchiveNode.Nodes[0];
                            int index = 0;
                            foreach (TreeNode trvnode in node.Nodes) {
                                objectItem.Constraints.Add(trvnode.Name, index);
                                index++;
                            }
                        }
                        #endregion

                        #region [Month]
                        objectItem = objectCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.pgItemEditCombo,
                            clsHelper.getTranslation("Month", false), "");
                        objectItem.Id = 16;
                        objectItem.InplaceButtons[1].ShowAlways = true;
                        // Each label starts with a two-digit month number. PurgeArchive sends only
                        // the first two characters of the chosen text, so "03 - March" becomes 03.
                        // The label can be translated without changing what is sent.
                        objectItem.Constraints.Add("01 - " + clsHelper.getTranslation("January", false), 0);
                        objectItem.Constraints.Add("02 - " + clsHelper.getTranslation("February", false), 1);
                        objectItem.Constraints.Add("03 - " + clsHelper.getTranslation("March", false), 2);
                        objectItem.Constraints.Add("04 - " + clsHelper.getTranslation("April", false), 3);
                        objectItem.Constraints.Add("05 - " + clsHelper.getTranslation("May", false), 4);
                        objectItem.Constraints.Add("06 - " + clsHelper.getTranslation("June", false), 5);
                        objectItem.Constraints.Add("07 - " + clsHelper.getTranslation("July", false), 6);
                        objectItem.Constraints.Add("08 - " + clsHelper.getTranslation("August", false), 7);
                        objectItem.Constraints.Add("09 - " + clsHelper.getTranslation("September", false), 8);
                        objectItem.Constraints.Add("10 - " + clsHelper.getTranslation("October", false), 9);
                        objectItem.Constraints.Add("11 - " + clsHelper.getTranslation("November", false), 10);
                        objectItem.Constraints.Add("12 - " + clsHelper.getTranslation("December", false), 11);
                        #endregion

                        #region [Purge String]
                        StringItem = objectCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.pgItemString,
                            clsHelper.getTranslation("Purging archive...", false), "");
                        StringItem.Id = 17;
                        // Stays hidden until PurgeArchive shows it as a progress line.
                        StringItem.Hidden = true;
                        #endregion
                        
                        #region [Disable Button If No Archives]
                        // With no archive nodes there are no years to pick, so the toolbar entry
                        // the purge methods also toggle is disabled. This depends on BuildToolBar
                        // having run already.
                        if (trvArchiveNode.Nodes.Count == 0) {
                            SimultorToolBar.Controls[1].Enabled = false;
                        }
                        #endregion

                        break;

                #endregion

                    #region [Repository]
                    case SRSPurge.Repository:

                        #region [From Date]
                        // Both dates start at the current moment. Their Value is read back as a
                        // DateTime by PurgeRepository.
                        objectItem = objectCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.pgItemDate,
                            clsHelper.getTranslation("From date", false), DateTime.Now);
                        objectItem.Id = 15;
                        // A fixed day/month/year display format.
                        objectItem.Format = "%d/%m/%Y";
                        objectItem.InplaceButtons[1].IconIndex = 3;
                        objectItem.InplaceButtons[1].ShowAlways = true;
                        #endregion

                        #region [To Date]
                        objectItem = objectCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.pgItemDate,
                            clsHelper.getTranslation("To date", false), DateTime.Now);
                        objectItem.Id = 16;
                        objectItem.Format = "%d/%m/%Y";
                        objectItem.InplaceButtons[1].IconIndex = 3;
                        objectItem.InplaceButtons[1].ShowAlways = true;
                        #endregion

                        break;
                    #endregion
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        //[Set PropertiesGrid Local Date Format]
        private string GetPGDateFormatString() {
            string strdateformatpg = null;
            try {
                strdateformatpg = clsHelper.shortDateFormat.ToLower();
                // Each of these lines starts again from clsHelper.shortDateFormat, so the value
                // returned is the one built by the last line.
                strdateformatpg = clsHelper.shortDateFormat.ToLower().Replace("m", "%m");
                strdateformatpg = clsHelper.shortDateFormat.ToLower().Replace("d", "%d");
                strdateformatpg = clsHelper.shortDateFormat.ToLower().Replace("y", "%y");
                return strdateformatpg;
            } catch (Exception) {
                // If reading the helper's format throws, the grid's fixed day/month/year pattern
                // is returned.
                return strdateformatpg = "%d/%m/%Y";
                
            }
        }

        //[Form Close Button at Top]
        private void BuildToolBar() {
            try {
                // The default menu bar is hidden so that the only visible bar is the one added
                // below.
                CommandBars.ActiveMenuBar.Visible = false;
                CommandBars.ActiveMenuBar.Closeable = false;
                CommandBars.ActiveMenuBar.ShowGripper = true;
                CommandBars.ActiveMenuBar.ShowExpandButton = false;
                CommandBars.Icons = axImageManager1.Icons;
                // The button IDs given here (1 for Purge, 2 for Close) are the values
                // CommandBars_Execute switches on.
                SimultorToolBar = CommandBars.Add("SaveForToolbar", XtremeCommandBars.XTPBarPosition.xtpBarTop);
                SimultorToolBar.EnableDocking(XtremeCommandBars.XTPToolBarFlags.xtpFlagStretched);
                SimultorToolBar.DefaultButtonStyle =
                    XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                SimultorToolBar.Visible = true;

                #region [Ok]
                // The -1 icon argument is then replaced by IconId 1 from the shared image manager
                // in both modes.
                cmdRecordInCMS = (XtremeCommandBars.CommandBarButton)
                    SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 1, 
                    clsHelper.getTranslation("&Purge", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                switch (_SRSPURGE) {
                    case SRSPurge.Archive:
                        cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                        cmdRecordInCMS.TooltipText = clsHelper.getTranslation("Purges archived reports", true);
                        cmdRecordInCMS.IconId = 1;
                        break;
                    case SRSPurge.Repository:
                        cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                        cmdRecordInCMS.TooltipText = clsHelper.getTranslation(
                            "Purges reports in the repository for the specified date selection", true);
                        cmdRecordInCMS.IconId = 1;
                        break;
                }
                #endregion

                #region [Close]
                cmdRecordInCMS = (XtremeCommandBars.CommandBarButton)
                    SimultorToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 2, 
                    clsHelper.getTranslation("&Close", true), -1, false);
                cmdRecordInCMS.BeginGroup = true;
                // Close shows only its caption, while Purge shows its icon and caption.
                cmdRecordInCMS.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonCaption;
                cmdRecordInCMS.TooltipText = clsHelper.getTranslation("&Close", true);
                #endregion

                this.CommandBars.Refresh();
            } catch (Exception err) {
                // Toolbar errors are reported here and not passed on. Load then goes on to build
                // the grid, which may touch SimultorToolBar.
                MessageBox.Show(err.Message, "Error on Build ToolBar", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //[Set Boundss for PropertiGrid]
        //Needed because of Toolbar Docking/Bars
        private void SetReportControlBounds() {
            try {
                int pleft, pright, ptop, pbottom;
                // Fits the grid into the client area left below the command bar. For example, a
                // client rectangle of (0, 0, 594, 145) with a 30-pixel bar puts the grid at (0,
                // 30) with a size of 594 by 115.
                CommandBars.GetClientRect(out pleft, out ptop, out pright, out pbottom);
                this.wndPropertyGrid.SetBounds(pleft, ptop + this.CommandBars.Height, pright - pleft,
                    pbottom - (ptop + this.CommandBars.Height));
            } catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region [ReportServices]

        //[Reset Button Style]
        private void SetUIThemes() {
            // Called from Load's finally block, so it runs even when building the form failed.
            wndPropertyGrid.VisualTheme = SRSCodeJockThemescs.GetPropertyGridTheme;
            CommandBars.VisualTheme = SRSCodeJockThemescs.GetCommandBarsTheme;
        }

        //[Language functions]
        private void translateFormItems() {
            try {
                switch (_SRSPURGE) {
                    case SRSPurge.Archive:
                        // Replaces the designer's fixed title with one chosen by mode.
                        // BuildPropertyGrid uses this title for its category.
                        this.Text = clsHelper.getTranslation("Purge Archive", false);
                        break;
                    case SRSPurge.Repository:
                        this.Text = clsHelper.getTranslation("Purge Repository", false);
                        break;
                }
                // Translates whatever text the button already has, which is "Cancel" from the
                // designer.
                btnClose.Text = clsHelper.getTranslation(btnClose.Text, false);
            } catch (Exception err) {
                throw err;
            }
        }

        //[File Select Dialog] - NOT USED ANYMORE
        private void Browse() {
        }
        #endregion

        #region [PurgeArchive]
        private void PurgeArchive() {
            try {
                
                // Repaints and shows the progress row before the blocking call, so the user sees
                // the busy state while the request runs.
                this.Refresh();
                this.Cursor = Cursors.WaitCursor;
                StringItem.Hidden = false;
                this.wndPropertyGrid.Refresh();
                // Disabled during the request. The finally block enables it again whether the
                // purge succeeded or failed.
                SimultorToolBar.Controls[1].Enabled = false;
                StringBuilder xmlString = new StringBuilder();
                xmlString.Append("<Report>");
                xmlString.Append("<FunctionInformation>");
                xmlString.Append("<FunctionMethod>Delete</FunctionMethod>");
                xmlString.Append("<FunctionObject>COMSAR</FunctionObject>");
                xmlString.Append("</FunctionInformation>");
                xmlString.Append("<FunctionCredentials>");
                // The operator code and company id are wrapped in CDATA so that their characters
                // are not read as XML. The language code is inserted without CDATA.
                xmlString.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlString.Append("<Password/>");
                xmlString.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlString.Append("<CompanyPassword/>");
                xmlString.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlString.Append("<LogLevel/>");
                xmlString.Append("<ServiceAccount/>");
                xmlString.Append("<ExtendedData>");
                xmlString.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlString.Append("</ExtendedData>");
                xmlString.Append("</FunctionCredentials>");
                xmlString.Append("<FunctionRequest><Printer/><Schema/>");
                xmlString.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlString.Append("<ReportName>Customer Query</ReportName>");
                xmlString.Append("<ReportExtractType/>");
                xmlString.Append("</FunctionRequest>");
                xmlString.Append("<FunctionData>");
                xmlString.Append("<FunctionParameterXmlIn><SetupComsar>");
                // Function code PG selects the archive purge. PurgeRepository sends PR with the
                // same surrounding structure.
                xmlString.Append("<Parameters><function>PG</function>");
                // The year is sent as the shown text of row 15, unchanged.
                xmlString.Append("<Year>" + this.wndPropertyGrid.FindItem(15).MaskedText.ToString() + "</Year>");
                // Takes the two-digit month prefix from the chosen label. A text shorter than two
                // characters makes Substring throw, and the error reaches the Execute handler,
                // which shows it and hides the progress row.
                xmlString.Append("<Month>" + this.wndPropertyGrid.FindItem(16).MaskedText.Substring(0, 2) + "</Month>");
                xmlString.Append("</Parameters>");
                xmlString.Append("</SetupComsar></FunctionParameterXmlIn>");
                xmlString.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");

                // The dialog closes only when the call returns without throwing. On failure it
                // stays open so the user can try again.
                clsHelper.callBOQuery(xmlString.ToString());
                this.Close();
            } catch (Exception ex) {
                throw ex;
            } finally {
                // Runs after Close as well, so the cursor and the button are reset on the closing
                // form too.
                this.Cursor = Cursors.Default;
                SimultorToolBar.Controls[1].Enabled = true;
            }
        }
        #endregion

        #region [PurgeRepository]
        private void PurgeRepository() {
            try {
                this.Refresh();
                this.Cursor = Cursors.WaitCursor;
                SimultorToolBar.Controls[1].Enabled = false;
                StringBuilder xmlString = new StringBuilder();
                // The helper writes the request header that PurgeArchive builds by hand. Only the
                // parameter block and the closing tags are appended here.
                clsHelper.BuildQueryXml(ref xmlString, "Delete", "COMSAR");
                xmlString.Append("<FunctionParameterXmlIn><SetupComsar>");
                xmlString.Append("<Parameters><function>PR</function>");
                // The dates of items 15 and 16 are sent as yyyy-MM-dd, as the run form sends dates.
                xmlString.Append("<FromDate>" + Convert.ToDateTime(this.wndPropertyGrid.FindItem(15).Value)
                    .ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "</FromDate>");
                // Convert.ToDateTime throws if a row's value cannot be read as a date. The error
                // then shows under the "Purge Repository" caption in the Execute handler.
                xmlString.Append("<ToDate>" + Convert.ToDateTime(this.wndPropertyGrid.FindItem(16).Value)
                    .ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "</ToDate>");
                xmlString.Append("</Parameters>");
                xmlString.Append("</SetupComsar></FunctionParameterXmlIn>");
                xmlString.Append("<FunctionXMLIn></FunctionXMLIn></FunctionData></Report>");

                // The same server call as the archive purge. This mode has no progress row to
                // show.
                clsHelper.callBOQuery(xmlString.ToString());
                this.Close();
            } catch (Exception ex) {
                throw ex;
            } finally {
                this.Cursor = Cursors.Default;
                SimultorToolBar.Controls[1].Enabled = true;
            }
        }
        #endregion

        #region [Grid Events]
        private void wndPropertyGrid_InplaceButtonDown(object sender,
            AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e) {
            try {
                // Reads the Id of the row whose in-place button was pressed.
                int id = e.button.Item.Id;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Browse on Destination", false),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region [Key Events]
        private void wndPropertyGrid_KeyUpEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEvent e) {
            try {
                if (e.keyCode == 120) {
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Key code 27 is Escape. It closes the dialog from inside the grid without setting
        /// CancelClicked.
        /// </summary>
        private void wndPropertyGrid_KeyDownEvent(object sender, AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEvent e) {
            if (e.keyCode == 27) {
                this.Close();
            }
        }
        #endregion

        #region [ToolBar Events]
        /// <summary>
        /// Control Ids 1 and 2 match the IDs the buttons were given in BuildToolBar. Any other Id
        /// does nothing.
        /// </summary>
        private void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e) {
            try {
                switch (e.control.Id) {
                    
                    //[PURGE]
                    case 1:
                        try {
                            switch (_SRSPURGE) {
                                // Archive failures are caught here so that the progress row can be
                                // hidden again after the message.
                                case SRSPurge.Archive:
                                    try {
                                        PurgeArchive();
                                    } catch (Exception ex) {
                                        MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Archive Purge", false),
                                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                        StringItem.Hidden = true;
                                    }
                                    break;
                                // Repository failures are not caught in this branch and fall
                                // through to the catch below, which shows the error.
                                case SRSPurge.Repository:
                                    PurgeRepository();
                                    break;
                            }
                        } catch (Exception ex) {
                            MessageBox.Show(ex.Message, clsHelper.getTranslation("Purge Repository", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        break;

                    //[CLOSE]
                    case 2:
                        try {
                            // Set before Close so that the caller can tell this toolbar close
                            // apart from a purge that finished and closed the form.
                            CancelClicked = true;
                            this.Close();
                        } catch (Exception err) {
                            MessageBox.Show(err.Message, clsHelper.getTranslation("Unable to Close Form", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        break;
                }
            } catch (Exception ex) {
                throw ex;
            }
        } 
        #endregion
    }
}
