// Stand-in for the team's content REST server: the command line that serves a content folder on localhost.
using System;
using System.IO;
using System.Threading;

namespace JalraNix.ContentServer
{
    public static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/ContentServer -- --content &lt;folder holding team/&lt;code&gt;/&gt; [--port 5080]
        /// </summary>
        public static int Main(string[] args)
        {
            string content = null;
            var port = 5080;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--content") content = args[i + 1];
                else if (args[i] == "--port") port = int.Parse(args[i + 1]);
            }
            if (content == null)
            {
                Console.Error.WriteLine("usage: ContentServer --content <folder holding team/<code>/> [--port 5080]");
                return 2;
            }

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (var server = TeamContentServer.Start(Path.GetFullPath(content), port))
            {
                Console.WriteLine("Content server on " + server.ApiUrl + " serving " + server.ContentRoot + " (Ctrl+C stops)");
                stop.Wait();
            }
            return 0;
        }
    }
}
