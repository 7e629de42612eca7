/*
 * Checks order totals. It also checks that the order raises change notifications for its totals
 * when lines, line fields or its discount change, including after its line collection is replaced.
 */
using System.Collections.ObjectModel;
using GameManager.Models.Database;

namespace GameManager.Tests.Models;

public class OrderTests
{
    private static readonly Product Console = new() { Id = 1, SellPrice = 10000 };
    private static readonly Product Drink = new() { Id = 2, SellPrice = 5000 };

    /// <summary>
    /// Records the name of each property change the order raises.
    /// </summary>
    private static List<string?> Watch(Order order)
    {
        List<string?> raised = [];
        order.PropertyChanged += (_, e) => raised.Add(e.PropertyName);
        return raised;
    }

    [Fact]
    public void Totals_SumTheLinesAndApplyBothDiscounts()
    {
        Order order = new() { UserId = 5, UserCreated = "admin", Discount = 20 };
        OrderDetail line = new(order, Console, 2) { Discount = 10 };
        order.Details.Add(line);
        order.Details.Add(new OrderDetail(Drink, 1));

        Assert.Equal(10000, line.SellingPrice);
        Assert.Equal(1, line.ProductId);
        // The constructor that takes the order copies its user and its creator. The product
        // supplies the price and the id.
        Assert.Equal(5, line.UserId);
        Assert.Equal("admin", line.UserCreated);
        Assert.Equal(25000, order.TotalPrice);
        Assert.Equal(23000, order.TotalDetailsWithDiscount);
        // The lines give 20000 + 5000 = 25000. 10% off the first line gives 18000 + 5000 = 23000,
        // and 20% off the order gives 18400.
        Assert.Equal(18400, order.TotalPriceWithDiscount);
    }

    [Fact]
    public void Totals_AreRaisedWhenLinesOrDiscountsChange()
    {
        Order order = new();
        OrderDetail line = new(Console, 1);
        var raised = Watch(order);
        string[] totals = [nameof(Order.TotalPrice), nameof(Order.TotalDetailsWithDiscount), nameof(Order.TotalPriceWithDiscount)];

        order.Details.Add(line);
        // Adding a line raises the three totals in this order.
        Assert.Equal(totals, raised);

        foreach (var change in new Action[] { () => line.SellingPrice = 7, () => line.Quantity = 3, () => line.Discount = 5 })
        {
            raised.Clear();
            change();
            Assert.Contains(nameof(Order.TotalPriceWithDiscount), raised);
        }

        raised.Clear();
        order.Discount = 15;
        // The order's own discount only affects the final total, so just two names are raised.
        Assert.Equal([nameof(Order.Discount), nameof(Order.TotalPriceWithDiscount)], raised);

        raised.Clear();
        order.Details.Remove(line);
        Assert.Equal(totals, raised);
        raised.Clear();
        line.Quantity = 4;
        // A removed line is no longer watched, so its edits raise nothing.
        Assert.Empty(raised);
    }

    [Fact]
    public void ReplacedDetails_AreWatchedAndTheOldOnesAreNot()
    {
        Order order = new();
        var old = order.Details;
        var raised = Watch(order);

        order.Details = new ObservableCollection<OrderDetail> { new(Console, 1) };
        Assert.Contains(nameof(Order.TotalPrice), raised);
        Assert.Equal(10000, order.TotalPrice);

        raised.Clear();
        old.Add(new OrderDetail(Drink, 1));
        // The replaced collection is no longer watched.
        Assert.Empty(raised);

        // Lines added to the new collection are watched. Two drinks give 10000 + 10000 = 20000.
        order.Details.Add(new OrderDetail(Drink, 2));
        Assert.Contains(nameof(Order.TotalPrice), raised);
        Assert.Equal(20000, order.TotalPrice);
    }
}
