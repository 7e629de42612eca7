/*
 * Points the static Log at a console logger, then logs the build version, the bill of a finished
 * play, an order's three totals, a natural sort of device names and today's Persian date.
 * ExampleTests checks these lines.
 */
using GameManager.Core.Enums.Database;
using GameManager.Core.Extensions;
using GameManager.Core.Logging;
using GameManager.Core.Utility;
using GameManager.Models.Database;
using Microsoft.Extensions.Logging;

using ILoggerFactory loggerFactory = LoggerFactory.Create(builder => builder.AddSimpleConsole(options => options.SingleLine = true));
// Log calls do nothing without a factory, so this assignment comes before the first call.
Log.LoggerFactory = loggerFactory;

Log.Info("Version {Version}, built {BuildDate}", VersionHelper.GetInformationalVersion(), VersionHelper.GetBuildDateTimeString());

// A play of 45 minutes on a device billed at 1.5 times an hourly price of 60000, with 10% off.
Pricing pricing = new() { Title = "PS5", Price = 60000 };
DateTime startAt = DateTime.Now.AddMinutes(-45);
// The fixed 45-minute span keeps the bill steady. 60000 × 1.5 = 90000 an hour, and × 0.75 gives
// 67500. Less 10% gives 60750.
Play play = new()
{
    Pricing = pricing,
    Device = new Device { Pricing = pricing, PricingRate = 1.5 },
    UsingType = PlayType.Hourly,
    Discount = 10,
    StartAt = startAt,
    FinishedAt = startAt.AddMinutes(45)
};
Log.Info("Play: used price {UsedPrice}, without discount {UsedPriceWithoutDiscount}", play.UsedPrice, play.UsedPriceWithoutDiscount);

// An order of two lines with their own discounts and 5% off the whole order.
Order order = new() { Discount = 5 };
order.Details.Add(new OrderDetail(order, new Product { Id = 1, SellPrice = 20000 }, 2) { Discount = 10 });
order.Details.Add(new OrderDetail(order, new Product { Id = 2, SellPrice = 15000 }, 1) { Discount = 20 });
// The lines give 40000 + 15000 = 55000. Line discounts give 36000 + 12000 = 48000, and 5% off the
// order gives 45600.
Log.Info("Order: total {TotalPrice}, after line discounts {TotalDetailsWithDiscount}, after order discount {TotalPriceWithDiscount}",
    order.TotalPrice, order.TotalDetailsWithDiscount, order.TotalPriceWithDiscount);

string[] devices = ["pc10", "pc2", "pc1", "pc11"];
// Natural order gives pc1, pc2, pc10, pc11.
Log.Info("Devices: {Devices}", string.Join(", ", devices.NaturalOrderBy()));
Log.Info("Today: {Today}", DateTime.Now.ToPersianDateString());
