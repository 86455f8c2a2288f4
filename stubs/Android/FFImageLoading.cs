// Stand-in for Xamarin.FFImageLoading (and its Transformations package): fetches the image's bytes at
// the URL off the UI thread, then shows them in the view.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using FFImageLoading.Views;
using FFImageLoading.Work;
using Stubs;

namespace FFImageLoading
{
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public TaskParameter LoadUrl(string url)
        {
            return new TaskParameter(url);
        }
    }
}

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }

    public class TaskParameter
    {
        static readonly HttpClient http = new HttpClient();
        readonly string url;
        readonly List<string> transformations = new List<string>();

        internal TaskParameter(string url)
        {
            this.url = url;
        }

        public TaskParameter Transform(ITransformation transformation)
        {
            transformations.Add(transformation.GetType().Name);
            return this;
        }

        public void Into(ImageViewAsync imageView)
        {
            Device.Work(async () =>
            {
                string shown;
                try
                {
                    byte[] bytes = await http.GetByteArrayAsync(url);
                    // Instead of a decoded picture, the view's Source becomes a line of text with
                    // the URL, the byte count and the transformation names; no transformation is
                    // actually applied.
                    shown = url + " (" + bytes.Length + " bytes" + string.Concat(transformations.ConvertAll(t => ", " + t)) + ")";
                }
                catch (HttpRequestException e)
                {
                    shown = url + " (failed: " + e.Message + ")";
                }
                Device.Post(() => imageView.Source = shown);
            });
        }
    }
}

namespace FFImageLoading.Transformations
{
    public class CropTransformation : FFImageLoading.Work.ITransformation
    {
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        public ImageViewAsync(Context context) : base(context)
        {
        }
    }
}
