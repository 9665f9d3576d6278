/*
 * Shows the specialists list bound to the fragment's ViewModel and opens a contact dialog each
 * time the ViewModel reports a change to SpecialistToContact. The dialog gets the same ViewModel,
 * so it reads the chosen specialist from that shared state. A dialog already on screen under the
 * same tag is removed before the new one is shown.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using JalraNix.Client.Droid.Base;

namespace JalraNix.Client.Droid.Fragments
{
    public class SpecialistsFragment : BaseFragment
    {
        /// <summary>
        /// Tag the dialog is added under, so the next call can find and replace it.
        /// </summary>
        private readonly String _dialogTag = "dialogSpecialist";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            ViewModel.PropertyChanged += OnPropertyChanged;
            // BindingInflate attaches the layout's bindings to this fragment's ViewModel.
            return this.BindingInflate(Resource.Layout.Fragment_Specialists, null);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == "SpecialistToContact")
                ShowContactDialog();
        }

        private void ShowContactDialog()
        {
            // Activity is null while the fragment is detached, and then there is no fragment
            // manager to show the dialog with.
            if (this.Activity == null) return;

            var ft = this.Activity.SupportFragmentManager.BeginTransaction();

            var prev = this.Activity.SupportFragmentManager.FindFragmentByTag(_dialogTag);
            if (prev != null)
            {
                // The removal and the new dialog go into the same transaction, so only one contact
                // dialog is shown.
                ft.Remove(prev);
            }

            var splFragment = new SpecialistDialogFragment {ViewModel = ViewModel};
            splFragment.Show(ft, _dialogTag);
        }
    }
}
