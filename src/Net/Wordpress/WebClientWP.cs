/*
 * Talks to a WordPress site's REST API and to a few files under mobileapps/ on the same host. Each
 * response becomes a MyResponse whose Body holds the raw text and whose Result, when set, holds a
 * model built by Parser. Callers share the lazily created object from GetInstance, and every
 * request is a synchronous HttpWebRequest that uses the static host, base URL, auth header and
 * timeout fields. GetMenu is the main composite path: it fetches two menus through GetRestMenu,
 * reorders them, fills category children through GetCategory and stores the tree on
 * MyApp.Instance.Menu. Most methods log a WebException and return null, but GetSearch,
 * GetPageBySlug, GetPages and GetPage2 let it reach the caller.
 */
using System;
using System.IO;
using System.Net;
using DorlaTor.Util;
using DorlaTor.Model.WordPress;
using System.Collections.Generic;
using DorlaTor.Model;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DorlaTor.Net.Wordpress
{
    /// <summary>
    /// Holds no instance fields; all configuration is static, so the shared instance only gives
    /// callers one object to call through.
    /// </summary>
    public class WebClientWP
    {

        /// <summary>
        /// Sent as the User-Agent only by GetSearch, GetPageBySlug and GetPage; the other requests
        /// set their own fixed string or none at all.
        /// </summary>
        public static string userAgent = "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/57.0.2987.133 Safari/537.36";

        /// <summary>
        /// Host root with a trailing slash. Every endpoint is appended directly, as in domain +
        /// "wp-json/wp/v2/categories", so the value must end in '/'.
        /// </summary>
        public static string domain = "https://zalmenex.dalnovel.example/";

        /// <summary>
        /// Copied once when the type is initialised, so assigning a new domain later does not
        /// change domain2. It is the host for the mobileapps files, the crash log endpoint and the
        /// version check.
        /// </summary>
        public static string domain2 = domain;

        /// <summary>
        /// Also computed once at type initialisation. GetCategory, GetCategories and GetRestMenu
        /// rebuild their URLs from domain on each call and follow a changed domain, while methods
        /// that use url keep the old one.
        /// </summary>
        public static string url = domain + "wp-json/wp/v2/";

        /// <summary>
        /// Complete value of the Authorization header sent by GetUsers, GetCategory, GetCategories,
        /// GetRestMenu and GetPage.
        /// </summary>
        public static string authString = "Basic YOUR_BASIC_AUTH_TOKEN";

        /// <summary>
        /// 18000 ms is 18 seconds. It is set as each request's Timeout, which bounds the
        /// synchronous GetResponse and GetRequestStream calls.
        /// </summary>
        private static int TIMEOUT = 18000;//miliseconds

        /// <summary>
        /// Id of the menu that GetMenu fetches first and then retitles as a single entry.
        /// </summary>
        public const int BPPId = 559;


        /// <summary>
        /// Backing field for GetInstance; it stays null until the first call.
        /// </summary>
        private static WebClientWP instance;

        /// <summary>
        /// Replaces the process-wide ServicePointManager callback, so it governs every
        /// HttpWebRequest created afterwards in the process, not only the ones in this class.
        /// </summary>
        public static void IgnoreBadCertificates()
        {
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
            AcceptAllCertifications);
        }

        /// <summary>
        /// Returns true only when the handshake reports SslPolicyErrors.None. A name mismatch, a
        /// chain error or a missing certificate makes it return false, and the request then fails.
        /// </summary>
        private static bool AcceptAllCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static WebClientWP GetInstance()
        {
            if (instance == null)
            {
                instance = new WebClientWP();
            }
            return instance;
        }
        

        /// <summary>
        /// Sends an authenticated GET to url + "users" and stores the raw text in Body. Result is
        /// left unset, so the caller has to parse Body itself.
        /// </summary>
        public MyResponse GetUsers()
        {
            MyResponse r = new MyResponse();
            try
            {
              HttpWebRequest requestResGet = (HttpWebRequest)WebRequest.Create(url + "users");
              requestResGet.Method = "GET";

              requestResGet.Timeout = TIMEOUT;
              requestResGet.Headers.Add("Authorization", authString);

              // HttpWebRequest always yields an HttpWebResponse, so the as-cast gives a typed
              // response here.
              using (var response = requestResGet.GetResponse() as HttpWebResponse)
              {
                  Stream dataStream = response.GetResponseStream();
                  StreamReader reader = new StreamReader(dataStream);
                  string str = reader.ReadToEnd();
                  r.Body = str;
              }

            }
            catch (WebException ex)
            {
                Console.WriteLine("WebException: " + ex.Message);
                return null;
            }           
            return r;
        }

        /// <summary>
        /// Builds the app menu as a side effect on MyApp.Instance.Menu. It returns null as soon as
        /// either menu fetch fails, and an empty MyResponse on success.
        /// </summary>
        public MyResponse GetMenu()
        {

            // The single-argument overload uses the app's current language. The whole fetched menu
            // becomes one entry, and its own Items become that entry's children.
            MyResponse resBPP = GetInstance().GetRestMenu(BPPId);

            if(resBPP == null){
                return null;
            }

            MenuItem bpp = ((MenuItem)resBPP.Result);
            bpp.Title = "Business Practice Policy";
            


            // Fetches menu 590 through the two-argument overload, passing the first entry of
            // Language.languagesCodesServer.
            MyResponse res = GetInstance().GetRestMenu(590, Language.languagesCodesServer[0]);
            if (res == null)
            {
                return null;
            }

            //MenuItems:Category means each menu is a category. 
            MyApp.Instance.Menu = (MenuItem)res.Result;


            // BPP goes to the front before the reshuffle below, so it takes part in the FixOrder
            // pass.
            MyApp.Instance.Menu.Items.Insert(0, bpp);

            //This will be whatever is the last
            MenuItem last = MyApp.Instance.Menu.Items[MyApp.Instance.Menu.Items.Count - 1];
                // Worked example: fetched items [A, B, X] become [BPP, A, B, X] after the insert.
                // X, the last item, is removed, [BPP, A, B] goes through Parser.FixOrder, and X is
                // put back at index 0. The menu always has at least BPP at this point, so Count -
                // 1 is never negative.
                MyApp.Instance.Menu.Items.RemoveAt(MyApp.Instance.Menu.Items.Count - 1);

                //This is fix for SE-719.
                //make sure the ordering is as it should be from the backend
                MyApp.Instance.Menu.Items = DorlaTor.Net.WordPress.Parser.FixOrder(MyApp.Instance.Menu.Items);
                //Now move Home back to it's place
                MyApp.Instance.Menu.Items.Insert(0, last);
           
                //fetch the categories 0 level
                foreach (var item in MyApp.Instance.Menu.Items)
                {
                       // Only Category entries are expanded, and only to two levels: the entry's
                       // children and the children of those that are themselves categories.
                       if(item.ObjectType == MenuItem.Type.Category){

                           // GetCategory returns the category's posts as children. On a
                           // WebException it returns null, and the entry is left unexpanded
                           // without any error.
                           MyResponse res2 = GetCategory(item.ObjectId);
                            if(res2 != null){
                                // Children that came with the menu are kept as they are; only a
                                // missing list is filled from the category's posts.
                                if(item.Items == null){
                                    
                                    MenuItem m = ((MenuItem)res2.Result);
                                    item.Items = m.Items;
                                }

                                foreach (var item2 in item.Items)
                                {
                                    // Second-level categories are fetched only when they have no
                                    // children yet, which avoids overwriting lists the menu
                                    // already supplied.
                                    if (item2.Items == null && item2.ObjectType == MenuItem.Type.Category)
                                    {
                                        MyResponse res3 = GetCategory(item2.ObjectId);
                                        if(res3 != null){
                                            MenuItem m2 = ((MenuItem)res3.Result);
                                            item2.Items = m2.Items;
                                        }
                                    }
                                }
                            }
                       }
                }

            // Drops whichever item is last after the FixOrder pass and the reinsert at index 0, so
            // the stored menu has one entry fewer than the reshuffled list.
            MyApp.Instance.Menu.Items.RemoveAt(MyApp.Instance.Menu.Items.Count - 1);

            // The subtitles are handed out in order to the menu items that qualify, so the array
            // order must match the item order left after the reshuffle above.
            string[] subtitles = new string[] {
                //Responsible every day
"Here you can find our latest efforts and focuses in transforming to a value driven organization.", 
                // The company
"We believe that everything that is made from fossil-based materials today can be made from a tree tomorrow. Read our Code to learn more about how we promote transparency, ethics, and sustainability in everything we do.",
                // Code of Conduct
"This is one set of business ethics rules that we apply to all our employees, suppliers, agents, consultants and all other business partners. We go beyond compliance whenever possible and always strive to be better.",
                // Supplier Code 
"We are committed to managing and developing its business in a responsible and sustainable manner. We address sustainability throughout our value chain, and we expect our Suppliers to do the same. All Suppliers are expected the follow the Supplier Code of Conduct or the applicable legal requirements, whichever are stricter.",
                //Policies
"Here you can find some of our policies and guidelines.",
                // Ethical spotlight
"The Ethical Spotlight is a quarterly publication that highlights some of the legal and ethical challenges employees in DalnoVel may face. It aims to inspire discussions and learning.",
                // Speak up
"We welcome every employee, suppliers and customers to use our grievance channel. Click on the picture to the right.",
                // Contact
"Here you can find responsible contacts, instructions, checklists and other related materials.",
                // Fast track competition compliance'
"DalnoVel is committed to comply with all applicable competition laws. Here you can find links to forms in all cases where DalnoVel employees need an approval from Ethics and Compliance, Legal Counsels."

                ,"The First Aid Kit will help you if you are in different situations on the go and do not know what to do or how to act"
};


            // The counter advances only for items that received a subtitle, so skipped items do
            // not use up an array slot.
            int i = 0;
            MyApp.Instance.Menu.Items.ForEach(delegate (MenuItem item){

                      // The title comparison is exact and case-sensitive. The array holds ten
                      // strings, so more than ten other items would index past its end and
                      // IndexOutOfRangeException would escape GetMenu.
                      if(item.Title != "Contact" && item.Title!= "Speak Up"){
                        item.Description = subtitles[i];
                        i++;
                      }       
            });

            // The built tree lives on MyApp.Instance.Menu. This empty response only tells the
            // caller that the method succeeded.
            return new MyResponse();
        }

        /// <summary>
        /// Posts a crash report as JSON to the logs endpoint. It returns an empty MyResponse once
        /// any response arrives, and null on a WebException.
        /// </summary>
        public MyResponse SendCrashReport(string reportTitle, string message)
        {
            MyResponse r = new MyResponse();
            try
            {
                // This local url hides the static url field within the method, so the endpoint
                // comes from domain2 and not from the REST base.
                string url = domain2 +"mobileapps/logs/logs.php";

                // Debug builds send to the test endpoint instead of the production log.
                if (MyApp.DEBUG)
                {
                    url = domain2 +"mobileapps/logs/testlogs.php";
                }


                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                request.KeepAlive = true;
                request.Timeout = TIMEOUT;
                request.Accept = "application/json, text/plain, */*";
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                request.Method = "POST";
                request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

                // The body looks like {"title": "Crash", "message": "x"}; JObject escapes any
                // quotes in the inputs. The writer is closed before GetResponse so that the
                // request body is complete when it is sent.
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    JObject json = new JObject();
                    json.Add("title", reportTitle);
                    json.Add("message", message);


                    streamWriter.Write(json.ToString());
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                // HttpWebRequest raises error statuses as a WebException, which is caught below.
                // This check therefore only logs other non-OK codes.
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);
                }

                // Body and Result stay unset; only the fact that the result is non-null carries
                // meaning.
                return r;
            }
            catch (WebException ex)
            {
                Console.WriteLine("WebException: " + ex.Message);
                return null;
            }


        }



        /// <summary>
        /// Downloads the country notifications file, keeps its text in Body and puts the object
        /// from Parser.ParseCountryNotificationsMessages into Result.
        /// </summary>
        public MyResponse CountryNotificationsMessages()
        {
            MyResponse r = new MyResponse();
            try
            {
                // This local url also hides the static field, so the file is taken from domain2.
                string url = domain2 +"mobileapps/notifications_coutries.txt";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = true;
                request.Timeout = TIMEOUT;
                request.Accept = "application/json, text/plain, */*";
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                request.Method = "GET";
                request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);

                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string str = reader.ReadToEnd();
                    r.Body = str;

                    try
                    {
                        // If the text is not valid JSON the method returns null even though Body
                        // was already read. Exceptions thrown by the parser itself are not caught
                        // here.
                        JObject jsonOT = JObject.Parse(str);
                        CountryNotifications messages = Parser.ParseCountryNotificationsMessages(jsonOT);

                        r.Result = messages;
                    }
                    catch (JsonReaderException)
                    {
                        return null;
                    }

                }
            

                return r;
            }
            catch (WebException ex)
            {
                Console.WriteLine("WebException: " + ex.Message);
                return null;
            }
 
        }



        /// <summary>
        /// Reads the version-check file for the given platform and returns an AppVersion holding
        /// the mandatory and available version numbers.
        /// </summary>
        public MyResponse GetVersion(DeviceType deviceType)
        {

            MyResponse r = new MyResponse();
            try
            {
                string url = domain2;
                // Any device type other than Android gets the iOS file.
                if (deviceType == DeviceType.Android)
                {
                    url = url + "mobileapps/version_check_android.txt";
                }
                else
                {
                    url = url + "mobileapps/version_check_ios.txt";
                }

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                request.KeepAlive = true;
                request.Timeout = TIMEOUT;
                request.Accept = "application/json, text/plain, */*";
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                request.Method = "GET";
                request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);

                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string str = reader.ReadToEnd();
                    r.Body = str;

                    // Text that is not JSON makes JObject.Parse throw a JsonReaderException, and
                    // only WebException is caught in this method.
                    JObject json = JObject.Parse(str);

                    AppVersion ver = new AppVersion();
                    // Example: {"mandatoryVersion": 12, "availableVersion": 14} gives Mandatory 12
                    // and Available 14.
                    ver.Mandatory = json.Value<int>("mandatoryVersion");
                    ver.Available = json.Value<int>("availableVersion");

                    r.Result = ver;

                }                


                return r;
            } catch (WebException ex) {
                Console.WriteLine("WebException: " + ex.Message);    
                return null;
            }         
        }


     
        /// <summary>
        /// Lists the posts in one category and wraps them as children of a new MenuItem. For
        /// example, catId 7 requests domain + "wp-json/wp/v2/posts?categories=7".
        /// </summary>
        public MyResponse GetCategory(int catId)
        {
            MyResponse r = new MyResponse();
            try
            {
                string url = domain + "wp-json/wp/v2/posts?categories=" + catId;
                HttpWebRequest requestResGet = (HttpWebRequest)WebRequest.Create(url);
                requestResGet.Method = "GET";

                requestResGet.Timeout = TIMEOUT;
                requestResGet.Headers.Add("Authorization", authString);

                using (var response = requestResGet.GetResponse() as HttpWebResponse)
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string str = reader.ReadToEnd();
                    r.Body = str;

                    // The response must be a top-level JSON array. Any other shape makes
                    // JArray.Parse throw, and that exception is not caught here.
                    JArray json = JArray.Parse(str);

                    MenuItem item = new MenuItem();

                    item.Items = DorlaTor.Net.WordPress.Parser.ParseMenuItems(json);
                    r.Result = item;
                }




                return r;
            } catch (WebException ex) {
                Console.WriteLine("WebException: " + ex.Message);               
            
                return null;
            }
        }

        /// <summary>
        /// Fetches the category list with the auth header and returns only the raw text in Body.
        /// </summary>
        public MyResponse GetCategories()
        {          
            MyResponse r = new MyResponse();
            try
            {
                string url = domain + "wp-json/wp/v2/categories";
                HttpWebRequest requestResGet = (HttpWebRequest)WebRequest.Create(url);
                requestResGet.Method = "GET";

                requestResGet.Timeout = TIMEOUT;
                requestResGet.Headers.Add("Authorization", authString);

                using (var response = requestResGet.GetResponse() as HttpWebResponse)
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string str = reader.ReadToEnd();
                    r.Body = str;
                }




                return r;
            }
            catch (WebException ex)
            {
                Console.WriteLine("WebException: " + ex.Message);

                return null;
            }
        }

        /// <summary>
        /// Uses the app's current language and logs the active domain after the fetch.
        /// </summary>
        public MyResponse GetRestMenu(int id)
        {
            MyResponse res = GetRestMenu(id, MyApp.Instance.Language);
            Console.WriteLine("domain: " + WebClientWP.domain);
            return res;
        }

        /// <summary>
        /// Requests a menu from the wp-api-menus endpoint. For example, id 559 gives domain +
        /// "wp-json/wp-api-menus/v2/menus/559" followed by the suffix from Language.GetLangUrl().
        /// </summary>
        public MyResponse GetRestMenu(int id, string lang)
        {
        	MyResponse r = new MyResponse();
            try
            {
                string url = domain + "wp-json/wp-api-menus/v2/menus/" +id + Language.GetLangUrl();
                HttpWebRequest requestResGet = (HttpWebRequest)WebRequest.Create(url);
                requestResGet.Method = "GET";

                requestResGet.Timeout = TIMEOUT;
                requestResGet.Headers.Add("Authorization", authString);

                using (var response = requestResGet.GetResponse() as HttpWebResponse)
                {
                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string str = reader.ReadToEnd();
                    r.Body = str;

                    JObject json = JObject.Parse(str);

                    // Id and ObjectId both take the menu id, so GetMenu's category checks can read
                    // ObjectId on the returned entry.
                    MenuItem item = new MenuItem();
                    item.Id = id;
                    item.ObjectId = id;
                    // Checking for a missing "items" key first avoids casting null. In that case
                    // Items keeps the MenuItem default.
                    if(json["items"] == null){
                    }else{ item.Items = DorlaTor.Net.WordPress.Parser.ParseMenuItems((JArray)json["items"]); }
                    

                    r.Result = item;
                }




                return r;
            }
            catch (WebException ex)
            {
                Console.WriteLine("WebException: " + ex.Message);
                return null;
            }
        }

        //this function combines both all the resposes form Pages and Posts and return them. In case we, at any point need the content to be different we can do it.
        public MyResponse GetSearch(string text)
        {
            // Posts are searched first and pages are appended after them. If the post search has
            // no Result, the pages are not searched and Result stays null.
            MyResponse res1 = GetInstance().GetSearch(text, true);
            List<SearchResult> res = null;
            if (res1.Result != null)
            {
                res = (List<SearchResult>)res1.Result;
                MyResponse res2 = GetInstance().GetSearch(text, false);
                if (res2.Result != null)
                    res.AddRange((List<SearchResult>)res2.Result);

            }
            res1.Result = res;
            return res1;
        }

        public MyResponse GetSearch(string text, bool isPosts)
        {
            MyResponse r = new MyResponse();

            // The search text is escaped, so "code of conduct" is sent as code%20of%20conduct.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + (isPosts ? "posts?search=" : "pages?search=") + Uri.EscapeDataString(text));

            request.KeepAlive = true;
            request.Timeout = TIMEOUT;
            request.Accept = "application/json, text/plain, */*";
            request.UserAgent = userAgent;

            request.Method = "GET";
            request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                    Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);

                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string json = reader.ReadToEnd();
                r.Body = json;


                // The REST search returns a JSON array, and any other shape throws here.
                JArray jArray = JsonConvert.DeserializeObject<JArray>(json);
                List<SearchResult> list = DorlaTor.Net.WordPress.Parser.ParseSearch(jArray);
                r.Result = list;
            }

            return r;
        }


        /// <summary>
        /// Looks up a single page or post by slug; only the exact type "Post" selects posts.
        /// </summary>
        public MyResponse GetPageBySlug(string slug, string type)
        {
            MyResponse r = new MyResponse();

            string pageType = "pages";
            if(type == "Post"){
                pageType = "posts";
            }
            // The URL already has ?slug=, so any '?' in the language suffix becomes '&' and joins
            // the same query string.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url +pageType+ "/?slug=" + slug + Language.GetLangUrl().Replace("?","&"));
            request.KeepAlive = true;
            request.Timeout = TIMEOUT;
            request.Accept = "application/json, text/plain, */*";
            request.UserAgent = userAgent;

            request.Method = "GET";
            request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                    Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);

                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string str = reader.ReadToEnd();
                r.Body = str;
                // A slug query returns an array, and cutting the first and last character leaves
                // the single object: "[{...}]" becomes "{...}". An empty "[]" leaves an empty
                // string, and parsing that throws.
                str = str.Substring(1,str.Length-2);

                JObject json = JObject.Parse(str);

                Page page = DorlaTor.Net.WordPress.Parser.ParsePage(json);
                r.Result = page;
            }

            return r;
        }

        /// <summary>
        /// Fetches a page or post for a menu item. The item's ObjectType must be Post, Page or
        /// Custom; any other type leaves url null, and WebRequest.Create throws before the try
        /// block.
        /// </summary>
        public MyResponse GetPage(int pageId, MenuItem item)
        {
            MyResponse r = new MyResponse();
            string url = null;
            if (item.ObjectType == MenuItem.Type.Post)
            {
                // WebClientWP.url is written out because the local variable named url hides the
                // static field.
                url = WebClientWP.url + "posts/" + pageId + Language.GetLangUrl();
            }
            if (item.ObjectType == MenuItem.Type.Page)
            {
                url = WebClientWP.url + "pages/" + pageId + Language.GetLangUrl();
            }
            if (item.ObjectType == MenuItem.Type.Custom)
            {
                // The slug comes from the link through StringUtils.CutTo. Slashes are then removed
                // and '?' becomes '&', so any query in the link joins ?slug=.
                string slug = StringUtils.CutTo("#", item.Link).Replace("/","");
                slug = slug.Replace("?", "&");

                // Custom links containing "zalmenex-" are looked up among posts. All other custom links
                // are looked up among pages.
                if(item.Link.Contains("zalmenex-")){
                    url = WebClientWP.url + "posts/?slug=" + slug;
                }else{
                    url = WebClientWP.url + "pages/?slug=" + slug;
                }
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            request.KeepAlive = true;
            request.Timeout = TIMEOUT;
            request.Accept = "application/json, text/plain, */*";
            request.UserAgent = userAgent;

            request.Method = "GET";
            request.Headers.Add("Authorization", authString);
            request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    // Guards against the as-cast yielding null; the method then returns null
                    // without parsing anything.
                    if (response == null)
                        return null;
                    if (response.StatusCode != HttpStatusCode.OK)
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);

                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    string str = reader.ReadToEnd();
                    r.Body = str;
                    // Custom items use a slug query, which returns an array, so the outer brackets
                    // are stripped. Lookups by id for posts and pages return a single object
                    // directly.
                    if(item.ObjectType == MenuItem.Type.Custom){
                        str = str.Substring(1, str.Length - 2);
                    }

                    JObject json = JObject.Parse(str);

                    Page page = DorlaTor.Net.WordPress.Parser.ParsePage(json);
                    r.Result = page;
                }
            }
            catch (WebException ex)
            {
                Console.WriteLine("WebException: " + ex.Message);
                return null;
            }

            return r;
        }

        /// <summary>
        /// Lists pages from the REST API without the auth header and returns them as a parsed list
        /// in Result.
        /// </summary>
        public MyResponse GetPages()
        {
            MyResponse r = new MyResponse();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(WebClientWP.url + "pages");
            request.KeepAlive = true;
            request.Timeout = TIMEOUT;
            request.Accept = "application/json, text/plain, */*";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

            request.Method = "GET";
            request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                    Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);

                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string str = reader.ReadToEnd();
                r.Body = str;

                JArray json = JArray.Parse(str);

                List<Page> pages = DorlaTor.Net.WordPress.Parser.ParsePages(json);
                r.Result = pages;
            }

            return r;
        }

        /// <summary>
        /// Posts the body "{page=3}" for page 3 to the REST base url, keeps the reply in Body and
        /// leaves Result unset.
        /// </summary>
        public MyResponse GetPage2(int page)
        {
            MyResponse r = new MyResponse();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            request.KeepAlive = true;
            request.Timeout = TIMEOUT;
            request.Accept = "application/json, text/plain, */*";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

            request.Method = "POST";
            request.Headers.Add("Accept-Language", "en-US,en;q=0.8");

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                string json = "{page=" + page + "}";

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                if (response.StatusCode != HttpStatusCode.OK)
                    Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response.StatusCode);

                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string str = reader.ReadToEnd();
                r.Body = str;
            }

            return r;
        }


    }
}
