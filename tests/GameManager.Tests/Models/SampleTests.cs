/*
 * xUnit tests checking that the models' static Sample factories return linked, in-range data.
 */
using GameManager.Models.Database;

namespace GameManager.Tests.Models;

public class SampleTests
{
    [Fact]
    public void OrderSample_LinksItsLinesAndPayments()
    {
        var order = Order.Sample();

        Assert.InRange(order.Details.Count, 1, 3);
        // Assert.Same needs reference identity, so each line must hold this exact order instance,
        // not an equal copy.
        Assert.All(order.Details, line => Assert.Same(order, line.Order));
        Assert.All(order.Payments, payment => Assert.Equal(order.Id, payment.OrderId));
        Assert.NotNull(OrderDetail.Sample().Order);
    }

    [Fact]
    public void Samples_HoldDesignTimeData()
    {
        var play = Play.Sample();
        Assert.NotNull(play.UsingType);
        Assert.True(Enum.IsDefined(play.UsingType.Value));
        // The play and its device must share one Pricing object.
        Assert.Same(play.Pricing, play.Device.Pricing);

        var pricing = Pricing.Sample();
        Assert.InRange(pricing.Price, 10000, 99999);
        Assert.NotNull(pricing.Service);

        Assert.InRange(Payment.Sample().Price, 10000, 4999999);

        var notification = Notification.Sample();
        // The title is the fixed prefix followed by the notification's own Id.
        Assert.Equal("تست پیام " + notification.Id, notification.Title);
    }
}
