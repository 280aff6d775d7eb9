/*
 * Mutable quote model; QuoteExtension copies each of its properties into a QuoteDTO.
 */
namespace WF_WebAdmin.Model
{
    public class Quote
    {
        public int Id { get; set; }
        public string? Content { get; set; }
        public string? Langue { get; set; }
        public string? Reason { get; set; }
        /// <summary>
        /// Stored in the id_source column, per the database tests.
        /// </summary>
        public string? TitleSrc { get; set; }
        public string? Charac { get; set; }
        public int UserVerif { get; set; }
        public string? ImgPath { get; set; }
    }
}
