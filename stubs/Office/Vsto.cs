// Stand-in for the Visual Studio Tools for Office runtime (Microsoft.Office.Tools, .Ribbon, .Outlook)
// and the parts of Microsoft.Office.Core the add-in uses. AddInRuntime does what the VSTO runtime does
// when Outlook loads an add-in; a custom task pane brings its own frame (title, close button, resize
// grip) that the host docks in its window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeLarge = 1 }
    public enum MsoCTPDockPosition { msoCTPDockPositionRight = 2 }
}

namespace Microsoft.Office.Tools
{
    public sealed class CustomTaskPaneCollection
    {
        readonly Control host;
        internal CustomTaskPaneCollection(Control host) { this.host = host; }

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            // A collection made without a host control adds the pane's frame to nothing, so the
            // pane is never shown; Outlook always docks a task pane in its window.
            host?.Controls.Add(pane.Frame);
            return pane;
        }
    }

    public sealed class CustomTaskPane
    {
        internal readonly Panel Frame = new Panel { Visible = false, Width = 300, Dock = DockStyle.Right };
        readonly Panel grip = new Panel { Dock = DockStyle.Left, Width = 5, Cursor = Cursors.VSplit, BackColor = SystemColors.ControlDark };
        Core.MsoCTPDockPosition dock = Core.MsoCTPDockPosition.msoCTPDockPositionRight;
        bool visible;
        int dragX, dragWidth;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            control.Dock = DockStyle.Fill;
            var head = new Panel { Dock = DockStyle.Top, Height = 26, BackColor = SystemColors.ControlLight };
            var close = new Button { Text = "X", Dock = DockStyle.Right, Width = 26, FlatStyle = FlatStyle.Flat };
            close.Click += (s, e) => Visible = false;
            head.Controls.Add(new Label { Text = title, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            head.Controls.Add(close);
            grip.MouseDown += (s, e) => { dragX = Cursor.Position.X; dragWidth = Frame.Width; };
            grip.MouseMove += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                int dx = Cursor.Position.X - dragX;
                Width = Math.Max(50, dragWidth + (dock == Core.MsoCTPDockPosition.msoCTPDockPositionRight ? -dx : dx));
            };
            Frame.Controls.Add(control);
            Frame.Controls.Add(grip);
            Frame.Controls.Add(head);
        }

        public UserControl Control { get; }
        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = Frame.Visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int Width { get => Frame.Width; set => Frame.Width = value; }

        public Core.MsoCTPDockPosition DockPosition
        {
            get => dock;
            set
            {
                dock = value;
                // Every position other than Right docks the pane on the left here, while Office
                // also docks task panes at the top, at the bottom or floating.
                bool left = value != Core.MsoCTPDockPosition.msoCTPDockPositionRight;
                Frame.Dock = left ? DockStyle.Left : DockStyle.Right;
                grip.Dock = left ? DockStyle.Right : DockStyle.Left;
            }
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public interface IRibbonExtension { }
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
    public class RibbonControlEventArgs : EventArgs { }
    public class RibbonUIEventArgs : EventArgs { }
    public enum RibbonControlIdType { Office = 1 }
    public sealed class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
        public string OfficeId { get; set; }
    }
    /// <summary>Where a group goes among Office's own; the host shows the add-in's groups only.</summary>
    public sealed class RibbonPosition
    {
        /// <summary>
        /// The officeId is ignored and the position returned carries no place, while Office puts
        /// the group after that control.
        /// </summary>
        public RibbonPosition AfterOfficeId(string officeId) => new RibbonPosition();
    }

    public sealed class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();
        public RibbonPosition RibbonPosition { get; } = new RibbonPosition();
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonToggleButton CreateRibbonToggleButton() => new RibbonToggleButton();
    }

    /// <summary>The layout calls of the designer; the host lays the ribbon out when it shows it.</summary>
    public abstract class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent { }

    public sealed class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public sealed class RibbonGroup : RibbonComponent
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
        public RibbonPosition Position { get; set; }
    }

    public sealed class RibbonToggleButton : RibbonControl
    {
        bool isChecked;
        public Core.RibbonControlSize ControlSize { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public string ScreenTip { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;
        internal event EventHandler CheckedChanged;

        public bool Checked
        {
            get => isChecked;
            set { if (isChecked != value) { isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        }

        /// <summary>A user's click: Office flips the state, then raises Click.</summary>
        internal void PerformClick()
        {
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonBase : Component, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        internal void OnLoad() => Load?.Invoke(this, new RibbonUIEventArgs());
    }

    public abstract class RibbonCollectionBase
    {
        readonly RibbonFactory factory;
        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        protected T GetRibbon<T>() where T : RibbonBase => factory.Ribbons.OfType<T>().FirstOrDefault();
        // One explorer and its ribbons: every window context shows the same ribbons.
        protected T GetRibbonContextCollection<T>(object context) where T : RibbonCollectionBase => (T)this;
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface Factory
    {
        RibbonFactory GetRibbonFactory();
        CustomTaskPaneCollection CreateCustomTaskPaneCollection(object containerComponent);
    }

    public abstract class OutlookAddInBase
    {
        readonly IServiceProvider services;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            services = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)services.GetService(type);
        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
        protected virtual IRibbonExtension[] CreateRibbonObjects() => new IRibbonExtension[0];

        // The order in which Outlook and VSTO load an add-in: initialize, ribbons (loaded), start.
        internal void Start()
        {
            Initialize();
            foreach (var ribbon in CreateRibbonObjects().OfType<RibbonBase>()) ribbon.OnLoad();
            FinishInitialization();
        }

        internal void Stop() => OnShutdown();
    }

    /// <summary>
    /// What the VSTO runtime does for Outlook: hands the add-in its Factory and its host item
    /// (the Application), starts it and shuts it down. Task panes are docked in PaneHost.
    /// </summary>
    public sealed class AddInRuntime : Factory, IServiceProvider
    {
        readonly Interop.Outlook.Application application;
        readonly RibbonFactory ribbonFactory = new RibbonFactory();
        OutlookAddInBase addIn;

        public AddInRuntime(Interop.Outlook.Application application, Control paneHost = null)
        {
            this.application = application;
            PaneHost = paneHost;
        }

        public Control PaneHost { get; }
        internal IEnumerable<RibbonBase> Ribbons => ribbonFactory.Ribbons;

        public RibbonFactory GetRibbonFactory() => ribbonFactory;
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(object containerComponent) => new CustomTaskPaneCollection(PaneHost);
        object IServiceProvider.GetService(Type serviceType) => serviceType == typeof(Interop.Outlook.Application) ? application : null;

        /// <summary>Creates the add-in class (constructor (Factory, IServiceProvider), as VSTO's) and starts it.</summary>
        public OutlookAddInBase Start(Type addInType)
        {
            addIn = (OutlookAddInBase)Activator.CreateInstance(addInType, this, this);
            addIn.Start();
            return addIn;
        }

        public void Shutdown() => addIn?.Stop();
    }
}
