// Stand-in for Mono.Android's Android.Content.Res.Resources and AssetManager: resource ids <-> names through
// the app's Resource class (Android.Host.Device.ResourceType), strings from Resources/values/strings.xml,
// assets from the app folder's Assets/.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources ();

		public class NotFoundException : Java.Lang.Exception
		{
			public NotFoundException (string message) : base (message) { }
		}

		/// <summary>The id of e.g. ("menu_frame", "id"); 0 when there is none.</summary>
		public int GetIdentifier (string name, string defType, string defPackage)
		{
			// The defPackage argument is ignored and the name is looked up as given, whereas
			// Android also accepts a full "package:type/entry" name.
			return Device.Resources.IdOf (defType, name);
		}

		public string GetResourceEntryName (int resid) { return Name (resid).name; }
		public string GetResourceTypeName (int resid) { return Name (resid).type; }

		(string type, string name) Name (int resid)
		{
			var n = Device.Resources.NameOf (resid);
			if (n.name == null)
				throw new NotFoundException ("Unable to find resource ID #0x" + resid.ToString ("x"));
			return n;
		}

		public string GetString (int id)
		{
			var name = GetResourceEntryName (id);
			var file = Path.Combine (Device.AppFolder, "Resources", "values", "strings.xml");
			var element = File.Exists (file) ? XDocument.Load (file).Root.Elements ("string").FirstOrDefault (e => (string) e.Attribute ("name") == name) : null;
			if (element == null)
				throw new NotFoundException ("String resource ID #0x" + id.ToString ("x"));
			// The raw element text is returned, whereas Android's resource compiler also processes
			// escapes such as \n and \' in it.
			return element.Value;
		}
	}

	public sealed class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager ();

		static string Full (string path) { return Path.Combine (Device.AppFolder, "Assets", path); }

		public Stream Open (string fileName) { return File.OpenRead (Full (fileName)); }

		public string[] List (string path)
		{
			var dir = Full (path);
			return Directory.Exists (dir) ? Directory.EnumerateFileSystemEntries (dir).Select (Path.GetFileName).OrderBy (n => n).ToArray () : new string [0];
		}
	}
}
