// Stand-in for the PHP game server: console entry point around GameServer.Server (see Server.cs).
// Usage: dotnet run --project stubs/GameServer -- http://127.0.0.1:5080/appdemonstrator/
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static void Main (string[] args)
		{
			string prefix = args.Length > 0 ? args [0] : "http://127.0.0.1:5080/appdemonstrator/";
			var server = new Server ();
			server.Start (prefix);
			Console.WriteLine ("Game server stand-in listening on " + prefix + " (Ctrl+C or end of input stops it)");

			var done = new ManualResetEventSlim ();
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set (); };
			new Thread (() => { while (Console.In.ReadLine () != null) { } done.Set (); }) { IsBackground = true }.Start ();
			done.Wait ();

			server.Stop ();
			Console.WriteLine ("Stopped.");
		}
	}
}
