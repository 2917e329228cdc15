/*
 * Holds a document's identifier, name and description for views.
 */
namespace OnlineEnrollment.ViewModels
{
    public class DocumentViewModel
    {
        public int DocumentId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
