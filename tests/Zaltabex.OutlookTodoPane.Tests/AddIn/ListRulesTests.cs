using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using System.Windows.Forms;
using Xunit;
using Zaltabex.OutlookTodoPane;
using Zaltabex.OutlookTodoPane.Business;
using Zaltabex.OutlookTodoPane.Controls.Settings;
using Zaltabex.OutlookTodoPane.Properties;

namespace Zaltabex.OutlookTodoPane.Tests.AddIn
{
    /// <summary>
    /// The rules the appointment and task lists rest on. Tests that set the add-in's globals, the
    /// settings in the registry or the category cache share the "AddIn globals" collection.
    /// </summary>
    [Collection("AddIn globals")]
    public class ListRulesTests
    {
        static readonly DateTime Today = DateTime.Now.Date;

        static SimpleAppointment App(string subject, DateTime start, DateTime end, string entryId = "e1") =>
            new SimpleAppointment("s1", "f1", start, end, subject, "body", "room", OlBusyStatus.olBusy, "Red", false, false, entryId);

        /// <summary>Starts the add-in's globals on the Outlook stand-in with the given data file text.</summary>
        static Microsoft.Office.Interop.Outlook.Application Outlook(string xml)
        {
            string file = Path.Combine(Path.GetTempPath(), "listrules-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(file, xml);
            var app = new ApplicationClass(file);
            // The file is deleted straight after construction, since the tests here need it only
            // while ApplicationClass is built.
            File.Delete(file);
            var runtime = new Microsoft.Office.Tools.Outlook.AddInRuntime(app);
            Globals.ThisAddIn = new ThisAddIn(runtime, runtime) { Application = app };
            return app;
        }

        [Fact]
        public void StartRangeCriteria_AddsTheFreeBusyClauseOnlyWithBothFlags()
        {
            DateTime start = new DateTime(2024, 3, 5, 8, 0, 0), end = new DateTime(2024, 3, 6, 17, 30, 0);
            // Two intervals overlap when Start <= end and End >= start, both bounds inclusive,
            // with dates in "g" format, e.g. 05.03. 08:00 to 06.03. 17:30.
            string range = $"([Start] <= \"{end.ToString("g").Trim()}\" AND [End] >= \"{start.ToString("g").Trim()}\")";

            // The busy-status clause is added only when both flags are true. BusyStatus >= 1
            // leaves out appointments marked free (olFree is 0).
            Assert.Equal(range + " AND [BusyStatus] >= 1", OutlookHelper.GetAppointmentStartRangeCriteria(start, end, true, true));
            Assert.Equal(range, OutlookHelper.GetAppointmentStartRangeCriteria(start, end, true, false));
            Assert.Equal(range, OutlookHelper.GetAppointmentStartRangeCriteria(start, end, false, true));
        }

        [Fact]
        public void ResolveAppointmentRanges_CopiesMultiDayItemsPerDayAndSortsByVirtualStart()
        {
            // Worked example: "multi" runs from day+1 10:00 to day+3 09:00 and gives copies on
            // three days, each at 10:00. "midnight" ends exactly at day+2 00:00, so day+2 gets no
            // copy. "started" gets copies for today and day+1 at 08:00.
            var multi = App("multi", Today.AddDays(1).AddHours(10), Today.AddDays(3).AddHours(9));
            var midnight = App("midnight", Today.AddDays(1).AddHours(7), Today.AddDays(2));
            var started = App("started", Today.AddDays(-1).AddHours(8), Today.AddDays(1).AddHours(9));

            var result = OutlookHelper.ResolveAppointmentRanges(new List<SimpleAppointment> { multi, midnight, started });

            // The item that started yesterday shows only through its copies; the midnight end adds no day.
            Assert.Equal(new[] { "started", "midnight", "started", "multi", "multi", "multi" }, result.Select(a => a.Subject));
            Assert.Equal(new[] { Today.AddHours(8), Today.AddDays(1).AddHours(7), Today.AddDays(1).AddHours(8),
                Today.AddDays(1).AddHours(10), Today.AddDays(2).AddHours(10), Today.AddDays(3).AddHours(10) }, result.Select(a => a.VirtualStart));
            // Copies move only VirtualStart. Start stays the original one.
            Assert.All(result.Where(a => a.Subject == "multi"), a => Assert.Equal(multi.Start, a.Start));
        }

        [Fact]
        public void CheckForEquality_IgnoresOrderAndSeesAChangedItem()
        {
            List<SimpleAppointment> Load(string subject, int hour) => new List<SimpleAppointment>
            {
                App("a", Today.AddHours(9), Today.AddHours(10), "e1"),
                App(subject, Today.AddHours(hour), Today.AddHours(12), "e2"),
            };
            var cache = Load("b", 11);

            // Items are matched regardless of order. A changed subject, a changed start hour or a
            // missing item each make the lists differ.
            Assert.True(OutlookHelper.CheckForEquality(Enumerable.Reverse(Load("b", 11)).ToList(), cache));
            Assert.False(OutlookHelper.CheckForEquality(Load("b changed", 11), cache));
            Assert.False(OutlookHelper.CheckForEquality(Load("b", 10), cache));
            Assert.False(OutlookHelper.CheckForEquality(Load("b", 11).Take(1).ToList(), cache));
        }

        [Fact]
        public void GetDateGroup_GroupsByDueDate()
        {
            // The coming Sunday. DayOfWeek.Sunday is 0, so on a Sunday this gives the Sunday a
            // week ahead, e.g. Wednesday (3) + 4 days.
            DateTime sunday = Today.AddDays(7 - (int)Today.DayOfWeek);
            DateTime monthEnd = new DateTime(Today.Year, Today.Month, 1).AddMonths(1).AddDays(-1);

            // Overdue dates fall in Today, and so does a later hour of today.
            Assert.Equal(Resources.Today, OutlookHelper.GetDateGroup(Today.AddDays(-3)));
            Assert.Equal(Resources.Today, OutlookHelper.GetDateGroup(Today.AddHours(15)));
            Assert.Equal(Resources.Tomorrow, OutlookHelper.GetDateGroup(Today.AddDays(1)));
            // On a Saturday the coming Sunday is tomorrow, and Tomorrow takes precedence over
            // ThisWeek.
            Assert.Equal(sunday == Today.AddDays(1) ? Resources.Tomorrow : Resources.ThisWeek, OutlookHelper.GetDateGroup(sunday));
            Assert.Equal(Resources.NextWeek, OutlookHelper.GetDateGroup(sunday.AddDays(7)));
            // Checked only when the month ends after next week. Otherwise the month end already
            // falls in an earlier group.
            if (monthEnd > sunday.AddDays(7))
                Assert.Equal(Resources.ThisMonth, OutlookHelper.GetDateGroup(monthEnd));
            // 60 days always lies past the current month's end, since at most 30 days of a month
            // remain.
            Assert.Equal(Resources.Later, OutlookHelper.GetDateGroup(Today.AddDays(60)));
            Assert.Equal(Resources.NoDate, OutlookHelper.GetDateGroup(null));
        }

        [Fact]
        public void SettingsStore_SavesFolderListsAsXmlAndReadsTheOlderForm()
        {
            var settings = SettingsStore.Instance;
            var (oldAppointments, oldTasks) = (settings.AppointmentFolders, settings.TaskFolders);
            try
            {
                // The name holds ';' and '<', which would break the older ';'-separated form and
                // need escaping in XML, so the round trip proves the XML form.
                settings.AppointmentFolders = new List<OutlookFolderItem> { new OutlookFolderItem("Cal; <private>", "e1", "s1", Color.FromArgb(255, 128, 0), "filter") };
                settings.TaskFolders = new List<OutlookFolderItem>();
                settings.SaveSettings(false);
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Zaltabex\OutlookTodoPane"))
                    Assert.StartsWith("<", (string)key.GetValue("AppointmentFolders"));

                settings.LoadSettings();
                var folder = Assert.Single(settings.AppointmentFolders);
                Assert.Equal(("Cal; <private>", "e1", "s1", "filter", Color.FromArgb(255, 128, 0).ToArgb()),
                    (folder.Name, folder.EntryId, folder.StoreId, folder.FilterText, folder.FolderColor.ToArgb()));

                using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Zaltabex\OutlookTodoPane"))
                    key.SetValue("TaskFolders", "Tasks;e2;s2|Mine;e3;s3;" + Color.Blue.ToArgb() + "|bad");
                settings.LoadSettings();
                Assert.Equal(new[] { "Tasks", "Mine" }, settings.TaskFolders.Select(f => f.Name));
                Assert.Equal(new[] { Color.White.ToArgb(), Color.Blue.ToArgb() }, settings.TaskFolders.Select(f => f.FolderColor.ToArgb()));
            }
            finally
            {
                (settings.AppointmentFolders, settings.TaskFolders) = (oldAppointments, oldTasks);
                settings.SaveSettings(false);
            }
        }

        [Fact]
        public void SettingsStore_StartsAndLogsTheFaultWhenASettingDoesNotRead()
        {
            // A fresh add-in start, in an AppDomain of its own, with a number stored as text.
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Zaltabex\OutlookTodoPane"))
                key.SetValue("StartupDelay", "5");
            // A separate AppDomain gets a fresh SettingsStore.Instance, because this domain's
            // instance already exists and will not read the registry again.
            var domain = AppDomain.CreateDomain("fresh start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // "5" is stored as text where a number is read. The start must still succeed and
                // log the InvalidCastException.
                domain.DoCallBack(StartSettingsStore);
                Assert.Contains("System.InvalidCastException", File.ReadAllText(ErrorLogger.GetLogFilePath()));
            }
            finally
            {
                AppDomain.Unload(domain);
                SettingsStore.Instance.SaveSettings(false);
            }
        }

        static void StartSettingsStore() => Assert.NotNull(SettingsStore.Instance);

        [Fact]
        public void OutlookFolderItem_FromString_ReadsThreeAndFourParts()
        {
            var three = OutlookFolderItem.FromString("Calendar;e1;s1");
            Assert.Equal(("Calendar", "e1", "s1", Color.White), (three.Name, three.EntryId, three.StoreId, three.FolderColor));
            Assert.Equal(Color.Red.ToArgb(), OutlookFolderItem.FromString(new OutlookFolderItem("Work", "e2", "s2", Color.Red).ToString()).FolderColor.ToArgb());
            // Fewer than three parts gives null, and so does a colour part that is not a number.
            Assert.Null(OutlookFolderItem.FromString("a;b"));
            Assert.Null(OutlookFolderItem.FromString("a;b;c;red"));
            // An empty string throws instead of returning null.
            Assert.Throws<ArgumentNullException>(() => OutlookFolderItem.FromString(""));
        }

        [Fact]
        public void CategoryCache_GetColor_TakesTheFirstCategoryAndFallsBackToTheSessionCategories()
        {
            Outlook(@"<outlook email='me@example.test' name='Me'>
                <store name='Mine'><category name='Red' color='Red'/><category name='Plain' color='None'/><category name='Blue' color='Blue'/>
                  <folder name='Calendar' type='calendar'/></store>
                <person email='kim@example.test' name='Kim'><category name='Red' color='Green'/><folder name='Calendar' type='calendar'/></person>
              </outlook>");
            var shared = OutlookHelper.LoadSharedMAPIFolder("kim@example.test", OlDefaultFolders.olFolderCalendar);
            var settings = SettingsStore.Instance;
            var oldFolders = settings.AppointmentFolders;
            try
            {
                settings.AppointmentFolders = new List<OutlookFolderItem> { new OutlookFolderItem("Kim", shared.EntryID, shared.StoreID, Color.White) };
                // The cache is loaded while Kim's calendar is among the appointment folders, so
                // the shared store's categories are read. The settings are put back right
                // afterwards.
                CategoryCache.LoadCache();
            }
            finally { settings.AppointmentFolders = oldFolders; }

            // Only the first of "Red;Blue" counts. The shared store's own colour for Red wins over
            // the session's.
            Assert.Equal(Color.FromArgb(124, 206, 110), CategoryCache.GetColorFromName(shared.StoreID, "Red;Blue", Color.Gray));
            // With no store, the session's categories give Red its colour.
            Assert.Equal(Color.FromArgb(217, 136, 137), CategoryCache.GetColorFromName(null, "Red;Blue", Color.Gray));
            // Blue is not defined in the shared store, so the session categories supply it.
            Assert.Equal(Color.FromArgb(116, 153, 225), CategoryCache.GetColorFromName(shared.StoreID, "Blue", Color.Gray));
            // A category with no colour gives the default, as does an unknown store with an
            // unknown category.
            Assert.Equal(Color.Gray, CategoryCache.GetColorFromName(shared.StoreID, "Plain", Color.Gray));
            Assert.Equal(Color.Gray, CategoryCache.GetColorFromName("unknown store", "Missing", Color.Gray));
        }

        [Fact]
        public void Lists_ReadEveryItemOfTheFolder()
        {
            var app = Outlook(@"<outlook email='me@example.test' name='Me'><store name='Mine'>
                <folder name='Calendar' type='calendar'>
                  <appointment subject='One' start='+1 9:00' end='+1 10:00'/><appointment subject='Two' start='+2 9:00' end='+2 10:00'/>
                  <appointment subject='Three' start='+3 9:00' end='+3 10:00'/></folder>
                <folder name='Tasks' type='tasks'><task subject='A' due='+1'/><task subject='B'/><task subject='Done' complete='true'/></folder>
              </store></outlook>");

            var appointments = OutlookHelper.FindActiveAppointments(app.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar), Today, Today.AddDays(5), true, 30);
            var tasks = OutlookHelper.GetToDoItems(app.Session.GetDefaultFolder(OlDefaultFolders.olFolderTasks), 30);

            // All three appointments lie within the five days asked for and come back in start
            // order.
            Assert.Equal(new[] { "One", "Two", "Three" }, appointments.Select(a => a.Subject));
            // The completed task is left out. The order is not asserted, hence the sort.
            Assert.Equal(new[] { "A", "B" }, tasks.Select(t => t.Subject).OrderBy(s => s));
        }

        [Fact]
        public void TaskFolderChooser_LoadsAndSavesTheTaskFoldersThroughTheSharedChooser()
        {
            var settings = SettingsStore.Instance;
            var oldFolders = settings.TaskFolders;
            try
            {
                settings.TaskFolders = new List<OutlookFolderItem> { new OutlookFolderItem("Tasks", "e1", "s1", Color.Green) };
                using (var form = new Form())
                {
                    var chooser = new TaskFolderChooser();
                    form.Controls.Add(chooser);
                    // The form is shown so the chooser is created and loads its folders from the
                    // settings.
                    form.Show();
                    Assert.Equal("Tasks", Assert.Single(chooser.GetSelectedFolders()).Name);

                    // Cleared first, so the assertion below can only pass if SaveSettings writes
                    // the list back.
                    settings.TaskFolders = null;
                    chooser.SaveSettings();
                    Assert.Equal("Tasks", Assert.Single(settings.TaskFolders).Name);
                }
            }
            finally { settings.TaskFolders = oldFolders; }
        }

        [Fact]
        public void SupportedDateFormat_FromFormatString_FallsBackToLongDate()
        {
            var culture = CultureInfo.GetCultureInfo("en-US");
            Assert.Equal("d", SupportedDateFormat.FromFormatString("d", culture).FormatString);
            Assert.Equal("dddd, yyyy-MM-dd", SupportedDateFormat.FromFormatString("dddd, yyyy-MM-dd", culture).FormatString);
            // "yyyy" is not a supported date format and falls back to "D", as null does.
            Assert.Equal("D", SupportedDateFormat.FromFormatString("yyyy", culture).FormatString);
            Assert.Equal("D", SupportedDateFormat.FromFormatString(null, culture).FormatString);
        }

        [Fact]
        public void RoundUp_GoesToTheNextMultiple()
        {
            var half = TimeSpan.FromMinutes(30);
            // 10:07 rounds up to 10:30. A time already on a 30-minute mark stays as it is.
            Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), new DateTime(2024, 5, 1, 10, 7, 0).RoundUp(half));
            Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), new DateTime(2024, 5, 1, 10, 30, 0).RoundUp(half));
            // 23:45:01 is past the 23:30 mark, so it rounds up to midnight of the next day.
            Assert.Equal(new DateTime(2024, 5, 2), new DateTime(2024, 5, 1, 23, 45, 1).RoundUp(half));
        }
    }
}
