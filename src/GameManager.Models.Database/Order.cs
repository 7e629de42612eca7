using System.Collections.ObjectModel;
using System.Collections.Specialized;
using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
///     مدل سفارش
/// </summary>
public class Order : OrderBase
{
    private readonly static Random random = new();
    private Customer _customer;
    private ObservableCollection<OrderDetail> _details = new();
    private decimal _discount;
    private Play _play;
    private User _user;

    /// <summary>
    ///     سازنده پیش‌فرض
    /// </summary>
    public Order()
    {
        // The first collection is subscribed here; the Details setter moves the subscription to any
        // collection that replaces it.
        CreatedAt = DateTime.Now;
        SubscribeToDetails(Details);
    }

    /// <summary>
    ///     اطلاعات مشتری
    /// </summary>
    [IgnoreHash]
    [ForeignKey(nameof(CustomerId))]
    public virtual Customer Customer
    {
        get => _customer;
        set => SetProperty(ref _customer, value);
    }

    /// <summary>
    ///     اطلاعات کاربر
    /// </summary>
    [IgnoreHash]
    [ForeignKey(nameof(UserId))]
    public virtual User User
    {
        get => _user;
        set => SetProperty(ref _user, value);
    }

    /// <summary>
    ///     اطلاعات پخش
    /// </summary>
    [IgnoreHash]
    [ForeignKey(nameof(PlayId))]
    public virtual Play Play
    {
        get => _play;
        set => SetProperty(ref _play, value);
    }

    /// <summary>
    ///     مقدار تخفیف کل
    /// </summary>
    public override decimal Discount
    {
        get => _discount;
        set
        {
            // Skipping equal values avoids redundant notifications; TotalPriceWithDiscount is
            // raised too because it depends on this percentage.
            if (_discount == value) return;
            _discount = value;
            OnPropertyChanged(nameof(Discount));
            OnPropertyChanged(nameof(TotalPriceWithDiscount));
        }
    }

    /// <summary>
    ///     زیرجزئیات سفارش
    /// </summary>
    [IgnoreHash]
    public virtual ObservableCollection<OrderDetail> Details
    {
        get => _details;
        set
        {
            UnsubscribeFromDetails(_details);
            _details = value;
            SubscribeToDetails(_details);
            RaiseTotalsChanged();
        }
    }

    /// <summary>
    ///     لیست پرداخت‌های سفارش
    /// </summary>
    [IgnoreHash]
    [NotMapped]
    public ObservableCollection<Payment> Payments { get; set; } = new();

    private void SubscribeToDetails(ObservableCollection<OrderDetail> details)
    {
        // Items already present are hooked as well as future additions, so totals track edits to
        // every line.
        details.CollectionChanged += OrderDetails_CollectionChanged;
        foreach (OrderDetail d in details)
            d.PropertyChanged += OrderDetail_PropertyChanged;
    }

    private void UnsubscribeFromDetails(ObservableCollection<OrderDetail> details)
    {
        details.CollectionChanged -= OrderDetails_CollectionChanged;
        foreach (OrderDetail d in details)
            d.PropertyChanged -= OrderDetail_PropertyChanged;
    }

    private void OrderDetails_CollectionChanged(object? sender,
        NotifyCollectionChangedEventArgs e)
    {
        // A Reset (such as Clear) gives no OldItems; OrderDetail_PropertyChanged detaches cleared lines.
        if (e.NewItems != null)
            foreach (OrderDetail d in e.NewItems)
                d.PropertyChanged += OrderDetail_PropertyChanged;

        if (e.OldItems != null)
            foreach (OrderDetail d in e.OldItems)
                d.PropertyChanged -= OrderDetail_PropertyChanged;

        RaiseTotalsChanged();
    }

    private void OrderDetail_PropertyChanged(object? sender,
        PropertyChangedEventArgs e)
    {
        if (sender is OrderDetail detail && !Details.Contains(detail))
        {
            detail.PropertyChanged -= OrderDetail_PropertyChanged;
            return;
        }

        // Only these three properties change line totals; other line changes do not refresh order
        // totals.
        if (e.PropertyName is nameof(OrderDetail.TotalPrice)
            or nameof(OrderDetail.TotalPriceWithDiscount)
            or nameof(OrderDetail.Quantity))
            RaiseTotalsChanged();
    }

    private void RaiseTotalsChanged()
    {
        // All three totals are raised together because each is computed from Details on read, not
        // stored.
        OnPropertyChanged(nameof(TotalPrice));
        OnPropertyChanged(nameof(TotalDetailsWithDiscount));
        OnPropertyChanged(nameof(TotalPriceWithDiscount));
    }

    /// <summary>
    ///     مجموع قیمت پایه تمام اقلام سفارش (بدون تخفیف)
    /// </summary>
    [NotMapped]
    public decimal TotalPrice => Details.Sum(x => x.TotalPrice);

    /// <summary>
    ///     مجموع قیمت اقلام سفارش پس از کسر تخفیف‌های آیتم‌ها
    /// </summary>
    [NotMapped]
    public decimal TotalDetailsWithDiscount => Details?.Sum(x => x.TotalPriceWithDiscount)
                                               ?? decimal.Zero;

    /// <summary>
    ///     مجموع نهایی قیمت سفارش پس از کسر تخفیف کل سفارش
    /// </summary>
    [NotMapped]
    public decimal TotalPriceWithDiscount => Discount > 0
        ? TotalDetailsWithDiscount - TotalDetailsWithDiscount * Discount / 100
        : TotalDetailsWithDiscount;

    /// <summary>
    ///     ایجاد یک نمونه تصادفی از سفارش
    /// </summary>
    /// <param name="customer">مشتری (اختیاری)</param>
    /// <param name="user">کاربر (اختیاری)</param>
    /// <param name="play">پخش (اختیاری)</param>
    /// <returns>یک نمونه سفارش تصادفی</returns>
    public static Order Sample(Customer? customer = null, User? user = null,
        Play? play = null)
    {
        int id = random.Next(1, 100);
        Order order = new()
        {
            Id = id,
            Customer = customer ?? Customer.Sample(),
            User = user ?? User.Sample(),
            Play = play ?? (random.Next(0, 2) == 1 ? Play.Sample() : null),
            Description = "Sample order",
            Receiver = $"Receiver {id}",
            Discount = random.Next(0, 50)
        };

        int detailCount = random.Next(1, 4);
        // Lines get the order as parent so their sample does not build another order in turn.
        for (int i = 0; i < detailCount; i++) order.Details.Add(OrderDetail.Sample(order, user: user));

        // افزودن پرداخت‌های تصادفی
        int paymentCount = random.Next(0, 2);
        // Zero or one payment; the payment receives this order but only the passed-in customer and
        // user, which may be null.
        for (int i = 0; i < paymentCount; i++)
            order.Payments.Add(Payment.Sample(play?.Device, customer, user, order));

        return order;
    }

    /// <summary>
    /// افزایش/بروز رسانی آیتم های سفارش
    /// </summary>
    public void RaisePropertyChanged()
    {
        OnPropertyChanged(nameof(Customer));
    }
}
