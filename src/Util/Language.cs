/*
 * Turns the saved language code into an array position and uses it to pick entries from parallel
 * arrays. GetLanguageIndex reads the code from MyStorage and finds it in
 * languagesCodesStoredInDevice. GetLangUrl uses that position to form the server query string.
 */
using System.Linq;
using DorlaTor.Application;

namespace DorlaTor.Util
{
    public class Language
    {
        public enum Lang { En, Zh, Cs, Fi, De, Pl, Sp, Ru, Sv }

        /// <summary>
        /// These arrays each hold nine entries and are read by the same position.
        /// </summary>
        public static string[] languagesCodesServer = new string[] { "gb", "cs", "de", "fi", "pl", "pt-br", "ru", "sv", "zh-hans" };      // language code in server link  string[index - language number]
        public static string[] languagesCodesStoredInDevice = new string[] { "en", "cs", "de", "fi", "pl", "xx", "ru", "sv", "cn" };      // language code in database and android config xml
        public static string[] languagesNames = new string[] { "English", "Čeština", "Deutsch", "Suomalainen",
                                                                 "Polski","Português", "Русский", "Svenska",
                                                                 "中国"};
        public static string[] languagesFlags = new string[] { "gb", "cz", "de", "fi", "pl", "pt", "ru", "se",
                                                               "cn"

        };

        // For Droid
        public class Droid
        {
            public static string[] languagesCodes = new string[] { "en", "cs", "de", "fi", "pl", "pt", "ru", "se", "cn" };
            public static string[] languagesLocaleCodes = new string[] { "en", "cs", "de", "fi", "pl", "pt", "ru", "sv", "cn" };
        }


        public class Ios
        {
            public static string[] iOSlanguagesCodesSetup = new string[] { "en", "cs", "de", "fi", "pl", "pt", "ru", "sv", "cn" };
            public static string[] iOSlanguagesCodesLoad = new string[] { "en", "cs", "de", "fi", "pl", "pt", "ru", "sv", "cn" };
        }


        public static int GetLanguageIndex()
        {
            var storage = new DorlaTor.Application.MyStorage();
            string language = storage.Get(MyStorage.Value.Language);

            // IndexOf is exact and case-sensitive; an unknown or missing code gives -1.
            return languagesCodesStoredInDevice.ToList().IndexOf(language);
        }


        /// <summary>
        /// Private, because only static members are used.
        /// </summary>
        private Language() { }


        public static string GetLangUrl()
        {
            // Stored "en" gives position 0 and "?lang=gb"; stored "cn" gives position 8 and
            // "?lang=zh-hans". The stored code must be in the list.
            return "?lang=" + languagesCodesServer[GetLanguageIndex()];
        }

    }
}
