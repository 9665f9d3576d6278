/*
 * Fragment returning the Fragment_Document layout, inflated with MvvmCross bindings to its view
 * model and left unattached for the fragment manager to add.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using JalraNix.Client.Droid.Base;

namespace JalraNix.Client.Droid.Fragments
{
    public class DocumentFragment : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.Fragment_Document, null);
        }
    }
}
