/*
 * Plain model of one comment: its text and creation time.
 */
namespace WF_WebAdmin.Model
{
    public class Comment
    {
        public DateTime DateCreation { get; set; }
        public string? Text { get; set; }
    }
}
