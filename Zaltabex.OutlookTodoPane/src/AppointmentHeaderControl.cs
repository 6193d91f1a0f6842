/*
 * Shows a date header for the appointment list: a date label above a one-pixel rule. The date
 * constructor chains to the parameterless one, so the layout and the shared settings are ready
 * before it formats the date and picks a readable text colour for the given background. Any error
 * is logged, not thrown.
 */
using Zaltabex.OutlookTodoPane.Util;
using System;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane
{
    public partial class AppointmentHeaderControl : UserControl
    {
        public System.Drawing.Color BackgroundColor { get; set; }
        SettingsStore SettingsInstance { get; set; }

        public AppointmentHeaderControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
            SettingsInstance = SettingsStore.Instance;
        }

        public AppointmentHeaderControl(DateTime date, System.Drawing.Color backColor) : this()
        {
            try
            {
                BackgroundColor = backColor;
                this.BackColor = BackgroundColor;
                // With no custom format set, the long date of the current culture is shown.
                if (SettingsInstance.CustomDateFormat == null || string.IsNullOrEmpty(SettingsInstance.CustomDateFormat.FormatString))
                {
                    txtHeader.Text = date.ToLongDateString();
                }
                else
                {
                    txtHeader.Text = date.ToString(SettingsInstance.CustomDateFormat.FormatString, System.Threading.Thread.CurrentThread.CurrentCulture);
                }

                txtHeader.BackColor = BackgroundColor;
                // Backgrounds with a perceived brightness of 151 or less get white text; brighter
                // ones use the configured dark font colour.
                if (Utility.PerceivedBrightness(backColor) <= 151)
                {
                    txtHeader.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    txtHeader.ForeColor = SettingsInstance.DefaultBlackFontColor;
                }

            }
            catch (Exception ex)
            {

                ErrorLogger.Log(ex);
            }
        }
    }
}
