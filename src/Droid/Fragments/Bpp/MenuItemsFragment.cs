/*
 * Lists the children of a menu item as tappable rows, and opens a tapped child as a further list,
 * a placeholder or a page, always on the back stack so back returns to this list. The item comes
 * from NewInstance or, when the screen is made again, from the saved state, which has to be
 * restored before the rows are built.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using DorlaTor.Model.WordPress;

namespace DorlaTor.Droid.Fragments.Bpp
{
    /// <summary>
    /// A menu item's children as rows of title and description.
    /// </summary>
    public class MenuItemsFragment : MenuItemFragment
    {
        public static MenuItemsFragment NewInstance(MenuItem menuItem, bool showBack)
        {
            return Create<MenuItemsFragment>(menuItem, showBack);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RestoreState(savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.genericList, container, false);
            var listll = view.FindViewById<LinearLayout>(Resource.Id.list);

            foreach (MenuItem item in menuItem.Items)
            {
                View row = inflater.Inflate(Resource.Layout.MenuItem, listll, false);
                row.FindViewById<TextView>(Resource.Id.contenttitle).Text = item.Title;
                row.FindViewById<TextView>(Resource.Id.content).Text = item.Description;
                // Each row's handler captures the item of its own loop pass, so a tap opens the
                // item from that row.
                row.Click += (a, b) => Open(item);
                listll.AddView(row);
            }
            return view;
        }

        /// <summary>
        /// A child with children opens as a submenu, a category without them is not ready yet, and
        /// anything else opens as a page.
        /// </summary>
        private void Open(MenuItem item)
        {
            if (item.Items != null)
            {
                // A submenu gets showBack true, so its title shows the up arrow, unlike the root
                // menu opened from MainActivity.
                ReplaceFragment(NewInstance(item, true), true);
            }
            else if (item.ObjectType == MenuItem.Type.Category)
            {
                ReplaceFragment(UnderConstructionFragment.NewInstance(), true);
            }
            else
            {
                ReplaceFragment(WordPressFragment.NewInstance(item, true), true);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // An item with no title, such as the root menu, falls back to the app name.
            ShowTitle(menuItem.Title ?? GetString(Resource.String.app_name), showBack);
        }
    }
}
