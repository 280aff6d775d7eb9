using Microsoft.AspNetCore.Components;
using System.Net.Http.Json;
using WF_WebAdmin.Model;

namespace WF_WebAdmin.Pages
{
    [Route("/Accueil")]
    public partial class Accueil
    {
        // on utilise HttpClient et on injecte NavigationManager pour charger des données de fake-data.json dans wwwroot
        [Inject]  public HttpClient? Http { get; set; }
        [Inject]  public NavigationManager? NavigationManager { get; set; }
        
        private Quote[]? Dailyquote; 

        protected override async Task OnInitializedAsync() {

            // Dailyquote stays null until this request completes. The file name is appended to
            // BaseUri, which ends with a slash.
            Dailyquote = await Http.GetFromJsonAsync<Quote[]>(NavigationManager.BaseUri + "fake-dataDailyQuote.json");

        }
    }
}
