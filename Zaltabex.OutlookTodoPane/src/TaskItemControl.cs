/*
 * Shows one task as a row with a flag icon, a category strip, the subject and, when the setting is
 * on, a due-date line beneath it. The task constructor lays out the subject beside the category
 * label and creates the due-date label. It then applies the background and finally the overdue
 * font color, in that order, because the later steps read controls and colors the earlier ones
 * set. Hovering the row repaints it in a highlight color, and leaving restores the stored
 * background. Left-clicking the flag completes the task in Outlook, right-clicking offers a rename
 * menu, and double-clicking opens the item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zaltabex.OutlookTodoPane.Core;
using Zaltabex.OutlookTodoPane.Properties;
using Zaltabex.OutlookTodoPane.Util;

namespace Zaltabex.OutlookTodoPane
{
    public class TaskItemControl : UserControl
    {
        /// <summary>
        /// Set once Outlook confirms the close, so the flag hover handlers stop swapping the
        /// completed icon back to the open ones.
        /// </summary>
        protected bool TaskClosed;
        /// <summary>
        /// Hover color; SetBackgroundColor compares against it so the full-width category color is
        /// not applied while the row is highlighted.
        /// </summary>
        private readonly Color HighlightColor = Color.FromArgb(205, 230, 247);
        private LabelControl txtDueDate;
        private System.ComponentModel.IContainer components;

        private LabelControl txtText;
        private LabelControl lblCategory;
        private Label icoTaskFlag;
        private ToolTip toolTip;
        private ContextMenuStrip ctxMenu;
        private ToolStripMenuItem menuRenameItem;

        /// <summary>
        /// The resting background that mouse-leave restores; hovering passes HighlightColor
        /// directly and never overwrites this value.
        /// </summary>
        public Color BackgroundColor { get; set; }

        public SimpleTask TaskItem { get; protected set; }

        public TaskItemControl()
        {
            InitializeComponent();
            Dock = DockStyle.Top;
            // The due-date label exists only for dated tasks when the setting is on, so every
            // later use checks it for null.
            txtDueDate = null;
        }

        public TaskItemControl(SimpleTask task, Color backColor) : this()
        {
            // Any failure here is logged, and the row stays in whatever partly built state it
            // reached.
            try
            {
                ctxMenu.Renderer = new Outlook2013ToolstripRendere();
                BackgroundColor = backColor;
                TaskItem = task;
                // Auto-sizing before the text is set lets the subject label take its measured
                // height, which AdjustControls then reads and freezes.
                txtText.AutoSize = true;
                txtText.UseMnemonic = false; // use char '&' in text
                txtText.Text = TaskItem.Subject;
                AdjustControls();
                SetBackgroundColor(BackgroundColor);
                AdjustFontColor();
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                // White means no folder color, so no stripe is drawn; otherwise a 4-pixel bar is
                // painted down the left edge.
                if (TaskItem.FolderColor != Color.White && Height > 0)
                {
                    // draw custom folder color
                    var solidBrush = new SolidBrush(TaskItem.FolderColor);
                    e.Graphics.FillRectangle(solidBrush, 0, 0, 4, Height);
                    solidBrush.Dispose();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// Only dates are compared, so a task due yesterday at 18:00 or today at 23:00 turns red,
        /// while one due tomorrow does not. Dark backgrounds get a light red and light ones a dark
        /// red. The due-date label copies the subject's color.
        /// </summary>
        private void AdjustFontColor()
        {
            if (SettingsStore.Instance.TasksOverdueRedColor)
            {
                if (TaskItem.DueDate.HasValue)
                {
                    if (TaskItem.DueDate.Value.Date <= DateTime.Now.Date)
                    {
                        if (BackColor.PerceivedBrightness() <= 151)
                        {
                            txtText.ForeColor = Color.FromArgb(248, 154, 154);
                        }
                        else
                        {
                            txtText.ForeColor = Color.FromArgb(217, 13, 13);
                        }

                        if (txtDueDate != null)
                        {
                            txtDueDate.ForeColor = txtText.ForeColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The auto-sized height is captured first, then auto-size is turned off so the subject can
        /// fill the width to the right of the category label. For example, a category label at left
        /// 4 with width 6 puts the subject at left 10 with width Width minus 10.
        /// </summary>
        private void AdjustControls()
        {
            int height = txtText.Height;
            int left = lblCategory.Left + lblCategory.Width;

            txtText.Top = 0;
            txtText.AutoSize = false;
            txtText.Height = height;
            txtText.Left = left;
            txtText.Width = Width - left;

            // create due date control below the subject
            EnsureDueDateControl();
        }

        /// <summary>
        /// Seconds are ignored, so a due time of exactly midnight counts as no time and only the
        /// date is shown; a null date returns false.
        /// </summary>
        private bool DateHasTimeComponent(DateTime? date)
        {
            if (date != null)
            {
                return (date.Value.Hour != 0 || date.Value.Minute != 0);
            }

            return false;
        }

        /// <summary>
        /// The label copies the subject's geometry, one subject-height lower, and is wired to the
        /// same hover and double-click handlers so it behaves like the rest of the row. Its text is
        /// the short date followed by the short time, or by a trailing space when there is no time.
        /// </summary>
        private void EnsureDueDateControl()
        {
            if (SettingsStore.Instance.ShowTaskDueDate)
            {
                if (TaskItem.DueDate != null)
                {
                    txtDueDate = new LabelControl()
                    {
                        Top = txtText.Top + txtText.Height, Left = txtText.Left, Width = txtText.Width,
                        Height = txtText.Height, Name = "txtDueDate", Anchor = txtText.Anchor,
                        AutoEllipsis = true, BackColor = BackgroundColor,
                        Margin = txtText.Margin, TextAlign = txtText.TextAlign,
                        Text = string.Format("{0} {1}", TaskItem.DueDate.Value.ToShortDateString(), DateHasTimeComponent(TaskItem.DueDate) ? TaskItem.DueDate.Value.ToShortTimeString() : "")
                    };

                    txtDueDate.DoubleClick += CommonDoubleClick;
                    txtDueDate.MouseLeave += CommonMouseLeave;
                    txtDueDate.MouseHover += CommonMouseHover;

                    Controls.Add(txtDueDate);
                }
            }
        }

        /// <summary>
        /// Uses a plain rectangular tooltip with empty text on the row, the subject and the
        /// due-date label if present.
        /// </summary>
        private void InitializeToolTip()
        {
            try
            {
                string toolTipText = "";

                toolTip.IsBalloon = false;
                toolTip.SetToolTip(this, toolTipText);
                toolTip.SetToolTip(txtText, toolTipText);
                
                if (txtDueDate != null)
                {
                    toolTip.SetToolTip(txtDueDate, toolTipText);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// With categories, the strip color comes from the category cache for this store, with the
        /// passed color supplied to that call. When full-width drawing is on and the row is not
        /// highlighted, the whole row takes that color. The result is copied to the text labels,
        /// and the row's font color follows the same 151 brightness threshold as the header.
        /// </summary>
        private void SetBackgroundColor(Color color)
        {
            try
            {
                BackColor = color;
                if (!string.IsNullOrEmpty(TaskItem.Categories))
                {
                    // set color based on category color value
                    lblCategory.BackColor = CategoryCache.GetColorFromName(TaskItem.StoreID, TaskItem.Categories, color);
                    if (SettingsStore.Instance.DrawTaskCategoryFullWidth && color != HighlightColor)
                    {
                        BackColor = lblCategory.BackColor;
                    }
                }
                else
                {
                    lblCategory.BackColor = BackColor;
                }

                txtText.BackColor = BackColor;
                if (txtDueDate != null)
                {
                    txtDueDate.BackColor = BackColor;
                }

                if (BackColor.PerceivedBrightness() <= 151)
                {
                    ForeColor = Color.White;
                }
                else
                {
                    ForeColor = SettingsStore.Instance.DefaultBlackFontColor;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        private void CommonMouseHover(object sender, EventArgs e)
        {
            SetBackgroundColor(HighlightColor);
        }

        private void CommonMouseLeave(object sender, EventArgs e)
        {
            SetBackgroundColor(BackgroundColor);
        }

        private void CommonDoubleClick(object sender, EventArgs e)
        {
            // Opens the item in Outlook by store, entry ID and message class.
            OutlookHelper.DisplayObject(TaskItem.StoreID, TaskItem.EntryID, TaskItem.MessageClass);
        }

        private void icoTaskFlag_MouseEnter(object sender, EventArgs e)
        {
            if (!TaskClosed)
            {
                icoTaskFlag.Image = Resources.defaultTaskDateState_Hover;
            }
        }

        private void icoTaskFlag_MouseLeave(object sender, EventArgs e)
        {
            if (!TaskClosed)
            {
                icoTaskFlag.Image = Resources.defaultTaskDateState;
            }
        }

        private void CloseTask()
        {
            DebugTracer.Trace($"Mark task \"{TaskItem.Subject}\" as completed");
            // Nothing changes locally unless Outlook reports success; a failure is only traced.
            if (OutlookHelper.CloseTask(TaskItem.EntryID, TaskItem.MessageClass, TaskItem.StoreID))
            {
                TaskClosed = true;
                icoTaskFlag.Image = Resources.taskCompletedState;

                DebugTracer.Trace("task closed, remove taskitem from list");
                // The row is removed only when its grandparent is a TasksListControl, meaning it
                // sits in an inner panel of the list; otherwise it stays visible with the
                // completed icon.
                if (Parent != null && Parent.Parent != null)
                {
                    if (Parent.Parent is TasksListControl list)
                        Parent.Controls.Remove(this);
                    else
                        DebugTracer.Trace("parent object is not a TasksListControl");
                }
                else
                {
                    DebugTracer.Trace("parent object is null");
                }
            }
            else
            {
                DebugTracer.Trace("close task FAILED");
            }
        }

        private void icoTaskFlag_MouseClick(object sender, MouseEventArgs e)
        {
            // Left click completes the task; right click opens the context menu at the click
            // point, relative to the icon.
            if (e.Button == MouseButtons.Left)
                CloseTask();
            else if (e.Button == MouseButtons.Right)
            {
                ctxMenu.Show(icoTaskFlag, e.X, e.Y);
            }
        }

        private void menuRenameItem_Click(object sender, EventArgs e)
        {
            // The input box is prefilled with the current subject; a cancel or an empty result
            // leaves both Outlook and the label unchanged.
            string title = TaskItem.Subject;

            if (Util.Utility.ShowInputBox(Resources.RenameTask, Resources.Subject, ref title) == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(title))
                {
                    // Outlook is updated before the label, so the label shows the new title only
                    // after the call to SetTaskSubject.
                    OutlookHelper.SetTaskSubject(TaskItem.MessageClass, TaskItem.EntryID, TaskItem.StoreID, title);
                    txtText.Text = title;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The tooltip and context menu are registered in components by InitializeComponent, so
            // disposing it releases them.
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskItemControl));
            this.icoTaskFlag = new System.Windows.Forms.Label();
            this.lblCategory = new LabelControl();
            this.txtText = new LabelControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuRenameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // icoTaskFlag
            // 
            resources.ApplyResources(this.icoTaskFlag, "icoTaskFlag");
            this.icoTaskFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.icoTaskFlag.Image = Resources.defaultTaskDateState;
            this.icoTaskFlag.Name = "icoTaskFlag";
            this.toolTip.SetToolTip(this.icoTaskFlag, resources.GetString("icoTaskFlag.ToolTip"));
            this.icoTaskFlag.MouseClick += new System.Windows.Forms.MouseEventHandler(this.icoTaskFlag_MouseClick);
            this.icoTaskFlag.MouseEnter += new System.EventHandler(this.icoTaskFlag_MouseEnter);
            this.icoTaskFlag.MouseLeave += new System.EventHandler(this.icoTaskFlag_MouseLeave);
            // 
            // lblCategory
            // 
            resources.ApplyResources(this.lblCategory, "lblCategory");
            this.lblCategory.BackColor = System.Drawing.Color.Transparent;
            this.lblCategory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCategory.Name = "lblCategory";
            this.toolTip.SetToolTip(this.lblCategory, resources.GetString("lblCategory.ToolTip"));
            // 
            // txtText
            // 
            resources.ApplyResources(this.txtText, "txtText");
            this.txtText.AutoEllipsis = true;
            this.txtText.BackColor = System.Drawing.Color.Transparent;
            this.txtText.Name = "txtText";
            this.toolTip.SetToolTip(this.txtText, resources.GetString("txtText.ToolTip"));
            this.txtText.DoubleClick += new System.EventHandler(this.CommonDoubleClick);
            this.txtText.MouseLeave += new System.EventHandler(this.CommonMouseLeave);
            this.txtText.MouseHover += new System.EventHandler(this.CommonMouseHover);
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.SystemColors.Window;
            this.toolTip.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            // 
            // ctxMenu
            // 
            resources.ApplyResources(this.ctxMenu, "ctxMenu");
            this.ctxMenu.BackColor = System.Drawing.SystemColors.Window;
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRenameItem});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ctxMenu.ShowCheckMargin = true;
            this.ctxMenu.ShowImageMargin = false;
            this.toolTip.SetToolTip(this.ctxMenu, resources.GetString("ctxMenu.ToolTip"));
            // 
            // menuRenameItem
            // 
            resources.ApplyResources(this.menuRenameItem, "menuRenameItem");
            this.menuRenameItem.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.menuRenameItem.Name = "menuRenameItem";
            this.menuRenameItem.Click += new System.EventHandler(this.menuRenameItem_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.icoTaskFlag);
            this.Controls.Add(this.txtText);
            this.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.Name = "TaskItemControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.DoubleClick += new System.EventHandler(this.CommonDoubleClick);
            this.MouseLeave += new System.EventHandler(this.CommonMouseLeave);
            this.MouseHover += new System.EventHandler(this.CommonMouseHover);
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
