/*
 * Handles the main form's menu, toolbar, context-menu and control events for the control, archive,
 * scheduler and report tabs. Most handlers do little work themselves: they hand the current
 * selection or state to other methods of the form, such as ExportReport, RunReport,
 * ScheduleNewReport or LoadExistingScheduleStatus. Any exception is caught and shown in a
 * MessageBox whose caption comes from clsHelper.getTranslation. Context-menu handlers shared by
 * trvMenu and lvMenu compare the type name of cmMenu.SourceControl to decide which control's
 * selection to read. The calendar handlers share the fields ContextEvent, hitTestDateTime and
 * m_LastEventID, which mouse-down and double-click fill before the edit and new handlers run.
 */
#region NameSpaces . .

using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

#endregion

namespace SRS_Reporting_Services_Server {
    #region frmMain_Class

    public partial class frmMain : Form {

        #region Context Menu

        #region Control Tab

        //***
        //
        //    '[ DESC ]'
        //      
        //          When the Export Report menu item is clicked
        //***
        private void tiExportReport_Click(object sender, System.EventArgs e) {
            // The toolbar button reads only trvMenu. With no selected node it silently does
            // nothing, where the context-menu version below would throw.
            try {
                if (trvMenu.SelectedNode != null) {
                    // The node's Name and Text become the two arguments, in that order, as in
                    // every report handler in this file.
                    ExportReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Export"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        //***
        //
        //     '[ DESC ]'
        //     
        //          When the Export Report menu item is clicked 
        //***
        private void cmExportReport_Click(object sender, System.EventArgs e) {
            try {
                // The exact runtime type name is compared, so a ListView or TreeView subclass
                // matches neither branch and the click does nothing. The items are read from the
                // fields lvMenu and trvMenu, not from SourceControl. With nothing selected,
                // SelectedItems[0] throws and the catch below shows that message.
                if (cmMenu.SourceControl.GetType().Name == "ListView") {
                    ExportReport(lvMenu.SelectedItems[0].Name, lvMenu.SelectedItems[0].Text);
                }

                if (cmMenu.SourceControl.GetType().Name == "TreeView") {
                    ExportReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            } catch (System.Exception ex) {
                // The caption is the same one the toolbar handler uses, so an error gives the same
                // dialog from either entry point.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Export"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //***
        //
        //    '[ DESC ]'
        //         
        //          When the Import Report menu item is clicked
        //***
        private void tiImportReport_Click(object sender, System.EventArgs e) {
            try {
                if (trvMenu.SelectedNode != null) {
                    // The guard mirrors tiExportReport_Click: Name and Text of the selected tree
                    // node, and nothing when no node is selected.
                    ImportReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        //***
        //
        //     '[ DESC ]'
        //          
        //          When the Import Report menu item is clicked
        //***
        private void cmImportReport_Click_1(object sender, System.EventArgs e) {
            try {
                // As in cmExportReport_Click, the exact type name picks the source, and an empty
                // ListView selection throws into the catch.
                if (cmMenu.SourceControl.GetType().Name == "ListView") {
                    ImportReport(lvMenu.SelectedItems[0].Name, lvMenu.SelectedItems[0].Text);
                }

                if (cmMenu.SourceControl.GetType().Name == "TreeView") {
                    ImportReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //***
        //
        //    '[ DESC ]'
        //          
        //          When the View/Edit Control Panel Export menu item is clicked
        //***
        private void cmReportControl_Click(object sender, System.EventArgs e) {
            try {
                // Neither trvMenu nor lvMenu is consulted here, so the item works the same
                // whichever control opened the menu.
                ShowControlFile(true);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Control Display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //***
        //
        //     '[ DESC ]'
        //          
        //          When the Design Form menu item is clicked
        //***
        private void cmDesignForm_Click(object sender, System.EventArgs e) {
            try {
                // The report is loaded before either DesignForm call, so a failure in
                // LoadTheReport skips the designer and lands in the catch below.
                LoadReportForDesignForm();
                if (cmMenu.SourceControl.GetType().Name == "ListView") {
                    DesignForm(lvMenu.SelectedItems[0].Name, lvMenu.SelectedItems[0].Text);
                }
                if (cmMenu.SourceControl.GetType().Name == "TreeView") {
                    DesignForm(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Design"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// LoadTheReport runs with isReportDesignFormCall set to true. The finally block puts the
        /// flag back to false even when LoadTheReport throws, so the flag is true only for the span
        /// of this call, and the exception still reaches the caller's catch.
        /// </summary>
        private void LoadReportForDesignForm() {
            try {
                isReportDesignFormCall = true;
                LoadTheReport();
            }
            finally {
                isReportDesignFormCall = false;
            }
        }

        //***
        //
        //    '[ DESC ]'
        //         
        //          When the Design Report menu item is clicked
        //***
        private void cmDesignReport_Click(object sender, System.EventArgs e) {
            try {
                // Both branches are tested independently, but a single source control can match at
                // most one of them.
                if (cmMenu.SourceControl.GetType().Name == "ListView") {
                    DesignReport(lvMenu.SelectedItems[0].Name, lvMenu.SelectedItems[0].Text);
                }

                if (cmMenu.SourceControl.GetType().Name == "TreeView") {
                    DesignReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Run Report from list
        /// </summary>
        private void cmRunReport_Click(object sender, System.EventArgs e) {
            try {
                // An empty ListView selection or a null tree node throws here, and the caption
                // below reports it.
                if (cmMenu.SourceControl.GetType().Name == "ListView") {
                    RunReport(lvMenu.SelectedItems[0].Name, lvMenu.SelectedItems[0].Text);
                }
                
                if (cmMenu.SourceControl.GetType().Name == "TreeView") {
                    RunReport(trvMenu.SelectedNode.Name, trvMenu.SelectedNode.Text);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on report run"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion // Control Tab

        #region Archive Tab

        /// <summary>
        /// AfterSelect also fires when code sets SelectedNode, as trvArchive_MouseUp does, so
        /// ArchiveSelected runs for mouse-driven selections too.
        /// </summary>
        private void trvArchive_AfterSelect(object sender, TreeViewEventArgs e) {
            try {
                if (e.Node != null) {
                    ArchiveSelected(e.Node);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// StoreReportControlSettings runs on every mouse-up, before and regardless of whether a
        /// node is under the pointer.
        /// </summary>
        private void trvArchive_MouseUp(object sender, MouseEventArgs e) {
            try {
                StoreReportControlSettings();
                // MouseEventArgs X and Y are already client coordinates of trvArchive, which is
                // what GetNodeAt expects.
                System.Drawing.Point pLoc = new Point(e.X, e.Y);
                TreeNode tmpNode          = trvArchive.GetNodeAt(pLoc);
                // A click on empty space keeps the previous selection. Hitting a node with any
                // button, including the right, selects it, and the change raises AfterSelect.
                if (tmpNode != null) {
                    trvArchive.SelectedNode = tmpNode;
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Select"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmArchiveShow_Click(object sender, EventArgs e) {
            try {
                // Opens the row wndReportControl_RowRClick remembered, as a double-click on it does.
                if (rightClickReportItem != null) {
                    // With no remembered row the click does nothing.
                    srsRcArchive.ShowRow(rightClickReportItem.row);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Archive Display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgArchive_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { }

        private void dgArchive_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) { }

        private void dgArchive_KeyUp(object sender, KeyEventArgs e) { }

        /// <summary>
        /// SelectedIndex is passed unchanged, so the combo's item order must match the codes the
        /// menu handlers below use: 0 all formats, 1 PDF, 2 RPT. The check marks on the cmArchive
        /// and ContainerForm items are not updated from here.
        /// </summary>
        private void tiFilterCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                ToolStripComboBox comboBox = (ToolStripComboBox)sender;
                ChangeFilterFormatType(comboBox.SelectedIndex);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on filter type archive"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The three format handlers behave like a radio group. Each checks exactly one of the
        /// three items, both in this form's context menu and in ContainerForm's menu, so the two
        /// menus always agree. Each then applies the matching filter code.
        /// </summary>
        private void cmArchiveAllFormats_Click(object sender, System.EventArgs e) {
            try {
                cmArchiveAllFormats.Checked = true;
                cmArchivePDF.Checked        = false;
                cmArchiveRPT.Checked        = false;

                ContainerForm.miArchiveAllFormats.Checked = true;
                ContainerForm.miArchivePDF.Checked        = false;
                ContainerForm.miArchiveRPT.Checked        = false;

                // 0 is the all-formats code, the same value the combo's first item yields.
                ChangeFilterFormatType(0);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on filter type archive"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmArchivePDF_Click(object sender, System.EventArgs e) {
            try {
                cmArchiveAllFormats.Checked = false;
                cmArchivePDF.Checked        = true;
                cmArchiveRPT.Checked        = false;

                ContainerForm.miArchiveAllFormats.Checked   = false;
                ContainerForm.miArchivePDF.Checked          = true;
                ContainerForm.miArchiveRPT.Checked          = false;

                // 1 is the PDF code, matching the combo's second item.
                ChangeFilterFormatType(1);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on filter type archive"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmArchiveRPT_Click(object sender, System.EventArgs e) {
            try {
                cmArchiveAllFormats.Checked = false;
                cmArchivePDF.Checked        = false;
                cmArchiveRPT.Checked        = true;

                ContainerForm.miArchiveAllFormats.Checked   = false;
                ContainerForm.miArchivePDF.Checked          = false;
                ContainerForm.miArchiveRPT.Checked          = true;

                // 2 is the RPT code, matching the combo's third item.
                ChangeFilterFormatType(2);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on filter type archive"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tiPurgeArchive_Click(object sender, System.EventArgs e) {
            try {
                // Any failure inside PurgeArchive surfaces only as this message box. Nothing is
                // retried or rolled back here.
                PurgeArchive();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on archive purge"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion // Archive Tab

        #region Scheduler Tab

        private void tiScheduleNew_Click(object sender, System.EventArgs e) {
            try {
                // mcDay_DblClick also reaches this handler when the double-click hits no event.
                ScheduleNewReport();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on new report schedule"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        //***
        //
        //    '[ DESC ]'
        //         
        //          When the Time scale is changed on the Scheduled tab
        //***
        private void tiScheduleCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                // The selected index is not read here; ChangeTimeScale is called with no
                // arguments.
                ChangeTimeScale();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Time Scale change"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void tiScheduleEdit_Click(object sender, System.EventArgs e) {
            try {
                // mcDay_DblClick calls this handler after setting ContextEvent to the
                // double-clicked event.
                ScheduledReportEdit();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on edit scheduled report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tiScheduleDelete_Click(object sender, System.EventArgs e) {
            try {
                ScheduledReportDelete();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on delete scheduled report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       
        //***
        //
        //    '[ DESC ]'
        //          Context menu clicked MouseDownEvent
        //***
        private void mcDay_MouseDownEvent(object sender, AxXtremeCalendarControl._DCalendarControlEvents_MouseDownEvent e) {
            try {
                // Without scheduling permission the handler returns before the hit test, so
                // hitTestDateTime and ContextEvent keep their previous values and no menu appears.
                if (!clsHelper.allowedToSchedule) {
                    return;
                }

                // HitTest takes no arguments here and reports what lies under the current mouse
                // position in the active day, week or month view.
                XtremeCalendarControl.CalendarHitTestInfo hTest = dayControl.mcDay.ActiveView.HitTest();

                // The hit date and time is stored on every permitted press of any button, before
                // knowing whether an event or a day was hit.
                hitTestDateTime                           = hTest.HitDateTime;

                // Cursor.Position is in screen coordinates. It is converted to this form's client
                // coordinates because cmSchedule.Show(this, point) places the menu relative to
                // this form.
                System.Drawing.Point pPoint               = new Point(Cursor.Position.X, Cursor.Position.Y);
                pPoint                                    = this.PointToClient(pPoint);

                // When an event is hit, the schedule items are enabled and ContextEvent is set
                // even on a left press. Only e.button 2, the right button in the control's COM
                // button flags, opens the menu.
                if (hTest.ViewEvent != null) {
                    // 'Event is hit'
                    EnableScheduleItems(true);
                    ContextEvent = hTest.ViewEvent.Event;
                    if (e.button == 2) {
                        cmSchedule.Show(this, pPoint);
                    }
                }
                else if (hTest.HitCode != XtremeCalendarControl.CalendarHitTestCode.xtpCalendarHitTestUnknown) {
                    // 'Day is hit'
                    EnableScheduleItems(false);
                    if (e.button == 2) {
                        cmSchedule.Show(this, pPoint);
                    }
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on context menu"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mcDay_EventChanged(object sender, AxXtremeCalendarControl._DCalendarControlEvents_EventChangedEvent e) {
            try {
                // The event ID supplied by the calendar is handed on as is; mcDay_PatternChanged
                // instead passes 0 after setting ContextEvent.
                EventChanged(e.eventID);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Schedule change"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mcDay_PatternChanged(object sender, AxXtremeCalendarControl._DCalendarControlEvents_PatternChangedEvent e) {
            try {

                // The pattern is looked up by the changed pattern's ID. Its exceptions are scanned
                // for the first one whose Id equals m_LastEventID. For example, with exception IDs
                // 5, 8 and 12 and m_LastEventID 8, the match is at i = 1: ContextEvent becomes
                // that exception, EventChanged(0) runs, and the loop stops.
                XtremeCalendarControl.CalendarRecurrencePattern recurrencePattern = pCalendarData.GetRecurrencePattern(e.patternID);

                for (int i = 0; i < recurrencePattern.Exceptions.Count; i += 1) {

                    if (recurrencePattern.Exceptions.get_Event(i).Id == m_LastEventID) {
                        ContextEvent = recurrencePattern.Exceptions.get_Event(i);
                        EventChanged(0);
                        break;
                    }
                }

                // The reset happens whether or not a match was found, so the same ID cannot match
                // again on a later pattern change.
                m_LastEventID = 0;

            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Schedule change"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mcDay_PrePopulate(object sender, AxXtremeCalendarControl._DCalendarControlEvents_PrePopulateEvent e) {
            try {
                // The whole event argument object is passed on, so SchedulePrepopulate can read or
                // change what the control is about to display.
                SchedulePrepopulate(e);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Schedule Populate"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mcDay_BeforeEditOperation(object sender, AxXtremeCalendarControl._DCalendarControlEvents_BeforeEditOperationEvent e) {
            try {
                // While the calendar performs an edit operation, the event items, the toolbar's
                // create button and the cmScheduleReport menu item are all turned off.
                EnableScheduleItems(false);
                // Items[10] (Create Schedule) is chosen by position, so reordering the toolbar changes
                // which button gets disabled here.
                tsSchedule.Items[10].Enabled = false;
                cmScheduleReport.Enabled = false;
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Edit"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mcDay_DblClick(object sender, System.EventArgs e) {
            try {
                // The same permission check as mcDay_MouseDownEvent. Without permission a
                // double-click neither creates nor edits anything.
                if (!clsHelper.allowedToSchedule) {
                    return;
                }
                // ' Get the ViewEvent or ViewDay the user dbl-clicked (may be null)'
                XtremeCalendarControl.CalendarHitTestInfo hTest = dayControl.mcDay.ActiveView.HitTest();
                try {
                    // Events for the hit day are loaded before they are used. If this throws, for
                    // instance when the hit carries no day, the error is swallowed, and only then
                    // is hitTestDateTime refreshed from this hit test. On success the field keeps
                    // what mcDay_MouseDownEvent last stored.
                    if (hTest.HitCode != XtremeCalendarControl.CalendarHitTestCode.xtpCalendarHitTestUnknown) {
                        //' Make sure the Days events are retrieved before we use them'
                        dayControl.mcDay.DataProvider.RetrieveDayEvents(hTest.ViewDay.Date);
                    }
                } catch (System.Exception) {

                    hitTestDateTime = hTest.HitDateTime;
                }


                // No event under the pointer, whether over an empty day or over an unknown area,
                // counts as a request for a new schedule.
                if (hTest.ViewEvent == null) {

                    tiScheduleNew_Click(this, new System.EventArgs());

                }
                else {
                    //' An Event was double-clicked - edit it'
                    ContextEvent = hTest.ViewEvent.Event;
                    // ContextEvent is set first because the edit goes through the shared field
                    // rather than an argument. The called handler has its own try/catch, so its
                    // errors show its own caption.
                    tiScheduleEdit_Click(this, new System.EventArgs());


                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on scheduled report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void mcDay_MouseMoveEvent(object sender, AxXtremeCalendarControl._DCalendarControlEvents_MouseMoveEvent e) {
            try {
                // The form's cursor is reset on every move and is changed only during a drag with
                // button 1.
                Cursor                           = Cursors.Default;

                if (e.button != 1) {
                    return;
                }
                // Only negative coordinates, left of or above the control, show the No cursor. For
                // example, a drag to x = -3 shows it, while moving past the right or bottom edge
                // does not.
                if (e.x < 0) {
                    Cursor = Cursors.No;
                    return;
                }

                if (e.y < 0) {
                    Cursor = Cursors.No;
                    return;
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on mouse move"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void mcDay_ViewChanged(object sender, System.EventArgs e) {
            try {

                // The caption button is disabled first and re-enabled only for the timeline view,
                // so every other view leaves it off.
                tiShowCaption.Enabled = false;

                //' Light up the toolstrip buttons depending on the new ViewType'
                tiDayView.Checked = dayControl.mcDay.ViewType == XtremeCalendarControl.CalendarViewType.xtpCalendarDayView;
                // Each button is checked by comparing against one view type. At most one of the
                // three is checked, and none are for the work-week or timeline views.
                tiWeekView.Checked = dayControl.mcDay.ViewType == XtremeCalendarControl.CalendarViewType.xtpCalendarWeekView;
                tiMonthView.Checked = dayControl.mcDay.ViewType == XtremeCalendarControl.CalendarViewType.xtpCalendarMonthView;

                if (dayControl.mcDay.ViewType == XtremeCalendarControl.CalendarViewType.xtpCalendarTimeLineView) {
                    tiShowCaption.Enabled = true;

                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on view change"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Report Tab

        //***
        // 
        //    '[ DESC ]'
        //          Double clicked a report tab row
        //***
        private void mcReport_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e) {
            try {
                // Columns 4 and 3 of the row's record become the first two arguments. The record's
                // Tag, or an empty string when it is null, becomes the third. A null cell Value
                // throws on ToString and is reported below.
                if (e.item.Record.Tag != null) {
                    DisplayScheduledReport(e.row.Record[4].Value.ToString(), e.row.Record[3].Value.ToString(), e.item.Record.Tag.ToString());
                }
                else {
                    DisplayScheduledReport(e.row.Record[4].Value.ToString(), e.row.Record[3].Value.ToString(), "");
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on report display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //***
        //
        //    '[ DESC ]'
        //          On RightCick on a Schedule report
        //***
        private void mcReport_RowRClick(object sender, AxXtremeReportControl._DReportControlEvents_RowRClickEvent e) {
            try {
                // Group rows and a missing row are ignored, so no menu appears for them.
                if (e.row != null && !e.row.GroupRow) {
                    System.Drawing.Point pPoint = new Point(Cursor.Position.X, Cursor.Position.Y);
                    pPoint                      = this.PointToClient(pPoint);
                    // The calendar's create, edit and delete items are hidden and the status items
                    // are shown, so the shared cmSchedule menu offers only actions for status
                    // rows.
                    cmScheduleReport.Visible    = false;
                    cmScheduleEdit.Visible      = false;
                    cmScheduleDelete.Visible    = false;
                    cmDeleteScheduled.Visible   = true;
                    cmDeleteScheduled.Enabled   = true;
                    cmRefreshStatus.Visible     = true;
                    cmClearStatus.Visible       = true;
                    cmDeleteScheduled.Enabled   = true;

                    // && binds tighter than ||, so deletion is disabled when column 0 is empty and
                    // either column 2 or column 3 is empty. For example, "" / "x" / "" in columns
                    // 0, 2 and 3 disables it, while any non-empty column 0 keeps it enabled.
                    if (e.row.Record[0].Value.ToString() == "" && e.row.Record[2].Value.ToString() == "" || e.row.Record[3].Value.ToString() == "" && e.row.Record[0].Value.ToString() == "") {
                        cmDeleteScheduled.Enabled = false;
                    }

                    // The menu opens at the cursor position converted to form coordinates, as in
                    // mcDay_MouseDownEvent.
                    cmSchedule.Show(this, pPoint);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on context menu"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mcReport_ColumnClick(object sender, AxXtremeReportControl._DReportControlEvents_ColumnClickEvent e) { }

        private void mcReport_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e) { }

        #endregion

        private void monthCalender_SelectionChanged(object sender, EventArgs e) {
            try {
                //' Establish the position of the MonthCalendar control.
                //' Disable the appropriate menu commands.
                EnableScheduleItems(false);
                System.Drawing.Point pPoint                = new Point(Cursor.Position.X, Cursor.Position.Y);
                pPoint                                     = this.PointToClient(pPoint);
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on context menu"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmScheduleReport_Click(object sender, System.EventArgs e) {
            try {
                // Same action as the toolbar's tiScheduleNew_Click, reached from the context menu.
                ScheduleNewReport();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on new report schedule"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmScheduleEdit_Click(object sender, System.EventArgs e) {
            try {
                // Same action as the toolbar's edit button, working on whatever ContextEvent
                // holds.
                ScheduledReportEdit();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on edit scheduled report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmScheduleDelete_Click(object sender, System.EventArgs e) {
            try {
                // Same action as the toolbar's delete button.
                ScheduledReportDelete();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on delete scheduled report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmDeleteScheduled_Click(object sender, System.EventArgs e) {
            try {
                // The right-clicked row is the selected one; a group row stands for its first report row.
                XtremeReportControl.ReportRow reportRow = dayControl.mcReport.SelectedRows[0];
                // GetReportRow may replace reportRow through the ref parameter, so the row removed
                // next can differ from the one selected.
                GetReportRow(ref reportRow);
                RemoveScheuleStatusItem(reportRow);
                // The status list is reloaded after the removal so the grid reflects what is left.
                LoadExistingScheduleStatus();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on delete scheduled report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmRefreshStatus_Click(object sender, System.EventArgs e) {
            try {
                LoadExistingScheduleStatus();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on scheduled status display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmClearStatus_Click(object sender, System.EventArgs e) {
            try {
                // The message text is looked up by code through clsHelper.getError. Button2 makes
                // No the default, so pressing Enter does not clear anything.
                System.Windows.Forms.DialogResult response = MessageBox.Show(clsHelper.getError("420046"), clsHelper.getTranslation("Confirm Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (response == DialogResult.No) {
                    return;
                }
                // Every run goes, with the reports the runs stored.
                foreach (System.Xml.XmlNode report in xmlStoredList.SelectNodes("//StoredList/Reports/Report[@Name]")) {
                    RemoveStoredReport(report.Attributes.GetNamedItem("Name").Value);
                }
                // RemoveAll clears the root element's children and attributes but keeps the root,
                // so the saved list is an empty StoredList document rather than no document.
                xmlStoredList.DocumentElement.RemoveAll();
                SaveStoredList();
                LoadExistingScheduleStatus();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on clear scheduled report"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void tiStatusButton_Click(object sender, System.EventArgs e) {
            try {
                // ShowScheduleStatus gets no arguments, so what it shows does not depend on any
                // selection in this handler.
                ShowScheduleStatus();
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on scheduled status display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tiMonthView_Click(object sender, System.EventArgs e) {
            try {
                // The three view buttons differ only in the string argument they pass to
                // ShowSchedulerView.
                ShowSchedulerView("31");
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on view display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tiWeekView_Click(object sender, System.EventArgs e) {
            try {
                ShowSchedulerView("7");
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on view display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tiDayView_Click(object sender, System.EventArgs e) {
            try {
                ShowSchedulerView("1");
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on view display"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tiShowCaption_Click(object sender, System.EventArgs e) {
            try {
                // The caption bar and its date label are turned on, and then the calendar switches
                // to the work-week view.
                dayControl.mcDay.ShowCaptionBarDateLabel    = true;
                dayControl.mcDay.ShowCaptionBar             = true;
                dayControl.mcDay.ViewType                   = XtremeCalendarControl.CalendarViewType.xtpCalendarWorkWeekView;
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Show Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the same two caption properties as tiShowCaption_Click without changing the view
        /// type. The bare throw passes any error to the caller with its stack trace intact.
        /// </summary>
        private void ShowCaptionOnCalendar(){
            try {
                dayControl.mcDay.ShowCaptionBarDateLabel = true;
                dayControl.mcDay.ShowCaptionBar = true;
            } catch (System.Exception) {
                throw;
            }
        }

        #endregion

        #region Control Tab Menu 

        private void cmDefPaperSizeDefault_Click(object sender, System.EventArgs e) {
            try {
                // A click on an option that is already checked does nothing. Otherwise the
                // paper-size code (0 default, 1 letter, 2 A4) is applied to the selected tree
                // node's Name. A null SelectedNode throws into the catch below.
                if (!cmDefPaperSizeDefault.Checked) {
                    clsHelper.ChangePaperSize(0, trvMenu.SelectedNode.Name);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on paper size selection"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmDefPaperSizeLetter_Click(object sender, System.EventArgs e) {
            try {
                if (!cmDefPaperSizeLetter.Checked) {
                    // 1 is the letter code; the guard against an already checked item is the same
                    // as for the default size.
                    clsHelper.ChangePaperSize(1, trvMenu.SelectedNode.Name);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on paper size selection"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmDefPaperSizeA4_Click(object sender, System.EventArgs e) {
            try {
                if (!cmDefPaperSizeA4.Checked) {
                    // 2 is the A4 code, applied to the same selected node.
                    clsHelper.ChangePaperSize(2, trvMenu.SelectedNode.Name);
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on paper size  selection"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmAddNewFolder_Click(object sender, System.EventArgs e) {
            try {
                // Nothing happens unless a node is selected in trvMenu. AddAvailFolder itself
                // receives no argument.
                if (trvMenu.SelectedNode != null) {
                    AddAvailFolder();
                }
            } catch (System.Exception ex) {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Add"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// A "*" in the form title is what triggers ValidateSaveForm, and its result is returned.
        /// Without it the method returns false without asking anything.
        /// </summary>
        private bool ClosingForm(FormClosingEventArgs e) {
            try {
                bool result = false;
                if (this.Text.Contains("*")) {
                    result = ValidateSaveForm();
                }
                e           = null;
                return result;
            } catch (System.Exception ex) {
                throw ex;
            }
        }
    }

    #endregion

}
