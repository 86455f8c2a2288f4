// Stand-in for Mono.Android's Java.Lang and Java.Util types that the app uses: the base object of every
// Android class, text that views show, and the locale.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public interface ICharSequence
    {
    }

    public class String : Object, ICharSequence
    {
        readonly string text;

        public String(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(string language)
        {
            Language = language;
        }

        /// <summary>
        /// The device's locale until the app sets another; Stubs.Device sets it with the system locales.
        /// </summary>
        public static Locale Default { get; set; } = new Locale("en");

        public string Language { get; private set; }
    }
}
