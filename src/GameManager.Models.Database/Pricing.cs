using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
///     تعرفه
/// </summary>
public class Pricing : PricingBase
{
    /// <summary>
    /// Shared generator so rapid Sample calls get distinct values.
    /// </summary>
    private readonly static Random random = new();

    /// <summary>
    ///     شماره سرویس
    /// </summary>
    public int? ServiceId { get; set; }

    /// <summary>
    ///     سرویس مرتبط با این تعرفه
    /// </summary>
    [ForeignKey(nameof(ServiceId))]
    public Service Service { get; set; }

    /// <summary>
    ///     فهرست پخش‌های مرتبط با این تعرفه
    /// </summary>
    public ICollection<Play> Plays { get; set; } = [];

    /// <summary>
    /// Without a service one is sampled; Plays stays empty and Price is a whole number from 10000
    /// to 99999.
    /// </summary>
    public static Pricing Sample(Service service = null)
    {
        int id = random.Next(1, 100);
        return new Pricing
        {
            Id = id,
            Title = "تعرفه تست " + id,
            IsActive = random.Next(0, 2) == 1,
            InternetAccess = random.Next(0, 2) == 1,
            CreatedAt = DateTime.Now.AddDays(-random.Next(1, 365)),
            UserCreated = "مدیر",
            Price = random.Next(10000, 100000),
            Service = service ?? Service.Sample(),
        };
    }
}
