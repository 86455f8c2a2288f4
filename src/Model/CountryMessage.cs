/*
 * Plain data holders: a message text tied to a country, and a list of such pairs.
 */
using System.Collections.Generic;

using Newtonsoft.Json; 
using Newtonsoft.Json.Linq;



namespace DorlaTor.Model
{
    public class CountryMessage
    {
        public string Country { get; set; }
        public string Msg { get; set; }
    }

    public class  CountryNotifications
    {
	    public List<CountryMessage> CountryMessages { get; set; }
		
	}
}
