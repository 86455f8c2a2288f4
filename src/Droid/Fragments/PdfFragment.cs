/*
 * Shows four text buttons, each opening a fixed policy PDF address through an ACTION_VIEW intent,
 * so a PDF viewer or a browser on the device handles it. The buttons are created by the base
 * class's AddNoIconButton and added to the layout's list container in the order shown.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using DorlaTor.Model.WordPress;
using DorlaTor.Droid.Base;
using DorlaTor.Droid.Fragments.Bpp;
using System;
namespace DorlaTor.Droid.Fragments
{
    public class PdfFragment : BaseFragment
    {
        public static PdfFragment NewInstance()
        {

            var frag = new PdfFragment();
            return frag;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Clears the title instead of setting one, unlike the list screens.
            ResetTitle();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.pdf_layout, container, false);

            var listll = view.FindViewById<LinearLayout>(Resource.Id.list);
            var bppBtn = AddNoIconButton(listll, "Business Practice Policy", false);
            // Each handler builds its own intent. StartActivity throws ActivityNotFoundException
            // if no app on the device can view the address.
            bppBtn.Click += (a, b) =>
            {
                var uri = Android.Net.Uri.Parse("https://dorlator.dalnovel.example/policy/bpp/wp-content/uploads/2016/07/full_pdf_updated_20160708.pdf");
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
            var CoCBtn = AddNoIconButton(listll, "Code of Conduct", false);
            CoCBtn.Click += (a, b) =>
            {
                var uri = Android.Net.Uri.Parse("https://legal.weshare.dalnovel.example/News-and-Events/dorlator/CoC/Documents/Booklet-English.pdf");
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
            var SCoCBtn = AddNoIconButton(listll, "Supplier Code of Conduct", false);
            SCoCBtn.Click += (a, b) =>
            {
                var uri = Android.Net.Uri.Parse("http://assets.dalnovel.example/se/com/Documents/SE%20Supplier%20CoC_legal%20document_final.pdf");
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
            var DBtn = AddNoIconButton(listll, "Data Privacy Policy", false);
            DBtn.Click += (a, b) =>
            {
                var uri = Android.Net.Uri.Parse("https://services-and-guidelines.weshare.dalnovel.example/Policies/DataPrivacy/Documents/DataPrivacy_ENG.pdf");
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
            // Nothing on this screen depends on loaded data, so the view needs no progress
            // handling.
            return view;
        }

    }
}
