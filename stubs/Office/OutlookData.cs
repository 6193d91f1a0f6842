// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): loads the session from the
// XML data file, and the plain windows Outlook would show (an opened item, the folder picker).
//
// Data file: <outlook email=".." name=".."> with <store name=".."> (the first is the default store,
// owned by the account) and <person email=".." name=".."> (another person's mailbox, reachable through
// CreateRecipient/GetSharedDefaultFolder). Both hold <category name=".." color="Blue"/> and
// <folder name=".." type="mail|calendar|tasks"> (nestable) with
//   <appointment subject start end [allDay location busy="Busy" categories conflict every="1w|3d" until]>body</appointment>
//   <task subject [due percent complete categories]>body</task>
//   <mail subject [from received flag="due date or empty" task="flag title" complete categories]>body</mail>
// Dates: "yyyy-MM-dd[ HH:mm]" or relative to today: "+2 10:30", "-1", "0 9:00".
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Office.Interop.Outlook
{
    internal static class OutlookData
    {
        internal static void Load(NameSpaceClass ns, string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            ns.Email = doc.DocumentElement.GetAttribute("email");
            ns.UserName = doc.DocumentElement.GetAttribute("name");
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("store|person"))
            {
                bool person = e.Name == "person";
                var store = new StoreImpl(ns, person ? "Mailbox - " + e.GetAttribute("name") : e.GetAttribute("name"), person);
                if (person || ns.Stores.Count == 0)
                {
                    store.Owner = person ? e.GetAttribute("email") : ns.Email;
                    store.OwnerName = person ? e.GetAttribute("name") : ns.UserName;
                }
                ns.Stores.Add(store);
                foreach (XmlElement c in e.SelectNodes("category"))
                    store.Cats.Add(new CategoryImpl
                    {
                        Name = c.GetAttribute("name"), CategoryID = "{" + new Guid(Ids.Make("", store.StoreID + c.GetAttribute("name"))) + "}",
                        Color = Enum<OlCategoryColor>("olCategoryColor", c.GetAttribute("color"))
                    });
                LoadFolders(store, store.Root, e, "");
                store.Root.Folders.Add(store.ToDo);
            }
        }

        static void LoadFolders(StoreImpl store, FolderImpl parent, XmlElement e, string path)
        {
            foreach (XmlElement fe in e.SelectNodes("folder"))
            {
                string folderPath = path + "/" + fe.GetAttribute("name");
                var folder = new FolderImpl(store, parent, fe.GetAttribute("name"), fe.GetAttribute("type"), folderPath);
                parent.Folders.Add(folder);
                foreach (XmlElement ie in fe.SelectNodes("appointment|task|mail"))
                {
                    var item = Item(ie);
                    item.Folder = folder;
                    item.Saved = true;
                    item.EntryID = Ids.Make("00000000", folder.EntryID + "#" + folder.items.Count);
                    item.Subject = ie.GetAttribute("subject");
                    item.Categories = Attr(ie, "categories");
                    item.Body = ie.InnerText.Trim();
                    item.CreationTime = item.LastModificationTime = Date(Attr(ie, "created")) ?? DateTime.Today.AddDays(-7);
                    folder.items.Add(item);
                }
                LoadFolders(store, folder, fe, folderPath);
            }
        }

        static ItemBase Item(XmlElement e)
        {
            bool complete = Attr(e, "complete") == "true";
            if (e.Name == "task")
                return new TaskItemImpl
                {
                    DueDate = Date(Attr(e, "due")), PercentComplete = complete ? 100 : int.Parse(Attr(e, "percent") ?? "0"),
                    Complete = complete, DateCompleted = complete ? DateTime.Now : (DateTime?)null
                };
            if (e.Name == "mail")
                return new MailItemImpl
                {
                    SenderName = Attr(e, "from"), ReceivedTime = Date(Attr(e, "received")) ?? DateTime.Now, Flagged = Attr(e, "flag") != null,
                    TaskDueDate = Date(Attr(e, "flag")), TaskSubject = Attr(e, "task"), FlagCompleteTime = complete ? DateTime.Now : (DateTime?)null
                };
            bool allDay = Attr(e, "allDay") == "true";
            var start = Date(Attr(e, "start")).Value;
            var a = new AppointmentItemImpl
            {
                Start = allDay ? start.Date : start, AllDayEvent = allDay, Location = Attr(e, "location"), IsConflict = Attr(e, "conflict") == "true",
                BusyStatus = Attr(e, "busy") == null ? OlBusyStatus.olBusy : Enum<OlBusyStatus>("ol", Attr(e, "busy"))
            };
            a.End = Date(Attr(e, "end")) ?? (allDay ? a.Start.AddDays(1) : a.Start.AddMinutes(30));
            var every = Regex.Match(Attr(e, "every") ?? "", @"^(\d+)([dw])$");
            if (every.Success)
                a.Pattern = new RecurrencePatternImpl { Master = a, IntervalDays = int.Parse(every.Groups[1].Value) * (every.Groups[2].Value == "w" ? 7 : 1), Until = Date(Attr(e, "until")) };
            return a;
        }

        static string Attr(XmlElement e, string name) => e.HasAttribute(name) ? e.GetAttribute(name) : null;
        static T Enum<T>(string prefix, string value) => (T)System.Enum.Parse(typeof(T), value.StartsWith("ol") ? value : prefix + value, true);

        /// <summary>"+2 10:30" = in two days at 10:30; "-1" = yesterday 0:00; else an absolute date.</summary>
        internal static DateTime? Date(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            var m = Regex.Match(text.Trim(), @"^([+-]?\d+)(?:\s+(\d{1,2}):(\d{2}))?$");
            if (!m.Success) return DateTime.Parse(text, CultureInfo.InvariantCulture);
            var d = DateTime.Today.AddDays(int.Parse(m.Groups[1].Value));
            return m.Groups[2].Success ? d.AddHours(int.Parse(m.Groups[2].Value)).AddMinutes(int.Parse(m.Groups[3].Value)) : d;
        }
    }

    internal static class OutlookWindows
    {
        static readonly System.Collections.Generic.Dictionary<ItemBase, Form> open = new System.Collections.Generic.Dictionary<ItemBase, Form>();

        /// <summary>An opened item: its subject (editable), its fields, and Save &amp; Close.</summary>
        internal static void Display(ItemBase item, bool modal)
        {
            var form = new Form { Text = item.Line, Width = 480, Height = 360, StartPosition = FormStartPosition.CenterScreen };
            var subject = new TextBox { Dock = DockStyle.Top, Text = item.Subject };
            var save = new Button { Dock = DockStyle.Bottom, Text = "Save && Close", Height = 30 };
            save.Click += (s, e) => { item.Subject = subject.Text; item.Save(); form.Close(); };
            form.Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, TabStop = false, ScrollBars = ScrollBars.Vertical, Text = item.Fields });
            form.Controls.Add(save);
            form.Controls.Add(subject);
            open[item] = form;
            form.FormClosed += (s, e) => open.Remove(item);
            if (modal) form.ShowDialog(); else form.Show();
        }

        internal static void CloseDisplay(ItemBase item)
        {
            if (open.TryGetValue(item, out var form)) form.Close();
        }

        internal static TreeNode Node(FolderImpl folder)
        {
            var node = new TreeNode(folder.Name) { Tag = folder };
            foreach (var child in folder.Folders) node.Nodes.Add(Node(child));
            return node;
        }

        /// <summary>The folder picker: the account's folders; null on Cancel.</summary>
        internal static MAPIFolder PickFolder(NameSpaceClass ns)
        {
            using (var form = new Form { Text = "Select Folder", Width = 320, Height = 420, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var tree = new TreeView { Name = "folderTree", Dock = DockStyle.Fill, HideSelection = false };
                tree.Nodes.AddRange(ns.Stores.Where(s => !s.IsShared).Select(s => Node(s.Root)).ToArray());
                tree.ExpandAll();
                tree.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                bar.Controls.AddRange(new Control[] { cancel, ok });
                form.Controls.Add(tree);
                form.Controls.Add(bar);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Mono clears a tree's selection when its window closes, so it is read before.
                MAPIFolder picked = null;
                form.FormClosing += (s, e) => picked = tree.SelectedNode?.Tag as MAPIFolder;
                return form.ShowDialog() == DialogResult.OK ? picked : null;
            }
        }
    }
}
