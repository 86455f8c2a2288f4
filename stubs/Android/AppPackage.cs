// Part of the Android stand-in: what aapt and the package give an app at run time. The app's Resource
// class names each id, and the resource files (Resources/layout/*.axml, Resources/values/strings.xml)
// ship in the app's assembly as embedded resources under those names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Stubs
{
    internal class AppPackage
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>
        /// Android gives these strings in the device's language; in this stub they are always the
        /// English texts.
        /// </summary>
        static readonly Dictionary<int, string> FrameworkStrings = new Dictionary<int, string> {
            { Android.Resource.String.Ok, "OK" },
            { Android.Resource.String.Cancel, "Cancel" } };

        readonly Assembly assembly;
        readonly Type resource;

        AppPackage(Assembly assembly)
        {
            this.assembly = assembly;
            resource = assembly.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
        }

        internal static AppPackage Of(object component)
        {
            return new AppPackage(component.GetType().Assembly);
        }

        internal string String(int id)
        {
            if (FrameworkStrings.ContainsKey(id))
                return FrameworkStrings[id];
            return String(Name("String", id));
        }

        internal string String(string name)
        {
            // Android picks values-xx/strings.xml by the configured locale, but this stub reads
            // only values/strings.xml, whatever the locale.
            return Read("values/strings.xml").Elements("string").First(e => (string)e.Attribute("name") == name).Value;
        }

        internal string Drawable(int id)
        {
            return "@drawable/" + Name("Drawable", id);
        }

        /// <summary>
        /// Builds the views that the layout file names, with their ids, texts and images.
        /// </summary>
        internal View Inflate(Context context, int layoutId)
        {
            return Build(context, Read("layout/" + Name("Layout", layoutId) + ".axml"));
        }

        View Build(Context context, XElement element)
        {
            string tag = element.Name.LocalName;
            string typeName = tag.Contains(".") ? tag : "Android.Widget." + tag;
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType(typeName, true, true), context);

            // Only the id, text and src attributes are applied here. Android's inflater also
            // applies layout and the other attributes, which this stub ignores.
            string id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
                view.Id = Id("Id", id.Substring(id.IndexOf('/') + 1));
            string text = (string)element.Attribute(AndroidNs + "text");
            if (text != null)
                ((TextView)view).Text = text.StartsWith("@string/") ? String(text.Substring(8)) : text;
            string src = (string)element.Attribute(AndroidNs + "src");
            if (src != null)
                ((ImageView)view).Source = src;

            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(context, child));
            return view;
        }

        XElement Read(string file)
        {
            using (var stream = assembly.GetManifestResourceStream("Resources/" + file))
                return XDocument.Load(stream).Root;
        }

        string Name(string kind, int id)
        {
            return resource.GetNestedType(kind).GetFields().First(f => f.IsLiteral && (int)f.GetRawConstantValue() == id).Name;
        }

        int Id(string kind, string name)
        {
            return (int)resource.GetNestedType(kind).GetField(name).GetRawConstantValue();
        }
    }
}

namespace Android
{
    /// <summary>
    /// Android's own resources that the app names.
    /// </summary>
    public class Resource
    {
        public class String
        {
            public const int Cancel = 0x01040000;
            public const int Ok = 0x0104000a;
        }

        public class Drawable
        {
            public const int IcDialogInfo = 0x01080041;
        }
    }
}
