using GameManager.Core.Enums.Database;

namespace GameManager.Models.Database.Base;

/// <summary>
/// پایه پخش و لاگ پخش
/// </summary>
public abstract class PlayBase : BaseModel
{
    private PlayType? _usingType;
    private DateTime? _startAt;
    private DateTime? _finishedAt;
    private decimal _discount;
    private decimal _limitPrice;
    private bool _internetAccess;
    private string? _description;

    /// <summary>
    /// شناسه پخش
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// شناسه مشتری
    /// </summary>
    public int? CustomerId { get; set; }

    /// <summary>
    /// شناسه کاربر ثبت‌کننده
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// شناسه تعرفه
    /// </summary>
    public int? PricingId { get; set; }

    /// <summary>
    /// نوع استفاده
    /// </summary>
    public PlayType? UsingType
    {
        get => _usingType;
        set => SetProperty(ref _usingType, value);
    }

    /// <summary>
    /// زمان شروع
    /// </summary>
    public DateTime? StartAt
    {
        get => _startAt;
        set => SetProperty(ref _startAt, value);
    }

    /// <summary>
    /// زمان پایان
    /// </summary>
    public DateTime? FinishedAt
    {
        get => _finishedAt;
        set => SetProperty(ref _finishedAt, value);
    }

    /// <summary>
    /// درصد تخفیف
    /// </summary>
    public decimal Discount
    {
        get => _discount;
        set => SetProperty(ref _discount, value);
    }

    /// <summary>
    /// سقف قیمت
    /// </summary>
    public decimal LimitPrice
    {
        get => _limitPrice;
        set => SetProperty(ref _limitPrice, value);
    }

    /// <summary>
    /// دسترسی به اینترنت
    /// </summary>
    public bool InternetAccess
    {
        get => _internetAccess;
        set => SetProperty(ref _internetAccess, value);
    }

    /// <summary>
    /// توضیحات
    /// </summary>
    public virtual string? Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    /// <summary>
    /// تاریخ ایجاد
    /// </summary>
    public DateTime CreatedAt { get; set; }

    /// <summary>
    /// کاربر ایجادکننده
    /// </summary>
    public string? UserCreated { get; set; }

    /// <summary>
    /// زمان سپری‌شده از شروع تا پایان، یا تا اکنون در حین پخش
    /// </summary>
    [NotMapped]
    public TimeSpan TimePassed => StartAt == null
        ? TimeSpan.Zero
        : (FinishedAt ?? DateTime.Now) - StartAt.Value;
}
