namespace GameManager.Models.Database.Base;

/// <summary>
/// پایه تعرفه
/// </summary>
public abstract class PricingBase : BaseModel
{
    private string? _title;
    private bool _isActive;
    private bool _internetAccess;
    private decimal _price;

    /// <summary>
    /// شناسه تعرفه
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// عنوان تعرفه
    /// </summary>
    public string? Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    /// <summary>
    /// فعال بودن
    /// </summary>
    public bool IsActive
    {
        get => _isActive;
        set => SetProperty(ref _isActive, value);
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
    /// قیمت هر ساعت
    /// </summary>
    public decimal Price
    {
        get => _price;
        set => SetProperty(ref _price, value);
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
