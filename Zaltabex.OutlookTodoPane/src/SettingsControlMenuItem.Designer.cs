namespace Zaltabex.OutlookTodoPane
{
partial class SettingsControlMenuItem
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
this.menuItem = new System.Windows.Forms.Label();
this.SuspendLayout();
// 
// menuItem
// 
this.menuItem.AutoEllipsis = true;
this.menuItem.BackColor = System.Drawing.SystemColors.Window;
this.menuItem.Dock = System.Windows.Forms.DockStyle.Fill;
this.menuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.menuItem.ForeColor = System.Drawing.Color.FromArgb(94, 94, 94);
this.menuItem.Location = new System.Drawing.Point(0, 0);
this.menuItem.Margin = new System.Windows.Forms.Padding(0);
this.menuItem.Name = "menuItem";
this.menuItem.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
this.menuItem.Size = new System.Drawing.Size(200, 25);
this.menuItem.TabIndex = 4;
this.menuItem.Text = "Menu Item Text";
this.menuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.menuItem.Click += new System.EventHandler(this.menuItem_Click);
this.menuItem.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
this.menuItem.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
// 
// SettingsControlMenuItem
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.BackColor = System.Drawing.SystemColors.Window;
this.Controls.Add(this.menuItem);
this.Name = "SettingsControlMenuItem";
this.Size = new System.Drawing.Size(200, 25);
this.ResumeLayout(false);
}

private System.Windows.Forms.Label menuItem;
}
}
