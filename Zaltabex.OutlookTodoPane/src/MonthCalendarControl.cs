namespace Zaltabex.OutlookTodoPane
{
    using DevExpress.XtraEditors.Calendar;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraScheduler.Drawing;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Date navigator with a right-click menu for new timed or all-day appointments, and a drop
    /// target for mail that creates an appointment on the dropped date.
    /// </summary>
    internal class MonthCalendarControl : DateNavigator
    {
        private ContextMenuStrip ctxStoresMenu;

        private ContextMenuStrip ctxMenu;
        private ToolStripMenuItem dnCtxMenuNewApp;
        private ToolStripMenuItem dnCtxMenuNewAllDay;

        /// <summary>
        /// Starts true in the constructor, so double-click and right-click do nothing until the
        /// host sets it to false.
        /// </summary>
        public bool SuspendExecution { get; set; }

        /// <summary>
        /// Date under the last right-click. DateTime.MinValue means none is pending.
        /// </summary>
        public DateTime LastHitDate { get; set; }

        public MonthCalendarControl()
            : base()
        {
            SuspendExecution = true;
            // 
            // CtxMenu
            // 
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip();
            this.dnCtxMenuNewApp = new ToolStripMenuItem();
            this.dnCtxMenuNewAllDay = new ToolStripMenuItem();
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dnCtxMenuNewApp,
            this.dnCtxMenuNewAllDay});
            this.ctxMenu.ShowImageMargin = false;
            this.ctxMenu.BackColor = SystemColors.Window;
            this.ctxMenu.Renderer = new Outlook2013ToolstripRendere();
            this.ctxMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.CtxMenu_ItemClicked);
            // 
            // dnCtxMenuNewApp
            // 
            this.dnCtxMenuNewApp.Name = "dnCtxMenuNewApp";
            this.dnCtxMenuNewApp.ForeColor = Color.FromArgb(59, 59, 59);
            // Clicks in the store submenu come here too. The handler works out which command was
            // meant through OwnerItem.
            this.dnCtxMenuNewApp.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.CtxMenu_ItemClicked);
            // 
            // dnCtxMenuNewAllDay
            // 
            this.dnCtxMenuNewAllDay.Name = "dnCtxMenuNewAllDay";
            this.dnCtxMenuNewAllDay.ForeColor = Color.FromArgb(59, 59, 59);
            this.dnCtxMenuNewAllDay.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.CtxMenu_ItemClicked);

            this.ctxStoresMenu = new ContextMenuStrip();
            this.ctxStoresMenu.Renderer = new Outlook2013ToolstripRendere();
            this.ctxStoresMenu.ItemClicked += CtxStoresMenu_ItemClicked;
        }

        /// <summary>
        /// Handles both the top menu and the store submenu. A click on a submenu item carries its
        /// folder in Tag, and its OwnerItem names the command.
        /// </summary>
        private void CtxMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (LastHitDate != DateTime.MinValue)
                {
                    var dt = this.LastHitDate;
                    var name = e.ClickedItem.OwnerItem?.Name ?? e.ClickedItem.Name;
                    var folder = e.ClickedItem.Tag as OutlookFolderItem;

                    if (name == dnCtxMenuNewApp.Name)
                    {
                        // Today's time of day on the clicked date, rounded up to the next half
                        // hour. A click at 10:07 gives 10:30 to 11:00.
                        dt = dt.Date.Add(DateTime.Now.TimeOfDay).RoundUp(TimeSpan.FromMinutes(30));
                        OutlookHelper.OpenNewAppointment(dt, dt.AddMinutes(30), false, folder);
                    }
                    else if (name == dnCtxMenuNewAllDay.Name)
                    {
                        var start = dt.Date;
                        // The last second of the day, e.g. 23:59:59.
                        var end = dt.Date.AddDays(1).AddSeconds(-1);
                        OutlookHelper.OpenNewAppointment(start, end, true, folder);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Create Appointment", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Reset whatever the outcome, so a later click cannot reuse an old date.
                this.LastHitDate = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Must run again after the folder settings change. Drag-drop and each command get the
        /// store list as a submenu of their own, only when at least one appointment folder exists.
        /// </summary>
        public void LoadSettings()
        {
            this.dnCtxMenuNewApp.Text = global::Zaltabex.OutlookTodoPane.Properties.Resources.CtxMenuNewApp;
            this.dnCtxMenuNewAllDay.Text = global::Zaltabex.OutlookTodoPane.Properties.Resources.CtxMenuNewAllDay;
            this.ctxStoresMenu.Items.Clear();
            this.dnCtxMenuNewApp.DropDownItems.Clear();
            this.dnCtxMenuNewAllDay.DropDownItems.Clear();
            var folderItems = UIUtil.GetFolderItemsContextList(SettingsStore.Instance.AppointmentFolders, Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem);
            if (folderItems.Count > 0)
            {
                this.ctxStoresMenu.Items.AddRange(folderItems.ToArray());
                // Under Mono a submenu shared by both commands raises neither DropDownItemClicked,
                // and hovering one command closes it, so each command gets copies of the folder items.
                foreach (var command in new[] { dnCtxMenuNewAllDay, dnCtxMenuNewApp })
                {
                    command.DropDownItems.AddRange(folderItems.Select(item => new ToolStripMenuItem(item.Text, item.Image) { Tag = item.Tag }).ToArray());
                }
            }
        }

        private DateTime GetDateNavHitInfoDate(MouseEventArgs e)
        {
            DateTime result = DateTime.MinValue;
            CalendarHitInfo hitInfo = this.GetHitInfo(e);
            if (hitInfo != null)
            {
                result = hitInfo.HitDate;
            }
            return result;
        }

        /// <summary>
        /// Drag coordinates are in screen space, so they are turned into client coordinates before
        /// the hit test.
        /// </summary>
        private DateTime GetDateNavHitInfoDate(DragEventArgs e)
        {
            Point pt = PointToClient(new Point(e.X, e.Y));
            MouseEventArgs me = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, pt.X, pt.Y, 0);
            return GetDateNavHitInfoDate(me);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

            if (DesignMode)
                return;

            drgevent.Effect = DragDropEffects.Link;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            if (DesignMode)
                return;

            DateTime dt = GetDateNavHitInfoDate(drgevent);
            // Only a drag carrying file descriptors and contents, as a dragged mail does, that is
            // over a date is accepted.
            if (drgevent.Data.GetDataPresent("FileGroupDescriptorW")
                && drgevent.Data.GetDataPresent("FileContents") && dt != System.DateTime.MinValue)
            {
                drgevent.Effect = DragDropEffects.Link;
            }
            else
            {
                drgevent.Effect = DragDropEffects.None;
            }

            if (GetHitCell(drgevent.X, drgevent.Y) != null)
            {
                RefreshHotTrackCell(drgevent);
            }
        }

        private void CtxStoresMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var dragEventArgs = ctxStoresMenu.Tag as DragEventArgs;
            var folder = e.ClickedItem.Tag as OutlookFolderItem;
            CreateAppointmentFromEmailDragDrop(dragEventArgs, folder);
        }

        /// <summary>
        /// When there are target calendars, the drop is stored on the menu and the user picks one
        /// first. The appointment is created in CtxStoresMenu_ItemClicked.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            if (DesignMode)
                return;

            HideLastHotTrackCell();
            if (ctxStoresMenu.Items.Count > 0)
            {
                ctxStoresMenu.Tag = drgevent;
                ctxStoresMenu.Show(drgevent.X, drgevent.Y);
                return;
            }

            CreateAppointmentFromEmailDragDrop(drgevent, null);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            if (DesignMode)
                return;

            HideLastHotTrackCell();
        }

        /// <summary>
        /// Reuses the drop point stored in the event args, so the date is the one where the mail
        /// was dropped.
        /// </summary>
        private void CreateAppointmentFromEmailDragDrop(DragEventArgs drgevent, OutlookFolderItem folderItem)
        {
            try
            {
                DateTime dt = GetDateNavHitInfoDate(drgevent);
                if (dt != System.DateTime.MinValue)
                {
                    dt = dt.Date.Add(DateTime.Now.TimeOfDay).RoundUp(TimeSpan.FromMinutes(30));
                    OutlookHelper.OpenNewAppointmentFromSelectedMail(folderItem, dt, dt.AddMinutes(30));
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            try
            {
                Core.DebugTracer.Trace("dateNav_DoubleClick");
                if (!SuspendExecution)
                {
                    OutlookHelper.CalendarGotoDate(OutlookHelper.GetDefaultAppointmentStore(), this.DateTime);
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!SuspendExecution)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    var dt = GetDateNavHitInfoDate(e);
                    if (dt != System.DateTime.MinValue)
                    {
                        this.LastHitDate = dt;
                        ctxMenu.Show(this.PointToScreen(e.Location));
                    }
                }
            }
        }

        #region Drag and Drop Hit Functions

        /// <summary>
        /// Returns null unless the point is over a day number.
        /// </summary>
        DateNavigatorDayNumberCellInfo GetHitCell(int x, int y)
        {
            Point pt = new Point(x, y);
            pt = PointToClient(pt);
            CalendarHitInfo hitInfo = base.GetHitInfo(new MouseEventArgs(MouseButtons.None, 1, pt.X, pt.Y, 0));
            if (hitInfo.HitTest != CalendarHitInfoType.DayNumber) return null;
            return (DateNavigatorDayNumberCellInfo)hitInfo.HitObject;
        }

        void HideLastHotTrackCell()
        {
            if (base.LastHotTrackCell != null)
            {
                base.LastHotTrackCell.IsHighlighted = false;
                base.LastHotTrackCell.Selected = false;
                Invalidate(base.LastHotTrackCell.Bounds);
                base.LastHotTrackCell = null;
            }
        }

        /// <summary>
        /// Repaints both the old and the new highlighted cell in one region, then calls Update so
        /// the change shows during the drag.
        /// </summary>
        void RefreshHotTrackCell(DragEventArgs drgevent)
        {
            Region region = new Region();
            if (base.LastHotTrackCell != null)
            {
                region.Union(base.LastHotTrackCell.Bounds);
                base.LastHotTrackCell.IsHighlighted = false;
                base.LastHotTrackCell.Selected = false;
            }
            DateNavigatorDayNumberCellInfo hotTrackCell = GetHitCell(drgevent.X, drgevent.Y);
            if (hotTrackCell != null)
            {
                hotTrackCell.Selected = true;
                hotTrackCell.IsHighlighted = true;
                region.Union(hotTrackCell.Bounds);
            }
            else
            {
                // Over no day cell, the drop is refused even if the data would be accepted.
                drgevent.Effect = DragDropEffects.None;
            }

            base.LastHotTrackCell = hotTrackCell;
            Invalidate(region);
            region.Dispose();
            Update();
        }

        #endregion
    }
}
