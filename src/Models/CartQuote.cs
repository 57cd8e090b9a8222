namespace BrideRen.Models;

/// <summary>
/// A quote with its items, as the quote screens hold it.
/// </summary>
public class CartQuote
{
    public Quote Quote { get; set; }
    public List<QuoteItem> Items { get; set; }
}
