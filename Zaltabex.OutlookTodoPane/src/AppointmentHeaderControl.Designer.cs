using DevExpress.XtraEditors;

namespace Zaltabex.OutlookTodoPane
{
    partial class AppointmentHeaderControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.line = new LabelControl();
            this.txtHeader = new LabelControl();
            this.SuspendLayout();
            // 
            // line
            // 
            this.line.BackColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.line.Dock = System.Windows.Forms.DockStyle.Top;
            this.line.Location = new System.Drawing.Point(0, 13);
            this.line.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.line.Name = "line";
            this.line.Size = new System.Drawing.Size(213, 1);
            this.line.TabIndex = 3;
            // 
            // txtHeader
            // 
            this.txtHeader.AutoSize = true;
            this.txtHeader.BackColor = System.Drawing.Color.Transparent;
            this.txtHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtHeader.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHeader.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.txtHeader.Location = new System.Drawing.Point(0, 0);
            this.txtHeader.Margin = new System.Windows.Forms.Padding(0);
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new System.Drawing.Size(126, 13);
            this.txtHeader.TabIndex = 2;
            this.txtHeader.Text = "Sonntag, 14. April 2013";
            this.txtHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AppointmentHeaderControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.line);
            this.Controls.Add(this.txtHeader);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.Name = "AppointmentHeaderControl";
            this.Size = new System.Drawing.Size(213, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LabelControl txtHeader;
        private LabelControl line;
    }
}
