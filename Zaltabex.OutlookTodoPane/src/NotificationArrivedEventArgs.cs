namespace Zaltabex.OutlookTodoPane
{
    using System;

    /// <summary>
    /// Carries the text and link of one notification.
    /// </summary>
    public class NotificationArrivedEventArgs : EventArgs
    {
        public string Url { get; set; }

        public string Text { get; set; }

        public NotificationArrivedEventArgs(string text, string url)
        {
            Url = url;
            Text = text;
        }
    }
}
