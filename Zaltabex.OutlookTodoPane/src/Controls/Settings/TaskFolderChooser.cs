using Microsoft.Office.Interop.Outlook;
using Zaltabex.OutlookTodoPane.Properties;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane.Controls.Settings
{
    public class TaskFolderChooser: FolderChooser
    {
        /// <summary>
        /// Shared folders are opened as the default task folder type.
        /// </summary>
        protected override OlDefaultFolders SharedFolderType => OlDefaultFolders.olFolderTasks;
        protected override void OnLoadSettings()
        {
            AddFolders(SettingsStore.Instance.TaskFolders);
        }
        protected override bool CheckFolder(MAPIFolder folder)
        {
            // Rejects only a folder whose parent is not the namespace root and whose default item
            // type is neither mail nor task; store roots always pass.
            if (folder.Parent.GetType().Name != "NameSpaceClass" && folder.DefaultItemType != OlItemType.olMailItem && folder.DefaultItemType != OlItemType.olTaskItem)
            {
                MessageBox.Show(
                    Resources.ThisFolderIsNotAValidTaskfolder,
                    @"Invalid Folder",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand
                );
                return false;
            }
            return true;
        }
        protected override void OnSaveSettings()
        {
            // Overwrites the stored list with the current selection.
            SettingsStore.Instance.TaskFolders = GetSelectedFolders();
        }
    }
}
