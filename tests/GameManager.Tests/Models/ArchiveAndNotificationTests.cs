/*
 * Checks the computed values of order and play logs, the payment's resource key and the
 * notification's date handling.
 */
using System.Globalization;
using GameManager.Core.Enums.Database;
using GameManager.Models.Database;

namespace GameManager.Tests.Models;

public class ArchiveAndNotificationTests
{
    [Fact]
    public void OrderLog_TotalsItsLinesAndDiscount()
    {
        OrderLog log = new()
        {
            Discount = 50,
            Details = [new OrderDetailLog { SellingPrice = 1000, Quantity = 3, Discount = 10 }, new OrderDetailLog { SellingPrice = 500, Quantity = 1 }]
        };

        // The lines give 3000 + 500 = 3500. 10% off the first line gives 2700 + 500 = 3200, and
        // half off the order gives 1600.
        Assert.Equal(3500, log.TotalPrice);
        Assert.Equal(3200, log.TotalDetailsWithDiscount);
        Assert.Equal(1600, log.TotalPriceWithDiscount);
    }

    [Fact]
    public void PlayLog_GivesPersianDatesOrEmpty()
    {
        PlayLog log = new() { StartAt = new DateTime(2026, 12, 13, 14, 30, 0) };

        Assert.Equal("1405/9/22 14:30", log.StartAtPersian);
        // An unset finish time gives an empty string rather than null.
        Assert.Equal("", log.FinishedAtPersian);
    }

    [Fact]
    public void Payment_PlayTypeResource_NamesThePlayTypeOrARecharge()
    {
        Assert.Equal("StringPlayTypeFull", new Payment { PlayType = PlayType.Full }.PlayTypeResource);
        // With no play type the key names an account recharge.
        Assert.Equal("StringRechargeAccount", new Payment().PlayTypeResource);
    }

    [Fact]
    public void Notification_DropsMillisecondsAndFormatsDates()
    {
        // Fixes the culture so the time text does not depend on the machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Notification notification = new() { CreatedAt = new DateTime(2026, 12, 13, 14, 30, 15, 500) };

        // Setting CreatedAt drops the milliseconds.
        Assert.Equal(new DateTime(2026, 12, 13, 14, 30, 15), notification.CreatedAt);
        Assert.Equal("1405/9/22", notification.CreatedAtPersian);
        Assert.Equal("14:30", notification.CreatedAtTime);
        // Before ReadAt is set both read texts are null, unlike the play log's empty string.
        Assert.Null(notification.ReadAtPersian);
        Assert.Null(notification.ReadAtTime);

        notification.ReadAt = new DateTime(2026, 12, 14, 9, 5, 0, 250);
        Assert.Equal(new DateTime(2026, 12, 14, 9, 5, 0), notification.ReadAt);
        Assert.Equal("1405/9/23", notification.ReadAtPersian);
        Assert.Equal("09:05", notification.ReadAtTime);
    }
}
