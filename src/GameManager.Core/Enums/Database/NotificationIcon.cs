namespace GameManager.Core.Enums.Database;

/// <summary>
/// The icon a notification is shown with.
/// </summary>
public enum NotificationIcon
{
    Info,
    Success,
    Warning,
    Error
}
