// Stand-in for DevExpress.XtraBars.Navigation: AccordionControl (element headers drawn in a scrolling panel,
// content containers shown under expanded elements, item selection) and NavigationFrame/NavigationPage
// (one page shown at a time), built on Windows Forms from the add-in's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Group, Item }
    public enum ExpandElementMode { Single, Multiple }
    public enum AnimationType { None, Office2016 }
    public enum ScrollBarMode { Default, Touch }

    public class SelectedElementChangedEventArgs : EventArgs
    {
        public SelectedElementChangedEventArgs(AccordionControlElement element) { Element = element; }
        public AccordionControlElement Element { get; }
    }

    public delegate void SelectedElementChangedEventHandler(object sender, SelectedElementChangedEventArgs e);

    public class AccordionContentContainer : Panel
    {
        public AccordionContentContainer() { Appearance.Changed += () => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A group or item of an accordion: a header (text and image), child elements and an optional content container.</summary>
    public class AccordionControlElement : Component
    {
        private string text;
        private bool expanded, visible = true, headerVisible = true;
        internal AccordionControl Owner;
        internal List<AccordionControlElement> Siblings;
        internal Rectangle Bounds { get; set; }
        internal int Level;

        public AccordionControlElement() { ImageOptions.Changed += Update; }

        public List<AccordionControlElement> Elements { get; } = new List<AccordionControlElement>();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public AccordionContentContainer ContentContainer { get; set; }
        public ElementStyle Style { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get => text; set { text = value; Update(); } }
        public bool Expanded { get => expanded; set { expanded = value; Update(); } }
        public bool Visible { get => visible; set { visible = value; Update(); } }
        public bool HeaderVisible { get => headerVisible; set { headerVisible = value; Update(); } }

        internal bool Expandable => ContentContainer != null || Elements.Count > 0;

        private void Update()
        {
            Owner?.PerformLayout();
            Owner?.Invalidate();
        }
    }

    /// <summary>Vertical list of element headers; an element's content container and children show under it while it is expanded.</summary>
    public class AccordionControl : Panel, ISupportInitialize
    {
        private readonly List<AccordionControlElement> rows = new List<AccordionControlElement>();
        private AccordionControlElement selected, hot;
        private bool inLayout;

        public AccordionControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
            DoubleBuffered = true;
        }

        public List<AccordionControlElement> Elements { get; } = new List<AccordionControlElement>();
        public bool AllowItemSelection { get; set; }
        public AnimationType AnimationType { get; set; }
        public ExpandElementMode ExpandElementMode { get; set; }
        public bool ExpandGroupOnHeaderClick { get; set; } = true;
        public ScrollBarMode ScrollBarMode { get; set; }
        public bool ShowGroupExpandButtons { get; set; } = true;
        public event SelectedElementChangedEventHandler SelectedElementChanged;

        public void BeginInit() { }
        public void EndInit() { }

        public void SelectElement(AccordionControlElement element)
        {
            if (element == selected) return;
            selected = element;
            Invalidate();
            SelectedElementChanged?.Invoke(this, new SelectedElementChangedEventArgs(element));
        }

        private int HeaderHeight(AccordionControlElement e) => Font.Height + (e.Style == ElementStyle.Group ? 18 : 14);

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (inLayout) return;
            inLayout = true;
            try
            {
                // Laid out again narrower when the content needs the vertical scroll bar.
                for (int width = Width; ; width = Width - SystemInformation.VerticalScrollBarWidth)
                {
                    rows.Clear();
                    var shown = new HashSet<Control>();
                    int y = AutoScrollPosition.Y;
                    Place(Elements, 0, ref y, shown, width);
                    int height = y - AutoScrollPosition.Y;
                    if (height <= Height || width < Width)
                    {
                        foreach (Control c in Controls)
                            if (c is AccordionContentContainer && !shown.Contains(c)) c.Visible = false;
                        AutoScrollMinSize = new Size(0, height);
                        break;
                    }
                }
                base.OnLayout(levent);
            }
            finally { inLayout = false; }
            Invalidate();
        }

        private void Place(List<AccordionControlElement> list, int level, ref int y, HashSet<Control> shown, int width)
        {
            foreach (var e in list)
            {
                e.Owner = this;
                e.Siblings = list;
                if (!e.Visible) continue;
                e.Level = level;
                if (e.HeaderVisible)
                {
                    e.Bounds = new Rectangle(0, y, width, HeaderHeight(e));
                    rows.Add(e);
                    y += e.Bounds.Height;
                }
                if (!e.Expanded) continue;
                var c = e.ContentContainer;
                if (c != null)
                {
                    c.SetBounds(0, y, width, c.Height);
                    c.Visible = true;
                    shown.Add(c);
                    y += c.Height;
                }
                Place(e.Elements, level + 1, ref y, shown, width);
            }
        }

        private AccordionControlElement HitRow(Point p) => rows.Find(r => r.Bounds.Contains(p));

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            PerformLayout();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var h = HitRow(e.Location);
            if (h != hot) { hot = h; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var el = HitRow(e.Location);
            if (el == null || e.Button != MouseButtons.Left) return;
            if (el.Expandable && (el.Style == ElementStyle.Item || ExpandGroupOnHeaderClick))
            {
                if (!el.Expanded && ExpandElementMode == ExpandElementMode.Single)
                    foreach (var s in el.Siblings)
                        if (s != el && s.Expandable) s.Expanded = false;
                el.Expanded = !el.Expanded;
            }
            else if (el.Style == ElementStyle.Item && AllowItemSelection)
                SelectElement(el);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            foreach (var el in rows)
            {
                var r = el.Bounds;
                var back = el == selected && AllowItemSelection ? Color.FromArgb(204, 228, 247)
                    : el == hot ? Color.FromArgb(229, 241, 251)
                    : el.Style == ElementStyle.Group ? SystemColors.Control : BackColor;
                using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
                int x = 8 + el.Level * 12;
                if (el.ImageOptions.Image != null)
                {
                    g.DrawImage(el.ImageOptions.Image, x, r.Y + (r.Height - 16) / 2, 16, 16);
                    x += 22;
                }
                bool chevron = el.Expandable && (el.Style == ElementStyle.Item || ShowGroupExpandButtons);
                using (var f = el.Style == ElementStyle.Group ? new Font(Font, FontStyle.Bold) : new Font(Font, FontStyle.Regular))
                    TextRenderer.DrawText(g, el.Text, f, new Rectangle(x, r.Y, r.Right - x - (chevron ? 24 : 4), r.Height), ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                if (chevron)
                {
                    int cx = r.Right - 16, cy = r.Y + r.Height / 2, d = el.Expanded ? -2 : 2;
                    g.DrawLines(SystemPens.ControlDarkDark, new[] { new Point(cx - 4, cy - d), new Point(cx, cy + d), new Point(cx + 4, cy - d) });
                }
                g.DrawLine(SystemPens.ControlLight, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
            }
        }
    }

    public class NavigationPageBase : Panel { }

    public class NavigationPage : NavigationPageBase { }

    /// <summary>Holds the pages and shows only the selected one, filling the frame.</summary>
    public class NavigationFrame : Panel, ISupportInitialize
    {
        private NavigationPageBase selectedPage;

        public List<NavigationPageBase> Pages { get; } = new List<NavigationPageBase>();
        public TransitionAnimationProperties TransitionAnimationProperties { get; } = new TransitionAnimationProperties();
        public Transitions TransitionType { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public NavigationPageBase SelectedPage
        {
            get => selectedPage;
            set
            {
                selectedPage = value;
                foreach (var p in Pages)
                {
                    p.Dock = DockStyle.Fill;
                    p.Visible = p == value;
                }
            }
        }

        public int SelectedPageIndex
        {
            get => Pages.IndexOf(selectedPage);
            set => SelectedPage = Pages[value];
        }
    }
}
