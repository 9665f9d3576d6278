// Stand-in for the Refractored.MvxPlugins.Settings plugin: key/value settings persisted as JSON in
// a file of the app's private storage.
using System;
using System.Collections.Generic;
using System.IO;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;
using Newtonsoft.Json;

namespace Refractored.MvxPlugins.Settings
{
	public interface ISettings
	{
		T GetValueOrDefault<T>(string key, T defaultValue = default(T));
		bool AddOrUpdateValue<T>(string key, T value);
		void Save();
	}

	public class Settings : ISettings
	{
		private readonly string _path;
		private readonly Dictionary<string, string> _values;

		public Settings(string path)
		{
			_path = path;
			_values = File.Exists(path)
				? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
				: new Dictionary<string, string>();
		}

		public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
		{
			lock (_values)
			{
				string json;
				return _values.TryGetValue(key, out json) ? JsonConvert.DeserializeObject<T>(json) : defaultValue;
			}
		}

		public bool AddOrUpdateValue<T>(string key, T value)
		{
			lock (_values)
			{
				var json = JsonConvert.SerializeObject(value);
				string old;
				var changed = !_values.TryGetValue(key, out old) || old != json;
				_values[key] = json;
				return changed;
			}
		}

		public void Save()
		{
			lock (_values)
				File.WriteAllText(_path, JsonConvert.SerializeObject(_values));
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(ISettings); } }

		protected override void Load()
		{
			Directory.CreateDirectory(MvxStandInHost.DataFolder);
			Mvx.RegisterSingleton<ISettings>(new Settings(Path.Combine(MvxStandInHost.DataFolder, "settings.json")));
		}
	}
}
