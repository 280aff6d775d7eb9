/*
 * User model shown in the app: name, image, email, creation date, admin flag and a nullable list
 * of comments.
 */
namespace WF_WebAdmin.Model
{
    public class User
    {
        public string? Name { get; set; }
        public string? Image { get; set; }
        public string? Email { get; set; }
        public DateTime DateCreation { get; set; }
        public bool IsAdmin { get; set; }
        public List<Comment>? Comments { get; set; }
    }
}
