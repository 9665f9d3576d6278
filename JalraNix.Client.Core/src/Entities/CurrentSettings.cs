/*
 * Holds app-wide configuration as static fields, filled once in the static constructor from string
 * resources looked up by key. The resource loader comes from the IoC container when one is
 * registered; otherwise a DefaultResourceLoaderServiceManual instance is used. Only
 * ContentRevision and TeamRevision are settable. UpdateManager overwrites both from the stored
 * revision file.
 */
using System;
using JalraNix.Client.Core.Services;
using JalraNix.Shared;
using Newtonsoft.Json;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Plugins.File;

namespace JalraNix.Client.Core.Entities
{
    public static class CurrentSettings
    {

        /// <summary>
        /// Seeded from the ContentRevision resource. UpdateManager later replaces it with the
        /// revision file's value, or with 0 when that file is missing, blank or unparseable.
        /// </summary>
        public static long ContentRevision { get; set; }
        /// <summary>
        /// Not set by the static constructor, so it stays 0 until UpdateManager reads the revision
        /// file.
        /// </summary>
        public static long TeamRevision { get; set; }

        public static readonly string AppName;
        public static readonly string AppShortName;
        public static readonly string AppShortCode;
        public static readonly string SupportEmail;
        public static readonly string LegalUrl;
        public static readonly string PrivacyUrl;
        public static readonly string RestApiUrl;
        public static readonly string LocalContentDate;
        public static readonly string RevisionPath;
        public static readonly string BasePath;
        public static readonly string GoogleProjectId;
        public static readonly string AzureConnection;
        public static readonly string AzureHub;
        public static readonly string AzureNamespace;
        public static readonly string AzureKey;
        public static readonly string AppCurrentVersion;
        public static readonly string HockeyAppiOSGuid;
        public static readonly string HockeyAppAndroidGuid;
        public static readonly string GoogleAnalyticsIdAndroid;
        public static readonly string GoogleAnalyticsIdiOS;

        static CurrentSettings()
        {
            // Hack to make test App instantiate for applications that don't have
            // a defaultResourceLoaderService implemented.
            IResourceLoaderService resources;
            try
            {
                // CanResolve covers the case where no loader is registered. The catch below covers
                // the NullReferenceException case, and both fall back to the same default loader.
                resources = Cirrious.CrossCore.Mvx.CanResolve<IResourceLoaderService>()
                    ? Cirrious.CrossCore.Mvx.Resolve<IResourceLoaderService>()
                    : new DefaultResourceLoaderServiceManual();
            }
            catch (NullReferenceException)
            {
                resources = new DefaultResourceLoaderServiceManual();
            }
			
			AppName = resources.GetString("AppName");
            AppShortName = resources.GetString("AppShortName");
            AppShortCode = resources.GetString("AppShortCode");
            // long.Parse throws if the resource is missing or not an integer. An exception here
            // surfaces as a TypeInitializationException and leaves the whole class unusable.
            ContentRevision = long.Parse(resources.GetString("ContentRevision"));

			// Needs AppShortCode to be read first. A code of "ABC" gives "team/abc" and a
			// RevisionPath of "team/abc/revision", the file UpdateManager reads revisions from.
			BasePath = "team/" + AppShortCode.ToLower();
			RevisionPath = BasePath + "/revision";

			SupportEmail = resources.GetString("SupportEmail");
			LegalUrl= resources.GetString("LegalUrl");
			PrivacyUrl = resources.GetString("PrivacyUrl");
			RestApiUrl = resources.GetString("RestApiUrl");
			LocalContentDate = resources.GetString("LocalContentDate");
			GoogleProjectId = resources.GetString("GoogleProjectId");
			AzureConnection = resources.GetString("AzureConnection");
			AzureHub = resources.GetString("AzureHub");
			AzureNamespace = resources.GetString("AzureNamespace");
			AzureKey = resources.GetString("AzureKey");
            AppCurrentVersion = resources.GetString("AppCurrentVersion");
            HockeyAppiOSGuid = resources.GetString("HockeyAppiOSGuid");
            HockeyAppAndroidGuid = resources.GetString("HockeyAppAndroidGuid");
            GoogleAnalyticsIdAndroid = resources.GetString("GoogleAnalyticsIdAndroid");
            GoogleAnalyticsIdiOS = resources.GetString("GoogleAnalyticsIdiOS");
        }
    }
}
