/*
 * A settings-list menu entry whose docked label changes color for selection and hover, and whose
 * label clicks are raised as this control's own Click event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane
{
public partial class SettingsControlMenuItem : UserControl
{
/// <summary>
/// Stays -1 until a caller assigns a page.
/// </summary>
private int _PageIndex = -1;
private bool isSelected = false;

public bool IsSelected {
get{return isSelected;}
set
{
if (isSelected != value)
{
isSelected = value;
// Passing false means an item deselected under the mouse shows the plain Window color until the
// mouse re-enters.
menuItem.BackColor = GetCurrentBackgroundColor(false);
}
}
}

public int PageIndex{
get{return _PageIndex;}
set{_PageIndex = value;}
} 

public SettingsControlMenuItem()
{
InitializeComponent();
this.Left = 0;
this.Margin = new Padding(0);
}

protected override void OnLoad(EventArgs e)
{
base.OnLoad(e);
// Matches the parent's width so the filled label spans the whole row.
if (this.Parent != null)
this.Width = this.Parent.Width;
}

[Localizable(true)]
public string MenuItemText {
get { return menuItem.Text; }
set { menuItem.Text = value; }
}

protected override void OnPaint(PaintEventArgs e)
{
menuItem.BackColor = GetCurrentBackgroundColor(false);
base.OnPaint(e);
}

protected Color GetCurrentBackgroundColor(bool isHover)
{
// Selection is checked first, so a selected item keeps its color while hovered.
if (IsSelected)
return Color.FromArgb(146, 192, 224);
else if (isHover)
return Color.FromArgb(173, 209, 234);
else return SystemColors.Window;
}

private void menuItem_MouseEnter(object sender, EventArgs e)
{
menuItem.BackColor = GetCurrentBackgroundColor(true);
}

private void menuItem_MouseLeave(object sender, EventArgs e)
{
menuItem.BackColor = GetCurrentBackgroundColor(false);
}

private void menuItem_Click(object sender, EventArgs e)
{
// The label covers the control, so clicks reach only the label; re-raising them fires this
// control's Click handlers.
this.OnClick(e);
}



}
}
