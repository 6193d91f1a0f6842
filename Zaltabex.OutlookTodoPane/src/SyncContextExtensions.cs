namespace Zaltabex.OutlookTodoPane
{
    using System;
    using System.Threading;

    public static class SyncContextExtensions
    {
        /// <summary>
        /// Runs the action on the context after the delay by means of a one-shot timer. The timer
        /// disposes itself on firing, and a period of -1 stops it from repeating.
        /// </summary>
        public static void Post(this SynchronizationContext context, TimeSpan delay, Action action)
        {
            Timer timer = null;
            timer = new Timer(
              _ =>
              {
                  timer.Dispose();
                  context.Post(__ => action(), null);
              }, null,
              delay, TimeSpan.FromMilliseconds(-1));
        }
    }
}
