using GameManager.Models.Database;

namespace GameManager.Models.Events;

/// <summary>
/// اطلاعات رویداد تغییر توضیحات پخش
/// </summary>
public class DescriptionChangedEventArgs(Device device, string? description) : EventArgs
{
    /// <summary>
    /// دستگاه پخش
    /// </summary>
    public Device Device { get; } = device;

    /// <summary>
    /// آخرین توضیحات
    /// </summary>
    public string? Description { get; } = description;
}
