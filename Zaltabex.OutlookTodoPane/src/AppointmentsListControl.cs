/*
 * Shows a list of Outlook appointments for one selected day, or for a run of upcoming days when
 * that day is today. LoadAppointments subscribes once to the Items events of the calendar folders,
 * then starts a BackgroundWorker that queries Outlook, refills the shared Cache under its lock and
 * has the UI thread rebuild the rows through BeginInvoke. Item add, change and remove events go
 * through HandleItemsEvents to ReloadAppointments, which restarts a two-second timer so a burst of
 * events collapses into one reload. A load arriving while the worker is busy or the rows are being
 * rebuilt is held in pendingRequest and replayed once the worker completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Zaltabex.OutlookTodoPane.Core;
using Exception = System.Exception;

namespace Zaltabex.OutlookTodoPane
{
    public partial class AppointmentsListControl : UserControl
    {
        /// <summary>
        /// The setter drops the time of day and recomputes IsSelectedDateToday against the clock at
        /// that moment, so setting 14:30 of today stores midnight of today with the flag true; the
        /// flag is not refreshed when the clock later passes midnight.
        /// </summary>
        protected DateTime SelectedDate { get 
            { return selectedDate; }
            set { 
                selectedDate = value.Date;
                IsSelectedDateToday = (SelectedDate == DateTime.Now.Date);
            }
        }
        /// <summary>
        /// Written on the worker thread and read on the UI thread, so every access goes through
        /// lock (Cache).
        /// </summary>
        protected List<SimpleAppointment> Cache = new List<SimpleAppointment>();
        /// <summary>
        /// Set to the current time whenever a worker run starts; until then it holds midnight of
        /// the day the control was built.
        /// </summary>
        protected DateTime LastReloadDateTime = DateTime.Now.Date;
        protected bool IsSelectedDateToday = true;

        private List<Items> itemsStore = new List<Items>();
        private BackgroundWorker workerThread;
        /// <summary>
        /// Holds the latest request only: each queued load overwrites the one before it.
        /// </summary>
        private AsyncParameters pendingRequest;
        private Timer timer = new Timer();
        private DateTime selectedDate;

        public event EventHandler<AppointmentsReloadedEventArgs> AppointmentsReloaded;

        /// <summary>
        /// True while CreateControlsFromCache runs, which makes LoadAppointmentsAsyncInternal queue
        /// new loads instead of starting them.
        /// </summary>
        protected bool IsCreatingControls = false;
        private bool _disposed = false;
        /// <summary>
        /// Counts ReloadAppointments calls since the last ReloadAppointmentsEx, which resets it to
        /// zero.
        /// </summary>
        private long timerExecutions;
        private IContainer components;

        public AppointmentsListControl()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
            AutoScroll = true;

            SelectedDate = DateTime.Now.Date;

            // The two-second interval is the quiet period: each new item event restarts it, so the
            // reload runs two seconds after the last event of a burst.
            timer.Interval = 2000;
            timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// With no folders configured, the default calendar folder is used. Otherwise each
        /// configured folder is attached on its own, and a folder that fails is logged and skipped
        /// so the rest still attach. Each folder is released once attached, because only its Items
        /// object has to stay alive. The finally block releases a folder left over when an
        /// exception cut the work short, then forces a collection and waits for finalizers.
        /// </summary>
        private void AttachEvents()
        {
            MAPIFolder folder = null;

            try
            {
                if (SettingsStore.Instance.AppointmentFolders.Count == 0)
                {
                    folder = OutlookHelper.LoadCalendarFolder();
                    AttachToFolderItemsEvents(folder);
                }
                else
                    foreach (OutlookFolderItem item in SettingsStore.Instance.AppointmentFolders)
                    {
                        try
                        {
                            folder = OutlookHelper.LoadMAPIFolder(item);

                            if (folder != null)
                            {
                                AttachToFolderItemsEvents(folder);
                                OutlookHelper.ReleaseComObject(folder);
                                folder = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorLogger.Log(new ApplicationException("Error AttachEvents" + item.Name, ex));
                        }
                    }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                if (folder != null)
                {
                    OutlookHelper.ReleaseComObject(folder);
                }
                folder = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Subscribes the folder's items to the handlers below. The Items object is kept in
        /// itemsStore, since its events stop once it is collected, and a filled store makes
        /// LoadAppointments attach only once.
        /// </summary>
        private void AttachToFolderItemsEvents(MAPIFolder folder)
        {
            Items items = folder.Items;
            items.ItemAdd += Items_ItemAdd;
            items.ItemChange += Items_ItemChange;
            items.ItemRemove += Items_ItemRemove;
            itemsStore.Add(items);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// ItemRemove passes no item, so the null branch of HandleItemsEvents reloads the selected
        /// date.
        /// </summary>
        private void Items_ItemRemove()
        {
            HandleItemsEvents("AppointmentItems_ItemRemove", null);
        }

        private void Items_ItemChange(object Item)
        {
            // HandleItemsEvents releases the item in its finally block.
            HandleItemsEvents("AppointmentItems_ItemChange", Item);
        }

        private void Items_ItemAdd(object Item)
        {
            HandleItemsEvents("AppointmentItems_ItemAdd", Item);
        }

        /// <summary>
        /// A null item makes the range collapse to SelectedDate at both ends, which always passes
        /// the range test in ReloadAppointmentsEx. An AppointmentItem supplies its own start and
        /// end. Any other item type starts no reload but is still traced and released.
        /// appointmentSubject is never filled, so the trace shows the event name only.
        /// </summary>
        protected void HandleItemsEvents(string eventName, object Item)
        {
            try
            {
                string appointmentSubject = "";
                DateTime startDate = SelectedDate;
                DateTime endDate = SelectedDate;

                if (Item == null)
                {
                    ReloadAppointments(startDate, endDate);
                }
                else if (Item is AppointmentItem)
                {
                    startDate = ((AppointmentItem)Item).Start;
                    endDate = ((AppointmentItem)Item).End;

                    ReloadAppointments(startDate, endDate);
                }

                DebugTracer.Trace(string.Format("{0}{1}", eventName, (string.IsNullOrEmpty(appointmentSubject)) ? "" : " :" + appointmentSubject));
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                if (Item != null)
                {
                    OutlookHelper.ReleaseComObject(Item);
                }
            }
        }

        /// <summary>
        /// Each call stops and restarts the timer. The first call of a burst keeps the item's own
        /// range; later calls replace it with SelectedDate at both ends, so a burst always reloads.
        /// Example: three ItemChange events within two seconds leave timerExecutions at 3 and the
        /// Tag at (SelectedDate, SelectedDate), and one tick follows.
        /// </summary>
        protected void ReloadAppointments(DateTime startDate, DateTime endDate)
        {
            timer.Stop();

            DebugTracer.Trace(string.Format("Waiting for ReloadAppointments ({0})", timerExecutions));

            timerExecutions++;

            if (timerExecutions > 1)
            {
                timer.Tag = new Tuple<DateTime, DateTime>(SelectedDate, SelectedDate);
            }
            else
            {
                timer.Tag = new Tuple<DateTime, DateTime>(startDate, endDate);
            }

            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each burst produce one tick only.
            timer.Stop();

            DebugTracer.Trace("Execute Timer ReloadAppointments");

            Tuple<DateTime, DateTime> dateRange = timer.Tag as Tuple<DateTime, DateTime>;

            // Without a handle nothing is reloaded and timerExecutions is not reset, so the next
            // event already falls back to the SelectedDate range.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    ReloadAppointmentsEx(dateRange.Item1, dateRange.Item2);
                }));
            }
            else
            {
                DebugTracer.Trace("AppointmentlistControl Handle is not created. Unable to invoke ReloadAppointmentsEx");
            }
        }

        /// <summary>
        /// Example, with a past day D selected: an item from D-1 at 22:00 to D+1 at 08:00 has
        /// neither end on D, but it starts before D and ends after it, so the list reloads.
        /// AppointmentsReloaded is raised whether or not the reload ran.
        /// </summary>
        protected void ReloadAppointmentsEx(DateTime startDate, DateTime endDate)
        {
            timerExecutions = 0;

            // The item's start or end lies in the range, or the item spans the range, starting
            // before the selected date and ending after it.
            if (IsAppointmentInRange(startDate) || IsAppointmentInRange(endDate) || (startDate < SelectedDate && endDate > SelectedDate))
            {
                DebugTracer.Trace("ReloadAppointments");
                LoadAppointments(SelectedDate, false);
            }
            else
            {
                DebugTracer.Trace("SKIP ReloadAppointments");
            }

            OnAppointmentsReloaded(new AppointmentsReloadedEventArgs() { StartDate = startDate, EndDate = endDate });
        }

        protected void OnAppointmentsReloaded(AppointmentsReloadedEventArgs e)
        {
            AppointmentsReloaded?.Invoke(this, e);
        }

        /// <summary>
        /// In today mode the window runs from midnight today to midnight UpcommingAppointmentDays
        /// later, both ends inclusive; with 3 days an item starting at midnight three days on still
        /// counts. On any other day the date has to fall on the selected day.
        /// </summary>
        protected bool IsAppointmentInRange(DateTime date)
        {
            bool result = false;

            if (IsSelectedDateToday)
            {
                result = date >= SelectedDate && date <= SelectedDate.AddDays(SettingsStore.Instance.UpcommingAppointmentDays);
            }
            else
            {
                result = date.Date == SelectedDate;
            }

            if (!result)
            {
                DebugTracer.Trace("Appointment out of range");
            }

            return result;
        }

        /// <summary>
        /// Subscribing waits for the first load; if it fails completely, itemsStore stays empty and
        /// the next load tries again.
        /// </summary>
        public void LoadAppointments(DateTime date, bool clearCache)
        {
            DebugTracer.Trace(string.Format("LoadAppointments {0}, clearCache is {1}", date, clearCache));

            if (itemsStore.Count == 0)
            {
                AttachEvents();
            }

            LoadAppointmentsAsyncInternal(date, clearCache);
        }

        private class AsyncParameters
        {
            public DateTime Date { get; private set; }
            public bool ClearCache { get; private set; }

            public AsyncParameters(DateTime date, bool clearCache)
            {
                Date = date;
                ClearCache = clearCache;
            }
        }

        public void LoadAppointmentsAsyncInternal(DateTime date, bool clearCache)
        {
            // The worker is created on first use, so its handlers are attached once only.
            if (workerThread == null)
            {
                workerThread = new BackgroundWorker();
                workerThread.WorkerSupportsCancellation = false;
                workerThread.WorkerReportsProgress = false;
                workerThread.DoWork += workerThread_DoWork;
                workerThread.RunWorkerCompleted += workerThread_RunWorkerCompleted;
            }

            // A request arriving while the worker runs, or while controls are being rebuilt, is
            // kept, the latest one only, and runs once the worker has completed; SelectedDate is
            // left unchanged until then.
            if (!workerThread.IsBusy && !IsCreatingControls)
            {
                // SelectedDate is set before the worker starts, because LoadDataAsync reads
                // IsSelectedDateToday to pick its date range.
                SelectedDate = date.Date;
                LastReloadDateTime = DateTime.Now;
                workerThread.RunWorkerAsync(new AsyncParameters(date, clearCache));
            }
            else
            {
                DebugTracer.Trace("workerThread is busy");
                pendingRequest = new AsyncParameters(date, clearCache);
            }
        }

        private void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            var parameters = e.Argument as AsyncParameters;
            LoadDataAsync(parameters.Date, parameters.ClearCache);
        }

        private void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The request is cleared before it is replayed, so a replay that has to be queued
            // again stores itself afresh instead of being lost.
            var parameters = pendingRequest;
            pendingRequest = null;
            if (parameters != null)
                LoadAppointmentsAsyncInternal(parameters.Date, parameters.ClearCache);
        }

        /// <summary>
        /// In today mode the query covers midnight today up to UpcommingAppointmentDays later;
        /// otherwise it covers the day up to 23:59:59. Exceptions are logged here, so the worker
        /// always completes and any pending request still runs.
        /// </summary>
        private void LoadDataAsync(DateTime date, bool clearCache)
        {
            try
            {
                DebugTracer.Trace("loading appointments async");

                DateTime startDate;
                DateTime endDate;

                if (IsSelectedDateToday)
                {
                    startDate = date.Date;
                    endDate = startDate.AddDays(SettingsStore.Instance.UpcommingAppointmentDays);
                }
                else
                {
                    startDate = date.Date;
                    endDate = date.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                }

                List<SimpleAppointment> appointments = OutlookHelper.FindActiveAppointments(startDate, endDate, IsSelectedDateToday, SettingsStore.Instance.MaxAppointments);

                // A null result empties the Cache and rebuilds nothing. With clearCache set, the
                // comparison below is made against an empty list instead of the previous results.
                if (appointments == null || clearCache)
                {
                    lock (Cache)
                        Cache.Clear();
                }

                if (appointments != null && !OutlookHelper.CheckForEquality(appointments, Cache))
                {
                    DebugTracer.Trace(string.Format("Async => Loading appointments ({0} - {1})", startDate, endDate));

                    // The list is refilled in place under its lock, which CreateControlsFromCache
                    // holds while it reads the list.
                    lock (Cache)
                    {
                        Cache.Clear();
                        Cache.AddRange(appointments);
                    }

                    // Rows are rebuilt only when the results differ from the Cache, and through
                    // BeginInvoke because this runs on the worker thread.
                    if (IsHandleCreated)
                    {
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            CreateControlsFromCache(IsSelectedDateToday);
                        }));
                    }
                    else
                    {
                        DebugTracer.Trace("AppointmentlistControl Handle is not created. Unable to invoke CreateControlsFromCache");
                    }
                }
                else
                {
                    DebugTracer.Trace("Async => Loading appointments SKIP");
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// The first min(MaxAppointments, Cache.Count) entries are walked from last to first. In
        /// today mode, when the date changes, a header for the date just finished is added unless
        /// that date is today; the last row gets a header for its date when ShowToday is set or, in
        /// today mode, when it is not today. Example, in today mode with ShowToday off and entries
        /// [today A, tomorrow B, tomorrow C]: the list becomes C, B, header for tomorrow, A,
        /// spacer.
        /// </summary>
        private void CreateControlsFromCache(bool isToday)
        {
            try
            {
                DebugTracer.Trace("CreateControlsFromCache");
                this.IsCreatingControls = true;

                lock (this.Cache)
                {
                    DateTime today = DateTime.Now.Date;
                    this.SuspendLayout();
                    // The old rows are disposed, so their handles do not pile up over reloads.
                    var oldControls = this.Controls.Cast<Control>().ToList();
                    this.Controls.Clear();
                    oldControls.ForEach(c => c.Dispose());
                    int appointmentCount = 0;
                    int maxAppointments = SettingsStore.Instance.MaxAppointments;
                    bool showToday = SettingsStore.Instance.ShowToday;
                    DateTime lastDate = DateTime.MinValue;
                    int noofAppointments = Math.Min(maxAppointments, Cache.Count);
                    List<Control> controlList = new List<Control>();
                    int i = noofAppointments;
                    while (i-- > 0)
                    {
                        appointmentCount++;
                        DateTime virtualStart = Cache[i].VirtualStart;
                        if (isToday && lastDate != today && lastDate != DateTime.MinValue && lastDate != virtualStart.Date)
                        {
                            controlList.Add(new AppointmentHeaderControl(lastDate, this.BackColor));
                        }

                        controlList.Add(new AppointmentItemControl(Cache[i], this.BackColor));
                        lastDate = virtualStart.Date;
                        if (showToday || (isToday && virtualStart.Date != today))
                        {
                            if (!(i == 0 || appointmentCount >= maxAppointments))
                            {
                                continue;
                            }
                            controlList.Add(new AppointmentHeaderControl(lastDate, this.BackColor));
                        }
                    }

                    controlList.Add(new Panel() { Dock = DockStyle.Top, Height = 10 });

                    this.Controls.AddRange(controlList.ToArray());
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                // Runs even when building fails, so layout resumes and later loads are no longer
                // queued.
                ResumeLayout();
                this.IsCreatingControls = false;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.FromArgb(59, 59, 59);
            this.Margin = new Padding(3, 35, 3, 3);
            this.Name = "AppointmentsListControl";
            this.Size = new Size(217, 22);
            this.ResumeLayout(false);
        }
    }
}
