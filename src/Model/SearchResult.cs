/*
 * Holds one search hit: id, title, link, category ids, and the MenuItem that ParseSearch builds to
 * show it.
 */
using DorlaTor.Model.WordPress;

namespace DorlaTor.Model
{
    public class SearchResult
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Link { get; set; }
        public int[] Categories { get; set; }
        public MenuItem MenuItem { get; set; }
       
    }


}
