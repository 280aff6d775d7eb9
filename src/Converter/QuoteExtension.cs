/*
 * Turns a Quote into a QuoteDTO by copying all eight properties.
 */
using WF_WebAdmin.Model;

namespace WF_WebAdmin.Converter {

  public class QuoteExtension {

    public QuoteDTO QuoteToDTO(Quote quote) {
      // A null quote throws NullReferenceException.
      return new QuoteDTO { Id = quote.Id, Content = quote.Content, Langue = quote.Langue, Reason = quote.Reason,
        TitleSrc = quote.TitleSrc, Charac = quote.Charac, UserVerif = quote.UserVerif, ImgPath = quote.ImgPath };
    }
  }
}
