using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zaltabex.OutlookTodoPane.Controls.Settings;

namespace Zaltabex.OutlookTodoPane
{
    /// <summary>
    /// The task pane: notification bar, settings button, month calendar, appointments and tasks,
    /// the lists below the calendar separated by splitters.
    /// </summary>
    public class TodoPaneControl : UserControl
    {
        /// <summary>
        /// Null or empty means the notification has no link, and clicking it opens the licence page
        /// instead.
        /// </summary>
        private string notificationUrl;

        private Panel notificationBar;
        private LabelControl lblNotification;
        private LabelControl lblCloseNotification;
        private Panel toolBar;
        private Button btnSettings;
        private MonthCalendarControl monthCalendar;
        private Splitter calendarSplitter;
        private AppointmentsListControl appointmentsList;
        private Splitter contentSplitter;
        private TasksListControl tasksList;
        private System.Windows.Forms.Timer refreshTimer;

        public TodoPaneControl()
        {
            InitializeComponent();

            // A stored position of 0 means none was saved yet, so the designed height stays.
            if (SettingsStore.Instance.CalendarSplitterPosition > 0)
                monthCalendar.Height = SettingsStore.Instance.CalendarSplitterPosition;
            if (SettingsStore.Instance.ContentSplitterPosition > 0)
                appointmentsList.Height = SettingsStore.Instance.ContentSplitterPosition;

            monthCalendar.LoadSettings();
            ApplyViewSettings();

            // Subscribed in the constructor, so a notification sent while Startup is still running
            // is already shown.
            NotificationManager.Instance.NotificationArrived += NotificationManager_NotificationArrived;
        }

        /// <summary>
        /// The first load waits StartupDelay seconds, so Outlook finishes starting first.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // FirstLoad is posted to the context of the thread that loads the control. Until it
            // runs, the lists stay empty and the calendar's double-click and right-click stay off.
            SynchronizationContext.Current.Post(TimeSpan.FromSeconds(SettingsStore.Instance.StartupDelay), FirstLoad);
        }

        internal void FirstLoad()
        {
            try
            {
                CategoryCache.LoadCache();
                // Only the first load and the settings dialog pass true to clear the caches. Timer
                // ticks and date changes reuse what the lists already hold.
                ReloadLists(DateTime.Now.Date, true);
                // Double-click and right-click on the calendar work from now on.
                monthCalendar.SuspendExecution = false;

                // A value of 0 or less turns off automatic refresh.
                if (SettingsStore.Instance.RefreshTimerInterval > 0)
                {
                    // The setting is in minutes, so 5 gives 300000 ms. Above 35791 the int product
                    // overflows and Interval throws; the exception is logged below.
                    refreshTimer.Interval = SettingsStore.Instance.RefreshTimerInterval * 60000;
                    refreshTimer.Start();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// Calendar options and the lists shown or hidden, at start and after the settings dialog.
        /// </summary>
        private void ApplyViewSettings()
        {
            SettingsStore settings = SettingsStore.Instance;
            // Read from the thread culture, so SetCultureAndTimePattern must run before this for a
            // first-day setting to take effect.
            monthCalendar.FirstDayOfWeek = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            monthCalendar.ShowWeekNumbers = !settings.HideWeekNumbers;
            monthCalendar.WeekNumberRule = settings.WeekNumberRule;
            monthCalendar.ShowTodayButton = settings.ShowTodayButton;
            monthCalendar.HighlightSpecialDates = settings.DrawBoldDates;

            appointmentsList.Visible = settings.ShowAppointmentList;
            tasksList.Visible = settings.ShowTaskList;
            // The splitter only makes sense between two visible lists.
            contentSplitter.Visible = settings.ShowAppointmentList && settings.ShowTaskList;
            // Without the task list the appointments take the rest of the pane.
            appointmentsList.Dock = settings.ShowTaskList ? DockStyle.Top : DockStyle.Fill;
        }

        /// <summary>
        /// Both lists, the appointments from day on, and the bold days.
        /// </summary>
        private void ReloadLists(DateTime day, bool clearCache)
        {
            appointmentsList.LoadAppointments(day, clearCache);
            tasksList.LoadTasks(clearCache);
            LoadBoldDates();
        }

        /// <summary>
        /// Marks the days with appointments over all days the calendar shows.
        /// </summary>
        internal void LoadBoldDates()
        {
            // With DrawBoldDates off, SpecialDates is left as it was, not cleared;
            // HighlightSpecialDates keeps them from being drawn.
            if (SettingsStore.Instance.DrawBoldDates)
            {
                // The end is one day past the last visible date, so that whole day is covered.
                monthCalendar.SpecialDates = OutlookHelper.FindAppointmentDays(monthCalendar.FirstVisibleDate, monthCalendar.LastVisibleDate.AddDays(1)).ToList();
            }
        }

        private void ShowSettingsDialog(bool licensePage)
        {
            using (SettingsDialog dialog = new SettingsDialog())
            {
                if (licensePage)
                {
                    dialog.ActivateLicensePage();
                }

                // Nothing is reapplied on Cancel. On OK the culture comes first, because
                // ApplyViewSettings reads the first day of the week from it. The category cache is
                // loaded before the lists that use it.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    UIUtil.SetCultureAndTimePattern();
                    CategoryCache.LoadCache();
                    monthCalendar.LoadSettings();
                    ApplyViewSettings();
                    // Reloads from the day the calendar has selected, not from today.
                    ReloadLists(monthCalendar.DateTime, true);
                }
            }
        }

        private void NotificationManager_NotificationArrived(object sender, NotificationArrivedEventArgs e)
        {
            // A later notification replaces the text and link of an earlier one.
            notificationUrl = e.Url;
            lblNotification.Text = e.Text;
            notificationBar.Visible = true;
        }

        /// <summary>
        /// Opens the notification's link, or without one the licence page of the settings.
        /// </summary>
        private void lblNotification_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(notificationUrl))
                {
                    ShowSettingsDialog(true);
                }
                else
                {
                    Process.Start(new ProcessStartInfo(notificationUrl));
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        private void lblCloseNotification_Click(object sender, EventArgs e)
        {
            notificationBar.Visible = false;
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSettingsDialog(false);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        private void monthCalendar_DateTimeChanged(object sender, EventArgs e)
        {
            // A date change reloads only the appointments, and without clearing the cache.
            appointmentsList.LoadAppointments(monthCalendar.DateTime, false);
        }

        private void monthCalendar_VisibleDateRangeChanged(object sender, EventArgs e)
        {
            LoadBoldDates();
        }

        private void appointmentsList_AppointmentsReloaded(object sender, AppointmentsReloadedEventArgs e)
        {
            LoadBoldDates();
        }

        private void calendarSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Heights saved here are restored in the constructor; a stored 0 is ignored there.
            SettingsStore.Instance.CalendarSplitterPosition = monthCalendar.Height;
        }

        private void contentSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SettingsStore.Instance.ContentSplitterPosition = appointmentsList.Height;
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Keeps the selected day and the caches; only the first load and the settings
                // dialog clear them.
                ReloadLists(monthCalendar.DateTime, false);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// Controls docked Top are added from the bottom up, the task list that fills the rest
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.notificationBar = new Panel();
            this.lblNotification = new LabelControl();
            this.lblCloseNotification = new LabelControl();
            this.toolBar = new Panel();
            this.btnSettings = new Button();
            this.monthCalendar = new MonthCalendarControl();
            this.calendarSplitter = new Splitter();
            this.appointmentsList = new AppointmentsListControl();
            this.contentSplitter = new Splitter();
            this.tasksList = new TasksListControl();
            this.refreshTimer = new System.Windows.Forms.Timer();
            this.notificationBar.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // notificationBar
            // 
            this.notificationBar.BackColor = Color.FromArgb(255, 242, 157);
            this.notificationBar.Controls.Add(this.lblNotification);
            this.notificationBar.Controls.Add(this.lblCloseNotification);
            this.notificationBar.Dock = DockStyle.Top;
            this.notificationBar.Name = "notificationBar";
            this.notificationBar.Size = new Size(225, 40);
            this.notificationBar.Visible = false;
            // 
            // lblNotification
            // 
            this.lblNotification.Cursor = Cursors.Hand;
            this.lblNotification.Dock = DockStyle.Fill;
            this.lblNotification.Name = "lblNotification";
            this.lblNotification.Padding = new Padding(4, 0, 0, 0);
            this.lblNotification.TextAlign = ContentAlignment.MiddleLeft;
            this.lblNotification.Click += new EventHandler(this.lblNotification_Click);
            // 
            // lblCloseNotification
            // 
            this.lblCloseNotification.Cursor = Cursors.Hand;
            this.lblCloseNotification.Dock = DockStyle.Right;
            this.lblCloseNotification.Name = "lblCloseNotification";
            this.lblCloseNotification.Size = new Size(20, 40);
            this.lblCloseNotification.Text = "×";
            this.lblCloseNotification.TextAlign = ContentAlignment.MiddleCenter;
            this.lblCloseNotification.Click += new EventHandler(this.lblCloseNotification_Click);
            // 
            // toolBar
            // 
            this.toolBar.Controls.Add(this.btnSettings);
            this.toolBar.Dock = DockStyle.Top;
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new Size(225, 28);
            // 
            // btnSettings
            // 
            this.btnSettings.Dock = DockStyle.Right;
            this.btnSettings.FlatStyle = FlatStyle.Flat;
            this.btnSettings.FlatAppearance.BorderSize = 0;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new Size(75, 28);
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
            // 
            // monthCalendar
            // 
            this.monthCalendar.AllowDrop = true;
            this.monthCalendar.Dock = DockStyle.Top;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.Size = new Size(225, 200);
            this.monthCalendar.DateTimeChanged += new EventHandler(this.monthCalendar_DateTimeChanged);
            this.monthCalendar.VisibleDateRangeChanged += new EventHandler(this.monthCalendar_VisibleDateRangeChanged);
            // 
            // calendarSplitter
            // 
            this.calendarSplitter.Dock = DockStyle.Top;
            this.calendarSplitter.Name = "calendarSplitter";
            this.calendarSplitter.SplitterMoved += new SplitterEventHandler(this.calendarSplitter_SplitterMoved);
            // 
            // appointmentsList
            // 
            this.appointmentsList.Dock = DockStyle.Top;
            this.appointmentsList.Name = "appointmentsList";
            this.appointmentsList.Size = new Size(225, 250);
            this.appointmentsList.AppointmentsReloaded += new EventHandler<AppointmentsReloadedEventArgs>(this.appointmentsList_AppointmentsReloaded);
            // 
            // contentSplitter
            // 
            this.contentSplitter.Dock = DockStyle.Top;
            this.contentSplitter.Name = "contentSplitter";
            this.contentSplitter.SplitterMoved += new SplitterEventHandler(this.contentSplitter_SplitterMoved);
            // 
            // tasksList
            // 
            this.tasksList.Dock = DockStyle.Fill;
            this.tasksList.Name = "tasksList";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            // 
            // TodoPaneControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.tasksList);
            this.Controls.Add(this.contentSplitter);
            this.Controls.Add(this.appointmentsList);
            this.Controls.Add(this.calendarSplitter);
            this.Controls.Add(this.monthCalendar);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.notificationBar);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.FromArgb(59, 59, 59);
            this.Name = "TodoPaneControl";
            this.Size = new Size(225, 700);
            this.notificationBar.ResumeLayout(false);
            this.toolBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
