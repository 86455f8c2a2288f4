/*
 * Exercises the Android app end to end with no real device. Launch resets the app's state and
 * starts MainActivity under one system locale; each test then reads the visible texts and taps
 * rows by their label. It checks titles, stored settings, opened intents, analytics events,
 * notifications and toasts. The Site fixture supplies the content server. Tests that need other
 * content or no server at all repoint the app with Site.PointAt or Site.PointAtNothing, then point
 * it back at site.Server. MyApp.Instance and Device are static and shared by every test, so the
 * tests only work because the assembly runs them one at a time.
 */
using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DorlaTor.Application;
using DorlaTor.Droid;
using DorlaTor.Droid.Gcm;
using DorlaTor.Droid.Gcm.FCMClient;
using DorlaTor.Droid.Podcasts;
using Firebase.Messaging;
using Stubs;
using Xunit;

namespace DorlaTor.Tests
{
    public class AndroidTests : IClassFixture<Site>
    {
        /// <summary>
        /// xUnit creates one fixture for the whole class. Any test that repoints the app restores
        /// it to this fixture's Server.Address, so the tests after it reach this server again.
        /// </summary>
        readonly Site site;

        public AndroidTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// A new data folder means no stored language or crash file is left over from an earlier
        /// test. The single locale decides the starting language. Clearing the cached Videos and
        /// Podcasts makes the next visit load them from whichever site is current.
        /// </summary>
        static MainActivity Launch(string locale)
        {
            Device.DataFolder = ClientLibraryTests.NewDataFolder();
            Device.SystemLocales = new[] { locale };
            MyApp.Instance.Videos = null;
            MyApp.Instance.Podcasts = null;
            var activity = Device.Start<MainActivity>();
            Device.WaitIdle();
            return activity;
        }

        static View Screen()
        {
            // A dialog in front takes precedence over the activity, so Texts and Tap act on what
            // sits on top.
            return Device.OpenDialog != null ? Device.OpenDialog.Content : Device.CurrentActivity.ContentView;
        }

        static string[] Texts()
        {
            return Device.Views(Screen()).OfType<TextView>().Select(t => t.Text).ToArray();
        }

        static void Tap(string text)
        {
            // Clicks the first clickable view whose Device.Views list holds a TextView with
            // exactly this text. With no match, First throws InvalidOperationException. An
            // exception thrown by the click itself reaches the caller, which the crash test relies
            // on.
            Device.Views(Screen()).First(v => v.HasOnClickListeners && Device.Views(v).OfType<TextView>().Any(t => t.Text == text)).PerformClick();
            Device.WaitIdle();
        }

        static string LastIntent()
        {
            return Device.StartedIntents.Last().Data.ToString();
        }

        [Fact]
        public void StartStoresTheSystemLanguageShowsTheHomeMenuAndOffersTheUpdate()
        {
            // German is a supported system language. It is stored as is, gets index 2, and no
            // language chooser is shown.
            MainActivity activity = Launch("de");

            Assert.Equal("de", new MyStorage().Get(MyStorage.Value.Language));
            Assert.Equal(2, MyApp.Instance.SelectedLanguage);
            // With the sample content an optional update is offered first. The dialog holds only
            // its message and OK, and OK closes it.
            Assert.Equal(new[] { "A new version of the app is available.", "OK" }, Texts());
            Tap("OK");
            Assert.Null(Device.OpenDialog);
            Assert.Equal("DorlaTor", activity.Title);
            Assert.False(activity.ActionBar.HomeAsUp);
            string[] texts = Texts();
            Assert.Equal(new[] { "Home", "Here you can find our latest efforts and focuses in transforming to a value driven organization." }, texts.Take(2));
            Assert.Contains("Speak Up", texts);
        }

        [Fact]
        public void AVersionBelowTheMandatoryOneKeepsAnUpdateDialogOpen()
        {
            string content = ClientLibraryTests.NewDataFolder();
            // Copies the whole sample tree, so this test can change one file without touching the
            // content the fixture serves.
            foreach (string file in Directory.GetFiles(ContentServer.SampleContent, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(content, Path.GetRelativePath(ContentServer.SampleContent, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // The test expects the unsupported message, so the app's own version must be below
            // this mandatory 31.
            File.WriteAllText(Path.Combine(content, "mobileapps", "version_check_android.txt"), "{\"mandatoryVersion\": 31, \"availableVersion\": 32}");
            var server = new ContentServer(content, content);
            server.Start();
            // The finally block stops this server and points the app back at the fixture, even
            // when an assertion fails.
            Site.PointAt(server.Address);
            try
            {
                Launch("en");
                Device.Back();
                Assert.Equal(new[] { "This version is no longer supported. Please update the app." }, Texts());
            }
            finally
            {
                server.Stop();
                Site.PointAt(site.Server.Address);
            }
        }

        [Fact]
        public void AnUnsupportedSystemLanguageIsAskedForBeforeTheMenuLoads()
        {
            // Japanese is not offered, so the language chooser opens before the menu. Back leaves
            // the chooser open, as the following Tap on one of its rows shows.
            MainActivity activity = Launch("ja");

            Assert.Contains("Svenska", Texts());
            Device.Back();
            Tap("Svenska");
            Assert.True(Device.Views(Screen()).OfType<CheckedTextView>().Single(v => v.Checked).Text == "Svenska");
            Tap("OK");
            Assert.Equal("sv", new MyStorage().Get(MyStorage.Value.Language));
            // The stored code is sv while the resource locale becomes se. Both are checked because
            // the two differ for Swedish.
            Assert.Equal("se", activity.Resources.Configuration.Locale.Language);
            Assert.Contains("A new version of the app is available.", Texts());
        }

        [Fact]
        public void TheLanguageButtonStoresTheChoiceAndReloadsTheMenu()
        {
            Launch("en");
            Tap("OK");
            Tap("Language");
            Assert.True(Device.Views(Screen()).OfType<CheckedTextView>().Single(v => v.Checked).Text == "English");
            Tap("Polski");
            Tap("OK");

            Assert.Equal("pl", new MyStorage().Get(MyStorage.Value.Language));
            // Polish has index 4. Picking it reloads the menu, and the update dialog appears
            // again.
            Assert.Equal(4, MyApp.Instance.SelectedLanguage);
            Assert.Contains("A new version of the app is available.", Texts());
            Tap("OK");
            Tap("Code of Conduct");
            Assert.StartsWith("1.1 Our values", Texts()[0]);
            Assert.Contains("PDF", Texts());
        }

        [Fact]
        public void MenuRowsOpenSubmenusPagesAndTheUnderConstructionScreen()
        {
            MainActivity activity = Launch("en");
            Tap("OK");
            // A submenu sets the title to its name and shows the up arrow, which the top-level
            // screen lacks.
            Tap("The company");
            Assert.Equal("The company", activity.Title);
            Assert.True(activity.ActionBar.HomeAsUp);
            Tap("Regional news");
            Assert.Contains("Under construction", Texts());
            Device.Back();
            // The first Back leaves the under-construction screen and the second leaves the
            // submenu.
            Device.Back();

            Tap("Code of Conduct");
            Assert.Equal("Code of Conduct", activity.Title);
            Assert.StartsWith("1.1 Our values\nWe lead and do what is right, and we protect privacy and personal data.\n1.2", Texts()[0]);
            // The image comes from the fixture's wp-content/uploads route, which ContentServer
            // answers with the file's raw bytes.
            Assert.Equal(site.Server.Address + "wp-content/uploads/code-of-conduct.png (68 bytes)", activity.ContentView.FindViewById<ImageView>(Resource.Id.image_view).Source);
            Tap("PDF");
            Assert.Equal(site.Server.Address + "wp-content/uploads/code-of-conduct.pdf", LastIntent());
        }

        [Fact]
        public void ContactsOpenTheContactPagesFromTheMenuAndContactUsInTheBrowser()
        {
            MainActivity activity = Launch("en");
            Tap("OK");
            Tap("Contacts");
            Assert.Equal("Contacts", activity.Title);
            Tap("Contact Ethics and Compliance");
            Assert.Contains("Write to the Ethics and Compliance office.", Texts());
            Device.Back();
            Tap("Speak Up");
            Assert.Equal("Speak Up", activity.Title);
            Device.Back();
            // Contact Us opens an external address, unlike the contact rows above, which open
            // pages inside the app.
            Tap("Contact Us");
            Assert.Equal("https://www.dalnovel.example/en/contact-us", LastIntent());
        }

        [Fact]
        public void LearnOpensTheCourse()
        {
            Launch("en");
            Tap("OK");
            Tap("Learn");
            Tap("Privacy World");
            Assert.Equal("https://learn.dalnovel.example/Course/57d12a1d4a10185243cd1e2b/", LastIntent());
        }

        [Fact]
        public void DocumentsOpenThePdf()
        {
            MainActivity activity = Launch("en");
            Tap("OK");
            Tap("Documents");
            Assert.Equal("DorlaTor", activity.Title);
            Tap("Supplier Code of Conduct");
            Assert.StartsWith("http://assets.dalnovel.example/se/com/Documents/SE%20Supplier", LastIntent());
        }

        [Fact]
        public void VideosShowBothPlaylistsNewestFirstWithTheirIcons()
        {
            MainActivity activity = Launch("en");
            Tap("OK");
            Tap("Videos");

            Assert.Equal("Videos", activity.Title);
            // The first contenttitle text is skipped. The rest alternate video and podcast
            // entries, the two playlists merged newest first.
            var titles = Device.Views(Screen()).OfType<TextView>().Where(t => t.Id == Resource.Id.contenttitle).Select(t => t.Text).Skip(1);
            Assert.Equal(new[] { "Our values in practice", "Podcast: privacy at work", "How to speak up", "Podcast: fair competition",
                "Gifts at year end", "Podcast: trade associations" }, titles);
            var icons = Device.Views(Screen()).OfType<ImageView>().Where(i => i.Id == Resource.Id.type).Select(i => i.Source);
            Assert.Equal(new[] { "@drawable/video_iconN", "@drawable/podcast_iconN" }, icons.Take(2));
            Assert.EndsWith("vid-values.png (68 bytes, CropTransformation)", Device.Views(Screen()).OfType<ImageView>().First(i => i.Id == Resource.Id.image_view).Source);
            Tap("How to speak up");
            Assert.Equal("https://www.youtube.com/watch?v=vid-speakup", LastIntent());

            MyApp.Instance.Videos = null;
            // With no site and the cached list cleared, opening Podcasts must fail. The address is
            // restored right after the tap, before the asserts, so a failing assert leaves the
            // server in place.
            Site.PointAtNothing();
            Tap("Podcasts");
            Site.PointAt(site.Server.Address);
            Assert.Null(Device.OpenDialog);
            Assert.Equal("Connection error. Check your internet connection and try again.", Device.Toasts.Last());
        }

        [Fact]
        public void PodcastsKeepTheirModeWhenRecreatedAndLogTheItemClicked()
        {
            MainActivity activity = Launch("en");
            Tap("OK");
            Tap("Podcasts");
            Assert.Contains("Our values in practice", Texts());
            // After the activity is rebuilt, the title and the last screen event show the fragment
            // came back in Podcasts mode.
            Device.Recreate();
            Device.WaitIdle();

            Assert.Equal("Podcasts", activity.Title);
            Assert.Equal("screen Podcasts", Device.Analytics.Last());
            var fragment = (YoutubeFragment)activity.FragmentManager.FindFragmentById(Resource.Id.content_frame);
            // Position 1 is the second row; its title and id appear both in the logged event and
            // in the watch URL.
            fragment.OnItemClick(null, null, 1, 1);
            Assert.Equal("select_content content_type=Podcasts item_name=Podcast: fair competition item_id=pod-competition", Device.Analytics.Last());
            Assert.Equal("https://www.youtube.com/watch?v=pod-competition", LastIntent());
        }

        [Fact]
        public void APushMessageBecomesANotificationAndATokenRefreshIsLogged()
        {
            // A message with text raises a notification titled with the app name. A message whose
            // text is null adds none, as the unchanged count shows.
            new MyFirebaseMessagingService().OnMessageReceived(new RemoteMessage("ethics", "Welcome to Finland"));
            var notification = Device.Notifications.Last().Value;
            Assert.Equal("DorlaTor", notification.Title);
            Assert.Equal("Welcome to Finland", notification.Text);
            int shown = Device.Notifications.Count;
            new MyFirebaseMessagingService().OnMessageReceived(new RemoteMessage("ethics", null));
            Assert.Equal(shown, Device.Notifications.Count);

            var log = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(log);
            new MyFirebaseIIDService().OnTokenRefresh();
            Console.SetOut(console);
            Assert.Contains("Refreshed token received", log.ToString());
        }

        [Fact]
        public void ACrashInATapIsKeptAndSentOnTheNextStart()
        {
            // With no site and no cached menu, loading fails with a toast, and tapping Contacts
            // then throws NullReferenceException.
            Site.PointAtNothing();
            MyApp.Instance.Menu = null;
            using (var app = new AppDroid(IntPtr.Zero, JniHandleOwnership.DoNotTransfer))
            {
                app.OnCreate();
                Launch("en");
                Assert.Equal("Connection error. Check your internet connection and try again.", Device.Toasts.Last());
                Assert.Throws<NullReferenceException>(() => Tap("Contacts"));
            }
            // The tap's exception was kept as crash_report.txt in the data folder that Launch
            // created.
            string kept = Path.Combine(Device.DataFolder, "crash_report.txt");
            Assert.True(File.Exists(kept));

            Site.PointAt(site.Server.Address);
            using (var app = new AppDroid(IntPtr.Zero, JniHandleOwnership.DoNotTransfer))
            {
                app.OnCreate();
                // On a second start with the site back, the report is sent. The loop polls up to
                // 100 times at 100 ms, about 10 seconds, for the file to go.
                for (int i = 0; i < 100 && File.Exists(kept); i++)
                    System.Threading.Thread.Sleep(100);
            }
            Assert.False(File.Exists(kept));
            // ContentServer records each post as the endpoint name, a space and the JSON, hence
            // the logs.php prefix.
            Assert.Contains(site.Reports(), r => r.StartsWith("logs.php {\"title\":\"Android crash report\",\"message\":\"*****") && r.Contains("ContactsFragment"));
        }
    }
}
