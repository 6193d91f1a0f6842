/*
 * Gives the calendar's first-day-of-week choices fixed int values.
 */
namespace Zaltabex.OutlookTodoPane.Business
{
    public enum CalendarFirstDayOfWeek : int
    {
        /// <summary>
        /// Negative, so it never equals a real day's value.
        /// </summary>
        Default = -1,
        Sunday = 0,
        Monday = 1
    }
}
