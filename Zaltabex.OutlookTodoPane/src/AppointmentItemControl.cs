/*
 * Draws one appointment as a row: start time, busy-status icon, category colour swatch and
 * subject, plus a second line when there is a location. The appointment constructor chains to the
 * parameterless one, then calls SetTime, AdjustControls, InitializeToolTip and SetBackgroundColor
 * in that order, because each step relies on sizes or controls set up by the one before. Hovering
 * the row or any label switches to a fixed highlight colour, leaving restores the stored
 * background, and a double-click opens the appointment.
 */
using DevExpress.XtraEditors;
using Zaltabex.OutlookTodoPane.Util;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane
{

    public partial class AppointmentItemControl : UserControl
    {
        /// <summary>
        /// Stays null unless the appointment has a location, so every use checks it first or
        /// repeats the same location test.
        /// </summary>
        LabelControl lblLocation;
        /// <summary>
        /// SetBackgroundColor compares against this so that full-width category colouring never
        /// replaces the hover highlight.
        /// </summary>
        readonly System.Drawing.Color HighlightColor = System.Drawing.Color.FromArgb(205, 230, 247);
        SimpleAppointment Appointment { get; set; }
        OutlookFolderItem FolderItem { get; set; }
        /// <summary>
        /// Resting colour, put back by CommonMouseLeave.
        /// </summary>
        public Color BackgroundColor { get; set; }
        public AppointmentItemControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
            lblLocation = null;
        }

        /// <summary>
        /// Lays the row out left to right from the right edge of the time label: busy icon,
        /// category swatch, then the subject in the remaining width. It must run after SetTime so
        /// that txtTime already has its fixed size.
        /// </summary>
        void AdjustControls()
        {
            int ctrlHeight = txtTime.Height;
            // The x position where the next control starts.
            int currentLeft = txtTime.Right;

            // Centres the 15-pixel icons in the time label's height; a height of 19 gives (19 -
            // 15) / 2 = 2.
            int busyControlTop = (int)Math.Round((ctrlHeight - 15.0) / 2, 0);
            busyState.Top = busyControlTop;
            busyState.Left = currentLeft;
            busyState.Height = 15;

            currentLeft += busyState.Width;

            //category
            category.Top = busyControlTop;
            category.Left = currentLeft;
            category.Height = 15;
            currentLeft += category.Width;

            txtText.Left = currentLeft;
            txtText.Height = ctrlHeight;
            txtText.Width = this.Width - currentLeft;

            EnsureLocationControl();
        }

        /// <summary>
        /// Adds a label under the subject that copies its position, size, font and alignment and
        /// uses the same hover and double-click handlers; with no location nothing is created.
        /// </summary>
        void EnsureLocationControl()
        {
            if (!string.IsNullOrEmpty(Appointment.Location))
            {
                lblLocation = new LabelControl();
                lblLocation.Top = txtText.Top + txtText.Height;
                lblLocation.Name = "lblLocation";
                lblLocation.Width = txtText.Width;
                lblLocation.Height = txtText.Height;
                lblLocation.Left = txtText.Left;
                lblLocation.Anchor = txtText.Anchor;
                lblLocation.Font = txtText.Font;
                lblLocation.AutoEllipsis = txtText.AutoEllipsis;
                lblLocation.BackColor = BackgroundColor;
                lblLocation.Margin = txtText.Margin;
                lblLocation.TextAlign = txtText.TextAlign;
                lblLocation.DoubleClick += CommonDoubleClick;
                lblLocation.MouseLeave += CommonMouseLeave;
                lblLocation.MouseHover += CommonMouseHover;
                this.Controls.Add(lblLocation);
            }
        }

        /// <summary>
        /// Measures the label with 11:59 in the short time format, turns AutoSize off to keep that
        /// size, and only then writes the real start time, so the column width does not depend on
        /// the actual time.
        /// </summary>
        void SetTime()
        {
            txtTime.Left = 5;
            txtTime.Text = DateTime.Now.Date.AddHours(11).AddMinutes(59).ToShortTimeString();
            int savedHeight = txtTime.Height;
            int savedWidth = txtTime.Width;
            txtTime.AutoSize = false;
            txtTime.Height = savedHeight;
            txtTime.Width = savedWidth;

            txtTime.Text = Appointment.Start.ToShortTimeString();
        }

        public AppointmentItemControl(SimpleAppointment appointment, Color backColor) : this()
        {
            try
            {
                Appointment = appointment;
                // Folder matching both entry ID and store ID, or null if none matches; OnPaint and
                // SetBackgroundColor handle null.
                FolderItem = SettingsStore.Instance.AppointmentFolders.Find(p => p.EntryId == Appointment.FolderID && p.StoreId == Appointment.StoreID);
                BackgroundColor = backColor;
                SetTime();
                AdjustControls();
                txtText.UseMnemonic = false;
                txtText.Text = Appointment.Subject;
                // Same test as EnsureLocationControl, so lblLocation exists here.
                if (!string.IsNullOrEmpty(Appointment.Location))
                {
                    lblLocation.Text = Appointment.Location;
                }

                // The busy status is used directly as an image index into the designer list, whose
                // five keys run free, tentative, busy, out of office, working elsewhere.
                busyState.ImageIndex = (int)Appointment.BusyStatus;


                if (Appointment.IsAllDay)
                {
                    // The hidden label keeps its width, so the icons and subject stay aligned with
                    // timed rows.
                    txtTime.Visible = false;
                }

                InitializeToolTip();
                SetBackgroundColor(BackgroundColor);
                this.BorderStyle = BorderStyle.None;

            }
            catch (Exception ex)
            {

                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// Paints a 4-pixel bar in the folder colour along the left edge. White counts as no
        /// colour, and rows whose folder was not found get no bar.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                if (FolderItem != null && FolderItem.FolderColor != Color.White && this.Height > 0)
                {
                    SolidBrush brush = new SolidBrush(FolderItem.FolderColor);
                    e.Graphics.FillRectangle(brush, new Rectangle(0, 0, 4, this.Height));
                    brush.Dispose();
                }
            }
            catch (Exception ex)
            {

                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// Builds the text from the time span, subject, location and at most 80 body characters,
        /// then puts it on the row and on each label.
        /// </summary>
        void InitializeToolTip()
        {
            try
            {
                string toolTipText = "";
                string sTime = "";
                // End minus one minute is the last moment covered; an all-day item from 14 April
                // 00:00 to 15 April 00:00 counts as a single day.
                if (Appointment.Start.Date != Appointment.End.AddMinutes(-1).Date)
                {
                    if (Appointment.IsAllDay)
                    {
                        // The end date shown is the last included day.
                        sTime = string.Format("{0} - {1}\n", Appointment.Start.ToShortDateString(), Appointment.End.AddMinutes(-1).ToShortDateString());
                    }
                    else
                    {
                        sTime = string.Format("{0} {1} - {2} {3}\n", Appointment.Start.ToShortDateString(), Appointment.Start.ToShortTimeString(), Appointment.End.ToShortDateString(), Appointment.End.ToShortTimeString());
                    }
                }
                else
                {
                    sTime = string.Format("{0}-{1} ", Appointment.Start.ToShortTimeString(), Appointment.End.ToShortTimeString());
                }

                // A single-day all-day item shows only its subject, so the time range built above
                // is dropped.
                if (Appointment.IsAllDay && Appointment.Start.Date == Appointment.End.AddMinutes(-1).Date)
                {
                    toolTipText = Appointment.Subject;
                }
                else
                {
                    toolTipText = string.Format("{0}{1}", sTime, Appointment.Subject);

                }

                if (!string.IsNullOrEmpty(Appointment.Location))
                {
                    toolTipText += "\n" + Appointment.Location;
                }

                if (!string.IsNullOrEmpty(Appointment.BodyText))
                {
                    if (Appointment.BodyText.Length > 80)
                    {
                        // Longer bodies are cut to their first 80 characters and end with an
                        // ellipsis.
                        toolTipText += string.Format("\n\n{0}...", Appointment.BodyText.Substring(0, 80));
                    }
                    else
                    {
                        toolTipText = toolTipText + "\n\n" + Appointment.BodyText;
                    }
                }
                toolTip.IsBalloon = false;
                toolTip.SetToolTip(this, toolTipText);
                toolTip.SetToolTip(txtText, toolTipText);
                toolTip.SetToolTip(txtTime, toolTipText);
                if (lblLocation != null)
                {
                    toolTip.SetToolTip(lblLocation, toolTipText);
                }
            }
            catch (Exception ex)
            {

                ErrorLogger.Log(ex);
            }
        }
        /// <summary>
        /// With categories, the swatch takes the colour CategoryCache gives for the category names,
        /// looked up in the folder's store when the folder is known. If full-width drawing is on
        /// and this is not the hover colour, the whole row takes that colour too. Without
        /// categories, the swatch matches the row.
        /// </summary>
        void SetBackgroundColor(Color color)
        {
            try
            {
                this.BackColor = color;
                if (!string.IsNullOrEmpty(Appointment.Categories))
                {
                    if (FolderItem == null)
                    {
                        category.BackColor = CategoryCache.GetColorFromName(null, Appointment.Categories, color);
                    }
                    else
                    {
                        category.BackColor = CategoryCache.GetColorFromName(FolderItem.StoreId, Appointment.Categories, color);
                    }

                    if (SettingsStore.Instance.DrawCategoryFullWidth && !color.Equals(HighlightColor))
                    {
                        this.BackColor = category.BackColor;
                    }
                }
                else
                {
                    category.BackColor = this.BackColor;
                }
                // Children copy this.BackColor, not the argument, so they follow the category
                // override.
                txtTime.BackColor = this.BackColor;
                txtText.BackColor = this.BackColor;
                busyState.BackColor = this.BackColor;
                if (lblLocation != null)
                {
                    lblLocation.BackColor = this.BackColor;
                }

                // Text turns white on backgrounds with a brightness of 151 or less.
                if (Utility.PerceivedBrightness(this.BackColor) <= 151)
                {
                    this.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    this.ForeColor = SettingsStore.Instance.DefaultBlackFontColor;
                }
            }
            catch (Exception ex)
            {

                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// The designer also wires this to every label, because the mouse over a child label raises
        /// its events on that label, not on the row.
        /// </summary>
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
            // Failures while opening are logged and not passed out of the event handler.
            try
            {
                OutlookHelper.OpenAppointment(Appointment);
            }
            catch (System.Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }
    }
}
