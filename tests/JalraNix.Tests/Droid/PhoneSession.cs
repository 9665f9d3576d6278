using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using JalraNix.ContentServer;
using JalraNix.Tests.Core;
using Xunit;

namespace JalraNix.Tests.Droid
{
	/// <summary>
	/// The README's start in a process of its own, as a new user runs it: a fresh phone driven
	/// through its console, against the content server on the port RestApiUrl names.
	/// </summary>
	public sealed class PhoneSession : IDisposable
	{
		private readonly Process _process;

		public PhoneSession()
		{
			var phone = Path.Combine(AppContext.BaseDirectory, "Phone.dll");
			var data = Path.Combine(Path.GetTempPath(), "jalranix-phone-" + Guid.NewGuid().ToString("N"));
			var start = new ProcessStartInfo("dotnet")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				UseShellExecute = false
			};
			foreach (var arg in new[] { phone, "--app", Path.Combine(CoreApp.Repo, "JalraNix.Client.Droid"), "--data", data, "--fresh" })
				start.ArgumentList.Add(arg);
			_process = Process.Start(start);
			Screen = Read();
		}

		public string Screen { get; private set; }

		public string Run(string command)
		{
			_process.StandardInput.WriteLine(command);
			return Screen = Read();
		}

		private string Read()
		{
			var text = new StringBuilder();
			var reading = Task.Run(() =>
			{
				int c;
				while (!text.ToString().EndsWith("\n> ") && (c = _process.StandardOutput.Read()) >= 0)
					text.Append((char)c);
			});
			Assert.True(reading.Wait(TimeSpan.FromSeconds(60)), "the phone did not answer: " + text);
			return text.ToString();
		}

		public void Dispose()
		{
			if (!_process.HasExited)
				_process.Kill();
		}
	}

	/// <summary>The content server on RestApiUrl's port (5080) with the bundled content, for the phone tests.</summary>
	public sealed class PhoneServer : IDisposable
	{
		public const int Port = 5080;

		public TeamContentServer Server = TeamContentServer.Start(CoreApp.Content, Port);

		public void Serve(string contentRoot)
		{
			Dispose();
			Server = contentRoot == null ? null : TeamContentServer.Start(contentRoot, Port);
		}

		public void Dispose()
		{
			if (Server != null)
				Server.Dispose();
		}
	}

	[CollectionDefinition("Phone")]
	public class PhoneCollection : ICollectionFixture<PhoneServer>
	{
	}
}
