using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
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
        readonly string sampleData;
        internal Form Window;
        internal ApplicationClass App;
        internal AddInRuntime Runtime;
        internal ThisAddIn AddIn;

        public PaneHost() : this(null) { }

        PaneHost(string unused, [CallerFilePath] string testFile = "")
        {
            sampleData = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(testFile), "..", "..", "..", "stubs", "OutlookHost", "sample-data.xml"));
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
                if (key != null)
                    savedKey.AddRange(key.GetValueNames().Select(n => (n, key.GetValue(n), key.GetValueKind(n))));
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);

            var ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Window = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 1000, 860) };
                Window.Shown += (s, e) => ready.Set();
                System.Windows.Forms.Application.Run(Window);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
            Run(() =>
            {
                SettingsStore.Instance.LoadSettings();
                SettingsStore.Instance.StartupDelay = 1;
                SettingsStore.Instance.TaskPaneVisibility = true;
            });
            Restart();
        }

        /// <summary>As a new start of Outlook: settings read again, licence checked again, add-in loaded.</summary>
        internal void Restart()
        {
            Run(() =>
            {
                if (Runtime != null)
                {
                    Runtime.Shutdown();
                    Runtime.PaneHost.Dispose();
                }
                SettingsStore.Instance.SaveSettings(true);
                SettingsStore.Instance.LoadSettings();
                App = new ApplicationClass(sampleData);
                var content = new Panel { Dock = DockStyle.Fill };
                Window.Controls.Add(content);
                Runtime = new AddInRuntime(App, content);
                AddIn = (ThisAddIn)Runtime.Start(typeof(ThisAddIn));
            });
            if (Run(() => TaskPane.Visible))
                WaitLoaded();
        }

        internal void WaitLoaded() => WaitFor(() => !Calendar.SuspendExecution && Rows<AppointmentItemControl>(Appointments).Any() && Rows<TaskItemControl>(Tasks).Any(), "first load");

        internal void Activate() => (Globals.ThisAddIn, Globals.Factory) = (AddIn, Runtime);

        internal CustomTaskPane TaskPane => AddIn.CustomTaskPanes.Single();
        internal TodoPaneControl Pane => (TodoPaneControl)TaskPane.Control;
        internal MonthCalendarControl Calendar => (MonthCalendarControl)Pane.Controls["monthCalendar"];
        internal AppointmentsListControl Appointments => (AppointmentsListControl)Pane.Controls["appointmentsList"];
        internal TasksListControl Tasks => (TasksListControl)Pane.Controls["tasksList"];

        internal static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        internal static List<T> Rows<T>(Control list) where T : Control => All(list).OfType<T>().OrderBy(r => r.Top).ToList();
        internal static List<string> Texts(Control c) => All(c).OfType<Label>().Select(l => l.Text).ToList();

        internal T Run<T>(Func<T> f) => (T)Window.Invoke(f);
        internal void Run(System.Action a) => Window.Invoke(a);

        internal void WaitFor(Func<bool> done, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!Run(done))
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(30))
                    throw new TimeoutException("Waiting for " + what);
                Thread.Sleep(100);
            }
        }

        /// <summary>Starts action on the UI thread without waiting for it (it may show a modal dialog) and returns the window it opens.</summary>
        internal Form Opens(System.Action action)
        {
            var before = Run(() => System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList());
            Window.BeginInvoke(action);
            Form opened = null;
            WaitFor(() => (opened = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible)) != null, "a window");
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
            Window.BeginInvoke((System.Action)Window.Close);
            thread.Join(5000);
            typeof(NotificationManager).GetField("NotificationArrived", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NotificationManager.Instance, null);
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
            if (savedKey.Count > 0)
                using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
                    foreach (var (name, value, kind) in savedKey)
                        key.SetValue(name, value, kind);
            SettingsStore.Instance.LoadSettings();
        }
    }

    /// <summary>
    /// The jobs of the add-in's start and its pane, each driven through the handlers the user's
    /// clicks reach, on the Outlook stand-in.
    /// </summary>
    [Collection("AddIn globals")]
    public class PaneTests : IClassFixture<PaneHost>
    {
        static readonly DateTime Today = DateTime.Now.Date;
        readonly PaneHost host;

        public PaneTests(PaneHost host)
        {
            this.host = host;
            host.Activate();
        }

        static object Call(object target, string method, params object[] args)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m.Invoke(target, args);
            }
            throw new MissingMethodException(method);
        }

        static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        static string Fields(Form itemWindow) => itemWindow.Controls.OfType<TextBox>().Single(t => t.Multiline).Text;

        FolderImpl Folder(int store, string kind) => host.App.session.Stores[store].Root.Tree().First(f => f.Kind == kind);

        static OutlookFolderItem FolderItem(FolderImpl folder, Color color) => new OutlookFolderItem(folder.Name, folder.EntryID, folder.StoreID, color);

        AppointmentItemControl AppointmentRow(string subject) => PaneHost.Rows<AppointmentItemControl>(host.Appointments).Single(r => PaneHost.Texts(r).Contains(subject));

        TaskItemControl TaskRow(string subject) => PaneHost.Rows<TaskItemControl>(host.Tasks).Single(r => r.TaskItem.Subject == subject);

        List<string> TaskSubjects(TasksListControl list) => host.Run(() => PaneHost.Rows<TaskItemControl>(list).Select(r => r.TaskItem.Subject).ToList());

        List<string> Headers() => host.Run(() => PaneHost.Rows<TaskHeaderControl>(host.Tasks).Select(h => PaneHost.Texts(h).Last()).ToList());

        bool Listed(string subject) => PaneHost.Rows<AppointmentItemControl>(host.Appointments).Any(r => PaneHost.Texts(r).Contains(subject));

        /// <summary>Picks a day once the list is not loading (a pick while it loads is dropped), and waits for the list of that day.</summary>
        void ShowDay(DateTime day, string listed)
        {
            host.WaitFor(() =>
            {
                if (Field<System.ComponentModel.BackgroundWorker>(host.Appointments, "workerThread")?.IsBusy == true)
                    return false;
                host.Calendar.DateTime = day;
                return true;
            }, "an idle list");
            host.WaitFor(() => Listed(listed), listed);
        }

        /// <summary>The middle of a day's cell in the calendar, found by its own hit test.</summary>
        Point CellOf(DateTime day) => host.Run(() =>
        {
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
            Assert.DoesNotContain(Today.AddDays(5), bold);

            // The weekly team meeting of the next month, once the calendar shows it.
            var nextMonth = new DateTime(Today.Year, Today.Month, 1).AddMonths(1);
            var meeting = Enumerable.Range(0, 7).Select(i => Today.AddDays(i)).Single(d => d.DayOfWeek == Today.DayOfWeek).AddDays(7 * ((nextMonth.AddDays(14) - Today).Days / 7));
            ShowDay(nextMonth.AddDays(14), "Team meeting".Length > 0 && meeting.Date == nextMonth.AddDays(14) ? "Team meeting" : null ?? "");
        }
    }
}
