/*
 * Holds shared app state (language, notifications, page, video and podcast lists, menu) in one
 * lazily created instance reached through Instance; the menu helpers search Menu.Items, so Menu
 * must be assigned before they are called.
 */
using System.Linq;
using DorlaTor.Model;
using DorlaTor.Model.Zalmenex;
using DorlaTor.Model.Youtube;
using DorlaTor.Model.WordPress;
using Page = DorlaTor.Model.Zalmenex.Page;

namespace DorlaTor
{
    public class MyApp
    {
        public const int Version = 30;

        /// <summary>
        /// False unless assigned; AppDroid reads it at startup to decide whether to ignore
        /// certificate errors.
        /// </summary>
        public static bool DEBUG;

        //---------------------------------------------------------------------
        #region //------------------------------- PROPERTIES

        public int SelectedLanguage { get; set; }
        public CountryNotifications CountryNotifications { get; set; }
        public string Language { get; set; }

        public Page Page { get; set; }

        public YoutubeItem Videos { get; set; }
        public YoutubeItem Podcasts { get; set; }

        public MenuItem Menu { get; set; }

        /// <summary>
        /// Linear scan returning the first item whose Id matches, or null when none does.
        /// </summary>
        public MenuItem GetMenuItem(int id)
        {
            foreach (var mi in Menu.Items)
            {
                if (mi.Id == id)
                    return mi;
            }
            return null;
        }
        /// <summary>
        /// Same scan, but matches on ObjectId.
        /// </summary>
        public MenuItem GetMenuItem2(int id)
        {
            foreach (var mi in Menu.Items)
            {
                if (mi.ObjectId == id)
                    return mi;
            }
            return null;
        }
       
        public void SetMenuItem(int id, MenuItem newMenuItem)
        {
            // Unlike the lookups above, Single throws when no item, or more than one, has this Id.
            var mi = Menu.Items.Single(i => i.Id == id);
            Menu.Items[Menu.Items.IndexOf(mi)] = newMenuItem;
        }

        #endregion


        //---------------------------------------------------------------------
        #region //------------------------------- UNIQUE APP INSTANCE

        static MyApp instance;

        public static MyApp Instance
        {
            get 
            {
                // Created on first access and reused afterwards.
                if (instance == null)
                {
                    instance = new MyApp ();
                }
                return instance;
            }
        }
        #endregion
    }
}
