using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// لاگ سفارش
/// </summary>
public class OrderLog : OrderBase
{
    /// <summary>
    /// نام مشتری
    /// </summary>
    public string? CustomerName { get; set; }

    /// <summary>
    /// نام دستگاه
    /// </summary>
    public string? DeviceName { get; set; }

    /// <summary>
    /// شماره لاگ پخش مرتبط با سفارش
    /// </summary>
    public int? PlayLogId { get; set; }

    /// <summary>
    /// لاگ پخش مرتبط با سفارش
    /// </summary>
    public virtual PlayLog? Play { get; set; }

    /// <summary>
    /// لیست جزئیات سفارش
    /// </summary>
    public virtual List<OrderDetailLog> Details { get; set; } = new();

    /// <summary>
    /// لیست پرداخت‌های سفارش
    /// </summary>
    public virtual ObservableCollection<Payment> Payments { get; set; } = new();

    /// <summary>
    /// مجموع قیمت پایه تمام اقلام سفارش (بدون تخفیف)
    /// </summary>
    [NotMapped]
    public new decimal TotalPrice => Details.Sum(x => x.TotalPrice);

    /// <summary>
    /// مجموع قیمت اقلام سفارش پس از کسر تخفیف‌های آیتم‌ها
    /// </summary>
    [NotMapped]
    public new decimal TotalDetailsWithDiscount => Details?.Sum(x => x.TotalPriceWithDiscount) ?? decimal.Zero;

    /// <summary>
    /// مجموع نهایی قیمت سفارش پس از کسر تخفیف کل سفارش
    /// </summary>
    [NotMapped]
    public new decimal TotalPriceWithDiscount => Discount > 0
        ? TotalDetailsWithDiscount - (TotalDetailsWithDiscount * Discount / 100)
        : TotalDetailsWithDiscount;
}
