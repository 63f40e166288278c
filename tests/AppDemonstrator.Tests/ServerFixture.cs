using System;
using System.Net.Http;
using AppDemonstrator.Core.Misc;

namespace AppDemonstrator.Tests
{
	/// <summary>One shared in-process game server stand-in at TestHome.ServerUrl, and plain requests for "the other player".</summary>
	static class ServerFixture
	{
		static readonly object sync = new object ();
		static GameServer.Server server;
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds (5) };

		public static void EnsureStarted ()
		{
			lock (sync) {
				if (server != null)
					return;
				server = new GameServer.Server ();
				server.Start (TestHome.ServerUrl);
				AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Stop ();
			}
		}

		/// <summary>Sends data the way the app does (encrypted, "+" as %2B) and returns the raw answer.</summary>
		public static string Call (string path, string data, bool encrypt = true)
		{
			EnsureStarted ();
			string pinfo = encrypt ? Utils.Encrypt (data).Replace ("+", "%2B") : data;
			return http.GetStringAsync (TestHome.ServerUrl + path + "?pinfo=" + pinfo).GetAwaiter ().GetResult ();
		}

		/// <summary>Call, with the answer decrypted unless it is empty or an ERR_ answer.</summary>
		public static string CallDecrypt (string path, string data)
		{
			string answer = Call (path, data);
			return string.IsNullOrEmpty (answer) || answer.StartsWith ("ERR_") ? answer : Utils.Decrypt (answer);
		}

		/// <summary>Registers another player (and logs them in unless online is false); returns the id.</summary>
		public static int OtherPlayer (string nick, bool online = true, int score = 0)
		{
			int id = int.Parse (CallDecrypt ("multiplayer/register.php", nick + "|" + nick + "@example.org|pw|" + score));
			if (online)
				CallDecrypt ("multiplayer/login.php", nick + "|pw");
			return id;
		}
	}
}
