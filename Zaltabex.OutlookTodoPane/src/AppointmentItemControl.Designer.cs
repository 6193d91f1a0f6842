using DevExpress.XtraEditors;

namespace Zaltabex.OutlookTodoPane
{
    partial class AppointmentItemControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppointmentItemControl));
            this.busyStateImages = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.busyState = new LabelControl();
            this.txtText = new LabelControl();
            this.txtTime = new LabelControl();
            this.category = new LabelControl();
            this.SuspendLayout();
            // 
            // busyStateImages
            // 
            this.busyStateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("busyStateImages.ImageStream")));
            this.busyStateImages.TransparentColor = System.Drawing.Color.Transparent;
            this.busyStateImages.Images.SetKeyName(0, "olFree.jpg");
            this.busyStateImages.Images.SetKeyName(1, "olTentative.jpg");
            this.busyStateImages.Images.SetKeyName(2, "olBusy.jpg");
            this.busyStateImages.Images.SetKeyName(3, "olOutOfOffice.jpg");
            this.busyStateImages.Images.SetKeyName(4, "olWorkingElsewhere.jpg");
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.SystemColors.Window;
            this.toolTip.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            // 
            // busyState
            // 
            this.busyState.ImageIndex = 2;
            this.busyState.ImageList = this.busyStateImages;
            this.busyState.Location = new System.Drawing.Point(35, 2);
            this.busyState.Margin = new System.Windows.Forms.Padding(0);
            this.busyState.Name = "busyState";
            this.busyState.Size = new System.Drawing.Size(6, 15);
            this.busyState.TabIndex = 3;
            // 
            // txtText
            // 
            this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtText.AutoEllipsis = true;
            this.txtText.BackColor = System.Drawing.Color.Transparent;
            this.txtText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtText.Location = new System.Drawing.Point(50, 0);
            this.txtText.Margin = new System.Windows.Forms.Padding(0);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(136, 19);
            this.txtText.TabIndex = 2;
            this.txtText.Text = "Abendessen mit Kollegen";
            this.txtText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtText.DoubleClick += new System.EventHandler(this.CommonDoubleClick);
            this.txtText.MouseLeave += new System.EventHandler(this.CommonMouseLeave);
            this.txtText.MouseHover += new System.EventHandler(this.CommonMouseHover);
            // 
            // txtTime
            // 
            this.txtTime.AutoSize = true;
            this.txtTime.BackColor = System.Drawing.Color.Transparent;
            this.txtTime.Location = new System.Drawing.Point(0, 0);
            this.txtTime.Margin = new System.Windows.Forms.Padding(0);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(19, 13);
            this.txtTime.TabIndex = 1;
            this.txtTime.Text = "17";
            this.txtTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtTime.DoubleClick += new System.EventHandler(this.CommonDoubleClick);
            this.txtTime.MouseLeave += new System.EventHandler(this.CommonMouseLeave);
            this.txtTime.MouseHover += new System.EventHandler(this.CommonMouseHover);
            // 
            // category
            // 
            this.category.Location = new System.Drawing.Point(41, 2);
            this.category.Margin = new System.Windows.Forms.Padding(0);
            this.category.Name = "category";
            this.category.Size = new System.Drawing.Size(6, 15);
            this.category.TabIndex = 4;
            // 
            // AppointmentItemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.busyState);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.txtTime);
            this.Controls.Add(this.category);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.Name = "AppointmentItemControl";
            this.Size = new System.Drawing.Size(186, 19);
            this.DoubleClick += new System.EventHandler(this.CommonDoubleClick);
            this.MouseLeave += new System.EventHandler(this.CommonMouseLeave);
            this.MouseHover += new System.EventHandler(this.CommonMouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LabelControl txtTime;
        private LabelControl txtText;
        private System.Windows.Forms.ImageList busyStateImages;
        private LabelControl busyState;
        private LabelControl category;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
