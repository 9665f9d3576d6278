// Stand-in for Mono.Android's Android.Content.PM.PackageManager: the app's package info from
// Properties/AndroidManifest.xml and its launch intent.
using System;
using Android.Host;

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; internal set; }
		public string VersionName { get; internal set; }
	}

	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException (string name) : base (name) { }
		}

		/// <summary>
		/// The flags are ignored and only PackageName and VersionName are filled in, whereas
		/// Android fills in the activities for PackageInfoFlags.Activities.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			if (packageName != Device.PackageName)
				throw new NameNotFoundException (packageName);
			return new PackageInfo { PackageName = packageName, VersionName = Device.Manifest ("versionName") };
		}

		public Intent GetLaunchIntentForPackage (string packageName)
		{
			var launcher = ActivityManager.MainLauncher ();
			if (packageName != Device.PackageName || launcher == null)
				return null;
			return new Intent (Intent.ActionMain).AddCategory (Intent.CategoryLauncher).SetClass (null, launcher).SetFlags (ActivityFlags.NewTask);
		}
	}
}
