namespace BrideRen.Models;

/// <summary>
/// A point-of-sale cart: the order with its items and payments.
/// </summary>
public class Cart
{
    public Order Order { get; set; }
    public List<OrderItem> Items { get; set; }
    public List<Payment> Payments { get; set; }
}
