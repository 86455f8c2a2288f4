// Stand-in for Xamarin.Android.Support.v7.AppCompat's AlertDialog: a dialog with a message,
// a list (items or an adapter's rows) and buttons, built as views the host can show and tap.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.App
{
    public class AlertDialog : Dialog
    {
        Builder builder;

        AlertDialog(Context context) : base(context)
        {
        }

        public override void Show()
        {
            if (builder.adapter is BaseAdapter)
                ((BaseAdapter)builder.adapter).Changed += Build;
            Build();
            base.Show();
        }

        /// <summary>
        /// A list tap runs the list's handler and, unless the list is single-choice, closes the dialog;
        /// a button runs its handler and closes it.
        /// </summary>
        void Build()
        {
            var views = new LinearLayout(context);
            if (builder.message != null)
                views.AddView(new TextView(context) { Text = builder.message });
            int count = builder.adapter != null ? builder.adapter.Count : builder.items == null ? 0 : builder.items.Length;
            for (int i = 0; i < count; i++)
            {
                int which = i;
                View row = builder.adapter != null ? builder.adapter.GetView(i, null, views)
                    : new CheckedTextView(context) { Text = builder.items[i], Checked = i == builder.checkedItem };
                row.Click += (s, e) =>
                {
                    builder.listHandler?.Invoke(this, new DialogClickEventArgs(which));
                    if (!builder.singleChoice)
                        Dismiss();
                };
                views.AddView(row);
            }
            foreach (var button in builder.buttons)
            {
                var view = new Button(context) { Text = context.GetString(button.Item2) };
                view.Click += (s, e) =>
                {
                    button.Item3?.Invoke(this, new DialogClickEventArgs(button.Item1));
                    Dismiss();
                };
                views.AddView(view);
            }
            Content = views;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            internal string message;
            internal string[] items;
            internal int checkedItem = -1;
            internal IListAdapter adapter;
            internal bool singleChoice;
            internal EventHandler<DialogClickEventArgs> listHandler;
            internal readonly List<Tuple<int, int, EventHandler<DialogClickEventArgs>>> buttons = new List<Tuple<int, int, EventHandler<DialogClickEventArgs>>>();
            bool cancelable = true;

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                this.items = items;
                this.checkedItem = checkedItem;
                singleChoice = true;
                listHandler = handler;
                return this;
            }

            /// <summary>
            /// The adapter's rows take the place of any items set before.
            /// </summary>
            public Builder SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler)
            {
                this.adapter = adapter;
                listHandler = handler;
                return this;
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                // Each call adds another button in this stub; AppCompat's builder keeps one
                // positive and one negative button and replaces them on a repeat call.
                buttons.Add(Tuple.Create(-1, textId, handler));
                return this;
            }

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                buttons.Add(Tuple.Create(-2, textId, handler));
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context) { builder = this };
                dialog.SetCancelable(cancelable);
                return dialog;
            }

            public AlertDialog Show()
            {
                AlertDialog dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
