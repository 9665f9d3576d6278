// Stand-in for MvvmCross 3's Fragging (Cirrious.MvvmCross.Droid.Fragging): a support-library
// FragmentActivity and Fragment that carry a view model as their binding data context.
using Android.OS;
using Android.Support.V4.App;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Droid.Fragging
{
	/// <summary>Loads its view model from the launch intent as MvxActivity does.</summary>
	public abstract class MvxFragmentActivity : FragmentActivity, IMvxBindingContextOwner
	{
		protected MvxFragmentActivity()
		{
			BindingContext = new MvxBindingContext();
		}

		public IMvxBindingContext BindingContext { get; private set; }

		public object DataContext
		{
			get { return BindingContext.DataContext; }
			set { BindingContext.DataContext = value; }
		}

		public IMvxViewModel ViewModel
		{
			get { return DataContext as IMvxViewModel; }
			set
			{
				DataContext = value;
				OnViewModelSet();
			}
		}

		protected virtual void OnViewModelSet()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			MvxAndroidCurrentTopActivity.OnActivityShown(this);
			if (ViewModel == null)
			{
				var viewModel = MvxLaunchData.LoadViewModel(this);
				if (viewModel != null)
					ViewModel = viewModel;
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
			MvxAndroidCurrentTopActivity.OnActivityShown(this);
		}

		protected override void OnDestroy()
		{
			MvxAndroidCurrentTopActivity.OnActivityGone(this);
			BindingContext.ClearAllBindings();
			base.OnDestroy();
		}

		/// <summary>Inflates the layout bound to the view model.</summary>
		public override void SetContentView(int layoutResId)
		{
			SetContentView(this.BindingInflate(layoutResId, null));
		}
	}
}

namespace Cirrious.MvvmCross.Droid.Fragging.Fragments
{
	/// <summary>A fragment whose view model is the data context of what it binding-inflates.</summary>
	public class MvxFragment : Fragment, IMvxBindingContextOwner
	{
		public MvxFragment()
		{
			BindingContext = new MvxBindingContext();
		}

		public IMvxBindingContext BindingContext { get; private set; }

		public object DataContext
		{
			get { return BindingContext.DataContext; }
			set { BindingContext.DataContext = value; }
		}

		public IMvxViewModel ViewModel
		{
			get { return DataContext as IMvxViewModel; }
			set { DataContext = value; }
		}

		public override void OnDestroyView()
		{
			BindingContext.ClearAllBindings();
			base.OnDestroyView();
		}
	}

	/// <summary>A dialog fragment whose view model is the data context of what it binding-inflates.</summary>
	public class MvxDialogFragment : DialogFragment, IMvxBindingContextOwner
	{
		public MvxDialogFragment()
		{
			BindingContext = new MvxBindingContext();
		}

		public IMvxBindingContext BindingContext { get; private set; }

		public object DataContext
		{
			get { return BindingContext.DataContext; }
			set { BindingContext.DataContext = value; }
		}

		public IMvxViewModel ViewModel
		{
			get { return DataContext as IMvxViewModel; }
			set { DataContext = value; }
		}

		public override void OnDestroyView()
		{
			BindingContext.ClearAllBindings();
			base.OnDestroyView();
		}
	}
}
