/*
 * Holds one node of a page tree: background, body, key, name, share and parent strings, plus child
 * Pages.
 */
using System.Collections.Generic;

namespace DorlaTor.Model.Zalmenex
{
    public class Page
    {
        public string Background { get; set; }
        public string Body { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Share { get; set; }
        public string Parent { get; set; }
        public List<Page> Pages { get; set; }
    }

}
