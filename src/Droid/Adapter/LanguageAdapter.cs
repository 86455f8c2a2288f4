/*
 * Supplies the rows of a single-choice language list: each row is inflated from item_choice_dialog
 * or reused, shows the name at its position, and is checked only at the position last passed to
 * SelectItem.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace DorlaTor.Droid.Adapter
{
    /// <summary>
    /// Language names as rows with a check mark on the selected one.
    /// </summary>
    public class LanguageAdapter : BaseAdapter<string>
    {
        private Activity context;
        private List<string> items;
        /// <summary>
        /// -1 matches no position, so no row is checked until SelectItem is called.
        /// </summary>
        private int selected = -1;

        public LanguageAdapter(Activity context, List<string> items)
        {
            this.context = context;
            this.items = items;
        }

        public void SelectItem(int position)
        {
            selected = position;
            // The list redraws its rows, so the check mark moves to the new position.
            NotifyDataSetChanged();
        }

        public override string this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row still holds an old name and check, so both are set on every call.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.item_choice_dialog, parent, false);
            var text = view.FindViewById<CheckedTextView>(Resource.Id.text);
            text.Text = items[position];
            text.Checked = position == selected;
            return view;
        }
    }
}
