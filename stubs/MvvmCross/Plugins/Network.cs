// Stand-in for the Acr.MvvmCross.Plugins.Network plugin: reports the machine's connectivity.
using System;
using System.Net.NetworkInformation;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;

namespace Acr.MvvmCross.Plugins.Network
{
	public interface INetworkService
	{
		bool IsConnected { get; }
	}

	public class NetworkService : INetworkService
	{
		public bool IsConnected
		{
			get { return NetworkInterface.GetIsNetworkAvailable(); }
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(INetworkService); } }

		protected override void Load()
		{
			Mvx.RegisterSingleton<INetworkService>(new NetworkService());
		}
	}
}
