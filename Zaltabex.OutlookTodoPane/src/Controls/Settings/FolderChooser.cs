using System;
using Microsoft.Office.Interop.Outlook;

namespace Zaltabex.OutlookTodoPane.Controls.Settings
{
    /// <summary>
    /// Folder chooser that loads and saves its own settings list; the list, add, delete and
    /// colour code is OutlookFolderChooser's, and each picked folder goes through CheckFolder.
    /// </summary>
    public abstract class FolderChooser : Zaltabex.OutlookTodoPane.Settings.OutlookFolderChooser
    {
        protected abstract override OlDefaultFolders SharedFolderType { get; }
        protected override bool AllowSharedFolders => true;
        protected abstract override bool CheckFolder(MAPIFolder folder);
        protected abstract void OnLoadSettings();
        protected abstract void OnSaveSettings();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLoadSettings();
        }

        public void SaveSettings()
        {
            OnSaveSettings();
        }
    }
}
