/*
 * Plain data holders: a zoo entry with image, name and link, and a lone image URL.
 */
namespace NextGenApp.Views
{
    public class Zoo
    {
        public string ImageUrl { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }

    public class Images
    {
        public string Url { get; set; }
    }
}
