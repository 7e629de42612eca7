using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// سرویس
/// </summary>
public class Service : BaseModel
{
    private readonly static Random random = new();

    /// <summary>
    /// شناسه سرویس
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// ایجاد نمونه تصادفی از سرویس
    /// </summary>
    public static Service Sample()
    {
        return new Service { Id = random.Next(1, 100) };
    }
}
