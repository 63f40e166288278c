using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The tests share the app's static state (player data, the database connection), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppDemonstrator.Tests
{
	static class TestHome
	{
		/// <summary>The game server stand-in's address on a free loopback port (see ServerFixture).</summary>
		public static string ServerUrl;

		/// <summary>HOME points at a fresh temporary folder before any test touches the data folder, and
		/// APPDEMO_SERVER at this machine before NetworkingManager reads it.</summary>
		[ModuleInitializer]
		internal static void Init ()
		{
			string home = Path.Combine (Path.GetTempPath (), "appdemo-tests-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (home);
			Environment.SetEnvironmentVariable ("HOME", home);

			// The test thread and the test host's socket loop block two pool threads, which on two cores
			// leaves the app's countdown loop waiting for a new pool thread; a phone has no such wait.
			System.Threading.ThreadPool.SetMinThreads (16, 16);

			// The question database is in place before anything opens it, as after the app's first start:
			// the connection stays open across the app starts of the tests, which copy the same file over it.
			using (Stream asset = typeof (AppDemonstrator.Droid.MainApp).Assembly.GetManifestResourceStream ("Assets/appdemo.sqlite"))
			using (Stream db = File.Create (Path.Combine (AppDemonstrator.Core.Misc.DataManager.GetDataDir (), AppDemonstrator.Core.Data.QuestionDatabase.DB_NAME)))
				asset.CopyTo (db);

			var probe = new System.Net.Sockets.TcpListener (System.Net.IPAddress.Loopback, 0);
			probe.Start ();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop ();
			ServerUrl = "http://127.0.0.1:" + port + "/appdemonstrator/";
			Environment.SetEnvironmentVariable ("APPDEMO_SERVER", ServerUrl);
		}
	}
}
