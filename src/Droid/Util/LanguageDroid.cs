/*
 * Resolves and applies the app language on Android. LoadLanguage first lets
 * StoreLanguageAccordingToSystemIfNotSetYet store a supported system language on first run. It
 * then reads the stored choice as an index, applies the matching code as the Java default locale
 * and as the context's resource locale, and records the index in MyApp. The shared language arrays
 * are read by the same index, so their entries must stay in the same order.
 */
using Android.Content;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorlaTor.Droid.Util
{
    /**
     *  Version of Language class for android where OS state is needed to properly resolve and store language settings
     *  as desired by user
     */
    public class LanguageDroid
    {
        /**
         * Gets language code that is currently active
         */
        public static string GetLanguageCode(Context context)
        {
            return context.Resources.Configuration.Locale.Language;
        }

        /**
         *  Setup correct language according to last saved one in app.
         */
        public static void LoadLanguage(Context context)
        {
            Console.WriteLine("StoreLanguageAccordingToSystemIfNotSetYet");
            // Must run before GetLanguageIndex so that a first-run choice is already stored when
            // the index is read.
            StoreLanguageAccordingToSystemIfNotSetYet(context);

            Console.WriteLine("GetLanguageIndex");
            int langIndex = DorlaTor.Util.Language.GetLanguageIndex();
            SetupLanguage(context, DorlaTor.Util.Language.Droid.languagesCodes[langIndex]);
            Console.WriteLine("SetupLanguage " + langIndex);

            MyApp.Instance.SelectedLanguage = langIndex;
        }

        public static void SetupLanguage(Context context, string language)
        {
            Console.WriteLine("SetupLanguage:" + language);
            Console.WriteLine("Java.Util.Locale.Default:" + Java.Util.Locale.Default.Language);
            Java.Util.Locale locale = new Java.Util.Locale(language);
            // Setting the Java default affects code that reads the default locale; the resource
            // update below is what changes which localized resources the context loads.
            Java.Util.Locale.Default = locale;
            Console.WriteLine("Java.Util.Locale.Default:" + Java.Util.Locale.Default.Language);

            // A fresh Configuration that carries only the locale is passed to UpdateConfiguration.
            Android.Content.Res.Configuration config = new Android.Content.Res.Configuration();
            config.Locale = locale;
            context.Resources.UpdateConfiguration(config, context.Resources.DisplayMetrics);
        }

        /// <summary>
        /// Returns true when a language was already stored or has just been stored. Returns false
        /// when nothing was stored and no system language is supported, in which case nothing is
        /// written.
        /// </summary>
        public static bool StoreLanguageAccordingToSystemIfNotSetYet(Context context)
        {
            var storage = new DorlaTor.Application.MyStorage();
            string lang = storage.Get(Application.MyStorage.Value.Language);
            if (lang == null)
            {
                int langIndex = 0;
                // we need to check if language is supported or if something else is set as system language
                List<string> langList = DorlaTor.Util.Language.Droid.languagesLocaleCodes.ToList();
                string systemLang = null;

                // From API 24 the device keeps an ordered locale list, which is walked in order
                // and stops at the first supported language. If none matches, systemLang ends up
                // as the last locale's language and fails the check below.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
                {
                    Android.OS.LocaleList langs = context.Resources.Configuration.Locales;
                    for (int i = 0; i < langs.Size(); i++)
                    {
                        Java.Util.Locale lan = langs.Get(i);
                        systemLang = lan.Language;
                        Console.WriteLine("systemLang:" + systemLang);
                        if (langList.Contains(systemLang))
                        {
                            Console.WriteLine("Contains:" + systemLang);
                            break;
                        }
                    }
                }
                else
                {
                    systemLang = context.Resources.Configuration.Locale.Language;
                }

                Console.WriteLine("systemLang:" + systemLang);
                if (systemLang != null && langList.Contains(systemLang))
                {
                    // The position in languagesLocaleCodes selects the stored code; for example, a
                    // system language at index 2 stores languagesCodesStoredInDevice[2].
                    langIndex = langList.IndexOf(systemLang);

                }
                else
                {
                    langIndex = 0;
                    return false;
                }

                // In debug builds a short toast shows the code about to be stored.
                if (MyApp.DEBUG)
                {
                    Android.Widget.Toast.MakeText(context, "Lang:" + DorlaTor.Util.Language.languagesCodesStoredInDevice[langIndex], Android.Widget.ToastLength.Short).Show();
                }
                storage.Put(Application.MyStorage.Value.Language, DorlaTor.Util.Language.languagesCodesStoredInDevice[langIndex]);
            }

            return true;
        }


    }
}
