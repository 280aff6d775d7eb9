/*
 * Boots the whole app in memory with WebApplicationFactory and checks the login page, the Blazor
 * script, that fake-dataUsers.json is not served, and the error page.
 */
using Microsoft.AspNetCore.Mvc.Testing;

namespace WF_WebAdmin.Tests
{
    public class SiteTests : IDisposable
    {
        private readonly WebApplicationFactory<Program> factory = new WebApplicationFactory<Program>();

        [Fact]
        public async Task Site_ServesTheLoginFormAndBlazorScript()
        {
            HttpClient client = factory.CreateClient();
            Assert.Contains("▶ Connexion ◀", await client.GetStringAsync("/"));
            (await client.GetAsync("/_framework/blazor.server.js")).EnsureSuccessStatusCode();
        }

        [Fact]
        public async Task Site_DoesNotServeThePasswords()
        {
            // Static files must not expose the user data file, even though the component tests
            // read it from wwwroot.
            Assert.Equal(System.Net.HttpStatusCode.NotFound, (await factory.CreateClient().GetAsync("/fake-dataUsers.json")).StatusCode);
        }

        [Fact]
        public async Task Error_ShowsTheRequestId()
        {
            // The page must render a non-empty request id.
            Assert.Matches("Request ID :</strong> <code>.+</code>", await factory.CreateClient().GetStringAsync("/Error"));
        }

        public void Dispose() => factory.Dispose();
    }
}
