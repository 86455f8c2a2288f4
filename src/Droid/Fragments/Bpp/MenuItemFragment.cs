using Android.OS;
using DorlaTor.Droid.Base;
using DorlaTor.Model.WordPress;
using Newtonsoft.Json;

namespace DorlaTor.Droid.Fragments.Bpp
{
    /// <summary>
    /// A screen of one menu item. The item goes with the saved state, so the screen is the same
    /// when it is made again.
    /// </summary>
    public class MenuItemFragment : BaseFragment
    {
        protected MenuItem menuItem;
        protected bool showBack;

        protected static T Create<T>(MenuItem menuItem, bool showBack) where T : MenuItemFragment, new()
        {
            var frag = new T();
            frag.menuItem = menuItem;
            frag.showBack = showBack;
            return frag;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("menuItem", JsonConvert.SerializeObject(menuItem));
            outState.PutString("showBack", showBack.ToString());
            base.OnSaveInstanceState(outState);
        }

        protected void RestoreState(Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                menuItem = JsonConvert.DeserializeObject<MenuItem>(savedInstanceState.GetString("menuItem"));
                showBack = bool.Parse(savedInstanceState.GetString("showBack"));
            }
        }
    }
}
