// Stand-in for the outside ActiveX UI control suite (report control), rebuilt on Windows Forms.
// Only the members the program uses; licences are stored, never checked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

// ======================================= XtremeReportControl ===============================
namespace XtremeReportControl
{
    using AxXtremeReportControl;

    /// <summary>
    /// Gives a Windows Forms report grid whose records show as rows only after Populate rebuilds
    /// Rows, which filters them by FilterText, sorts them by the clicked column and groups them by
    /// GroupsOrder. Columns, rows and records call back into the owning control through their owner
    /// fields, so a column change re-runs the scroll-bar layout and repaints. The control draws its
    /// group box, header and rows itself. It raises its row, column, key and mouse events from the
    /// Windows Forms mouse and key overrides. SaveSettings and LoadSettings carry the layout as
    /// semicolon-separated text. ResourceImages.LoadFromFile has an empty body, so no images are
    /// loaded from the file.
    /// </summary>
    public class ResourceImages { public void LoadFromFile(string path, string iniFileName) { } }   // (free name)

    public class IReportControlGlobalSettings
    {
        public string License { get; set; }                                   // stored, never checked
        public ResourceImages ResourceImages { get; } = new ResourceImages();
    }
    public class ReportControlGlobalSettings : IReportControlGlobalSettings { }
    public class ReportControlGlobalSettingsClass : ReportControlGlobalSettings { }

    /// <summary>One data record: its items are addressed by 0-based item index (the column's item index).</summary>
    public class IReportRecord
    {
        internal readonly List<ReportRecordItem> items = new List<ReportRecordItem>();
        internal int index = -1;
        private ReportRecords childs;

        public ReportRecordItem AddItem(object value)
        {
            ReportRecordItem item = new ReportRecordItem { Value = value };
            item.record = (ReportRecord)this;
            items.Add(item);
            return item;
        }
        public object Tag { get; set; }
        public int Index => index;
        public ReportRecordItem this[int index] => items[index];
        /// <summary>
        /// Populate reads only the top-level Records list, so records added to Childs never appear
        /// as rows in this stub, whereas the library control shows child records nested under their
        /// parent.
        /// </summary>
        public ReportRecords Childs => childs ?? (childs = new ReportRecords());
        internal ReportRecordItem ItemAt(int i) => i >= 0 && i < items.Count ? items[i] : null;
        internal string Text(int i) => ItemAt(i)?.Text ?? "";
    }
    public class ReportRecord : IReportRecord { }

    public class IReportRecords : IEnumerable
    {
        internal readonly List<ReportRecord> list = new List<ReportRecord>();

        public ReportRecord Add()
        {
            ReportRecord r = new ReportRecord { index = list.Count };
            list.Add(r);
            return r;
        }
        public int Count => list.Count;
        public void DeleteAll()
        {
            foreach (ReportRecord r in list) r.index = -1;
            list.Clear();
        }
        public ReportRecord get_Record(int index) => list[index];
        public void RemoveAt(int index)
        {
            list[index].index = -1;
            list.RemoveAt(index);
            for (int i = index; i < list.Count; i++) list[i].index = i;
        }

        /// <summary>
        /// Searches the records startRow..endRow (items startColumn..endColumn), beginning at startRecord and
        /// wrapping round; case is ignored. Exact phrase = whole item text; otherwise the text may be part of it.
        /// A text wrapped in '^' (the "start at" search) matches items that begin with the text between them.
        /// </summary>
        public ReportRecordItem FindRecordItem(int startRow, int endRow, int startColumn, int endColumn, int startRecord, int startItem, string text, XTPReportTextSearchParms flags)
        {
            int first = Math.Max(0, startRow), last = Math.Min(endRow, list.Count - 1);
            if (text == null || last < first) return null;
            bool prefix = text.Length > 1 && text[0] == '^' && text[text.Length - 1] == '^';
            if (prefix) text = text.Substring(1, text.Length - 2);
            bool exact = (flags & XTPReportTextSearchParms.xtpReportTextSearchExactPhrase) != 0;
            int n = last - first + 1, start = Math.Max(startRecord, first) - first;
            for (int k = 0; k < n; k++)
            {
                ReportRecord r = list[first + (start + k) % n];
                int lastItem = Math.Min(Math.Max(startColumn, endColumn), r.items.Count - 1);
                for (int i = Math.Max(0, startColumn); i <= lastItem; i++)
                {
                    string s = r.items[i].Text;
                    if (prefix ? s.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)
                        : exact ? string.Equals(s, text, StringComparison.CurrentCultureIgnoreCase)
                        : s.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        return r.items[i];
                }
            }
            return null;
        }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
    public class ReportRecords : IReportRecords { }

    public class IReportRecordItem
    {
        internal ReportRecord record;
        internal bool foreSet;
        private uint foreColor;

        public object Value { get; set; }
        public object Tag { get; set; }
        public ReportRecord Record => record;
        public bool Checked { get; set; }
        public bool HasCheckbox { get; set; }
        public bool Bold { get; set; }
        public uint ForeColor { get => foreColor; set { foreColor = value; foreSet = true; } }   // OLE colour (red in the low byte)
        public int Icon { get; set; } = -1;
        internal string Text => Convert.ToString(Value, CultureInfo.CurrentCulture) ?? "";
    }
    public class ReportRecordItem : IReportRecordItem { }

    /// <summary>A shown row: a record row or a group row (no record; its rows are in Childs).</summary>
    public class IReportRow
    {
        internal AxReportControl owner;
        internal ReportRecord record;
        internal int index = -1, level;
        internal bool selected, groupRow;
        internal string groupText;
        internal readonly ReportRows childs = new ReportRows();

        public ReportRecord Record => record;
        public int Index => index;
        public bool Selected { get => selected; set => owner?.SetSelected((ReportRow)this, value); }
        public void EnsureVisible() => owner?.EnsureVisible((ReportRow)this);
        public bool GroupRow => groupRow;
        public ReportRows Childs => childs;
    }
    public class ReportRow : IReportRow { }

    /// <summary>COM indexed property stand-in: enables `x.Row[i]` / `x.Column[i]` syntax.</summary>
    public sealed class IndexedGetter<T>
    {
        private readonly Func<int, T> get;
        public IndexedGetter(Func<int, T> get) { this.get = get; }
        public T this[int index] => get(index);
    }

    public class ReportRows                                           // 0-based
    {
        internal readonly List<ReportRow> list = new List<ReportRow>();
        public int Count => list.Count;
        public ReportRow this[int index] => list[index];
        public IndexedGetter<ReportRow> Row => new IndexedGetter<ReportRow>(get_Row);
        public ReportRow get_Row(int index) => list[index];
    }
    public class ReportSelectedRows                                   // 0-based, in shown order
    {
        private readonly ReportRows rows;
        internal ReportSelectedRows(ReportRows rows) { this.rows = rows; }
        public int Count => rows.list.Count(r => r.selected);
        public ReportRow this[int index] => get_Row(index);
        public IndexedGetter<ReportRow> Row => new IndexedGetter<ReportRow>(get_Row);
        public ReportRow get_Row(int index) => rows.list.Where(r => r.selected).ElementAt(index);
    }
    public class ReportColumns : IEnumerable                          // 0-based
    {
        internal readonly List<ReportColumn> list = new List<ReportColumn>();
        internal AxReportControl owner;

        public ReportColumn Add(int itemIndex, string caption, int width, bool resizable)
        {
            width = Math.Max(width, 1);   // a column keeps some width (the code may size it from a control not laid out yet)
            ReportColumn c = new ReportColumn { owner = owner, itemIndex = itemIndex, caption = caption ?? "", width = width, initialWidth = width, Resizable = resizable };
            list.Add(c);
            owner?.ColumnsChanged();
            return c;
        }
        public ReportColumn this[int index] => list[index];
        public int Count => list.Count;
        public IndexedGetter<ReportColumn> Column => new IndexedGetter<ReportColumn>(get_Column);
        public ReportColumn get_Column(int index) => list[index];
        public void DeleteAll()
        {
            list.Clear();
            owner?.ColumnsCleared();
        }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
    public class ReportColumn
    {
        internal AxReportControl owner;
        internal int itemIndex, width, initialWidth;
        internal string caption;
        private bool visible = true;
        private XTPColumnAlignment alignment;

        public object Tag { get; set; }
        public bool AllowRemove { get; set; } = true;
        public bool AllowDrag { get; set; } = true;
        public bool Sortable { get; set; } = true;
        public bool Resizable { get; set; } = true;
        public bool SortAscending { get; set; } = true;
        public bool Visible { get => visible; set { visible = value; owner?.ColumnsChanged(); } }
        public XTPColumnAlignment Alignment { get => alignment; set { alignment = value; owner?.Invalidate(); } }
        public int BestFitMode { get; set; }                          // 0: fit to the shown data
        public void BestFit()
        {
            if (owner == null) return;
            width = owner.MeasureColumn(this);
            owner.ColumnsChanged();
        }
    }
    public class ReportColumnOrder                                    // AxReportControl.GroupsOrder
    {
        internal readonly List<ReportColumn> list = new List<ReportColumn>();
        public int Count => list.Count;
        public void Add(ReportColumn column) { if (column != null && !list.Contains(column)) list.Add(column); }
    }
    public class IReportPaintManager
    {
        public XTPReportColumnStyle ColumnStyle { get; set; }
        public XTPReportGridStyle HorizontalGridStyle { get; set; } = XTPReportGridStyle.xtpGridSolid;
        public XTPReportGridStyle VerticalGridStyle { get; set; } = XTPReportGridStyle.xtpGridNoLines;
        public uint GridLineColor { get; set; } = 0xC0C0C0;            // COLORREF
        public bool FixedRowHeight { get; set; } = true;
    }
    public class ReportPaintManager : IReportPaintManager { }
    public class ReportHitTestInfo { public ReportColumn Column { get; internal set; } }
    public interface FieldChooser { }                                 // (FieldChooser)AxFieldChooser.GetOcx()
    public interface ImageManagerIcons { }                            // explicit cast from XtremeCommandBars.ImageManagerIcons

    public enum XTPReportColumnStyle { xtpColumnResource = 0, xtpColumnOffice2007 = 1, xtpReportColumnOffice2007 = 1 }
    public enum XTPReportGridStyle
    {
        xtpGridNoLines = 0, xtpGridSmallDots = 1, xtpGridLargeDots = 2, xtpGridDashes = 3, xtpGridSolid = 4,
        xtpReportGridNoLines = 0, xtpReportGridSolid = 4,
    }
    [Flags] public enum XTPColumnAlignment
    {
        xtpAlignmentLeft = 0, xtpAlignmentCenter = 1, xtpAlignmentRight = 2,
        xtpAlignmentIconLeft = 0x100, xtpAlignmentWordBreak = 0x10,
    }
    [Flags] public enum XTPReportTextSearchParms { xtpReportTextSearchExactPhrase = 1 }
    public enum XTPReportBorderStyle { xtpBorderResource = 3, xtpReportBorderSingle = 1 }
}

namespace AxXtremeReportControl
{
    using XtremeReportControl;

    /// <summary>
    /// The report grid, drawn by itself: group box, header and rows. Records added and then Populate()d
    /// show as rows (filtered by FilterText, sorted by the clicked sortable column, grouped by GroupsOrder).
    /// </summary>
    public class AxReportControl : Control, ISupportInitialize
    {
        private const string SettingsTag = "RCS1;";
        private struct Cell { public ReportColumn Column; public int X, Width, MinX; }

        private readonly ReportRecords records = new ReportRecords();
        private readonly ReportColumns columns = new ReportColumns();
        private readonly ReportRows rows = new ReportRows();
        private readonly ReportSelectedRows selectedRows;
        private readonly ReportColumnOrder groupsOrder = new ReportColumnOrder();
        private readonly ReportPaintManager paintManager = new ReportPaintManager();
        private readonly VScrollBar vBar = new VScrollBar { TabStop = false, Visible = false };
        private readonly HScrollBar hBar = new HScrollBar { TabStop = false, Visible = false };
        private bool vShown, hShown, showHeader = true, showGroupBox, autoColumnSizing = true;
        private int freezeColumnsCount, sizingStartX, sizingStartWidth;
        private ReportColumn sortColumn, pressedColumn, sizingColumn;
        private ReportRow focusedRow;
        private FieldChooser fieldChooser;
        private Font boldFont;

        public AxReportControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            columns.owner = this;
            selectedRows = new ReportSelectedRows(rows);
            vBar.ValueChanged += (s, e) => Invalidate();
            hBar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(vBar);
            Controls.Add(hBar);
        }

        #region Properties
        /// <summary>
        /// BeginInit and EndInit do nothing here; ActiveX wrappers of this kind derive from AxHost,
        /// which does its own initialisation work in these calls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Only stored and never read here; on an AxHost-based wrapper this property carries the
        /// persisted state of the hosted ActiveX control.
        /// </summary>
        public AxHost.State OcxState { get; set; }                    // designer: null (no .resx)
        public bool AllowColumnRemove { get; set; } = true;
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowColumnResize { get; set; } = true;
        public bool AutoColumnSizing { get => autoColumnSizing; set { autoColumnSizing = value; Changed(); } }
        public XTPReportBorderStyle BorderStyle { get; set; } = XTPReportBorderStyle.xtpReportBorderSingle;
        public ReportColumns Columns => columns;
        public FieldChooser FieldChooser                              // lists the removed (hidden) columns; a double click shows one again
        {
            get => fieldChooser;
            set
            {
                fieldChooser = value;
                if (value is ListBox lb) { lb.DoubleClick -= ChooserDoubleClick; lb.DoubleClick += ChooserDoubleClick; }
                FillChooser();
            }
        }
        public string FilterText { get; set; } = "";
        /// <summary>
        /// Stored but never read, so focus and selection stay whole-row; the library control lets
        /// focus move between individual items of a row when this is set.
        /// </summary>
        public bool FocusSubItems { get; set; }
        public int FreezeColumnsCount { get => freezeColumnsCount; set { freezeColumnsCount = Math.Max(0, value); Changed(); } }
        public ReportColumnOrder GroupsOrder => groupsOrder;
        public ImageManagerIcons Icons { get; set; }
        public bool MultipleSelection { get; set; } = true;
        public ReportPaintManager PaintManager => paintManager;
        /// <summary>
        /// Only stored and written to or read from the settings text; no preview text is ever drawn
        /// under a record, unlike the library control, which shows a preview band in this mode.
        /// </summary>
        public bool PreviewMode { get; set; }
        public ReportRecords Records => records;
        public ReportRows Rows => rows;
        public ReportSelectedRows SelectedRows => selectedRows;
        public bool ShowGroupBox { get => showGroupBox; set { showGroupBox = value; Changed(); } }
        public bool ShowHeader { get => showHeader; set { showHeader = value; Changed(); } }

        public event _DReportControlEvents_RowRClickEventHandler RowRClick;
        public event _DReportControlEvents_RowDblClickEventHandler RowDblClick;
        public event _DReportControlEvents_KeyDownEventHandler KeyDownEvent;
        public event _DReportControlEvents_KeyUpEventHandler KeyUpEvent;
        public event _DReportControlEvents_MouseDownEventHandler MouseDownEvent;
        public event _DReportControlEvents_ColumnClickEventHandler ColumnClick;
        public event EventHandler SelectionChanged;
        #endregion

        #region Rows
        /// <summary>Rebuilds the shown rows from the records; selected records stay selected.</summary>
        public void Populate()
        {
            HashSet<ReportRecord> sel = new HashSet<ReportRecord>(rows.list.Where(r => r.selected && r.record != null).Select(r => r.record));
            ReportRecord focused = focusedRow?.record;
            rows.list.Clear();
            focusedRow = null;
            string filter = FilterText ?? "";
            List<ReportColumn> shown = columns.list.FindAll(c => c.Visible);
            IEnumerable<ReportRecord> recs = records.list.Where(r => filter.Length == 0
                || shown.Any(c => r.Text(c.itemIndex).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0));
            if (sortColumn != null)
            {
                ReportColumn sc = sortColumn;
                recs = sc.SortAscending ? recs.OrderBy(r => r.ItemAt(sc.itemIndex)?.Value, ValueComparer.Instance)
                                        : recs.OrderByDescending(r => r.ItemAt(sc.itemIndex)?.Value, ValueComparer.Instance);
            }
            AddRows(recs.ToList(), 0, null);
            for (int i = 0; i < rows.list.Count; i++)
            {
                ReportRow r = rows.list[i];
                r.index = i;
                r.owner = this;
                r.selected = r.record != null && sel.Contains(r.record);
                if (r.record != null && r.record == focused) focusedRow = r;
            }
            Changed();
        }

        private void AddRows(List<ReportRecord> recs, int level, ReportRows parent)
        {
            if (level < groupsOrder.list.Count)
            {
                ReportColumn gc = groupsOrder.list[level];
                IEnumerable<IGrouping<string, ReportRecord>> groups = recs.GroupBy(r => r.Text(gc.itemIndex));
                groups = gc.SortAscending ? groups.OrderBy(g => g.Key, StringComparer.CurrentCultureIgnoreCase)
                                          : groups.OrderByDescending(g => g.Key, StringComparer.CurrentCultureIgnoreCase);
                foreach (IGrouping<string, ReportRecord> g in groups)
                {
                    ReportRow gr = new ReportRow { groupRow = true, level = level, groupText = gc.caption + ": " + g.Key };
                    rows.list.Add(gr);
                    parent?.list.Add(gr);
                    AddRows(g.ToList(), level + 1, gr.childs);
                }
                return;
            }
            foreach (ReportRecord rec in recs)
            {
                ReportRow row = new ReportRow { record = rec, level = level };
                rows.list.Add(row);
                parent?.list.Add(row);
            }
        }

        private sealed class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object a, object b)
            {
                if (a is IComparable ca && b != null && a.GetType() == b.GetType()) return ca.CompareTo(b);
                return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
            }
        }

        public void Redraw() => Changed();

        internal void SetSelected(ReportRow row, bool value)
        {
            if (!rows.list.Contains(row)) return;
            if (value)
            {
                foreach (ReportRow r in rows.list) r.selected = r == row;
                focusedRow = row;
            }
            else row.selected = false;
            Invalidate();
        }

        internal void EnsureVisible(ReportRow row)
        {
            int top = TopIndex;
            if (row.index < top) SetTop(row.index);
            else if (row.index >= top + PageRows) SetTop(row.index - PageRows + 1);
        }

        private void SelectByUser(ReportRow row, Keys modifiers)
        {
            bool multi = MultipleSelection, ctrl = multi && (modifiers & Keys.Control) != 0;
            bool shift = multi && (modifiers & Keys.Shift) != 0 && focusedRow != null && rows.list.Contains(focusedRow);
            if (shift)
            {
                int a = Math.Min(focusedRow.index, row.index), b = Math.Max(focusedRow.index, row.index);
                foreach (ReportRow r in rows.list) r.selected = r.index >= a && r.index <= b;
            }
            else if (ctrl) row.selected = !row.selected;
            else foreach (ReportRow r in rows.list) r.selected = r == row;
            if (!shift) focusedRow = row;
            Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Layout
        private int RowHeight => Math.Max(Font.Height + 6, 18);
        private int HeaderTop => showGroupBox ? RowHeight + 10 : 0;
        private int RowsTop => HeaderTop + (showHeader ? RowHeight + 2 : 0);
        private int ViewWidth => Math.Max(0, ClientSize.Width - (vShown ? vBar.Width : 0));
        private int ViewBottom => ClientSize.Height - (hShown ? hBar.Height : 0);
        private int PageRows => Math.Max(1, (ViewBottom - RowsTop) / RowHeight);
        private int TopIndex => vShown ? vBar.Value : 0;

        private List<Cell> LayoutColumns()
        {
            List<ReportColumn> vis = columns.list.FindAll(c => c.Visible);
            int total = vis.Sum(c => c.width), avail = ViewWidth, x = 0, frozenW = 0, off = hShown ? hBar.Value : 0;
            bool auto = autoColumnSizing && total > 0;
            List<Cell> cells = new List<Cell>();
            for (int i = 0; i < vis.Count; i++)
            {
                int w = !auto ? vis[i].width : i == vis.Count - 1 ? Math.Max(0, avail - x) : (int)((long)vis[i].width * avail / total);
                bool fixedCol = auto || i < freezeColumnsCount;
                cells.Add(new Cell { Column = vis[i], X = fixedCol ? x : x - off, Width = w, MinX = fixedCol ? 0 : frozenW });
                x += w;
                if (i < freezeColumnsCount) frozenW = x;
            }
            return cells;
        }

        private void UpdateScrollBars()
        {
            List<ReportColumn> vis = columns.list.FindAll(c => c.Visible);
            int content = vis.Sum(c => c.width), frozenW = vis.Take(freezeColumnsCount).Sum(c => c.width);
            bool auto = autoColumnSizing && content > 0;
            for (int pass = 0; pass < 2; pass++)
            {
                vShown = rows.Count > PageRows;
                hShown = !auto && content > ViewWidth;
            }
            int view = Math.Max(1, ViewWidth - frozenW), scroll = Math.Max(0, content - frozenW);
            vBar.Visible = vShown;
            hBar.Visible = hShown;
            vBar.SetBounds(ClientSize.Width - vBar.Width, RowsTop, vBar.Width, Math.Max(0, ViewBottom - RowsTop));
            hBar.SetBounds(0, ClientSize.Height - hBar.Height, ViewWidth, hBar.Height);
            if (vShown) { vBar.Maximum = rows.Count - 1; vBar.LargeChange = PageRows; vBar.Value = Math.Min(vBar.Value, Math.Max(0, rows.Count - PageRows)); }
            else vBar.Value = 0;
            if (hShown) { hBar.Maximum = Math.Max(0, scroll - 1); hBar.LargeChange = view; hBar.SmallChange = 16; hBar.Value = Math.Min(hBar.Value, Math.Max(0, scroll - view)); }
            else hBar.Value = 0;
        }

        private void SetTop(int top)
        {
            if (!vShown) return;
            vBar.Value = Math.Max(0, Math.Min(top, Math.Max(0, rows.Count - PageRows)));
        }

        private void Changed()
        {
            UpdateScrollBars();
            Invalidate();
        }

        internal void ColumnsChanged()
        {
            FillChooser();
            Changed();
        }

        private void FillChooser()
        {
            if (!(fieldChooser is ListBox lb) || lb.IsDisposed) return;
            lb.Items.Clear();
            foreach (ReportColumn c in columns.list)
                if (!c.Visible && c.AllowRemove && !groupsOrder.list.Contains(c)) lb.Items.Add(new ChooserEntry { Column = c });
        }

        private void ChooserDoubleClick(object sender, EventArgs e)
        {
            if (((ListBox)sender).SelectedItem is ChooserEntry en) en.Column.Visible = true;
        }

        private sealed class ChooserEntry
        {
            internal ReportColumn Column;
            public override string ToString() => Column.caption;
        }

        internal void ColumnsCleared()
        {
            groupsOrder.list.Clear();
            sortColumn = pressedColumn = sizingColumn = null;
            ColumnsChanged();
        }

        internal int MeasureColumn(ReportColumn c)
        {
            int w = TextRenderer.MeasureText(c.caption, Font).Width + 16;
            foreach (ReportRow r in rows.list)
            {
                ReportRecordItem item = r.record?.ItemAt(c.itemIndex);
                if (item == null) continue;
                int iw = TextRenderer.MeasureText(item.Text, item.Bold ? BoldFont : Font).Width + 8 + (item.HasCheckbox ? 16 : 0) + (item.Icon >= 0 ? 18 : 0);
                w = Math.Max(w, iw);
            }
            return w;
        }

        private ReportRow RowAt(int y)
        {
            if (y < RowsTop || y >= ViewBottom) return null;
            int i = TopIndex + (y - RowsTop) / RowHeight;
            return i < rows.Count ? rows.list[i] : null;
        }

        private static int CellAt(List<Cell> cells, int x) => cells.FindIndex(c => x >= Math.Max(c.X, c.MinX) && x < c.X + c.Width);

        private ReportColumn ColumnAt(int x)
        {
            List<Cell> cells = LayoutColumns();
            int i = CellAt(cells, x);
            return i < 0 ? null : cells[i].Column;
        }

        private ReportColumn EdgeAt(int x)
        {
            if (!AllowColumnResize) return null;
            foreach (Cell c in LayoutColumns())
                if (c.Column.Resizable && Math.Abs(x - (c.X + c.Width)) <= 3 && c.X + c.Width > c.MinX) return c.Column;
            return null;
        }

        public ReportHitTestInfo HitTest(int x, int y)
        {
            return new ReportHitTestInfo { Column = y >= HeaderTop && y < ViewBottom ? ColumnAt(x) : null };
        }
        #endregion

        #region Settings
        /// <summary>Layout as text: view switches, sort column, groups and per column width/visibility/alignment.</summary>
        public string SaveSettings()
        {
            StringBuilder sb = new StringBuilder(SettingsTag);
            sb.Append(string.Join(",", showHeader ? 1 : 0, showGroupBox ? 1 : 0, autoColumnSizing ? 1 : 0, PreviewMode ? 1 : 0,
                freezeColumnsCount, sortColumn == null ? -1 : columns.list.IndexOf(sortColumn)));
            sb.Append(';').Append(string.Join(".", groupsOrder.list.Select(c => columns.list.IndexOf(c))));
            sb.Append(';').Append(string.Join("|", columns.list.Select(c => string.Join(".", c.width, c.Visible ? 1 : 0, (int)c.Alignment, c.SortAscending ? 1 : 0))));
            return sb.ToString();
        }

        /// <summary>Restores a layout written by SaveSettings; any other text puts back the initial view.</summary>
        public void LoadSettings(string settings)
        {
            ResetLayout();
            if (settings != null && settings.StartsWith(SettingsTag))
            {
                try
                {
                    string[] parts = settings.Substring(SettingsTag.Length).Split(';');
                    int[] v = parts[0].Split(',').Select(int.Parse).ToArray();
                    showHeader = v[0] == 1; showGroupBox = v[1] == 1; autoColumnSizing = v[2] == 1; PreviewMode = v[3] == 1;
                    freezeColumnsCount = v[4];
                    sortColumn = v[5] >= 0 && v[5] < columns.Count ? columns.list[v[5]] : null;
                    foreach (string g in parts[1].Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                        if (int.Parse(g) < columns.Count) groupsOrder.Add(columns.list[int.Parse(g)]);
                    string[] cols = parts[2].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < cols.Length && i < columns.Count; i++)
                    {
                        int[] c = cols[i].Split('.').Select(int.Parse).ToArray();
                        columns.list[i].width = c[0];
                        columns.list[i].Visible = c[1] == 1;
                        columns.list[i].Alignment = (XTPColumnAlignment)c[2];
                        columns.list[i].SortAscending = c[3] == 1;
                    }
                }
                catch (FormatException) { ResetLayout(); }
                catch (IndexOutOfRangeException) { ResetLayout(); }
            }
            Populate();
        }

        private void ResetLayout()
        {
            foreach (ReportColumn c in groupsOrder.list) c.Visible = true;
            groupsOrder.list.Clear();
            sortColumn = null;
            showHeader = true; showGroupBox = false; autoColumnSizing = true; PreviewMode = false; freezeColumnsCount = 0;
            foreach (ReportColumn c in columns.list) { c.width = c.initialWidth; c.Alignment = XTPColumnAlignment.xtpAlignmentLeft; c.SortAscending = true; }
        }
        #endregion

        #region Painting
        private Font BoldFont => boldFont ?? (boldFont = new Font(Font, FontStyle.Bold));

        protected override void OnFontChanged(EventArgs e)
        {
            boldFont?.Dispose();
            boldFont = null;
            base.OnFontChanged(e);
            Changed();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            List<Cell> cells = LayoutColumns();
            int rh = RowHeight, w = ViewWidth;
            if (showGroupBox) PaintGroupBox(g);
            if (showHeader) PaintHeader(g, cells);
            int y = RowsTop;
            for (int i = TopIndex; i < rows.Count && y < ViewBottom; i++, y += rh) PaintRow(g, rows.list[i], cells, y, rh, w);
            if (BorderStyle != 0) ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        private void PaintGroupBox(Graphics g)
        {
            int h = HeaderTop, x = 6;
            g.FillRectangle(SystemBrushes.ControlDark, 0, 0, ClientSize.Width, h);
            foreach (ReportColumn c in groupsOrder.list)
            {
                Rectangle r = new Rectangle(x, 5, TextRenderer.MeasureText(c.caption, Font).Width + 12, h - 10);
                g.FillRectangle(SystemBrushes.Control, r);
                g.DrawRectangle(SystemPens.ControlDarkDark, r);
                TextRenderer.DrawText(g, c.caption, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                x = r.Right + 8;
            }
        }

        private void PaintHeader(Graphics g, List<Cell> cells)
        {
            Rectangle band = new Rectangle(0, HeaderTop, ClientSize.Width, RowHeight + 2);
            if (band.Width <= 0) return;
            using (Brush b = paintManager.ColumnStyle == XTPReportColumnStyle.xtpColumnOffice2007
                ? (Brush)new LinearGradientBrush(band, Color.White, Color.FromArgb(214, 227, 242), 90f) : new SolidBrush(SystemColors.Control))
                g.FillRectangle(b, band);
            foreach (Cell c in cells)
            {
                Rectangle r = new Rectangle(c.X, band.Y, c.Width, band.Height);
                Rectangle clip = Rectangle.Intersect(r, new Rectangle(c.MinX, band.Y, Math.Max(0, ViewWidth - c.MinX), band.Height));
                if (clip.Width <= 0) continue;
                g.SetClip(clip);
                TextRenderer.DrawText(g, c.Column.caption, Font, new Rectangle(r.X + 4, r.Y, r.Width - 16, r.Height), ForeColor, TextFlags(c.Column.Alignment & ~XTPColumnAlignment.xtpAlignmentWordBreak));
                if (c.Column == sortColumn)
                {
                    int mx = r.Right - 10, my = r.Y + r.Height / 2;
                    Point[] tri = sortColumn.SortAscending
                        ? new[] { new Point(mx - 4, my + 2), new Point(mx + 4, my + 2), new Point(mx, my - 2) }
                        : new[] { new Point(mx - 4, my - 2), new Point(mx + 4, my - 2), new Point(mx, my + 2) };
                    g.FillPolygon(SystemBrushes.ControlDarkDark, tri);
                }
                g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Y + 3, r.Right - 1, r.Bottom - 4);
                g.ResetClip();
            }
            g.DrawLine(SystemPens.ControlDark, 0, band.Bottom - 1, band.Right, band.Bottom - 1);
        }

        private void PaintRow(Graphics g, ReportRow row, List<Cell> cells, int y, int rh, int w)
        {
            bool active = row.selected && Focused;
            Color fore = active ? SystemColors.HighlightText : ForeColor;
            if (row.selected) g.FillRectangle(Focused ? SystemBrushes.Highlight : SystemBrushes.Control, 0, y, w, rh);
            if (row.groupRow)
            {
                TextRenderer.DrawText(g, row.groupText, BoldFont, new Rectangle(4 + row.level * 16, y, Math.Max(0, w - 4 - row.level * 16), rh), fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                g.DrawLine(SystemPens.ControlDark, row.level * 16, y + rh - 1, w, y + rh - 1);
                return;
            }
            for (int i = 0; i < cells.Count; i++)
            {
                Cell c = cells[i];
                Rectangle r = new Rectangle(c.X, y, c.Width, rh);
                Rectangle clip = Rectangle.Intersect(r, new Rectangle(c.MinX, y, Math.Max(0, w - c.MinX), rh));
                if (clip.Width <= 0) continue;
                g.SetClip(clip);
                ReportRecordItem item = row.record.ItemAt(c.Column.itemIndex);
                if (item != null) PaintItem(g, item, r, i == 0 ? groupsOrder.Count * 16 : 0, active ? fore : (item.foreSet ? ColorTranslator.FromOle((int)item.ForeColor) : fore), c.Column.Alignment);
                GridLine(g, paintManager.VerticalGridStyle, r.Right - 1, y, r.Right - 1, y + rh - 1);
                g.ResetClip();
            }
            GridLine(g, paintManager.HorizontalGridStyle, 0, y + rh - 1, w, y + rh - 1);
        }

        private void PaintItem(Graphics g, ReportRecordItem item, Rectangle r, int indent, Color fore, XTPColumnAlignment alignment)
        {
            int x = r.X + 3 + indent;
            if (item.HasCheckbox)
            {
                ControlPaint.DrawCheckBox(g, new Rectangle(x, r.Y + (r.Height - 13) / 2, 13, 13), item.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                x += 16;
            }
            // The item's Icon is never drawn here, although MeasureColumn reserves 18 pixels for
            // it when an index of 0 or more is set; the library control draws item icons from its
            // Icons image list.
            TextRenderer.DrawText(g, item.Text, item.Bold ? BoldFont : Font, new Rectangle(x, r.Y, Math.Max(0, r.Right - x - 3), r.Height), fore, TextFlags(alignment));
        }

        private static TextFormatFlags TextFlags(XTPColumnAlignment a)
        {
            TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
            if ((a & XTPColumnAlignment.xtpAlignmentRight) != 0) f |= TextFormatFlags.Right;
            else if ((a & XTPColumnAlignment.xtpAlignmentCenter) != 0) f |= TextFormatFlags.HorizontalCenter;
            return f | ((a & XTPColumnAlignment.xtpAlignmentWordBreak) != 0 ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
        }

        private void GridLine(Graphics g, XTPReportGridStyle style, int x1, int y1, int x2, int y2)
        {
            if (style == XTPReportGridStyle.xtpGridNoLines) return;
            using (Pen p = new Pen(ColorTranslator.FromWin32((int)paintManager.GridLineColor)))
            {
                if (style == XTPReportGridStyle.xtpGridSmallDots) p.DashStyle = DashStyle.Dot;
                else if (style == XTPReportGridStyle.xtpGridLargeDots) p.DashPattern = new float[] { 2, 2 };
                else if (style == XTPReportGridStyle.xtpGridDashes) p.DashStyle = DashStyle.Dash;
                g.DrawLine(p, x1, y1, x2, y2);
            }
        }
        #endregion

        #region Mouse and keyboard
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();
            base.OnMouseDown(e);
            MouseDownEvent?.Invoke(this, new _DReportControlEvents_MouseDownEvent { x = e.X, y = e.Y });
            pressedColumn = null;
            if (showHeader && e.Y >= HeaderTop && e.Y < RowsTop)
            {
                ReportColumn edge = e.Button == MouseButtons.Left ? EdgeAt(e.X) : null;
                if (edge != null) { sizingColumn = edge; sizingStartX = e.X; sizingStartWidth = edge.width; }
                else pressedColumn = ColumnAt(e.X);
                return;
            }
            ReportRow row = RowAt(e.Y);
            if (row == null) return;
            if (e.Button == MouseButtons.Left)
            {
                List<Cell> cells = LayoutColumns();
                int ci = CellAt(cells, e.X);
                ReportRecordItem item = ci < 0 ? null : row.record?.ItemAt(cells[ci].Column.itemIndex);
                int boxX = ci < 0 ? 0 : cells[ci].X + 3 + (ci == 0 ? groupsOrder.Count * 16 : 0);
                if (item != null && item.HasCheckbox && e.X >= boxX && e.X < boxX + 13) item.Checked = !item.Checked;
                SelectByUser(row, ModifierKeys);
            }
            else if (e.Button == MouseButtons.Right && !row.selected) SelectByUser(row, Keys.None);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (sizingColumn != null)
            {
                sizingColumn.width = Math.Max(10, sizingStartWidth + e.X - sizingStartX);
                Changed();
            }
            else Cursor = showHeader && e.Y >= HeaderTop && e.Y < RowsTop && EdgeAt(e.X) != null ? Cursors.VSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (sizingColumn != null) { sizingColumn = null; return; }
            if (pressedColumn != null)
            {
                ReportColumn col = pressedColumn;
                pressedColumn = null;
                if (e.Button != MouseButtons.Left || e.Y < HeaderTop || e.Y >= RowsTop || ColumnAt(e.X) != col) return;
                if (col.Sortable)
                {
                    if (sortColumn == col) col.SortAscending = !col.SortAscending;
                    else { sortColumn = col; col.SortAscending = true; }
                    Populate();
                }
                ColumnClick?.Invoke(this, new _DReportControlEvents_ColumnClickEvent { column = col });
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                ReportRow row = RowAt(e.Y);
                if (row != null) RowRClick?.Invoke(this, new _DReportControlEvents_RowRClickEvent { row = row });
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button != MouseButtons.Left) return;
            ReportRow row = RowAt(e.Y);
            if (row == null || row.groupRow) return;
            ReportColumn col = ColumnAt(e.X);
            ReportRecordItem item = (col == null ? null : row.record.ItemAt(col.itemIndex)) ?? row.record.ItemAt(0);
            RowDblClick?.Invoke(this, new _DReportControlEvents_RowDblClickEvent { row = row, item = item });
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            SetTop(TopIndex - e.Delta / 120 * 3);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBars();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                case Keys.Left: case Keys.Right: case Keys.Enter: case Keys.Escape: case Keys.Space:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        private static short ShiftMask(KeyEventArgs e) => (short)((e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0));

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            KeyDownEvent?.Invoke(this, new _DReportControlEvents_KeyDownEvent { keyCode = (short)e.KeyCode, shift = ShiftMask(e) });
            if (IsDisposed || rows.Count == 0) return;
            int idx = focusedRow != null && rows.list.Contains(focusedRow) ? focusedRow.index : -1, target = idx;
            switch (e.KeyCode)
            {
                case Keys.Up: target = idx - 1; break;
                case Keys.Down: target = idx + 1; break;
                case Keys.PageUp: target = idx - PageRows; break;
                case Keys.PageDown: target = idx + PageRows; break;
                case Keys.Home: target = 0; break;
                case Keys.End: target = rows.Count - 1; break;
                case Keys.Space:
                    if (focusedRow?.record != null)
                        foreach (ReportRecordItem item in focusedRow.record.items.Where(i => i.HasCheckbox)) item.Checked = !item.Checked;
                    Invalidate();
                    return;
                default: return;
            }
            target = Math.Max(0, Math.Min(rows.Count - 1, target));
            if (target == idx) return;
            SelectByUser(rows.list[target], e.Modifiers & Keys.Shift);
            EnsureVisible(rows.list[target]);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            KeyUpEvent?.Invoke(this, new _DReportControlEvents_KeyUpEvent { keyCode = (short)e.KeyCode, shift = ShiftMask(e) });
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) boldFont?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class _DReportControlEvents_RowRClickEvent { public ReportRow row; }
    public delegate void _DReportControlEvents_RowRClickEventHandler(object sender, _DReportControlEvents_RowRClickEvent e);
    public class _DReportControlEvents_RowDblClickEvent { public ReportRow row; public ReportRecordItem item; }
    public delegate void _DReportControlEvents_RowDblClickEventHandler(object sender, _DReportControlEvents_RowDblClickEvent e);
    public class _DReportControlEvents_KeyDownEvent { public short keyCode; public short shift; }
    public delegate void _DReportControlEvents_KeyDownEventHandler(object sender, _DReportControlEvents_KeyDownEvent e);
    public class _DReportControlEvents_KeyUpEvent { public short keyCode; public short shift; }
    public delegate void _DReportControlEvents_KeyUpEventHandler(object sender, _DReportControlEvents_KeyUpEvent e);
    public class _DReportControlEvents_MouseDownEvent { public int x; public int y; }
    public delegate void _DReportControlEvents_MouseDownEventHandler(object sender, _DReportControlEvents_MouseDownEvent e);
    public class _DReportControlEvents_MouseMoveEvent { }              // only a handler parameter type (event never subscribed)
    public class _DReportControlEvents_ColumnClickEvent { public ReportColumn column; }
    public delegate void _DReportControlEvents_ColumnClickEventHandler(object sender, _DReportControlEvents_ColumnClickEvent e);
}
