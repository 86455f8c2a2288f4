/*
 * Lists videos and podcasts from two YouTube playlists as one list, newest first, under a header
 * text. LoadWithDialog downloads a playlist on a background thread only if the app-wide cache in
 * MyApp.Instance lacks it. It then posts back to the UI thread to hide the progress and build the
 * rows, and a row click opens the video's watch page. The mode picks the title and the Firebase
 * screen name but not the rows, and is kept across recreation through the saved instance state.
 */
using DorlaTor.Droid.Base;
using DorlaTor.Model.Youtube;
using DorlaTor.Net;
using DorlaTor.Net.Podcasts;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace DorlaTor.Droid.Podcasts
{
    public class YoutubeFragment : BaseFragment, AdapterView.IOnItemClickListener
    {
        private Mode selectedMode = Mode.Videos;
        public enum Mode { Videos, Podcasts };

        private LinearLayout listll;
        private bool showBackButton;

        /// <summary>
        /// Both values are stored as strings and parsed back in OnCreateView with Enum.Parse and
        /// bool.Parse, so the keys and formats used here must stay in step with that code.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("selectedMode", selectedMode.ToString());
            outState.PutString("showBackButton", showBackButton.ToString());
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// The values live only in fields, not in an arguments bundle, so after recreation they
        /// come back only through OnSaveInstanceState.
        /// </summary>
        public static YoutubeFragment NewInstance(Mode selectedMode, bool showBackButton)
        {
            YoutubeFragment fragment = new YoutubeFragment();
            fragment.showBackButton = showBackButton;
            fragment.selectedMode = selectedMode;
            return fragment;
        }

        private void LoadWithDialog()
        {
            // Shown on the calling UI thread before the worker starts.
            ShowProgress();
            new Thread(() =>
            {
                // A cached playlist is reused, so later visits skip the network. A failed load
                // leaves the cache null, so the next visit retries. If the videos fail to load,
                // the podcasts are not attempted.
                if (MyApp.Instance.Videos == null)
                {
                    MyApp.Instance.Videos = LoadPlayList(WebClient.videoPlaylistId);
                    if (MyApp.Instance.Videos == null)
                    {
                        LoadFailed();
                        return;
                    }
                }


                if (MyApp.Instance.Podcasts == null)
                {
                    MyApp.Instance.Podcasts = LoadPlayList(WebClient.podcastPlaylistId);
                    if (MyApp.Instance.Podcasts == null)
                    {
                        LoadFailed();
                        return;
                    }

                    // Marked once, when downloaded; the cached items keep the flag, and CreateRow
                    // uses it to pick the type icon.
                    MyApp.Instance.Podcasts.Items.ForEach(item => item.IsPodcast = true);
                }


                // The fragment may have been detached during the download. The two posts run in
                // order, so the progress is hidden before the rows are built.
                if (Activity == null) return;
                Activity.RunOnUiThread(() => HideProgress());
                Activity.RunOnUiThread(() => LoadViews());

            }).Start();
        }

        /// <summary>
        /// The playlist, or null when the request fails.
        /// </summary>
        private static YoutubeItem LoadPlayList(string playListId)
        {
            try
            {
                var result = WebClient.GetInstance().GetYoutubePlayList(playListId, true);
                return (YoutubeItem)result.Result;
            }
            catch (System.Net.WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// A playlist did not load: the progress dialog goes and the connection error shows.
        /// </summary>
        private void LoadFailed()
        {
            if (Activity == null) return;
            Activity.RunOnUiThread(() =>
            {
                HideProgress();
                Toast.MakeText(Activity, Resource.String.connection_error, ToastLength.Long).Show();
            });
        }

        private void LoadViews()
        {
            if (Activity == null) return;
            CreateHeader();
            // ConvertAll with an identity lambda makes a new list, so adding the podcasts and
            // sorting leave the cached lists unchanged.
            var list = MyApp.Instance.Videos.Items.ConvertAll(i => i);
            list.AddRange(MyApp.Instance.Podcasts.Items.ConvertAll(i => i));

            // The arguments are swapped to sort in descending order: if i2 was uploaded later than
            // i1, Compare(i2, i1) is positive and i2 sorts first.
            list.Sort((i1, i2) => DateTime.Compare(i2.Uploaded, i1.Uploaded));
            int pos = 0;
            list.ForEach(item =>
            {
                CreateRow(item, pos++);
            });


        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                String lastMode = savedInstanceState.GetString("selectedMode");
                // Saved mode and back button override the ones given to NewInstance, so they
                // survive recreation.
                selectedMode = (YoutubeFragment.Mode)System.Enum.Parse(typeof(Mode), lastMode);
                showBackButton = bool.Parse(savedInstanceState.GetString("showBackButton"));
            }
            if (Mode.Videos == selectedMode)
            {
                ShowTitle("Videos", showBackButton);
            }
            else
            {
                ShowTitle("Podcasts", showBackButton);
            }

            // Reports the screen under the mode name, Videos or Podcasts.
            OverrideClassName4Firebase(selectedMode.ToString());

            View view = inflater.Inflate(Resource.Layout.genericList, container, false);
            listll = view.FindViewById<LinearLayout>(Resource.Id.list);
            // Each new view starts the load; when both playlists are already cached, no request is
            // made.
            LoadWithDialog();

            return view;
        }

        private void CreateHeader()
        {
            var header = Activity.LayoutInflater.Inflate(Resource.Layout.youtubeRowHeaderLayout, null, false);
            TextView textView = header.FindViewById<TextView>(Resource.Id.contenttitle);
            textView.TextFormatted = Html.FromHtml("We publish from time to time, videos and podcasts around business ethics discussion within DalnoVel. We hope this can give inspiration to our suppliers, customers and other stake holder.");
            listll.AddView(header);
        }

        private void CreateRow(YoutubeItem item, int pos)
        {
            Android.Views.View view;
            // Even positions in the sorted list use the picture layout and odd positions the
            // other.
            if (pos % 2 == 0)
            {
                view = Activity.LayoutInflater.Inflate(Resource.Layout.youtubeRowLayoutPic, null, false);
            }
            else
            {
                view = Activity.LayoutInflater.Inflate(Resource.Layout.youtubeRowLayoutNoPic, null, false);
            }
            ImageViewAsync image = view.FindViewById<ImageViewAsync>(Resource.Id.image_view);
            // Without an image link, the image view is left as the layout defines it; otherwise
            // FFImageLoading fetches the image asynchronously and crops it.
            if (item.ImageLink != null)
                ImageService.Instance.LoadUrl(item.ImageLink).Transform(new CropTransformation()).Into(image);


            ImageView typeIcon = view.FindViewById<ImageView>(Resource.Id.type);
            if (item.IsPodcast)
            {
                typeIcon.SetImageResource(Resource.Drawable.podcast_iconN);
            }
            else
            {
                typeIcon.SetImageResource(Resource.Drawable.video_iconN);
            }

            TextView title = view.FindViewById<TextView>(Resource.Id.contenttitle);
            title.Text = item.Title;
            TextView description = view.FindViewById<TextView>(Resource.Id.content);
            description.Text = item.Description;

            view.Click += (a, b) =>
            {
                // The watch address is built from the item's Id alone.
                var uri = Android.Net.Uri.Parse("https://www.youtube.com/watch?v=" + item.Id);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };


            listll.AddView(view);
        }

        /// <summary>
        /// position indexes the cached list of the current mode only, not the merged list that
        /// LoadViews shows. The click is logged with the mode, title and id before the watch page
        /// opens.
        /// </summary>
        public void OnItemClick(AdapterView parent, Android.Views.View view, int position, long id)
        {
            List<YoutubeItem> itemList;
            if (Mode.Podcasts.Equals(selectedMode))
            {
                itemList = MyApp.Instance.Podcasts.Items;
            }
            else
            {
                itemList = MyApp.Instance.Videos.Items;
            }
            YoutubeItem clickedItem = itemList[position];


            LogEvent(Activity, this.selectedMode.ToString(), clickedItem.Title, clickedItem.Id.ToString());


            System.Console.WriteLine("https://www.youtube.com/watch?v=" + clickedItem.Id);
            var uri = Android.Net.Uri.Parse("https://www.youtube.com/watch?v=" + clickedItem.Id);
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }
    }


}
