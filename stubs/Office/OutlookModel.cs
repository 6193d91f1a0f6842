// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): the in-memory session,
// stores, folders and items behind the interfaces of Outlook.cs, with Items.Find/FindNext, folder
// tables with their restrictions, and the Items events. Data comes from OutlookData.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>The Outlook application of the stand-in, with the session loaded from an XML data file.</summary>
    public class ApplicationClass : Application
    {
        internal readonly NameSpaceClass session;
        internal readonly ExplorerImpl explorer;

        public ApplicationClass(string dataFile)
        {
            session = new NameSpaceClass(this);
            OutlookData.Load(session, dataFile);
            explorer = new ExplorerImpl(session);
        }

        public NameSpace Session => session;
        /// <summary>
        /// The type is ignored; MAPI is the only type Outlook supports.
        /// </summary>
        public NameSpace GetNamespace(string Type) => session;
        public Explorer ActiveExplorer() => explorer;
    }

    internal sealed class NameSpaceClass : NameSpace
    {
        internal readonly ApplicationClass App;
        internal readonly List<StoreImpl> Stores = new List<StoreImpl>();
        internal string Email, UserName;
        internal NameSpaceClass(ApplicationClass app) { App = app; }

        StoreImpl Default => Stores[0];
        internal static COMException NotFound() => new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));

        IEnumerable<StoreImpl> In(object storeId) => storeId is string id && id != "" ? new[] { (StoreImpl)GetStoreFromID(id) } : Stores.AsEnumerable();

        internal StoreImpl StoreOf(string who) => Stores.FirstOrDefault(s => who != null &&
            (string.Equals(s.Owner, who.Trim(), StringComparison.OrdinalIgnoreCase) || string.Equals(s.OwnerName, who.Trim(), StringComparison.OrdinalIgnoreCase)));

        public Categories Categories => Default.Cats;
        public Recipient CurrentUser => new RecipientImpl(this, Email) { Address = Email, Resolved = true };
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) => Default.GetDefaultFolder(FolderType);
        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null) =>
            In(EntryIDStore).SelectMany(s => s.Root.Tree()).FirstOrDefault(f => f.EntryID == EntryIDFolder) ?? throw NotFound();

        /// <summary>Without a store id only the default store is searched, as Outlook does for most entry ids.</summary>
        public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            lock (ItemBase.Sync)
                return (EntryIDStore == null ? new[] { Default } : In(EntryIDStore)).SelectMany(s => s.Root.Tree()).SelectMany(f => f.items).FirstOrDefault(i => i.EntryID == EntryIDItem) ?? throw NotFound();
        }

        public Store GetStoreFromID(string ID) => Stores.FirstOrDefault(s => s.StoreID == ID) ?? throw NotFound();
        public Recipient CreateRecipient(string RecipientName) => new RecipientImpl(this, RecipientName);
        public MAPIFolder GetSharedDefaultFolder(Recipient Recipient, OlDefaultFolders FolderType) =>
            (StoreOf(Recipient.Address) ?? throw NotFound()).GetDefaultFolder(FolderType);
        public MAPIFolder PickFolder() => OutlookWindows.PickFolder(this);
    }

    internal sealed class RecipientImpl : Recipient
    {
        readonly NameSpaceClass ns;
        readonly string name;
        internal RecipientImpl(NameSpaceClass ns, string name) { this.ns = ns; this.name = name; }
        public string Address { get; internal set; }
        public bool Resolved { get; internal set; }

        /// <summary>Resolves an e-mail address or display name of the account or of a person with a shared mailbox.</summary>
        public bool Resolve()
        {
            Address = ns.StoreOf(name)?.Owner;
            return Resolved = Address != null;
        }
    }

    internal sealed class CategoryImpl : Category
    {
        public string CategoryID { get; internal set; }
        public string Name { get; internal set; }
        public OlCategoryColor Color { get; internal set; }
    }

    /// <summary>
    /// Indexes from 0, as List does, where Outlook's collections count from 1.
    /// </summary>
    internal sealed class CategoriesImpl : List<Category>, Categories { }

    internal sealed class StoreImpl : Store
    {
        internal readonly NameSpaceClass Ns;
        internal readonly FolderImpl Root, ToDo;
        internal readonly CategoriesImpl Cats = new CategoriesImpl();
        internal readonly bool IsShared;
        internal string Owner, OwnerName;

        internal StoreImpl(NameSpaceClass ns, string name, bool shared)
        {
            Ns = ns;
            DisplayName = name;
            IsShared = shared;
            StoreID = Ids.Make("0000000038A1BB10", name);
            Root = new FolderImpl(this, ns, name, "root", "");
            ToDo = new FolderImpl(this, Root, "To-Do List", "todo", "/To-Do List");
        }

        public string DisplayName { get; }
        public string StoreID { get; }
        public Categories Categories => Cats;

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) => FolderType == OlDefaultFolders.olFolderToDo ? ToDo :
            Root.Tree().FirstOrDefault(f => f.Kind == (FolderType == OlDefaultFolders.olFolderCalendar ? "calendar" : "tasks")) ?? throw NameSpaceClass.NotFound();
    }

    internal sealed class FolderImpl : MAPIFolder
    {
        internal readonly StoreImpl store;
        internal readonly string Kind;
        readonly object parent;
        internal readonly List<FolderImpl> Folders = new List<FolderImpl>();
        internal readonly List<ItemBase> items = new List<ItemBase>();
        internal event ItemsEvents_ItemAddEventHandler ItemAdd;
        internal event ItemsEvents_ItemChangeEventHandler ItemChange;
        internal event ItemsEvents_ItemRemoveEventHandler ItemRemove;

        internal FolderImpl(StoreImpl store, object parent, string name, string kind, string path)
        {
            this.store = store;
            this.parent = parent;
            Name = name;
            Kind = kind;
            EntryID = Ids.Make("00000000EF", store.DisplayName + path);
        }

        public string Name { get; }
        public string EntryID { get; }
        public string StoreID => store.StoreID;
        public Store Store => store;
        public object Parent => parent;
        public OlItemType DefaultItemType => Kind == "calendar" ? OlItemType.olAppointmentItem : Kind == "tasks" || Kind == "todo" ? OlItemType.olTaskItem : OlItemType.olMailItem;
        public Items Items => new ItemsImpl(this);
        public Views Views => new ViewsImpl { Kind == "calendar" ? new CalendarViewImpl(this) : new ViewImpl(this) };
        public Table GetTable(object Filter = null, object TableContents = null) => new TableImpl(Contents(), Filter as string);

        internal IEnumerable<FolderImpl> Tree() => new[] { this }.Concat(Folders.SelectMany(f => f.Tree()));

        /// <summary>The folder's items; the To-Do folder shows the store's tasks and flagged mails.</summary>
        internal List<ItemBase> Contents()
        {
            lock (ItemBase.Sync)
                return (Kind == "todo" ? store.Root.Tree().Where(f => f.Kind == "tasks" || f.Kind == "mail").SelectMany(f => f.items).Where(i => i.OnToDo) : items).ToList();
        }

        internal void Raise(int what, ItemBase item)
        {
            if (what == 0) ItemAdd?.Invoke(item);
            else if (what == 1) ItemChange?.Invoke(item);
            else ItemRemove?.Invoke();
            if (Kind != "todo" && (item is TaskItemImpl || item is MailItemImpl)) store.ToDo.Raise(what, item);
        }
    }

    internal sealed class ItemsImpl : Items
    {
        readonly FolderImpl folder;
        string sort;
        bool descending;
        List<ItemBase> found;
        int next;
        internal ItemsImpl(FolderImpl folder) { this.folder = folder; }

        public bool IncludeRecurrences { get; set; }
        public void Sort(string Property, object Descending = null) { sort = Property; descending = Descending is bool b && b; }

        public object Find(string Filter)
        {
            IEnumerable<ItemBase> list = folder.Contents();
            // Recurrences are expanded whatever the sort, and before sorting; Outlook expands them
            // only when the items are sorted by [Start] first.
            if (IncludeRecurrences)
                list = list.SelectMany(i => i is AppointmentItemImpl a && a.Pattern != null ? a.Pattern.Occurrences() : new[] { i }.AsEnumerable());
            if (sort != null) list = Props.Order(list, sort, descending);
            var filter = new Filter(Filter);
            found = list.Where(filter.Match).ToList();
            next = 0;
            return FindNext();
        }

        public object FindNext() => found != null && next < found.Count ? found[next++] : null;

        /// <summary>A new, unsaved item of this folder (To-Do: of the store's task folder); Save adds it.</summary>
        public object Add(object Type = null)
        {
            var target = folder.Kind == "todo" ? (FolderImpl)folder.store.GetDefaultFolder(OlDefaultFolders.olFolderTasks) : folder;
            switch ((OlItemType)(Type ?? folder.DefaultItemType))
            {
                case OlItemType.olAppointmentItem: return new AppointmentItemImpl { Folder = target, Start = DateTime.Now, End = DateTime.Now };
                case OlItemType.olTaskItem: return new TaskItemImpl { Folder = target };
                default: return new MailItemImpl { Folder = target, ReceivedTime = DateTime.Now };
            }
        }

        /// <summary>
        /// Handlers are kept on the folder, so they keep firing after this Items object is dropped;
        /// in Outlook they stop once the Items object is released.
        /// </summary>
        public event ItemsEvents_ItemAddEventHandler ItemAdd { add => folder.ItemAdd += value; remove => folder.ItemAdd -= value; }
        public event ItemsEvents_ItemChangeEventHandler ItemChange { add => folder.ItemChange += value; remove => folder.ItemChange -= value; }
        public event ItemsEvents_ItemRemoveEventHandler ItemRemove { add => folder.ItemRemove += value; remove => folder.ItemRemove -= value; }
    }

    internal abstract class ItemBase
    {
        internal static readonly object Sync = new object();
        internal FolderImpl Folder;
        internal bool Saved;

        public string EntryID { get; internal set; } = Ids.Make("00000000", Guid.NewGuid().ToString());
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Categories { get; set; }
        public DateTime CreationTime { get; internal set; } = DateTime.Now;
        public DateTime LastModificationTime { get; internal set; } = DateTime.Now;
        public abstract string MessageClass { get; }
        public virtual bool IsRecurring => false;
        internal virtual bool OnToDo => false;
        internal virtual DateTime? Due => null;
        internal virtual DateTime? CompleteTime => null;
        internal abstract string Line { get; }
        internal abstract string Fields { get; }

        /// <summary>Saving a new item adds it to its folder (ItemAdd), saving again raises ItemChange.</summary>
        public virtual void Save()
        {
            bool isNew;
            lock (Sync)
            {
                LastModificationTime = DateTime.Now;
                isNew = !Saved;
                if (isNew) Folder.items.Add(this);
                Saved = true;
            }
            Folder.Raise(isNew ? 0 : 1, this);
        }

        /// <summary>
        /// The item is removed outright; Outlook moves a deleted item to Deleted Items.
        /// </summary>
        public virtual void Delete()
        {
            lock (Sync) Folder.items.Remove(this);
            Folder.Raise(2, this);
        }

        public void Display(object Modal = null)
        {
            // Also writes the item to the console, which Outlook does not.
            Console.WriteLine("Display: " + Line);
            OutlookWindows.Display(this, Modal is bool b && b);
        }

        /// <summary>Only olDiscard is asked for: the item's window closes, unsaved changes are dropped.</summary>
        public void Close(OlInspectorClose SaveMode) => OutlookWindows.CloseDisplay(this);

        internal static string Text(DateTime? d) => d?.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) ?? "none";
    }

    internal sealed class AppointmentItemImpl : ItemBase, AppointmentItem
    {
        internal RecurrencePatternImpl Pattern;
        internal AppointmentItemImpl Master;

        public override string MessageClass => "IPM.Appointment";
        public string Location { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool AllDayEvent { get; set; }
        public OlBusyStatus BusyStatus { get; set; } = OlBusyStatus.olBusy;
        public bool IsConflict { get; internal set; }
        public override bool IsRecurring => Pattern != null || Master != null;
        public RecurrencePattern GetRecurrencePattern() => (Master ?? this).Pattern;
        internal override string Line => $"Appointment '{Subject}' {Text(Start)}";
        internal override string Fields => $"Start: {Text(Start)}\r\nEnd: {Text(End)}\r\nAll day: {AllDayEvent}\r\nLocation: {Location}\r\nBusy: {BusyStatus}\r\n" +
            $"Categories: {Categories}\r\nRecurring: {(IsRecurring ? "every " + (Master ?? this).Pattern.IntervalDays + " day(s)" : "no")}\r\n\r\n{Body}";

        /// <summary>An occurrence stands for its series: saving it changes the series, deleting it skips that date.</summary>
        public override void Save() { if (Master == null) base.Save(); else Master.Folder.Raise(1, Master); }

        public override void Delete()
        {
            if (Master == null) { base.Delete(); return; }
            Master.Pattern.Skipped.Add(Start);
            Master.Folder.Raise(1, Master);
        }
    }

    internal sealed class RecurrencePatternImpl : RecurrencePattern
    {
        internal AppointmentItemImpl Master;
        internal int IntervalDays = 7;
        internal DateTime? Until;
        internal readonly HashSet<DateTime> Skipped = new HashSet<DateTime>();

        public DateTime StartTime => Master.Start;

        /// <summary>The series' occurrences (same EntryID as the series), to the end date or two years.</summary>
        internal IEnumerable<AppointmentItemImpl> Occurrences()
        {
            var last = Until ?? Master.Start.AddYears(2);
            for (var start = Master.Start; start.Date <= last.Date; start = start.AddDays(IntervalDays))
            {
                if (Skipped.Contains(start)) continue;
                yield return new AppointmentItemImpl
                {
                    Master = Master, Folder = Master.Folder, Saved = true, EntryID = Master.EntryID, Subject = Master.Subject,
                    Body = Master.Body, Categories = Master.Categories, Location = Master.Location, Start = start,
                    End = start + (Master.End - Master.Start), AllDayEvent = Master.AllDayEvent, BusyStatus = Master.BusyStatus,
                    IsConflict = Master.IsConflict, CreationTime = Master.CreationTime, LastModificationTime = Master.LastModificationTime
                };
            }
        }

        public AppointmentItem GetOccurrence(DateTime StartDate) => Occurrences().FirstOrDefault(o => o.Start == StartDate) ??
            throw new COMException("You changed one of the recurrences of this item, and this instance no longer exists.");
    }

    internal sealed class TaskItemImpl : ItemBase, TaskItem
    {
        public override string MessageClass => "IPM.Task";
        public DateTime? DueDate { get; set; }
        public int PercentComplete { get; set; }
        public bool Complete { get; set; }
        public DateTime? DateCompleted { get; set; }
        internal override bool OnToDo => true;
        internal override DateTime? Due => DueDate;
        internal override DateTime? CompleteTime => Complete ? DateCompleted : null;
        internal override string Line => $"Task '{Subject}' due {Text(DueDate)}";
        internal override string Fields => $"Due: {Text(DueDate)}\r\n% complete: {PercentComplete}\r\nComplete: {Complete}\r\nCategories: {Categories}\r\n\r\n{Body}";

        public void MarkComplete()
        {
            Complete = true;
            PercentComplete = 100;
            DateCompleted = DateTime.Now;
        }
    }

    internal sealed class MailItemImpl : ItemBase, MailItem
    {
        string taskSubject;
        public override string MessageClass => "IPM.Note";
        public string SenderName { get; set; }
        public DateTime ReceivedTime { get; set; }
        public bool Flagged { get; set; }
        public DateTime? TaskDueDate { get; set; }
        public DateTime? FlagCompleteTime { get; set; }
        public string TaskSubject { get => Flagged ? taskSubject ?? Subject : null; set => taskSubject = value; }
        internal override bool OnToDo => Flagged;
        internal override DateTime? Due => Flagged ? TaskDueDate : null;
        internal override DateTime? CompleteTime => FlagCompleteTime;
        internal override string Line => $"Mail '{Subject}'";
        internal override string Fields => $"From: {SenderName}\r\nReceived: {Text(ReceivedTime)}\r\nFlag: {(Flagged ? TaskSubject + ", due " + Text(TaskDueDate) + (FlagCompleteTime != null ? ", complete" : "") : "none")}\r\n" +
            $"Categories: {Categories}\r\n\r\n{Body}";

        /// <summary>Only olMarkComplete is asked for: the flag is marked complete.</summary>
        public void MarkAsTask(OlMarkInterval MarkInterval) => FlagCompleteTime = DateTime.Now;
    }

    /// <summary>Item properties by the names the code uses: property names and the schema names of tables and DASL.</summary>
    internal static class Props
    {
        const string Id = "http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/", Tag = "http://schemas.microsoft.com/mapi/proptag/";

        static readonly Dictionary<string, Func<ItemBase, object>> Schema = new Dictionary<string, Func<ItemBase, object>>(StringComparer.OrdinalIgnoreCase)
        {
            ["DueDate"] = i => i.Due,
            [Tag + "0x0E1D001E"] = i => i.Subject,
            ["urn:schemas:httpmail:subject"] = i => i.Subject,
            [Id + "81050040"] = i => i.Due?.ToUniversalTime(),
            [Id + "81020005"] = i => (i as TaskItemImpl)?.PercentComplete / 100.0,
            [Id + "810f0040"] = i => (i as TaskItemImpl)?.CompleteTime?.ToUniversalTime(),
            [Tag + "0x10910040"] = i => i.CompleteTime?.ToUniversalTime(),
            [Tag + "0x10900003"] = i => i is MailItemImpl m && m.Flagged ? (m.FlagCompleteTime == null ? 2 : 1) : (object)null,
            ["urn:schemas:calendar:created"] = i => i.CreationTime.ToUniversalTime(),
        };

        internal static object Get(ItemBase item, string name)
        {
            name = name.Trim('[', ']');
            return Schema.TryGetValue(name, out var get) ? get(item) : item.GetType().GetProperty(name)?.GetValue(item);
        }

        /// <summary>Sorted by the property; items without a value come last.</summary>
        internal static List<ItemBase> Order(IEnumerable<ItemBase> items, string name, bool descending)
        {
            var keyed = items.Select(i => new { i, v = Get(i, name) }).OrderBy(x => x.v == null);
            return (descending ? keyed.ThenByDescending(x => x.v, Comparer<object>.Default) : keyed.ThenBy(x => x.v, Comparer<object>.Default)).Select(x => x.i).ToList();
        }
    }

    /// <summary>
    /// Restrictions and Find criteria: Jet ([Start] &lt;= "date" AND ...) and DASL (@SQL="schema" IS NULL,
    /// NOT(...), ci_phrasematch '...'), with AND, OR, NOT and parentheses. Jet dates are in the current culture.
    /// </summary>
    internal sealed class Filter
    {
        static readonly Regex Token = new Regex(@"\s*(\(|\)|""[^""]*""|'[^']*'|\[[^\]]*\]|<=|>=|<>|=|<|>|[^\s()=<>]+)");
        readonly List<string> tokens;
        ItemBase item;
        int pos;

        internal Filter(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return;
            if (text.StartsWith("@SQL=", StringComparison.OrdinalIgnoreCase)) text = text.Substring(5);
            tokens = Token.Matches(text).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        internal bool Match(ItemBase candidate)
        {
            if (tokens == null) return true;
            item = candidate;
            pos = 0;
            bool result = Or();
            if (pos != tokens.Count) throw new ArgumentException("Cannot parse condition: " + string.Join(" ", tokens));
            return result;
        }

        string Next() => pos < tokens.Count ? tokens[pos++] : throw new ArgumentException("Cannot parse condition: " + string.Join(" ", tokens));
        bool Is(string word) => pos < tokens.Count && string.Equals(tokens[pos], word, StringComparison.OrdinalIgnoreCase) && ++pos > 0;
        static string Strip(string t) => t.Length > 1 && "\"'[".IndexOf(t[0]) >= 0 ? t.Substring(1, t.Length - 2) : t;

        bool Or() { bool v = And(); while (Is("OR")) v = And() | v; return v; }
        bool And() { bool v = Not(); while (Is("AND")) v = Not() & v; return v; }

        bool Not()
        {
            if (Is("NOT")) return !Not();
            if (!Is("(")) return Condition();
            bool v = Or();
            Next();
            return v;
        }

        bool Condition()
        {
            object v = Props.Get(item, Strip(Next()));
            string op = Next().ToLowerInvariant();
            if (op == "is") { bool not = Is("NOT"); Next(); return (v == null) != not; }
            string s = Strip(Next());
            // Both match any substring once the % signs are dropped, unlike Outlook, where like
            // 'abc%' matches only a start and ci_phrasematch matches whole words.
            if (op == "ci_phrasematch" || op == "like") return v != null && v.ToString().IndexOf(s.Trim('%'), StringComparison.OrdinalIgnoreCase) >= 0;
            if (op == "ci_startswith") return v != null && v.ToString().StartsWith(s, StringComparison.OrdinalIgnoreCase);
            if (v == null) return false;
            int c = v is DateTime d ? d.CompareTo(DateTime.Parse(s, CultureInfo.CurrentCulture))
                : v is string str ? string.Compare(str, s, StringComparison.OrdinalIgnoreCase)
                : Convert.ToDouble(v).CompareTo(double.Parse(s, CultureInfo.InvariantCulture));
            switch (op)
            {
                case "=": return c == 0;
                case "<>": return c != 0;
                case "<": return c < 0;
                case ">": return c > 0;
                case "<=": return c <= 0;
                case ">=": return c >= 0;
                default: throw new ArgumentException("Unknown operator " + op);
            }
        }
    }

    internal sealed class TableImpl : Table, Columns, Column
    {
        readonly List<string> columns = new List<string> { "EntryID", "Subject", "CreationTime", "LastModificationTime", "MessageClass", "DueDate", "PercentComplete", "IsRecurring" };
        List<ItemBase> rows;
        int next;

        internal TableImpl(List<ItemBase> items, string filter) { rows = items.Where(new Filter(filter).Match).ToList(); }

        public Columns Columns => this;
        public bool EndOfTable => next >= rows.Count;
        public Row GetNextRow() => next < rows.Count ? new RowImpl(columns, rows[next++]) : null;
        public void Sort(string SortProperty, object Descending = null) => rows = Props.Order(rows, SortProperty, Descending is bool b && b);
        public Column Add(string Name) { columns.Add(Name); return this; }

        sealed class RowImpl : Row
        {
            readonly List<string> columns;
            readonly ItemBase item;
            internal RowImpl(List<string> columns, ItemBase item) { this.columns = columns; this.item = item; }

            /// <summary>By column name or 1-based index; dates by schema name are in UTC, as Outlook gives them.</summary>
            public dynamic this[object Index] => Props.Get(item, Index as string ?? columns[Convert.ToInt32(Index) - 1]);
            public object GetValues() => columns.Select(c => Props.Get(item, c)).ToArray();
            public OlObjectClass Class => OlObjectClass.olRow;
        }
    }

    internal class ViewImpl : View
    {
        protected readonly FolderImpl folder;
        internal ViewImpl(FolderImpl folder) { this.folder = folder; }
        public void Apply() => folder.store.Ns.App.explorer.CurrentView = this;
    }

    internal sealed class CalendarViewImpl : ViewImpl, CalendarView
    {
        internal CalendarViewImpl(FolderImpl folder) : base(folder) { }

        public void GoToDate(DateTime Date)
        {
            Console.WriteLine($"GoToDate: {folder.Name} {Date:yyyy-MM-dd}");
            folder.store.Ns.App.explorer.ShowDate(folder, Date);
        }
    }

    /// <summary>
    /// Like Categories, these index from 0, where Outlook's collections count from 1.
    /// </summary>
    internal sealed class ViewsImpl : List<View>, Views { }
    internal sealed class SelectionImpl : List<object>, Selection { internal SelectionImpl(IEnumerable<object> items) : base(items) { } }
    internal sealed class NavigationGroupsImpl : List<NavigationGroup>, NavigationGroups { }

    /// <summary>The explorer: the host window shows its CurrentFolder (and Date for a calendar) and sets Selected.</summary>
    internal sealed class ExplorerImpl : Explorer, NavigationPane, NavigationModules, CalendarModule, NavigationGroup, NavigationFolders
    {
        readonly NameSpaceClass ns;
        MAPIFolder current;
        internal readonly List<object> Selected = new List<object>();
        internal DateTime Date = DateTime.Today;
        internal event EventHandler Changed;

        internal ExplorerImpl(NameSpaceClass ns)
        {
            this.ns = ns;
            current = ns.Stores[0].Root.Tree().FirstOrDefault(f => f.Kind == "mail") ?? ns.Stores[0].Root;
        }

        public MAPIFolder CurrentFolder
        {
            get => current;
            set { current = value; Selected.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        }

        public object CurrentView { get; set; }
        public Selection Selection => new SelectionImpl(Selected);

        internal void ShowDate(FolderImpl folder, DateTime date)
        {
            Date = date.Date;
            CurrentFolder = folder;
        }

        // The navigation pane's calendar module with one group, "My Calendars", of the account's calendars.
        public NavigationPane NavigationPane => this;
        public NavigationModules Modules => this;
        public NavigationModule GetNavigationModule(OlNavigationModuleType ModuleType) => this;
        public NavigationGroups NavigationGroups => new NavigationGroupsImpl { this };
        public NavigationFolders NavigationFolders => this;
        public int Count => ns.Stores.Where(s => !s.IsShared).SelectMany(s => s.Root.Tree()).Count(f => f.Kind == "calendar");
    }

    internal static class Ids
    {
        /// <summary>A stable id from a key, so folder ids kept in the settings stay valid from run to run.</summary>
        internal static string Make(string prefix, string key)
        {
            using (var md5 = MD5.Create())
                return prefix + BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", "");
        }
    }
}
