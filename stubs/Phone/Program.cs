// The start of the app on this machine: the phone stand-in's console (see Phone.Help).
using System;
using System.IO;

namespace JalraNix.Phone
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string app = null, data = Path.Combine(Path.GetTempPath(), "jalranix-phone");
			var fresh = false;
			for (var i = 0; i < args.Length; i++)
			{
				if (args[i] == "--app" && i + 1 < args.Length)
					app = args[++i];
				else if (args[i] == "--data" && i + 1 < args.Length)
					data = args[++i];
				else if (args[i] == "--fresh")
					fresh = true;
				else
				{
					Console.Error.WriteLine("usage: Phone [--app <006 folder>] [--data <folder>] [--fresh]");
					return 2;
				}
			}
			app = app ?? Phone.FindAppFolder(Directory.GetCurrentDirectory());
			if (app == null)
			{
				Console.Error.WriteLine("JalraNix.Client.Droid not found; give --app");
				return 2;
			}
			var phone = Phone.Start(app, data, fresh);
			Console.WriteLine(phone.Screen());
			Console.WriteLine("(type help for the commands)");
			string line;
			Console.Write("> ");
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				try
				{
					Console.WriteLine(phone.Run(line));
				}
				catch (Exception e)
				{
					Console.WriteLine("the app crashed: " + e);
				}
				Console.WriteLine();
				Console.Write("> ");
			}
			return 0;
		}
	}
}
