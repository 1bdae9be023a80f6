// Stand-in for the outside ActiveX UI control suite (docking panes), rebuilt on Windows Forms.
// Only the members the program uses; licences are stored, never checked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

// ======================================= XtremeDockingPane =================================
namespace XtremeDockingPane
{
    using AxXtremeDockingPane;

    /// <summary>
    /// LoadFromFile has an empty body in this stub, so both arguments are ignored and no images are
    /// read, unlike the suite's loader, which loads its resource images from the given file.
    /// </summary>
    public class ResourceImages { public void LoadFromFile(string path, string iniFileName) { } }   // (free name)
    public class IDockingPaneGlobalSettings
    {
        public string License { get; set; }
        public ResourceImages ResourceImages { get; } = new ResourceImages();
    }
    public class DockingPaneGlobalSettings : IDockingPaneGlobalSettings { }
    public class DockingPaneGlobalSettingsClass : DockingPaneGlobalSettings { }

    /// <summary>A captioned panel docked on the manager's parent; the window given through Handle fills it.</summary>
    public class Pane
    {
        internal AxDockingPane mgr;
        internal DockingDirection dir;
        internal Pane neighbour;
        internal bool closed, nested;
        internal readonly Panel host = new Panel(), client = new Panel { Dock = DockStyle.Fill };
        internal readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft,
            BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        internal readonly Label closeBox = new Label { Dock = DockStyle.Right, Width = 18, Text = "x", TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
        internal readonly Splitter splitter = new Splitter();
        int handle;
        PaneOptions options;

        internal Pane(AxDockingPane m, int id, int width, int height, DockingDirection d, Pane n)
        {
            mgr = m; Id = id; dir = d; neighbour = n;
            // next to a pane on the other axis (e.g. below a left pane) it shares that pane's place
            nested = n != null && Horizontal(d) != Horizontal(n.dir);
            host.Size = new Size(width > 0 ? width : 200, height > 0 ? height : 200);
            caption.Font = new Font(caption.Font, FontStyle.Bold);
            caption.Controls.Add(closeBox);
            closeBox.Click += (s, e) => Close();
            host.Controls.Add(client);
            host.Controls.Add(caption);
        }
        internal static bool Horizontal(DockingDirection d) => d == DockingDirection.DockLeftOf || d == DockingDirection.DockRightOf;
        internal DockStyle DockStyle => dir == DockingDirection.DockLeftOf ? DockStyle.Left : dir == DockingDirection.DockRightOf ? DockStyle.Right
            : DockStyle.Bottom;

        public int Id { get; }
        public int Handle                                             // set to someControl.Handle.ToInt32()
        {
            get => handle;
            set
            {
                handle = value;
                Control c = Control.FromHandle(new IntPtr(value));
                if (c == null || c.Parent == client) return;
                c.Parent = client; c.Dock = DockStyle.Fill; c.Visible = true;
                mgr.RaiseAttach(this);
            }
        }
        public bool Maximized { get; set; }
        public PaneOptions Options { get => options; set { options = value; closeBox.Visible = (value & PaneOptions.PaneNoCloseable) == 0; } }
        public string Title { get => caption.Text; set => caption.Text = value ?? ""; }
        public void Close() { closed = true; mgr.Relayout(); }
    }
    public class IDockingPaneOptions
    {
        internal AxDockingPane owner;
        bool hideClient;
        /// <summary>
        /// Of these options only HideClient has an effect here, through Relayout; the others are
        /// stored and never read in this stub, whereas in the suite they change docking stickers,
        /// dragging, captions and colours.
        /// </summary>
        public bool AlphaDockingContext { get; set; }
        public string FloatingFrameCaption { get; set; }              // = this.Text
        public bool HideClient { get => hideClient; set { hideClient = value; owner?.Relayout(); } }
        public bool HideGroupOnButtonClick { get; set; }
        public bool LunaColors { get; set; }
        public bool ShowCaptionMaximizeButton { get; set; }
        public bool ShowContentsWhileDragging { get; set; }
        public bool ShowDockingContextStickers { get; set; }
        public bool SideDocking { get; set; }
        public DockingContextStickerStyle StickerStyle { get; set; }
        public bool ThemedFloatingFrames { get; set; }
        public bool UseSplitterTracker { get; set; }
    }
    public class DockingPaneOptions : IDockingPaneOptions { }          // (free name)
    public class IDockingPanePaintManager { public bool HighlightActiveCaption { get; set; } }
    public class DockingPanePaintManager : IDockingPanePaintManager { } // (free name)
    public class ITabPaintManager
    {
        public bool OneNoteColors { get; set; }
        public XTPTabClientFrame ClientFrame { get; set; }
    }
    public class TabPaintManager : ITabPaintManager { }                // (free name)

    [Flags] public enum PaneOptions
    {
        PaneNoCloseable = 1, PaneNoHideable = 2, PaneNoFloatable = 4, PaneHasMenuButton = 16, PaneNoDockable = 32,
        PaneNoFloatableByTabDoubleClick = 64,
        xtpPaneNoCloseable = 1, xtpPaneNoHideable = 2, xtpPaneNoFloatable = 4, xtpPaneNoDockable = 32,
        xtpPaneNoFloatableByTabDoubleClick = 64,
    }
    public enum DockingDirection
    {
        DockLeftOf = 0, DockRightOf = 1, DockBottomOf = 3,
        DockingDirectionLeft = 0, DockingDirectionRight = 1, DockingDirectionBottom = 3,
        xtpPaneDockLeft = 0, xtpPaneDockRight = 1, xtpPaneDockBottom = 3,
    }
    public enum DockingContextStickerStyle
    {
        ContextStickerStyleOldStyle = 0, xtpContextStickerStyleDefault = 0, xtpContextStickerStyleStandard = 0,
        xtpPaneStickerStyleVisualStudio2005Beta = 1, xtpPaneStickerStyleWhidbey = 2,
    }
    public enum DockingPaneKeyboardNavigate { xtpPaneKeyboardUseCtrlTab = 2, xtpDockingPaneKeyboardTab = 2, dpKeyboardCircular = 2 }
    public enum VisualTheme { ThemeOffice2003 = 4, ThemeOffice2007 = 10, xtpThemeOffice2007 = 10 }   // value 10 must exist
    public static class XTPPaneTheme { public const VisualTheme xtpPaneThemeOffice2003 = VisualTheme.ThemeOffice2003; } // NOT an enum (compared with VisualTheme)
    public enum XTPScaleMode { xtpScaleTwips = 1, XTPScaleTwips = 1, xtpScaleSmallIcons = 2, XTP_SCALEMODE_DPI = 3 }
    public enum XTPTabClientFrame { xtpTabFrameNone = 2 }
}

namespace AxXtremeDockingPane
{
    using XtremeDockingPane;

    /// <summary>Pane manager: the panes are docked, with splitters, on this control's parent; with HideClient
    /// the last pane takes the room that is left, otherwise this control is that room.</summary>
    public class AxDockingPane : Control, ISupportInitialize
    {
        readonly List<Pane> panes = new List<Pane>();
        const string StatePrefix = "XTPDockingPaneLayout";

        public AxDockingPane() { Options = new DockingPaneOptions { owner = this }; }
        /// <summary>
        /// BeginInit and EndInit have empty bodies and OcxState is only stored in this stub, unlike
        /// an AxHost-based wrapper, which applies the stored OcxState to the ActiveX control when
        /// it is created.
        /// </summary>
        public void BeginInit() { }                                   // also called directly (frmMain.Setup.cs)
        public void EndInit() { }
        public AxHost.State OcxState { get; set; }
        public Pane CreatePane(int id, int width, int height, DockingDirection direction, Pane neighbour = null)
        {
            var p = new Pane(this, id, width, height, direction, neighbour);
            panes.Add(p);
            Relayout();
            return p;
        }
        /// <summary>
        /// Only stores the option in this stub, so no keyboard switching between panes takes place,
        /// unlike the suite, where this turns that navigation on.
        /// </summary>
        public void EnableKeyboardNavigate(DockingPaneKeyboardNavigate options) { KeyboardNavigate = options; }
        internal DockingPaneKeyboardNavigate KeyboardNavigate;
        public Pane FindPane(int id) => panes.Find(p => p.Id == id);
        public Pane ShowPane(int id)                                  // return value unused
        {
            Pane p = FindPane(id);
            if (p != null) { p.closed = false; Relayout(); }
            return p;
        }

        /// <summary>Rebuilds the panes a SaveStateToString gave: ids, places, sizes, titles, options, closed ones.</summary>
        public void LoadStateFromString(string state)
        {
            string[] parts = (state ?? "").Trim().Split(';');
            if (parts[0] != StatePrefix) return;
            foreach (Pane p in panes)
            {   // the windows the code attached stay alive; only the pane frames go
                var attached = new Control[p.client.Controls.Count];
                p.client.Controls.CopyTo(attached, 0);
                foreach (Control c in attached) c.Parent = null;
                p.host.Dispose(); p.splitter.Dispose();
            }
            panes.Clear();
            for (int i = 1; i < parts.Length; i++)
            {
                string[] f = parts[i].Split(',');
                if (f.Length < 8) continue;
                int n = int.Parse(f[2], CultureInfo.InvariantCulture);
                // all panes are placed once at the end: one laid out alone would fill the room and keep that size
                Pane p = new Pane(this, int.Parse(f[0], CultureInfo.InvariantCulture), int.Parse(f[3], CultureInfo.InvariantCulture), int.Parse(f[4], CultureInfo.InvariantCulture),
                    (DockingDirection)int.Parse(f[1], CultureInfo.InvariantCulture), n < 0 || n >= panes.Count ? null : panes[n]);
                panes.Add(p);
                p.closed = f[5] == "1";
                p.Options = (PaneOptions)int.Parse(f[6], CultureInfo.InvariantCulture);
                p.Title = Uri.UnescapeDataString(f[7]);
            }
            Relayout();
        }
        public string SaveStateToString()
        {
            var sb = new StringBuilder(StatePrefix);
            foreach (Pane p in panes)
                sb.Append(';').Append(string.Join(",", p.Id, (int)p.dir, p.neighbour == null ? -1 : panes.IndexOf(p.neighbour), p.host.Width, p.host.Height,
                    p.closed ? 1 : 0, (int)p.Options, Uri.EscapeDataString(p.Title)));
            return sb.ToString();
        }
        public DockingPaneOptions Options { get; }
        /// <summary>
        /// These paint managers only hold their settings, which nothing here reads, and captions
        /// always use the system active-caption colours; in the suite they change how captions and
        /// tabs are drawn.
        /// </summary>
        public DockingPanePaintManager PaintManager { get; } = new DockingPanePaintManager();
        public TabPaintManager PanelPaintManager { get; } = new TabPaintManager();
        public TabPaintManager TabPaintManager { get; } = new TabPaintManager();
        public XTPScaleMode ScaleMode { get; set; }
        /// <summary>
        /// Stored only in this stub: nothing is redrawn when the theme changes, unlike the suite,
        /// where the theme sets how panes are drawn.
        /// </summary>
        public VisualTheme VisualTheme { get; set; }
        public event _DDockingPaneEvents_AttachPaneEventHandler AttachPaneEvent;
        internal void RaiseAttach(Pane p) => AttachPaneEvent?.Invoke(this, new _DDockingPaneEvents_AttachPaneEvent { item = p });

        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); Relayout(); }

        /// <summary>Puts every pane in its place and z-order (WinForms docks the last child first).</summary>
        internal void Relayout()
        {
            Control parent = Parent;
            if (parent == null || IsDisposed) return;
            parent.SuspendLayout();
            try
            {
                List<Pane> top = panes.FindAll(p => !p.nested && !p.closed);
                Pane fill = Options.HideClient && top.Count > 0 ? top[top.Count - 1] : null;
                foreach (Pane p in panes)
                {
                    Control where = p.nested ? p.neighbour.host : parent;
                    if (p.host.Parent != where) { where.Controls.Add(p.splitter); where.Controls.Add(p.host); }
                    p.host.Visible = !p.closed;
                    p.splitter.Visible = !p.closed && p != fill;
                    p.host.Dock = p == fill ? DockStyle.Fill : p.DockStyle;
                    p.splitter.Dock = p.DockStyle;
                    if (!Pane.Horizontal(p.dir)) p.splitter.Height = 4; else p.splitter.Width = 4;
                }
                foreach (Pane p in panes)
                {
                    if (!p.nested) continue;
                    p.host.BringToFront(); p.splitter.BringToFront(); p.neighbour.client.BringToFront();
                    p.neighbour.caption.SendToBack();
                }
                foreach (Pane p in top) { p.host.BringToFront(); if (p != fill) p.splitter.BringToFront(); }
                Visible = fill == null;
                if (fill == null) BringToFront();
            }
            finally { parent.ResumeLayout(); }
        }
    }
    public class _DDockingPaneEvents_AttachPaneEvent { public Pane item; }
    public delegate void _DDockingPaneEvents_AttachPaneEventHandler(object sender, _DDockingPaneEvents_AttachPaneEvent e);
}
