namespace GameManager.Core.Enums.Database;

/// <summary>
/// How a payment is made.
/// </summary>
public enum PaymentMethod
{
    Cash,
    Card,
    Transfer
}
