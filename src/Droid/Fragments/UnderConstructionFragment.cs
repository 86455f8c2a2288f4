/*
 * Placeholder fragment that only inflates a fixed under-construction layout, with no data, clicks
 * or title handling of its own.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using DorlaTor.Model.WordPress;
using DorlaTor.Droid.Base;
using DorlaTor.Droid.Fragments.Bpp;
using Android.Widget;
namespace DorlaTor.Droid.Fragments
{
    public class UnderConstructionFragment : BaseFragment
    {
        public static UnderConstructionFragment NewInstance()
        {

            var frag = new UnderConstructionFragment();
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view.
            View view = inflater.Inflate(Resource.Layout.under_construction, container, false);

            return view;
        }



    }
}
