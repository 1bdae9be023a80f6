// Stand-in for the outside ActiveX UI control suite (command bars and image manager), rebuilt on Windows Forms.
// Only the members the program uses; licences are stored, never checked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// ======================================= XtremeCommandBars =================================
namespace XtremeCommandBars
{
    using AxXtremeCommandBars;

    /// <summary>
    /// LoadFromFile has an empty body here, so no images are read from the file, unlike the real
    /// control, which loads its resource images from it.
    /// </summary>
    public class ResourceImages { public void LoadFromFile(string path, string iniFileName) { } }   // (free name)
    public class CommandBarsGlobalSettings
    {
        public string License { get; set; }                           // stored, never checked
        public ResourceImages ResourceImages { get; } = new ResourceImages();
    }
    public class CommandBarsGlobalSettingsClass : CommandBarsGlobalSettings { }

    /// <summary>The menu bar, a toolbar, or the drop-down of a popup control.</summary>
    public class CommandBar
    {
        internal readonly AxCommandBars owner;
        internal readonly ToolStrip strip;                            // menu bar / toolbar
        internal readonly ToolStripDropDownItem popup;                // drop-down of a popup
        private bool visible = true;

        internal CommandBar(AxCommandBars owner, ToolStrip strip, ToolStripDropDownItem popup)
        {
            this.owner = owner;
            this.strip = strip;
            this.popup = popup;
            Controls = new CommandBarControls(this);
        }
        internal bool MenuLike => popup != null || strip is MenuStrip;

        public bool Visible { get => visible; set { visible = value; owner.Relayout(); } }
        /// <summary>
        /// Closeable is only stored in this stub and changes nothing, while in the real control it
        /// decides whether the user can close the bar.
        /// </summary>
        public bool Closeable { get; set; }
        public bool ShowGripper
        {
            get => strip != null && strip.GripStyle == ToolStripGripStyle.Visible;
            set { if (strip != null) strip.GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
        }
        public bool ShowExpandButton { get => strip != null && strip.CanOverflow; set { if (strip != null) strip.CanOverflow = value; } }
        /// <summary>
        /// Customizable is only stored here and has no effect, unlike the real control, where it
        /// allows or blocks user customization of the bar.
        /// </summary>
        public bool Customizable { get; set; }
        public XTPButtonStyle DefaultButtonStyle { get; set; }
        public void EnableDocking(XTPToolBarFlags flags) { if (strip != null) strip.Stretch = (flags & XTPToolBarFlags.xtpFlagStretched) != 0; }
        public CommandBarControls Controls { get; }

        /// <summary>Puts the controls on the strip in order, with a separator before each BeginGroup control.</summary>
        internal void Rebuild()
        {
            ToolStripItemCollection items = strip != null ? strip.Items : popup.DropDownItems;
            items.Clear();
            foreach (CommandBarControl c in Controls.list)
            {
                if (c.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(c.item);
            }
            if (strip != null) owner.Relayout();
        }
    }
    public class CommandBarControls                                    // 1-based
    {
        private readonly CommandBar bar;
        internal readonly List<CommandBarControl> list = new List<CommandBarControl>();
        internal CommandBarControls(CommandBar bar) { this.bar = bar; }

        public CommandBarControl this[int index] => list[index - 1];
        /// <summary>Adds a button (raises Execute when clicked) or a popup (its CommandBar holds the drop-down); `before` is a 1-based position, -1 = at the end.</summary>
        public CommandBarControl Add(XTPControlType type, int id, string caption, object before = null, object temporary = null)
        {
            bool isPopup = type == XTPControlType.xtpControlPopup;
            ToolStripItem item = bar.MenuLike ? new ToolStripMenuItem(caption)
                : isPopup ? (ToolStripItem)new ToolStripDropDownButton(caption) : new ToolStripButton(caption);
            CommandBarControl c = isPopup ? new CommandBarPopup(bar, item) : (CommandBarControl)new CommandBarButton(bar, item);
            c.Id = id;
            list.Insert(before is int b && b >= 1 && b <= list.Count ? b - 1 : list.Count, c);
            bar.Rebuild();
            return c;
        }
    }
    public class CommandBarControl
    {
        internal readonly CommandBar bar;
        internal readonly ToolStripItem item;
        private bool beginGroup, enabled = true;
        private XTPButtonStyle? style;

        internal CommandBarControl(CommandBar bar, ToolStripItem item)
        {
            this.bar = bar;
            this.item = item;
            item.DisplayStyle = ToolStripItemDisplayStyle.Text;   // no icons are fed: captions only
        }
        public int Id { get; set; }
        public bool BeginGroup { get => beginGroup; set { beginGroup = value; bar.Rebuild(); } }
        public bool Enabled { get => enabled; set { enabled = value; item.Enabled = value; } }
        /// <summary>
        /// IconId is only stored; no icon is drawn for it in this stub, while the real control
        /// shows the icon with that id from its image manager.
        /// </summary>
        public int IconId { get; set; }
        public string TooltipText { get => item.ToolTipText; set => item.ToolTipText = value; }
        public XTPButtonStyle Style { get => style ?? bar.DefaultButtonStyle; set => style = value; }
    }
    public class CommandBarButton : CommandBarControl
    {
        internal CommandBarButton(CommandBar bar, ToolStripItem item) : base(bar, item)
        {
            item.Click += (s, e) => bar.owner.RaiseExecute(this);
        }
    }
    public class CommandBarPopup : CommandBarControl
    {
        internal CommandBarPopup(CommandBar bar, ToolStripItem item) : base(bar, item)
        {
            ToolStripDropDownItem dd = (ToolStripDropDownItem)item;
            CommandBar = new CommandBar(bar.owner, null, dd);
            dd.DropDownOpening += (s, e) => bar.owner.RaiseUpdate();
        }
        public CommandBar CommandBar { get; }
    }

    /// <summary>Status bar at the bottom of the command bars' host; one label per pane.</summary>
    public class StatusBar
    {
        private readonly AxCommandBars owner;
        private readonly List<StatusBarPane> panes = new List<StatusBarPane>();
        private bool visible;
        internal StatusBar(AxCommandBars owner) { this.owner = owner; }

        public bool Visible { get => visible; set { visible = value; owner.Strip(); owner.Relayout(); } }
        public StatusBarPane AddPane(int id)
        {
            StatusBarPane p = new StatusBarPane(id);
            panes.Add(p);
            owner.Strip().Items.Add(p.label);
            return p;
        }
        public StatusBarPane FindPane(int id) => panes.Find(p => p.id == id);
    }
    public class StatusBarPane
    {
        internal readonly int id;
        internal readonly ToolStripStatusLabel label = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft, BorderStyle = Border3DStyle.SunkenOuter };
        private XTPStatusPaneStyle style;
        internal StatusBarPane(int id) { this.id = id; Style = 0; }

        public XTPStatusPaneStyle Style
        {
            get => style;
            set
            {
                style = value;
                label.Spring = (value & XTPStatusPaneStyle.xtpStatusPaneStretch) != 0;
                label.BorderSides = (value & XTPStatusPaneStyle.xtpStatusPaneNoBorders) != 0 ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All;
            }
        }
        public string Text { get => label.Text; set => label.Text = value; }
        public bool Visible { get => label.Available; set => label.Available = value; }
        public int Width
        {
            get => label.Width;
            set { label.AutoSize = value <= 0; if (value > 0) label.Width = value; }
        }
    }
    /// <summary>
    /// Style is only stored and does not change how tooltips look, unlike the real tooltip context.
    /// </summary>
    public class ToolTipContext { public XTPToolTipStyle Style { get; set; } }   // (free name)
    public interface ImageManagerIcons { }

    /// <summary>The icons of an image manager (none are fed); one object serves all four ImageManagerIcons casts.</summary>
    internal class ImageManagerIconsImpl : ImageManagerIcons, XtremeReportControl.ImageManagerIcons,
        XtremePropertyGrid.ImageManagerIcons, XtremeShortcutBar.ImageManagerIcons { }

    public enum XTPBarPosition { xtpBarTop = 0 }
    public enum XTPButtonStyle { xtpButtonCaption = 2, xtpButtonIconAndCaption = 3 }
    public enum XTPControlType { xtpControlButton = 1, xtpControlPopup = 2 }
    [Flags] public enum XTPStatusPaneStyle
    {
        xtpStatusPaneNoBorders = 0x100, xtpStatusPaneStretch = 0x800,
        xtpStatusNoBorders = 0x100, xtpStatusStretch = 0x800,
    }
    [Flags] public enum XTPToolBarFlags { xtpFlagStretched = 0x10, xtpFlagHideWrap = 0x4 }
    public enum XTPToolTipStyle { xtpToolTipLuna = 2, xtpToolTipOffice2007 = 4 }
    public enum XTPVisualTheme { }   // only cast from an integer (SRSCodeJockThemescs): no member needed
}

namespace AxXtremeCommandBars
{
    using XtremeCommandBars;

    /// <summary>
    /// Holds no area of its own (size 0): the menu bar and toolbars go at the top, the status bar at the
    /// bottom of the container it was first placed in; GetClientRect gives the part of that container they leave free.
    /// </summary>
    public class AxCommandBars : Control, ISupportInitialize
    {
        private readonly List<CommandBar> toolBars = new List<CommandBar>();
        private readonly StatusBar statusBar;
        private CommandBar menuBar;
        private Control host;
        private Panel barPanel;
        private StatusStrip statusStrip;
        private ImageManagerIcons icons;
        private int barsHeight;
        private bool raising;

        public AxCommandBars()
        {
            statusBar = new StatusBar(this);
            TabStop = false;
        }
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, 0, 0, specified);
        }

        public void BeginInit() { }
        public void EndInit() { }
        public AxHost.State OcxState { get; set; }
        public CommandBar ActiveMenuBar => menuBar ?? (menuBar = NewBar(new MenuStrip(), true));
        public CommandBar Add(string name, XTPBarPosition position)
        {
            CommandBar bar = NewBar(new ToolStrip { Text = name }, false);
            toolBars.Add(bar);
            Relayout();
            return bar;
        }
        public void GetClientRect(out int left, out int top, out int right, out int bottom)
        {
            Size s = host != null ? host.ClientSize : Size.Empty;
            left = 0;
            top = barsHeight;
            // a menu strip of the form itself (a window of its own at the top) is left out as well
            if (host != null) foreach (Control c in host.Controls) if (c is MenuStrip && c.Dock == DockStyle.Top) top += c.Height;
            right = s.Width;
            bottom = Math.Max(top, s.Height - (statusStrip != null && statusBar.Visible ? statusStrip.Height : 0));
        }
        public ImageManagerIcons Icons { get => icons; set => icons = value; }
        public StatusBar StatusBar => statusBar;
        public ToolTipContext ToolTipContext { get; } = new ToolTipContext();
        /// <summary>
        /// VisualTheme is only stored here and leaves the bars' look unchanged, while setting it on
        /// the real control repaints them in that theme.
        /// </summary>
        public XTPVisualTheme VisualTheme { get; set; }
        public event _DCommandBarsEvents_ExecuteEventHandler Execute;
        public event _DCommandBarsEvents_UpdateEventHandler UpdateEvent;
        public event EventHandler ResizeEvent;

        public override void Refresh()
        {
            base.Refresh();
            Relayout();
        }

        internal void RaiseExecute(CommandBarControl control)
        {
            Execute?.Invoke(this, new _DCommandBarsEvents_ExecuteEvent { control = control });
            if (!IsDisposed) RaiseUpdate();
        }

        /// <summary>Update runs after a command and when a popup opens (the code refreshes status panes in it).</summary>
        internal void RaiseUpdate() => UpdateEvent?.Invoke(this, new _DCommandBarsEvents_UpdateEvent());

        private CommandBar NewBar(ToolStrip strip, bool menu)
        {
            strip.Dock = DockStyle.Top;
            if (barPanel == null)
            {
                barPanel = new Panel { Dock = DockStyle.Top, Height = 0, Visible = false };
                AttachTo(host);
            }
            barPanel.Controls.Add(strip);
            if (menu) strip.SendToBack(); else strip.BringToFront();   // menu bar on top, toolbars below in order
            return new CommandBar(this, strip, null);
        }

        internal StatusStrip Strip()
        {
            if (statusStrip == null)
            {
                statusStrip = new StatusStrip { Visible = false };
                AttachTo(host);
            }
            return statusStrip;
        }

        /// <summary>Shows the bars that are visible (the menu bar once it has controls) and raises ResizeEvent.</summary>
        internal void Relayout()
        {
            int h = 0;
            if (menuBar != null) h += Show(menuBar, menuBar.Visible && menuBar.Controls.list.Count > 0);
            foreach (CommandBar bar in toolBars) h += Show(bar, bar.Visible);
            barsHeight = h;
            if (barPanel != null) { barPanel.Height = h; barPanel.Visible = h > 0; }
            if (statusStrip != null) statusStrip.Visible = statusBar.Visible;
            RaiseResize();
        }

        private static int Show(CommandBar bar, bool show)
        {
            bar.strip.Visible = show;
            return show ? bar.strip.Height : 0;
        }

        private void AttachTo(Control h)
        {
            if (h == null) return;
            if (barPanel != null && barPanel.Parent != h) { h.Controls.Add(barPanel); barPanel.SendToBack(); }
            if (statusStrip != null && statusStrip.Parent != h) { h.Controls.Add(statusStrip); statusStrip.SendToBack(); }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (host != null || Parent == null) return;
            host = Parent;
            host.Resize += HostResize;
            AttachTo(host);
        }

        private void HostResize(object sender, EventArgs e) => RaiseResize();

        protected override void Dispose(bool disposing)
        {
            if (disposing && host != null)
            {
                host.Resize -= HostResize;
                barPanel?.Dispose();
                statusStrip?.Dispose();
                host = null;
            }
            base.Dispose(disposing);
        }

        private void RaiseResize()
        {
            if (raising || host == null) return;
            raising = true;
            try { ResizeEvent?.Invoke(this, EventArgs.Empty); }
            finally { raising = false; }
        }
    }

    /// <summary>Invisible holder of the icons that command bars, grids and bars show.</summary>
    public class AxImageManager : Control, ISupportInitialize
    {
        private readonly ImageManagerIconsImpl icons = new ImageManagerIconsImpl();
        public AxImageManager() { Visible = false; }
        public void BeginInit() { }
        public void EndInit() { }
        public AxHost.State OcxState { get; set; }
        public ImageManagerIcons Icons => icons;
    }
    public class _DCommandBarsEvents_ExecuteEvent { public CommandBarControl control; }
    public delegate void _DCommandBarsEvents_ExecuteEventHandler(object sender, _DCommandBarsEvents_ExecuteEvent e);
    public class _DCommandBarsEvents_UpdateEvent { }
    public delegate void _DCommandBarsEvents_UpdateEventHandler(object sender, _DCommandBarsEvents_UpdateEvent e);
}
