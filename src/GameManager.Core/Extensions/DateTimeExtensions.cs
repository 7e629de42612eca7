using System.Globalization;

namespace GameManager.Core.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// Removes the milliseconds part of the `DateTime` value stored in the extension class.
    /// </summary>
    /// <returns>A new `DateTime` instance with the milliseconds part set to zero and the same Kind.</returns>
    public static DateTime TruncateMilliseconds(this DateTime dateTime)
    {
        return new(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Kind);
    }

    /// <summary>
    /// Removes the milliseconds part of the `DateTime` value stored in the extension class.
    /// </summary>
    /// <returns>A new `DateTime` instance with the milliseconds part set to zero.</returns>
    public static DateTime? TruncateMilliseconds(this DateTime? dateTime)
    {
        return dateTime?.TruncateMilliseconds();
    }

    /// <summary>
    /// Converts a DateTime object to a Persian date string.
    /// </summary>
    /// <param name="date">Date instance.</param>
    /// <param name="format">Custom format to control the output string.</param>
    /// <param name="timeFormat">Whether to add time to date or not.</param>
    /// <returns>A string containing the converted Persian date.</returns>
    public static string ToPersianDateString(this DateTime date, string format = "{0}/{1}/{2}", bool timeFormat = false)
    {
        PersianCalendar calendar = new();
        var year = calendar.GetYear(date);
        var month = calendar.GetMonth(date);
        var day = calendar.GetDayOfMonth(date);
        if (!timeFormat) return string.Format(format, year, month, day);
        format += " {3}:{4}";
        return string.Format(format, year, month, day, calendar.GetHour(date), calendar.GetMinute(date));
    }
}
