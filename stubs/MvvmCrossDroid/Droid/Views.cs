// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Droid.Views: activities with a view model loaded
// from their launch intent, the splash screen that runs the setup and the app start, and the
// presenter that opens the activity named after a view model.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Views
{
	public interface IMvxAndroidViewPresenter
	{
		void Show(MvxViewModelRequest request);
	}

	/// <summary>Opens the app's activity named after the view model (XViewModel -> XView) with the request as "MvxLaunchData".</summary>
	public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
	{
		public const string ExtrasKey = "MvxLaunchData";

		protected Activity Activity
		{
			get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
		}

		public virtual void Show(MvxViewModelRequest request)
		{
			var globals = Mvx.Resolve<IMvxAndroidGlobals>();
			var viewName = request.ViewModelType.Name.Substring(0, request.ViewModelType.Name.Length - "Model".Length);
			var viewType = globals.ExecutableAssembly.GetTypes().FirstOrDefault(t => t.Name == viewName && typeof(Activity).IsAssignableFrom(t));
			if (viewType == null)
				throw new InvalidOperationException("No view " + viewName + " for " + request.ViewModelType.FullName);

			var activity = Activity;
			var intent = new Intent((Context)activity ?? globals.ApplicationContext, viewType);
			intent.PutExtra(ExtrasKey, Mvx.Resolve<IMvxNavigationSerializer>().Serializer.SerializeObject(request));
			if (activity == null)
			{
				intent.AddFlags(ActivityFlags.NewTask);
				globals.ApplicationContext.StartActivity(intent);
			}
			else
			{
				activity.StartActivity(intent);
			}
		}
	}

	/// <summary>Shows view models through the presenter, on the main thread.</summary>
	public class MvxAndroidViewDispatcher : IMvxViewDispatcher
	{
		private readonly IMvxAndroidViewPresenter _presenter;

		public MvxAndroidViewDispatcher(IMvxAndroidViewPresenter presenter)
		{
			_presenter = presenter;
		}

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			return Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => _presenter.Show(request));
		}
	}

	public static class MvxLaunchData
	{
		/// <summary>
		/// The view model of an activity: from the request in its launch intent, else the default
		/// request for the view model named after it (XView -> XViewModel); null when there is neither.
		/// </summary>
		public static IMvxViewModel LoadViewModel(Activity activity)
		{
			MvxViewModelRequest request = null;
			var json = activity.Intent == null ? null : activity.Intent.GetStringExtra(MvxAndroidViewPresenter.ExtrasKey);
			if (json != null)
				request = Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(json);
			else
			{
				var name = activity.GetType().Name + "Model";
				var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes())
					.FirstOrDefault(t => t.Name == name && typeof(IMvxViewModel).IsAssignableFrom(t));
				if (type != null)
					request = MvxViewModelRequest.GetDefaultRequest(type);
			}
			return request == null ? null : Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
		}
	}

	public abstract class MvxActivity : Activity, IMvxBindingContextOwner
	{
		protected MvxActivity()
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

	/// <summary>Shows its layout, runs the app's Setup once, then the app start.</summary>
	public abstract class MvxSplashScreenActivity : MvxActivity
	{
		private readonly int _resourceId;

		protected MvxSplashScreenActivity(int resourceId)
		{
			_resourceId = resourceId;
		}

		protected override void OnCreate(Bundle bundle)
		{
			MvxAndroidSetupSingleton.EnsureInitialized(ApplicationContext, GetType().Assembly);
			base.OnCreate(bundle);
			SetContentView(_resourceId);
		}

		protected override void OnResume()
		{
			base.OnResume();
			Mvx.Resolve<IMvxAppStart>().Start();
		}
	}
}
