using System.Windows.Forms;
using System.Drawing;

namespace Zaltabex.OutlookTodoPane
{
    internal class SettingsTabControl : TabControl
    {
        public override Rectangle DisplayRectangle
        {
            get
            {
                if (this.DesignMode)
                    return base.DisplayRectangle;
                return new Rectangle(0, 0, this.Width, this.Height);
            }
        }
    }
}
