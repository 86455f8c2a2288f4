// Stand-in for Mono.Android's Android.Content, Android.Content.Res, Android.OS, Android.Net and
// Android.Util: contexts with their resources and locales, intents, bundles and the log.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Stubs;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";

        Resources resources;

        /// <summary>
        /// Made from the device's system locales on first use.
        /// </summary>
        public Resources Resources
        {
            get
            {
                if (resources == null)
                    resources = new Resources(Device.SystemLocales.Select(l => new Java.Util.Locale(l)).ToArray());
                return resources;
            }
        }

        /// <summary>
        /// Reads the string from the app's values/strings.xml, or Android's own for Android.Resource ids.
        /// </summary>
        public string GetString(int resId)
        {
            return AppPackage.Of(this).String(resId);
        }

        /// <summary>
        /// The device keeps the intent; it is what a browser or viewer would open.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            Device.StartedIntents.Add(intent);
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            // Android returns a service for each known name; in this stub every name but
            // NotificationService gives null.
            return name == NotificationService ? new NotificationManager() : null;
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        /// <summary>
        /// The action is dropped here, unlike on Android, where the intent keeps it.
        /// </summary>
        public Intent(string action, Android.Net.Uri uri)
        {
            Data = uri;
        }

        public Android.Net.Uri Data { get; private set; }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; private set; }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        Java.Util.Locale locale;

        /// <summary>
        /// Setting the locale makes it the only one in Locales, as on Android.
        /// </summary>
        public Java.Util.Locale Locale
        {
            get { return locale; }
            set
            {
                locale = value;
                Locales = new Android.OS.LocaleList(value);
            }
        }

        public Android.OS.LocaleList Locales { get; internal set; }
    }

    public class Resources : Java.Lang.Object
    {
        internal Resources(Java.Util.Locale[] locales)
        {
            Configuration = new Configuration { Locale = locales[0] };
            Configuration.Locales = new Android.OS.LocaleList(locales);
        }

        public Configuration Configuration { get; private set; }

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics)
        {
            // The metrics argument is ignored here, unlike on Android, which applies it too.
            Configuration = config;
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        N = 24,
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt
            {
                // Fixed at P in this stub; on Android it is the running device's API level.
                get { return BuildVersionCodes.P; }
            }
        }
    }

    public class LocaleList : Java.Lang.Object
    {
        readonly Java.Util.Locale[] locales;

        public LocaleList(params Java.Util.Locale[] locales)
        {
            this.locales = locales;
        }

        public int Size()
        {
            return locales.Length;
        }

        public Java.Util.Locale Get(int index)
        {
            return locales[index];
        }
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void PutString(string key, string value)
        {
            Values[key] = value;
        }

        public string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : null;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
    }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            Console.WriteLine("D/" + tag + ": " + msg);
            // Always 0 here; Android returns the number of bytes written.
            return 0;
        }
    }
}
