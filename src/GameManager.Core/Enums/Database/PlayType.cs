namespace GameManager.Core.Enums.Database;

/// <summary>
/// How a play is billed.
/// </summary>
public enum PlayType : byte
{
    Hourly,
    Full,
    Custom
}
