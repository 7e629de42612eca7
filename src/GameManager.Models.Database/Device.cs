using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// دستگاه
/// </summary>
public class Device : BaseModel
{
    private readonly static Random random = new();
    private double _pricingRate = 1.0;
    private Pricing? _pricing;

    /// <summary>
    /// شناسه دستگاه
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// نرخ تعرفه
    /// </summary>
    public double PricingRate
    {
        get => _pricingRate;
        set => SetProperty(ref _pricingRate, value);
    }

    /// <summary>
    /// تعرفه دستگاه
    /// </summary>
    public Pricing? Pricing
    {
        get => _pricing;
        set => SetProperty(ref _pricing, value);
    }

    /// <summary>
    /// ایجاد نمونه تصادفی از دستگاه
    /// </summary>
    /// <param name="pricing">تعرفه (اختیاری)</param>
    public static Device Sample(Pricing? pricing = null)
    {
        return new Device
        {
            Id = random.Next(1, 100),
            Pricing = pricing ?? Pricing.Sample()
        };
    }
}
