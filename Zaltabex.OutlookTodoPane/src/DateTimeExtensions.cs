namespace Zaltabex.OutlookTodoPane
{
    using System;

    public static class DateTimeExtensions
    {
        /// <summary>
        /// Rounds up to the next multiple of range, counted in ticks from year 1. With 30 minutes,
        /// 10:07 gives 10:30 and 10:30 stays 10:30. A zero range divides by zero.
        /// </summary>
        public static DateTime RoundUp(this DateTime datetime, TimeSpan range)
        {
            return new DateTime((datetime.Ticks + range.Ticks - 1) / range.Ticks * range.Ticks);
        }
    }
}
