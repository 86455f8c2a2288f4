/*
 * Minimal menu node with a title, a link and nested child items.
 */
using System.Collections.Generic;

namespace DorlaTor.ModelBpp
{
    public class MenuItem
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public List<MenuItem> Items { get; set; }
    }


}
