using GameManager.Core.Attributes;
using GameManager.Core.Enums.Database;
using GameManager.Core.Extensions;

namespace GameManager.Models.Database;

/// <summary>
///     مدل اعلان
/// </summary>
public class Notification : ObservableObject
{
    /// <summary>
    /// One generator per type, since new Random instances created in quick succession can share a
    /// seed and repeat values.
    /// </summary>
    private readonly static Random random = new();
    private DateTime _createdAt = DateTime.Now;

    private string? _title;

    private int _userId = 1;

    /// <summary>
    /// سازنده پیش‌فرض
    /// </summary>
    public Notification() { }

    /// <summary>
    ///     شناسه
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    ///     عنوان اعلان
    /// </summary>
    public string? Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    private string? _message;

    /// <summary>
    ///     متن اعلان
    /// </summary>
    public string? Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    /// <summary>
    ///     تاریخ ایجاد
    /// </summary>
    public DateTime CreatedAt
    {
        get => _createdAt;
        // Milliseconds are dropped on every assignment, so a value read back never equals the
        // original DateTime if that had sub-second precision; this setter raises no change
        // notification.
        set => _createdAt = value.TruncateMilliseconds();
    }

    private bool _isRead;

    /// <summary>
    ///     وضعیت خوانده شده
    /// </summary>
    public bool IsRead
    {
        get => _isRead;
        set => SetProperty(ref _isRead, value);
    }

    private DateTime? _readAt;

    /// <summary>
    ///     تاریخ خوانده شدن
    /// </summary>
    public DateTime? ReadAt
    {
        get => _readAt;
        // Same truncation as CreatedAt, applied only when a value is present; null stays null and
        // no change notification is raised.
        set => _readAt = value.TruncateMilliseconds();
    }

    private NotificationIcon _icon;

    /// <summary>
    ///     آیکون
    /// </summary>
    public NotificationIcon Icon
    {
        get => _icon;
        set => SetProperty(ref _icon, value);
    }

    /// <summary>
    ///     شماره کاربر
    /// </summary>
    public int UserId
    {
        get => _userId;
        set => SetProperty(ref _userId, value);
    }

    private int? _customerId;

    /// <summary>
    ///     کد مشتری
    /// </summary>
    public int? CustomerId
    {
        get => _customerId;
        set => SetProperty(ref _customerId, value);
    }

    private string? _customerName;

    /// <summary>
    ///     نام مشتری
    /// </summary>
    public string? CustomerName
    {
        get => _customerName;
        set => SetProperty(ref _customerName, value);
    }

    private int? _deviceId;

    /// <summary>
    ///     کد دستگاه
    /// </summary>
    public int? DeviceId
    {
        get => _deviceId;
        set => SetProperty(ref _deviceId, value);
    }

    private string? _deviceTitle;

    /// <summary>
    ///     عنوان دستگاه
    /// </summary>
    public string? DeviceTitle
    {
        get => _deviceTitle;
        set => SetProperty(ref _deviceTitle, value);
    }

    /// <summary>
    ///     تاریخ ایجاد به فرمت شمسی
    /// </summary>
    [NotMapped]
    public string CreatedAtPersian => CreatedAt.ToPersianDateString();

    /// <summary>
    ///     زمان ایجاد
    /// </summary>
    [NotMapped]
    public string CreatedAtTime => CreatedAt.ToShortTimeString();

    /// <summary>
    ///     تاریخ خوانده شدن به فرمت شمسی
    /// </summary>
    [NotMapped]
    public string? ReadAtPersian => ReadAt?.ToPersianDateString();

    /// <summary>
    ///     زمان خوانده شدن
    /// </summary>
    [NotMapped]
    public string? ReadAtTime => ReadAt?.ToShortTimeString();

    /// <summary>
    ///     نمونه اعلان تصادفی
    /// </summary>
    /// <returns>یک نمونه اعلان با مقدارهای تصادفی</returns>
    public static Notification Sample()
    {
        // Ids fall in 1..99 and can repeat between calls, so samples are not unique.
        int id = random.Next(1, 100);
        return new Notification
        {
            Id = id,
            Title = "تست پیام " + id,
            Message = "user" + id,
            IsRead = random.Next(0, 2) == 1,
            CreatedAt = DateTime.Now.AddDays(-random.Next(1, 365)),
        };
    }
}
