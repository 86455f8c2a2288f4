/*
 * Shows a language picker dialog over a list of language names and reports the chosen index to a
 * callback when OK is pressed. Clicking a list entry only records the index and marks it in the
 * adapter. Cancel, when offered, closes the dialog without calling back. The handler and the
 * current selection are held in fields, so each call replaces the state of any earlier dialog
 * shown from the same instance.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using DorlaTor.Droid.Adapter;
using DorlaTor.Util;
using System.Collections.Generic;

namespace DorlaTor.Droid.Fragments
{
    public class LanguageSelectionDialog
    {
        Action<int> _languageSelectedHandler;
        private LanguageAdapter languageAdapter;
        /// <summary>
        /// Starts as the caller's index and changes with every list click; OK passes whatever value
        /// it holds at that moment.
        /// </summary>
        int _selectedLanguage;

        public void PopUpLanguageSelectionDialog(Activity activity, bool isCancelable, Action<int> languageSelectedHandler, int selectedLanguage)
        {
            _languageSelectedHandler = languageSelectedHandler;
            _selectedLanguage = selectedLanguage;
            List<String> languageNames = new List<string>(Language.languagesNames);

            languageAdapter = new LanguageAdapter(activity, languageNames);

            var builder = new Android.Support.V7.App.AlertDialog.Builder(activity);
            builder.SetSingleChoiceItems(Language.languagesNames, MyApp.Instance.SelectedLanguage, (senderAlert, args) => { Console.WriteLine("selected"); });
            languageAdapter.SelectItem(selectedLanguage);
            builder.SetAdapter(languageAdapter, ListClicked);

            builder.SetPositiveButton(Android.Resource.String.Ok, (senderAlert, args) =>
            {
                _languageSelectedHandler(_selectedLanguage);
            });

            if (isCancelable)
            {
                builder.SetNegativeButton(Android.Resource.String.Cancel, (senderAlert, args) =>
                {
                });
            }

            Android.Support.V7.App.AlertDialog dialog = builder.Create();
            // When the dialog is not cancelable there is no Cancel button, and back or an outside
            // touch does not close it, so OK is the only way out.
            dialog.SetCancelable(isCancelable);
            dialog.Show();
        }

        void ListClicked(object sender, DialogClickEventArgs e)
        {
            _selectedLanguage = e.Which;
            languageAdapter.SelectItem(_selectedLanguage);

            if (sender is LanguageAdapter)
            {
                ((LanguageAdapter)sender).SelectItem(_selectedLanguage);
            }
        }

    }
}
