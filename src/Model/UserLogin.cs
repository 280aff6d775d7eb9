/*
 * Login state model; Program registers it scoped, so one instance is shared per circuit.
 */
namespace WF_WebAdmin.Model
{
    public class UserLogin
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public string? Mdp { get; set; }
        public string? Image { get; set; }
        public bool IsAdmin { get; set; }
    }
}
