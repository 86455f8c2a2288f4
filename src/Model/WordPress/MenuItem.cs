/*
 * Holds one menu node parsed from WordPress JSON or HTML: title, link, ids, slug, type, optional
 * children, HTML body, page and anchor.
 */
using System;
using System.Collections.Generic;

namespace DorlaTor.Model.WordPress
{
    public class MenuItem
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Left unset, ObjectType is Page, the enum's first member; ParseMenuItems keeps that for
        /// unknown types.
        /// </summary>
        public Type ObjectType { get; set; }
        public enum Type
        {
            Page,
            Category,
            Post,
            Custom
        }
        public int Id { get; set; }
        public int ObjectId { get; set; }
        public string Slug { get; set; }
        public List<MenuItem> Items { get; set; }
        public string Html { get; set; }
        public Page Page { get; set; }
        public string Anchor { get; set; }

    }
}
