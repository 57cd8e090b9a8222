/*
 * Defines the JSON shapes sent to SendGrid's v3 mail send API: a plain message with text content,
 * and three templated messages for point-of-sale sales receipts, return-order receipts and quote
 * requests. Each message holds a list of personalizations, each with recipients, a subject and,
 * for templated messages, the values the template fills in. The lower-case property names match
 * the API's JSON field names when serialized as they stand. Receipt and quote values are all
 * strings, so numbers and dates must be formatted before they are set.
 */
namespace BrideRen.Models;

/// <summary>
/// One recipient, given as an address plus display name.
/// </summary>
public class SendGridTo
{
    public string email { get; set; }
    public string name { get; set; }
}
public class SendGridPersonalization
{
    /// <summary>
    /// The constructor starts to as an empty list, so recipients can be added without a null check.
    /// </summary>
    public List<SendGridTo> to { get; set; }
    public string subject { get; set; }
    public SendGridPersonalization() {
        to = new List<SendGridTo>();
    }
}
/// <summary>
/// type is a MIME type such as text/plain or text/html, and value is the body in that format.
/// </summary>
public class SendGridContent
{
    public string type { get; set; }
    public string value { get; set; }
}
public class SendGridFrom
{
    public string email { get; set; }
    public string name { get; set; }
}
/// <summary>
/// Plain message envelope: the constructor fills in a default sender and empty lists, so a caller
/// only adds a personalization and content before sending.
/// </summary>
public class SendGridEmail
{
    public List<SendGridPersonalization> personalizations { get; set;}
    public List<SendGridContent> content { get; set; }
    public SendGridFrom from { get; set; }
    public SendGridEmail()
    {
        // Every new SendGridEmail starts with the same fixed sender; assign from afterwards to
        // send as someone else.
        from = new SendGridFrom
        {
            email = "admin@bravizo.example",
            name = "BraviZo Admin"
        };
        personalizations = new List<SendGridPersonalization>();
        content = new List<SendGridContent>();
    }
}

/// <summary>
/// Values for the return-receipt template. Each field is text already formatted for display, and
/// Items and Payments start null, unlike the collections in the envelope types.
/// </summary>
public class SendGridPosReturnOrderReceiptData
{
    public string StoreName { get; set; }
    public string StoreAddress1 { get; set; }
    public string StoreAddress2 { get; set; }
    public string StorePhone { get; set; }
    public string OrderEmployee { get; set; }
    public string OrderDate { get; set; }
    public string OrderType { get; set; }
    public string OrderNumber { get; set; }
    public string OrderSubTotal { get; set; }
    public string OrderDiscount { get; set; }
    public string OrderTax { get; set; }
    public string OrderTotal { get; set; }
    /// <summary>
    /// RestockingFee is the one field that the sales-receipt data lacks.
    /// </summary>
    public string RestockingFee { get; set; }
    public string ReceiptFooterText { get; set; }
    public string TaxRate { get; set; }
    public string PaymentCashBack { get; set; }
    public List<SendGridPosReturnOrderReceiptDataOrderItem> Items { get; set; }
    public List<SendGridPosReturnOrderReceiptDataPayment> Payments { get; set; }
}

public class SendGridPosReturnOrderReceiptDataOrderItem
{
    public string ItemName { get; set; }
    public string ItemQuantity { get; set; }
    public string ItemPrice { get; set; }
    public string ItemTotal { get; set; }
}
public class SendGridPosReturnOrderReceiptDataPayment
{
    public string PaymentMethod { get; set; }
    public string PaymentAmount { get; set; }
}

/// <summary>
/// dynamic_template_data is the object SendGrid substitutes into the template named by template_id
/// for this group of recipients.
/// </summary>
public class SendGridPersonalizationPosReturnOrderReceipt
{
    public List<SendGridTo> to { get; set; }
    public string subject { get; set; }
    public SendGridPosReturnOrderReceiptData dynamic_template_data { get; set; }
    public SendGridPersonalizationPosReturnOrderReceipt() {
        to = new List<SendGridTo>();
    }
}

/// <summary>
/// Templated return-receipt envelope: the constructor creates both lists but leaves from and
/// template_id null, so both must be set before sending.
/// </summary>
public class SendGridEmailPosReturnOrderReceipt
{
    public List<SendGridPersonalizationPosReturnOrderReceipt> personalizations { get; set;}
    public List<SendGridContent> content { get; set; }
    public SendGridFrom from { get; set; }
    public string template_id { get; set; }
    /// <summary>
    /// OrgId and OrderNumber are not mail API fields, so a serializer that writes every public
    /// property will include them in the request body.
    /// </summary>
    public int OrgId { get; set; }
    public int OrderNumber { get; set; }
    public SendGridEmailPosReturnOrderReceipt()
    {
        personalizations = new List<SendGridPersonalizationPosReturnOrderReceipt>();
        content = new List<SendGridContent>();
    }
}

/// <summary>
/// Sales-receipt template values: the same fields as the return-receipt data, without
/// RestockingFee.
/// </summary>
public class SendGridPosSalesReceiptData
{
    public string StoreName { get; set; }
    public string StoreAddress1 { get; set; }
    public string StoreAddress2 { get; set; }
    public string StorePhone { get; set; }
    public string OrderEmployee { get; set; }
    public string OrderDate { get; set; }
    public string OrderType { get; set; }
    public string OrderNumber { get; set; }
    public string OrderSubTotal { get; set; }
    public string OrderDiscount { get; set; }
    public string OrderTax { get; set; }
    public string OrderTotal { get; set; }
    public string ReceiptFooterText { get; set; }
    public string TaxRate { get; set; }
    public string PaymentCashBack { get; set; }
    public List<SendGridPosSalesReceiptDataOrderItem> Items { get; set; }
    public List<SendGridPosSalesReceiptDataPayment> Payments { get; set; }
}

public class SendGridPosSalesReceiptDataOrderItem
{
    public string ItemName { get; set; }
    public string ItemQuantity { get; set; }
    public string ItemPrice { get; set; }
    public string ItemTotal { get; set; }
}
public class SendGridPosSalesReceiptDataPayment
{
    public string PaymentMethod { get; set; }
    public string PaymentAmount { get; set; }
}

public class SendGridPersonalizationPosSalesReceipt
{
    public List<SendGridTo> to { get; set; }
    public string subject { get; set; }
    public SendGridPosSalesReceiptData dynamic_template_data { get; set; }
    public SendGridPersonalizationPosSalesReceipt() {
        to = new List<SendGridTo>();
    }
}

/// <summary>
/// Built the same way as the return-receipt envelope: the lists exist, while from and template_id
/// stay null until set.
/// </summary>
public class SendGridEmailPosSalesReceipt
{
    public List<SendGridPersonalizationPosSalesReceipt> personalizations { get; set;}
    public List<SendGridContent> content { get; set; }
    public SendGridFrom from { get; set; }
    public string template_id { get; set; }
    public int OrgId { get; set; }
    public int OrderNumber { get; set; }
    public SendGridEmailPosSalesReceipt()
    {
        personalizations = new List<SendGridPersonalizationPosSalesReceipt>();
        content = new List<SendGridContent>();
    }
}

/// <summary>
/// Quote request template values; the two EmailSent fields are text like the rest, so any flag
/// stored there is a formatted string, not a bool.
/// </summary>
public class SendGridQuoteRequestData
{
    public string QuoteRequestId { get; set; }
    public string OrganizationId { get; set; }
    public string RequestDate { get; set; }
    public string CustomerName { get; set; }
    public string CustomerEmail { get; set; }
    public string CustomerPhone { get; set; }
    public string CustomerNote { get; set; }
    public string MerchantName { get; set; }
    public string MerchantAddressLine1 { get; set; }
    public string MerchantAddressLine2 { get; set; }
    public string MerchantPhone { get; set; }
    public string MerchantEmail { get; set; }
    public string QuoteRequestNumber { get; set; }
    public string RequestorEmailSent { get; set; }
    public string MerchantEmailSent { get; set; }
    
    public List<SendGridQuoteRequestDataOrderItem> Items { get; set; }
    
}

/// <summary>
/// One requested product, with its price, quantity and total already formatted as text.
/// </summary>
public class SendGridQuoteRequestDataOrderItem
{
    public string Name { get; set; }
    public string Sku { get; set; }
    public string Code { get; set; }
    public string PricePerUnit { get; set; }
    public string Quantity { get; set; }
    public string ItemTotal { get; set; }
}
public class SendGridPersonalizationQuoteRequest
{
    public List<SendGridTo> to { get; set; }
    public string subject { get; set; }
    /// <summary>
    /// The template data is a QuoteRequest instance rather than SendGridQuoteRequestData, so the
    /// JSON the template receives follows QuoteRequest's property names.
    /// </summary>
    public QuoteRequest dynamic_template_data { get; set; }
    public SendGridPersonalizationQuoteRequest() {
        to = new List<SendGridTo>();
    }
}

/// <summary>
/// Quote-request envelope, built like the receipt envelopes, with from and template_id left for the
/// caller.
/// </summary>
public class SendGridEmailQuoteRequest
{
    public List<SendGridPersonalizationQuoteRequest> personalizations { get; set;}
    public List<SendGridContent> content { get; set; }
    public SendGridFrom from { get; set; }
    public string template_id { get; set; }
    public int OrgId { get; set; }
    public int OrderNumber { get; set; }
    public SendGridEmailQuoteRequest()
    {
        personalizations = new List<SendGridPersonalizationQuoteRequest>();
        content = new List<SendGridContent>();
    }
}
