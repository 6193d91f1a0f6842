using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.XtraScheduler.Drawing;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Win32;
using Xunit;
using Zaltabex.OutlookTodoPane.Properties;
using Zaltabex.OutlookTodoPane.Settings;
using Exception = System.Exception;

namespace Zaltabex.OutlookTodoPane.Tests.AddIn
{
    /// <summary>
    /// The add-in started the way the Outlook host stand-in starts it, on the host's sample data, as
    /// a new user with the pane shown, in a window on its own UI thread with a message loop. The
    /// settings key in the registry is put back afterwards.
    /// </summary>
    public sealed class PaneHost : IDisposable
    {
        internal const string KeyPath = @"Software\Zaltabex\OutlookTodoPane";
        readonly List<(string name, object value, RegistryValueKind kind)> savedKey = new List<(string, object, RegistryValueKind)>();
        readonly Thread thread;
        readonly ConcurrentQueue<System.Action> work = new ConcurrentQueue<System.Action>();
        readonly string sampleData;
        readonly string culture = SettingsStore.Instance.CultureInfo;
        internal Form Window;
        internal ApplicationClass App;
        internal AddInRuntime Runtime;
        internal ThisAddIn AddIn;

        static string SourceDir([CallerFilePath] string file = "") => Path.GetDirectoryName(file);

        public PaneHost()
        {
            sampleData = Path.GetFullPath(Path.Combine(SourceDir(), "..", "..", "..", "stubs", "OutlookHost", "sample-data.xml"));
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
                if (key != null)
                    savedKey.AddRange(key.GetValueNames().Select(n => (n, key.GetValue(n), key.GetValueKind(n))));
            // The deletion leaves no key, so the add-in starts as a new user. The false means an
            // absent key is no error.
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);

            var ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                // Texts the pane formats (window titles, date headers) are compared with strings
                // built in en-US.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                // Manual start position so these bounds are used. The pane's layout, and so the
                // hit test in CellOf, depends on this size.
                Window = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 1000, 860) };
                // The handle exists and the message loop runs once Shown fires, so work queued
                // after ready.Wait() is picked up.
                Window.Shown += (s, e) => ready.Set();
                var pump = new System.Windows.Forms.Timer { Interval = 20, Enabled = true };
                // The WinForms timer ticks on the UI thread, so queued work runs within about 20
                // ms and inside the message loop. Each tick drains the whole queue.
                pump.Tick += (s, e) => { while (work.TryDequeue(out var action)) action(); };
                System.Windows.Forms.Application.Run(Window);
            });
            // WinForms controls, drag-and-drop data objects and the Office interop types need a
            // single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread, so a UI thread that hangs does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
            Run(() =>
            {
                // The settings of a new user, changed and saved once, so each Restart's
                // LoadSettings reads these values back.
                SettingsStore.Instance.LoadSettings();
                SettingsStore.Instance.StartupDelay = 1;
                SettingsStore.Instance.TaskPaneVisibility = true;
                SettingsStore.Instance.SaveSettings(false);
            });
            Restart();
        }

        /// <summary>As a new start of Outlook: settings read again, licence checked again, add-in loaded.</summary>
        internal void Restart()
        {
            Run(() =>
            {
                // Null only on the first start.
                if (Runtime != null)
                {
                    // The old pane stays in the window, hidden.
                    Runtime.Shutdown();
                    Runtime.PaneHost.Visible = false;
                }
                SettingsStore.Instance.LoadSettings();
                // Saving with true drops the cached licence check, so the start checks again.
                SettingsStore.Instance.SaveSettings(true);
                App = new ApplicationClass(sampleData);
                // Each start gets a new panel. Earlier ones stay in the window under it.
                var content = new Panel { Dock = DockStyle.Fill };
                Window.Controls.Add(content);
                Runtime = new AddInRuntime(App, content);
                AddIn = (ThisAddIn)Runtime.Start(typeof(ThisAddIn));
            });
            // A start with the pane hidden is not waited for. Whoever shows the pane later calls
            // WaitLoaded, as the ribbon test does.
            if (Run(() => TaskPane.Visible))
                WaitLoaded();
        }

        /// <summary>
        /// The first load is over when the calendar no longer suspends and both lists hold at least
        /// one row. This needs the sample data to hold appointments and tasks.
        /// </summary>
        internal void WaitLoaded() => WaitFor(() => !Calendar.SuspendExecution && Rows<AppointmentItemControl>(Appointments).Any() && Rows<TaskItemControl>(Tasks).Any(), "first load");

        /// <summary>
        /// The tests reach the add-in through these static globals. The xUnit collection keeps
        /// classes that share them from running at once.
        /// </summary>
        internal void Activate() => (Globals.ThisAddIn, Globals.Factory) = (AddIn, Runtime);

        /// <summary>
        /// Read through reflection on every access, so after a Restart it gives the new add-in's
        /// pane.
        /// </summary>
        internal CustomTaskPane TaskPane => (CustomTaskPane)typeof(ThisAddIn).GetField("todoPane", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AddIn);
        internal TodoPaneControl Pane => (TodoPaneControl)TaskPane.Control;
        internal MonthCalendarControl Calendar => (MonthCalendarControl)Pane.Controls["monthCalendar"];
        internal AppointmentsListControl Appointments => (AppointmentsListControl)Pane.Controls["appointmentsList"];
        internal TasksListControl Tasks => (TasksListControl)Pane.Controls["tasksList"];

        /// <summary>
        /// Depth first, each control before its children.
        /// </summary>
        internal static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        /// <summary>
        /// Ordered by Top, so index 0 is the top row on screen.
        /// </summary>
        internal static List<T> Rows<T>(Control list) where T : Control => All(list).OfType<T>().OrderBy(r => r.Top).ToList();
        internal static List<string> Texts(Control c) => All(c).OfType<Label>().Select(l => l.Text).ToList();

        /// <summary>
        /// Runs f from the UI thread's message loop, as a user's click runs (Control.Invoke would run
        /// it in the test thread's context, culture included).
        /// </summary>
        internal T Run<T>(Func<T> f)
        {
            // Called from the UI thread itself, f runs inline: queuing it there would make the
            // thread wait on a queue only it drains.
            if (Thread.CurrentThread == thread)
                return f();
            var done = new TaskCompletionSource<T>();
            // The result or exception is handed back to the waiting thread; GetResult below
            // rethrows the exception itself, not wrapped in an AggregateException.
            work.Enqueue(() => { try { done.SetResult(f()); } catch (Exception ex) { done.SetException(ex); } });
            // Waits a second at a time and gives up after 31 waits, about 31 seconds. Each missed
            // second runs a finalizer pass, which ends a stuck GC.WaitForPendingFinalizers on the
            // UI thread.
            for (int i = 0; !done.Task.Wait(1000); i++)
            {
                if (i == 30)
                    throw new TimeoutException("The UI thread does not answer");
                FinalizerPass();
            }
            return done.Task.GetAwaiter().GetResult();
        }

        internal void Run(System.Action a) => Run(() => { a(); return 0; });

        internal void WaitFor(Func<bool> done, string what)
        {
            // The condition is checked on the UI thread. 299 sleeps of 100 ms make about 30
            // seconds before the timeout. A finalizer pass runs every tenth check, about once a
            // second.
            for (int i = 1; !Run(done); i++)
            {
                if (i == 300)
                    throw new TimeoutException("Waiting for " + what);
                Thread.Sleep(100);
                if (i % 10 == 0)
                    FinalizerPass();
            }
        }

        /// <summary>
        /// Under Mono a GC.WaitForPendingFinalizers that the add-in calls (on the UI thread and in
        /// its list loaders) now and then waits for a finalizer pass that no one starts; one from
        /// here ends the wait.
        /// </summary>
        static void FinalizerPass()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>Starts action on the UI thread without waiting for it (it may show a modal dialog) and returns the window it opens.</summary>
        internal Form Opens(System.Action action)
        {
            var before = Run(() => System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList());
            Exception failed = null;
            // Posted again from the loop, so that a modal dialog it opens does not hold up the pump.
            work.Enqueue(() => Window.BeginInvoke((System.Action)(() => { try { action(); } catch (Exception ex) { failed = ex; } })));
            Form opened = null;
            // Only visible forms count, so a form created but not yet shown is not returned.
            // OpenForms is read on the UI thread through Run.
            WaitFor(() => failed != null || (opened = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible)) != null, "a window");
            if (failed != null)
                throw new TargetInvocationException(failed);
            return opened;
        }

        internal static int Setting(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
                return (int)key.GetValue(name);
        }

        public void Dispose()
        {
            Run(() => Runtime.Shutdown());
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
            // The key is made again only when it had values before.
            if (savedKey.Count > 0)
                using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
                    foreach (var (name, value, kind) in savedKey)
                        key.SetValue(name, value, kind);
            // Read on the UI thread (LoadSettings needs a culture with a region), keeping the
            // culture setting the other tests had.
            Run(() => SettingsStore.Instance.LoadSettings());
            SettingsStore.Instance.CultureInfo = culture;
            work.Enqueue(Window.Close);
            thread.Join(5000);
            // The manager is one instance for the whole test run. Clearing its event field drops
            // the handlers of this host's pane, so later notifications do not reach a shut-down
            // add-in.
            typeof(NotificationManager).GetField("NotificationArrived", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NotificationManager.Instance, null);
        }
    }

    /// <summary>
    /// The jobs of the add-in's start and its pane, each driven through the handlers the user's
    /// clicks reach, on the Outlook stand-in.
    /// </summary>
    [Collection("AddIn globals")]
    public class PaneTests : IClassFixture<PaneHost>
    {
        /// <summary>
        /// Read once, so every test compares against the same date.
        /// </summary>
        static readonly DateTime Today = DateTime.Now.Date;
        readonly PaneHost host;

        public PaneTests(PaneHost host)
        {
            this.host = host;
            // xUnit makes a new instance of this class for each test, so the globals point at this
            // host's add-in before every test.
            host.Activate();
        }

        static object Call(object target, string method, params object[] args)
        {
            // Walks the base types by hand: DeclaredOnly with NonPublic finds a private method
            // only on the type that declares it.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m.Invoke(target, args);
            }
            throw new MissingMethodException(method);
        }

        /// <summary>
        /// Only the runtime type is searched, so a private field declared on a base class is not
        /// found here.
        /// </summary>
        static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>
        /// Searches all descendants and fails unless exactly one control has that name.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        static string Fields(Form itemWindow) => itemWindow.Controls.OfType<TextBox>().Single(t => t.Multiline).Text;

        /// <summary>
        /// Store 0 holds the default folders the pane falls back to when no folders are set. Store
        /// 1 is another store.
        /// </summary>
        FolderImpl Folder(int store, string kind) => host.App.session.Stores[store].Root.Tree().First(f => f.Kind == kind);

        static OutlookFolderItem FolderItem(FolderImpl folder, Color color) => new OutlookFolderItem(folder.Name, folder.EntryID, folder.StoreID, color);

        AppointmentItemControl AppointmentRow(string subject) => PaneHost.Rows<AppointmentItemControl>(host.Appointments).Single(r => PaneHost.Texts(r).Contains(subject));

        TaskItemControl TaskRow(string subject) => PaneHost.Rows<TaskItemControl>(host.Tasks).Single(r => r.TaskItem.Subject == subject);

        List<string> TaskSubjects(TasksListControl list) => host.Run(() => PaneHost.Rows<TaskItemControl>(list).Select(r => r.TaskItem.Subject).ToList());

        List<string> Headers() => host.Run(() => PaneHost.Rows<TaskHeaderControl>(host.Tasks).Select(h => PaneHost.Texts(h).Last()).ToList());

        bool Listed(string subject) => PaneHost.Rows<AppointmentItemControl>(host.Appointments).Any(r => PaneHost.Texts(r).Contains(subject));

        /// <summary>Picks a day once the list is not loading, and waits for the list of that day.</summary>
        void ShowDay(DateTime day, Func<bool> shown)
        {
            host.WaitFor(() =>
            {
                // A worker that does not exist yet counts as idle.
                if (Field<System.ComponentModel.BackgroundWorker>(host.Appointments, "workerThread")?.IsBusy == true)
                    return false;
                // The date is set in the same UI-thread call that saw the list idle, so no load
                // can start in between.
                host.Calendar.DateTime = day;
                return true;
            }, "an idle list");
            host.WaitFor(shown, "the list of " + day);
        }

        /// <summary>The middle of a day's cell in the calendar, found by its own hit test.</summary>
        Point CellOf(DateTime day) => host.Run(() =>
        {
            // Scans every third pixel until the calendar's own hit test reports that day's cell.
            // This throws when the day is not in the months shown.
            for (int y = 0; y < host.Calendar.Height; y += 3)
                for (int x = 0; x < host.Calendar.Width; x += 3)
                    if (host.Calendar.GetHitInfo(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)).HitObject is DateNavigatorDayNumberCellInfo cell && cell.Date == day)
                        return new Point(cell.Bounds.X + cell.Bounds.Width / 2, cell.Bounds.Y + cell.Bounds.Height / 2);
            throw new ArgumentException("No cell for " + day);
        });

        [Fact]
        public void RibbonButtonHidesAndShowsThePane_AndTheSettingsSurviveARestart()
        {
            var toggle = Globals.Ribbons.ManageTodoPaneRibbon.todoBarToggleButton;
            Assert.True(toggle.Checked);

            host.Run(() => toggle.PerformClick());
            Assert.False(host.Run(() => host.TaskPane.Visible));
            Assert.Equal(0, PaneHost.Setting("Visible"));

            host.Run(() => toggle.PerformClick());
            Assert.True(host.Run(() => host.TaskPane.Visible));
            Assert.Equal(1, PaneHost.Setting("Visible"));

            // Closed from its own header, resized, and Outlook restarted.
            host.Run(() => { host.TaskPane.Width = 310; host.TaskPane.Visible = false; });
            Assert.False(toggle.Checked);
            host.Restart();
            host.Activate();
            toggle = Globals.Ribbons.ManageTodoPaneRibbon.todoBarToggleButton;
            Assert.False(host.Run(() => host.TaskPane.Visible));
            Assert.False(toggle.Checked);
            Assert.Equal(310, host.Run(() => host.TaskPane.Width));

            host.Run(() => toggle.PerformClick());
            host.WaitLoaded();
        }

        [Fact]
        public void LicenceNotificationShowsInTheBarAtStart_AClickOpensTheLicencePage_AndTheBarCloses()
        {
            var bar = host.Run(() => host.Pane.Controls["notificationBar"]);
            Assert.True(host.Run(() => bar.Visible));
            Assert.Equal(SettingsStore.Instance.LicenseStatusText, host.Run(() => PaneHost.Texts(bar).First()));

            var dialog = host.Opens(() => Call(host.Pane, "lblNotification_Click", null, EventArgs.Empty));
            host.Run(() =>
            {
                Assert.Equal(3, Find<NavigationFrame>(dialog, "navFrame").SelectedPageIndex);
                Find<SimpleButton>(dialog, "btnCancel").PerformClick();
                Call(host.Pane, "lblCloseNotification_Click", null, EventArgs.Empty);
            });
            Assert.False(host.Run(() => bar.Visible));
        }

        [Fact]
        public void CalendarShowsDaysWithAppointmentsBold_AlsoInTheNextMonthShown()
        {
            var bold = host.Run(() => host.Calendar.SpecialDates.ToList());
            Assert.Contains(Today.AddDays(1), bold);
            Assert.DoesNotContain(Today.AddDays(10), bold);

            // The weekly team meeting in the next month, once the calendar shows that month.
            var nextMonth = new DateTime(Today.Year, Today.Month, 1).AddMonths(1);
            // The first weekly occurrence in the next month. For example, today on the 28th of
            // January gives the 4th of February, k = 1.
            var meeting = Enumerable.Range(1, 8).Select(k => Today.AddDays(7 * k)).First(d => d.Month == nextMonth.Month);
            // Day 21 of the next month makes the calendar show that month. The list itself is not
            // waited for.
            ShowDay(nextMonth.AddDays(20), () => true);
            Assert.Contains(meeting, host.Run(() => host.Calendar.SpecialDates.ToList()));
            // The fixture is shared, so each test ends with today picked and today's list shown,
            // which the other tests expect.
            ShowDay(Today, () => Listed("Budget planning"));
        }

        [Fact]
        public void PickingADayListsThatDay()
        {
            var oldRow = host.Run(() => AppointmentRow("Budget planning"));
            ShowDay(Today.AddDays(1), () => Listed("Project review") && !Listed("Budget planning"));
            // Rows are built again on each load, not reused.
            Assert.True(oldRow.IsDisposed);
            ShowDay(Today, () => Listed("Budget planning"));

            // A day picked while the list still loads the one before is listed once that load ends.
            host.Run(() => { host.Calendar.DateTime = Today.AddDays(2); host.Calendar.DateTime = Today.AddDays(1); });
            host.WaitFor(() => Listed("Project review") && !Listed("Budget planning"), "the day picked while loading");
            ShowDay(Today, () => Listed("Budget planning"));
        }

        [Fact]
        public void DoubleClickOnADayShowsThatDateInTheHostCalendar()
        {
            ShowDay(Today.AddDays(2), () => !Listed("Budget planning"));
            host.Run(() => Call(host.Calendar, "OnDoubleClick", EventArgs.Empty));
            var explorer = host.App.explorer;
            Assert.Equal(Today.AddDays(2), explorer.Date);
            Assert.Equal("Calendar", explorer.CurrentFolder.Name);
            ShowDay(Today, () => Listed("Budget planning"));
        }

        [Fact]
        public void RightClickNewAppointment_OpensItAtTheNextHalfHour_AllDayForTheWholeDay()
        {
            var day = Today.AddDays(3);
            var at = CellOf(day);
            // The current minute and the next are both allowed, so a minute that turns between
            // here and the click does not fail the test.
            var next = new[] { 0, 1 }.Select(m => $"Appointment '' {day.Add(DateTime.Now.AddMinutes(m).TimeOfDay).RoundUp(TimeSpan.FromMinutes(30)):yyyy-MM-dd HH:mm}").ToList();
            ContextMenuStrip menu = null;
            var opened = host.Opens(() =>
            {
                Call(host.Calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
                menu = Field<ContextMenuStrip>(host.Calendar, "ctxMenu");
                menu.Close();
                Call(host.Calendar, "CtxMenu_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items["dnCtxMenuNewApp"]));
            });
            Assert.Contains(opened.Text, next);
            host.Run(() => opened.Close());

            opened = host.Opens(() =>
            {
                // Set by hand because no mouse-down comes before this click.
                host.Calendar.LastHitDate = day;
                Call(host.Calendar, "CtxMenu_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items["dnCtxMenuNewAllDay"]));
            });
            // An all-day appointment runs from 00:00 to 23:59 of its day.
            Assert.Contains($"Start: {day:yyyy-MM-dd} 00:00\r\nEnd: {day:yyyy-MM-dd} 23:59\r\nAll day: True", host.Run(() => Fields(opened)));
            host.Run(() => opened.Close());

            // With folders set, the command's submenu picks the folder.
            var calendar = Folder(1, "calendar");
            opened = host.Opens(() =>
            {
                SettingsStore.Instance.AppointmentFolders = new List<OutlookFolderItem> { FolderItem(calendar, Color.Teal) };
                host.Calendar.LoadSettings();
                host.Calendar.LastHitDate = day;
                // The only folder set gives the only submenu item.
                Field<ToolStripMenuItem>(host.Calendar, "dnCtxMenuNewAllDay").DropDownItems[0].PerformClick();
            });
            // The item window's single button saves the appointment into the chosen folder.
            host.Run(() => opened.Controls.OfType<Button>().Single().PerformClick());
            var made = calendar.items.OfType<AppointmentItemImpl>().Single(a => a.Start == day && a.AllDayEvent);
            host.Run(() =>
            {
                // The appointment and the folder setting are removed, so the other tests see the
                // default calendar.
                made.Delete();
                SettingsStore.Instance.AppointmentFolders = new List<OutlookFolderItem>();
                host.Calendar.LoadSettings();
            });
        }

        [Fact]
        public void MailDroppedOnADayOpensANewAppointmentWithItsSubjectAndBody()
        {
            var day = Today.AddDays(4);
            var start = day.Add(DateTime.Now.TimeOfDay).RoundUp(TimeSpan.FromMinutes(30));
            var mail = Folder(0, "mail").items.OfType<MailItemImpl>().Single(m => m.Subject == "Quarterly report draft");
            var at = CellOf(day);
            var opened = host.Opens(() =>
            {
                host.App.explorer.Selected.Add(mail);
                var screen = host.Calendar.PointToScreen(at);
                var data = new DataObject();
                // The streams are empty, so the subject and body can only come from the mail
                // selected in the explorer.
                data.SetData("FileGroupDescriptorW", new MemoryStream());
                data.SetData("FileContents", new MemoryStream());
                // DragEventArgs carries screen coordinates, hence the PointToScreen above.
                Call(host.Calendar, "OnDragDrop", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Link));
            });
            // Only the date is compared. The time may move to the next half hour while the test
            // runs.
            Assert.StartsWith($"Appointment 'Quarterly report draft' {start:yyyy-MM-dd} ", opened.Text);
            Assert.EndsWith(mail.Body, host.Run(() => Fields(opened)));
            host.Run(() => { opened.Close(); host.App.explorer.Selected.Clear(); });
        }

        [Fact]
        public void DoubleClickOnAnAppointmentOpensIt_ARecurringOneAfterTheSeriesOrOccurrenceQuestion()
        {
            var opened = host.Opens(() => Call(AppointmentRow("Budget planning"), "CommonDoubleClick", null, EventArgs.Empty));
            Assert.Equal($"Appointment 'Budget planning' {Today.AddDays(6):yyyy-MM-dd} 09:30", opened.Text);
            host.Run(() => opened.Close());

            ShowDay(Today.AddDays(7), () => Listed("Team meeting") && !Listed("Budget planning"));
            var question = host.Opens(() => Call(AppointmentRow("Team meeting"), "CommonDoubleClick", null, EventArgs.Empty));
            Assert.IsType<OpenRecurringAppointmentDialog>(question);
            // Accepting the question as it opens opens the occurrence on the picked day.
            opened = host.Opens(() => question.AcceptButton.PerformClick());
            Assert.Equal($"Appointment 'Team meeting' {Today.AddDays(7):yyyy-MM-dd} 10:00", opened.Text);
            host.Run(() => opened.Close());

            question = host.Opens(() => Call(AppointmentRow("Team meeting"), "CommonDoubleClick", null, EventArgs.Empty));
            opened = host.Opens(() => { question.Controls.OfType<RadioButton>().Single(r => r.Text.Contains("series")).Checked = true; question.AcceptButton.PerformClick(); });
            // The series opens at its own start, a week before today in the sample data.
            Assert.Equal($"Appointment 'Team meeting' {Today.AddDays(-7):yyyy-MM-dd} 10:00", opened.Text);
            host.Run(() => opened.Close());
            ShowDay(Today, () => Listed("Budget planning"));
        }

        [Fact]
        public void AnAppointmentAddedInOutlookReloadsTheListAndTheBoldDaysByItself()
        {
            var day = Today.AddDays(5);
            host.Run(() =>
            {
                // Added through the interop API, as Outlook would add it. The pane is not told
                // directly, so the waits below show that it reloads by itself.
                var item = (AppointmentItem)Folder(0, "calendar").Items.Add(OlItemType.olAppointmentItem);
                item.Subject = "Car service";
                item.Start = day.AddHours(8);
                item.End = day.AddHours(9);
                item.Save();
            });
            host.WaitFor(() => Listed("Car service"), "the new appointment");
            host.WaitFor(() => host.Calendar.SpecialDates.Contains(day), "its day in bold");

            // One that starts before the picked day and ends after it.
            var picked = Today.AddDays(10);
            // No appointment falls on this day (see the bold days test), so only the spanning one
            // can list it.
            ShowDay(picked, () => !Listed("Car service"));
            var spanning = host.Run(() =>
            {
                var item = (AppointmentItem)Folder(0, "calendar").Items.Add(OlItemType.olAppointmentItem);
                item.Subject = "Conference abroad";
                item.Start = picked.AddDays(-1).AddHours(8);
                item.End = picked.AddDays(1).AddHours(18);
                item.Save();
                return item;
            });
            host.WaitFor(() => Listed("Conference abroad"), "the appointment over the picked day");
            host.Run(() => spanning.Delete());
            // The picked day's bold came only from the deleted appointment.
            host.WaitFor(() => !host.Calendar.SpecialDates.Contains(picked), "the picked day no longer bold");
            ShowDay(Today, () => Listed("Budget planning"));
        }

        [Fact]
        public void TypingATaskAndEnterAddsItToTheChosenFolder_EnterOnAnEmptyBoxDoesNothing()
        {
            var privateTasks = Folder(1, "tasks");
            int count = privateTasks.items.Count;
            var list = host.Run(() =>
            {
                SettingsStore.Instance.TaskFolders = new List<OutlookFolderItem> { FolderItem(privateTasks, Color.Orange) };
                // A list of its own, on top in the window, built after the folder setting, so its
                // input box is the only one in it and it adds to that folder.
                var tasks = new TasksListControl();
                host.Window.Controls.Add(tasks);
                tasks.BringToFront();
                tasks.LoadTasks(true);
                return tasks;
            });
            try
            {
                host.Run(() =>
                {
                    var box = PaneHost.All(list).OfType<ButtonEdit>().Single();
                    // Enter on the empty box comes first. The count then rises by one only, for
                    // the typed task.
                    Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    box.Text = "Water the plants";
                    Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                });
                Assert.Equal(count + 1, privateTasks.items.Count);
                Assert.Contains(privateTasks.items, i => i.Subject == "Water the plants");
                host.WaitFor(() => TaskSubjects(list).Contains("Water the plants"), "the new task");

                // Its flag completes it in that store, which is not the default one.
                host.Run(() => Call(PaneHost.Rows<TaskItemControl>(list).Single(r => r.TaskItem.Subject == "Water the plants"), "icoTaskFlag_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Assert.DoesNotContain("Water the plants", TaskSubjects(list));
                Assert.True(privateTasks.items.OfType<TaskItemImpl>().Single(i => i.Subject == "Water the plants").Complete);

                // Without task folders the pane's own box adds to the default tasks folder.
                var defaultTasks = Folder(0, "tasks");
                host.Run(() =>
                {
                    SettingsStore.Instance.TaskFolders = new List<OutlookFolderItem>();
                    var box = PaneHost.All(host.Tasks).OfType<ButtonEdit>().Single();
                    box.Text = "Order printer paper";
                    Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                });
                Assert.Contains(defaultTasks.items, i => i.Subject == "Order printer paper");
            }
            finally
            {
                // Folders are cleared again so the pane's own list keeps using the default folder.
                host.Run(() => { list.Visible = false; SettingsStore.Instance.TaskFolders = new List<OutlookFolderItem>(); });
            }
        }

        [Fact]
        public void LeftClickOnATaskFlagCompletesItAndTheRowLeaves()
        {
            var task = host.Run(() => TaskRow("Book hotel for trade fair").TaskItem);
            host.Run(() => Call(TaskRow(task.Subject), "icoTaskFlag_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Assert.DoesNotContain(task.Subject, TaskSubjects(host.Tasks));
            // The item is read again from the session, so its stored state is checked, not the
            // row's copy.
            Assert.True(((TaskItemImpl)host.App.Session.GetItemFromID(task.EntryID, task.StoreID)).Complete);
        }

        [Fact]
        public void RenameChangesTheTaskSubject()
        {
            var task = host.Run(() => TaskRow("Renew passport").TaskItem);
            var box = host.Opens(() => Call(TaskRow("Renew passport"), "menuRenameItem_Click", null, EventArgs.Empty));
            host.Run(() =>
            {
                box.Controls.OfType<TextBox>().Single().Text = "Renew passport and ID card";
                box.AcceptButton.PerformClick();
            });
            host.WaitFor(() => ((TaskItem)host.App.Session.GetItemFromID(task.EntryID, task.StoreID)).Subject == "Renew passport and ID card", "the new subject");
            host.WaitFor(() => TaskSubjects(host.Tasks).Contains("Renew passport and ID card"), "the renamed row");
        }

        [Fact]
        public void DoubleClickOnATaskOpensIt()
        {
            var opened = host.Opens(() => Call(TaskRow("Prepare sprint demo"), "CommonDoubleClick", null, EventArgs.Empty));
            Assert.Equal($"Task 'Prepare sprint demo' due {Today:yyyy-MM-dd} 00:00", opened.Text);
            host.Run(() => opened.Close());
        }

        [Fact]
        public void ArrangeByMenuRegroupsByCategory_PutsEmptyDueDatesLast_TurnsGroupingOff_AndIsSaved()
        {
            void Click(string item) => host.Run(() => Field<ToolStripMenuItem>(host.Tasks, item).PerformClick());

            // A new user's grouping by due date puts the tasks with no date first.
            Assert.Equal(Resources.NoDate, Headers().First());
            var oldRow = host.Run(() => PaneHost.Rows<TaskItemControl>(host.Tasks).First());
            // Also on a dark background, below the dividers' 20 steps darker.
            var background = host.Run(() => host.Tasks.BackColor);
            host.Run(() => host.Tasks.BackColor = Color.FromArgb(10, 10, 10));
            Click("menuGroupByCategory");
            host.Run(() => host.Tasks.BackColor = background);
            // Category headers come in alphabetical order. The header for tasks with no category
            // is left out of the comparison.
            Assert.Equal(new[] { "Customer", "Important", "Private", "Travel", "Work" }, Headers().Where(h => h != Resources.NoCategory));
            Assert.True(oldRow.IsDisposed);
            Assert.Equal(1, PaneHost.Setting("TasksOrderByCategory"));

            Click("menuGroupByDueDate");
            Click("menuNullDueDateLast");
            Assert.Equal(Resources.NoDate, Headers().Last());
            Assert.Equal(1, PaneHost.Setting("TasksOrderByEmptyDueDateLast"));

            Click("menuGroupItems");
            Assert.Empty(Headers());
            Assert.Equal(0, PaneHost.Setting("TasksGroupItemsEnabled"));

            // Back to the new user's grouping, which later tests expect.
            Click("menuGroupItems");
            Click("menuNullDueDateLast");
            Assert.Equal(Resources.NoDate, Headers().First());
        }

        [Fact]
        public void SettingsDialogShowsTheSavedValues_OkSavesThemAndThePaneFollows()
        {
            // Also after a save with no date format selected.
            SettingsStore.Instance.CustomDateFormat = null;
            var dialog = host.Opens(() => Call(host.Pane, "btnSettings_Click", null, EventArgs.Empty));
            host.Run(() =>
            {
                Assert.Equal(SettingsStore.Instance.MaxAppointments, (int)Find<SpinEdit>(dialog, "spinDispApp").Value);
                Assert.True(Find<ToggleSwitch>(dialog, "chkHighlightDays").IsOn);
                Assert.False(Find<ToggleSwitch>(dialog, "chkShowToday").IsOn);
                Find<ToggleSwitch>(dialog, "chkShowToday").IsOn = true;
                Find<ToggleSwitch>(dialog, "chkHideWeekNumbers").IsOn = true;
                Find<ToggleSwitch>(dialog, "chkShowTasks").IsOn = false;
                var formats = Find<ComboBoxEdit>(dialog, "cmbDateFormat");
                // The last format in the list. Its format string is read back after OK to build
                // the expected header.
                formats.SelectedIndex = formats.Items.Count - 1;
                Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            var format = SettingsStore.Instance.CustomDateFormat.FormatString;
            Assert.Equal(new[] { 1, 1, 0 }, new[] { "ShowTodayButton", "HideWeekNumbers", "ShowTaskList" }.Select(PaneHost.Setting));
            host.Run(() =>
            {
                Assert.True(host.Calendar.ShowTodayButton);
                Assert.False(host.Calendar.ShowWeekNumbers);
                Assert.False(host.Tasks.Visible);
            });
            // Tomorrow's header text, formatted in en-US like the UI thread.
            var header = Today.AddDays(1).ToString(format, new CultureInfo("en-US"));
            host.WaitFor(() => PaneHost.Rows<AppointmentHeaderControl>(host.Appointments).Any(h => PaneHost.Texts(h).Contains(header)), header);

            dialog = host.Opens(() => Call(host.Pane, "btnSettings_Click", null, EventArgs.Empty));
            host.Run(() =>
            {
                Assert.True(Find<ToggleSwitch>(dialog, "chkShowToday").IsOn);
                Find<ToggleSwitch>(dialog, "chkShowToday").IsOn = false;
                Find<ToggleSwitch>(dialog, "chkHideWeekNumbers").IsOn = false;
                Find<ToggleSwitch>(dialog, "chkShowTasks").IsOn = true;
                // Index 0 and the other switches put the pane back as the other tests expect it.
                Find<ComboBoxEdit>(dialog, "cmbDateFormat").SelectedIndex = 0;
                Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            host.WaitFor(() => host.Tasks.Visible && host.Calendar.ShowWeekNumbers, "the pane as before");
        }

        /// <summary>Chooses a colour in the colour dialog and presses its OK.</summary>
        void PickColor(Form colorDialog, Color color) => host.Run(() =>
        {
            ((ColorDialog)Field<CommonDialog>(colorDialog, "owner")).Color = color;
            colorDialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        });

        [Fact]
        public void SettingsFolderList_AddsAPickedCalendar_RefusesOtherFoldersAndDuplicates_AddsASharedOne_DeletesAndRecolours()
        {
            var dialog = host.Opens(() => Call(host.Pane, "btnSettings_Click", null, EventArgs.Empty));
            var chooser = host.Run(() => Find<OutlookFolderChooser>(dialog, "appFolderSrc"));
            var list = host.Run(() => Find<ListView>(chooser, "folderList"));
            List<string> Names() => host.Run(() => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList());
            Form Pick(string folder) // in the picker of Add; answers the window that opens next
            {
                var picker = host.Opens(() => Call(chooser, "btnAdd_Click", Field<DropDownButton>(chooser, "btnAdd"), EventArgs.Empty));
                return host.Opens(() =>
                {
                    var tree = Find<TreeView>(picker, "folderTree");
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Private").Nodes.Cast<TreeNode>().Single(n => n.Text == folder);
                    picker.AcceptButton.PerformClick();
                });
            }
            void Close(Form message, string title) => host.Run(() => { Assert.Equal(title, message.Text); message.Controls.OfType<Button>().Single().PerformClick(); });

            // The folder picked here is not a calendar, so it is refused and nothing is added.
            Close(Pick("Tasks"), "Invalid Folder");
            PickColor(Pick("Calendar"), Color.Orange);
            host.WaitFor(() => Names().Count == 1, "the picked calendar");
            // The same calendar again is refused.
            Close(Pick("Calendar"), "Duplicated Folder");
            var shared = host.Opens(() => Call(chooser, "btnAdd_Click", Field<DXPopupMenu>(chooser, "menu").Items.Single(i => "addShared".Equals(i.Tag)), EventArgs.Empty));
            var color = host.Opens(() => { shared.Controls.OfType<TextBox>().Single().Text = "tom.fischer@example.com"; shared.AcceptButton.PerformClick(); });
            PickColor(color, Color.White);
            host.WaitFor(() => Names().Count == 2, "the shared calendar");
            Assert.Equal(new[] { "Calendar (Private)", "Calendar (tom.fischer@example.com)" }, Names());

            // Deletes the shared calendar, then selects the private one for the double-click that
            // recolours it.
            host.Run(() => { list.Items[1].Selected = true; Call(chooser, "btnDelFolder_Click", null, EventArgs.Empty); list.Items[0].Selected = true; });
            PickColor(host.Opens(() => Call(chooser, "FolderList_DoubleClick", null, EventArgs.Empty)), Color.Teal);
            host.WaitFor(() => list.Items[0].BackColor == Color.Teal, "the new colour");
            Assert.Equal(new[] { "Calendar (Private)" }, Names());

            // OK: saved, and the pane lists that calendar with its colour.
            host.Run(() => Find<SimpleButton>(dialog, "btnOK").PerformClick());
            var privateCalendar = Folder(1, "calendar");
            // The saved folder list is a string that holds the folder's entry ID.
            Assert.Contains(privateCalendar.EntryID, (string)Registry.CurrentUser.OpenSubKey(PaneHost.KeyPath).GetValue("AppointmentFolders"));
            // The private calendar holds this appointment and the default one holds the other, so
            // only the chosen calendar is listed.
            host.WaitFor(() => Listed("Tennis with Kim") && !Listed("Budget planning"), "the chosen calendar");
            Assert.Equal(Color.Teal, host.Run(() => ((OutlookFolderItem)typeof(AppointmentItemControl).GetProperty("FolderItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppointmentRow("Tennis with Kim"))).FolderColor));

            host.Run(() =>
            {
                // Back to the default calendar for the other tests.
                SettingsStore.Instance.AppointmentFolders = new List<OutlookFolderItem>();
                host.Calendar.LoadSettings();
                host.Appointments.LoadAppointments(Today, true);
            });
            host.WaitFor(() => Listed("Budget planning"), "the default calendar");
        }

        [Fact]
        public void DemoAppointmentsAreReplacedNotDoubled()
        {
            string file = Path.Combine(Path.GetTempPath(), "demo-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "<outlook email='ada@example.test' name='Ada'><store name='Ada'><folder name='Private' type='calendar'/><folder name='Business' type='calendar'/><folder name='Meetings' type='calendar'/></store></outlook>");
            var demo = new ApplicationClass(file);
            File.Delete(file);
            var folders = demo.session.Stores[0].Root.Tree().Where(f => f.Kind == "calendar").ToList();
            var items = folders.Select(f => FolderItem(f, Color.White)).ToList();
            var sample = host.AddIn.Application;
            // The demo is made in the add-in's application, so it is swapped for this one and put
            // back in finally.
            host.AddIn.Application = demo;
            try
            {
                var counts = new List<int[]>();
                // Run twice: equal counts show that the second run replaces the first run's items.
                for (int i = 0; i < 2; i++)
                {
                    var done = host.Opens(() => OutlookHelper.CreateDemoAppointments(items[0], items[1], items[2]));
                    host.Run(() => done.Close());
                    counts.Add(folders.Select(f => f.items.Count).ToArray());
                }
                Assert.All(counts[0], n => Assert.True(n > 0));
                Assert.Equal(counts[0], counts[1]);

                // An item falling on a Sunday moves to the Monday after it, and so do the later ones.
                var createDemoItem = typeof(OutlookHelper).GetMethod("CreateDemoItem", BindingFlags.Static | BindingFlags.NonPublic);
                // Asked for 2024-03-03, a Sunday, the item lands on Monday the 4th, and 1 is
                // returned.
                var factor = createDemoItem.Invoke(null, new object[] { folders[0].Items, 2024, 3, 3, 9, 3, 10, "Sunday", OlBusyStatus.olBusy, false, 0 });
                Assert.Equal(1, factor);
                var sunday = folders[0].items.OfType<AppointmentItemImpl>().Single(a => a.Subject.StartsWith("Sunday"));
                Assert.Equal((new DateTime(2024, 3, 4, 9, 0, 0), new DateTime(2024, 3, 4, 10, 0, 0)), (sunday.Start, sunday.End));
            }
            finally
            {
                host.AddIn.Application = sample;
            }
        }
    }
}
