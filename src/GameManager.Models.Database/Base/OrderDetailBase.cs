namespace GameManager.Models.Database.Base;

/// <summary>
/// پایه جزئیات سفارش و لاگ آن
/// </summary>
public abstract class OrderDetailBase : BaseModel
{
    private string? _description;
    private decimal _sellingPrice;
    private double _quantity;
    private decimal _discount;

    /// <summary>
    /// شناسه جزئیات سفارش
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// شناسه سفارش
    /// </summary>
    public int OrderId { get; set; }

    /// <summary>
    /// شناسه محصول
    /// </summary>
    public int ProductId { get; set; }

    /// <summary>
    /// شناسه کاربر ثبت‌کننده
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// توضیحات
    /// </summary>
    public string? Description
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
    /// قیمت فروش
    /// </summary>
    public virtual decimal SellingPrice
    {
        get => _sellingPrice;
        set => SetProperty(ref _sellingPrice, value);
    }

    /// <summary>
    /// تعداد
    /// </summary>
    public virtual double Quantity
    {
        get => _quantity;
        set => SetProperty(ref _quantity, value);
    }

    /// <summary>
    /// درصد تخفیف
    /// </summary>
    public virtual decimal Discount
    {
        get => _discount;
        set => SetProperty(ref _discount, value);
    }

    /// <summary>
    /// قیمت کل (قیمت فروش ضرب در تعداد)
    /// </summary>
    [NotMapped]
    public decimal TotalPrice => SellingPrice * (decimal)Quantity;

    /// <summary>
    /// قیمت کل پس از کسر درصد تخفیف
    /// </summary>
    [NotMapped]
    public decimal TotalPriceWithDiscount => TotalPrice - TotalPrice * Discount / 100;
}
