namespace Zaltabex.OutlookTodoPane
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Label that keeps the clipboard text across a double-click, since the base Label copies its
    /// text to the clipboard on a double-click.
    /// </summary>
    public class LabelControl : Label
    {
        const int WM_LBUTTONDBLCLK = 0x0203;
        // when we detect WM_LBUTTONDBLCLK
        // we're going to get the current content
        // of the clipboard and store it so we
        // can restore it after the double click
        string clipboardText;

        protected override void OnDoubleClick(EventArgs e)
        {
            // reset the clipboard back to its
            // original value
            if (!string.IsNullOrEmpty(clipboardText))
            {
                // Only text is put back. Any other clipboard format is not saved or restored.
                Clipboard.SetData(
                  DataFormats.Text,
                  clipboardText
                );
            }
            clipboardText = null;

            base.OnDoubleClick(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                // check the current contents of the clipboard
                // and store it to the local variable

                IDataObject iData = Clipboard.GetDataObject();

                // Determines whether the data is in a format you can use. Mono answers null for
                // an empty clipboard.
                if (iData?.GetDataPresent(DataFormats.Text) == true)
                {
                    // Yes it is, save the current content. This
                    // is what we'll use to restore the clipboard
                    // after the double click
                    clipboardText = (string)iData.GetData(DataFormats.Text);
                }
            }
            base.WndProc(ref m);
        }
    }
}
