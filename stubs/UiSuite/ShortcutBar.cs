// Stand-in for the outside ActiveX UI control suite (shortcut bar, task panel), rebuilt on Windows Forms.
// Only the members the program uses; licences are stored, never checked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// ======================================= XtremeShortcutBar =================================
namespace XtremeShortcutBar
{
    /// <summary>
    /// LoadFromFile does nothing in this stub, so no theme images are loaded, unlike the Codejock
    /// control, which reads them from the given file.
    /// </summary>
    public class ResourceImages { public void LoadFromFile(string path, string iniFileName) { } }   // (free name)
    public class ShortcutBarGlobalSettings
    {
        public string License { get; set; }
        public ResourceImages ResourceImages { get; } = new ResourceImages();
    }
    public class ShortcutBarGlobalSettingsClass : ShortcutBarGlobalSettings { }
    public class ShortcutBarItem
    {
        public int Id { get; internal set; }
        internal Control child;
        internal Button button;
    }
    public interface ImageManagerIcons { }
    public enum XTPShortcutBarPaintTheme { }   // only cast from an integer (SRSCodeJockThemescs): no member needed
}

namespace AxXtremeShortcutBar
{
    using XtremeShortcutBar;

    /// <summary>Outlook-style bar: one button per item at the bottom; the selected item's window fills the rest.</summary>
    public class AxShortcutBar : Control, ISupportInitialize
    {
        readonly List<ShortcutBarItem> items = new List<ShortcutBarItem>();
        readonly Panel client = new Panel { Dock = DockStyle.Fill };
        readonly Label header = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft,
            BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        readonly Panel bar = new Panel { Dock = DockStyle.Bottom, Height = 0 };
        ShortcutBarItem selected;

        public AxShortcutBar()
        {
            header.Font = new Font(header.Font, FontStyle.Bold);
            Controls.Add(client); Controls.Add(header); Controls.Add(bar);
        }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// OcxState is only held here and never applied to the control, unlike AxHost, which
        /// restores the control's saved properties from it.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public ShortcutBarItem AddItem(int id, string caption, int childHwnd)
        {
            var item = new ShortcutBarItem { Id = id, child = Control.FromHandle(new IntPtr(childHwnd)) };
            if (item.child != null) { item.child.Parent = client; item.child.Dock = DockStyle.Fill; item.child.Visible = false; }
            item.button = new Button { Text = caption, Dock = DockStyle.Top, Height = 28, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft };
            item.button.Click += (s, e) => Selected = item;
            bar.Controls.Add(item.button);
            item.button.BringToFront();                               // first item on top
            items.Add(item);
            bar.Height = items.Count * 28;
            return item;
        }
        /// <summary>
        /// ExpandedLinesCount is only stored in this stub: every item keeps a full-size button,
        /// where the Codejock bar shows that many items expanded and the rest as small icons.
        /// </summary>
        public int ExpandedLinesCount { get; set; }
        public ShortcutBarItem FindItem(int id) => items.Find(i => i.Id == id);
        public ImageManagerIcons Icons { get; set; }
        public ShortcutBarItem Selected
        {
            get => selected;
            set
            {
                if (value == selected) return;
                selected = value;
                foreach (var i in items)
                {
                    bool on = i == value;
                    if (i.child != null) i.child.Visible = on;
                    i.button.BackColor = on ? SystemColors.Highlight : SystemColors.Control;
                    i.button.ForeColor = on ? SystemColors.HighlightText : SystemColors.ControlText;
                }
                header.Text = value?.button.Text ?? "";
                if (value != null) SelectedChanged?.Invoke(this, new _DShortcutBarEvents_SelectedChangedEvent { item = value });
            }
        }
        public event _DShortcutBarEvents_SelectedChangedEventHandler SelectedChanged;
    }
    public class _DShortcutBarEvents_SelectedChangedEvent { public ShortcutBarItem item; }
    public delegate void _DShortcutBarEvents_SelectedChangedEventHandler(object sender, _DShortcutBarEvents_SelectedChangedEvent e);
}

// ======================================= XtremeTaskPanel ===================================
namespace XtremeTaskPanel
{
    public enum XTPTaskPanelVisualTheme { }   // only cast from an integer (SRSCodeJockThemescs): no member needed
}


namespace stdole { internal static class NamespaceMarker { } }   // only imported by the program
