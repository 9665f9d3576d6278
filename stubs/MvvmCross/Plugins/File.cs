// Stand-in for the MvvmCross 3 File plugin (Cirrious.MvvmCross.Plugins.File): a file store over a
// real folder, the app's private storage (MvxStandInHost.DataFolder).
using System;
using System.IO;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.File
{
	public interface IMvxFileStore
	{
		string NativePath(string path);
		bool Exists(string path);
		bool TryReadTextFile(string path, out string contents);
		void WriteFile(string path, Action<Stream> writeMethod);
		void DeleteFile(string path);
		void EnsureFolderExists(string folderPath);
		string PathCombine(string items0, string items1);
	}

	/// <summary>Relative paths are taken inside the root folder; native (rooted) paths are used as they are.</summary>
	public class MvxFileStore : IMvxFileStore
	{
		private readonly string _root;

		public MvxFileStore(string root)
		{
			_root = root;
			Directory.CreateDirectory(root);
		}

		public string NativePath(string path)
		{
			return Path.IsPathRooted(path) ? path : Path.Combine(_root, path);
		}

		public bool Exists(string path)
		{
			return System.IO.File.Exists(NativePath(path));
		}

		public bool TryReadTextFile(string path, out string contents)
		{
			var fullPath = NativePath(path);
			contents = System.IO.File.Exists(fullPath) ? System.IO.File.ReadAllText(fullPath) : null;
			return contents != null;
		}

		public void WriteFile(string path, Action<Stream> writeMethod)
		{
			using (var stream = System.IO.File.Create(NativePath(path)))
				writeMethod(stream);
		}

		public void DeleteFile(string path)
		{
			System.IO.File.Delete(NativePath(path));
		}

		public void EnsureFolderExists(string folderPath)
		{
			Directory.CreateDirectory(NativePath(folderPath));
		}

		public string PathCombine(string items0, string items1)
		{
			return Path.Combine(items0, items1);
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(IMvxFileStore); } }

		protected override void Load()
		{
			Mvx.RegisterSingleton<IMvxFileStore>(new MvxFileStore(MvxStandInHost.DataFolder));
		}
	}
}
