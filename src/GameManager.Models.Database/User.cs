using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// کاربر
/// </summary>
public class User : BaseModel
{
    private readonly static Random random = new();

    /// <summary>
    /// شناسه کاربر
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// ایجاد نمونه تصادفی از کاربر
    /// </summary>
    public static User Sample()
    {
        return new User { Id = random.Next(1, 100) };
    }
}
