namespace Zaltabex.OutlookTodoPane
{
    using System;

    /// <summary>
    /// Carries the date range of a reload.
    /// </summary>
    public class AppointmentsReloadedEventArgs : EventArgs
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
