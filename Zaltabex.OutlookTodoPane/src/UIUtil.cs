using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane
{
    /// <summary>
    /// Helpers for shared menus and culture settings.
    /// </summary>
    public static class UIUtil
    {
        /// <summary>
        /// Builds one menu item per folder whose default item type matches, each with an image
        /// filled with the folder's colour. Every COM folder is released in the loop. After
        /// logging, the error is thrown again.
        /// </summary>
        public static List<ToolStripMenuItem> GetFolderItemsContextList(List<OutlookFolderItem> outlookFolderItems, Microsoft.Office.Interop.Outlook.OlItemType itemType)
        {
            List<ToolStripMenuItem> menu = new List<ToolStripMenuItem>();
            Microsoft.Office.Interop.Outlook.MAPIFolder fldr = null;
            try
            {
                foreach (var folderItem in outlookFolderItems)
                {
                    fldr = OutlookHelper.LoadMAPIFolder(folderItem);
                    if (fldr != null)
                    {
                        if (fldr.DefaultItemType == itemType)
                        {
                            ToolStripMenuItem mitem = new ToolStripMenuItem(folderItem.Name);
                            mitem.Tag = folderItem;

                            Image img = new Bitmap(32, 32);
                            var grfx = Graphics.FromImage(img);
                            grfx.Clear(folderItem.FolderColor);
                            grfx.Save();
                            grfx.Dispose();
                            mitem.Image = img;
                            menu.Add(mitem);
                        }
                    }
                    if (fldr != null)
                        OutlookHelper.ReleaseComObject(fldr);
                    fldr = null;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
                // "throw ex" resets the stack trace, but it was already logged above.
                throw ex;
            }
            finally
            {
                if (fldr != null)
                    OutlookHelper.ReleaseComObject(fldr);
                fldr = null;
                GC.Collect();
            }
            return menu;
        }

        /// <summary>
        /// Leaves the culture unchanged when no culture is set. An invalid name is logged, and the
        /// thread keeps its current culture.
        /// </summary>
        public static void SetCultureAndTimePattern()
        {
            string culture = SettingsStore.Instance.CultureInfo;
            if (!string.IsNullOrEmpty(culture))
            {
                try
                {
                    CultureInfo cinfo = CultureInfo.CreateSpecificCulture(culture);
                    if (SettingsStore.Instance.FirstDayOfWeek != Business.CalendarFirstDayOfWeek.Default)
                    {
                        // Works because the settings enum uses the same member names as DayOfWeek.
                        cinfo.DateTimeFormat.FirstDayOfWeek
                            = (DayOfWeek)Enum.Parse(
                                typeof(DayOfWeek)
                                , SettingsStore.Instance.FirstDayOfWeek.ToString()
                                );
                    }
                    System.Threading.Thread.CurrentThread.CurrentCulture = cinfo;
                    // The UI culture gets the name without the first-day change, which only
                    // affects formatting.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log(new ApplicationException(string.Format("Error set CultureInfo to '{0}': ", culture), ex));
                }
            }
        }
    }
}
