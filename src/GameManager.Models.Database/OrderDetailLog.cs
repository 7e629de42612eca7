using System.ComponentModel.DataAnnotations.Schema;
using GameManager.Models.Database.Base;

namespace GameManager.Models.Database;

/// <summary>
/// لاگ جزئیات سفارش
/// </summary>
public class OrderDetailLog : OrderDetailBase
{
    /// <summary>
    /// Links to an archived OrderLog rather than a live Order.
    /// </summary>
    private OrderLog? _order;

    /// <summary>
    /// سفارش مرتبط با جزئیات
    /// </summary>
    public virtual OrderLog? Order
    {
        get => _order;
        set => SetProperty(ref _order, value);
    }
}
