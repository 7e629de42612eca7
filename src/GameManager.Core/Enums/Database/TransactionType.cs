namespace GameManager.Core.Enums.Database;

/// <summary>
/// Which way the money of a payment goes.
/// </summary>
public enum TransactionType
{
    Deposit,
    Withdrawal,
    Refund
}
