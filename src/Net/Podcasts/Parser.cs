/*
 * Turns YouTube playlistItems JSON into YoutubeItem objects. The JObject overload takes the whole
 * response, hands its items array to the JArray overload and wraps the list in a container item
 * whose only set field is Items. The JArray overload reads each entry's snippet, copying title,
 * video id, description, publish time and the high thumbnail URL when present.
 */
using System;
using System.Collections.Generic;
using DorlaTor.Model.Youtube;
using DorlaTor.Util;

using Newtonsoft.Json; 
using Newtonsoft.Json.Linq;

namespace DorlaTor.Net.Podcasts
{
    public class Parser
    {
        public static YoutubeItem ParseYoutubePlayList(JObject json) {

           YoutubeItem playlist =  new YoutubeItem();
           List<YoutubeItem> items = ParseYoutubePlayList((JArray)json["items"]);
            playlist.Items = items;
            return playlist;
        }


        public static List<YoutubeItem> ParseYoutubePlayList(JArray jItemsArr)
        {
            List<YoutubeItem> items = new List<YoutubeItem>();
            for (int i = 0; i < jItemsArr.Count; i++)
            {
                YoutubeItem item = new YoutubeItem();
                JObject jItem = (JObject)jItemsArr[i];

                

                JObject snippetObj = (JObject)jItem["snippet"];

                // title is read without a check, so every entry needs snippet.title.
                item.Title = snippetObj["title"].ToString();

                if (snippetObj["resourceId"] != null)
                {
                    JObject resId = (JObject)snippetObj["resourceId"];
                    // Id stays null when resourceId is absent.
                    item.Id = resId["videoId"].ToString();
                }


                if (snippetObj["description"] != null) {
                    item.Description = snippetObj["description"].ToString();
                }
                    
                if (snippetObj["publishedAt"] != null) {
                    // DateTime.Parse reads the ISO timestamp; a trailing Z makes it convert the
                    // value to local time.
                    item.Uploaded = DateTime.Parse(snippetObj["publishedAt"].ToString());
                }
                   

                // An empty thumbnails value is skipped; otherwise thumbnails.high.url must exist.
                if (snippetObj["thumbnails"] != null && snippetObj["thumbnails"].ToString().Length > 0)
                {
                    JObject thumbs = (JObject)snippetObj["thumbnails"];
                    JObject hi = (JObject)thumbs["high"];
                    item.ImageLink = hi["url"].ToString();
                }

                
                
                items.Add(item);
             }
            return items;
        }

    }
}
