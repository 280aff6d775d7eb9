/*
 * Implements IQuoteService without any database. AddQuoteAsync only returns the converted DTO, and
 * the other methods return completed tasks without doing anything.
 */
using Microsoft.AspNetCore.Components;
using WF_WebAdmin.Model;
using WF_WebAdmin.Converter;
using System.Net.Http.Json;

namespace WF_WebAdmin.Service {

  public class QuoteServiceStub : IQuoteService {
  
    [Inject] public HttpClient? Http { get; set; }

    [Inject] public NavigationManager? NavigationManager { get; set; }

    public Task<QuoteDTO> AddQuoteAsync(Quote quote) {
      return Task.FromResult(new QuoteExtension().QuoteToDTO(quote));
    }
    public Task RemoveQuote(Quote quote) {
      return Task.CompletedTask;
    }
    public Task validQuote(Quote quote) {
      return Task.CompletedTask;
    }
    public Task updateQuote(Quote quote) {
      return Task.CompletedTask;
    }
    }
}
