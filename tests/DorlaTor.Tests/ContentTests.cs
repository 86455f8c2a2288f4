/*
 * Tests the WordPress and playlist clients end to end against a local content server that serves
 * sample content. The Site fixture starts that server once, points the clients' static address
 * fields at it and stores English as the language, so every test in the class shares one server
 * and one global client setup. Tests that change shared static state (the language, the debug
 * flag, the target address) restore it in a finally block or right after use, so later tests still
 * see the fixture's setup. The last test shows that the WordPress client's methods answer null
 * instead of throwing when nothing listens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WebException = System.Net.WebException;
using DorlaTor.Application;
using DorlaTor.Model;
using DorlaTor.Model.WordPress;
using DorlaTor.Model.Youtube;
using DorlaTor.Net;
using DorlaTor.Net.Podcasts;
using DorlaTor.Net.Wordpress;
using Stubs;
using Xunit;

namespace DorlaTor.Tests
{
    /// <summary>
    /// The content stand-in, started once, with the client pointed at it and English stored.
    /// </summary>
    public class Site : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the server is created with
        /// its own fresh data folder before Start is called.
        /// </summary>
        public ContentServer Server = new ContentServer(ContentServer.SampleContent, ClientLibraryTests.NewDataFolder());

        public Site()
        {
            Server.Start();
            PointAt(Server.Address);
            // Called again only for its side effect, since the return value is dropped, before
            // MyStorage writes the language.
            ClientLibraryTests.NewDataFolder();
            new MyStorage().Put(MyStorage.Value.Language, "en");
        }

        /// <summary>
        /// The clients keep their base addresses in static fields, so this retargets every use of
        /// WebClientWP and WebClient in the process. The REST root is built by plain concatenation,
        /// so the address is expected to end in a slash, as the asserts below rely on with Address
        /// + "wp-content/...".
        /// </summary>
        public static void PointAt(string address)
        {
            WebClientWP.domain = address;
            WebClientWP.domain2 = address;
            WebClientWP.url = address + "wp-json/wp/v2/";
            WebClient.domain = address;
        }

        /// <summary>
        /// Points the client at a loopback port that nothing answers, as when the site is down.
        /// </summary>
        public static void PointAtNothing()
        {
            // Starting and then stopping a server gives an address whose port has no listener any
            // more, so requests fail to connect instead of reaching content. The temp path serves
            // only as its data folder.
            var down = new ContentServer(ContentServer.SampleContent, Path.GetTempPath());
            down.Start();
            down.Stop();
            PointAt(down.Address);
        }

        public string[] Reports()
        {
            // A missing log file means nothing has been posted yet, so an empty array is returned
            // instead of an exception.
            return File.Exists(Server.LogFile) ? File.ReadAllLines(Server.LogFile) : new string[0];
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one Site for the whole class and hand it to each test's
    /// constructor, so the server stays up across tests and is disposed once at the end.
    /// </summary>
    public class ContentTests : IClassFixture<Site>
    {
        readonly Site site;
        /// <summary>
        /// This client reads the static addresses set by Site.PointAt, so retargeting in one test
        /// changes what this field talks to.
        /// </summary>
        readonly WebClientWP client = WebClientWP.GetInstance();

        public ContentTests(Site site)
        {
            this.site = site;
        }

        static List<string> Titles(List<MenuItem> items)
        {
            return items.ConvertAll(i => i.Title);
        }

        [Fact]
        public void GetMenuBuildsTheOrderedMenuWithCategoryPostsAndSubtitles()
        {
            // The returned value is only checked for null. The assertions read the parsed menu
            // from MyApp.Instance.Menu instead.
            Assert.NotNull(client.GetMenu());
            List<MenuItem> menu = MyApp.Instance.Menu.Items;

            Assert.Equal(new[] { "Home", "Responsible every day", "Sustainability", "Business Practice Policy", "Supplier Code of Conduct",
                "The company", "Code of Conduct", "Policies", "Ethical Spotlight", "Speak Up", "Contact" }, Titles(menu));
            // Index 3 is "Business Practice Policy" and index 7 is "Policies", whose children are
            // posts.
            Assert.Equal(new[] { "Introduction", "Scope" }, Titles(menu[3].Items));
            Assert.Equal(new[] { "Gifts and hospitality", "Anti-corruption", "Data privacy" }, Titles(menu[7].Items));
            Assert.Equal(MenuItem.Type.Post, menu[7].Items[0].ObjectType);
            Assert.Equal(new[] { "Spotlight: Conflicts of interest", "Spotlight: Fair competition" }, Titles(menu[8].Items[0].Items));
            // A childless entry keeps Items null, not an empty list.
            Assert.Null(menu[5].Items[2].Items);

            Assert.StartsWith("Here you can find our latest efforts", menu[0].Description);
            Assert.StartsWith("DalnoVel is committed to comply", menu[8].Description);
            // Entries without a description get an empty string, not null.
            Assert.Equal("", menu[9].Description);
            Assert.Equal("", menu[10].Description);

            // Hand-built input for FixOrder: 559 with two children, a bare 557, and 474 whose
            // second child is 800, titled "Supplier Code of Conduct".
            var bpp = new MenuItem { ObjectId = 559, Items = new List<MenuItem> { new MenuItem { Title = "Introduction" }, new MenuItem { Title = "Scope" } } };
            var company = new MenuItem { ObjectId = 474, Items = new List<MenuItem> { new MenuItem { ObjectId = 31 }, new MenuItem { ObjectId = 800, Title = "Supplier Code of Conduct" } } };
            List<MenuItem> order = DorlaTor.Net.WordPress.Parser.FixOrder(new List<MenuItem> { bpp, new MenuItem { ObjectId = 557 }, company });
            // Expected trace: 557 moves first, 559 follows twice, then 800 comes ahead of its
            // parent 474.
            Assert.Equal(new[] { 557, 559, 559, 800, 474 }, order.Take(5).Select(i => i.ObjectId));
            Assert.Equal(new[] { 557, 559, 559, 559 }, DorlaTor.Net.WordPress.Parser.FixOrder(new List<MenuItem> { bpp, new MenuItem { ObjectId = 557 } }).Take(4).Select(i => i.ObjectId));
        }

        [Fact]
        public void GetPageReadsPostsPagesAndCustomLinks()
        {
            Page post = (Page)client.GetPage(1004, new MenuItem { ObjectType = MenuItem.Type.Post }).Result;
            Assert.Contains("privacy breaches", post.Html);
            Assert.Null(post.PdfLink);
            Assert.Null(post.ImageLink);

            Page page = (Page)client.GetPage(591, new MenuItem { ObjectType = MenuItem.Type.Page }).Result;
            Assert.Equal(site.Server.Address + "wp-content/uploads/code-of-conduct.pdf", page.PdfLink);
            Assert.Equal(site.Server.Address + "wp-content/uploads/code-of-conduct.png", page.ImageLink);
            Assert.StartsWith("<h4>1.1 Our values</h4>", page.Html);

            // Custom items resolve through Link, not the id. Both fragments after "#" still yield
            // page content.
            Page home = (Page)client.GetPage(9000, new MenuItem { ObjectType = MenuItem.Type.Custom, Link = "/home/#XXXtop" }).Result;
            Assert.Contains("Welcome to Ethics", home.Html);
            Page intro = (Page)client.GetPage(5601, new MenuItem { ObjectType = MenuItem.Type.Custom, Link = "/zalmenex-introduction/#top" }).Result;
            Assert.Contains("rules of conduct", intro.Html);

            Assert.StartsWith("<h4>1.1 Our values", ((Page)client.GetPageBySlug("code-of-conduct", "Page").Result).Html);
            // GetPageBySlug follows the stored language. The language is set back to "en" straight
            // after because storage is shared with the other tests.
            new MyStorage().Put(MyStorage.Value.Language, "de");
            Assert.StartsWith("<h4>1.1 Unsere Werte", ((Page)client.GetPageBySlug("code-of-conduct", "Page").Result).Html);
            new MyStorage().Put(MyStorage.Value.Language, "en");
            Assert.Contains("competitors", ((Page)client.GetPageBySlug("fair-competition", "Post").Result).Html);
        }

        [Fact]
        public void GetSearchPutsPostsBeforePages()
        {
            // The query is upper case while the matched text in the bodies is lower case.
            var results = (List<SearchResult>)client.GetSearch("PRIVACY").Result;

            // Post 1004 is ordered ahead of page 591. The post carries its category ids, and the
            // page its menu item with title and body.
            Assert.Equal(new[] { 1004, 591 }, results.Select(r => r.Id));
            Assert.Equal(new[] { 479 }, results[0].Categories);
            Assert.Equal("Code of Conduct", results[1].MenuItem.Title);
            Assert.Contains("personal data", results[1].MenuItem.Html);
        }

        [Fact]
        public void GetPagesListsEveryPageAndGetPage2TheRoutes()
        {
            var pages = (List<Page>)client.GetPages().Result;

            // Page ids are strings here, unlike the int ObjectIds of menu items.
            Assert.Equal(11, pages.Count);
            Assert.Contains(pages, p => p.Id == "591" && p.Title == "Code of Conduct");
            Assert.Contains("/wp/v2/pages", client.GetPage2(2).Body);
        }

        [Fact]
        public void GetCategoryMakesThePostsChildren()
        {
            var category = (MenuItem)client.GetCategory(488).Result;

            Assert.Equal(new[] { 1005, 1006 }, category.Items.Select(i => i.ObjectId));
            // An empty category gives an empty Items list, unlike childless menu entries, whose
            // Items stay null.
            Assert.Empty(((MenuItem)client.GetCategory(31).Result).Items);
            Assert.Contains("\"Spotlight 2026\"", client.GetCategories().Body);
            Assert.Contains("\"Ethics and Compliance\"", client.GetUsers().Body);
        }

        [Fact]
        public void GetVersionReadsThePlatformsFile()
        {
            var android = (AppVersion)client.GetVersion(DeviceType.Android).Result;
            var ios = (AppVersion)client.GetVersion(DeviceType.iOS).Result;

            // Each platform reads its own file. Android's available version is newer than its
            // mandatory one, while iOS has the same value for both.
            Assert.Equal(new[] { 28, 31 }, new[] { android.Mandatory, android.Available });
            Assert.Equal(new[] { 30, 30 }, new[] { ios.Mandatory, ios.Available });
        }

        [Fact]
        public void CountryNotificationsMessagesReadsTheEnglishBlock()
        {
            var messages = ((CountryNotifications)client.CountryNotificationsMessages().Result).CountryMessages;

            Assert.Equal(new[] { "FIN", "SWE" }, messages.Select(m => m.Country));
            Assert.StartsWith("Welcome to Finland", messages[0].Msg);
        }

        [Fact]
        public void SendCrashReportPostsToTheLiveOrTheTestLog()
        {
            // With DEBUG false the report goes to logs.php. The second report, sent with DEBUG
            // true, goes to testlogs.php.
            Assert.NotNull(client.SendCrashReport("Crash", "trace one"));
            MyApp.DEBUG = true;
            try
            {
                Assert.NotNull(client.SendCrashReport("Crash", "trace two"));
            }
            finally
            {
                // DEBUG is static, so it is reset in finally even if the assert fails.
                MyApp.DEBUG = false;
            }

            // The server logs each post as the script name, a space and the JSON body, one line
            // per request.
            string[] reports = site.Reports();
            Assert.Contains("logs.php {\"title\":\"Crash\",\"message\":\"trace one\"}", reports);
            Assert.Contains("testlogs.php {\"title\":\"Crash\",\"message\":\"trace two\"}", reports);
        }

        [Fact]
        public void GetYoutubePlayListReadsThePlaylistItems()
        {
            // WebClient's domain was also set by PointAt, so the playlist comes from the same
            // server.
            var playlist = (YoutubeItem)WebClient.GetInstance().GetYoutubePlayList(WebClient.podcastPlaylistId, true).Result;

            Assert.Equal(new[] { "pod-privacy", "pod-competition", "pod-trade" }, playlist.Items.Select(i => i.Id));
            Assert.Equal(new DateTime(2026, 2, 10), playlist.Items[0].Uploaded.Date);
            Assert.Equal(site.Server.Address + "wp-content/uploads/pod-privacy.png", playlist.Items[0].ImageLink);
            // Unlike the WebClientWP methods, an unknown playlist id surfaces as a WebException
            // from the call itself.
            Assert.Throws<WebException>(() => WebClient.GetInstance().GetYoutubePlayList("unknown", false));
        }

        [Fact]
        public void WithTheSiteDownTheCatchingMethodsAnswerNull()
        {
            // Each call below is expected to catch the connection failure and return null itself,
            // not a result holding an error.
            Site.PointAtNothing();
            try
            {
                Assert.Null(client.GetMenu());
                Assert.Null(client.GetPage(591, new MenuItem { ObjectType = MenuItem.Type.Page }));
                Assert.Null(client.GetCategory(479));
                Assert.Null(client.GetVersion(DeviceType.Android));
                Assert.Null(client.CountryNotificationsMessages());
                Assert.Null(client.SendCrashReport("Crash", "lost"));
                Assert.Null(client.GetUsers());
                Assert.Null(client.GetCategories());
            }
            finally
            {
                // Runs even if an assertion fails, so later tests in the class still reach the
                // sample content.
                Site.PointAt(site.Server.Address);
            }
        }
    }
}
