/*
 * Holds a parsed WordPress page: string id, title, HTML body, and PDF and image links set only
 * when found.
 */
namespace DorlaTor.Model.WordPress
{
    public class Page
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Html { get; set; }
        public string PdfLink { get; set; }
        public string ImageLink { get; set; }
        

    }
}
