using Microsoft.AspNetCore.Components;
using WF_WebAdmin.Model;
using System.Net.Http.Json;

namespace WF_WebAdmin.Service {

  public class QuoteServiceStub : IQuoteService {
  
    [Inject] public HttpClient? Http { get; set; }

    [Inject] public NavigationManager? NavigationManager { get; set; }

    }
}
