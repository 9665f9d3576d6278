// Stand-in for MvvmCross 3's Cirrious.MvvmCross.Droid.Platform: the Android setup that joins the
// app together at start (plugins, bootstrap actions, the app, bindings, presenter), and the
// once-per-process run of the app's Setup class.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Platform
{
	public abstract class MvxAndroidSetup : IMvxAndroidGlobals
	{
		private readonly Context _applicationContext;

		protected MvxAndroidSetup(Context applicationContext)
		{
			_applicationContext = applicationContext;
		}

		public Context ApplicationContext
		{
			get { return _applicationContext; }
		}

		public virtual string ExecutableNamespace
		{
			get { return GetType().Namespace; }
		}

		public virtual Assembly ExecutableAssembly
		{
			get { return GetType().Assembly; }
		}

		/// <summary>
		/// The platform services first, then the app's bootstrap actions, the app, the binding
		/// targets, the presenter, and the last chance; the app start is left to the splash screen.
		/// </summary>
		public virtual void Initialize()
		{
			MvxStandInHost.DataFolder = _applicationContext.FilesDir.AbsolutePath;
			MvxStandInHost.AssetsFolder = System.IO.Path.Combine(Android.Host.Device.AppFolder, "Assets");
			MvxStandInHost.HandOut = HandOut;

			Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
			Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());
			Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
			Cirrious.MvvmCross.Plugins.Json.PluginLoader.Instance.EnsureLoaded();
			Mvx.RegisterSingleton<IMvxNavigationSerializer>(() => new MvxNavigationSerializer(Mvx.Resolve<IMvxTextSerializer>()));

			PerformBootstrapActions();

			var app = CreateApp();
			Mvx.RegisterSingleton<IMvxApplication>(app);
			app.Initialize();

			var registry = new MvxTargetBindingFactoryRegistry();
			FillTargetFactories(registry);
			Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);

			var presenter = CreateViewPresenter();
			Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxAndroidViewDispatcher(presenter));

			InitializeLastChance();
		}

		private void PerformBootstrapActions()
		{
			var actions = ExecutableAssembly.GetTypes()
				.Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
			foreach (var type in actions)
				((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
		}

		/// <summary>What a plugin sends out (e-mail, web page, call) leaves the app as the intent Android would get.</summary>
		private void HandOut(string kind, string text)
		{
			Intent intent;
			switch (kind)
			{
				case "web":
					intent = new Intent("android.intent.action.VIEW");
					break;
				case "call":
					intent = new Intent("android.intent.action.CALL");
					break;
				default:
					intent = new Intent("android.intent.action.SEND");
					intent.SetType("message/rfc822");
					break;
			}
			intent.PutExtra("android.intent.extra.TEXT", text);
			intent.AddFlags(ActivityFlags.NewTask);
			_applicationContext.StartActivity(intent);
		}

		protected abstract IMvxApplication CreateApp();

		protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
		}

		protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
		{
			return new MvxAndroidViewPresenter();
		}

		protected virtual void InitializeLastChance()
		{
		}
	}

	/// <summary>Finds the app's Setup class and runs it once per process.</summary>
	public static class MvxAndroidSetupSingleton
	{
		private static readonly object Lock = new object();

		public static void EnsureInitialized(Context applicationContext, Assembly appAssembly)
		{
			lock (Lock)
			{
				if (Mvx.CanResolve<IMvxAndroidGlobals>())
					return;
				var setupType = appAssembly.GetTypes().FirstOrDefault(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract);
				if (setupType == null)
					throw new InvalidOperationException("No Setup class in " + appAssembly.FullName);
				var setup = (MvxAndroidSetup)Activator.CreateInstance(setupType, applicationContext);
				setup.Initialize();
			}
		}
	}
}
