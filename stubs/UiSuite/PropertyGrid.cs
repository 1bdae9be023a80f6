// Stand-in for the outside ActiveX UI control suite (property grid), rebuilt on Windows Forms.
// Only the members the program uses; licences are stored, never checked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

// ======================================= XtremePropertyGrid ================================
namespace XtremePropertyGrid
{
    using AxXtremePropertyGrid;

    /// <summary>
    /// LoadFromFile has an empty body in this stub, so both arguments are ignored and no images are
    /// read, unlike the suite's loader, which loads its resource images from the given file.
    /// </summary>
    public class ResourceImages { public void LoadFromFile(string path, string iniFileName) { } }   // (free name)
    public class PropertyGridGlobalSettings
    {
        public string License { get; set; }
        public ResourceImages ResourceImages { get; } = new ResourceImages();
    }
    public class PropertyGridGlobalSettingsClass : PropertyGridGlobalSettings { }

    /// <summary>One row of the grid: model (value, text, constraints, buttons) plus the controls showing it.</summary>
    public class IPropertyGridItem
    {
        internal AxPropertyGrid grid;
        internal IPropertyGridItem parent;
        internal PropertyItemType type;
        internal readonly List<PropertyGridItem> children = new List<PropertyGridItem>();
        internal readonly List<PropertyGridInplaceButton> buttons = new List<PropertyGridInplaceButton>();
        internal readonly List<PropertyGridItemConstraint> constraints = new List<PropertyGridItemConstraint>();
        internal object value = "";
        internal string text = "";
        internal bool textFromValue, dirty, syncing, constraintEdit;
        internal Label label;
        internal Control editor;
        internal char kind;
        internal readonly List<Button> buttonCtls = new List<Button>();
        string caption = "";
        bool expanded, hidden, readOnly;
        PropertyItemFlags flags;
        PropertyItemEditStyle editStyle;
        int multiLines = 1, shownConstraints = -1;

        public IPropertyGridItem()
        {
            Childs = new PropertyGridItems(children);
            Constraints = new PropertyGridItemConstraints(this);
            InplaceButtons = new PropertyGridInplaceButtons(this);
            CaptionMetrics = new PropertyGridItemMetrics(this);
            ValueMetrics = new PropertyGridItemMetrics(this);
        }

        internal bool IsList => type == PropertyItemType.PropertyItemEnum || type == PropertyItemType.PropertyItemOption
            || type == PropertyItemType.pgItemEditCombo || type == PropertyItemType.pgiComboBoxEditList;
        internal PropertyGridItem Self => (PropertyGridItem)this;

        // must return PropertyGridItemOption for PropertyItemOption/pgItemTypeOption/pgiOptions and
        // PropertyGridItemBool for PropertyItemBool (the code casts the result)
        public PropertyGridItem AddChildItem(PropertyItemType type, string caption, object value)
        {
            PropertyGridItem it = type == PropertyItemType.PropertyItemOption ? new PropertyGridItemOption()
                : type == PropertyItemType.PropertyItemBool ? (PropertyGridItem)new PropertyGridItemBool() : new PropertyGridItem();
            it.Init(grid, this, type, caption, value);
            children.Add(it);
            grid?.RequestLayout();
            return it;
        }
        internal void Init(AxPropertyGrid g, IPropertyGridItem p, PropertyItemType t, string c, object v)
        {
            grid = g; parent = p; type = t; caption = c ?? ""; expanded = t == PropertyItemType.PropertyItemCategory;
            constraintEdit = t == PropertyItemType.PropertyItemEnum || t == PropertyItemType.PropertyItemOption;
            Flags = t == PropertyItemType.PropertyItemCategory || t == PropertyItemType.PropertyItemOption ? 0
                : t == PropertyItemType.PropertyItemBool ? PropertyItemFlags.ItemHasComboButton
                : IsList || t == PropertyItemType.PropertyItemDate ? PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton
                : PropertyItemFlags.ItemHasEdit;
            if (t == PropertyItemType.PropertyItemDate) value = DateTime.Today;
            SetValue(v);
        }
        public PropertyGridInplaceButton AddInplaceButton(int id) => InplaceButtons.Add(id);
        public string Caption { get => caption; set { caption = value ?? ""; Sync(); } }
        public PropertyGridItemMetrics CaptionMetrics { get; }
        public PropertyGridItemMetrics ValueMetrics { get; }
        public PropertyGridItems Childs { get; }
        public bool ConstraintEdit { get => constraintEdit; set { constraintEdit = value; Sync(); } }
        public PropertyGridItemConstraints Constraints { get; }
        public PropertyItemEditStyle EditStyle { get => editStyle; set { editStyle = value; grid?.RequestLayout(); } }
        public bool Expanded { get => expanded; set { expanded = value; Sync(); grid?.RequestLayout(); } }
        public PropertyItemFlags Flags                                  // also `Flags -= 1` / `-= flag`
        {
            get => flags;
            set
            {   // the combo/expand button exists while the flags ask for it; it is always InplaceButtons[1]
                flags = value;
                bool combo = (flags & PropertyItemFlags.ItemHasComboButton) != 0, want = combo || (flags & PropertyItemFlags.ItemHasExpandButton) != 0;
                PropertyGridInplaceButton fb = buttons.Find(b => b.flagButton);
                if (want && fb == null) buttons.Insert(0, new PropertyGridInplaceButton { Id = combo ? 100 : 101, owner = this, flagButton = true, expand = !combo });
                else if (!want && fb != null) buttons.Remove(fb);
                else if (fb != null) fb.expand = !combo;
                Sync();
            }
        }
        public string Format { get; set; }
        public bool Hidden { get => hidden; set { hidden = value; grid?.RequestLayout(); } }
        public int Id { get; set; }
        public PropertyGridInplaceButtons InplaceButtons { get; }
        public string MaskedText
        {
            get
            {
                if (IsList) return textFromValue ? (constraints.Find(c => Equals(c.data, value))?.Caption ?? "") : text;
                if (type == PropertyItemType.PropertyItemDate) return ((DateTime)value).ToString(DateFormat, CultureInfo.CurrentCulture);
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            set
            {
                if (IsList) { text = value ?? ""; textFromValue = false; dirty = false; Sync(); }
                else SetValue(value);
            }
        }
        public int MultiLinesCount { get => multiLines; set { multiLines = Math.Max(1, value); grid?.RequestLayout(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Sync(); } }
        public bool Selected
        {
            get => grid != null && grid.selected == this;
            set { if (grid == null) return; if (value) grid.SelectItem(Self, false); else if (Selected) grid.SelectItem(null, false); }
        }
        public void StartEdit() { if (grid == null) return; grid.SelectItem(Self, true); (editor as TextBox)?.SelectAll(); }
        public void Remove()
        {
            (parent != null ? parent.children : grid?.cats)?.Remove(Self);
            if (grid != null) { for (var s = grid.selected as IPropertyGridItem; s != null; s = s.parent) if (s == this) grid.selected = null; }
            DisposeControls();
            grid?.RequestLayout();
        }
        public string Tooltip { get; set; }
        public object Value
        {
            get
            {
                if (IsList && !textFromValue) { var c = constraints.Find(k => k.Caption == text); if (c != null) return c.data; }
                return value;
            }
            set => SetValue(value);
        }

        internal string DateFormat => string.IsNullOrEmpty(Format) ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern
            : Format.Replace("%d", "dd").Replace("%m", "MM").Replace("%Y", "yyyy").Replace("%y", "yy").Replace("%H", "HH").Replace("%M", "mm").Replace("%S", "ss");

        /// <summary>Stores a value given by the code, converted to the item's kind; raises nothing.</summary>
        internal void SetValue(object v)
        {
            if (v is System.Reflection.Missing) v = null;
            string s = Convert.ToString(v, CultureInfo.CurrentCulture);
            switch (type)
            {
                case PropertyItemType.PropertyItemBool: value = v is bool b ? b : (bool.TryParse(s, out b) && b); break;
                case PropertyItemType.PropertyItemNumber: value = ToInt(v, value is int n ? n : 0); break;
                case PropertyItemType.PropertyItemDate: value = v is DateTime d ? d : DateTime.TryParse(s, out d) ? d : value; break;
                default:
                    if (!IsList) value = s ?? "";
                    else if (v == null || v is IConvertible && !(v is string)) { value = ToInt(v, 0); textFromValue = true; }
                    else { text = s; textFromValue = false; if (!(value is int)) value = 0; }
                    break;
            }
            dirty = false;
            Sync();
        }
        static int ToInt(object v, int fallback)
        {
            if (v == null) return fallback;
            if (v is string s) return int.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out int i) ? i : fallback;
            try { return Convert.ToInt32(v, CultureInfo.InvariantCulture); } catch (Exception) { return fallback; }
        }

        /// <summary>An edit made by the user is finished: the value is kept and ValueChanged raised.</summary>
        internal void Commit()
        {
            if (!dirty) return;
            dirty = false;
            Sync();
            grid?.RaiseValueChanged(Self);
        }

        #region controls
        internal int RowHeight()
        {
            if (kind == 'O') return Math.Max(1, constraints.Count) * 20 + 2;
            if (kind == 'T' && (editStyle & PropertyItemEditStyle.xtpEditStyleMultiline) != 0) return multiLines * 15 + 8;
            return 21;
        }

        internal void EnsureControls()
        {
            char want = type == PropertyItemType.PropertyItemCategory ? 'H' : type == PropertyItemType.PropertyItemBool ? 'B'
                : type == PropertyItemType.PropertyItemDate ? 'D' : type == PropertyItemType.PropertyItemOption ? 'O'
                : IsList || constraints.Count > 0 ? 'C' : 'T';
            if (label == null)
            {
                label = new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
                label.MouseDown += (s, e) => { if (children.Count > 0) Expanded = !expanded; grid.SelectItem(Self, kind != 'H'); };
                grid.body.Controls.Add(label);
            }
            if (kind != want || (want == 'O' && shownConstraints != constraints.Count))
            {
                editor?.Dispose(); editor = null; kind = want; shownConstraints = constraints.Count;
                switch (want)
                {
                    case 'T':
                        var tb = new TextBox();
                        tb.TextChanged += (s, e) => { if (syncing) return; dirty = true; if (type == PropertyItemType.PropertyItemNumber) value = ToInt(tb.Text, (int)value); else value = tb.Text; };
                        editor = tb; break;
                    case 'C':
                        var cb = new ComboBox();
                        cb.DropDown += (s, e) => { var fb = buttons.Find(b => b.flagButton); if (fb != null) grid.RaiseButton(fb); Sync(); };
                        cb.SelectedIndexChanged += (s, e) => { if (syncing || cb.SelectedIndex < 0) return; text = constraints[cb.SelectedIndex].Caption; textFromValue = false; value = IsList ? (object)constraints[cb.SelectedIndex].data : text; dirty = true; Commit(); };
                        cb.TextChanged += (s, e) => { if (syncing || cb.Text == MaskedText) return; text = cb.Text; textFromValue = false; dirty = true; if (!IsList) value = text; };
                        editor = cb; break;
                    case 'B':
                        var chk = new CheckBox();
                        chk.CheckedChanged += (s, e) => { if (syncing) return; value = chk.Checked; dirty = true; Commit(); };
                        editor = chk; break;
                    case 'D':
                        var dtp = new DateTimePicker { Format = DateTimePickerFormat.Custom };
                        dtp.ValueChanged += (s, e) => { if (syncing) return; value = dtp.Value.Date; dirty = true; Commit(); };
                        editor = dtp; break;
                    case 'O':
                        var pnl = new Panel();
                        foreach (var c in constraints)
                        {
                            var rb = new RadioButton { Text = c.Caption, Tag = c, Dock = DockStyle.Top, Height = 20 };
                            rb.CheckedChanged += (s, e) => { if (syncing || !rb.Checked) return; value = ((PropertyGridItemConstraint)rb.Tag).data; textFromValue = true; dirty = true; Commit(); };
                            rb.KeyDown += (s, e) => grid.OnKey(e, true);
                            rb.Enter += (s, e) => grid.SelectItem(Self, false);
                            pnl.Controls.Add(rb); rb.BringToFront();
                        }
                        editor = pnl; break;
                }
                if (editor != null)
                {
                    editor.Enter += (s, e) => grid.SelectItem(Self, false);
                    editor.Leave += (s, e) => Commit();
                    editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && !(editor is TextBox t && t.Multiline)) Commit(); grid.OnKey(e, true); };
                    editor.KeyUp += (s, e) => grid.OnKey(e, false);
                    grid.body.Controls.Add(editor);
                }
            }
            var vis = buttons.FindAll(b => b.Visual);
            while (buttonCtls.Count > vis.Count) { buttonCtls[buttonCtls.Count - 1].Dispose(); buttonCtls.RemoveAt(buttonCtls.Count - 1); }
            while (buttonCtls.Count < vis.Count)
            {
                var btn = new Button();
                btn.Click += (s, e) => { Commit(); grid.SelectItem(Self, false); if (btn.Tag is PropertyGridInplaceButton b) grid.RaiseButton(b); };
                grid.body.Controls.Add(btn); buttonCtls.Add(btn);
            }
            for (int i = 0; i < vis.Count; i++)
            {
                buttonCtls[i].Tag = vis[i];
                buttonCtls[i].Text = vis[i].flagButton ? (vis[i].expand ? "..." : "v") : vis[i].Caption ?? vis[i].Tooltip ?? "...";
                buttonCtls[i].TabStop = vis[i].TabStop;
                buttonCtls[i].Enabled = !readOnly;
                buttonCtls[i].Width = Math.Min(110, TextRenderer.MeasureText(buttonCtls[i].Text, buttonCtls[i].Font).Width + 12);
                grid.tips.SetToolTip(buttonCtls[i], vis[i].Tooltip);
            }
            Sync();
        }

        /// <summary>Shows the model in the controls (nothing is raised).</summary>
        internal void Sync()
        {
            if (label == null || grid == null) return;
            syncing = true;
            try
            {
                label.Text = (children.Count > 0 ? (expanded ? "- " : "+ ") : "") + caption;
                bool sel = grid.selected == this;
                label.BackColor = sel ? SystemColors.Highlight : kind == 'H' ? SystemColors.ControlLight : CaptionMetrics.back ?? SystemColors.Window;
                label.ForeColor = sel ? SystemColors.HighlightText : CaptionMetrics.fore ?? SystemColors.ControlText;
                if (kind == 'H' && !label.Font.Bold) label.Font = new Font(label.Font, FontStyle.Bold);
                grid.tips.SetToolTip(label, Tooltip);
                if (editor == null) return;
                editor.Enabled = !readOnly || kind == 'T';
                if (editor.Font.Bold != ValueMetrics.Font.Bold) editor.Font = new Font(editor.Font, ValueMetrics.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
                string s = MaskedText;
                switch (editor)
                {
                    case TextBox tb:
                        tb.ReadOnly = readOnly || (flags & PropertyItemFlags.ItemHasEdit) == 0;
                        tb.Multiline = (editStyle & PropertyItemEditStyle.xtpEditStyleMultiline) != 0;
                        tb.ScrollBars = (editStyle & PropertyItemEditStyle.xtpEditStyleVScroll) != 0 ? ScrollBars.Vertical : ScrollBars.None;
                        if (tb.Text != s) tb.Text = s;
                        break;
                    case ComboBox cb:
                        cb.DropDownStyle = (flags & PropertyItemFlags.ItemHasEdit) != 0 && !constraintEdit ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                        if (cb.Items.Count != constraints.Count || constraints.Exists(c => !cb.Items.Contains(c.Caption)))
                        { cb.Items.Clear(); foreach (var c in constraints) cb.Items.Add(c.Caption); }
                        int idx = textFromValue ? constraints.FindIndex(c => Equals(c.data, value)) : constraints.FindIndex(c => c.Caption == text);
                        if (cb.SelectedIndex != idx) cb.SelectedIndex = idx;
                        if (cb.DropDownStyle == ComboBoxStyle.DropDown && cb.Text != s) cb.Text = s;
                        break;
                    case CheckBox chk: chk.Checked = (bool)value; break;
                    case DateTimePicker dtp:
                        dtp.CustomFormat = DateFormat;
                        var d = (DateTime)value;
                        dtp.Value = d < dtp.MinDate ? dtp.MinDate : d > dtp.MaxDate ? dtp.MaxDate : d;
                        break;
                    case Panel pnl:
                        foreach (RadioButton rb in pnl.Controls) rb.Checked = Equals(((PropertyGridItemConstraint)rb.Tag).data, Value);
                        break;
                }
            }
            finally { syncing = false; }
        }

        internal void Hide()
        {
            if (label != null) label.Visible = false;
            if (editor != null) editor.Visible = false;
            foreach (var b in buttonCtls) b.Visible = false;
        }

        internal void DisposeControls()
        {
            foreach (var c in children) c.DisposeControls();
            label?.Dispose(); editor?.Dispose(); label = null; editor = null; kind = '\0';
            foreach (var b in buttonCtls) b.Dispose();
            buttonCtls.Clear();
        }
        #endregion
    }
    public class PropertyGridItem : IPropertyGridItem { }
    /// <summary>
    /// CheckBoxStyle is stored and never read in this stub, and every bool item gets a CheckBox
    /// editor (see EnsureControls). In the suite a bool item shows a True/False drop-down unless
    /// CheckBoxStyle is set.
    /// </summary>
    public class PropertyGridItemBool : PropertyGridItem { public bool CheckBoxStyle { get; set; } }
    public class PropertyGridItemOption : PropertyGridItem { }

    public class PropertyGridItems                                     // (free name) Childs - 1-based
    {
        readonly List<PropertyGridItem> list;
        internal PropertyGridItems(List<PropertyGridItem> l) { list = l; }
        public int Count => list.Count;
        public PropertyGridItem this[int index] => list[index - 1];
        public void Clear() { foreach (var c in list.ToArray()) c.Remove(); }
    }
    public class PropertyGridItemConstraints                           // (free name) 1-based indexer
    {
        readonly IPropertyGridItem owner;
        internal PropertyGridItemConstraints(IPropertyGridItem o) { owner = o; }
        public void Add(string caption, int data) { owner.constraints.Add(new PropertyGridItemConstraint { Caption = caption ?? "", data = data }); Changed(); }
        public int Count => owner.constraints.Count;
        public void Clear() { owner.constraints.Clear(); Changed(); }
        public PropertyGridItemConstraint this[int index] => owner.constraints[index - 1];
        void Changed() { owner.Sync(); owner.grid?.RequestLayout(); }
    }
    public class PropertyGridItemConstraint { public string Caption { get; internal set; } internal int data; }   // (free name)
    public class PropertyGridItemMetrics                                // (free name)
    {
        readonly IPropertyGridItem owner;
        internal Color? back, fore;
        uint backColor, foreColor;
        internal PropertyGridItemMetrics(IPropertyGridItem o) { owner = o; Font = new PropertyGridFont { owner = o }; }
        public PropertyGridFont Font { get; }                         // Font.Bold = true
        public uint BackColor { get => backColor; set { backColor = value; back = ColorTranslator.FromOle((int)value); owner.Sync(); } }
        public uint ForeColor { get => foreColor; set { foreColor = value; fore = ColorTranslator.FromOle((int)value); owner.Sync(); } }
        /// <summary>
        /// IconIndex is stored only and no icon is drawn in this stub, unlike the suite, which
        /// shows the image with that index from the grid's icons.
        /// </summary>
        public int IconIndex { get; set; }
    }
    public class PropertyGridFont                                     // (free name) stdole.StdFont in the real interop
    {
        internal IPropertyGridItem owner;
        bool bold;
        public bool Bold { get => bold; set { bold = value; owner?.Sync(); } }
    }
    public class PropertyGridInplaceButton
    {
        internal IPropertyGridItem owner;
        internal bool flagButton, expand, implicitButton;
        // the combo arrow of a list or date editor is the control's own; a button fetched but never added is not drawn
        internal bool Visual => !implicitButton && !(flagButton && (owner.kind == 'C' || owner.kind == 'D' || owner.kind == 'B'));
        public int Id { get; set; }
        /// <summary>
        /// Alignment, IconIndex, ShowAlways and Hyperlink are stored only in this stub. Each
        /// visible button is placed from the row's right edge, labelled with Caption, else Tooltip,
        /// else "...", and is shown whenever its row is shown. None is drawn as a link or with an
        /// icon, unlike the suite, which honours these settings.
        /// </summary>
        public int Alignment { get; set; }
        public string Caption { get; set; }
        public int IconIndex { get; set; }
        public bool TabStop { get; set; }
        public string Tooltip { get; set; }
        public bool ShowAlways { get; set; }
        public bool Hyperlink { get; set; }
        public PropertyGridItem Item => owner.Self;
    }
    public class PropertyGridInplaceButtons : IEnumerable              // (free name) 1-based
    {
        readonly IPropertyGridItem owner;
        internal PropertyGridInplaceButtons(IPropertyGridItem o) { owner = o; }
        public PropertyGridInplaceButton this[int index]
        {
            get
            {
                while (owner.buttons.Count < index) owner.buttons.Add(new PropertyGridInplaceButton { owner = owner, implicitButton = true });
                return owner.buttons[index - 1];
            }
        }
        public PropertyGridInplaceButton Add(int id)
        {
            var b = new PropertyGridInplaceButton { Id = id, owner = owner };
            owner.buttons.Add(b);
            owner.grid?.RequestLayout();
            return b;
        }
        public IEnumerator GetEnumerator() => owner.buttons.ToArray().GetEnumerator();   // foreach (PropertyGridInplaceButton b in ...)
    }
    public class PropertyGridCategories                                // (free name)
    {
        readonly AxPropertyGrid grid;
        internal PropertyGridCategories(AxPropertyGrid g) { grid = g; }
        public void Clear() { foreach (var c in grid.cats.ToArray()) c.Remove(); }
        public PropertyGridItem this[int index] => grid.cats[index - 1];   // 1-based
    }
    public interface ImageManagerIcons { }

    public enum PropertyItemType
    {
        PropertyItemString = 0, pgItemString = 0, pgItemTypeText = 0, xtpItemTypeText = 0,
        PropertyItemNumber = 1, PropertyItemBool = 2, PropertyItemDate = 6, pgItemDate = 6,
        PropertyItemEnum = 8, PropertyItemCategory = 10,
        PropertyItemOption = 13, pgItemTypeOption = 13, pgiOptions = 13,
        pgItemEditCombo = 20, pgiComboBoxEditList = 21,
    }
    [Flags] public enum PropertyItemFlags
    {
        ItemHasEdit = 1, xtpFlagHasEdit = 1, constrained = 1,
        ItemHasExpandButton = 2, xtpFlagHasExpandButton = 2, textOutlined = 2,
        ItemHasComboButton = 4, xtpFlagHasComboButton = 4,
        pgiListHasEdit = 5,
    }
    [Flags] public enum PropertyItemEditStyle { xtpEditStyleMultiline = 4, xtpEditStyleVScroll = 0x200000 }
    public enum XTPPropertyGridVisualTheme { xtpGridThemeOffice2007 = 8 }   // also cast from an integer (SRSCodeJockThemescs)
}

namespace AxXtremePropertyGrid
{
    using XtremePropertyGrid;

    /// <summary>Scrollable list of category headers and caption/editor rows with their in-place buttons.</summary>
    public class AxPropertyGrid : Control, ISupportInitialize
    {
        internal readonly List<PropertyGridItem> cats = new List<PropertyGridItem>();
        internal readonly Panel body = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.Window };
        internal readonly ToolTip tips = new ToolTip();
        internal PropertyGridItem selected;
        bool layoutPosted;

        public AxPropertyGrid()
        {
            Categories = new PropertyGridCategories(this);
            Controls.Add(body);
            body.Resize += (s, e) => RequestLayout();
        }
        /// <summary>
        /// BeginInit and EndInit have empty bodies and OcxState is only stored in this stub, unlike
        /// an AxHost-based wrapper, which applies the stored OcxState to the ActiveX control when
        /// it is created.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public AxHost.State OcxState { get; set; }
        public PropertyGridItem AddCategory(string caption)
        {
            var c = new PropertyGridItem();
            c.Init(this, null, PropertyItemType.PropertyItemCategory, caption, null);
            cats.Add(c);
            RequestLayout();
            return c;
        }
        /// <summary>
        /// AllowEdit is stored and never read in this stub, so editors accept input whatever its
        /// value; only an item's ReadOnly and flags limit editing here.
        /// </summary>
        public bool AllowEdit { get; set; }
        public PropertyGridCategories Categories { get; }
        public void EditItem(PropertyGridItem item, bool selectAll)
        {
            SelectItem(item, true);
            if (selectAll) (item?.editor as TextBox)?.SelectAll();
        }
        public PropertyGridItem FindItem(int id) => Find(cats, i => i.Id == id);             // by Id (most calls)
        public PropertyGridItem FindItem(string caption) => Find(cats, i => i.Caption == caption);   // by caption
        static PropertyGridItem Find(List<PropertyGridItem> list, Predicate<PropertyGridItem> p)
        {
            foreach (var i in list) { if (p(i)) return i; var f = Find(i.children, p); if (f != null) return f; }
            return null;
        }
        /// <summary>
        /// Icons is stored only and no images are drawn in this stub, unlike the suite, which takes
        /// item and button icons from this set.
        /// </summary>
        public ImageManagerIcons Icons { get; set; }
        /// <summary>
        /// NavigateCaptions and NavigateItems are stored only in this stub. Keys reach the editors
        /// and raise KeyDownEvent and KeyUpEvent, but nothing moves the selection between rows,
        /// unlike the suite, where these settings turn keyboard navigation on.
        /// </summary>
        public bool NavigateCaptions { get; set; }
        public bool NavigateItems { get; set; }
        public PropertyGridItem Selected => selected;
        /// <summary>
        /// ShowInplaceButtonsAlways and VariableItemsHeight are stored only in this stub. Buttons
        /// of every visible row are shown whether or not it is selected, and RowHeight sizes
        /// multiline text and option rows whatever VariableItemsHeight holds.
        /// </summary>
        public bool ShowInplaceButtonsAlways { get; set; }
        public bool VariableItemsHeight { get; set; }
        /// <summary>
        /// VisualTheme is stored only in this stub, and rows keep system colours (or the item's
        /// metrics colours), unlike the suite, where the theme changes how the grid is drawn.
        /// </summary>
        public XTPPropertyGridVisualTheme VisualTheme { get; set; }
        public event _DPropertyGridEvents_ValueChangedEventHandler ValueChanged;
        public event _DPropertyGridEvents_SelectionChangedEventHandler SelectionChanged;
        public event _DPropertyGridEvents_KeyDownEventHandler KeyDownEvent;
        public event _DPropertyGridEvents_KeyUpEventHandler KeyUpEvent;
        public event _DPropertyGridEvents_InplaceButtonDownEventHandler InplaceButtonDown;

        internal void RaiseValueChanged(PropertyGridItem item) => ValueChanged?.Invoke(this, new _DPropertyGridEvents_ValueChangedEvent { item = item });
        internal void RaiseButton(PropertyGridInplaceButton b) => InplaceButtonDown?.Invoke(this, new _DPropertyGridEvents_InplaceButtonDownEvent { button = b });
        internal void OnKey(KeyEventArgs e, bool down)
        {
            if (down) KeyDownEvent?.Invoke(this, new _DPropertyGridEvents_KeyDownEvent { keyCode = (short)e.KeyCode });
            else KeyUpEvent?.Invoke(this, new _DPropertyGridEvents_KeyUpEvent { keyCode = (short)e.KeyCode });
        }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); OnKey(e, true); }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); OnKey(e, false); }

        /// <summary>Moves the selection (a pending edit of the old item is finished first).</summary>
        internal void SelectItem(PropertyGridItem item, bool focus)
        {
            var old = selected;
            if (old != null && old != item) old.Commit();
            selected = item;
            old?.Sync(); item?.Sync();
            if (focus && item != null) { LayoutNow(); if (item.editor != null && item.editor.Visible) item.editor.Focus(); }
            if (old != item) SelectionChanged?.Invoke(this, new _DPropertyGridEvents_SelectionChangedEvent { item = item });
        }

        internal void RequestLayout()
        {
            if (!IsHandleCreated || layoutPosted) return;
            layoutPosted = true;
            BeginInvoke((MethodInvoker)LayoutNow);
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); LayoutNow(); }

        int y, split, width;
        internal void LayoutNow()
        {
            layoutPosted = false;
            if (IsDisposed) return;
            body.SuspendLayout();
            try
            {
                width = body.ClientSize.Width; split = Math.Max(80, width * 2 / 5); y = body.AutoScrollPosition.Y;
                foreach (var c in cats) Place(c, 0, true);
                body.AutoScrollMinSize = new Size(0, y - body.AutoScrollPosition.Y);
            }
            finally { body.ResumeLayout(); }
        }
        void Place(PropertyGridItem it, int level, bool visible)
        {
            bool show = visible && !it.Hidden;
            if (!show) it.Hide();
            else
            {
                it.EnsureControls();
                int h = it.RowHeight(), x = level * 12;
                if (it.kind == 'H') it.label.SetBounds(x, y, width - x, h);
                else
                {
                    it.label.SetBounds(x, y, split - x, h);
                    int bx = width;
                    for (int i = it.buttonCtls.Count - 1; i >= 0; i--) { bx -= it.buttonCtls[i].Width; it.buttonCtls[i].SetBounds(bx, y, it.buttonCtls[i].Width, h); it.buttonCtls[i].Visible = true; }
                    it.editor.SetBounds(split, y, Math.Max(20, bx - split), h);
                    it.editor.Visible = true;
                }
                it.label.Visible = true;
                y += h + 1;
            }
            foreach (var c in it.children) Place(c, level + 1, show && it.Expanded);
        }
    }
    public class _DPropertyGridEvents_ValueChangedEvent { public PropertyGridItem item; }
    public delegate void _DPropertyGridEvents_ValueChangedEventHandler(object sender, _DPropertyGridEvents_ValueChangedEvent e);
    public class _DPropertyGridEvents_SelectionChangedEvent { public PropertyGridItem item; }
    public delegate void _DPropertyGridEvents_SelectionChangedEventHandler(object sender, _DPropertyGridEvents_SelectionChangedEvent e);
    public class _DPropertyGridEvents_KeyDownEvent { public short keyCode; }
    public delegate void _DPropertyGridEvents_KeyDownEventHandler(object sender, _DPropertyGridEvents_KeyDownEvent e);
    public class _DPropertyGridEvents_KeyUpEvent { public short keyCode; }
    public delegate void _DPropertyGridEvents_KeyUpEventHandler(object sender, _DPropertyGridEvents_KeyUpEvent e);
    public class _DPropertyGridEvents_InplaceButtonDownEvent { public PropertyGridInplaceButton button; }
    public delegate void _DPropertyGridEvents_InplaceButtonDownEventHandler(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e);
}
