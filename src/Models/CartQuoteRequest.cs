namespace BrideRen.Models;

/// <summary>
/// A store visitor's quote request with its items.
/// </summary>
public class CartQuoteRequest
{
    public QuoteRequest QuoteRequest { get; set; }
    public List<QuoteRequestItem> Items { get; set; }
}
