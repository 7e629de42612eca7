/*
 * Checks how a play is priced from its run time, device rate and discount, and when it counts as
 * having an order. It also checks which values UpdateData raises and that description edits are
 * debounced into one event.
 */
using GameManager.Core.Enums.Database;
using GameManager.Models.Database;
using GameManager.Models.Events;

namespace GameManager.Tests.Models;

public class PlayTests
{
    /// <summary>
    /// Builds a finished 30-minute play at 36000 an hour, with rate 1.5, 10% off and a 20000 cap.
    /// </summary>
    private static Play HalfHour(PlayType type)
    {
        DateTime start = new(2026, 12, 13, 14, 0, 0);
        Pricing pricing = new() { Price = 36000 };
        return new Play
        {
            Pricing = pricing,
            Device = new Device { Pricing = pricing, PricingRate = 1.5 },
            UsingType = type,
            Discount = 10,
            LimitPrice = 20000,
            StartAt = start,
            FinishedAt = start.AddMinutes(30)
        };
    }

    [Fact]
    public void UsedPrice_BillsTheSecondsAtTheDiscountedRate_CappedOnlyForFull()
    {
        var hourly = HalfHour(PlayType.Hourly);
        var full = HalfHour(PlayType.Full);

        Assert.Equal(1800, hourly.RunningTime);
        Assert.Equal(24300, hourly.UsedPrice);
        Assert.Equal(27000, hourly.UsedPriceWithoutDiscount);
        // 54000 an hour for 1800 seconds gives 27000, and 10% off gives 24300. Only the Full play
        // is held to the 20000 cap.
        Assert.Equal(20000, full.UsedPrice);
        Assert.Equal(27000, full.UsedPriceWithoutDiscount);
    }

    [Fact]
    public void RunningTime_IsZeroBeforeStartAndGrowsWhileRunning()
    {
        var play = HalfHour(PlayType.Hourly);
        play.StartAt = null;
        Assert.Equal(0, play.RunningTime);
        Assert.Equal(TimeSpan.Zero, play.TimePassed);
        Assert.Equal(0, play.UsedPrice);
        Assert.Equal(0, play.UsedPriceWithoutDiscount);

        play.StartAt = DateTime.Now.AddMinutes(-1);
        play.FinishedAt = null;
        // With no finish time the clock runs to now. The wide range allows for a slow test run.
        Assert.InRange(play.RunningTime, 60, 120);
        Assert.InRange(play.TimePassed.TotalSeconds, 60, 120);
    }

    [Fact]
    public void HasOrder_NeedsAnOrderWithAPrice()
    {
        var play = HalfHour(PlayType.Hourly);
        Assert.False(play.HasOrder);

        play.Order = new Order();
        // An order with no priced lines still does not count.
        Assert.False(play.HasOrder);

        play.Order.Details.Add(new OrderDetail(new Product { SellPrice = 1000 }, 1));
        Assert.True(play.HasOrder);
    }

    [Fact]
    public void UpdateData_RaisesTheComputedValues()
    {
        var play = HalfHour(PlayType.Hourly);
        List<string?> raised = [];
        play.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

        play.UpdateData();

        // UpdateData raises exactly these three names, in this order.
        Assert.Equal([nameof(Play.TimePassed), nameof(Play.UsedPrice), nameof(Play.UsedPriceWithoutDiscount)], raised);
        Assert.Equal(TimeSpan.FromMinutes(30), play.TimePassed);
    }

    [Fact]
    public void DescriptionChanged_FiresOnceAboutASecondAfterTheLastEdit()
    {
        var play = HalfHour(PlayType.Hourly);
        List<(DescriptionChangedEventArgs Args, TimeSpan After)> fired = [];
        using ManualResetEventSlim firedOnce = new();
        var clock = System.Diagnostics.Stopwatch.StartNew();
        play.DescriptionChanged += (_, e) =>
        {
            // The event may arrive on another thread, so the list is locked.
            lock (fired) fired.Add((e, clock.Elapsed));
            firedOnce.Set();
        };

        play.Description = "a";
        Thread.Sleep(100);
        play.Description = "ab";
        Thread.Sleep(100);
        play.Description = "abc";
        var lastEdit = clock.Elapsed;
        Assert.True(firedOnce.Wait(TimeSpan.FromSeconds(5)));
        // Waits past another debounce period so that a second, late firing would show up.
        Thread.Sleep(1500);

        lock (fired)
        {
            var (args, after) = Assert.Single(fired);
            Assert.Same(play.Device, args.Device);
            Assert.Equal("abc", args.Description);
            // The single event carries the last text and comes about a second after the final
            // edit.
            Assert.InRange((after - lastEdit).TotalSeconds, 0.9, 3);
        }
    }
}
