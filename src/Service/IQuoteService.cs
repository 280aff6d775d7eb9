/*
 * Quote operations the app uses: add (returning a QuoteDTO), remove, validate and update.
 */
using WF_WebAdmin.Model;

namespace WF_WebAdmin.Service {

  public interface IQuoteService {

    Task<QuoteDTO> AddQuoteAsync(Quote quote);
    Task RemoveQuote(Quote quote);
    Task validQuote(Quote quote);
    Task updateQuote(Quote quote);
  }
}
