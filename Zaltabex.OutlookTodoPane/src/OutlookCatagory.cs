/*
 * Holds one Outlook category as an ID, a display name and a System.Drawing color, and turns
 * Outlook's category color enumeration into a fixed RGB value when it is built. The constructor
 * stores the name and ID as given and calls the color mapper once. The property setters are
 * protected, so only this class and subclasses can change the values. An unrecognised enum value
 * is logged through ErrorLogger and gets white instead of throwing.
 */
using System;
using System.Drawing;

namespace Zaltabex.OutlookTodoPane {
    public class OutlookCatagory {
        public string CategoryID { get; protected set; }
        public string Name { get; protected set; }
        public Color Color { get; protected set; }

        /// <summary>
        /// The id and name are stored without checks, so null or empty strings are kept as they
        /// are. Color is worked out once here and stays fixed unless a subclass sets it.
        /// </summary>
        public OutlookCatagory(string id, string name, Microsoft.Office.Interop.Outlook.OlCategoryColor categoryColor) {
            Name = name;
            CategoryID = id;
            Color = ColorFromOlCategory(categoryColor);
        }

        //https://docs.microsoft.com/en-us/office/vba/api/outlook.olcategorycolor
        //https://docs.microsoft.com/en-us/office/vba/api/excel.xlrgbcolor
        protected Color ColorFromOlCategory(Microsoft.Office.Interop.Outlook.OlCategoryColor categoryColor) {
            // Each named member maps to a fixed RGB triple through Color.FromArgb(r, g, b), which
            // gives a fully opaque color. For example, olCategoryColorDarkBlue yields red 24,
            // green 67, blue 135.
            switch (categoryColor) {
                // None maps to the same white as the default branch, so the color alone cannot
                // tell "no color" from an unknown value.
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorNone: return Color.White;
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorRed: return Color.FromArgb(217, 136, 137);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorOrange: return Color.FromArgb(241, 157, 90);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorPeach: return Color.FromArgb(235, 202, 103);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorYellow: return Color.FromArgb(248, 242, 100);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorGreen: return Color.FromArgb(124, 206, 110);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorTeal: return Color.FromArgb(117, 202, 177);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorOlive: return Color.FromArgb(171, 187, 141);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorBlue: return Color.FromArgb(116, 153, 225);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorPurple: return Color.FromArgb(147, 123, 209);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorMaroon: return Color.FromArgb(205, 141, 170);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorSteel: return Color.FromArgb(193, 191, 195);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkSteel: return Color.FromArgb(83, 97, 125);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorGray: return Color.FromArgb(162, 162, 162);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkGray: return Color.FromArgb(85, 85, 85);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorBlack: return Color.FromArgb(61, 61, 61);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkRed: return Color.FromArgb(160, 11, 21);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkOrange: return Color.FromArgb(204, 82, 0);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkPeach: return Color.FromArgb(174, 128, 24);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkYellow: return Color.FromArgb(159, 155, 0);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkGreen: return Color.FromArgb(33, 107, 24);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkTeal: return Color.FromArgb(35, 122, 94);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkOlive: return Color.FromArgb(95, 116, 43);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkBlue: return Color.FromArgb(24, 67, 135);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkPurple: return Color.FromArgb(74, 46, 139);
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkMaroon: return Color.FromArgb(123, 51, 87);
                // This branch is reached by any value not listed above, such as an integer cast to
                // the enum. The error is logged rather than thrown, so construction still
                // succeeds. For an undefined value, ToString gives its number, which the log
                // message then shows.
                default:
                    ErrorLogger.Log(new ApplicationException("Unknown CategoryColor " + categoryColor.ToString()));
                    return Color.White;
            }
        }
    }
}
