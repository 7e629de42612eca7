using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// مشتری
/// </summary>
public class Customer : BaseModel
{
    private readonly static Random random = new();

    /// <summary>
    /// شناسه مشتری
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// ایجاد نمونه تصادفی از مشتری
    /// </summary>
    public static Customer Sample()
    {
        return new Customer { Id = random.Next(1, 100) };
    }
}
