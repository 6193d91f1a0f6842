// Stand-in for the DevExpress scheduler's DateNavigator (DevExpress.XtraScheduler), its day cells
// (DevExpress.XtraScheduler.Drawing) and hit info (DevExpress.XtraEditors.Calendar): a month calendar
// drawn on a Windows Forms Control, written from MonthCalendarControl and the pane's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraEditors.Calendar
{
    public enum CalendarHitInfoType { Unknown, DayNumber, LeftArrow, RightArrow, TodayButton }

    public class CalendarHitInfo
    {
        internal CalendarHitInfo(CalendarHitInfoType hitTest, DateNavigatorDayNumberCellInfo cell)
        {
            HitTest = hitTest;
            HitObject = cell;
            HitDate = cell?.Date ?? DateTime.MinValue;
        }

        public CalendarHitInfoType HitTest { get; }
        public object HitObject { get; }
        public DateTime HitDate { get; }
    }
}

namespace DevExpress.XtraScheduler.Drawing
{
    public class DateNavigatorDayNumberCellInfo
    {
        internal DateNavigatorDayNumberCellInfo(DateTime date, Rectangle bounds) { Date = date; Bounds = bounds; }
        public DateTime Date { get; }
        public Rectangle Bounds { get; }
        public bool Selected { get; set; }
        public bool IsHighlighted { get; set; }
    }
}

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// Month calendar: a header with the month and arrows, week-day names, six weeks of day numbers
    /// (with week numbers) and an optional Today button. A left click on a day selects it.
    /// </summary>
    public class DateNavigator : Control
    {
        private static readonly Color Accent = Color.FromArgb(0, 114, 198);
        private DateTime dateTime = DateTime.Today, month;
        private DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
        private bool showWeekNumbers = true, showTodayButton = true, highlightSpecialDates = true;
        private WeekNumberRule weekNumberRule;
        private IList<DateTime> specialDates = new List<DateTime>();
        private readonly List<DateNavigatorDayNumberCellInfo> cells = new List<DateNavigatorDayNumberCellInfo>();
        private Rectangle header, leftArrow, rightArrow, todayButton, weekDays;
        private DateTime shownFirst;

        public DateNavigator()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            month = new DateTime(dateTime.Year, dateTime.Month, 1);
            shownFirst = FirstVisibleDate;
        }

        public event EventHandler DateTimeChanged;
        public event EventHandler VisibleDateRangeChanged;

        /// <summary>The selected day; setting another day shows its month and raises DateTimeChanged.</summary>
        public DateTime DateTime
        {
            get => dateTime;
            set
            {
                if (value.Date == dateTime) return;
                dateTime = value.Date;
                month = new DateTime(dateTime.Year, dateTime.Month, 1);
                Changed();
                DateTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public DayOfWeek FirstDayOfWeek { get => firstDayOfWeek; set { firstDayOfWeek = value; Changed(); } }
        public bool ShowWeekNumbers { get => showWeekNumbers; set { showWeekNumbers = value; Changed(); } }
        public WeekNumberRule WeekNumberRule { get => weekNumberRule; set { weekNumberRule = value; Changed(); } }
        public bool ShowTodayButton { get => showTodayButton; set { showTodayButton = value; Changed(); } }
        public bool HighlightSpecialDates { get => highlightSpecialDates; set { highlightSpecialDates = value; Invalidate(); } }
        public IList<DateTime> SpecialDates { get => specialDates; set { specialDates = value ?? new List<DateTime>(); Invalidate(); } }

        public DateTime FirstVisibleDate => month.AddDays(-(((int)month.DayOfWeek - (int)firstDayOfWeek + 7) % 7));
        public DateTime LastVisibleDate => FirstVisibleDate.AddDays(41);

        protected DateNavigatorDayNumberCellInfo LastHotTrackCell { get; set; }

        /// <summary>Relays out the cells and raises VisibleDateRangeChanged when another range is shown.</summary>
        private void Changed()
        {
            LayoutCells();
            Invalidate();
            if (FirstVisibleDate == shownFirst) return;
            shownFirst = FirstVisibleDate;
            VisibleDateRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        private int RowHeight => Font.Height + 6;

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutCells(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); LayoutCells(); }

        private void LayoutCells()
        {
            cells.Clear();
            LastHotTrackCell = null;
            int rowH = RowHeight, w = ClientSize.Width - 8;
            int todayH = showTodayButton ? rowH + 6 : 0;
            // Day rows share the height left under the header and the week-day names.
            int dayH = Math.Max(rowH, (ClientSize.Height - 2 * rowH - 8 - todayH) / 6);
            float colW = w / (7 + (showWeekNumbers ? 0.9f : 0f));
            int left = 4 + (showWeekNumbers ? (int)(colW * 0.9f) : 0);
            header = new Rectangle(4, 2, w, rowH);
            leftArrow = new Rectangle(4, 2, rowH, rowH);
            rightArrow = new Rectangle(header.Right - rowH, 2, rowH, rowH);
            weekDays = new Rectangle(4, header.Bottom + 2, w, rowH);
            var first = FirstVisibleDate;
            for (int i = 0; i < 42; i++)
            {
                int x = left + (int)(i % 7 * colW), y = weekDays.Bottom + 2 + i / 7 * dayH;
                cells.Add(new DateNavigatorDayNumberCellInfo(first.AddDays(i), new Rectangle(x, y, (int)colW, dayH)));
            }
            int bottom = weekDays.Bottom + 2 + 6 * dayH;
            todayButton = showTodayButton ? new Rectangle(ClientSize.Width / 2 - 40, bottom + 3, 80, rowH) : Rectangle.Empty;
        }

        public CalendarHitInfo GetHitInfo(MouseEventArgs e)
        {
            var cell = cells.Find(c => c.Bounds.Contains(e.Location));
            if (cell != null) return new CalendarHitInfo(CalendarHitInfoType.DayNumber, cell);
            var type = leftArrow.Contains(e.Location) ? CalendarHitInfoType.LeftArrow
                : rightArrow.Contains(e.Location) ? CalendarHitInfoType.RightArrow
                : todayButton.Contains(e.Location) ? CalendarHitInfoType.TodayButton : CalendarHitInfoType.Unknown;
            return new CalendarHitInfo(type, null);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var hit = GetHitInfo(e);
                switch (hit.HitTest)
                {
                    case CalendarHitInfoType.DayNumber: DateTime = hit.HitDate; break;
                    case CalendarHitInfoType.TodayButton: DateTime = DateTime.Today; break;
                    case CalendarHitInfoType.LeftArrow: month = month.AddMonths(-1); Changed(); break;
                    case CalendarHitInfoType.RightArrow: month = month.AddMonths(1); Changed(); break;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var cell = GetHitInfo(e).HitObject as DateNavigatorDayNumberCellInfo;
            if (cell == LastHotTrackCell) return;
            if (LastHotTrackCell != null) LastHotTrackCell.IsHighlighted = false;
            if (cell != null) cell.IsHighlighted = true;
            LastHotTrackCell = cell;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (LastHotTrackCell != null) LastHotTrackCell.IsHighlighted = false;
            LastHotTrackCell = null;
            Invalidate();
        }

        private int WeekOfYear(DateTime weekStart)
        {
            var culture = CultureInfo.CurrentCulture;
            var rule = weekNumberRule == WeekNumberRule.FirstDay ? CalendarWeekRule.FirstDay
                : weekNumberRule == WeekNumberRule.FirstFullWeek ? CalendarWeekRule.FirstFullWeek
                : weekNumberRule == WeekNumberRule.FirstFourDayWeek ? CalendarWeekRule.FirstFourDayWeek
                : culture.DateTimeFormat.CalendarWeekRule;
            // The day that decides the week's year under the rule: a week holding 1 January is week 1
            // (FirstDay), a week with at least four days in the new year is week 1 (FirstFourDayWeek).
            var day = weekStart.AddDays(rule == CalendarWeekRule.FirstDay ? 6 : rule == CalendarWeekRule.FirstFourDayWeek ? 3 : 0);
            return culture.Calendar.GetWeekOfYear(day, rule, firstDayOfWeek);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (cells.Count == 0) LayoutCells();
            var g = e.Graphics;
            var center = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            var grey = SystemColors.GrayText;
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, month.ToString("MMMM yyyy"), bold, header, ForeColor, center);
                DrawArrow(g, leftArrow, -1);
                DrawArrow(g, rightArrow, 1);

                var names = CultureInfo.CurrentCulture.DateTimeFormat.ShortestDayNames;
                for (int i = 0; i < 7; i++)
                {
                    var r = cells[i].Bounds;
                    TextRenderer.DrawText(g, names[((int)firstDayOfWeek + i) % 7], Font, new Rectangle(r.X, weekDays.Y, r.Width, weekDays.Height), ForeColor, center);
                }
                g.DrawLine(SystemPens.ControlDark, 4, weekDays.Bottom, weekDays.Right, weekDays.Bottom);

                var special = new HashSet<DateTime>();
                if (highlightSpecialDates)
                    foreach (var d in specialDates) special.Add(d.Date);
                foreach (var c in cells)
                {
                    var r = c.Bounds;
                    bool today = c.Date == DateTime.Today, selected = c.Selected || c.Date == dateTime;
                    var back = today ? Accent : selected ? Color.FromArgb(204, 228, 247) : c.IsHighlighted ? Color.FromArgb(229, 241, 251) : Color.Empty;
                    if (!back.IsEmpty)
                        using (var b = new SolidBrush(back)) g.FillRectangle(b, Rectangle.Inflate(r, -1, -1));
                    if (today && selected)
                        g.DrawRectangle(Pens.Navy, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
                    var fore = today ? Color.White : c.Date.Month != month.Month ? grey : ForeColor;
                    TextRenderer.DrawText(g, c.Date.Day.ToString(), special.Contains(c.Date) ? bold : Font, r, fore, center);
                }
                if (showWeekNumbers)
                {
                    int x = cells[0].Bounds.X - 2;
                    for (int row = 0; row < 6; row++)
                    {
                        var r = cells[row * 7].Bounds;
                        TextRenderer.DrawText(g, WeekOfYear(cells[row * 7].Date).ToString(), Font, new Rectangle(4, r.Y, x - 4, r.Height), grey, center);
                    }
                    g.DrawLine(SystemPens.ControlDark, x, cells[0].Bounds.Y, x, cells[41].Bounds.Bottom);
                }
                if (showTodayButton)
                {
                    g.DrawRectangle(SystemPens.ControlDark, todayButton.X, todayButton.Y, todayButton.Width - 1, todayButton.Height - 1);
                    TextRenderer.DrawText(g, "Today", Font, todayButton, ForeColor, center);
                }
            }
        }

        private void DrawArrow(Graphics g, Rectangle r, int dir)
        {
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx + 3 * dir, cy), new Point(cx - 2 * dir, cy - 5), new Point(cx - 2 * dir, cy + 5) });
        }
    }
}
