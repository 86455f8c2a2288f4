// Stand-in for Mono.Android's Android.Views, Android.Widget and Android.Text: a tree of views built from
// the app's layout files, clicks, adapters, toasts and HTML turned into text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Runtime;
using Stubs;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; private set; }

        public int Id { get; set; }

        public event EventHandler Click;

        public bool HasOnClickListeners
        {
            get { return Click != null; }
        }

        /// <summary>
        /// Runs the click handlers; an exception that escapes them goes to
        /// AndroidEnvironment.UnhandledExceptionRaiser first.
        /// </summary>
        public bool PerformClick()
        {
            var click = Click;
            AndroidEnvironment.Dispatch(() => click?.Invoke(this, EventArgs.Empty));
            return click != null;
        }

        /// <summary>
        /// This view or the first one below it with the id, or null.
        /// </summary>
        public T FindViewById<T>(int id) where T : View
        {
            return Device.Views(this).OfType<T>().FirstOrDefault(v => v.Id == id);
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount
        {
            get { return children.Count; }
        }

        public View GetChildAt(int index)
        {
            return children[index];
        }

        public void AddView(View child)
        {
            // Unlike Android, which throws if the child already has a parent, this adds any view,
            // even one already in another group.
            children.Add(child);
        }

        public void RemoveAllViews()
        {
            children.Clear();
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Builds the layout's views; with attachToRoot they are added to root, and root is returned.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = AppPackage.Of(context).Inflate(context, resource);
            // Android uses root for the layout parameters even when not attaching; here root is
            // ignored in that case.
            if (!attachToRoot || root == null)
                return view;
            root.AddView(view);
            return root;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return new Java.Lang.String(Text); }
            set { Text = value.ToString(); }
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        /// <summary>
        /// What the image shows: a resource such as "@drawable/contact", or a loaded picture.
        /// </summary>
        public string Source { get; set; }

        public void SetImageResource(int resId)
        {
            Source = AppPackage.Of(Context).Drawable(resId);
        }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context)
        {
        }

        public interface IOnItemClickListener
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }
    }

    public class GridView : AdapterView
    {
        public GridView(Context context) : base(context)
        {
        }
    }

    public interface IListAdapter
    {
        int Count { get; }

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            // The duration is ignored, and Show only records the text in Device.Toasts instead of
            // displaying it.
            return new Toast(text);
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            return new Toast(context.GetString(resId));
        }

        public void Show()
        {
            Device.Toasts.Add(text);
        }
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public static class Html
    {
        /// <summary>
        /// The text of the HTML: block elements and line breaks end lines, other tags go, entities are
        /// decoded and runs of white space become one space.
        /// </summary>
        public static ISpanned FromHtml(string source)
        {
            string text = Regex.Replace(source, @"\s+", " ");
            text = Regex.Replace(text, @"<br\s*/?>|</?(p|div|h\d|li|ul|ol|hr)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            text = Regex.Replace(text, @" *\n[\s]*", "\n").Trim();
            // Android keeps styles and links as spans, but this stub keeps only the plain text.
            return new Spanned(text);
        }

        class Spanned : Java.Lang.String, ISpanned
        {
            public Spanned(string text) : base(text)
            {
            }
        }
    }
}
