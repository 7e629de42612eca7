using GameManager.Core.Attributes;
using GameManager.Core.Utility;
using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
///     مدل جزئیات سفارش
/// </summary>
public class OrderDetail : OrderDetailBase
{
    private readonly static Random random = new();
    private Order _order;
    private Product _product;
    private decimal _sellingPrice;
    private User _user;
    private double _quantity;
    private decimal _discount;

    /// <summary>
    ///     سازنده پیش‌فرض
    /// </summary>
    public OrderDetail()
    {
        CreatedAt = DateTime.Now;
        // In the parameterless constructor Order is still null, so this always yields "" and 0.
        UserCreated = Order?.UserCreated ?? "";
        UserId = Order?.UserId ?? 0;
    }

    /// <summary>
    ///     سازنده با محصول
    /// </summary>
    /// <param name="product">محصول</param>
    public OrderDetail(Product product) : this() => Product = product;

    /// <summary>
    ///     سازنده با محصول و تعداد
    /// </summary>
    /// <param name="product">محصول</param>
    /// <param name="quantity">تعداد</param>
    public OrderDetail(Product product, double quantity)
        : this()
    {
        Product = product;
        Quantity = quantity;
        // The price is copied from the product at creation; later product price changes do not
        // affect this line.
        SellingPrice = product.SellPrice;
    }

    /// <summary>
    ///     سازنده با سفارش و محصول و تعداد
    /// </summary>
    /// <param name="order">سفارش</param>
    /// <param name="product">محصول</param>
    /// <param name="quantity">تعداد</param>
    public OrderDetail(Order? order, Product product, double quantity)
        : this()
    {
        Product = product;
        // ProductId is set explicitly so the key is filled even before the navigation is
        // persisted.
        ProductId = product.Id;
        Quantity = quantity;
        SellingPrice = product.SellPrice;
        // Uses the passed order, not the Order property, which this constructor never sets.
        UserCreated = order?.UserCreated ?? "";
        UserId = order?.UserId ?? 0;
    }

    /// <summary>
    ///     مشخصات سفارش (در صورت تعیین)
    /// </summary>
    [IgnoreHash]
    [ForeignKey(nameof(OrderId))]
    public virtual Order? Order
    {
        get => _order;
        set => SetProperty(ref _order, value);
    }

    /// <summary>
    ///     مشخصات محصول
    /// </summary>
    [IgnoreHash]
    [ForeignKey(nameof(ProductId))]
    public virtual Product Product
    {
        get => _product;
        set => SetProperty(ref _product, value);
    }

    /// <summary>
    ///     مشخصات کاربر مرتبط با سفارش
    /// </summary>
    [IgnoreHash]
    [ForeignKey(nameof(UserId))]
    public virtual User User
    {
        get => _user;
        set => SetProperty(ref _user, value);
    }

    /// <summary>
    ///     قیمت فروش
    /// </summary>
    public override decimal SellingPrice
    {
        get => _sellingPrice;
        set
        {
            if (_sellingPrice == value) return;
            _sellingPrice = value;
            OnPropertyChanged(nameof(SellingPrice));
            // Both totals depend on price, so both are raised to keep order totals in sync through
            // Order's listener.
            OnPropertyChanged(nameof(TotalPrice));
            OnPropertyChanged(nameof(TotalPriceWithDiscount));
        }
    }

    /// <summary>
    ///     تعداد
    /// </summary>
    public override double Quantity
    {
        get => _quantity;
        set
        {
            if (_quantity == value) return;
            _quantity = value;
            // Quantity is double while prices are decimal; the totals raised here depend on it.
            OnPropertyChanged(nameof(Quantity));
            OnPropertyChanged(nameof(TotalPrice));
            OnPropertyChanged(nameof(TotalPriceWithDiscount));
        }
    }

    /// <summary>
    ///     تخفیف
    /// </summary>
    public override decimal Discount
    {
        get => _discount;
        set
        {
            if (_discount == value) return;
            _discount = value;
            OnPropertyChanged(nameof(Discount));
            // Line discount affects only the discounted total, so TotalPrice is not raised.
            OnPropertyChanged(nameof(TotalPriceWithDiscount));
        }
    }

    /// <summary>
    ///     تولید یک نمونه تصادفی از جزئیات سفارش
    /// </summary>
    /// <returns>یک نمونه جزئیات سفارش با مقدارهای تصادفی</returns>
    public static OrderDetail Sample(Order? order = null, Product? product = null, User? user = null)
    {
        int id = random.Next(1, 100);
        // Passing no order makes Order.Sample build one, which again samples lines with this order
        // set.
        return new OrderDetail
        {
            Id = id,
            Order = order ?? Order.Sample(),
            Product = product ?? Product.Sample(),
            User = user ?? User.Sample(),
            SellingPrice = random.Next(10000, 500000),
            Quantity = random.Next(1, 7),
            Discount = random.Next(0, 20),
            Description = "Sample order detail"
        };
    }

    /// <summary>
    /// افزایش/بروز رسانی آیتم های سفارش
    /// </summary>
    public void RaisePropertyChanged()
    {
        // Raising Quantity makes a parent Order recompute its totals.
        OnPropertyChanged(nameof(Quantity));
        OnPropertyChanged(nameof(SellingPrice));
    }
}
