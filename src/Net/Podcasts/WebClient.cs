/*
 * Fetches a YouTube playlist over HTTP and parses it into YoutubeItem objects. GetInstance lazily
 * creates one shared instance; GetYoutubePlayList builds a playlistItems request for snippet
 * entries, sends it synchronously with fixed headers and a timeout, and stores both the raw body
 * and the parsed playlist in a MyResponse as Body and Result. IgnoreBadCertificates replaces the
 * process-wide ServicePointManager certificate callback, which then governs every later
 * HttpWebRequest in the process, not only this class.
 */
using System;
using System.Net;
using System.IO; 
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using DorlaTor.Model.Youtube;

using Newtonsoft.Json; 
using Newtonsoft.Json.Linq; 


namespace DorlaTor.Net.Podcasts
{
    public class WebClient
    {
        static WebClient instance;
        string validCookie;
        public static string videoPlaylistId = "YOUR_VIDEO_PLAYLIST_ID";
        public static string podcastPlaylistId = "YOUR_PODCAST_PLAYLIST_ID";
        public static string domain = "https://www.googleapis.com/";
        private string apiKey = "YOUR_API_KEY";
        /// <summary>
        /// Milliseconds, so 18000 gives HttpWebRequest an 18 second limit.
        /// </summary>
        private static int TIMEOUT = 18000;

   

       
        /// <summary>
        /// Returns true only when SslPolicyErrors is None, so any chain or name error rejects the
        /// certificate.
        /// </summary>
        private static bool AcceptAllCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        public static void IgnoreBadCertificates()
        {
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(WebClient.AcceptAllCertifications);
        }

        public static WebClient GetInstance()
        {
            if (instance == null)
            {
                instance = new WebClient();
            }

            return instance;
        }

        public MyResponse GetYoutubePlayList(string playListId, bool isAndroid)
        {

              // maxResults=50 caps one request, and no pageToken is sent, so only the first page
              // of a longer playlist comes back.
              string url = domain + "youtube/v3/playlistItems?part=snippet&maxResults=50&playlistId=" + playListId + "&key=" + apiKey;

                    MyResponse response = new MyResponse();

                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
  


                   httpWebRequest.Timeout = TIMEOUT;
                    httpWebRequest.Accept = "application/json, text/plain, */*";
                    httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                    httpWebRequest.Method = "GET";

            // The Referer depends on isAndroid; false selects the iOS value.
            if (isAndroid)
            {
                httpWebRequest.Referer = "http://android.zalmenex.company.example/";
            } else {
                httpWebRequest.Referer = "http://ios.zalmenex.company.example/";
            }
                    
                    httpWebRequest.Headers.Add("Accept-Language", "en-US,en;q=0.8");

                    using (var httpResponse = httpWebRequest.GetResponse() as HttpWebResponse)
            {
                // GetResponse throws WebException for error statuses; a non-OK status that does
                // not throw is only logged, and the body is still read and parsed.
                if (httpResponse.StatusCode != HttpStatusCode.OK)
                    System.Console.Out.WriteLine("Error fetching data. Server returned status code: {0}",  httpResponse.StatusCode);
                var responseStream = httpResponse.GetResponseStream();
                var myStreamReader = new StreamReader(responseStream);
 
                            string body = myStreamReader.ReadToEnd();
                            response.Body = body;
                        Console.WriteLine(body);

                        // JObject.Parse throws if the body is not a JSON object, and the exception
                        // leaves this method.
                        JObject obj = JObject.Parse(body);
                        Console.WriteLine("body " + body);

                        YoutubeItem item = Parser.ParseYoutubePlayList(obj);
                        Console.WriteLine("item.Items.Count " + item.Items.Count.ToString());

                        response.Result = item;
                }
            return response;
        }
    }
}
