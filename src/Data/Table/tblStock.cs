/*
 * Entity class for a stock row, keyed by StockId, holding its latest price fields and change
 * values.
 */
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Data.Table
{
    public class tblStock
    {
        [Key]
        public long StockId { get; set; }
        /// <summary>
        /// StockSymbol and StockName are non-nullable strings, so EF Core requires both columns.
        /// Every price field is nullable, so a row can exist before any price is stored.
        /// </summary>
        public string StockSymbol { get; set; } = null!;
        public string StockName { get; set; } = null!;
        public decimal? LastPrice { get; set; }
        public DateTime? LastPriceDate { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string? UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public decimal? OpenPrice { get; set; }
        public decimal? HighPrice { get; set; }
        public decimal? LowPrice { get; set; }
        public int? Volume { get; set; }
        public decimal? PreviousPrice { get; set; }
        public decimal? Change { get; set; }
        public decimal? ChangePercentage { get; set; }
        public string? ApiKey { get; set; }
    }
}
