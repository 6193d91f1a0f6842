/*
 * Draws a header strip docked to the top of its container, showing an icon and a bold caption. The
 * second constructor sets the background and then picks a light or dark text color so the caption
 * stays readable on that background.
 */
using System.Drawing;
using System.Windows.Forms;
using Zaltabex.OutlookTodoPane.Util;

namespace Zaltabex.OutlookTodoPane
{
    public class TaskHeaderControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        private LabelControl txtHeaderText;
        private LabelControl ico;

        /// <remarks>
        /// Required for Windows.Forms Class Composition Designer support
        /// </remarks>
        public TaskHeaderControl()
        {
            //This call is required by the Windows.Forms designer.
            InitializeComponent();
            // Docking to the top makes several headers and task rows stack vertically in their
            // parent.
            Dock = DockStyle.Top;
        }

        public TaskHeaderControl(string text, Color backColor) : this()
        {
            txtHeaderText.Text = text;
            BackColor = backColor;
            // The caption label is given the same background so it blends into the strip rather
            // than showing its designer default.
            txtHeaderText.BackColor = backColor;
            // A brightness of 151 or lower gives white text; 152 or higher uses the dark default
            // from the shared settings store.
            if (backColor.PerceivedBrightness() <= 151)
            {
                ForeColor = Color.White;
            }
            else
            {
                ForeColor = SettingsStore.Instance.DefaultBlackFontColor;
            }
        }

        /// <remarks>
        /// Clean up any resources being used.
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ico = new LabelControl();
            this.txtHeaderText = new LabelControl();
            this.SuspendLayout();
            // 
            // ico
            // 
            this.ico.Image = global::Zaltabex.OutlookTodoPane.Properties.Resources.defaultTaskDateState;
            this.ico.Location = new System.Drawing.Point(2, 2);
            this.ico.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ico.Name = "ico";
            this.ico.Size = new System.Drawing.Size(20, 20);
            this.ico.TabIndex = 1;
            // 
            // txtHeaderText
            // 
            this.txtHeaderText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHeaderText.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHeaderText.Location = new System.Drawing.Point(32, 0);
            this.txtHeaderText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txtHeaderText.Name = "txtHeaderText";
            this.txtHeaderText.Size = new System.Drawing.Size(177, 23);
            this.txtHeaderText.TabIndex = 0;
            this.txtHeaderText.Text = "Heute";
            this.txtHeaderText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TaskHeaderControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.ico);
            this.Controls.Add(this.txtHeaderText);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TaskHeaderControl";
            this.Size = new System.Drawing.Size(209, 23);
            this.ResumeLayout(false);

        }
    }
}
