/*
 * Builds the scheduling toolbar and calendar area of the main form, translates menu captions, and
 * restores the window, shortcut bar, archive list and tree view from the shared preference XML
 * held in clsHelper.xmlPreference. SetupFormPreference is the entry point for restoring: it finds
 * or creates a Main element, then hands it to the get/set helpers in a fixed order. Each helper
 * reads its element or attribute, and if that is missing it writes a default into the same
 * document before using it. The restored values go into form fields such as TimeScale,
 * itemChecked, FilterFormatType and the archive column indexes, which other parts of the form
 * read. The remaining methods manage the unsaved-changes asterisk in the title, translate the PDF
 * and RPT grid values, and attach the calendar to its data provider.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using XtremeCommandBars;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using XtremeReportControl;
using SCHEDULER;


namespace SRS_Reporting_Services_Server
{
    public partial class frmMain : Form
    {
        #region Create Report Schedule
        /// <summary>
        /// Builds the schedule toolbar in tsSchedule and wires the calendar control's events to
        /// this form's handlers. The toolbar and dayControl go into rightPanel, while monthCalender
        /// goes into the separate pnlReportSchedule panel. Returns that panel's window handle as an
        /// int; reading Handle forces the handle to be created if it does not yet exist.
        /// </summary>
        private int CreateReportSchedule()
        {
            try
            {
                #region New design for the schedule
                pnlReportSchedule = new Panel();
                pnlReportSchedule.Dock = DockStyle.Fill;
                pnlReportSchedule.BackColor = Color.White;
                //Add toolstrip at the top of the panel
                tsSchedule = new ToolStrip();
                tsSchedule.Dock = DockStyle.Top;
                tsSchedule.GripStyle = ToolStripGripStyle.Hidden;
                // All ImageIndex values below refer to images in ilMain, so this must be set
                // before the indexes mean anything.
                tsSchedule.ImageList = ilMain;
                //Create the status button for the schedule
                tiStatusButton = new ToolStripButton();
                tiStatusButton.ToolTipText = clsHelper.getTranslation("Show/Hide Schedule Status", false);
                tiStatusButton.Text = tiStatusButton.ToolTipText;
                tiStatusButton.TextAlign = ContentAlignment.MiddleLeft;
                tiStatusButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                tiStatusButton.Click += new EventHandler(tiStatusButton_Click);
                tiStatusButton.ImageIndex = 17;
                tsSchedule.Items.Add(tiStatusButton);
                //Create a seperator
                ToolStripSeparator seperator1 = new ToolStripSeparator();
                tsSchedule.Items.Add(seperator1);
                //Create the day view button for the schedule
                tiDayView = new ToolStripButton();
                tiDayView.ToolTipText = clsHelper.getTranslation("Day View", false);
                tiDayView.DisplayStyle = ToolStripItemDisplayStyle.Image;
                tiDayView.Click += new EventHandler(tiDayView_Click);
                tiDayView.ImageIndex = 18;
                // The day, week and month view buttons start hidden; nothing in this method makes
                // them visible.
                tiDayView.Visible = false;
                tsSchedule.Items.Add(tiDayView);
                //Create the Week view button for the schedule
                tiWeekView = new ToolStripButton();
                tiWeekView.ToolTipText = clsHelper.getTranslation("Week View", false);
                tiWeekView.DisplayStyle = ToolStripItemDisplayStyle.Image;
                tiWeekView.Click += new EventHandler(tiWeekView_Click);
                tiWeekView.ImageIndex = 20;
                tiWeekView.Visible = false;
                tsSchedule.Items.Add(tiWeekView);
                //Create the month view button for the schedule
                tiMonthView = new ToolStripButton();
                tiMonthView.ToolTipText = clsHelper.getTranslation("Month View", false);
                tiMonthView.DisplayStyle = ToolStripItemDisplayStyle.Image;
                tiMonthView.Click += new EventHandler(tiMonthView_Click);
                tiMonthView.ImageIndex = 21;
                tiMonthView.Visible = false;
                tsSchedule.Items.Add(tiMonthView);
                //Create the show caption button for the schedule
                tiShowCaption = new ToolStripButton();
                // The translated caption is assigned to Text, and the same value becomes the
                // tooltip through the chained assignment.
                tiShowCaption.ToolTipText = (tiShowCaption.Text = clsHelper.getTranslation("Show Caption", false));
                tiShowCaption.DisplayStyle = ToolStripItemDisplayStyle.Text;
                tiShowCaption.Click += new EventHandler(tiShowCaption_Click);
                tiShowCaption.Visible = true;
                tsSchedule.Items.Add(tiShowCaption);
                //Create a seperator
                ToolStripSeparator seperator2 = new ToolStripSeparator();
                tsSchedule.Items.Add(seperator2);

                //Create the scale lable
                ToolStripLabel scheduleLable = new ToolStripLabel();
                scheduleLable.Text = clsHelper.getTranslation("Time Scale:", false);
                scheduleLable.AutoSize = false;
                scheduleLable.Width = 60;
                scheduleLable.TextAlign = ContentAlignment.MiddleLeft;
                tsSchedule.Items.Add(scheduleLable);
                //Create the time scale combo for the schedule
                tiScheduleCombo = new ToolStripComboBox();
                tiScheduleCombo.AutoSize = false;
                tiScheduleCombo.Width = 80;
                tiScheduleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                // The item order sets the combo index: index 0 is 60 minutes and index 5 is 5
                // minutes. TimeScale, which is saved in preferences, stores this index, so its
                // default of 1 selects "30 Minutes".
                tiScheduleCombo.Items.Add(clsHelper.getTranslation("60 Minutes", false));
                tiScheduleCombo.Items.Add(clsHelper.getTranslation("30 Minutes", false));
                tiScheduleCombo.Items.Add(clsHelper.getTranslation("20 Minutes", false));
                tiScheduleCombo.Items.Add(clsHelper.getTranslation("15 Minutes", false));
                tiScheduleCombo.Items.Add(clsHelper.getTranslation("10 Minutes", false));
                tiScheduleCombo.Items.Add(clsHelper.getTranslation("5 Minutes", false));
                // Attached after the items are added so that filling the list does not raise the
                // handler; it fires once a selection is made, for example in getScheduleItems or
                // LoadSchedule.
                tiScheduleCombo.SelectedIndexChanged += new EventHandler(tiScheduleCombo_SelectedIndexChanged);
                tsSchedule.Items.Add(tiScheduleCombo);
                //Create a seperator
                ToolStripSeparator seperator3 = new ToolStripSeparator();
                tsSchedule.Items.Add(seperator3);
                //Create the Create button for the schedule
                ToolStripButton tiScheduleAdd = new ToolStripButton();
                tiScheduleAdd.ToolTipText = clsHelper.getTranslation("Create Schedule", false);
                tiScheduleAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
                tiScheduleAdd.ImageIndex = 8;
                // The toolbar reuses the context-menu click handlers, so toolbar and menu commands
                // run the same code.
                tiScheduleAdd.Click += new EventHandler(cmScheduleReport_Click);
                tsSchedule.Items.Add(tiScheduleAdd);
                //Create the Edit button of the schedule
                ToolStripButton tiScheduleEdit = new ToolStripButton();
                tiScheduleEdit.ToolTipText = clsHelper.getTranslation("Edit Schedule", false);
                tiScheduleEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
                tiScheduleEdit.ImageIndex = 16;
                tiScheduleEdit.Enabled = false;
                tiScheduleEdit.Click += new EventHandler(cmScheduleEdit_Click);
                tsSchedule.Items.Add(tiScheduleEdit);
                //Create the Delete button for the schedule
                ToolStripButton tiScheduleDelete = new ToolStripButton();
                tiScheduleDelete.ToolTipText = clsHelper.getTranslation("Delete Schedule", false);
                tiScheduleDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
                tiScheduleDelete.ImageIndex = 6;
                tiScheduleEdit.Enabled = false;
                tiScheduleDelete.Click += new EventHandler(cmScheduleDelete_Click);
                tsSchedule.Items.Add(tiScheduleDelete);
                //Create a seperator
                ToolStripSeparator seperator4 = new ToolStripSeparator();
                tsSchedule.Items.Add(seperator4);
                

                //Month calender control for the schedule
                monthCalender.Dock = DockStyle.Fill;
                monthCalender.ShowNoneButton = false;
                monthCalender.TextTodayButton = clsHelper.getTranslation("Today", false);
                // Starts the month calendar on the current date.
                monthCalender.Select(DateTime.Now);
                monthCalender.AllowDrop = false;
                
                pnlReportSchedule.Controls.Add(monthCalender);
                pnlReportSchedule.AllowDrop = false;

                //Calender control for the schedule
                dayControl = new SRS_Reporting_Services_Server.Controls.CalenderControl();
                dayControl.Dock = DockStyle.Fill;
                // All calendar events on dayControl.mcDay and the row events on
                // dayControl.mcReport are routed to handlers on this form, so this must run before
                // the control is shown and used.
                dayControl.mcDay.MouseDownEvent += new AxXtremeCalendarControl._DCalendarControlEvents_MouseDownEventHandler(mcDay_MouseDownEvent);
                dayControl.mcDay.EventChanged += new AxXtremeCalendarControl._DCalendarControlEvents_EventChangedEventHandler(mcDay_EventChanged);
                dayControl.mcDay.PatternChanged += new AxXtremeCalendarControl._DCalendarControlEvents_PatternChangedEventHandler(mcDay_PatternChanged);
                dayControl.mcDay.PrePopulate += new AxXtremeCalendarControl._DCalendarControlEvents_PrePopulateEventHandler(mcDay_PrePopulate);
                dayControl.mcDay.MouseMoveEvent += new AxXtremeCalendarControl._DCalendarControlEvents_MouseMoveEventHandler(mcDay_MouseMoveEvent);
                dayControl.mcDay.BeforeEditOperation += new AxXtremeCalendarControl._DCalendarControlEvents_BeforeEditOperationEventHandler(mcDay_BeforeEditOperation);
                dayControl.mcDay.DblClick += new EventHandler(mcDay_DblClick);
                dayControl.mcDay.ViewChanged += new EventHandler(mcDay_ViewChanged);
                dayControl.mcReport.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(mcReport_RowDblClick);
                dayControl.mcReport.RowRClick += new AxXtremeReportControl._DReportControlEvents_RowRClickEventHandler(mcReport_RowRClick);
                // Called after the handlers are attached and before the control is added to
                // rightPanel.
                ShowCaptionOnCalendar();
                
                // The toolbar is added to rightPanel before dayControl. With WinForms docking,
                // that order affects how the Top-docked strip and the Fill-docked control share
                // the space.
                tsSchedule.Dock = DockStyle.Top;
                rightPanel.Controls.Add(tsSchedule);
                rightPanel.Controls.Add(dayControl);
                

                // GetOcx returns the ActiveX object behind the day control; it is cast to the
                // calendar interface so the month calendar can be attached to it.
                XtremeCalendarControl.CalendarControl cal = (XtremeCalendarControl.CalendarControl)dayControl.mcDay.GetOcx();
                monthCalender.AttachToCalendar(cal);

                #endregion
                // ToInt32 is applied to the handle's IntPtr value.
                return pnlReportSchedule.Handle.ToInt32();
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        #endregion

        #region Translate the form items
        /// <summary>
        /// Replaces the caption of each context-menu item with its translation, using the item's
        /// current text or tooltip as the lookup key. It also fills the RPT and PDF fields that
        /// TypeFormat later writes into grid cells, so it must run before any archive grid is
        /// formatted.
        /// </summary>
        private void TranslateFormItems()
        {
            try
            {
                cmAddOtherMenuItem.Text = clsHelper.getTranslation(cmAddOtherMenuItem.Text, true);
                cmAddSRSMenuItem.Text = clsHelper.getTranslation(cmAddSRSMenuItem.Text, true);
                cmDeleteMenuItem.Text = clsHelper.getTranslation(cmDeleteMenuItem.Text, true);
                cmDesignForm.Text = clsHelper.getTranslation(cmDesignForm.Text, true);
                cmDesignReport.Text = clsHelper.getTranslation(cmDesignReport.Text, true);
                cmRenameMenuItem.Text = clsHelper.getTranslation(cmRenameMenuItem.Text, true);
                cmRunReport.Text = clsHelper.getTranslation(cmRunReport.Text, true);
                cmReportControl.Text = clsHelper.getTranslation(cmReportControl.Text, true);
                cmExportReport.Text = clsHelper.getTranslation(cmExportReport.Text, true);
                cmExportReport.ToolTipText = clsHelper.getTranslation(cmExportReport.ToolTipText, false);
                cmImportReport.Text = clsHelper.getTranslation(cmImportReport.Text, true);
                cmImportReport.ToolTipText = clsHelper.getTranslation(cmImportReport.ToolTipText, false);
                cmDefaultPaperSize.Text = clsHelper.getTranslation(cmDefaultPaperSize.Text, false);
                cmDefPaperSizeDefault.Text = clsHelper.getTranslation(cmDefPaperSizeDefault.Text, false);
                cmDefPaperSizeLetter.Text = clsHelper.getTranslation(cmDefPaperSizeLetter.Text, false);
                cmDefPaperSizeA4.Text = clsHelper.getTranslation(cmDefPaperSizeA4.Text, false);
                cmAddNewFolder.Text = clsHelper.getTranslation(cmAddNewFolder.Text, true);
                // These two strings are not menu captions. They are the display names that
                // TypeFormat shows in place of the raw codes "RPT" and "PDF".
                RPT = clsHelper.getTranslation("Crystal report format", false);
                PDF = clsHelper.getTranslation("Portable document format", false);
                cmArchiveShow.Text = clsHelper.getTranslation(cmArchiveShow.Text, true);
                cmArchiveAllFormats.Text = clsHelper.getTranslation(cmArchiveAllFormats.Text, true);
                cmArchivePDF.Text = clsHelper.getTranslation(cmArchivePDF.Text, true);
                cmArchiveRPT.Text = clsHelper.getTranslation(cmArchiveRPT.Text, true);
                cmScheduleReport.Text = clsHelper.getTranslation(cmScheduleReport.Text, true);
                cmScheduleEdit.Text = clsHelper.getTranslation(cmScheduleEdit.Text, true);
                cmScheduleDelete.Text = clsHelper.getTranslation(cmScheduleDelete.Text, true);
                cmDeleteScheduled.Text = clsHelper.getTranslation(cmDeleteScheduled.Text, true);
                cmRefreshStatus.Text = clsHelper.getTranslation(cmRefreshStatus.Text, true);
                cmClearStatus.Text = clsHelper.getTranslation(cmClearStatus.Text, true);
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }
        #endregion
       
        #region Setup Form Preferences
        /// <summary>
        /// Restores the main window and its panels from the preference XML. Window bounds come
        /// first, then the archive settings, the schedule settings and the shortcut-bar selection.
        /// The tree-view expansion is restored last, and only when shortcut item 100 ends up
        /// selected. Helpers that find a setting missing add a default to clsHelper.xmlPreference,
        /// so the document can grow during this call.
        /// </summary>
        private void SetupFormPreference()
        {
            try
            {
                XmlNode xmlMainNode;
                xmlMainNode = clsHelper.xmlPreference.DocumentElement;
                // Every helper below works on this Main element, not on the document root.
                XmlNode xmlCurrentNode = getMainNode(xmlMainNode);

                // The helpers return the saved strings, and clsHelper turns them into a Point and
                // a Size.
                Location = clsHelper.getLocation(getLocation(xmlCurrentNode));
                // This cast works because getFormState stores the FormWindowState numbers: Normal
                // 0, Minimized 1, Maximized 2.
                WindowState = (FormWindowState)getFormState(xmlCurrentNode);
                Size = clsHelper.getSize(getSize(xmlCurrentNode));

                // getScheduleItems runs before setCheckedShortcutBar, so the itemChecked test
                // inside it sees whatever value itemChecked held before this method ran.
                getArchiveExpandedItems(xmlCurrentNode);
                getScheduleItems(xmlCurrentNode);
                setCheckedShortcutBar(xmlCurrentNode);

                // Id 100 is the shortcut item that SetupOtherForm also selects. The tree expansion
                // state is applied only when that item is selected after setCheckedShortcutBar has
                // run.
                if (sbMain.Selected.Id == 100)
                    getAvilableExpandedItems(xmlCurrentNode);

                xmlMainNode = null;
                xmlCurrentNode = null;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Restores the scheduler settings from the SchedulerItem element: time-scale index,
        /// whether the status pane is shown, view type and the saved report-control text. Missing
        /// entries are created with defaults. It also makes sure the schedule temporary directory
        /// exists. Needs tiScheduleCombo, tiStatusButton and dayControl, so CreateReportSchedule
        /// must have run first.
        /// </summary>
        private void getScheduleItems(XmlNode mainNode)
        {
            try { 
                // GetTempPath returns a path that ends in a directory separator, so appending the
                // folder name gives a valid child path such as "...\\Temp\\SRS_Schedule".
                string scheduleTempDir = Path.GetTempPath();
                scheduleTempDir += "SRS_Schedule";
                if (!Directory.Exists(scheduleTempDir))
                {
                    Directory.CreateDirectory(scheduleTempDir);
                    // The preference update runs only when the directory was just created, not on
                    // every start.
                    clsHelper.UpdatePreferenceDeleteFile(scheduleTempDir);
                }
                //Create the two nodes of the schedule
                XmlNode xmlScheduleNode = null;
                if (mainNode.SelectSingleNode("SchedulerItem") == null)
                {
                    xmlScheduleNode = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "SchedulerItem", null);
                    mainNode.AppendChild(xmlScheduleNode);
                }
                else
                {
                    xmlScheduleNode = mainNode.SelectSingleNode("SchedulerItem");
                }
                XmlAttribute xmlScheduleItem = null;
                if (xmlScheduleNode.Attributes.GetNamedItem("TimeScale") == null)
                {
                    xmlScheduleItem = clsHelper.xmlPreference.CreateAttribute("TimeScale");
                    xmlScheduleItem.Value = "1";
                    xmlScheduleNode.Attributes.Append(xmlScheduleItem);
                }
                // int.Parse throws on a non-numeric value, and the catch block rethrows it, which
                // stops SetupFormPreference. With the default "1", TimeScale becomes 1 ("30
                // Minutes").
                TimeScale = int.Parse(xmlScheduleNode.Attributes.GetNamedItem("TimeScale").Value);
                // The combo is set only when itemChecked is 102; otherwise LoadSchedule applies
                // TimeScale to the combo later.
                if(itemChecked == 102)
                    tiScheduleCombo.SelectedIndex = TimeScale;
                
                XmlAttribute xmlScheduleStatus = null;
                if (xmlScheduleNode.Attributes.GetNamedItem("ShowStatus") == null)
                {
                    xmlScheduleStatus = clsHelper.xmlPreference.CreateAttribute("ShowStatus");
                    xmlScheduleStatus.Value = "false";
                    xmlScheduleNode.Attributes.Append(xmlScheduleStatus);
                }
                // Any value other than "true" or "false" (case-insensitive) makes bool.Parse
                // throw.
                if ((bool.Parse(xmlScheduleNode.Attributes.GetNamedItem("ShowStatus").Value)))
                {
                    // The toolbar button and the container form's menu item are both kept in step
                    // with the saved status flag.
                    tiStatusButton.Checked = true;
                    ContainerForm.miReportSchedulerStatus.Checked = true;
                    // Pane 1 of the docking pane is the status pane: it is shown here when
                    // ShowStatus is true and closed in the else branch.
                    dayControl.axDockingPane1.ShowPane(1);
                    dayControl.Refresh();
                }
                else
                {
                    tiStatusButton.Checked = false;
                    ContainerForm.miReportSchedulerStatus.Checked = false;
                    // FindPane(1) is used here without a null check, so this line relies on pane 1
                    // existing in dayControl's docking pane.
                    dayControl.axDockingPane1.FindPane(1).Close();
                    // Besides closing the pane, the panel is hidden and both controls are
                    // refreshed so the calendar takes up the freed space.
                    dayControl.RCpanel.Visible = false;
                    dayControl.Refresh();
                    dayControl.mcDay.Refresh();
                }
                XmlAttribute xmlScheduleView = null;
                if (xmlScheduleNode.Attributes.GetNamedItem("ViewType") == null)
                {
                    xmlScheduleView = clsHelper.xmlPreference.CreateAttribute("ViewType");
                    xmlScheduleView.Value = "1";
                    xmlScheduleNode.Attributes.Append(xmlScheduleView);
                }
                // The view type goes to ShowSchedulerView as the raw attribute string; the default
                // is "1".
                ShowSchedulerView(xmlScheduleNode.Attributes.GetNamedItem("ViewType").Value);
             

                XmlNode xmlscheduleReportStatus = null;
                if (xmlScheduleNode.SelectSingleNode("ReportItem") == null)
                {
                    xmlscheduleReportStatus = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "ReportItem", null);
                    xmlScheduleNode.AppendChild(xmlscheduleReportStatus);
                }
                else
                {
                    xmlscheduleReportStatus = xmlScheduleNode.SelectSingleNode("ReportItem");
                }
                // The saved report-control text is read as-is; if the ReportItem element was just
                // created, it is an empty string.
                reportControlStatus = xmlscheduleReportStatus.InnerText;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Restores the archive list settings from the TreeViewArchive element: the format filter
        /// index, the sorted column and its sort order, and the display positions of the Name,
        /// DateRun, Operator and Type columns. Missing parts are created with defaults before they
        /// are read.
        /// </summary>
        private void getArchiveExpandedItems(XmlNode mainNode)
        {
            try
            {

                XmlNode xmlTreeNode = null;
                if (mainNode.SelectSingleNode("TreeViewArchive") == null)
                {
                    xmlTreeNode = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "TreeViewArchive", null);
                    mainNode.AppendChild(xmlTreeNode);
                }
                else
                {
                    xmlTreeNode = mainNode.SelectSingleNode("TreeViewArchive");
                }
                //Get the Filter column
                XmlAttribute xmlTreeItem = null;
                if (xmlTreeNode.Attributes.GetNamedItem("FormatFilter") == null)
                {
                    xmlTreeItem = clsHelper.xmlPreference.CreateAttribute("FormatFilter");
                    xmlTreeItem.Value = "0";
                    xmlTreeNode.Attributes.Append(xmlTreeItem);

                }
                // With the default "0", FilterFormatType is 0. It is pushed into tiFilterCombo
                // only when itemChecked is 103.
                FilterFormatType = int.Parse(xmlTreeNode.Attributes.GetNamedItem("FormatFilter").Value);
                if(itemChecked == 103)
                    tiFilterCombo.SelectedIndex = FilterFormatType;
               
                XmlNode xmlTreeViewNode = null;
                if (xmlTreeNode.SelectSingleNode("Sequence") == null)
                {
                    xmlTreeViewNode = AddSequenceNode(xmlTreeViewNode);
                    xmlTreeNode.AppendChild(xmlTreeViewNode);
                }
                else
                {
                    xmlTreeViewNode = xmlTreeNode.SelectSingleNode("Sequence");
                    // A Sequence element without an Operator attribute is removed and replaced by
                    // a newly built default one, so any ColumnName or ColumnSort it held is
                    // dropped. After this, all six attributes read below exist, unless a saved
                    // node has Operator but lacks another attribute; then GetNamedItem returns
                    // null and .Value throws.
                    if (xmlTreeViewNode.Attributes.GetNamedItem("Operator") == null)
                    {
                        xmlTreeNode.RemoveChild(xmlTreeViewNode);
                        xmlTreeViewNode = AddSequenceNode(xmlTreeViewNode);
                        xmlTreeNode.AppendChild(xmlTreeViewNode);
                    }

                }
                
                ColumnSortedName = xmlTreeViewNode.Attributes.GetNamedItem("ColumnName").Value;
                // The stored integer is cast to System.Windows.Forms.SortOrder, where 0 is None, 1
                // is Ascending and 2 is Descending. The default "0" therefore means unsorted.
                ColumnSortedOrder = (System.Windows.Forms.SortOrder)int.Parse(xmlTreeViewNode.Attributes.GetNamedItem("ColumnSort").Value);
                // Defaults from AddSequenceNode: Name 1, DateRun 2, Operator 3, Type 4.
                NameIndex = int.Parse(xmlTreeViewNode.Attributes.GetNamedItem("Name").Value);
                DateRunIndex = int.Parse(xmlTreeViewNode.Attributes.GetNamedItem("DateRun").Value);
                OperatorIndex = int.Parse(xmlTreeViewNode.Attributes.GetNamedItem("Operator").Value);
                TypeIndex = int.Parse(xmlTreeViewNode.Attributes.GetNamedItem("Type").Value);
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Builds a new, unattached Sequence element holding the default archive sort and column
        /// positions; the caller must append it. The argument's value is never read, because the
        /// parameter is overwritten right away with the new node.
        /// </summary>
        private static XmlNode AddSequenceNode(XmlNode sequenceItem)
        {
            try
            {
                sequenceItem = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "Sequence", null);
                // ColumnName defaults to "Name" and ColumnSort defaults to "0", which
                // getArchiveExpandedItems casts to SortOrder.None.
                XmlAttribute xmlFilterOpetatorColumnNo = clsHelper.xmlPreference.CreateAttribute("ColumnName");
                xmlFilterOpetatorColumnNo.Value = "Name";
                sequenceItem.Attributes.Append(xmlFilterOpetatorColumnNo);
                xmlFilterOpetatorColumnNo = null;
                XmlAttribute xmlFilterOpetatorColumnSort = clsHelper.xmlPreference.CreateAttribute("ColumnSort");
                xmlFilterOpetatorColumnSort.Value = "0";
                sequenceItem.Attributes.Append(xmlFilterOpetatorColumnSort);
                xmlFilterOpetatorColumnSort = null;
                XmlAttribute xmlName = clsHelper.xmlPreference.CreateAttribute("Name");
                xmlName.Value = "1";
                sequenceItem.Attributes.Append(xmlName);
                xmlName = null;
                XmlAttribute xmlDateRun = clsHelper.xmlPreference.CreateAttribute("DateRun");
                xmlDateRun.Value = "2";
                sequenceItem.Attributes.Append(xmlDateRun);
                xmlDateRun = null;
                XmlAttribute xmlOperator = clsHelper.xmlPreference.CreateAttribute("Operator");
                xmlOperator.Value = "3";
                sequenceItem.Attributes.Append(xmlOperator);
                xmlOperator = null;
                XmlAttribute xmlType = clsHelper.xmlPreference.CreateAttribute("Type");
                xmlType.Value = "4";
                sequenceItem.Attributes.Append(xmlType);
                xmlType = null;

                return sequenceItem;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Sets the form's starting view without reading preferences: it selects shortcut item 100,
        /// shows two expanded shortcut lines, selects the first tree root, and hides the month
        /// calendar. It needs trvMenu to have at least one root node; otherwise Nodes[0] throws.
        /// </summary>
        private void SetupOtherForm()
        {
            try
            {
                sbMain.Selected = sbMain.FindItem(100);
                sbMain.ExpandedLinesCount = 2;
                trvMenu.SelectedNode = trvMenu.Nodes[0];
                monthCalender.Visible = false;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Finds the Main element or creates one under preferenceNode. The "//Main" XPath searches
        /// the whole document, so a Main element anywhere is found. A new one, though, is always
        /// appended directly under the node passed in, which SetupFormPreference passes as the
        /// document element.
        /// </summary>
        private static XmlNode getMainNode(XmlNode preferenceNode)
        {
            try
            {
                XmlNode mainNode = null;
                if (preferenceNode.SelectSingleNode("//Main") == null)
                {
                    mainNode = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "Main", null);
                    preferenceNode.AppendChild(mainNode);
                }
                else
                {
                    mainNode = preferenceNode.SelectSingleNode("//Main");
                }
                // Clearing the parameter only affects this local copy; the caller's reference is
                // unchanged.
                preferenceNode = null;
                return mainNode;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Returns the saved Location attribute, trimmed, as text for clsHelper.getLocation to
        /// parse. If the attribute is missing, "{X=0,Y=0}" (Point's ToString format) is stored and
        /// returned, so the first run places the form at the screen origin.
        /// </summary>
        private string getLocation(XmlNode mainNode)
        {
            try
            {
                string location = null;
                if (mainNode.Attributes.GetNamedItem("Location") == null)
                {
                    XmlAttribute xmlLocation = clsHelper.xmlPreference.CreateAttribute("Location");
                    location = new System.Drawing.Point(0, 0).ToString();
                    xmlLocation.Value = location;
                    mainNode.Attributes.Append(xmlLocation);
                    xmlLocation = null;
                }
                else
                {
                    location = mainNode.Attributes.GetNamedItem("Location").InnerText.Trim();
                }

                mainNode = null;
                return location;

            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Returns the saved window state as an int. If the attribute is missing, the form's
        /// current WindowState is stored and returned, using the enum's own numbering (Normal 0,
        /// Minimized 1, Maximized 2). A non-numeric saved value makes int.Parse throw.
        /// </summary>
        private int getFormState(XmlNode mainNode)
        {
            try
            {
                int formState = 0;
                if (mainNode.Attributes.GetNamedItem("FormState") == null)
                {
                    XmlAttribute xmlState = clsHelper.xmlPreference.CreateAttribute("FormState");
                    // A switch is used rather than a cast; all three FormWindowState values are
                    // covered, so formState always gets the matching number.
                    switch (this.WindowState)
                    {
                        case FormWindowState.Maximized:
                            formState = 2;
                            break;
                        case FormWindowState.Minimized:
                            formState = 1;
                            break;
                        case FormWindowState.Normal:
                            formState = 0;
                            break;
                    }
                    xmlState.Value = formState.ToString();
                    mainNode.Attributes.Append(xmlState);
                    xmlState = null;
                }
                else
                {
                    formState = int.Parse(mainNode.Attributes.GetNamedItem("FormState").InnerText.Trim());
                }
                mainNode = null;
                return formState;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Returns the saved Size attribute, trimmed, as text for clsHelper.getSize. If the
        /// attribute is missing, the form's current size is stored in Size's ToString format, for
        /// example "{Width=800, Height=600}", so the first run keeps the size the form already has.
        /// </summary>
        private string getSize(XmlNode mainNode)
        {
            try
            {
                string size = null;
                if (mainNode.Attributes.GetNamedItem("Size") == null)
                {
                    XmlAttribute xmlSize = clsHelper.xmlPreference.CreateAttribute("Size");
                    size = this.Size.ToString();
                    xmlSize.Value = size;
                    mainNode.Attributes.Append(xmlSize);
                    xmlSize = null;
                }
                else
                {
                    size = mainNode.Attributes.GetNamedItem("Size").InnerText.Trim();
                }
                mainNode = null;
                return size;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Restores which shortcut-bar item is selected and how many lines are expanded, using the
        /// MainLeftButton element. Sets the itemChecked field that getScheduleItems and
        /// getArchiveExpandedItems test, and that SetupFormPreference uses to decide whether to
        /// restore the tree.
        /// </summary>
        private void setCheckedShortcutBar(XmlNode mainNode)
        {
            try
            {
                XmlNode xmlShortcutNode = null;
                int itemCount = 4;
                if (mainNode.SelectSingleNode("MainLeftButton") == null)
                {
                    xmlShortcutNode = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "MainLeftButton", null);
                    mainNode.AppendChild(xmlShortcutNode);
                }
                else
                {
                    xmlShortcutNode = mainNode.SelectSingleNode("MainLeftButton");
                }
                // When Checked is missing, "100" is written to the XML, but itemChecked keeps its
                // earlier value here; the range check below still forces any unsupported value to
                // 100.
                if (xmlShortcutNode.Attributes.GetNamedItem("Checked") == null)
                {
                    XmlAttribute xmlShortcutChecked = clsHelper.xmlPreference.CreateAttribute("Checked");
                    xmlShortcutChecked.Value = "100";
                    xmlShortcutNode.Attributes.Append(xmlShortcutChecked);
                    xmlShortcutChecked = null;
                }
                else
                {
                    itemChecked = int.Parse(xmlShortcutNode.Attributes.GetNamedItem("Checked").InnerText.Trim());
                }
                // Only ids 100, 102, 103 and 104 are accepted. For example, a saved "101" or "0"
                // falls back to 100, so FindItem is always asked for one of these four ids.
                if (itemChecked != 100 && itemChecked != 102 && itemChecked != 103 && itemChecked != 104)
                    itemChecked = 100;
                sbMain.Selected = sbMain.FindItem(itemChecked);
                // ItemCount defaults to 4 both in the local variable and in the attribute written
                // here, so a first run shows four expanded lines.
                if (xmlShortcutNode.Attributes.GetNamedItem("ItemCount") == null)
                {
                    XmlAttribute xmlShortcutItemCount = clsHelper.xmlPreference.CreateAttribute("ItemCount");
                    xmlShortcutItemCount.Value = "4";
                    xmlShortcutNode.Attributes.Append(xmlShortcutItemCount);
                    xmlShortcutItemCount = null;
                }
                else
                {
                    itemCount = int.Parse(xmlShortcutNode.Attributes.GetNamedItem("ItemCount").InnerText.Trim());
                }
                sbMain.ExpandedLinesCount = itemCount;
                xmlShortcutNode = null;
                mainNode = null;
            }
            catch (Exception caught)
            {
                throw (caught);
            }

        }

        /// <summary>
        /// Returns the saved shortcut-bar width, defaulting to 220 and writing that default if
        /// missing. Unlike the other helpers it does not create MainLeftButton, so it must run
        /// after setCheckedShortcutBar has made sure that element exists; otherwise xmlShortcutNode
        /// is null and the next line throws.
        /// </summary>
        private int getShortcutWidth(XmlNode mainNode)
        {
            try
            {
                int itemWidth = 220;
                XmlNode xmlShortcutNode = mainNode.SelectSingleNode("MainLeftButton");
                if (xmlShortcutNode.Attributes.GetNamedItem("Width") == null)
                {
                    XmlAttribute xmlShortcutItemCount = clsHelper.xmlPreference.CreateAttribute("Width");
                    xmlShortcutItemCount.Value = "220";
                    xmlShortcutNode.Attributes.Append(xmlShortcutItemCount);
                    xmlShortcutItemCount = null;
                }
                else
                {
                    itemWidth = int.Parse(xmlShortcutNode.Attributes.GetNamedItem("Width").InnerText.Trim());
                }
                mainNode = null;
                return itemWidth;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Restores the expand or collapse state of trvMenu from the TreeViewMenu element: first
        /// the root, then each first-level child named in ExpandedItem entries, then second-level
        /// children listed as SubExpandedItem under an expanded parent. Tree nodes are matched by
        /// key through the Nodes[string] indexer, which returns null for an unknown name, so saved
        /// names that no longer exist are skipped.
        /// </summary>
        private void getAvilableExpandedItems(XmlNode mainNode)
        {
            try
            {
                XmlNode xmlTreeNode = null;
                if (mainNode.SelectSingleNode("TreeViewMenu") == null)
                {
                    xmlTreeNode = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "TreeViewMenu", null);
                    mainNode.AppendChild(xmlTreeNode);
                }
                else
                {
                    xmlTreeNode = mainNode.SelectSingleNode("TreeViewMenu");
                }
                // The root expands by default; the attribute is written as "true" only when it was
                // missing.
                bool expandRoot = true;
                if (xmlTreeNode.Attributes.GetNamedItem("RootExpanded") == null)
                {
                    XmlAttribute xmlTreeItem = clsHelper.xmlPreference.CreateAttribute("RootExpanded");
                    xmlTreeItem.Value = "true";
                    xmlTreeNode.Attributes.Append(xmlTreeItem);
                    xmlTreeItem = null;
                }
                else
                {
                    expandRoot = bool.Parse(xmlTreeNode.Attributes.GetNamedItem("RootExpanded").Value);
                }
                if (expandRoot)
                {
                    trvMenu.Nodes[0].Expand();
                }
                else
                {
                    trvMenu.Nodes[0].Collapse();
                }
                // The root is selected after its expand state is set, so the tree starts with the
                // top node selected.
                trvMenu.SelectedNode = trvMenu.Nodes[0];
                XmlNode xmlTreeViewNode = null;
                if (xmlTreeNode.SelectSingleNode("ExpandedItems") == null)
                {
                    xmlTreeViewNode = clsHelper.xmlPreference.CreateNode(XmlNodeType.Element, "ExpandedItems", null);
                    xmlTreeNode.AppendChild(xmlTreeViewNode);
                }
                else
                {
                    xmlTreeViewNode = xmlTreeNode.SelectSingleNode("ExpandedItems");
                }

                // An element with no ExpandedItem children, including one just created, gives an
                // empty list, and only the root state above applies.
                XmlNodeList xmlTreeViewItems = xmlTreeViewNode.SelectNodes("ExpandedItem");

                for (int i = 0; i < xmlTreeViewItems.Count; i++)
                {
                    XmlNode xmlTreeViewItem = xmlTreeViewItems[i];
                    // Each ExpandedItem must have Expanded and Name attributes; a missing one
                    // makes GetNamedItem return null and the .Value access throw.
                    if (bool.Parse(xmlTreeViewItem.Attributes.GetNamedItem("Expanded").Value))
                    {
                        if (trvMenu.Nodes[0].Nodes.Count > 0 && trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value] != null)
                        {
                            trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value].Expand();
                        }
                        // Sub-items are applied only when their parent entry is marked expanded
                        // and the parent node still exists. Under a collapsed parent, saved
                        // sub-item states are ignored.
                        if (xmlTreeViewItem.SelectSingleNode("SubExpandedItem") != null && trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value] != null)
                        {
                            XmlNodeList xmlTreeSubItems = xmlTreeViewItem.SelectNodes("SubExpandedItem");
                            for (int j = 0; j < xmlTreeSubItems.Count; j++)
                            {
                                XmlNode xmlSubItem = xmlTreeSubItems[j];
                                if (bool.Parse(xmlSubItem.Attributes.GetNamedItem("Expanded").Value))
                                {
                                    // The child is looked up by its saved Name key inside the
                                    // parent found by the outer entry's Name; each lookup is
                                    // repeated rather than cached.
                                    if (trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value].Nodes[xmlSubItem.Attributes.GetNamedItem("Name").Value] != null)
                                    {
                                        trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value].Nodes[xmlSubItem.Attributes.GetNamedItem("Name").Value].Expand();
                                    }
                                }
                                else
                                {
                                    if (trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value].Nodes[xmlSubItem.Attributes.GetNamedItem("Name").Value] != null)
                                    {
                                        trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value].Nodes[xmlSubItem.Attributes.GetNamedItem("Name").Value].Collapse();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (trvMenu.Nodes[0].Nodes.Count > 0 && trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value] != null)
                        {
                            trvMenu.Nodes[0].Nodes[xmlTreeViewItem.Attributes.GetNamedItem("Name").Value].Collapse();
                        }
                    }
                }
                mainNode = null;
                xmlTreeViewItems = null;
                xmlTreeNode = null;
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }
        #endregion

        #region Add or remove last-save asterix
        /// <summary>
        /// Marks the form as having unsaved changes by adding " *" to the caption and enabling the
        /// container's save menu item and toolbar button. Calling it again while an asterisk is
        /// present changes nothing.
        /// </summary>
        public void addAsterix()
        {
            try
            {
                if (!this.Text.Contains("*"))
                {
                    this.Text += " *";
                    ContainerForm.miSaveMenu.Enabled = true;
                    ContainerForm.tiSave.Enabled = true;
                }
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        /// <summary>
        /// Clears the unsaved mark and disables both save controls. Replace removes every asterisk
        /// in the caption, not just the trailing one, and Trim then drops the leftover space; for
        /// example "Reports *" becomes "Reports ".Trim(), which is "Reports".
        /// </summary>
        public void removeAstrix()
        {
            try
            {
                if (this.Text.Contains("*"))
                {
                    this.Text = this.Text.Replace("*", "");
                    this.Text = this.Text.Trim();
                    ContainerForm.miSaveMenu.Enabled = false;
                    ContainerForm.tiSave.Enabled = false;
                }
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        #endregion
        #region File Type Format
        /// <summary>
        /// Used while grid cells are formatted: a raw cell value of "PDF" or "RPT" is shown as the
        /// translated name held in the PDF or RPT field. Setting FormattingApplied tells the grid
        /// to use the new value as-is. Null, empty and any other values are left for the grid's
        /// default formatting. Depends on TranslateFormItems having filled PDF and RPT.
        /// </summary>
        private void TypeFormat(DataGridViewCellFormattingEventArgs formatting)
        {
            try
            {
                if (formatting.Value != null && formatting.Value.ToString() != "")
                {
                    if (formatting.Value.ToString() == "PDF")
                    {
                        formatting.Value = PDF;
                        formatting.FormattingApplied = true;
                    }
                    else if (formatting.Value.ToString() == "RPT")
                    {
                        formatting.Value = RPT;
                        formatting.FormattingApplied = true;
                    }
                }
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }

        
        #endregion
        #region Load Schedule
        /// <summary>
        /// Applies the saved time scale to the combo, connects the day calendar to its data
        /// provider, and then loads the schedule status. GetAvailableSchedule decides which path
        /// runs. On false, the provider set from ConnectionString is created; if creation fails, it
        /// falls back to an empty connection string and opens that. On true, any open provider is
        /// saved and closed, then it is reattached, opened and populated.
        /// </summary>
        private void LoadSchedule()
        {
            try
            {
                // Raises tiScheduleCombo_SelectedIndexChanged if the index actually changes;
                // TimeScale must be 0 to 5 or this assignment throws.
                tiScheduleCombo.SelectedIndex = this.TimeScale;
                bool sNotEmpy = false;
                sNotEmpy = GetAvailableSchedule();
                // pCalendarData first takes the provider in place before SetDataProvider; the
                // branches below reassign it, so afterwards it holds the provider then in use.
                pCalendarData = dayControl.mcDay.DataProvider;
                dayControl.mcDay.SetDataProvider(ConnectionString);
                if (!sNotEmpy)
                {
                    pCalendarData = dayControl.mcDay.DataProvider;
                    if (!pCalendarData.Create())
                    {
                        dayControl.mcDay.SetDataProvider("");
                        dayControl.mcDay.DataProvider.Open();
                    }
                }
                else
                {
                    // Checks for null before IsOpen because the calendar may have no provider yet;
                    // an open one is saved before closing so its pending changes are written
                    // before it is replaced.
                    if (dayControl.mcDay.DataProvider != null && dayControl.mcDay.DataProvider.IsOpen)
                    {
                        dayControl.mcDay.DataProvider.Save();
                        dayControl.mcDay.DataProvider.Close();
                    }
                    dayControl.mcDay.SetDataProvider(ConnectionString);
                    dayControl.mcDay.DataProvider.Open();
                    pCalendarData = dayControl.mcDay.DataProvider;
                    // Populate is called only on this branch; the Create branch does not populate
                    // the calendar here.
                    dayControl.mcDay.Populate();

                }

                // Runs on both branches, after the provider has been set up.
                LoadExistingScheduleStatus();
            }
            catch (Exception caught)
            {
                throw (caught);
            }
        }
        #endregion

        #region Check Events Exists
        /// <summary>
        /// Always sets CheckedEventsMatch to true; nothing is actually checked.
        /// </summary>
        private void CheckEventsExists()
        {
            CheckedEventsMatch = true;
        }
        #endregion
    }
}
