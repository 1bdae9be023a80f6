/*
 * Wraps an ActiveX report grid in a Windows Forms user control and adds a column context menu,
 * keyboard shortcuts and two ways of acting on a row. A mouse-down records the pointer position
 * and sets the menu's check marks from the clicked column and the grid's paint settings. A column
 * click that follows stores that column in TrackingColumn and opens the menu there, so the
 * alignment, grouping and removal items act on it. Double-click or Enter either hands the first
 * cell back to a browse target and closes the search form, or, for archive rows, builds an XML
 * query, downloads the file into a new temp folder and previews it when it is a PDF.
 */
namespace SRS_Reporting_Services_Server.BELMEVELReportControl
{
    using AxXtremeReportControl;
    using SRS_Reporting_Services_Server;
    using SRS_Reporting_Services_Server.Search;
    using SRS_Reporting_Services_Server.TaskPanes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using XtremeReportControl;

    /// <summary>
    /// Holds the grid, its context menu and the browse-mode targets. The host sets the public
    /// fields before use, and the event handlers below read them, so a missing target only shows up
    /// when a row is acted on.
    /// </summary>
    public class BELMEVELReportControl : UserControl
    {
        /// <summary>
        /// Selects the browse target. When it equals "L", a picked value goes into textBox. Any
        /// other value sends it into _BrowseButtonParent, either through GetEccRevRel or into the
        /// single control named by ActualTextBoxName.
        /// </summary>
        public string controlType = string.Empty;
        /// <summary>
        /// Last mouse-down point, in this user control's client coordinates. ColumnClick opens the
        /// context menu at this point, and UpdateContextMenu hit-tests it to find the column whose
        /// settings the check marks show.
        /// </summary>
        public Point CurrentMousePosition;
        /// <summary>
        /// Backing field for ContainerForm. Archive display uses it as the status-bar target and as
        /// MDI parent of the PDF preview, and DAT rows write CurrentYearMonth to it, so it must be
        /// set before archive rows are activated.
        /// </summary>
        private frmContainer _frmContainerForm;
        /// <summary>
        /// Field chooser window, kept after it opens so a second click on the menu item can bring
        /// the open window forward instead of creating another.
        /// </summary>
        public frmFieldChooser afrmFieldChooser;
        /// <summary>
        /// Filter window, kept after it opens so a second Filter Rows click or Ctrl+F selects the
        /// open window instead of creating a new one.
        /// </summary>
        private frmFilterRows afrmFilterRows;
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Used in browse mode when controlType is not "L". True sends the pick through
        /// GetEccRevRel, which fills several fields by column Tag. False writes only the first cell
        /// into the control named by ActualTextBoxName.
        /// </summary>
        public bool IsEccItem;
        /// <summary>
        /// Search window that hosts this grid in browse mode. Escape closes it, and a browse pick
        /// by double-click or Enter closes it after writing the value, with no null check, so
        /// browse mode needs it set.
        /// </summary>
        public frmSearch _frmSearch;
        /// <summary>
        /// Names of the controls in _BrowseButtonParent that GetEccRevRel fills from the columns
        /// tagged "Release" and "Version".
        /// </summary>
        public string EccRelName = string.Empty;
        public string EccRevName = string.Empty;
        private ColorDialog colorDialog1;
        private ToolStripMenuItem fieldChooserToolStripMenuItem;
        private ToolStripMenuItem filterTextToolStripMenuItem;
        private ToolStripMenuItem groupByBoxToolStripMenuItem;
        private ToolStripMenuItem groupByFieldToolStripMenuItem;
        private ToolStripMenuItem removeColumnToolStripMenuItem;
        private ToolStripMenuItem bestFitToolStripMenuItem;
        private ToolStripMenuItem alignmentToolStripMenuItem;
        private ToolStripMenuItem leftToolStripMenuItem;
        private ToolStripMenuItem rightToolStripMenuItem;
        private ToolStripMenuItem centreToolStripMenuItem;
        private ToolStripMenuItem automaticColumnSizingToolStripMenuItem;
        private ToolStripMenuItem autoToolStripMenuItem;
        private ToolStripMenuItem multiToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem customizeToolStripMenuItem;
        private ToolStripMenuItem autoFormatToolStripMenuItem;
        private ToolStripMenuItem none0ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem gridLineStylesToolStripMenuItem;
        private ToolStripMenuItem horizontalToolStripMenuItem;
        private ToolStripMenuItem verticalToolStripMenuItem;
        private ToolStripMenuItem noGridLinesToolStripMenuItem;
        private ToolStripMenuItem vertsmallDotsToolStripMenuItem;
        private ToolStripMenuItem largeDotsToolStripMenuItem;
        private ToolStripMenuItem dashesToolStripMenuItem;
        private ToolStripMenuItem solidToolStripMenuItem;
        private ToolStripMenuItem noGirdLinesToolStripMenuItem;
        private ToolStripMenuItem smallDotsToolStripMenuItem;
        private ToolStripMenuItem largeDotsToolStripMenuItem1;
        private ToolStripMenuItem dashesToolStripMenuItem1;
        private ToolStripMenuItem solidToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// Column whose header was clicked last, set by ColumnClick. The alignment, group-by-field
        /// and remove-column handlers act on it and return without doing anything while it is null.
        /// </summary>
        public ReportColumn TrackingColumn;
        /// <summary>
        /// Browse target used when controlType is "L". It receives the first cell of the first
        /// selected row.
        /// </summary>
        public TextBox textBox;
        private ToolStripMenuItem resetViewToolStripMenuItem;
        /// <summary>
        /// The ActiveX report grid, docked to fill this control. Every menu handler reads or
        /// changes its settings, and its events drive the row and key handling below.
        /// </summary>
        public AxReportControl wndReportControl;

        /// <summary>
        /// Container whose Controls collection is indexed by name to find browse targets. The
        /// string indexer returns null for a name it does not hold, and setting Text on that null
        /// then throws; the row handlers catch the exception and show it in a message box.
        /// </summary>
        public Control _BrowseButtonParent { get; set; }
        /// <summary>
        /// Name of the single control in _BrowseButtonParent that receives the first cell when
        /// IsEccItem is false.
        /// </summary>
        public string ActualTextBoxName { get; set; }

        /// <summary>
        /// Exposes the container form used for status messages, MDI parenting of previews and the
        /// year-month selection made by DAT rows.
        /// </summary>
        public frmContainer ContainerForm
        {
            get
            {
                return this._frmContainerForm;
            }
            set
            {
                this._frmContainerForm = value;
            }
        }

        //--------------------------------------------------------------------------------------
        // Construct REportControl
        //--------------------------------------------------------------------------------------
        public BELMEVELReportControl()
        {
            // Must run first: it creates wndReportControl and the menu items, and the lines below
            // configure the grid it creates.
            this.InitializeComponent();
            // Enables column removal, resizing and reordering, shows the header, hides the group
            // box and sets the Office 2007 header style. LoadSettings, Reset View and the menu
            // toggles can change any of these later.
            this.wndReportControl.AllowColumnRemove = true;
            this.wndReportControl.AllowColumnResize = true;
            this.wndReportControl.AllowColumnReorder = true;
            this.wndReportControl.ShowHeader = true;
            this.wndReportControl.ShowGroupBox = false;
            this.wndReportControl.PaintManager.ColumnStyle = XTPReportColumnStyle.xtpColumnOffice2007;
        }

        private void wndReportControl_RowRClick(object sender, _DReportControlEvents_RowRClickEvent e)
        {
        }

        //--------------------------------------------------------------------------------------
        // Track the current mosue position for the context menu
        //--------------------------------------------------------------------------------------
        private void wndReportControl_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
        {
            // These two writes are replaced by the next line. It offsets the grid's event point by
            // the grid's Left and Top to turn grid coordinates into user-control coordinates. With
            // the grid docked to fill, the offset is normally zero, so a click at (30, 12) stays
            // (30, 12).
            this.CurrentMousePosition.X = e.x;
            this.CurrentMousePosition.Y = e.y;

            this.CurrentMousePosition = new Point(e.x + this.wndReportControl.Left, e.y + this.wndReportControl.Top);
            // Refreshes the check marks on every mouse-down, so they already match the clicked
            // column when a ColumnClick opens the menu.
            this.UpdateContextMenu(this.CurrentMousePosition);
        }

        //--------------------------------------------------------------------------------------
        // Track the culumn selected for the context menu
        //--------------------------------------------------------------------------------------
        private void wndReportControl_ColumnClick(object sender, _DReportControlEvents_ColumnClickEvent e)
        {
            // ColumnClick arrives after the mouse-down of the same click, so CurrentMousePosition
            // already holds this click's point and the menu opens where the header was clicked.
            this.TrackingColumn = e.column;
            this.contextMenuStrip1.Show(this, this.CurrentMousePosition);
        }

        //--------------------------------------------------------------------------------------
        // Keydown striciks to enable various functions on the report control
        //--------------------------------------------------------------------------------------
        private void wndReportControl_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            // shift is a modifier mask (1 Shift, 2 Ctrl, 4 Alt) and keyCode a Windows virtual-key
            // code. Ctrl+F (2, 70) opens Filter Rows, Ctrl+Shift+V (3, 86) toggles headers and
            // Shift+Alt+F5 (5, 0x74) best-fits columns. These match the ShortcutKeys set on those
            // menu items.
            if (e.shift == 2)
            {
                if (e.keyCode == 70)
                {
                    this.ShowFilterTextBox();
                }
            }
            else if (e.shift == 3)
            {
                if (e.keyCode == 86)
                {
                    this.ShowHeaders();
                }
            }
            else if ((e.shift == 5) && (e.keyCode == 0x74))
            {
                this.BestFit();
            }

            // Tested outside the chain above. Ctrl+F1 (2, 0x70) opens the context menu at the
            // screen cursor, using the screen-coordinate overload of Show rather than
            // CurrentMousePosition. TrackingColumn keeps whatever column was clicked last.
            if ((e.shift == 2) && (e.keyCode == 0x70))
            {
                Point p = MousePosition;
                Point pt = new Point(p.X, MousePosition.Y);
                this.contextMenuStrip1.Show(pt);
            }
        }

        //--------------------------------------------------------------------------------------
        // Close the search form on Esc key down event
        //--------------------------------------------------------------------------------------
        private void BELMEVELReportControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the hosting search window, but only if one was assigned; without one
            // the key does nothing here.
            if (e.KeyCode == Keys.Escape && _frmSearch != null)
                _frmSearch.Close();
        }

        private void BELMEVELReportControl_MouseDown(object sender, MouseEventArgs e)
        {


        }
        private void wndReportControl_Enter(object sender, EventArgs e)
        {
        }


        private void wndReportControl_MouseMoveEvent(object sender, _DReportControlEvents_MouseMoveEvent e)
        {
            // Repaints the grid on every mouse move over it.
            this.wndReportControl.Refresh();
        }

        //--------------------------------------------------------------------------------------
        // Identify the double clikced row and the data associated to it on the BELMEVELReportControl
        //--------------------------------------------------------------------------------------
        private void wndReportControl_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            try
            {
                // SCHEDULER and QuickView grids ignore double-clicks entirely, before any row or
                // Tag is read.
                if (this.wndReportControl.Tag != null)
                {
                    if (this.wndReportControl.Tag.ToString() == "SCHEDULER")
                    {
                        return;
                    }
                    else if (this.wndReportControl.Tag.ToString() == "QuickView")
                    {
                        return;
                    }
                }

                // Acts only on rows with a non-negative index. The grid's Tag then chooses between
                // browse mode and archive mode.
                if (e.row.Index >= 0)
                {
                    if (this.wndReportControl.Tag != null)
                    {
                        // Browse mode reads the first selected row, not e.row. The value of its
                        // column 0 is returned to the caller's field, for example "A100" from that
                        // cell becomes the target control's text.
                        if (this.wndReportControl.Tag.ToString() == "BROWSE")
                        {
                            if (this.controlType == "L")
                            {
                                this.textBox.Text = this.wndReportControl.SelectedRows.get_Row(0).Record[0].Value.ToString();                                
                            }
                            else 
                            {
                                if (IsEccItem == true)
                                {
                                    // Fills the version, release and stock code fields from the
                                    // selected row, matching columns by their Tag.
                                    GetEccRevRel(this.wndReportControl.Records.get_Record(0));
                                }
                                else
                                {
                                    this._BrowseButtonParent.Controls[this.ActualTextBoxName].Text = this.wndReportControl.SelectedRows.get_Row(0).Record[0].Value.ToString();
                                }

                            }
                            
                            // Closes the search window once the value has been written; a failure
                            // above skips this and goes to the message box.
                            this._frmSearch.Close();
                        }
                    }
                    else
                    {
                        // Archive mode: the record's Tag says what the row is. RPT or PDF rows
                        // open an archived file, DAT rows pick a period, and a row with no Tag or
                        // any other Tag does nothing.
                        string reportType = string.Empty;
                        if (e.item.Record.Tag != null)
                        {
                            if (e.item.Record.Tag.ToString() == "RPT" || e.item.Record.Tag.ToString() == "PDF")
                            {
                                //show reporrt in preview
                                switch (e.row.Record[4].Value.ToString())
                                {
                                    case "Crystal report format":
                                        reportType = "RPT";
                                        break;
                                    case "XML document":
                                        reportType = "XML";
                                        break;
                                    case "Portable document format":
                                        reportType = "PDF";
                                        break;
                                    case "Microsoft Word":
                                        reportType = "DOC";
                                        break;
                                    case "TIFF image format":
                                        reportType = "TIF";
                                        break;
                                    case "Comma separated variables file":
                                        reportType = "CSV";
                                        break;
                                    case "Microsoft Excel":
                                        reportType = "XLS";
                                        break;
                                    case "Tab separated file":
                                        reportType = "TXT";
                                        break;
                                    default:
                                        reportType = "RPT";
                                        break;
                                }

                                // Passes column 0 as the archive id and the clicked cell as the
                                // display name. The run date comes from the Tag of column 2, not
                                // its Value, and GetArchivedDocument parses it into year and
                                // month.
                                this.ShowArchivedReport(e.row.Record[0].Value.ToString(), e.item.Value.ToString(), reportType, e.row.Record[2].Tag.ToString());
                            }
                            else if (e.item.Record.Tag.ToString() == "DAT")
                            {
                                // The clicked cell's value becomes the container form's current
                                // year-month.
                                this._frmContainerForm.CurrentYearMonth = e.item.Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing cell, Tag, target control or search window, or
                // a failed download, is shown in a message box and does not leave the event.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Archive Display"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        //--------------------------------------------------------------------------------------
        // KEY UP EVENT
        //--------------------------------------------------------------------------------------
        private void wndReportControl_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {

            try
            {
                // Only SCHEDULER grids are excluded here, so a QuickView grid still reacts to
                // Enter and Escape even though it ignores double-clicks.
                if (this.wndReportControl.Tag != null)
                {
                    if (this.wndReportControl.Tag.ToString() == "SCHEDULER")
                    {
                        return;
                    }
                }
                // Only keys pressed with no modifier are handled. Escape (0x1B) closes the search
                // window, and Enter (13) acts on the first selected row the way a double-click
                // does.
                if (e.shift == 0)
                {
                    if (e.keyCode == 0x1B && _frmSearch != null)
                        _frmSearch.Close();

                    if (e.keyCode == 13)
                    {
                        // Same browse routine as the double-click handler: the first cell of the
                        // first selected row goes to the target, then the search window is closed.
                        if (this.wndReportControl.Tag != null)
                        {
                            if (this.wndReportControl.Tag.ToString() == "BROWSE")
                            {
                                if (this.controlType == "L")
                                {
                                    this.textBox.Text = this.wndReportControl.SelectedRows.get_Row(0).Record[0].Value.ToString();
                                }
                                else
                                {
                                    if (IsEccItem == true)
                                    {
                                        GetEccRevRel(this.wndReportControl.Records.get_Record(0));
                                    }
                                    else
                                    {
                                        this._BrowseButtonParent.Controls[this.ActualTextBoxName].Text = this.wndReportControl.SelectedRows.get_Row(0).Record[0].Value.ToString();
                                    }
                                }
                                this._frmSearch.Close();
                            }
                        }
                        else
                        {
                            // A grid with no Tag uses the first selected row; with nothing
                            // selected, Enter does nothing.
                            if (this.wndReportControl.SelectedRows.Count > 0)
                            {
                                string reportType = string.Empty;
                                if (this.wndReportControl.SelectedRows.get_Row(0).Record.Tag != null)
                                {
                                    // Reads the selected row's record Tag to choose the same
                                    // archive or period action as a double-click.
                                    if (this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString() == "RPT" || this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString() == "PDF")
                                    {
                                        //show reporrt in preview
                                        switch (this.wndReportControl.SelectedRows.get_Row(0).Record[4].Value.ToString())
                                        {
                                            case "Crystal report format":
                                                reportType = "RPT";
                                                break;
                                            case "XML document":
                                                reportType = "XML";
                                                break;
                                            case "Portable document format":
                                                reportType = "PDF";
                                                break;
                                            case "Microsoft Word":
                                                reportType = "DOC";
                                                break;
                                            case "TIFF image format":
                                                reportType = "TIF";
                                                break;
                                            case "Comma separated variables file":
                                                reportType = "CSV";
                                                break;
                                            case "Microsoft Excel":
                                                reportType = "XLS";
                                                break;
                                            case "Tab separated file":
                                                reportType = "TXT";
                                                break;
                                            default:
                                                reportType = "RPT";
                                                break;
                                        }

                                        // There is no clicked item on a key press, so the display
                                        // name comes from column 1 of the selected row. ShowRow
                                        // passes that same cell when it simulates a double-click.
                                        this.ShowArchivedReport(this.wndReportControl.SelectedRows.get_Row(0).Record[0].Value.ToString(), this.wndReportControl.SelectedRows.get_Row(0).Record[1].Value.ToString(), reportType, this.wndReportControl.SelectedRows.get_Row(0).Record[2].Tag.ToString());
                                    }
                                    else if (this.wndReportControl.SelectedRows.get_Row(0).Record.Tag.ToString() == "DAT")
                                    {
                                        // DAT rows take the year-month from column 1 of the
                                        // selected row.
                                        this._frmContainerForm.CurrentYearMonth = this.wndReportControl.SelectedRows.get_Row(0).Record[1].Value.ToString();
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (System.Exception Ex)
            {
                // Errors from the browse or archive path end here as a message box, and the key
                // event returns normally.
                MessageBox.Show(Ex.Message, clsHelper.getTranslation("Error on show archive"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

        }

        //--------------------------------------------------------------------------------------
        // To update the context menu as required.
        //--------------------------------------------------------------------------------------
        private void UpdateContextMenu(Point CurrentMousePosition)
        {
            // Every exception from the grid is swallowed. A failed sync therefore only leaves
            // stale check marks and never interrupts the mouse-down.
            try
            {
                // Hit-tests the mouse-down point. A point that is not over a column, such as blank
                // space below the rows, returns early and leaves the previous check marks
                // unchanged.
                ReportHitTestInfo info = this.wndReportControl.HitTest(CurrentMousePosition.X, CurrentMousePosition.Y);
                if (info.Column == null)
                {
                    return;
                }

                ReportColumn rc = info.Column;

                // Cleared first so that the switch below alone decides the Best Fit check for this
                // column.
                this.bestFitToolStripMenuItem.Checked = false;

                // [BEG]

                int bestFit;
                // BestFitMode values 0 and 1 both show Best Fit as checked, and every other value
                // clears it.
                bestFit = rc.BestFitMode;

                switch (bestFit)
                {
                    case 0:
                        bestFitToolStripMenuItem.Checked = true;
                        break;
                    case 1:
                        bestFitToolStripMenuItem.Checked = true;
                        break;
                    default:
                        bestFitToolStripMenuItem.Checked = false;
                        break;
                }

                // [END]

                this.centreToolStripMenuItem.Checked = false;
                // The three alignment items are cleared so exactly one ends up checked. Alignments
                // other than left, center and right, such as word break, show as Center.
                this.leftToolStripMenuItem.Checked = false;
                this.rightToolStripMenuItem.Checked = false;

                // [BEG]

                XTPColumnAlignment ca;
                ca = rc.Alignment;

                switch (ca)
                {
                    case XTPColumnAlignment.xtpAlignmentCenter:
                        centreToolStripMenuItem.Checked = true;
                        break;
                    case XTPColumnAlignment.xtpAlignmentLeft:
                        leftToolStripMenuItem.Checked = true;
                        break;
                    case XTPColumnAlignment.xtpAlignmentRight:
                        rightToolStripMenuItem.Checked = true;
                        break;
                    default:
                        centreToolStripMenuItem.Checked = true;
                        break;
                }

                // [END]

                this.dashesToolStripMenuItem.Checked = false;
                // All five Horizontal items are cleared and one is set from the paint manager; an
                // unlisted style checks Solid.
                this.largeDotsToolStripMenuItem.Checked = false;
                this.noGridLinesToolStripMenuItem.Checked = false;
                this.vertsmallDotsToolStripMenuItem.Checked = false;
                this.solidToolStripMenuItem.Checked = false;

                // [BEG]

                XTPReportGridStyle GridStyle;
                GridStyle = this.wndReportControl.PaintManager.HorizontalGridStyle;

                switch (GridStyle)
                {
                    case XTPReportGridStyle.xtpGridDashes:
                        dashesToolStripMenuItem.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridLargeDots:
                        largeDotsToolStripMenuItem.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridNoLines:
                        noGridLinesToolStripMenuItem.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridSmallDots:
                        vertsmallDotsToolStripMenuItem.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridSolid:
                        solidToolStripMenuItem.Checked = true;
                        break;
                    default:
                        solidToolStripMenuItem.Checked = true;
                        break;
                }

                // [END]

                this.dashesToolStripMenuItem1.Checked = false;
                // The five Vertical items are cleared the same way. For an unlisted vertical style
                // all five stay cleared.
                this.largeDotsToolStripMenuItem1.Checked = false;
                this.noGirdLinesToolStripMenuItem.Checked = false;
                this.smallDotsToolStripMenuItem.Checked = false;
                this.solidToolStripMenuItem1.Checked = false;

                // [BEG]

                XTPReportGridStyle VerticalGridStyle;
                VerticalGridStyle = this.wndReportControl.PaintManager.VerticalGridStyle;

                switch (VerticalGridStyle)
                {
                    case XTPReportGridStyle.xtpGridDashes:
                        dashesToolStripMenuItem1.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridLargeDots:
                        largeDotsToolStripMenuItem1.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridNoLines:
                        noGirdLinesToolStripMenuItem.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridSmallDots:
                        smallDotsToolStripMenuItem.Checked = true;
                        break;
                    case XTPReportGridStyle.xtpGridSolid:
                        solidToolStripMenuItem1.Checked = true;
                        break;
                    default:
                        solidToolStripMenuItem1.Checked = false;
                        break;
                }

                // [END]

                // [BEG]

                this.groupByBoxToolStripMenuItem.Checked = false;

                // Group by Box mirrors the grid's ShowGroupBox.
                if (this.wndReportControl.ShowGroupBox == true)
                {
                    groupByBoxToolStripMenuItem.Checked = true;
                }

                // [END]

                // [BEG]

                this.automaticColumnSizingToolStripMenuItem.Checked = false;
                // Automatic Column Sizing mirrors AutoColumnSizing, which the Freeze Columns
                // handlers also change.
                if (this.wndReportControl.AutoColumnSizing == true)
                {
                    automaticColumnSizingToolStripMenuItem.Checked = true;
                }

                // [END]

                // [BEG]

                this.autoToolStripMenuItem.Checked = false;

                // AutoPreview mirrors the grid's PreviewMode.
                if (this.wndReportControl.PreviewMode == true)
                {
                    autoToolStripMenuItem.Checked = true;
                }

                // [END]

                // [BEG]

                this.multiToolStripMenuItem.Checked = false;

                XTPColumnAlignment colAlignment;
                // Multi-line Layout is checked when the clicked column's alignment is exactly
                // WordBreak or IconLeft; every other alignment leaves it cleared.
                colAlignment = rc.Alignment;

                switch (colAlignment)
                {
                    case XTPColumnAlignment.xtpAlignmentWordBreak:
                        multiToolStripMenuItem.Checked = true;
                        break;
                    case XTPColumnAlignment.xtpAlignmentIconLeft:
                        multiToolStripMenuItem.Checked = true;
                        break;
                }

                // [END]

                // [BEG]

                this.none0ToolStripMenuItem.Checked = false;
                // The six Freeze Columns items are cleared first, then the current count checks
                // one of them.
                this.toolStripMenuItem2.Checked = false;
                this.toolStripMenuItem3.Checked = false;
                this.toolStripMenuItem4.Checked = false;
                this.toolStripMenuItem5.Checked = false;
                this.toolStripMenuItem6.Checked = false;

                int iFreezeColumnsCount;
                // Counts 0 to 5 check the matching item, so a count of 2 checks "&2". A count
                // above 5 leaves none checked.
                iFreezeColumnsCount = this.wndReportControl.FreezeColumnsCount;

                switch (iFreezeColumnsCount)
                {
                    case 0:
                        none0ToolStripMenuItem.Checked = true;
                        break;
                    case 1:
                        toolStripMenuItem2.Checked = true;
                        break;
                    case 2:
                        toolStripMenuItem3.Checked = true;
                        break;
                    case 3:
                        toolStripMenuItem4.Checked = true;
                        break;
                    case 4:
                        toolStripMenuItem5.Checked = true;
                        break;
                    case 5:
                        toolStripMenuItem6.Checked = true;
                        break;
                    default:
                        break;
                }

                // [END]

                // [BEG]

                this.toolStripMenuItem1.Checked = false;

                // Column Headers mirrors ShowHeader.
                if (this.wndReportControl.ShowHeader == true)
                {
                    toolStripMenuItem1.Checked = true;
                }

                // [END]

                // [BEG]

                this.groupByFieldToolStripMenuItem.Checked = false;

                // Group by This Field is checked while any column is in GroupsOrder, whether or
                // not it is the clicked one.
                if (this.wndReportControl.GroupsOrder.Count > 0)
                {
                    groupByFieldToolStripMenuItem.Checked = true;
                }

                // [END]
                
            }
            catch (Exception)
            {
            }
        }

        //--------------------------------------------------------------------------------------
        // To load the settings.
        //--------------------------------------------------------------------------------------
        public void LoadSettings(string Settings)
        {
            // An empty string skips loading, so the method then only syncs the menu to the grid's
            // current state. Any other string is passed to the grid's own LoadSettings.
            if (Settings != "")
            {
                this.wndReportControl.LoadSettings(Settings);
            }

            // [BEG]

            autoToolStripMenuItem.Checked = this.wndReportControl.PreviewMode;

            // [END]

            // [BEG]

            automaticColumnSizingToolStripMenuItem.Checked = this.wndReportControl.AutoColumnSizing;

            // [END]

            // [BEG]

            groupByBoxToolStripMenuItem.Checked = this.wndReportControl.ShowGroupBox;

            // [END]

            // [BEG]

            toolStripMenuItem1.Checked = this.wndReportControl.ShowHeader;

            // [END]

            // [BEG]

            vertsmallDotsToolStripMenuItem.Checked = false;
            // All ten grid-style items are cleared first, so at most one per direction is checked
            // afterwards. A style not listed in the switches leaves that direction with none
            // checked.
            noGridLinesToolStripMenuItem.Checked = false;
            largeDotsToolStripMenuItem.Checked = false;
            dashesToolStripMenuItem.Checked = false;
            solidToolStripMenuItem.Checked = false;
            smallDotsToolStripMenuItem.Checked = false;
            noGirdLinesToolStripMenuItem.Checked = false;
            largeDotsToolStripMenuItem1.Checked = false;
            dashesToolStripMenuItem1.Checked = false;
            solidToolStripMenuItem1.Checked = false;

            XTPReportGridStyle GridStyle;
            GridStyle = this.wndReportControl.PaintManager.HorizontalGridStyle;

            switch (GridStyle)
            {
                case XTPReportGridStyle.xtpGridDashes:
                    dashesToolStripMenuItem.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridLargeDots:
                    largeDotsToolStripMenuItem.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridNoLines:
                    noGridLinesToolStripMenuItem.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridSmallDots:
                    vertsmallDotsToolStripMenuItem.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridSolid:
                    solidToolStripMenuItem.Checked = true;
                    break;
            }

            XTPReportGridStyle VerticalGridStyle;
            VerticalGridStyle = this.wndReportControl.PaintManager.VerticalGridStyle;

            switch (VerticalGridStyle)
            {
                case XTPReportGridStyle.xtpGridDashes:
                    dashesToolStripMenuItem1.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridLargeDots:
                    largeDotsToolStripMenuItem1.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridNoLines:
                    noGirdLinesToolStripMenuItem.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridSmallDots:
                    smallDotsToolStripMenuItem.Checked = true;
                    break;
                case XTPReportGridStyle.xtpGridSolid:
                    solidToolStripMenuItem1.Checked = true;
                    break;
            }

            // [END]

        }

        //--to get the eccrevname and eccrelname values from the grid----
        private void GetEccRevRel(ReportRecord Record)
        {
            // Walks every column and switches on its Tag. Cells are read from the first selected
            // row at the same index i. A column whose Tag is null throws on ToString, and the
            // exception is rethrown to the row handler, which shows it in a message box.
            try
            {
                for (int i = 0; i < this.wndReportControl.Columns.Count; i++)
                {
                    switch (this.wndReportControl.Columns.get_Column(i).Tag.ToString())
                    {
                        case "Version":
                            // A "Version" column fills the control named by EccRevName, and a
                            // "Release" column fills the one named by EccRelName.
                            this._BrowseButtonParent.Controls[this.EccRevName].Text = this.wndReportControl.SelectedRows.get_Row(0).Record[i].Value.ToString();
                            break;
                        case "Release":
                            this._BrowseButtonParent.Controls[this.EccRelName].Text = this.wndReportControl.SelectedRows.get_Row(0).Record[i].Value.ToString();
                            break;
                        case "StockCode":
                            // An existing stock code is kept. txtSStockCode1 receives the cell
                            // only when its text is empty, so a field already holding a value is
                            // left as it is.
                            if (this._BrowseButtonParent.Controls["txtSStockCode1"].Text == null || this._BrowseButtonParent.Controls["txtSStockCode1"].Text == string.Empty)
                            {
                                this._BrowseButtonParent.Controls["txtSStockCode1"].Text = this.wndReportControl.SelectedRows.get_Row(0).Record[i].Value.ToString();
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menu, before the base class
            // disposes the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Builds the context menu tree and wires each item's Click, and the grid's mouse, key, row
        /// and column events, to the handlers in this class. The grid's initial state comes from
        /// the OcxState resource. The ShortcutKeys set here match the combinations that KeyDown
        /// tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELMEVELReportControl));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridLineStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noGridLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vertsmallDotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeDotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dashesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.solidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noGirdLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallDotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeDotsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dashesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.solidToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.autoFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.none0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.groupByBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupByFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldChooserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.automaticColumnSizingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.autoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.filterTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.wndReportControl = new AxXtremeReportControl.AxReportControl();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).BeginInit();
            this.SuspendLayout();

            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customizeToolStripMenuItem,
            this.toolStripSeparator5,
            this.groupByBoxToolStripMenuItem,
            this.groupByFieldToolStripMenuItem,
            this.toolStripSeparator1,
            this.removeColumnToolStripMenuItem,
            this.fieldChooserToolStripMenuItem,
            this.toolStripSeparator2,
            this.automaticColumnSizingToolStripMenuItem,
            this.bestFitToolStripMenuItem,
            this.alignmentToolStripMenuItem,
            this.toolStripSeparator3,
            this.autoToolStripMenuItem,
            this.multiToolStripMenuItem,
            this.toolStripSeparator6,
            this.filterTextToolStripMenuItem,
            this.resetViewToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(247, 322);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            //
            // customizeToolStripMenuItem
            //
            this.customizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridLineStylesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripSeparator4,
            this.autoFormatToolStripMenuItem});
            this.customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
            this.customizeToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.customizeToolStripMenuItem.Text = "Customi&ze";
            this.customizeToolStripMenuItem.Click += new System.EventHandler(this.customizeToolStripMenuItem_Click);
            //
            // gridLineStylesToolStripMenuItem
            //
            this.gridLineStylesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.horizontalToolStripMenuItem,
            this.verticalToolStripMenuItem});
            this.gridLineStylesToolStripMenuItem.Name = "gridLineStylesToolStripMenuItem";
            this.gridLineStylesToolStripMenuItem.Size = new System.Drawing.Size(279, 24);
            this.gridLineStylesToolStripMenuItem.Text = "Grid &Line Styles";
            //
            // horizontalToolStripMenuItem
            //
            this.horizontalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noGridLinesToolStripMenuItem,
            this.vertsmallDotsToolStripMenuItem,
            this.largeDotsToolStripMenuItem,
            this.dashesToolStripMenuItem,
            this.solidToolStripMenuItem});
            this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            this.horizontalToolStripMenuItem.Size = new System.Drawing.Size(148, 24);
            this.horizontalToolStripMenuItem.Text = "&Horizontal";
            this.horizontalToolStripMenuItem.Click += new System.EventHandler(this.horizontalToolStripMenuItem_Click);
            //
            // noGridLinesToolStripMenuItem
            //
            this.noGridLinesToolStripMenuItem.Name = "noGridLinesToolStripMenuItem";
            this.noGridLinesToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.noGridLinesToolStripMenuItem.Text = "&No Grid Lines";
            this.noGridLinesToolStripMenuItem.Click += new System.EventHandler(this.noGridLinesToolStripMenuItem_Click);
            //
            // vertsmallDotsToolStripMenuItem
            //
            this.vertsmallDotsToolStripMenuItem.Name = "vertsmallDotsToolStripMenuItem";
            this.vertsmallDotsToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.vertsmallDotsToolStripMenuItem.Text = "&Small Dots";
            this.vertsmallDotsToolStripMenuItem.Click += new System.EventHandler(this.vertsmallDotsToolStripMenuItem_Click);
            //
            // largeDotsToolStripMenuItem
            //
            this.largeDotsToolStripMenuItem.Name = "largeDotsToolStripMenuItem";
            this.largeDotsToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.largeDotsToolStripMenuItem.Text = "&Large Dots";
            this.largeDotsToolStripMenuItem.Click += new System.EventHandler(this.largeDotsToolStripMenuItem_Click);
            //
            // dashesToolStripMenuItem
            //
            this.dashesToolStripMenuItem.Name = "dashesToolStripMenuItem";
            this.dashesToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.dashesToolStripMenuItem.Text = "&Dashes";
            this.dashesToolStripMenuItem.Click += new System.EventHandler(this.dashesToolStripMenuItem_Click);
            //
            // solidToolStripMenuItem
            //
            this.solidToolStripMenuItem.Checked = true;
            this.solidToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.solidToolStripMenuItem.Name = "solidToolStripMenuItem";
            this.solidToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.solidToolStripMenuItem.Text = "S&olid";
            this.solidToolStripMenuItem.Click += new System.EventHandler(this.solidToolStripMenuItem_Click);
            //
            // verticalToolStripMenuItem
            //
            this.verticalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noGirdLinesToolStripMenuItem,
            this.smallDotsToolStripMenuItem,
            this.largeDotsToolStripMenuItem1,
            this.dashesToolStripMenuItem1,
            this.solidToolStripMenuItem1});
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Size = new System.Drawing.Size(148, 24);
            this.verticalToolStripMenuItem.Text = "&Vertical";
            //
            // noGirdLinesToolStripMenuItem
            //
            this.noGirdLinesToolStripMenuItem.Checked = true;
            this.noGirdLinesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.noGirdLinesToolStripMenuItem.Name = "noGirdLinesToolStripMenuItem";
            this.noGirdLinesToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.noGirdLinesToolStripMenuItem.Text = "&No Grid Lines";
            this.noGirdLinesToolStripMenuItem.Click += new System.EventHandler(this.noGirdLinesToolStripMenuItem_Click);
            //
            // smallDotsToolStripMenuItem
            //
            this.smallDotsToolStripMenuItem.Name = "smallDotsToolStripMenuItem";
            this.smallDotsToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.smallDotsToolStripMenuItem.Text = "&Small Dots";
            this.smallDotsToolStripMenuItem.Click += new System.EventHandler(this.smallDotsToolStripMenuItem_Click_1);
            //
            // largeDotsToolStripMenuItem1
            //
            this.largeDotsToolStripMenuItem1.Name = "largeDotsToolStripMenuItem1";
            this.largeDotsToolStripMenuItem1.Size = new System.Drawing.Size(167, 24);
            this.largeDotsToolStripMenuItem1.Text = "&Large Dots";
            this.largeDotsToolStripMenuItem1.Click += new System.EventHandler(this.largeDotsToolStripMenuItem1_Click);
            //
            // dashesToolStripMenuItem1
            //
            this.dashesToolStripMenuItem1.Name = "dashesToolStripMenuItem1";
            this.dashesToolStripMenuItem1.Size = new System.Drawing.Size(167, 24);
            this.dashesToolStripMenuItem1.Text = "&Dashes";
            this.dashesToolStripMenuItem1.Click += new System.EventHandler(this.dashesToolStripMenuItem1_Click);
            //
            // solidToolStripMenuItem1
            //
            this.solidToolStripMenuItem1.Name = "solidToolStripMenuItem1";
            this.solidToolStripMenuItem1.Size = new System.Drawing.Size(167, 24);
            this.solidToolStripMenuItem1.Text = "S&olid";
            this.solidToolStripMenuItem1.Click += new System.EventHandler(this.solidToolStripMenuItem1_Click);
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Checked = true;
            this.toolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.V)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(279, 24);
            this.toolStripMenuItem1.Text = "Column Header&s";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(276, 6);
            //
            // autoFormatToolStripMenuItem
            //
            this.autoFormatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.none0ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.autoFormatToolStripMenuItem.Name = "autoFormatToolStripMenuItem";
            this.autoFormatToolStripMenuItem.Size = new System.Drawing.Size(279, 24);
            this.autoFormatToolStripMenuItem.Text = "Freeze C&olumns";
            this.autoFormatToolStripMenuItem.Click += new System.EventHandler(this.autoFormatToolStripMenuItem_Click);
            //
            // none0ToolStripMenuItem
            //
            this.none0ToolStripMenuItem.Name = "none0ToolStripMenuItem";
            this.none0ToolStripMenuItem.Size = new System.Drawing.Size(132, 24);
            this.none0ToolStripMenuItem.Text = "&None(0)";
            this.none0ToolStripMenuItem.Click += new System.EventHandler(this.none0ToolStripMenuItem_Click);
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(132, 24);
            this.toolStripMenuItem2.Text = "&1";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(132, 24);
            this.toolStripMenuItem3.Text = "&2";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            //
            // toolStripMenuItem4
            //
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(132, 24);
            this.toolStripMenuItem4.Text = "&3";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            //
            // toolStripMenuItem5
            //
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(132, 24);
            this.toolStripMenuItem5.Text = "&4";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            //
            // toolStripMenuItem6
            //
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(132, 24);
            this.toolStripMenuItem6.Text = "&5";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(243, 6);
            //
            // groupByBoxToolStripMenuItem
            //
            this.groupByBoxToolStripMenuItem.Name = "groupByBoxToolStripMenuItem";
            this.groupByBoxToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.groupByBoxToolStripMenuItem.Text = "&Group by Box";
            this.groupByBoxToolStripMenuItem.Click += new System.EventHandler(this.groupByBoxToolStripMenuItem_Click);
            //
            // groupByFieldToolStripMenuItem
            //
            this.groupByFieldToolStripMenuItem.Name = "groupByFieldToolStripMenuItem";
            this.groupByFieldToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.groupByFieldToolStripMenuItem.Text = "Group &by This Field";
            this.groupByFieldToolStripMenuItem.Click += new System.EventHandler(this.groupByFieldToolStripMenuItem_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(243, 6);
            //
            // removeColumnToolStripMenuItem
            //
            this.removeColumnToolStripMenuItem.Name = "removeColumnToolStripMenuItem";
            this.removeColumnToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.removeColumnToolStripMenuItem.Text = "&Remove This Column";
            this.removeColumnToolStripMenuItem.Click += new System.EventHandler(this.removeColumnToolStripMenuItem_Click);
            //
            // fieldChooserToolStripMenuItem
            //
            this.fieldChooserToolStripMenuItem.Name = "fieldChooserToolStripMenuItem";
            this.fieldChooserToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.fieldChooserToolStripMenuItem.Text = "Field &Chooser";
            this.fieldChooserToolStripMenuItem.Click += new System.EventHandler(this.fieldChooserToolStripMenuItem_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(243, 6);
            //
            // automaticColumnSizingToolStripMenuItem
            //
            this.automaticColumnSizingToolStripMenuItem.Name = "automaticColumnSizingToolStripMenuItem";
            this.automaticColumnSizingToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.automaticColumnSizingToolStripMenuItem.Text = "Automatic Column &Sizing";
            this.automaticColumnSizingToolStripMenuItem.Click += new System.EventHandler(this.automaticColumnSizingToolStripMenuItem_Click);
            //
            // bestFitToolStripMenuItem
            //
            this.bestFitToolStripMenuItem.Name = "bestFitToolStripMenuItem";
            this.bestFitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.F5)));
            this.bestFitToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.bestFitToolStripMenuItem.Text = "Best Fi&t";
            this.bestFitToolStripMenuItem.Click += new System.EventHandler(this.bestFitToolStripMenuItem_Click);
            //
            // alignmentToolStripMenuItem
            //
            this.alignmentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftToolStripMenuItem,
            this.centreToolStripMenuItem,
            this.rightToolStripMenuItem});
            this.alignmentToolStripMenuItem.Name = "alignmentToolStripMenuItem";
            this.alignmentToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.alignmentToolStripMenuItem.Text = "Alig&nment";
            //
            // leftToolStripMenuItem
            //
            this.leftToolStripMenuItem.Checked = true;
            this.leftToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.leftToolStripMenuItem.Name = "leftToolStripMenuItem";
            this.leftToolStripMenuItem.Size = new System.Drawing.Size(121, 24);
            this.leftToolStripMenuItem.Text = "&Left";
            this.leftToolStripMenuItem.Click += new System.EventHandler(this.leftToolStripMenuItem_Click);
            //
            // centreToolStripMenuItem
            //
            this.centreToolStripMenuItem.Name = "centreToolStripMenuItem";
            this.centreToolStripMenuItem.Size = new System.Drawing.Size(121, 24);
            this.centreToolStripMenuItem.Text = "&Center";
            this.centreToolStripMenuItem.Click += new System.EventHandler(this.centreToolStripMenuItem_Click);
            //
            // rightToolStripMenuItem
            //
            this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
            this.rightToolStripMenuItem.Size = new System.Drawing.Size(121, 24);
            this.rightToolStripMenuItem.Text = "&Right";
            this.rightToolStripMenuItem.Click += new System.EventHandler(this.rightToolStripMenuItem_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(243, 6);
            //
            // autoToolStripMenuItem
            //
            this.autoToolStripMenuItem.Name = "autoToolStripMenuItem";
            this.autoToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.autoToolStripMenuItem.Text = "&AutoPreview";
            this.autoToolStripMenuItem.Click += new System.EventHandler(this.autoToolStripMenuItem_Click);
            //
            // multiToolStripMenuItem
            //
            this.multiToolStripMenuItem.Name = "multiToolStripMenuItem";
            this.multiToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.multiToolStripMenuItem.Text = "&Multi-line Layout";
            this.multiToolStripMenuItem.Click += new System.EventHandler(this.multiToolStripMenuItem_Click);
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(243, 6);
            //
            // filterTextToolStripMenuItem
            //
            this.filterTextToolStripMenuItem.Name = "filterTextToolStripMenuItem";
            this.filterTextToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+F";
            this.filterTextToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.filterTextToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.filterTextToolStripMenuItem.Text = "&Filter Rows";
            this.filterTextToolStripMenuItem.Click += new System.EventHandler(this.filterTextToolStripMenuItem_Click);
            //
            // resetViewToolStripMenuItem
            //
            this.resetViewToolStripMenuItem.Name = "resetViewToolStripMenuItem";
            this.resetViewToolStripMenuItem.Size = new System.Drawing.Size(246, 24);
            this.resetViewToolStripMenuItem.Text = "Reset &View";
            this.resetViewToolStripMenuItem.Click += new System.EventHandler(this.resetViewToolStripMenuItem_Click);
            //
            // colorDialog1
            //
            this.colorDialog1.FullOpen = true;
            //
            // wndReportControl
            //
            this.wndReportControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wndReportControl.Location = new System.Drawing.Point(0, 0);
            this.wndReportControl.Margin = new System.Windows.Forms.Padding(4);
            this.wndReportControl.Name = "wndReportControl";
            this.wndReportControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndReportControl.OcxState")));
            this.wndReportControl.Size = new System.Drawing.Size(200, 185);
            this.wndReportControl.TabIndex = 0;
            this.wndReportControl.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.wndReportControl_MouseDownEvent);
            this.wndReportControl.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.wndReportControl_RowDblClick);
            this.wndReportControl.Enter += new System.EventHandler(this.wndReportControl_Enter);
            this.wndReportControl.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.wndReportControl_KeyDownEvent);
            this.wndReportControl.RowRClick += new AxXtremeReportControl._DReportControlEvents_RowRClickEventHandler(this.wndReportControl_RowRClick);
            this.wndReportControl.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.wndReportControl_KeyUpEvent);
            this.wndReportControl.ColumnClick += new AxXtremeReportControl._DReportControlEvents_ColumnClickEventHandler(this.wndReportControl_ColumnClick);

            //
            // BELMEVELReportControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wndReportControl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BELMEVELReportControl";
            this.Size = new System.Drawing.Size(200, 185);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BELMEVELReportControl_MouseDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BELMEVELReportControl_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).EndInit();
            this.ResumeLayout(false);
        }

        //--------------------------------------------------------------------------------------
        //To add the field chooser to the control 

        private void fieldChooserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Three cases. If the chooser was never opened, a new one is created. If it is
                // still visible, it is selected. If it exists but is hidden, as after the user
                // closed it, a new one replaces it.
                if (this.afrmFieldChooser == null)
                {
                    this.afrmFieldChooser = new frmFieldChooser();
                    // Owned by the form that hosts this control, so it stays above that form and
                    // closes with it.
                    this.afrmFieldChooser.Owner = this.ParentForm;
                    Point pt = new Point(MousePosition.X, MousePosition.Y);
                    // Placed at the cursor but 60 pixels higher; a cursor at (400, 300) puts the
                    // window at (400, 240).
                    pt.Y -= 60;
                    this.afrmFieldChooser.Location = pt;
                    this.afrmFieldChooser.Show();
                    // After Show, the chooser OCX inside the new window is assigned to the grid's
                    // FieldChooser property, which links the two.
                    FieldChooser fc = (FieldChooser)this.afrmFieldChooser.wndFieldChooser.GetOcx();
                    this.wndReportControl.FieldChooser = fc;
                }
                else
                {
                    if (this.afrmFieldChooser.Visible == true)
                    {
                        this.afrmFieldChooser.Select();
                    }
                    else
                    {
                        this.afrmFieldChooser = new frmFieldChooser();
                        this.afrmFieldChooser.Owner = this.ParentForm;
                        Point pt = new Point(MousePosition.X, MousePosition.Y);
                        pt.Y -= 60;
                        this.afrmFieldChooser.Location = pt;
                        this.afrmFieldChooser.Show();
                        FieldChooser fc = (FieldChooser)this.afrmFieldChooser.wndFieldChooser.GetOcx();
                        this.wndReportControl.FieldChooser = fc;
                    }
                }
                this.afrmFieldChooser.StartPosition = FormStartPosition.CenterParent;
                // Brings the window to the front in every branch.
                this.afrmFieldChooser.BringToFront();
            }
            catch (Exception Ex)
            {
                // Rethrown to the caller; when the menu raised the click, that is the Windows
                // Forms event loop.
                throw Ex;
                
            }
        }

        //--------------------------------------------------------------------------------------
        // Reset to initial view of the report control
        //--------------------------------------------------------------------------------------
        private void resetViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Replaces the grid's current layout with a fixed settings string. Menu check marks
            // are not resynced here; they catch up on the next mouse-down.
            try
            {
                //reset the layout of the report control
                this.wndReportControl.LoadSettings("PLNKAPPAJBAAAAAAFAAAAAAAAAAAAAAAAABAAAAAAAAAAAAAAAAAAAAAAAIGCAAAAAANHAAAAAPPPPPPPPPPPPPPPPBAAAAAAAAABAAAAAAABAAAAAAAAAAAAAAAHNAAAAAAIMAAAAAAPPPPPPPPPPPPPPPPCAAAAAAAAABAAAAAAABAAAAAAAAAAAAAAAINAAAAAAIMAAAAAAPPPPPPPPPPPPPPPPDAAAAAAAAABAAAAAAABAAAAAAAAAAAAAAAINAAAAAAIMAAAAAAPPPPPPPPPPPPPPPPEAAAAAAAAABAAAAAAABAAAAAAAAAAAAAAAINAAAAAAIMAAAAAAPPPPPPPPPPPPPPPPAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAHAAAAAAABAAAAAAABAAAAAAABAAAAAAABAAAAAAABAAAAAAAAAAAAAAA");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        //--------------------------------------------------------------------------------------
        // Show or hide the column headers
        //--------------------------------------------------------------------------------------

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The check is flipped first and then copied to the grid, so the menu state decides
            // ShowHeader. Ctrl+Shift+V reaches here through ShowHeaders.
            this.toolStripMenuItem1.Checked = !this.toolStripMenuItem1.Checked;
            this.wndReportControl.ShowHeader = this.toolStripMenuItem1.Checked;
        }

        //--------------------------------------------------------------------------------------
        // To add the filter text functionality
        //--------------------------------------------------------------------------------------
        private void filterTextToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {

                // Same three cases as the field chooser: create when never opened, select when
                // visible, and rebuild when the previous window is hidden or closed.
                if (this.afrmFilterRows == null)
                {
                    this.afrmFilterRows = new frmFilterRows();

                    Point pt = new Point(0, 0);
                    // Placed 50 pixels right of and below this control's top-left screen corner; a
                    // control at screen (100, 200) puts the window at (150, 250).
                    Point p = this.PointToScreen(pt);
                    this.afrmFilterRows.StartPosition = FormStartPosition.Manual;
                    this.afrmFilterRows.Left = p.X + 50;
                    this.afrmFilterRows.Top = p.Y + 50;

                    // Stores this control in the window's Tag; this is the only reference to the
                    // grid that the window is given here.
                    this.afrmFilterRows.Tag = this;

                    this.afrmFilterRows.Show();
                }
                else
                {
                    if (this.afrmFilterRows.Visible == true)
                    {
                        this.afrmFilterRows.Select();
                    }
                    else
                    {
                        this.afrmFilterRows = new frmFilterRows();

                        Point pt = new Point(0, 0);
                        Point p = this.PointToScreen(pt);
                        this.afrmFilterRows.StartPosition = FormStartPosition.Manual;
                        this.afrmFilterRows.Left = p.X + 50;
                        this.afrmFilterRows.Top = p.Y + 50;

                        this.afrmFilterRows.Tag = this;

                        this.afrmFilterRows.Show();
                    }
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
                
            }
        }

        private void horizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------
        // To remove the horizontal grid lines present in the report control.
        //--------------------------------------------------------------------------------------
        private void noGridLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each horizontal-style handler sets the paint manager's style, checks its own item,
            // clears the other four and then redraws, keeping one Horizontal item checked.
            this.wndReportControl.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridNoLines;
            this.noGridLinesToolStripMenuItem.Checked = true;
            this.vertsmallDotsToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem.Checked = false;
            this.dashesToolStripMenuItem.Checked = false;
            this.solidToolStripMenuItem.Checked = false;
            this.wndReportControl.Redraw();
        }

        private void smallDotsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        //--------------------------------------------------------------------------------------
        // To add the horizontal grid lines in dots present in the report control.
        //--------------------------------------------------------------------------------------

        private void largeDotsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Horizontal grid lines in large dots; only this item of the five stays checked.
            this.wndReportControl.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridLargeDots;
            this.vertsmallDotsToolStripMenuItem.Checked = false;
            this.noGridLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem.Checked = true;
            this.dashesToolStripMenuItem.Checked = false;
            this.solidToolStripMenuItem.Checked = false;
            this.wndReportControl.Redraw();
        }

        //--------------------------------------------------------------------------------------
        // To add the horizontal grid lines in dashes present in the report control.
        //--------------------------------------------------------------------------------------
        private void dashesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Horizontal grid lines in dashes; the other four Horizontal items are cleared.
            this.wndReportControl.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridDashes;
            this.vertsmallDotsToolStripMenuItem.Checked = false;
            this.noGridLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem.Checked = false;
            this.dashesToolStripMenuItem.Checked = true;
            this.solidToolStripMenuItem.Checked = false;
            this.wndReportControl.Redraw();
        }

        //--------------------------------------------------------------------------------------
        // To add the scolid horizontal grid lines  present in the report control.
        //--------------------------------------------------------------------------------------
        private void solidToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Solid horizontal grid lines, the style whose item the designer checks initially.
            this.wndReportControl.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridSolid;
            this.vertsmallDotsToolStripMenuItem.Checked = false;
            this.noGridLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem.Checked = false;
            this.dashesToolStripMenuItem.Checked = false;
            this.solidToolStripMenuItem.Checked = true;
            this.wndReportControl.Redraw();
        }

        //--------------------------------------------------------------------------------------
        // To remove the vertical grid lines present in the report control.
        //--------------------------------------------------------------------------------------
        private void noGirdLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each vertical-style handler does the same for VerticalGridStyle and the five
            // Vertical items, then redraws.
            this.wndReportControl.PaintManager.VerticalGridStyle = XTPReportGridStyle.xtpGridNoLines;
            this.noGirdLinesToolStripMenuItem.Checked = true;

            this.smallDotsToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem1.Checked = false;
            this.dashesToolStripMenuItem1.Checked = false;
            this.solidToolStripMenuItem1.Checked = false;

            this.wndReportControl.Redraw();
        }

        //--------------------------------------------------------------------------------------
        // To add the vertical grid lines in dots present in the report control.
        //--------------------------------------------------------------------------------------

        private void smallDotsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Vertical grid lines in small dots, wired to the Vertical submenu's Small Dots item.
            this.wndReportControl.PaintManager.VerticalGridStyle = XTPReportGridStyle.xtpGridSmallDots;

            this.noGirdLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem1.Checked = false;
            this.dashesToolStripMenuItem1.Checked = false;
            this.solidToolStripMenuItem1.Checked = false;
            this.smallDotsToolStripMenuItem.Checked = true;

            this.wndReportControl.Redraw();
        }

        //--------------------------------------------------------------------------------------
        // To add the vertical grid lines in large dots present in the report control.
        //--------------------------------------------------------------------------------------

        private void largeDotsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Vertical grid lines in large dots, clearing the other four Vertical items.
            this.wndReportControl.PaintManager.VerticalGridStyle = XTPReportGridStyle.xtpGridLargeDots;

            this.smallDotsToolStripMenuItem.Checked = false;
            this.noGirdLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem1.Checked = true;
            this.dashesToolStripMenuItem1.Checked = false;
            this.solidToolStripMenuItem1.Checked = false;

            this.wndReportControl.Redraw();
        }

        //--------------------------------------------------------------------------------------
        // To add the vertical grid lines in dashes present in the report control.
        //--------------------------------------------------------------------------------------

        private void dashesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Vertical grid lines in dashes, clearing the other four Vertical items.
            this.wndReportControl.PaintManager.VerticalGridStyle = XTPReportGridStyle.xtpGridDashes;

            this.smallDotsToolStripMenuItem.Checked = false;
            this.noGirdLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem1.Checked = false;
            this.dashesToolStripMenuItem1.Checked = true;
            this.solidToolStripMenuItem1.Checked = false;

            this.wndReportControl.Redraw();
        }

        //--------------------------------------------------------------------------------------
        // To add the solid vertical grid lines  present in the report control.
        //--------------------------------------------------------------------------------------
        private void solidToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Solid vertical grid lines, clearing the other four Vertical items.
            this.wndReportControl.PaintManager.VerticalGridStyle = XTPReportGridStyle.xtpGridSolid;

            this.smallDotsToolStripMenuItem.Checked = false;
            this.noGirdLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem1.Checked = false;
            this.dashesToolStripMenuItem1.Checked = false;
            this.solidToolStripMenuItem1.Checked = true;

            this.wndReportControl.Redraw();
        }

        private void expandAllRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        //--------------------------------------------------------------------------------------
        // To set the autmatic column sizing  present in the report control.
        //--------------------------------------------------------------------------------------
        private void automaticColumnSizingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the check and copies it to the grid, so the menu drives AutoColumnSizing.
            // Choosing a Freeze Columns count also changes the grid setting without touching this
            // check.
            this.automaticColumnSizingToolStripMenuItem.Checked = !this.automaticColumnSizingToolStripMenuItem.Checked;
            this.wndReportControl.AutoColumnSizing = this.automaticColumnSizingToolStripMenuItem.Checked;
        }

        //--------------------------------------------------------------------------------------
        // To enable the Automatic Preview for the report control.
        //--------------------------------------------------------------------------------------

        private void autoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the check and copies it to PreviewMode, so the menu state decides whether
            // previews show.
            this.autoToolStripMenuItem.Checked = !this.autoToolStripMenuItem.Checked;
            this.wndReportControl.PreviewMode = this.autoToolStripMenuItem.Checked;
        }

        //--------------------------------------------------------------------------------------
        // To enable/disable mult-lineal layout in the report control
        //--------------------------------------------------------------------------------------
        private void multiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new check state applies to every column and replaces any left, right or center
            // alignment the user set. Checked gives word-break alignment with variable row height;
            // cleared gives IconLeft with fixed row height. FixedRowHeight is set inside the loop,
            // so with no columns it stays as it was.
            this.multiToolStripMenuItem.Checked = !this.multiToolStripMenuItem.Checked;

            foreach (ReportColumn col in this.wndReportControl.Columns)
            {
                if (this.multiToolStripMenuItem.Checked == true)
                {
                    col.Alignment = XTPColumnAlignment.xtpAlignmentWordBreak;
                    this.wndReportControl.PaintManager.FixedRowHeight = false;
                }
                else
                {
                    col.Alignment = XTPColumnAlignment.xtpAlignmentIconLeft;
                    this.wndReportControl.PaintManager.FixedRowHeight = true;
                }
            }
        }
        private void autoFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        //--------------------------------------------------------------------------------------
        // To set the frozen columns count present in the report control.
        //--------------------------------------------------------------------------------------
        private void none0ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unfreezing turns automatic column sizing back on, while freezing 1 to 5 columns
            // below turns it off. The Automatic Column Sizing check catches up on the next
            // mouse-down.
            this.wndReportControl.AutoColumnSizing = true;
            this.wndReportControl.FreezeColumnsCount = 0;
        }

        //--------------------------------------------------------------------------------------
        // To set the frozen columns count present in the report control.
        //--------------------------------------------------------------------------------------
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Freezes the first column and turns off automatic sizing.
            this.wndReportControl.AutoColumnSizing = false;
            this.wndReportControl.FreezeColumnsCount = 1;
        }

        //--------------------------------------------------------------------------------------
        // To set the frozen columns count present in the report control.
        //--------------------------------------------------------------------------------------
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Freezes the first two columns and turns off automatic sizing.
            this.wndReportControl.AutoColumnSizing = false;
            this.wndReportControl.FreezeColumnsCount = 2;
        }

        //--------------------------------------------------------------------------------------
        // To set the frozen columns count present in the report control.
        //--------------------------------------------------------------------------------------
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Freezes the first three columns and turns off automatic sizing.
            this.wndReportControl.AutoColumnSizing = false;
            this.wndReportControl.FreezeColumnsCount = 3;
        }

        //--------------------------------------------------------------------------------------
        // To set the frozen columns count present in the report control.
        //--------------------------------------------------------------------------------------
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Freezes the first four columns and turns off automatic sizing.
            this.wndReportControl.AutoColumnSizing = false;
            this.wndReportControl.FreezeColumnsCount = 4;
        }

        //--------------------------------------------------------------------------------------
        // To set the frozen columns count present in the report control.
        //--------------------------------------------------------------------------------------
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            // Freezes the first five columns, the largest count the menu offers, and turns off
            // automatic sizing.
            this.wndReportControl.AutoColumnSizing = false;
            this.wndReportControl.FreezeColumnsCount = 5;
        }
        private void customizeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void dateFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------
        // To set the column size to fit best in available space.
        //--------------------------------------------------------------------------------------
        private void bestFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Best-fits every column, not just TrackingColumn; Shift+Alt+F5 reaches here through
            // BestFit.
            foreach (ReportColumn col in this.wndReportControl.Columns)
            {
                col.BestFit();
            }
        }

        //--------------------------------------------------------------------------------------
        // To set the alignment of the column to left.
        //--------------------------------------------------------------------------------------
        private void leftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a column from an earlier header click, or nothing happens. The matching item
            // is checked, the other two are cleared, and Populate redraws the rows with the new
            // alignment.
            if (this.TrackingColumn == null)
            {
                return;
            }
            this.TrackingColumn.Alignment = XTPColumnAlignment.xtpAlignmentLeft;

            this.leftToolStripMenuItem.Checked = true;
            this.rightToolStripMenuItem.Checked = false;
            this.centreToolStripMenuItem.Checked = false;

            this.wndReportControl.Populate();
        }

        //--------------------------------------------------------------------------------------
        // To set the alignment of the column to right.
        //--------------------------------------------------------------------------------------
        private void rightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Right-aligns the tracked column, then repopulates; without a tracked column nothing
            // changes.
            if (this.TrackingColumn == null)
            {
                return;
            }
            this.TrackingColumn.Alignment = XTPColumnAlignment.xtpAlignmentRight;

            this.leftToolStripMenuItem.Checked = false;
            this.rightToolStripMenuItem.Checked = true;
            this.centreToolStripMenuItem.Checked = false;

            this.wndReportControl.Populate();
        }

        //--------------------------------------------------------------------------------------
        // To set the alignment of the column to center.
        //--------------------------------------------------------------------------------------
        private void centreToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Centers the tracked column, then repopulates; without a tracked column nothing
            // changes.
            if (this.TrackingColumn == null)
            {
                return;
            }
            this.TrackingColumn.Alignment = XTPColumnAlignment.xtpAlignmentCenter;

            this.leftToolStripMenuItem.Checked = false;
            this.rightToolStripMenuItem.Checked = false;
            this.centreToolStripMenuItem.Checked = true;

            this.wndReportControl.Populate();
        }

        //--------------------------------------------------------------------------------------
        // To set the display of the group by box
        //--------------------------------------------------------------------------------------

        private void groupByBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the check and copies it to ShowGroupBox; Group by This Field can also turn the
            // box on.
            this.groupByBoxToolStripMenuItem.Checked = !this.groupByBoxToolStripMenuItem.Checked;
            this.wndReportControl.ShowGroupBox = this.groupByBoxToolStripMenuItem.Checked;
        }

        //--------------------------------------------------------------------------------------
        // To group the report control based on the culumn title.
        //--------------------------------------------------------------------------------------

        private void groupByFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With a tracked column, this shows the group box, adds the column to the grouping
            // order and hides it from the column row, and Populate regroups the rows. Without one,
            // nothing happens.
            if (this.TrackingColumn != null)
            {
                this.wndReportControl.ShowGroupBox = true;
                this.groupByBoxToolStripMenuItem.Checked = true;
                this.wndReportControl.GroupsOrder.Add(this.TrackingColumn);
                this.TrackingColumn.Visible = false;

                this.wndReportControl.Populate();
            }
        }

        //--------------------------------------------------------------------------------------
        // To set the visibility of the column to false.
        //--------------------------------------------------------------------------------------
        private void removeColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.TrackingColumn == null)
            {
                return;
            }
            // Hides the column rather than deleting it from Columns, so its cells stay in the
            // records.
            this.TrackingColumn.Visible = false;
        }

        //**********************************************************************
        /// <summary>
        /// To Show the Archive reports
        /// </summary>
        /// <param name="ArchiveId">ArchiveId to show</param>
        //**********************************************************************

        private void ShowArchivedReport(string ArchiveId, string ArchiveName, string ArchiveType, string DateRun)
        {
            try
            {
                string strPdfFileName = null;
                // The wait cursor and status text are set first and restored in finally, even when
                // the download throws.
                this.Cursor = Cursors.WaitCursor;
                this._frmContainerForm.UpdateStatus(clsHelper.getTranslation("Displaying Archive..."));
                // Returns an empty string when the run date is blank; otherwise it returns the
                // path the downloaded file was written to.
                strPdfFileName = this.GetArchivedDocument(ArchiveId, ArchiveName, ArchiveType, DateRun);
                // Only PDF archives get a preview window, opened as an MDI child of the container
                // form. Other types are downloaded without being opened here.
                if (strPdfFileName != string.Empty && (ArchiveType.ToLower() == "pdf"))
                {
                    frmPDFPreview frm = new frmPDFPreview(ArchiveName, strPdfFileName);
                    frm.MdiParent = this._frmContainerForm;
                    frm.Show();
                }

            }
            catch (Exception ex)
            {
                // Rethrown to the double-click or Enter handler, which shows it in a message box.
                throw ex;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this._frmContainerForm.UpdateStatus(clsHelper.getTranslation("Ready"));
            }
        }

        //**********************************************************************
        /// <summary>
        /// To Get ArchiveDocument
        /// </summary>
        /// <param name="ArchiveId">ArchiveId for Archive Document</param>
        /// <returns > Archive Document</returns>
        //**********************************************************************
        private string GetArchivedDocument(string ArchiveId, string ArchiveName, string ArchiveType, string DateRun)
        {
            string strGuid;
            string strArchiveDownloadFolder;
            string strFileName;
            try
            {
                // Each call uses a fresh GUID-named folder under the temp path, so repeated
                // downloads of the same archive never overwrite each other.
                Guid gGuid = Guid.NewGuid();
                strGuid = gGuid.ToString();

                strArchiveDownloadFolder = System.IO.Path.GetTempPath() + strGuid;
                System.IO.Directory.CreateDirectory(strArchiveDownloadFolder);

                //Update preference 
                clsHelper.UpdatePreferenceDeleteFile(strArchiveDownloadFolder);

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Start show Archive", ArchiveName);
                }

                // Blank or single-space run dates stop here with an empty result, after the temp
                // folder has already been created.
                if (DateRun == "" || DateRun == " ")
                {
                    return string.Empty;
                }
                // DateTime.Parse uses the current culture; a date it cannot parse throws to the
                // catch below.
                DateTime dt = DateTime.Parse(DateRun);
                int iYear = dt.Year;
                int iMonth = dt.Month;
                string sMonth = null;

                // The month is padded to two digits: March gives "03" and November gives "11".
                if (iMonth < 10)
                {
                    sMonth = "0".ToString() + iMonth.ToString();
                }
                else
                {
                    sMonth = iMonth.ToString();
                }
                // Query request built as text: operator, company and language come from clsHelper,
                // the archive id is wrapped in CDATA, and extension, year and month form the key.
                StringBuilder strXml = new StringBuilder();
                strXml.Append("<Report>");
                strXml.Append("<FunctionInformation>");
                strXml.Append("<FunctionMethod>Query</FunctionMethod>");
                strXml.Append("<FunctionObject>COMQAR</FunctionObject>");
                strXml.Append("</FunctionInformation>");
                strXml.Append("<FunctionCredentials>");
                strXml.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                strXml.Append("<Password/>");
                strXml.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                strXml.Append("<CompanyPassword/>");
                strXml.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                strXml.Append("<LogLevel/>");
                strXml.Append("<ServiceAccount/>");
                strXml.Append("<ExtendedData>");
                strXml.Append("<Logon><reporting>Y</reporting></Logon>");
                strXml.Append("</ExtendedData>");
                strXml.Append("</FunctionCredentials>");
                strXml.Append("<FunctionRequest><Printer/><Schema/>");
                strXml.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                strXml.Append("<ReportName>Customer Query</ReportName>");
                strXml.Append("<ReportExtractType/>");
                strXml.Append("</FunctionRequest>");
                strXml.Append("<FunctionData>");
                strXml.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                strXml.Append("<FunctionXMLIn><Query><Key><FileType>GA</FileType><FileName><![CDATA[" + ArchiveId + "]]></FileName>");
                strXml.Append("<FileExtension>" + ArchiveType + "</FileExtension>");
                strXml.Append("<Year>" + iYear.ToString() + "</Year>");
                strXml.Append("<Month>" + sMonth + "</Month>");
                strXml.Append("</Key></Query></FunctionXMLIn></FunctionData></Report>");

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("BO XML IN", strXml.ToString());
                }

                // call to the BOQuery method
                clsHelper.callBOQueryFileNoCheck(strXml.ToString(), strArchiveDownloadFolder + @"\" + ArchiveId + "." + ArchiveType.ToLower());

                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("Finish call COMQAR", strArchiveDownloadFolder + @"\" + ArchiveId + "." + ArchiveType.ToLower());
                }

                strXml = null;

                strGuid = null;

                // The downloaded file's path is folder, archive id and lower-case extension; id
                // 1234 with type PDF gives ...\1234.pdf, the same path passed to the query call
                // above.
                strFileName = strArchiveDownloadFolder + @"\" + ArchiveId + "." + ArchiveType.ToLower();

                return strFileName;
            }

            catch (Exception Ex)
            {
                // Logs the full exception when debug output is on, then rethrows it to
                // ShowArchivedReport.
                if (clsHelper.printDebug)
                {
                    clsDebug.WriteDebug("COMQAR Exception Raised", Ex.ToString());
                }
                throw Ex;
            }
        }

        //---------------------------------------------------------------------------
        // Raise a click routine to the underlying Filter Textbox
        //---------------------------------------------------------------------------
        public void ShowFilterTextBox()
        {
            // Public entry point for the same action as the Filter Rows item; Ctrl+F in the grid
            // also calls it.
            System.EventArgs e = new System.EventArgs();
            this.filterTextToolStripMenuItem_Click(this, e);
        }

        //---------------------------------------------------------------------------
        // Raise the double click routine on a row of the underlying report control
        //---------------------------------------------------------------------------
        public void ShowRow(ReportRow row)
        {
            // Public so that the archive's Show item opens a row exactly as a double-click does,
            // with the Name column as the clicked item, as Enter takes it.
            _DReportControlEvents_RowDblClickEvent e = new _DReportControlEvents_RowDblClickEvent();
            e.row = row;
            e.item = row.Record[1];
            // The Tag checks in the handler run first, so this does nothing on SCHEDULER or
            // QuickView grids, and in browse mode the value is still read from the first selected
            // row rather than from row.
            this.wndReportControl_RowDblClick(this, e);
        }

        //---------------------------------------------------------------------------
        // Raise a click routine to the underlying Column Headers item
        //---------------------------------------------------------------------------
        private void ShowHeaders()
        {
            // Toggles column headers through the menu handler so the check mark and ShowHeader
            // stay in step; Ctrl+Shift+V calls it.
            System.EventArgs e = new System.EventArgs();
            this.toolStripMenuItem1_Click(this, e);
        }

        //---------------------------------------------------------------------------
        // To choose the grid line colour of the report control.
        //---------------------------------------------------------------------------
        private void gridLineColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The paint manager holds the colour as a Win32 COLORREF with red in the low byte.
            // UnRGB turns it into a Color for the dialog and RGB turns the choice back; Cancel
            // leaves the colour unchanged.
            this.colorDialog1.Color = this.UnRGB((int)this.wndReportControl.PaintManager.GridLineColor);
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                uint lineColor = this.RGB(this.colorDialog1.Color);
                this.wndReportControl.PaintManager.GridLineColor = lineColor;
                this.wndReportControl.Redraw();
            }
        }

        //---------------------------------------------------------------------------
        // To add the horizontal grid lines in small dots present in the report control.
        //---------------------------------------------------------------------------
        private void vertsmallDotsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Horizontal grid lines in small dots. The item is under Horizontal even though its
            // name says vert.
            this.wndReportControl.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridSmallDots;
            this.vertsmallDotsToolStripMenuItem.Checked = true;
            this.noGridLinesToolStripMenuItem.Checked = false;
            this.largeDotsToolStripMenuItem.Checked = false;
            this.dashesToolStripMenuItem.Checked = false;
            this.solidToolStripMenuItem.Checked = false;
            this.wndReportControl.Redraw();
        }

        private uint RGB(Color color)
        {
            // Packs red into the low byte, green into the next and blue into the third, dropping
            // alpha: R 0x12, G 0x34, B 0x56 gives 0x563412.
            return (uint)(color.R | (color.G << 8) | (color.B << 16));
        }
        private Color UnRGB(int color)
        {
            // Inverse of RGB. 0x563412 gives R 0x12, G 0x34, B 0x56; the three-argument FromArgb
            // makes the colour fully opaque.
            return System.Drawing.Color.FromArgb(color & 0xff, (color & 0xff00) >> 8, (color & 0xff0000) >> 16);
        }

        //---------------------------------------------------------------------------
        // Raise a Best Fit click to underlying function
        //---------------------------------------------------------------------------
        void BestFit()
        {
            // Runs the Best Fit menu handler for Shift+Alt+F5, so every column is fitted.
            System.EventArgs e = new System.EventArgs();
            this.bestFitToolStripMenuItem_Click(this, e);
        }
    }
}
