/*
 * Renders the Login, Accueil and DeleteUser components with bUnit, serving their HTTP reads from
 * the real src/wwwroot files so the tests run on the site's own JSON data; each test gets a fresh
 * context that Dispose tears down.
 */
using System.Text;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using WF_WebAdmin.Model;
using WF_WebAdmin.Pages;

namespace WF_WebAdmin.Tests
{
    public class PagesTests : IDisposable
    {
        private readonly BunitContext ctx = new BunitContext();

        public PagesTests()
        {
            // Components get this HttpClient; its handler turns each request path into a file read
            // instead of a network call.
            ctx.Services.AddSingleton(new HttpClient(new WwwrootHandler()));
            // Registered scoped, as in Program.
            ctx.Services.AddScoped<UserLogin>();
        }

        /// <summary>
        /// Only the admin/admin case ends on /accueil with no error; the other two stay on the base
        /// URI and show the failure message.
        /// </summary>
        [Theory]
        [InlineData("admin", "admin", "http://localhost/accueil", "")]
        [InlineData("admin", "faux", "http://localhost/", "Connexion échouée, le nom ou le mot de passe sont incorrectes")]
        [InlineData("tom", "hobbit", "http://localhost/", "Connexion échouée, le nom ou le mot de passe sont incorrectes")]
        public void Login_LandsOnAccueilOnlyForAnAdministrator(string name, string mdp, string uri, string error)
        {
            var cut = ctx.Render<Login>();
            cut.WaitForState(() => cut.RenderCount > 1); // attend la lecture de fake-dataUsers.json
            cut.Find("#name").Change(name);
            cut.Find("input[type=password]").Change(mdp);
            cut.Find("form").Submit();
            Assert.Equal(uri, ctx.Services.GetRequiredService<NavigationManager>().Uri);
            Assert.Equal(error, cut.Find(".ErrorMsg").TextContent);
        }

        [Fact]
        public void Accueil_ShowsTheDailyQuote()
        {
            var cut = ctx.Render<Accueil>();
            // Waits because the quote appears only after a later render.
            var quote = cut.WaitForElement(".QuoteDiv");
            Assert.StartsWith("Tout ce que nous avons à décider", quote.TextContent.Trim());
            Assert.Contains("Personnage : Gandalf", quote.TextContent);
            Assert.Contains("Source : Le Seigneur des anneaux", quote.TextContent);
            Assert.Equal("placeholder.png", quote.QuerySelector("img")!.GetAttribute("src"));
        }

        [Fact]
        public void DeleteUser_RemovesAUserOnlyAfterConfirmation()
        {
            var cut = ctx.Render<DeleteUser>();
            // Waits for the users loaded through HttpClient; the indexes below follow their render
            // order.
            cut.WaitForElements(".userDiv");
            Assert.Contains("tom@exemple.fr", cut.FindAll(".userDiv")[2].TextContent);
            Assert.Contains("Aucun commentaire", cut.FindAll(".userDiv")[1].TextContent);

            cut.FindAll("#DeleteButton")[2].Click();
            // Cancelling must close the popup and keep all three users.
            cut.Find("button:contains('Annuler')").Click();
            Assert.Empty(cut.FindAll(".divPopup"));
            Assert.Equal(3, cut.FindAll(".userDiv").Count);

            cut.FindAll("#DeleteButton")[2].Click();
            // Confirming removes the third user from the list.
            cut.Find("button:contains('Confirmer')").Click();
            Assert.DoesNotContain("tom@exemple.fr", cut.Markup);
            Assert.Equal(2, cut.FindAll(".userDiv").Count);
        }

        [Fact]
        public void DeleteUser_ChangesTheRoleAfterConfirmation()
        {
            var cut = ctx.Render<DeleteUser>();
            cut.WaitForElements(".userDiv");
            // Toggling twice must give the third user admin, then take it back; each toggle needs
            // confirming.
            cut.FindAll("#AdminButton")[2].Click();
            cut.Find("button:contains('Confirmer')").Click();
            Assert.Contains("(Administrateur)", cut.FindAll(".userDiv")[2].TextContent);

            cut.FindAll("#AdminButton")[2].Click();
            cut.Find("button:contains('Confirmer')").Click();
            Assert.DoesNotContain("(Administrateur)", cut.FindAll(".userDiv")[2].TextContent);
        }

        /// <summary>
        /// Releases the bUnit context and the services it built.
        /// </summary>
        public void Dispose() => ctx.Dispose();

        // répond aux requêtes avec les fichiers de src/wwwroot
        private class WwwrootHandler : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The leading slash is trimmed because Path.Combine drops earlier parts when a
                // later one is rooted; five levels up from the test output folder reaches the
                // folder holding src.
                string path = Path.Combine(AppContext.BaseDirectory, "../../../../../src/wwwroot", request.RequestUri!.AbsolutePath.TrimStart('/'));
                // Every request gets a 200 JSON response; a missing file makes File.ReadAllText
                // throw.
                return Task.FromResult(new HttpResponseMessage { Content = new StringContent(File.ReadAllText(path), Encoding.UTF8, "application/json") });
            }
        }
    }
}
