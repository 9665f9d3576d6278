// Stand-in for the MvvmCross 3 Json plugin: JSON through Newtonsoft.Json.
using System;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace Cirrious.MvvmCross.Plugins.Json
{
	public interface IMvxJsonConverter : IMvxTextSerializer
	{
	}

	public class MvxJsonConverter : IMvxJsonConverter
	{
		public string SerializeObject(object toSerialise)
		{
			return JsonConvert.SerializeObject(toSerialise);
		}

		public T DeserializeObject<T>(string inputText)
		{
			return JsonConvert.DeserializeObject<T>(inputText);
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(IMvxJsonConverter); } }

		protected override void Load()
		{
			var converter = new MvxJsonConverter();
			Mvx.RegisterSingleton<IMvxJsonConverter>(converter);
			Mvx.RegisterSingleton<IMvxTextSerializer>(converter);
		}
	}
}
