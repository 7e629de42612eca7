namespace GameManager.Models.Database.Base;

/// <summary>
/// پایه سفارش و لاگ سفارش
/// </summary>
public abstract class OrderBase : BaseModel
{
    private string? _description;
    private string? _receiver;
    private decimal _discount;

    /// <summary>
    /// شناسه سفارش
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
    /// شناسه پخش
    /// </summary>
    public int? PlayId { get; set; }

    /// <summary>
    /// توضیحات سفارش
    /// </summary>
    public string? Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    /// <summary>
    /// تحویل‌گیرنده
    /// </summary>
    public string? Receiver
    {
        get => _receiver;
        set => SetProperty(ref _receiver, value);
    }

    /// <summary>
    /// درصد تخفیف کل سفارش
    /// </summary>
    public virtual decimal Discount
    {
        get => _discount;
        set => SetProperty(ref _discount, value);
    }

    /// <summary>
    /// تاریخ ایجاد
    /// </summary>
    public DateTime CreatedAt { get; set; }

    /// <summary>
    /// کاربر ایجادکننده
    /// </summary>
    public string? UserCreated { get; set; }
}
