// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): the interfaces, enums and
// event delegates the add-in uses, with Outlook's documented enum values. The working classes behind
// them are in OutlookModel.cs.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderCalendar = 9, olFolderTasks = 13, olFolderToDo = 28 }
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olTaskItem = 3 }
    public enum OlBusyStatus { olFree = 0, olTentative = 1, olBusy = 2, olOutOfOffice = 3 }
    public enum OlTableContents { olUserItems = 0 }
    public enum OlMarkInterval { olMarkComplete = 5 }
    public enum OlInspectorClose { olDiscard = 1 }
    public enum OlNavigationModuleType { olModuleCalendar = 1 }
    public enum OlObjectClass { olRow = 121 }
    public enum OlCategoryColor
    {
        olCategoryColorNone = 0, olCategoryColorRed = 1, olCategoryColorOrange = 2, olCategoryColorPeach = 3,
        olCategoryColorYellow = 4, olCategoryColorGreen = 5, olCategoryColorTeal = 6, olCategoryColorOlive = 7,
        olCategoryColorBlue = 8, olCategoryColorPurple = 9, olCategoryColorMaroon = 10, olCategoryColorSteel = 11,
        olCategoryColorDarkSteel = 12, olCategoryColorGray = 13, olCategoryColorDarkGray = 14, olCategoryColorBlack = 15,
        olCategoryColorDarkRed = 16, olCategoryColorDarkOrange = 17, olCategoryColorDarkPeach = 18,
        olCategoryColorDarkYellow = 19, olCategoryColorDarkGreen = 20, olCategoryColorDarkTeal = 21,
        olCategoryColorDarkOlive = 22, olCategoryColorDarkBlue = 23, olCategoryColorDarkPurple = 24,
        olCategoryColorDarkMaroon = 25
    }

    public delegate void ItemsEvents_ItemAddEventHandler(object Item);
    public delegate void ItemsEvents_ItemChangeEventHandler(object Item);
    public delegate void ItemsEvents_ItemRemoveEventHandler();

    public interface Application
    {
        NameSpace Session { get; }
        NameSpace GetNamespace(string Type);
        Explorer ActiveExplorer();
    }

    public interface NameSpace
    {
        Categories Categories { get; }
        Recipient CurrentUser { get; }
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
        MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null);
        object GetItemFromID(string EntryIDItem, object EntryIDStore = null);
        Store GetStoreFromID(string ID);
        Recipient CreateRecipient(string RecipientName);
        MAPIFolder GetSharedDefaultFolder(Recipient Recipient, OlDefaultFolders FolderType);
        MAPIFolder PickFolder();
    }

    public interface Recipient
    {
        string Address { get; }
        bool Resolved { get; }
        bool Resolve();
    }

    public interface Store
    {
        string DisplayName { get; }
        Categories Categories { get; }
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
    }

    public interface Categories : IEnumerable { }

    public interface Category
    {
        string CategoryID { get; }
        string Name { get; }
        OlCategoryColor Color { get; }
    }

    public interface MAPIFolder
    {
        string Name { get; }
        string EntryID { get; }
        string StoreID { get; }
        Store Store { get; }
        object Parent { get; }
        OlItemType DefaultItemType { get; }
        Items Items { get; }
        Views Views { get; }
        Table GetTable(object Filter = null, object TableContents = null);
    }

    public interface Items
    {
        bool IncludeRecurrences { get; set; }
        void Sort(string Property, object Descending = null);
        object Find(string Filter);
        object FindNext();
        object Add(object Type = null);
        event ItemsEvents_ItemAddEventHandler ItemAdd;
        event ItemsEvents_ItemChangeEventHandler ItemChange;
        event ItemsEvents_ItemRemoveEventHandler ItemRemove;
    }

    public interface AppointmentItem
    {
        string EntryID { get; }
        string MessageClass { get; }
        string Subject { get; set; }
        string Body { get; set; }
        string Location { get; set; }
        string Categories { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        bool AllDayEvent { get; set; }
        OlBusyStatus BusyStatus { get; set; }
        bool IsConflict { get; }
        bool IsRecurring { get; }
        RecurrencePattern GetRecurrencePattern();
        void Display(object Modal = null);
        void Close(OlInspectorClose SaveMode);
        void Save();
        void Delete();
    }

    public interface RecurrencePattern
    {
        DateTime StartTime { get; }
        AppointmentItem GetOccurrence(DateTime StartDate);
    }

    public interface TaskItem
    {
        string Subject { get; set; }
        string Categories { get; set; }
        void MarkComplete();
        void Display(object Modal = null);
        void Save();
    }

    public interface MailItem
    {
        string Subject { get; set; }
        string Body { get; set; }
        string Categories { get; set; }
        string TaskSubject { get; set; }
        void MarkAsTask(OlMarkInterval MarkInterval);
        void Display(object Modal = null);
        void Save();
    }

    public interface Table
    {
        Columns Columns { get; }
        bool EndOfTable { get; }
        Row GetNextRow();
        void Sort(string SortProperty, object Descending = null);
    }

    public interface Columns { Column Add(string Name); }
    public interface Column { }

    public interface Row
    {
        dynamic this[object Index] { get; }
        object GetValues();
        OlObjectClass Class { get; }
    }

    public interface Explorer
    {
        MAPIFolder CurrentFolder { get; set; }
        object CurrentView { get; set; }
        Selection Selection { get; }
        NavigationPane NavigationPane { get; }
    }

    public interface Inspector { }
    public interface Selection : IEnumerable { int Count { get; } }
    public interface Views : IEnumerable { }
    public interface View { void Apply(); }
    public interface CalendarView : View { void GoToDate(DateTime Date); }

    public interface NavigationPane { NavigationModules Modules { get; } }
    public interface NavigationModules { NavigationModule GetNavigationModule(OlNavigationModuleType ModuleType); }
    public interface NavigationModule { }
    public interface CalendarModule : NavigationModule { NavigationGroups NavigationGroups { get; } }
    public interface NavigationGroups : IEnumerable { }
    public interface NavigationGroup { NavigationFolders NavigationFolders { get; } }
    public interface NavigationFolders { int Count { get; } }
}
