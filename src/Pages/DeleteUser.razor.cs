/*
 * Loads the user list from a JSON file beside the application's binaries when the page starts,
 * then drives two confirmation popups over that list. One popup removes the chosen user and the
 * other switches the user's admin flag. The methods here change only the in-memory list.
 */
using Microsoft.AspNetCore.Components;
using System.Net.Http.Json;
using System.Text.Json;
using Npgsql;
using System;
using WF_WebAdmin.Model;


namespace WF_WebAdmin.Pages
{
    [Route("/deleteuser")]

    public partial class DeleteUser
    {
        [Inject] public HttpClient? Http { get; set; }

        // fake-dataUsers.json est lu sur le serveur, hors de wwwroot, pour ne pas servir les mots de passe
        [Inject] public NavigationManager? NavigationManager { get; set; }
        private List<User>? users;

        protected override async Task OnInitializedAsync()
        {
            // The path is built from AppContext.BaseDirectory, so the JSON file must be copied to
            // the output folder; JSON that reads as null leaves users null.
            users = JsonSerializer.Deserialize<List<User>>(await File.ReadAllTextAsync(Path.Combine(AppContext.BaseDirectory, "fake-dataUsers.json")));
        }

        private bool showPopupDelete = false;
        private User? userToDelete = null;
        /// <summary>
        /// Stores the target user and opens the popup; RemoveUser later acts on this stored user,
        /// so this must be called first.
        /// </summary>
        private void ShowConfirmation(User user)
        {
            userToDelete = user;
            showPopupDelete = true;
        }
        private async Task RemoveUser()
        {
            if (userToDelete != null)
            {
                // Users are matched by Name, so if two entries share a name, both are removed.
                users.RemoveAll(u => u.Name == userToDelete.Name);
                ClosePopup();
            }
        }

        private bool showPopupAdmin = false;
        private User? userToAdmin = null;
        private void ClosePopup()
        {
            showPopupDelete = false;
            showPopupAdmin = false;
        }

        private void ShowConfirmationAdmin(User user)
        {
            userToAdmin = user;
            showPopupAdmin = true;
        }

        /// <summary>
        /// Flips IsAdmin on the stored user object itself, and the list holds that same object, so
        /// the change shows in users.
        /// </summary>
        private async Task Admin()
        {
            if (userToAdmin.IsAdmin == false)
            {
                userToAdmin.IsAdmin = true;
                ClosePopup();
            }
            else
            {
                userToAdmin.IsAdmin = false;
                ClosePopup();
            }
        }
    }
}
