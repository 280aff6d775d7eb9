/*
 * Checks the name and password typed into the form against users read from a JSON file at startup.
 * On a match for an admin, it copies the id, name and image into the injected UserLogin instance
 * and navigates to the home page. A wrong name or password, or a match that is not an admin,
 * leaves an error message for the page to show.
 */
using WF_WebAdmin.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.ComponentModel.DataAnnotations;
using System;
using System.Net.Http.Json;
using System.Text.Json;

namespace WF_WebAdmin.Pages
{
    [Route("/")]
    public partial class Login
    {
        /// <summary>
        /// userLogin is the form's model; uLogin is the injected instance that receives the
        /// signed-in user's details.
        /// </summary>
        private UserLogin userLogin = new UserLogin();
        [Inject] public UserLogin? uLogin { get; set; }
        [Inject] public HttpClient? Http { get; set; }

        // on injecte NavigationManager pour aller à l'accueil ; fake-dataUsers.json est lu sur le serveur, hors de wwwroot, pour ne pas servir les mots de passe
        [Inject] public NavigationManager? NavigationManager { get; set; }
        private string? ErrorConnexion;
        private List<UserLogin>? usersConnexion;

        protected override async Task OnInitializedAsync()
        {
            usersConnexion = JsonSerializer.Deserialize<List<UserLogin>>(await File.ReadAllTextAsync(Path.Combine(AppContext.BaseDirectory, "fake-dataUsers.json")));
        }

        public void validlogin()
        {
            if (!String.IsNullOrEmpty(userLogin.Name) || !String.IsNullOrEmpty(userLogin.Mdp))
            {
                foreach (var u in usersConnexion)
                {
                    // Name and password must both equal the stored values exactly, with
                    // case-sensitive string equality.
                    if (userLogin.Name == u.Name && userLogin.Mdp == u.Mdp)
                    {
                        // A matching user who is not an admin is refused with the same message as
                        // a wrong password.
                        if (u.IsAdmin)
                        {
                            uLogin.Id = u.Id;
                            uLogin.Name = u.Name;
                            uLogin.Image = u.Image;

                            NavigationManager.NavigateTo(NavigationManager.BaseUri + "accueil");
                            // Returning ends the loop at the first admin match, so no later entry
                            // can set the error message.
                            return;
                        }
                        else { ErrorConnexion = "Connexion échouée, le nom ou le mot de passe sont incorrectes"; }
                    }
                    else { ErrorConnexion = "Connexion échouée, le nom ou le mot de passe sont incorrectes"; }
                }
            }
        }
    }
}
