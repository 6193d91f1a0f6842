using System.Drawing;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane
{
    /// <summary>
    /// Uses one light-blue colour for the hover fill, both gradient ends and the border, so a
    /// hovered menu item looks flat.
    /// </summary>
    internal class Outlook2013ToolStripColors : ProfessionalColorTable
    {
        readonly Color hoverColor = Color.FromArgb(205, 230, 247);

        public override Color MenuItemSelected => hoverColor;

        public override Color MenuItemSelectedGradientBegin => hoverColor;

        public override Color MenuItemSelectedGradientEnd => hoverColor;

        public override Color MenuItemBorder => hoverColor;
    }

    /// <summary>
    /// With no argument this uses Outlook2013ToolStripColors. The other constructor takes any
    /// colour table.
    /// </summary>
    internal class Outlook2013ToolstripRendere : ToolStripProfessionalRenderer
    {
        public Outlook2013ToolstripRendere()
            : base(new Outlook2013ToolStripColors())
        {
        }

        public Outlook2013ToolstripRendere(ProfessionalColorTable professionalColorTable)
            : base(professionalColorTable)
        {
        }
    }
}
