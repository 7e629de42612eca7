using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// محصول
/// </summary>
public class Product : BaseModel
{
    private readonly static Random random = new();
    private decimal _sellPrice;

    /// <summary>
    /// شناسه محصول
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// قیمت فروش
    /// </summary>
    public decimal SellPrice
    {
        get => _sellPrice;
        set => SetProperty(ref _sellPrice, value);
    }

    /// <summary>
    /// ایجاد نمونه تصادفی از محصول
    /// </summary>
    public static Product Sample()
    {
        return new Product
        {
            Id = random.Next(1, 100),
            SellPrice = random.Next(10000, 500000)
        };
    }
}
