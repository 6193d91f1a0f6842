/*
 * Shows Outlook to-do items as a list of rows, with an editor that creates a new task in a chosen
 * folder and a menu that picks sorting and grouping. Item add, change and remove events from the
 * watched folders call LoadTasks, which restarts a two-second timer so a burst of events becomes
 * one load. The tick moves to the UI thread and starts a BackgroundWorker that fetches the items,
 * compares them with Cache and, when they differ, replaces Cache and posts CreateControlsFromCache
 * back to the UI thread. Cache is shared by the worker and the UI thread and is used under
 * lock(Cache), while IsCreatingControls holds new loads back during a rebuild. Menu clicks save
 * the settings and rebuild the rows from Cache without fetching again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Office.Interop.Outlook;
using Zaltabex.OutlookTodoPane.Core;
using Zaltabex.OutlookTodoPane.Util;
using Exception = System.Exception;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Zaltabex.OutlookTodoPane
{
    public partial class TasksListControl : UserControl, IDisposable
    {
        /// <summary>
        /// Latest fetched task list. The worker replaces it as a whole, and CreateControlsFromCache
        /// sorts a copy of it.
        /// </summary>
        protected List<SimpleTask> Cache = new List<SimpleTask>();
        /// <summary>
        /// Created on the first load and reused afterwards. Only one fetch runs at a time, because
        /// a busy worker makes the load wait for the timer again.
        /// </summary>
        private BackgroundWorker workerThread = null;
        /// <summary>
        /// Set each time a worker run starts.
        /// </summary>
        protected DateTime LastReloadDateTime = DateTime.Now.Date;
        /// <summary>
        /// True while rows are being rebuilt on the UI thread. LoadTasksAsyncInternal then
        /// postpones the fetch instead of starting it.
        /// </summary>
        protected bool IsCreatingControls = false;
        /// <summary>
        /// Holds the subscribed Items objects. While it is empty, LoadTasks keeps trying to attach
        /// the events.
        /// </summary>
        private List<Items> itemsStore = new List<Items>();

        private bool _disposed = false;
        /// <summary>
        /// Carries the clearCache flag through RunWorkerAsync to the worker thread.
        /// </summary>
        private class AsyncParameters
        {
            public bool ClearCache { get; private set; }

            public AsyncParameters(bool clearCache)
            {
                ClearCache = clearCache;
            }
        }

        /// <summary>
        /// Lists the configured task folders that a new task can be created in.
        /// </summary>
        protected ContextMenuStrip ctxStores = new ContextMenuStrip();
        /// <summary>
        /// Debounce timer. Each load request restarts it, and only a quiet period of the full
        /// interval lets a load run.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Counts the requests merged since the last load started. It is only used in trace output.
        /// </summary>
        private long timerExecutions;

        private IContainer components;
        private Panel topPanel;
        private Panel contentPanel;
        private ContextMenuStrip ctxMenu;
        private ToolStripMenuItem menuGroupByDueDate;
        private ToolStripMenuItem menuGroupByCategory;
        private Label lblSortTasks;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuGroupItems;
        private ToolStripMenuItem menuNullDueDateLast;
        private Label lblBorderLine2;
        private ButtonEdit txtBtnEdit;

        public TasksListControl()
        {
            InitializeComponent();

            // 2000 ms quiet period before a fetch starts.
            timer.Interval = 2000;
            timer.Tick += Timer_Tick;

            ctxMenu.Renderer = new Outlook2013ToolstripRendere();

            //setup layout and docking
            this.Dock = DockStyle.Fill;
            this.AutoScroll = true;

            menuGroupItems.Checked = SettingsStore.Instance.TasksGroupItemsEnabled;
            menuGroupByCategory.Checked = SettingsStore.Instance.TasksOrderByCategory;
            menuNullDueDateLast.Checked = SettingsStore.Instance.TasksOrderByEmptyDueDateLast;
            // Due date and category are exclusive choices, so due date is checked whenever
            // category is not.
            menuGroupByDueDate.Checked = !menuGroupByCategory.Checked;
            RefreshSortText();

            ctxStores.Renderer = new Outlook2013ToolstripRendere();

            txtBtnEdit.KeyDown += TxtBtnEdit_KeyDown;

            var folders = UIUtil.GetFolderItemsContextList(SettingsStore.Instance.TaskFolders, OlItemType.olTaskItem);
            if (folders.Count > 0)
            {
                ctxStores.Items.AddRange(folders.ToArray());
                ctxStores.ItemClicked += CtxStores_ItemClicked;

                txtBtnEdit.Properties.ButtonsStyle = BorderStyles.UltraFlat;
                txtBtnEdit.ButtonClick += TxtBtnEdit_ButtonClick;

                // The first configured folder becomes the default target for new tasks.
                SetActiveTaskSource((OutlookFolderItem) folders.First().Tag);
            }
            else
            {
                // With no configured folders the picker button is hidden and Tag stays null, so
                // new tasks are created with a null folder.
                txtBtnEdit.Properties.Buttons[0].Visible = false;
            }
        }

        /// <summary>
        /// Tag is the target folder that TxtBtnEdit_KeyDown reads. The button's colour and tooltip
        /// show the user which folder is selected.
        /// </summary>
        private void SetActiveTaskSource(OutlookFolderItem outlookFolder)
        {
            txtBtnEdit.Properties.Buttons[0].Appearance.Options.UseBackColor = true;
            txtBtnEdit.Properties.Buttons[0].Appearance.BackColor = outlookFolder.FolderColor;
            txtBtnEdit.Properties.Buttons[0].ToolTip = outlookFolder.Name;
            txtBtnEdit.Tag = outlookFolder;
        }

        private void CtxStores_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var outlookFolderItem = (OutlookFolderItem) e.ClickedItem.Tag;
            SetActiveTaskSource(outlookFolderItem);
        }

        /// <summary>
        /// Enter with non-empty text creates the task and clears the editor. The list is not
        /// reloaded here; any refresh comes through the folder item events.
        /// </summary>
        private void TxtBtnEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(txtBtnEdit.Text))
            {
                if (txtBtnEdit.Tag==null)
                {
                    OutlookHelper.CreateTaskItem(txtBtnEdit.Text, null);
                }
                else
                {
                    var outlookFolder = (OutlookFolderItem) txtBtnEdit.Tag;
                    OutlookHelper.CreateTaskItem(txtBtnEdit.Text, outlookFolder);
                }

                txtBtnEdit.Text = "";
            }
        }

        private void TxtBtnEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Opens the folder picker at the editor's top-left corner.
            ctxStores.Show(txtBtnEdit, new Point(0, 0));
        }

        /// <summary>
        /// Subscribes to item events of the default tasks folder when no folders are configured,
        /// otherwise to each configured folder. An error on one folder is logged and the loop goes
        /// on to the next. The closing GC.Collect and WaitForPendingFinalizers run finalizers for
        /// the COM wrappers released above.
        /// </summary>
        private void AttachEvents()
        {
            Store store = null;
            MAPIFolder folder = null;

            try
            {
                //attach to event ItemAdd
                // The default tasks folder alone
                if (SettingsStore.Instance.TaskFolders.Count == 0)
                {
                    folder = OutlookHelper.LoadTasksFolder();
                    AttachToFolderItemsEvents(folder);
                }
                else
                {
                    //the specified task folders in settings
                    foreach (var outlookFolderItem in SettingsStore.Instance.TaskFolders)
                    {
                        try
                        {
                            //get the folder directly from the folder path present in settings
                            folder = OutlookHelper.LoadMAPIFolder(outlookFolderItem);

                            //if the folder is the root of a store we use the store's to-do folder
                            if (folder.Parent.GetType().Name == "NameSpaceClass")
                            {
                                if (folder != null) OutlookHelper.ReleaseComObject(folder);
                                folder = null;

                                store = Globals.ThisAddIn.Application.Session.GetStoreFromID(outlookFolderItem.StoreId); //"mail store"
                                folder = store.GetDefaultFolder(OlDefaultFolders.olFolderToDo);
                            }

                            if (folder != null)
                                AttachToFolderItemsEvents(folder);
                        }
                        catch (Exception ex)
                        {
                            ErrorLogger.Log(
                                new ApplicationException("Error AttachEvents" + outlookFolderItem.Name, ex));
                        }
                        finally
                        {
                            // Each folder and store is released after subscribing so that a failure
                            // on one configured folder does not leak it or stop the others.
                            if (folder != null) OutlookHelper.ReleaseComObject(folder);
                            folder = null;
                            if (store != null) OutlookHelper.ReleaseComObject(store);
                            store = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                if (store != null) OutlookHelper.ReleaseComObject(store);
                if (folder != null) OutlookHelper.ReleaseComObject(folder);
                store = null;
                folder = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Subscribes the folder's items to the handlers below. The Items object is kept in
        /// itemsStore, since its events stop once it is collected, and a filled store makes
        /// LoadTasks attach only once.
        /// </summary>
        private void AttachToFolderItemsEvents(MAPIFolder folder)
        {
            Items items = folder.Items;
            items.ItemAdd += Items_ItemAdd;
            items.ItemChange += Items_ItemChange;
            items.ItemRemove += Items_ItemRemove;
            itemsStore.Add(items);
        }

        /// <summary>
        /// ItemRemove passes no item, so there is nothing to release.
        /// </summary>
        private void Items_ItemRemove()
        {
            HandleItemsEvents("TaskItems_ItemRemove", null);
        }

        /// <summary>
        /// HandleItemsEvents releases a non-null item in its finally block.
        /// </summary>
        private void Items_ItemChange(object Item)
        {
            HandleItemsEvents("TaskItems_ItemChange", Item);
        }

        private void Items_ItemAdd(object Item)
        {
            HandleItemsEvents("TaskItems_ItemAdd", Item);
        }

        /// <summary>
        /// Every item event schedules a reload that keeps the cache. Exceptions are logged here so
        /// that they do not propagate back into Outlook's event call.
        /// </summary>
        protected void HandleItemsEvents(string eventName, object Item)
        {
            try
            {
                DebugTracer.Trace(eventName);
                LoadTasks(false);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                if (Item != null) OutlookHelper.ReleaseComObject(Item);
            }
        }

        /// <summary>
        /// The first call attaches the folder events. If no folder could be subscribed, itemsStore
        /// stays empty and each later call tries again.
        /// </summary>
        public void LoadTasks(bool clearCache)
        {
            DebugTracer.Trace($"load tasks, clearCache is {clearCache}");

            if (itemsStore.Count == 0)
                AttachEvents();

            LoadTasksAsync(clearCache);
        }

        /// <summary>
        /// Restarting the timer merges a burst into one load. For example, three ItemChange events
        /// 500 ms apart give one fetch two seconds after the last. Tag is overwritten, so the flag
        /// of the latest call wins: true followed by false runs with false.
        /// </summary>
        protected void LoadTasksAsync(bool clearCache)
        {
            timer.Stop();
            DebugTracer.Trace($"Waiting for LoadTasksAsync ({timerExecutions})");
            timerExecutions++;
            timer.Tag = clearCache;
            timer.Start();
        }

        /// <summary>
        /// The timer is stopped first so that it fires only once per request. The lambda reads
        /// timer.Tag when it runs on the UI thread, not at tick time.
        /// </summary>
        void Timer_Tick(object sender, System.EventArgs e)
        {
            timer.Stop();
            DebugTracer.Trace("Execute Timer LoadTasksAsyncInternal");
            if (this.IsHandleCreated)
                this.BeginInvoke((MethodInvoker)(() => LoadTasksAsyncInternal((bool)timer.Tag)));
            else
                DebugTracer.Trace("TasklistControl Handle is not created. Unable to invoke LoadTasksAsyncInternal");
        }

        /// <summary>
        /// The worker is only started when it is idle and no rebuild is running. Otherwise the
        /// timer restarts and the attempt repeats after another interval.
        /// </summary>
        protected void LoadTasksAsyncInternal(bool clearCache)
        {
            timerExecutions = 0;

            if (workerThread == null)
            {
                workerThread = new BackgroundWorker();
                workerThread.WorkerSupportsCancellation = false;
                workerThread.WorkerReportsProgress = false;

                workerThread.DoWork += workerThread_DoWork;
            }

            if (!workerThread.IsBusy && !IsCreatingControls)
            {
                LastReloadDateTime = DateTime.Now;
                workerThread.RunWorkerAsync(new AsyncParameters(clearCache));
            }
            else
            {
                DebugTracer.Trace("task workerThread is busy");
                timer.Start();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls directly.
        /// </summary>
        private void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            var taskWorkerArgs = e.Argument as AsyncParameters;
            LoadDataAsync(taskWorkerArgs.ClearCache);
        }

        /// <summary>
        /// Fetches up to MaxTasks items. A rebuild is posted only when the fetched list differs
        /// from Cache. A null fetch empties Cache but posts no rebuild, so the rows on screen stay
        /// until the next rebuild.
        /// </summary>
        private void LoadDataAsync(bool clearCache)
        {
            try
            {
                DebugTracer.Trace("loading tasks async");
                var newTasks = OutlookHelper.GetToDoItems(SettingsStore.Instance.MaxTasks);

                // Clearing first means the comparison below is made against an empty list instead
                // of the previous one.
                if (newTasks == null || clearCache)
                {
                    lock (Cache)
                        Cache.Clear();
                }

                if (newTasks != null && !OutlookHelper.CheckForEquality(newTasks, Cache))
                {
                    DebugTracer.Trace("Async => Loading tasks . . . ");
                    lock (Cache)
                    {
                        Cache = newTasks;
                    }

                    // BeginInvoke needs a window handle, so without one the rebuild is skipped and
                    // only traced.
                    if (this.IsHandleCreated)
                        this.BeginInvoke((MethodInvoker) (() => CreateControlsFromCache()));
                    else
                        DebugTracer.Trace("TasklistControl Handle is not created. Unable to invoke CreateControlsFromCache");
                }
                else
                {   //nothing changed skip
                    DebugTracer.Trace("Async => loading tasks SKIP . . .");
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. It reads the menu flags, sorts a copy of Cache, disposes the old
        /// rows and adds the new rows and group headers in a single AddRange.
        /// </summary>
        private void CreateControlsFromCache()
        {
            try
            {
                IsCreatingControls = true;

                List<SimpleTask> sorted = null;
                bool groupItems = menuGroupItems.Checked;
                bool sortByCategory = menuGroupByCategory.Checked;
                bool OrderByEmptyDueDateLast = menuNullDueDateLast.Checked;

                // A group header colour 20 units darker than the background per channel. Example:
                // background 240,240,240 gives 220,220,220; a channel below 20 gives 0.
                var headerColor = Color.FromArgb(Math.Max(BackColor.R - 20, 0), Math.Max(BackColor.G - 20, 0), Math.Max(BackColor.B - 20, 0));
                // A dark background, with a perceived brightness of 151 or less, gets white sort
                // text so that it stays readable.
                if (Utility.PerceivedBrightness(this.BackColor) <= 151)
                    lblSortTasks.ForeColor = Color.White;
                else
                    lblSortTasks.ForeColor = SettingsStore.Instance.DefaultBlackFontColor;

                lock (Cache)
                {
                    // Tasks without a category get a long run of Z characters as their key, so
                    // they sort after most named categories. An empty due date becomes
                    // DateTime.MaxValue, which puts it last, or DateTime.MinValue, which puts it
                    // first.
                    if (sortByCategory)
                        sorted = Cache.OrderBy(x => x.Categories ?? "ZZZZZZZZZZZZZZZZZZZZZZZZZZ").ThenBy(x => x.DueDate ?? (OrderByEmptyDueDateLast? DateTime.MaxValue: DateTime.MinValue)).ToList();
                    else
                        sorted = Cache.OrderBy(x => x.DueDate ?? (OrderByEmptyDueDateLast ? DateTime.MaxValue : DateTime.MinValue)).ToList();
                }

                this.SuspendLayout();
                // The old rows are disposed, so their handles do not pile up over reloads.
                var oldControls = contentPanel.Controls.Cast<Control>().ToList();
                contentPanel.Controls.Clear();
                oldControls.ForEach(c => c.Dispose());

                int count = 0;
                // Shows at most MaxTasks rows, even if Cache holds more.
                int max = Math.Min(SettingsStore.Instance.MaxTasks, sorted.Count);

                string groupName = "";

                var controls = new List<Control>();

                // Walks the sorted list from its end. A header is added after the rows of its
                // group, once the group name changes. Example: sorted A1, A2, B1 in groups A and B
                // gives B1, header B, A2, A1, then header A after the loop.
                for (int i = max - 1; i >= 0; i--)
                {
                    count++;

                    // group
                    var groupNameCurrent = "";
                    if (groupItems)
                    {
                        if (sortByCategory)
                            groupNameCurrent = sorted[i].Categories ?? Properties.Resources.NoCategory;
                        else
                            groupNameCurrent = OutlookHelper.GetDateGroup(sorted[i].DueDate);

                        // The empty groupName on the first pass adds no header before any row has
                        // been seen.
                        if (!string.IsNullOrEmpty(groupName) && groupNameCurrent != groupName)
                        {
                            // new Group
                            controls.Add(new TaskHeaderControl(groupName, headerColor));
                        }
                    }

                    controls.Add(new TaskItemControl(sorted[i], BackColor));

                    groupName = groupNameCurrent;
                }

                // Adds the header for the group of the first sorted task, which the loop never
                // closes.
                if (groupItems && !string.IsNullOrEmpty(groupName))
                {
                    // new Group
                    controls.Add(new TaskHeaderControl(groupName, headerColor));
                }

                contentPanel.Controls.AddRange(controls.ToArray());
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                // Runs even after an exception, so IsCreatingControls cannot stay true and block
                // every later load.
                ResumeLayout();
                IsCreatingControls = false;
            }
        }

        private void RefreshSortText()
        {
            lblSortTasks.Text = $"{Zaltabex.OutlookTodoPane.Properties.Resources.ArrangeBy}: {(menuGroupByCategory.Checked ? menuGroupByCategory.Text : menuGroupByDueDate.Text)}";
        }

        /// <summary>
        /// When a click unchecks the only active arrangement, due date is checked again. The
        /// choices are saved and the rows are rebuilt from Cache without a new fetch.
        /// </summary>
        private void EnsureContextMenuState(bool refreshControls)
        {
            if (!menuGroupByDueDate.Checked && !menuGroupByCategory.Checked)
                menuGroupByDueDate.Checked = true;

            RefreshSortText();

            SettingsStore.Instance.TasksGroupItemsEnabled = menuGroupItems.Checked;
            SettingsStore.Instance.TasksOrderByCategory = menuGroupByCategory.Checked;
            SettingsStore.Instance.TasksOrderByEmptyDueDateLast = menuNullDueDateLast.Checked;
            SettingsStore.Instance.SaveSettings(false);

            if (refreshControls)
                CreateControlsFromCache();
        }

        /// <summary>
        /// CheckOnClick flips the item before Click runs. Clicking the checked due-date item
        /// unchecks it and checks category, so the two always swap.
        /// </summary>
        private void menuGroupByDueDate_Click(object sender, EventArgs e)
        {
            menuGroupByCategory.Checked = !menuGroupByDueDate.Checked;
            EnsureContextMenuState(true);
        }

        private void menuGroupByCategory_Click(object sender, EventArgs e)
        {
            menuGroupByDueDate.Checked = !menuGroupByCategory.Checked;
            EnsureContextMenuState(true);
        }

        private void menuGroupItems_Click(object sender, EventArgs e)
        {
            EnsureContextMenuState(true);
        }

        private void lblSortTasks_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ctxMenu.Show(lblSortTasks, e.X, e.Y);
            }
        }

        private void menuNullDueDateLast_Click(object sender, EventArgs e)
        {
            EnsureContextMenuState(true);

        }

        /// <summary>
        /// Because the class lists IDisposable itself, calls through that interface reach this
        /// method. Calls through a Control or Component reference reach the inherited Dispose
        /// instead.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Builds the top panel, with the task editor, the divider and the sort label, and the
        /// content panel that holds the rows. Sizes, texts and the editor button come from the
        /// resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TasksListControl));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.topPanel = new System.Windows.Forms.Panel();
            this.txtBtnEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.lblBorderLine2 = new System.Windows.Forms.Label();
            this.lblSortTasks = new System.Windows.Forms.Label();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuGroupByDueDate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroupByCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNullDueDateLast = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroupItems = new System.Windows.Forms.ToolStripMenuItem();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnEdit.Properties)).BeginInit();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.txtBtnEdit);
            this.topPanel.Controls.Add(this.lblBorderLine2);
            this.topPanel.Controls.Add(this.lblSortTasks);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // txtBtnEdit
            // 
            resources.ApplyResources(this.txtBtnEdit, "txtBtnEdit");
            this.txtBtnEdit.Name = "txtBtnEdit";
            this.txtBtnEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("txtBtnEdit.Properties.Buttons"))), resources.GetString("txtBtnEdit.Properties.Buttons1"), ((int)(resources.GetObject("txtBtnEdit.Properties.Buttons2"))), ((bool)(resources.GetObject("txtBtnEdit.Properties.Buttons3"))), ((bool)(resources.GetObject("txtBtnEdit.Properties.Buttons4"))), ((bool)(resources.GetObject("txtBtnEdit.Properties.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("txtBtnEdit.Properties.Buttons6"), resources.GetObject("txtBtnEdit.Properties.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("txtBtnEdit.Properties.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("txtBtnEdit.Properties.Buttons9"))))});
            this.txtBtnEdit.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            // 
            // lblBorderLine2
            // 
            this.lblBorderLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            resources.ApplyResources(this.lblBorderLine2, "lblBorderLine2");
            this.lblBorderLine2.Name = "lblBorderLine2";
            // 
            // lblSortTasks
            // 
            this.lblSortTasks.AutoEllipsis = true;
            this.lblSortTasks.ContextMenuStrip = this.ctxMenu;
            resources.ApplyResources(this.lblSortTasks, "lblSortTasks");
            this.lblSortTasks.Name = "lblSortTasks";
            this.lblSortTasks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSortTasks_MouseClick);
            // 
            // ctxMenu
            // 
            this.ctxMenu.BackColor = System.Drawing.SystemColors.Window;
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGroupByDueDate,
            this.menuGroupByCategory,
            this.toolStripSeparator1,
            this.menuNullDueDateLast,
            this.menuGroupItems});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ctxMenu.ShowCheckMargin = true;
            this.ctxMenu.ShowImageMargin = false;
            resources.ApplyResources(this.ctxMenu, "ctxMenu");
            // 
            // menuGroupByDueDate
            // 
            this.menuGroupByDueDate.CheckOnClick = true;
            this.menuGroupByDueDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.menuGroupByDueDate.Name = "menuGroupByDueDate";
            resources.ApplyResources(this.menuGroupByDueDate, "menuGroupByDueDate");
            this.menuGroupByDueDate.Click += new System.EventHandler(this.menuGroupByDueDate_Click);
            // 
            // menuGroupByCategory
            // 
            this.menuGroupByCategory.CheckOnClick = true;
            this.menuGroupByCategory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.menuGroupByCategory.Name = "menuGroupByCategory";
            resources.ApplyResources(this.menuGroupByCategory, "menuGroupByCategory");
            this.menuGroupByCategory.Click += new System.EventHandler(this.menuGroupByCategory_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuNullDueDateLast
            // 
            this.menuNullDueDateLast.CheckOnClick = true;
            this.menuNullDueDateLast.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.menuNullDueDateLast.Name = "menuNullDueDateLast";
            resources.ApplyResources(this.menuNullDueDateLast, "menuNullDueDateLast");
            this.menuNullDueDateLast.Click += new System.EventHandler(this.menuNullDueDateLast_Click);
            // 
            // menuGroupItems
            // 
            this.menuGroupItems.CheckOnClick = true;
            this.menuGroupItems.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.menuGroupItems.Name = "menuGroupItems";
            resources.ApplyResources(this.menuGroupItems, "menuGroupItems");
            this.menuGroupItems.Click += new System.EventHandler(this.menuGroupItems_Click);
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Name = "contentPanel";
            // 
            // TasksListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.topPanel);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.Name = "TasksListControl";
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnEdit.Properties)).EndInit();
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
