// Stand-in for DevExpress.Utils (appearance objects, DefaultBoolean, tool-tip types, KeyShortcut),
// DevExpress.Utils.Animation, DevExpress.Utils.Svg and DevExpress.Utils.Menu (DXPopupMenu, DXMenuItem),
// written from the add-in's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum ToolTipAnchor { Default, Object, Cursor }

    public class SuperToolTip { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { }
    }

    /// <summary>Colours and font of a control; a control applies the values whose Use... option is set.</summary>
    public class AppearanceObject
    {
        private Color backColor, foreColor;
        private Font font;
        internal event Action Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; OnChanged(); } }

        internal void OnChanged() => Changed?.Invoke();

        internal void ApplyTo(Control c)
        {
            if (Options.UseBackColor) c.BackColor = BackColor;
            if (Options.UseForeColor) c.ForeColor = ForeColor;
            if (Options.UseFont) c.Font = Font;
            if (Options.UseTextOptions && c is Label l && TextOptions.VAlignment != VertAlignment.Default)
                l.TextAlign = TextOptions.VAlignment == VertAlignment.Top ? ContentAlignment.TopLeft
                    : TextOptions.VAlignment == VertAlignment.Bottom ? ContentAlignment.BottomLeft : ContentAlignment.MiddleLeft;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useBackColor, useForeColor, useFont, useTextOptions;
        internal AppearanceOptions(AppearanceObject owner) { this.owner = owner; }
        public bool UseBackColor { get => useBackColor; set { useBackColor = value; owner.OnChanged(); } }
        public bool UseForeColor { get => useForeColor; set { useForeColor = value; owner.OnChanged(); } }
        public bool UseFont { get => useFont; set { useFont = value; owner.OnChanged(); } }
        public bool UseTextOptions { get => useTextOptions; set { useTextOptions = value; owner.OnChanged(); } }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private VertAlignment vAlignment;
        internal TextOptions(AppearanceObject owner) { this.owner = owner; }
        public VertAlignment VAlignment { get => vAlignment; set { vAlignment = value; owner.OnChanged(); } }
    }

    /// <summary>Image of a control; the owner shows Image (an SVG image is kept, not drawn).</summary>
    public class ImageOptions
    {
        private Image image;
        internal event Action Changed;
        public Image Image { get => image; set { image = value; Changed?.Invoke(); } }
        public Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage { }
}

namespace DevExpress.Utils.Animation
{
    public enum Transitions { Fade, Shape }

    public class TransitionAnimationProperties
    {
        public int FrameCount { get; set; }
        public int FrameInterval { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption) { Caption = caption; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    /// <summary>Popup menu, shown as a context menu strip built from its items.</summary>
    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal void Show(Control owner, Point location)
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items)
            {
                strip.Items.Add(item.Caption, null, (s, e) => item.OnClick());
            }
            strip.Closed += (s, e) => owner.BeginInvoke(new Action(strip.Dispose));
            strip.Show(owner, location);
        }
    }
}
