/*
 * Holds two integer versions, a mandatory one and an available one.
 */
using Newtonsoft.Json; 
using Newtonsoft.Json.Linq;


namespace DorlaTor.Model
{
    public class AppVersion
    {
        public int Mandatory { get; set; }
        public int Available { get; set; }
    }


}
