using System.Drawing;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane
{
    /// <summary>
    /// Asks whether to open the whole series of a recurring appointment or only this occurrence.
    /// </summary>
    public class OpenRecurringAppointmentDialog : Form
    {
        /// <summary>
        /// Checked by default, so OK without a change opens only the occurrence.
        /// </summary>
        private readonly RadioButton rbOccurrence = new RadioButton() { Text = "Open this occurrence.", Checked = true, AutoSize = true, Location = new Point(24, 40) };
        private readonly RadioButton rbSeries = new RadioButton() { Text = "Open the series.", AutoSize = true, Location = new Point(24, 64) };

        /// <summary>
        /// True when the user chose the series.
        /// </summary>
        public bool OpenRecurring => rbSeries.Checked;

        public OpenRecurringAppointmentDialog()
        {
            Button btnOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(112, 100, 75, 23) };
            Button btnCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(193, 100, 75, 23) };

            Text = "Open Recurring Item";
            ClientSize = new Size(280, 135);
            Controls.AddRange(new Control[] { new Label() { Text = "This is one appointment in a series. What do you want to open?", Bounds = new Rectangle(12, 8, 256, 30) }, rbOccurrence, rbSeries, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // Enter confirms and Esc cancels. The buttons' DialogResult closes the form, so no
            // click handlers are needed.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
