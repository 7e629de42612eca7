using GameManager.Core.Attributes;
using GameManager.Core.Enums.Database;
using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// مدل پرداخت
/// </summary>
public class Payment : BaseModel
{
    /// <summary>
    /// Shared generator so rapid Sample calls do not repeat sequences.
    /// </summary>
    private readonly static Random random = new();
    private decimal _price;
    private string? _description;
    private string? _cardNumber;
    private string? _referenceNumber;
    private PaymentMethod _paymentMethod;
    private TransactionType _transactionType;
    private PlayType? _playType;

    /// <summary>
    /// شناسه پرداخت
    /// </summary>
    [Key]
    [SkipUpdate]
    public int Id { get; set; }

    /// <summary>
    /// شناسه مشتری
    /// </summary>

    public int? CustomerId { get; set; }

    /// <summary>
    /// نام مشتری
    /// </summary>
    public string? CustomerName { get; set; }

    /// <summary>
    /// شناسه کاربر ثبت‌کننده
    /// </summary>
    public int? UserId { get; set; }

    /// <summary>
    /// شماره لاگ دستگاه
    /// </summary>
    public int? DeviceId { get; set; }

    /// <summary>
    /// شماره لاگ پخش
    /// </summary>
    public int? PlayId { get; set; }

    /// <summary>
    /// شماره سفارش
    /// </summary>
    public int? OrderId { get; set; }

    /// <summary>
    /// شماره لاگ سفارش
    /// </summary>
    public int? OrderLogId { get; set; }

    /// <summary>
    /// سفارش مربوط به این پرداخت
    /// </summary>
    public OrderLog? Order { get; set; }

    /// <summary>
    /// شماره لاگ پخش
    /// </summary>
    public int? PlayLogId { get; set; }

    /// <summary>
    /// پخش مربوط به این پرداخت
    /// </summary>
    public PlayLog? PlayLog { get; set; }

    /// <summary>
    /// مبلغ پرداخت
    /// </summary>
    public decimal Price
    {
        get => _price;
        set => SetProperty(ref _price, value);
    }

    /// <summary>
    /// توضیحات پرداخت
    /// </summary>
    public string? Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    /// <summary>
    /// شماره کارت
    /// </summary>
    public string? CardNumber
    {
        get => _cardNumber;
        set => SetProperty(ref _cardNumber, value);
    }

    /// <summary>
    /// شماره مرجع
    /// </summary>
    public string? ReferenceNumber
    {
        get => _referenceNumber;
        set => SetProperty(ref _referenceNumber, value);
    }

    /// <summary>
    /// روش پرداخت
    /// </summary>
    public PaymentMethod PaymentMethod
    {
        get => _paymentMethod;
        set => SetProperty(ref _paymentMethod, value);
    }

    /// <summary>
    /// نوع تراکنش
    /// </summary>
    public TransactionType TransactionType
    {
        get => _transactionType;
        set => SetProperty(ref _transactionType, value);
    }

    /// <summary>
    /// نوع استفاده
    /// </summary>
    /// <remarks>در صورت خالی بودن، پرداخت برای شارژ حساب مشتری است.</remarks>
    public PlayType? PlayType
    {
        get => _playType;
        set => SetProperty(ref _playType, value);
    }

    /// <summary>
    /// منبع پویای PlayType
    /// </summary>
    [NotMapped]
    public string PlayTypeResource => PlayType != null
        ? $"StringPlayType{PlayType}"
        : "StringRechargeAccount";

    /// <summary>
    /// ایجاد نمونه تصادفی از یک پرداخت
    /// </summary>
    /// <returns>یک نمونه پرداخت با مقدارهای تصادفی</returns>
    public static Payment Sample(Device? device = null, Customer? customer = null,
        User? user = null, Order? order = null)
    {
        int id = random.Next(1, 1000);
        // Amounts are whole numbers from 10000 to 4999999, so rounding to two decimals leaves them
        // unchanged.
        decimal amount = random.Next(10000, 5000000);
        // Null is included so samples also cover a missing description.
        string[] descriptions = { "Payment for service", "Refund", "Advance payment", "Late fee", null };
        PaymentMethod[] paymentMethods = Enum.GetValues<PaymentMethod>();
        TransactionType[] transactionTypes = Enum.GetValues<TransactionType>();
        // Null is put first so a recharge payment is one of the possible picks alongside every
        // play type.
        PlayType?[] playTypes = new PlayType?[] { null }.Union(
            Enum.GetValues<PlayType>().Cast<PlayType?>()).ToArray();
        return new Payment
        {
            Id = id,
            CustomerId = customer?.Id,
            UserId = user?.Id,
            Price = Math.Round(amount, 2),
            Description = descriptions[random.Next(descriptions.Length)],
            PaymentMethod = paymentMethods[random.Next(paymentMethods.Length)],
            TransactionType = transactionTypes[random.Next(transactionTypes.Length)],
            PlayType = playTypes[random.Next(playTypes.Length)],
            DeviceId = device?.Id,
            OrderId = order?.Id
        };
    }
}
