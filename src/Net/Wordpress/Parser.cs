/*
 * Converts WordPress JSON and page HTML into MenuItem, Page and SearchResult models.
 * ParseMenuItems walks a menu array recursively, normalizing titles and resolving ObjectId and
 * ObjectType; FixOrder then rearranges that top-level list into a fixed ObjectId sequence. The
 * other methods map single JSON records or cut a menu or numbered sections out of HTML through
 * StringUtils. Every method is static and keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorlaTor.Model.WordPress;
using System.Text.RegularExpressions;
using DorlaTor.Model;
using DorlaTor.Util;
using System.Xml;

using Newtonsoft.Json; 
using Newtonsoft.Json.Linq; 

namespace DorlaTor.Net.WordPress
{
    public class Parser
    {


        /// <summary>
        /// Builds one MenuItem per array entry and recurses into children; i is the index within
        /// the current array, which the link rewrite below depends on.
        /// </summary>
        public static List<MenuItem> ParseMenuItems(JArray jItemsArr)
        {
            List<MenuItem> items = new List<MenuItem>();
            for (int i = 0; i < jItemsArr.Count; i++)
            {
                MenuItem item = new MenuItem();
                JObject jItem = (JObject)jItemsArr[i];

                if (jItem["id"] != null) {
                    item.Id = int.Parse(jItem["id"].ToString());
                } else { // swipes hack
                    // Entries without id get Id 777, the same fallback Id that ParsePages uses.
                    item.Id = 777;
                }

                if (jItem["title"] != null)
                {
                    try
                    {
                        // title may be an object with rendered text or a plain string; the failed
                        // cast selects the string form.
                        JObject jTitle = (JObject)jItem["title"];
                        item.Title = jTitle["rendered"].ToString();
                    }
                    catch (System.InvalidCastException)
                    {
                        item.Title = jItem["title"].ToString();
                    }

                    if (item.Title == "Business Practice Policy Tool")
                    {
                        item.Title = "Business Practice Policy";
                    }
                }
                else
                {
                    item.Title = "undef";
                }

                // Normalizes dots: tabs go, then each dot ends with exactly one space, and Trim
                // removes one left at the end; for example 1.2 Scope becomes 1. 2 Scope, while
                // End. stays End.
                item.Title = item.Title.Replace("\t", "");
                item.Title = item.Title.Replace(". ", ".");
                item.Title = item.Title.Replace(".", ". ");
                item.Title = item.Title.Trim();

                if (jItem["url"] != null)
                {

                    item.Link = jItem["url"].ToString();
                    if (i == 0)
                    {
                        // Only the first entry of each array, nested ones included, has every # in
                        // its link replaced by #XXX.
                        item.Link = item.Link.Replace("#", "#XXX");
                    }
                }

                // ObjectId falls back to id when object_id is absent, and stays 0 when both are.
                if (jItem["object_id"] != null)
                {
                    item.ObjectId = int.Parse(jItem["object_id"].ToString());
                }
                else
                {
                    if (jItem["id"] != null)
                        item.ObjectId = int.Parse(jItem["id"].ToString());
                }

                if (jItem["object_slug"] != null)
                    item.Slug = jItem["object_slug"].ToString();

                if (jItem["description"] != null)
                    item.Description = jItem["description"].ToString();

                if (jItem["children"] != null)
                    item.Items = ParseMenuItems((JArray)jItem["children"]);

                // object wins over type, and page is the default; a type outside the four cases
                // leaves ObjectType at its default, Page.
                string type = "page";

                if (jItem["object"] != null) {
                    type = jItem["object"].ToString();
                } else if (jItem["type"] != null) {
                    type = jItem["type"].ToString();
                }

                switch (type)
                {
                    case "page" :
                        item.ObjectType = MenuItem.Type.Page;
                        break;
                    case "post" :
                        item.ObjectType = MenuItem.Type.Post;
                        break;
                    case "category":
                        item.ObjectType = MenuItem.Type.Category;
                        break;
                    case "custom":
                        item.ObjectType = MenuItem.Type.Custom;
                        break;
                }

                // A matching Id in the first column sets ObjectId from the second column and
                // copies it to all direct children; the table is rebuilt for each entry and every
                // number is also written to the console.
                int[][] VIRT_SUB_ITEM_DATA = new int[][] {
                            new int[] { 7203 , 173 },
                            new int[] { 7329 , 253 },
                            new int[] { 7336 , 258 },
                            new int[] { 7341 , 265 },
                            new int[] { 7346 , 276 },
                            new int[] { 7352 , 284 },
                            new int[] { 7355 , 288 } };
                foreach(int[] pair in VIRT_SUB_ITEM_DATA){
                    if (item.Id == pair[0]) {
                        item.ObjectId = pair[1];
                        foreach (MenuItem sub in item.Items) {
                            sub.ObjectId = item.ObjectId;
                        }
                    }
                    foreach(int num in pair) Console.Write(num);
                }
                


                items.Add(item);
            }
            return items;
        }
    
        /// <summary>
        /// Returns a new list ordered by the ObjectIds in partsOrder, filling gaps with list[0],
        /// and inserts into the caller's list as a side effect. With all ids present the result is
        /// 557, 11711, list[0], 474, 591, 479, 487, 483, 467, 592, ten entries, before the supplier
        /// code step.
        /// </summary>
        public static List<MenuItem> FixOrder(List<MenuItem> list)
        {
               
            // SingleOrDefault throws on duplicates.
            MenuItem strategy = list.SingleOrDefault(i => i.ObjectId == 474);
            MenuItem sustainability = strategy?.Items.SingleOrDefault(i => i.ObjectId == 11711);

            // Puts the child 11711 into the top level so the ordering pass below can find it by
            // ObjectId; without it, its place is filled like any missing ObjectId.
            if (sustainability != null)
                list.Insert(2, sustainability);
            int[] partsOrder = {557,
                11711,
                474,
                591,
                479,
                487,
                483,
                467,
                592};
         
            List<MenuItem> items = new List<MenuItem>();

            int n = 0;
            
            foreach (int objectId in partsOrder)
            {
                // The extra list[0] goes in before the third id, 474, so positions shift by one
                // from there.
                if (n == 2)
                {
                    items.Add(list[0]);
                }
                n++;
                MenuItem item = list.SingleOrDefault(i => i.ObjectId == objectId);

                if (item != null)
                    items.Add(item);
                else
                {
                    // A missing id still takes a slot, so the result has at least ten entries.
                    items.Add(list[0]);
                }
            }
            // items[3] is the entry for 474, or list[0] if 474 was missing; when its second
            // child's title contains supplier code in any case, that child is inserted at 3,
            // pushing the 474 entry to index 4.
            MenuItem scm = items[3].Items[1];
            if (scm.Title.ToLower().Contains("supplier code"))
            {
                items.Insert(3, scm);
            }
         
            return items;
        }

        /// <summary>
        /// Appends a fixed podcast test entry, with only Title and Link set, to the given item's
        /// Items and returns the same item; Items must already exist.
        /// </summary>
        public static MenuItem AddTestItems(MenuItem item)
        {
            MenuItem item5 = new MenuItem();
            item5.Title = "Test item podcast";
            item5.Link = "http://www.company.example/newsandmedia/podcast";
            item.Items.Add(item5);

            return item;
        }

        public static Page ParsePage(JObject jPage)
        {
            Page page = new Page();

            // fetch main page content
            JObject jContent = (JObject)jPage["content"];
            // The icon regex below stops at the first ], so [icon a=1]Text[/x] becomes Text[/x].
            page.Html = jContent["rendered"].ToString();

            // clean up a bit for mobile designated site
            page.Html = Regex.Replace(page.Html, @"\[icon.*?\]", ""); // panel icon hack.

            // featured image from better featured image plugin
            if (jPage["better_featured_image"].HasValues)
            {
                // Reached only when better_featured_image has children; the key itself must be
                // present, and an empty or false value skips the image.
                JObject jImage = (JObject)jPage["better_featured_image"];
                page.ImageLink = jImage["source_url"].ToString();
            }

            // special pdf link
            string pdfAnchorPrefix = "printfriendly pf-alignright\"><a href=\"";
            if (page.Html.Contains(pdfAnchorPrefix))
            {
                page.PdfLink = StringUtils.CutFrom(pdfAnchorPrefix, page.Html);
                page.PdfLink = StringUtils.CutTo("\"", page.PdfLink);
            }

            string takeBelow = "<hr class=\"bpp-multilang-switch-divider\" />";
            // Html is replaced with the cut result only when the divider is present; the PdfLink
            // search above runs on the uncut HTML.
            if (page.Html.Contains(takeBelow))
            {
                page.Html = StringUtils.CutFrom(takeBelow, page.Html);
            }


            return page;
        }

        public static List<SearchResult> ParseSearch(JArray jArr)
        {
            List<SearchResult> results = new List<SearchResult>();
            foreach(JObject jResult in jArr)
            {
                SearchResult result = new SearchResult();

                result.Id = int.Parse(jResult["id"].ToString());

                JToken jTitle = jResult["title"];
                result.Title = jTitle["rendered"].ToString();


                result.Link = jResult["link"].ToString();

                JToken jCategories = jResult["categories"];
                try
                {
                    result.Categories = jCategories.Values<int>().ToArray();
                } catch(NullReferenceException)
                {
                    // no categories were found
                }


                // build menu item for this search result.
                MenuItem menuItem = new MenuItem();
                // The MenuItem gets only Title and the content HTML, so its ObjectType is Page and
                // its ids are 0.
                menuItem.Title = result.Title;

                JToken jContent = jResult["content"];
                menuItem.Html = jContent["rendered"].ToString();
                
                result.MenuItem = menuItem;

          
                results.Add(result);
            }
            return results;
        }

        /// <summary>
        /// Reads only id and title; entries lacking them keep the 777 and undef fallbacks also used
        /// by ParseMenuItems.
        /// </summary>
        public static List<Page> ParsePages(JArray jArr)
        {
            List<Page> pages = new List<Page>();

            foreach (JObject jObj in jArr)
            {
                Page page = new Page();
                page.Id = "777";
                page.Title = "undef";

                if (jObj["id"] != null)
                    page.Id = jObj["id"].ToString();

                if (jObj["title"] != null)
                {
                    JObject jTitle = (JObject)jObj["title"];
                    page.Title = jTitle["rendered"].ToString();
                }

                pages.Add(page);
            }

            return pages;
        }

        // SWIPES 
        public static List<MenuItem> ParseMenu(string html)
        {
            List<MenuItem> r = new List<MenuItem>();

            // The fragment is bounded by the main-menu ul opening and the first </ul></div> after
            // it, as the cut helpers apply them; an extra </ul> is appended before parsing.
            string menu = StringUtils.CutFromInclude("<ul id=\"menu-main-menu", html);
            menu = StringUtils.CutTo("</ul></div>", menu);

            r = Parser.ParseUlLiItems(menu + "</ul>");
            return r;
        }


        private static List<MenuItem> ParseUlLiItems2(string xml)
        {
            List<MenuItem> list = new List<MenuItem>();
            return list;
        }

        private static List<MenuItem> ParseUlLiItems(string xml)
        {
            List<MenuItem> list = new List<MenuItem>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            Console.WriteLine(xml);
            // The text must be well-formed XML with one root; HTML entities such as &nbsp; or
            // unclosed tags make LoadXml throw XmlException.
            doc.LoadXml(xml);
            Console.WriteLine("DONE");

            // ul/li selects only li children of the root ul; nested items are reached through the
            // recursive sub-menu call.
            foreach (XmlElement elem in doc.SelectNodes("ul/li"))
            {
                Console.WriteLine("ITERATE");
                MenuItem menuItem = new MenuItem();
                string innerXml = elem.InnerXml;

                if (innerXml.Contains("<ul class=\"sub-menu\">")) {
                    string submenuXml = StringUtils.CutFromInclude("<ul class=\"sub-menu\">", innerXml);
                    submenuXml = StringUtils.CutToIncludeEnd("</ul>", submenuXml);
                    Console.WriteLine("submenuXml: " + submenuXml);
                    menuItem.Items = ParseUlLiItems(submenuXml);
                } else if (innerXml.Contains("<li id=\"menu-item-")) {
                    
                }

                string title = StringUtils.CutFrom("<a href=", innerXml);
                title = StringUtils.CutFrom(">", title);
                title = StringUtils.CutTo("</a>", title);
                menuItem.Title = title;
               
                list.Add(menuItem);
               
            }
            return list;

        }



        /// <summary>
        /// Splits page HTML into one MenuItem per numbered h4 heading, each holding its section's
        /// HTML.
        /// </summary>
        public static List<MenuItem> SplitPage(string html)
        {
            List<MenuItem> r = new List<MenuItem>();

            // Heading text must open with one digit, a dot, one digit and a space, as in 2.1
            // Scope; the dot pattern does not cross line breaks, so a heading split over lines is
            // not found.
            string pattern = @"<h4.*?>([0-9][.][0-9][ ].*?)</h4>";
            MatchCollection matches = Regex.Matches(html, pattern);

            for (int i = 0; i < matches.Count; i++)
            {
                Match match = matches[i];
                MenuItem item = new MenuItem();
                item.Title = StringUtils.StripHtml(match.Groups[1].Value);

                // Html is taken from the heading text onward; for the last heading it runs to the
                // end of the page, the others end where the next heading's text begins.
                item.Html = StringUtils.CutFrom(match.Groups[1].Value, html);

                // determine if there is a "next one", if so cut everything from next title.
                if (i < (matches.Count - 1)) 
                {
                    Match matchNext = matches[(i + 1)];
                    item.Html = StringUtils.CutTo(matchNext.Groups[1].Value, item.Html);
                }

                r.Add(item);
            }
            return r;
        }
    }
}
