namespace Zaltabex.OutlookTodoPane
{
    using System;

    /// <summary>
    /// Singleton that passes notifications to whoever subscribes to NotificationArrived.
    /// </summary>
    public class NotificationManager
    {
        public static NotificationManager Instance => Nested.Instance;

        public event EventHandler<NotificationArrivedEventArgs> NotificationArrived;

        private NotificationManager()
        {
        }

        public void SendNotification(string text, string url)
        {
            OnNotificationArrived(new NotificationArrivedEventArgs(text, url));
        }

        protected void OnNotificationArrived(NotificationArrivedEventArgs e)
        {
            // The event is copied before the call, so an unsubscribe on another thread cannot
            // cause a null call.
            NotificationArrived?.Invoke(this, e);
        }

        private class Nested
        {
            internal static readonly NotificationManager Instance = new NotificationManager();

            static Nested()
            {
            }
        }
    }
}
