/*
 * Configures MvvmCross for Android: it registers the platform services, creates the shared
 * Core.App, adds custom binding targets and installs the presenter. CreateApp builds
 * AnalyticsService from MyApplication.DefaultTracker, which needs the context stored by
 * MyApplication.OnCreate. CreateViewPresenter registers the presenter as ICustomPresenter, which
 * MyApplication resolves when memory runs low.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Analytics;
using Android.Widget;
using Android.Webkit;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Droid.Views;
using JalraNix.Client.Droid.Services;
using JalraNix.Client.Core.Services;
using JalraNix.Client.Core.ViewModels;

namespace JalraNix.Client.Droid
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp()
        {
            // Registered under its concrete type, so it has to be resolved as
            // NotificationsService.
            Mvx.RegisterSingleton(new NotificationsService());
            Mvx.RegisterSingleton<IPlatformService>(new DroidPlatformService());
            Mvx.RegisterSingleton<IExternalShareService>(new ExternalShareService());
            Mvx.RegisterSingleton<IAnalyticsService>(new AnalyticsService(MyApplication.DefaultTracker));
            return new Core.App();
        }

        /// <summary>
        /// Binding names used in layouts, such as PersonImage or HtmlText, map to these target
        /// bindings; the base call then adds the framework defaults.
        /// </summary>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<ImageView>("PersonImage", imageView => new Binding.ImageViewPersonTargetBinding(imageView));
            registry.RegisterCustomBindingFactory<TextView>("HtmlText", htmlText => new Binding.HtmlTextBinding(htmlText));

            registry.RegisterCustomBindingFactory<WebView>("Markup", webView => new Binding.WebViewMarkupTargetBinding(webView));
            registry.RegisterCustomBindingFactory<View>("MenuColor", view => new Binding.MenuColorBinding(view));

            base.FillTargetFactories(registry);
        }

        protected override void InitializeLastChance()
        {
            // The factory form delays creating MenuViewModel until its first resolve, when
            // IAnalyticsService is already registered; that instance is then reused.
            Mvx.RegisterSingleton<MenuViewModel>(() => new MenuViewModel(MenuIconMap, Mvx.Resolve<IAnalyticsService>()));
            base.InitializeLastChance();
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            var presenter = new CustomPresenter();
            Mvx.RegisterSingleton<ICustomPresenter>(presenter);
            return presenter;
        }

        /// <summary>
        /// Maps menu icon file names, as shared code names them, to drawable resource ids; each
        /// read builds a new dictionary.
        /// </summary>
        protected static Dictionary<string, int> MenuIconMap
        {
            get
            {
                return new Dictionary<string, int>()
                    {
                        {"glyph_home_750.png", Resource.Drawable.glyph_home_750},
                        {"glyph_users_779.png", Resource.Drawable.glyph_users_779},
                        {"glyph_bookmarks_721.png", Resource.Drawable.glyph_bookmarks_721},
                        {"glyph_telescope_900.png", Resource.Drawable.glyph_telescope_900},
                        {"glyph_glasses_860.png", Resource.Drawable.glyph_glasses_860},
                        {"glyph_binoculars_878.png", Resource.Drawable.glyph_binoculars_878},
                        {"glyph_globe_715.png", Resource.Drawable.glyph_globe_715},
                        {"glyph_wrench_742.png", Resource.Drawable.glyph_wrench_742},
                        {"glyph_search_708.png", Resource.Drawable.glyph_search_708},
                        {"glyph_info_724.png", Resource.Drawable.glyph_info_724},
                        {"glyph_cloud_download_731.png", Resource.Drawable.glyph_cloud_download_731},
                    };
            }
        }
    }
}
