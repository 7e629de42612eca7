/*
 * Play models a running session linked to a customer, user, device, pricing and optional order,
 * and prices it by the seconds elapsed. Price properties are recomputed on every read and are
 * announced only when UpdateData is called. Description edits are debounced by a one-shot
 * one-second timer, which raises DescriptionChanged once the edits stop.
 */
using System.Timers;
using GameManager.Core.Enums.Database;
using GameManager.Models.Database.Base;
using GameManager.Models.Events;

namespace GameManager.Models.Database;

/// <summary>
///     پخش
/// </summary>
public class Play : PlayBase
{
    private readonly static Random random = new();
    private readonly System.Timers.Timer _descriptionTimer;
    private string? _description;
    private Customer _customer;
    private User _user;
    private Device _device;
    private Pricing _pricing;
    private Order _order;

    /// <summary>
    ///     سازنده پیش‌فرض کلاس Play
    /// </summary>
    public Play()
    {
        // AutoReset is false, so each burst of edits ends in at most one Elapsed call. A
        // System.Timers.Timer with no synchronizing object raises Elapsed on a thread-pool thread.
        _descriptionTimer = new System.Timers.Timer(1000);
        _descriptionTimer.AutoReset = false;
        _descriptionTimer.Elapsed += DescriptionTimerElapsed;
    }

    public override string? Description
    {
        get => _description;
        set
        {
            // SetProperty returns false for an unchanged value, so repeating the same text does
            // not restart the wait. Stop then Start restarts the full second: edits at 0.0s, 0.5s
            // and 0.9s give one event at about 1.9s.
            if (!SetProperty(ref _description, value)) return;
            _descriptionTimer.Stop();
            _descriptionTimer.Start();
        }
    }

    /// <summary>
    ///     مشتری مرتبط
    /// </summary>
    [ForeignKey(nameof(CustomerId))]
    public Customer Customer
    {
        get => _customer;
        set => SetProperty(ref _customer, value);
    }

    /// <summary>
    ///     کاربر مرتبط
    /// </summary>
    [ForeignKey(nameof(UserId))]
    public User User
    {
        get => _user;
        set => SetProperty(ref _user, value);
    }

    /// <summary>
    ///     دستگاه مرتبط
    /// </summary>
    public Device Device
    {
        get => _device;
        set => SetProperty(ref _device, value);
    }

    /// <summary>
    ///     تعرفه مرتبط
    /// </summary>
    [ForeignKey(nameof(PricingId))]
    public Pricing Pricing
    {
        get => _pricing;
        set => SetProperty(ref _pricing, value);
    }

    /// <summary>
    ///     بررسی وجود سفارش
    /// </summary>
    [NotMapped]
    public bool HasOrder => Order is { TotalPriceWithDiscount: > 0 };

    /// <summary>
    ///     سفارش مرتبط
    /// </summary>
    public virtual Order? Order
    {
        get => _order;
        set => SetProperty(ref _order, value);
    }

    #region NotMapped

    /// <summary>
    ///     زمان اجرا
    /// </summary>
    [NotMapped]
    public double RunningTime
    {
        get
        {
            return TimePassed.TotalSeconds;
        }
    }

    /// <summary>
    ///     قیمت استفاده
    /// </summary>
    [NotMapped]
    public decimal UsedPrice
    {
        get
        {
            // A missing pricing or zero elapsed time yields zero before any division or
            // multiplication.
            if (Pricing == null || RunningTime == 0) return decimal.Zero;
            // The hourly price is discounted by Discount percent, turned into a per-second rate,
            // and scaled by the device rate. Example: price 36000, discount 10, rate 1.5 and 600
            // seconds give 32400 / 3600 = 9, times 1.5 = 13.5, times 600 = 8100. The result is
            // then capped at LimitPrice only for the Full type.
            decimal usedPrice = Math.Round(
                (Pricing.Price - Pricing.Price * Discount / 100) / 3600 *
                (decimal)Device.PricingRate * (decimal)RunningTime);

            // ReSharper disable once InvertIf
            if (UsingType == PlayType.Full && usedPrice > LimitPrice)
                usedPrice = LimitPrice;

            return usedPrice;
        }
    }

    /// <summary>
    ///     قیمت استفاده بدون تخفیف
    /// </summary>
    [NotMapped]
    public decimal UsedPriceWithoutDiscount
    {
        get
        {
            if (Pricing == null || RunningTime == 0) return decimal.Zero;
            // This is the same formula without the discount or the cap. The example above gives
            // 36000 / 3600 × 1.5 × 600 = 9000.
            return Math.Round(
                Pricing.Price / 3600 * (decimal)Device.PricingRate * (decimal)RunningTime);
        }
    }

    #endregion

    /// <summary>
    /// مدل آزمایشی
    /// </summary>
    /// <param name="device">دستگاه مرتبط</param>
    /// <param name="customer">مشتری مرتبط</param>
    /// <param name="user">کاربر مرتبط</param>
    public static Play Sample(Device? device = null, Customer? customer = null,
        User? user = null)
    {
        int id = random.Next(1, 100);
        Pricing pricing = Pricing.Sample();
        // When no device is given, the sample device is built from the same pricing as the play.
        return new Play
        {
            Id = id,
            UsingType = (PlayType?)random.Next(0,3),
            CreatedAt = DateTime.Now.AddDays(-random.Next(1, 365)),
            UserCreated = "مدیر",
            Pricing = pricing,
            Device = device ?? Device.Sample(pricing),
            User = user ?? User.Sample(),
            Customer = customer ?? Customer.Sample(),
            InternetAccess = random.Next(0, 2) == 1,
            Discount = random.Next(0, 100),
            LimitPrice = random.Next(10000, 100000),
        };
    }

    public event EventHandler<DescriptionChangedEventArgs>? DescriptionChanged;

    /// <summary>
    /// Device and Description are read when the timer fires, so the event carries the latest text
    /// rather than the text of the first edit.
    /// </summary>
    private void DescriptionTimerElapsed(object? sender, ElapsedEventArgs e) => DescriptionChanged?.Invoke(this, new DescriptionChangedEventArgs(Device, Description));

    /// <summary>
    /// به روزرسانی اطلاعات
    /// </summary>
    public void UpdateData()
    {
        // RunningTime is not announced here, only TimePassed and the two prices derived from it.
        OnPropertyChanged(nameof(TimePassed));
        OnPropertyChanged(nameof(UsedPrice));
        OnPropertyChanged(nameof(UsedPriceWithoutDiscount));
    }

    /// <summary>
    /// افزایش/بروز رسانی آیتم های جداول مرتبط
    /// </summary>
    public void RaisePropertyChanged()
    {
        // Re-announcing these lets bindings re-read related objects that were changed in place
        // rather than replaced.
        OnPropertyChanged(nameof(Customer));
        OnPropertyChanged(nameof(Pricing));
        OnPropertyChanged(nameof(UsingType));
    }
}
