/*
 * Shows or hides the add-in's task pane to match the ribbon toggle button, logging any exception
 * rather than letting it escape to Outlook.
 */
using Zaltabex.OutlookTodoPane.Properties;
using System;

namespace Zaltabex.OutlookTodoPane
{
    public partial class ManageTodoPaneRibbon
    {
        private void ManageTodoPaneRibbon_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {
        }

        private void todoBarToggleButton_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
                // The cast holds because only the toggle button is wired to this handler.
                var showPane = ((Microsoft.Office.Tools.Ribbon.RibbonToggleButton)sender).Checked;
                Globals.ThisAddIn.SetTaskPaneVisibility(showPane);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }
    }
}
