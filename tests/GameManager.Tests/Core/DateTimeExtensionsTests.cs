/*
 * Checks that dropping milliseconds works for plain and nullable dates and keeps their kind. It
 * also checks that the Persian date string follows the default format or a given one.
 */
using GameManager.Core.Extensions;

namespace GameManager.Tests.Core;

public class DateTimeExtensionsTests
{
    [Fact]
    public void TruncateMilliseconds_DropsOnlyTheMilliseconds()
    {
        DateTime value = new(2026, 12, 13, 14, 30, 15, 999);
        DateTime? nullable = value;

        Assert.Equal(new DateTime(2026, 12, 13, 14, 30, 15), value.TruncateMilliseconds());
        Assert.Equal(new DateTime(2026, 12, 13, 14, 30, 15), nullable.TruncateMilliseconds());
        Assert.Null(((DateTime?)null).TruncateMilliseconds());
        // The Kind must survive, so a UTC value stays UTC.
        Assert.Equal(DateTimeKind.Utc, DateTime.UtcNow.TruncateMilliseconds().Kind);
    }

    [Fact]
    public void ToPersianDateString_GivesThePersianDate_WithTimeWhenAsked()
    {
        DateTime date = new(2026, 12, 13, 14, 30, 0);

        Assert.Equal("1405/9/22", date.ToPersianDateString());
        // The format's three placeholders take the parts unpadded, and true appends the hours and
        // minutes.
        Assert.Equal("1405/9/22 14:30", date.ToPersianDateString("{0}/{1}/{2}", true));
    }
}
