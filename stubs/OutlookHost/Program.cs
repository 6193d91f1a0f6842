// Stand-in for Outlook as the add-in's host: loads the data file named on the command line, loads the
// add-in through the VSTO runtime stand-in and shows Outlook's main window: the add-in's ribbon controls
// on top, the folder list, the current folder's items (mails draggable as Outlook drags them) and the
// add-in's task panes docked at their side. Closing the window shuts the add-in down.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace OutlookHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.xml");
            if (!File.Exists(file))
            {
                Console.Error.WriteLine("Data file not found: " + file);
                return 1;
            }
            System.Windows.Forms.Application.EnableVisualStyles();
            var app = new ApplicationClass(file);
            Console.WriteLine("OutlookHost: " + file + " loaded for " + app.Session.CurrentUser.Address);
            var window = new MainWindow(app);
            var runtime = new AddInRuntime(app, window.Content);
            runtime.Start(typeof(Zaltabex.OutlookTodoPane.ThisAddIn));
            window.ShowRibbons(runtime.Ribbons);
            window.FormClosed += (s, e) => { runtime.Shutdown(); Console.WriteLine("OutlookHost: add-in shut down"); };
            System.Windows.Forms.Application.Run(window);
            return 0;
        }
    }

    sealed class MainWindow : Form
    {
        internal readonly Panel Content = new Panel { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 96, BackColor = Color.FromArgb(243, 243, 243), Padding = new Padding(4) };
        readonly TreeView folders = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
        readonly ListView list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, HideSelection = false };
        readonly Label header = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(SystemFonts.DefaultFont.FontFamily, 11f) };
        readonly Panel headerBar = new Panel { Dock = DockStyle.Top, Height = 30 };
        readonly ApplicationClass app;
        readonly ExplorerImpl explorer;

        internal MainWindow(ApplicationClass app)
        {
            this.app = app;
            explorer = app.explorer;
            Text = "Outlook (stand-in) - " + app.session.Email;
            StartPosition = FormStartPosition.Manual;
            var screen = Screen.PrimaryScreen.WorkingArea;
            Bounds = new Rectangle(screen.X, screen.Y, Math.Min(1280, screen.Width), Math.Min(860, screen.Height));
            var previous = new Button { Text = "<", Dock = DockStyle.Right, Width = 30 };
            var next = new Button { Text = ">", Dock = DockStyle.Right, Width = 30 };
            previous.Click += (s, e) => { explorer.Date = explorer.Date.AddDays(-1); ShowFolder(); };
            next.Click += (s, e) => { explorer.Date = explorer.Date.AddDays(1); ShowFolder(); };
            headerBar.Controls.AddRange(new Control[] { header, previous, next });
            var center = new Panel { Dock = DockStyle.Fill };
            center.Controls.Add(list);
            center.Controls.Add(headerBar);
            Content.Controls.Add(center);
            Content.Controls.Add(new Splitter { Dock = DockStyle.Left });
            Content.Controls.Add(folders);
            Controls.Add(Content);
            Controls.Add(ribbon);

            folders.Nodes.AddRange(app.session.Stores.Where(s => !s.IsShared).Select(s => OutlookWindows.Node(s.Root)).ToArray());
            folders.ExpandAll();
            folders.AfterSelect += (s, e) => { if (explorer.CurrentFolder != e.Node.Tag) explorer.CurrentFolder = (MAPIFolder)e.Node.Tag; };
            explorer.Changed += (s, e) => ShowFolder();
            list.SelectedIndexChanged += (s, e) =>
            {
                explorer.Selected.Clear();
                explorer.Selected.AddRange(list.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag));
            };
            list.DoubleClick += (s, e) => (list.SelectedItems.Count > 0 ? list.SelectedItems[0].Tag as ItemBase : null)?.Display(false);
            list.ItemDrag += (s, e) => { if (((ListViewItem)e.Item).Tag is MailItemImpl mail) list.DoDragDrop(DragData(mail), DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link); };
            ShowFolder();
        }

        /// <summary>The ribbon tabs of the add-in: each group with its controls as real buttons.</summary>
        internal void ShowRibbons(System.Collections.Generic.IEnumerable<RibbonBase> ribbons)
        {
            var tips = new ToolTip();
            foreach (var tab in ribbons.SelectMany(r => r.Tabs))
            {
                ribbon.Controls.Add(new Label { Text = tab.Label, AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Margin = new Padding(4, 8, 8, 0) });
                foreach (var group in tab.Groups)
                {
                    var box = new GroupBox { Text = group.Label, Width = 20, Height = 84 };
                    // Only toggle buttons are drawn, and any other kind of ribbon control in a
                    // group is left out, unlike Outlook, which shows them all.
                    foreach (var toggle in group.Items.OfType<RibbonToggleButton>())
                    {
                        var button = new CheckBox
                        {
                            Appearance = Appearance.Button, AutoCheck = false, Text = toggle.Label, Image = toggle.ShowImage ? toggle.Image : null,
                            TextImageRelation = TextImageRelation.ImageAboveText, Bounds = new Rectangle(box.Width - 14, 16, 90, 62)
                        };
                        EventHandler show = (s, e) => { button.Checked = toggle.Checked; button.BackColor = toggle.Checked ? Color.FromArgb(197, 222, 245) : SystemColors.Control; };
                        show(null, null);
                        button.Click += (s, e) => toggle.PerformClick();
                        toggle.CheckedChanged += show;
                        tips.SetToolTip(button, toggle.ScreenTip + "\n" + toggle.Description);
                        box.Controls.Add(button);
                        box.Width += 96;
                    }
                    ribbon.Controls.Add(box);
                }
            }
        }

        /// <summary>The explorer's current folder; a calendar shows the appointments of the explorer's date.</summary>
        void ShowFolder()
        {
            var folder = (FolderImpl)explorer.CurrentFolder;
            var node = folders.Nodes.Cast<TreeNode>().SelectMany(Flatten).FirstOrDefault(n => n.Tag == folder);
            if (node != null) folders.SelectedNode = node;
            bool calendar = folder.Kind == "calendar";
            headerBar.Controls.Cast<Control>().OfType<Button>().ToList().ForEach(b => b.Visible = calendar);
            header.Text = calendar ? folder.Name + " - " + explorer.Date.ToString("D") : folder.Name;
            list.BeginUpdate();
            list.Items.Clear();
            list.Columns.Clear();
            if (calendar)
            {
                Columns("Start", "End", "Subject", "Location", "Categories");
                var items = folder.Items;
                items.IncludeRecurrences = true;
                items.Sort("[Start]");
                var day = explorer.Date;
                for (var o = items.Find($"[Start] < \"{day.AddDays(1):g}\" AND [End] > \"{day:g}\""); o != null; o = items.FindNext())
                {
                    var a = (AppointmentItemImpl)o;
                    Add(a, a.AllDayEvent ? "all day" : a.Start.ToString("g"), a.AllDayEvent ? "" : a.End.ToString("g"), a.Subject, a.Location, a.Categories);
                }
            }
            else if (folder.Kind == "mail" || folder.Kind == "root")
            {
                Columns("Subject", "From", "Received", "Flag");
                foreach (MailItemImpl m in folder.Contents().OrderByDescending(i => ((MailItemImpl)i).ReceivedTime))
                    Add(m, m.Subject, m.SenderName, m.ReceivedTime.ToString("g"), !m.Flagged ? "" : m.FlagCompleteTime != null ? "complete" : m.TaskDueDate?.ToString("d") ?? "flagged");
            }
            else
            {
                Columns("Subject", "Due", "Complete", "Categories");
                foreach (var i in folder.Contents().Where(i => i.CompleteTime == null || folder.Kind == "tasks"))
                    Add(i, i is MailItemImpl m ? m.TaskSubject : i.Subject, i.Due?.ToString("d") ?? "", i is TaskItemImpl t ? t.PercentComplete + " %" : "", i.Categories);
            }
            list.EndUpdate();
        }

        static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNode n) => new[] { n }.Concat(n.Nodes.Cast<TreeNode>().SelectMany(Flatten));

        void Columns(params string[] names)
        {
            foreach (var name in names) list.Columns.Add(name, name == "Subject" ? 320 : 140);
        }

        void Add(object item, params string[] texts) => list.Items.Add(new ListViewItem(texts) { Tag = item });

        /// <summary>A dragged mail as Outlook offers it: a FILEGROUPDESCRIPTORW naming one .msg file, and its contents.</summary>
        static DataObject DragData(MailItemImpl mail)
        {
            // The .msg offered here holds only the subject and body as UTF-8 text, not a message
            // file in Outlook's own format.
            byte[] contents = Encoding.UTF8.GetBytes(mail.Subject + "\r\n\r\n" + mail.Body);
            var descriptor = new MemoryStream();
            var w = new BinaryWriter(descriptor);
            w.Write(1);                    // cItems
            w.Write(0x40);                 // dwFlags: FD_FILESIZE
            w.Write(new byte[64]);         // clsid, sizel, pointl, attributes, file times
            w.Write(0);                    // nFileSizeHigh
            w.Write(contents.Length);      // nFileSizeLow
            var name = Encoding.Unicode.GetBytes(string.Concat((mail.Subject ?? "mail").Split(Path.GetInvalidFileNameChars())) + ".msg");
            w.Write(name, 0, Math.Min(name.Length, 518));
            w.Write(new byte[520 - Math.Min(name.Length, 518)]);
            var data = new DataObject();
            data.SetData("FileGroupDescriptorW", descriptor);
            data.SetData("FileContents", new MemoryStream(contents));
            return data;
        }
    }
}
