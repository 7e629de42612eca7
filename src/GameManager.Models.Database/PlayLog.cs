using GameManager.Core.Extensions;
using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
///     پخش
/// </summary>
public class PlayLog : PlayBase
{
    /// <summary>
    /// شناسه پخش
    /// </summary>
    public int PlayId { get; set; }

    /// <summary>
    /// نام مشتری
    /// </summary>
    public string? CustomerName { get; set; }

    /// <summary>
    /// نام دستگاه
    /// </summary>
    public string? DeviceName { get; set; }

    /// <summary>
    /// نام تعرفه
    /// </summary>
    public string? PricingName { get; set; }

    /// <summary>
    /// شماره لاگ سفارش
    /// </summary>
    public int? OrderLogId { get; set; }

    /// <summary>
    /// سفارش مرتبط با پخش
    /// </summary>
    [ForeignKey(nameof(OrderLogId))]
    public virtual OrderLog? Order { get; set; }

    /// <summary>
    /// نرخ تعرفه
    /// </summary>
    public double PricingRate { get; set; } = 1.0;

    /// <summary>
    /// فهرست پرداخت‌های مرتبط با این پخش
    /// </summary>
    public virtual List<Payment> Payments { get; set; } = [];


    /// <summary>
    /// تاریخ شروع به فرمت شمسی
    /// </summary>
    [NotMapped]
    public string StartAtPersian => StartAt?.ToPersianDateString("{0}/{1}/{2}", true) ?? "";

    /// <summary>
    /// تاریخ پایان به فرمت شمسی
    /// </summary>
    [NotMapped]
    public string FinishedAtPersian => FinishedAt?.ToPersianDateString("{0}/{1}/{2}", true) ?? "";
}
