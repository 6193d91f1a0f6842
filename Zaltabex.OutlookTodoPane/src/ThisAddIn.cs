using System;
using Microsoft.Office.Tools;

namespace Zaltabex.OutlookTodoPane
{
    public partial class ThisAddIn
    {
        private TodoPaneControl todoPaneControl;
        private CustomTaskPane todoPane;

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                UIUtil.SetCultureAndTimePattern();

                // The pane listens to NotificationManager, so it is created before the licence
                // check sends its notification.
                todoPaneControl = new TodoPaneControl();

                // Reading the flag runs the licence check, which sets LicenseStatusText.
                bool isProVersion = SettingsStore.Instance.IsProVersion;

                todoPane = CustomTaskPanes.Add(todoPaneControl, "Zaltabex TodoPane");
                todoPane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionRight;
                todoPane.Width = SettingsStore.Instance.TaskPaneWidth;
                todoPane.VisibleChanged += TodoPane_VisibleChanged;
                todoPane.Visible = SettingsStore.Instance.TaskPaneVisibility;
                todoPaneControl.SizeChanged += TodoPaneControl_SizeChanged;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            SettingsStore.Instance.SaveSettings(false);
        }

        /// <summary>
        /// Called by the ribbon's toggle button. TodoPane_VisibleChanged keeps the setting.
        /// </summary>
        public void SetTaskPaneVisibility(bool visible)
        {
            todoPane.Visible = visible;
            SettingsStore.Instance.SaveSettings(false);
        }

        /// <summary>
        /// Also raised when the pane is closed from its own header, so the ribbon button and the
        /// setting follow it either way.
        /// </summary>
        private void TodoPane_VisibleChanged(object sender, EventArgs e)
        {
            SettingsStore.Instance.TaskPaneVisibility = todoPane.Visible;
            Globals.Ribbons.ManageTodoPaneRibbon.todoBarToggleButton.Checked = todoPane.Visible;
        }

        private void TodoPaneControl_SizeChanged(object sender, EventArgs e)
        {
            SettingsStore.Instance.TaskPaneWidth = todoPane.Width;
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
