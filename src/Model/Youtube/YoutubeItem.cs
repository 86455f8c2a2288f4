/*
 * Holds one YouTube playlist entry, or, through Items, a playlist container whose other fields
 * stay empty.
 */
using System;
using System.Collections.Generic;

namespace DorlaTor.Model.Youtube
{
    public class YoutubeItem
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string ImageLink { get; set; }
        public string Description { get; set; }

        public string TypeLabel { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when the entry has no publishedAt.
        /// </summary>
        public DateTime Uploaded { get; set; }
        public bool IsPodcast { get; set; } = false;
        public string Id { get; set; }
        public List<YoutubeItem> Items { get; set; }

    }
}
