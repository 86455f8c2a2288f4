/*
 * Data holders for a navigation entry, whose nested pages stay raw JSON, and for a name-only
 * Page2.
 */
using Newtonsoft.Json; 
using Newtonsoft.Json.Linq;

namespace DorlaTor.Model
{
    public class Nav
    {
        public string background { get; set; }
        public string key { get; set; }
        public string name { get; set; }

        /// <summary>
        /// Json.NET leaves pages out of its output when it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JObject pages { get; set; }
    }

    public class Page2 {
        public string name { get; set; }
	}
}
