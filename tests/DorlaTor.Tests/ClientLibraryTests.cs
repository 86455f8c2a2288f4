/*
 * Tests shared, device-free code: polygon lookup of countries, WordPress HTML and JSON parsing,
 * string cutting helpers, stored settings and languages, and menu lookups on the MyApp singleton.
 * NewDataFolder also serves AndroidTests. The assembly-level CollectionBehavior attribute turns
 * off xUnit's parallel runs for every class in the assembly. That matters because tests share
 * static state such as MyApp.Instance and the environment variable that NewDataFolder sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DorlaTor.Application;
using DorlaTor.Model.WordPress;
using DorlaTor.Util;
using Newtonsoft.Json.Linq;
using Xunit;
using WordPressParser = DorlaTor.Net.WordPress.Parser;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorlaTor.Tests
{
    public class ClientLibraryTests
    {
        public static string NewDataFolder()
        {
            // The GUID in N format is 32 hex digits with no dashes, so each call gets a folder of
            // its own.
            string folder = Path.Combine(Path.GetTempPath(), "dorlator-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The variable is process-wide, so it stays changed for everything after this call
            // until the next one.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", folder);
            return folder;
        }

        static string Square(double x0, double y0, double x1, double y1)
        {
            // Latitude comes first, so Square(0, 0, 10, 10) gives the corners (0,0), (10,0),
            // (10,10), (0,10) in that order.
            return "{\"polygon\":[{\"latitude\":" + x0 + ",\"longitude\":" + y0 + "},{\"latitude\":" + x1 + ",\"longitude\":" + y0
                + "},{\"latitude\":" + x1 + ",\"longitude\":" + y1 + "},{\"latitude\":" + x0 + ",\"longitude\":" + y1 + "}]}";
        }

        [Fact]
        public void CountryLookupFindsThePolygonSetHoldingThePoint()
        {
            string triangle = "{\"polygon\":[{\"latitude\":20,\"longitude\":20},{\"latitude\":30,\"longitude\":20},{\"latitude\":20,\"longitude\":30}]}";
            string json = "{\"geocodelist\":["
                + "{\"id\":\"FIN\",\"name\":\"Finland\",\"geometry\":{\"type\":\"MultiPolygon\",\"coordinates\":{\"polygonset\":[" + Square(0, 0, 10, 10) + "," + triangle + "]}}},"
                + "{\"id\":\"SWE\",\"name\":\"Sweden\",\"geometry\":{\"type\":\"Polygon\",\"coordinates\":{\"polygonset\":[" + Square(40, 40, 50, 50) + "]}}},"
                + "{\"id\":\"NOR\",\"name\":\"Norway\",\"geometry\":{\"type\":\"Polygon\",\"coordinates\":{\"polygonset\":[{\"polygon\":["
                + "{\"latitude\":100,\"longitude\":100},{\"latitude\":200,\"longitude\":100},{\"latitude\":200,\"longitude\":200},{\"latitude\":100,\"longitude\":200},"
                + "{\"latitude\":108,\"longitude\":112},{\"latitude\":109,\"longitude\":110},{\"latitude\":110,\"longitude\":108}]}]}}}]}";
            GeocodeList list = Parser.ParseGeocodeList(json);

            // (5, 5) lies in Finland's square. (22, 22) lies in its triangle, since 22 + 22 = 44
            // stays under the long side x + y = 50. (45, 41) lies in Sweden's square, and (35, 35)
            // lies in no polygon. Names and ids use different no-match texts.
            Assert.Equal("Finland", list.getCountryName(5, 5));
            Assert.Equal("FIN", list.getCountryId(22, 22));
            Assert.Equal("SWE", list.getCountryId(45, 41));
            Assert.Equal("No match found", list.getCountryName(35, 35));
            Assert.Equal("No match found.", list.getCountryId(35, 35));
            // inside the triangle's bounding box, beyond its long side
            Assert.Equal("No match found.", list.getCountryId(29, 29));
            // the ray to this point passes through the vertex (109, 110), where the boundary crosses it
            Assert.Equal("NOR", list.getCountryId(149, 150));
        }

        [Fact]
        public void ParseMenuReadsTheMainMenuTreeWithItsSubMenu()
        {
            string html = "<body><div class=\"menu\"><ul id=\"menu-main-menu\" class=\"menu\">"
                + "<li id=\"menu-item-1\"><a href=\"/about\">About</a></li>"
                + "<li id=\"menu-item-2\"><a href=\"/policies\">Policies</a><ul class=\"sub-menu\">"
                + "<li id=\"menu-item-3\"><a href=\"/gifts\">Gifts</a></li><li id=\"menu-item-4\"><a href=\"/travel\">Travel</a></li></ul></li>"
                + "</ul></div></body>";
            List<MenuItem> menu = WordPressParser.ParseMenu(html);

            // Only the two top-level items are listed. Gifts and Travel hang under Policies, and
            // an item without a sub-menu has null Items rather than an empty list.
            Assert.Equal(new[] { "About", "Policies" }, menu.ConvertAll(i => i.Title));
            Assert.Null(menu[0].Items);
            Assert.Equal(new[] { "Gifts", "Travel" }, menu[1].Items.ConvertAll(i => i.Title));
        }

        [Fact]
        public void SplitPageCutsAtEachNumberedHeading()
        {
            string html = "<p>Intro</p><h4>1.1 Scope</h4><p>Applies to all.</p><h4 class=\"x\">1.2 <b>Rules</b></h4><p>Be fair.</p>";
            List<MenuItem> parts = WordPressParser.SplitPage(html);

            // The text before the first numbered heading is dropped, and tags inside a heading are
            // removed from its title. Each part's Html runs from its heading's closing tag up to
            // and including the next heading's opening tag, or to the end for the last part.
            Assert.Equal(new[] { "1.1 Scope", "1.2 Rules" }, parts.ConvertAll(i => i.Title));
            Assert.Equal("</h4><p>Applies to all.</p><h4 class=\"x\">", parts[0].Html);
            Assert.Equal("</h4><p>Be fair.</p>", parts[1].Html);
        }

        [Fact]
        public void ParseMenuItemsReadsTitlesIdsChildrenAndTypes()
        {
            JArray json = JArray.Parse(@"[
                {'id': 1, 'title': {'rendered': '1.2.Scope'}, 'url': '/scope/#top', 'object': 'page', 'object_id': 10,
                 'children': [{'title': 'Child', 'type': 'category'}]},
                {'id': 2, 'title': 'Business Practice Policy Tool', 'url': '/bpp/#top', 'object': 'custom'},
                {'id': 3, 'object': 'post', 'object_slug': 'news', 'description': 'd'},
                {'id': 4, 'title': 'Other', 'object': 'tag'},
                {'id': 7203, 'title': 'Virtual', 'object': 'page', 'children': [{'id': 5, 'title': 'Sub', 'object': 'page'}]}]");
            List<MenuItem> items = WordPressParser.ParseMenuItems(json);

            // A dotted title gets a space after each dot, and the page item's link gets XXX after
            // its #. Title is read whether it is an object with rendered or a plain string.
            Assert.Equal("1. 2. Scope", items[0].Title);
            Assert.Equal("/scope/#XXXtop", items[0].Link);
            Assert.Equal(10, items[0].ObjectId);
            MenuItem child = items[0].Items[0];
            // A child with no id gets 777, and one with no object_id gets 0.
            Assert.Equal(777, child.Id);
            Assert.Equal(0, child.ObjectId);
            Assert.Equal(MenuItem.Type.Category, child.ObjectType);

            // The trailing word Tool is cut from the title, and the custom link keeps #top. With
            // no object_id, the item takes its own id 2.
            Assert.Equal("Business Practice Policy", items[1].Title);
            Assert.Equal("/bpp/#top", items[1].Link);
            Assert.Equal(2, items[1].ObjectId);
            Assert.Equal(MenuItem.Type.Custom, items[1].ObjectType);

            // A missing title becomes undef and the post keeps its object_slug. An item with no
            // children has null Items, and a tag object is typed as Page.
            Assert.Equal("undef", items[2].Title);
            Assert.Equal(MenuItem.Type.Post, items[2].ObjectType);
            Assert.Equal("news", items[2].Slug);
            Assert.Null(items[2].Items);
            Assert.Equal(MenuItem.Type.Page, items[3].ObjectType);

            // Id 7203 yields object id 173, and its child, whose own id is 5, gets 173 as well.
            Assert.Equal(173, items[4].ObjectId);
            Assert.Equal(173, items[4].Items[0].ObjectId);
        }

        [Fact]
        public void StringUtilsCutAtTheMarkers()
        {
            // CutFrom gives the text after the marker, or an empty string when the marker is
            // absent or ends the text. CutTo gives the text before it, or an empty string when
            // absent. CutToInclude stops at the first marker and CutToIncludeEnd at the last.
            // GetStringFromTo gives an empty string when a newline lies between the markers.
            // StripHtml drops tags and &nbsp;, collapses whitespace and trims.
            Assert.Equal("42", StringUtils.CutFrom("id=", "x id=42"));
            Assert.Equal("", StringUtils.CutFrom("id=", "x id="));
            Assert.Equal("", StringUtils.CutFrom("id=", "x"));
            Assert.Equal("id=42", StringUtils.CutFromInclude("id=", "x id=42"));
            Assert.Equal("", StringUtils.CutTo("#", "none"));
            Assert.Equal("/page/", StringUtils.CutTo("#", "/page/#top"));
            Assert.Equal("a</ul>", StringUtils.CutToInclude("</ul>", "a</ul>b</ul>"));
            Assert.Equal("a</ul>b</ul>", StringUtils.CutToIncludeEnd("</ul>", "a</ul>b</ul>c"));
            Assert.Equal("", StringUtils.CutToIncludeEnd("</ul>", "abc"));
            Assert.Equal("mid", StringUtils.GetStringFromTo("<b>", "</b>", "a<b>mid</b>c<b>x</b>"));
            Assert.Equal("", StringUtils.GetStringFromTo("<b>", "</b>", "a<b>\nmid</b>"));
            Assert.Equal("a b", StringUtils.StripHtml("<p>a</p>\n\n b&nbsp;"));
        }

        [Fact]
        public void StoredSettingsLastAndPickTheServerLanguage()
        {
            NewDataFolder();
            // Thanks to the fresh folder, no language is stored yet, and the index is -1.
            Assert.Equal(-1, Language.GetLanguageIndex());

            new MyStorage().Put(MyStorage.Value.Language, "cn");
            Assert.Equal("cn", new MyStorage().Get(MyStorage.Value.Language));
            // The stored code cn is sent to the server as zh-hans.
            Assert.Equal("?lang=zh-hans", Language.GetLangUrl());

            new MyStorage().Put(MyStorage.Value.Language, "de");
            Assert.Equal(2, Language.GetLanguageIndex());
            Assert.Equal("?lang=de", Language.GetLangUrl());
            // A key that was never put reads back as null.
            Assert.Null(new MyStorage().Get(MyStorage.Value.Country));
        }

        [Fact]
        public void NextValueStopsAtTheLast()
        {
            // The value after En is Zh, and Sv, the last one, stays Sv.
            Assert.Equal(Language.Lang.Zh, Utils.GetNextValue(Language.Lang.En));
            Assert.Equal(Language.Lang.Sv, Utils.GetNextValue(Language.Lang.Sv));
        }

        [Fact]
        public void MenuLookupsMatchIdOrObjectIdAndReplaceById()
        {
            MyApp app = MyApp.Instance;
            app.Menu = new MenuItem { Items = new List<MenuItem> {
                new MenuItem { Id = 1, ObjectId = 2, Title = "a" },
                new MenuItem { Id = 2, ObjectId = 3, Title = "b" } } };

            // GetMenuItem matches Id, so 2 gives b. GetMenuItem2 matches ObjectId, so 2 gives a.
            // SetMenuItem replaces the item with that Id in place, keeps the count, and throws for
            // an unknown Id.
            Assert.Equal("b", app.GetMenuItem(2).Title);
            Assert.Equal("a", app.GetMenuItem2(2).Title);
            Assert.Null(app.GetMenuItem(9));

            app.SetMenuItem(2, new MenuItem { Id = 2, Title = "new" });
            Assert.Equal("new", app.GetMenuItem(2).Title);
            Assert.Equal(2, app.Menu.Items.Count);
            Assert.Throws<InvalidOperationException>(() => app.SetMenuItem(9, new MenuItem()));
        }
    }
}
