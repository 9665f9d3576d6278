using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Fragging.Fragments;

namespace JalraNix.Client.Droid.Fragments
{
    /// <summary>
    /// Contact card of the SpecialistsViewModel's SpecialistToContact: photo, name, title, phone,
    /// e-mail and office.
    /// </summary>
    public class SpecialistDialogFragment : MvxDialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.dialog, null);
        }
    }
}
