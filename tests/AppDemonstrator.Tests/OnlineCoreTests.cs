/*
 * Checks NetworkingManager.GetOnlinePlayer against the shared game server: of three other players,
 * it should list only the available one, not the one made busy by a BUMP message, not the one
 * registered without logging in, and not this player. Each NetworkingManager call reports through
 * a callback, which Run turns into an awaited task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AppDemonstrator.Core;
using Xunit;

namespace AppDemonstrator.Tests
{
	/// <summary>Job 16: NetworkingManager.GetOnlinePlayer, which no screen calls, against the game server stand-in.</summary>
	public class OnlineCoreTests
	{
		/// <summary>Runs one of NetworkingManager's callback calls and waits for its result.</summary>
		static async Task<T> Run<T> (Action<Action<T>> call)
		{
			// RunContinuationsAsynchronously keeps the rest of the test from running inline on the
			// thread that calls the callback inside NetworkingManager.
			var tcs = new TaskCompletionSource<T> (TaskCreationOptions.RunContinuationsAsynchronously);
			call (tcs.SetResult);
			// If the callback is never called, WaitAsync throws a TimeoutException after 15
			// seconds, so the test fails instead of hanging.
			return await tcs.Task.WaitAsync (TimeSpan.FromSeconds (15));
		}

		[Fact]
		public async Task GetOnlinePlayer_ListsTheOtherAvailablePlayers ()
		{
			ServerFixture.EnsureStarted ();
			// Eight hex characters from a new GUID keep these nicknames apart from players left on
			// the shared server by other tests and runs.
			string tag = Guid.NewGuid ().ToString ("N").Substring (0, 8);
			int availableId = ServerFixture.OtherPlayer ("a" + tag);
			int busyId = ServerFixture.OtherPlayer ("b" + tag);
			ServerFixture.Call ("multiplayer/handle_msg.php", busyId + "|BUMP");
			int offlineId = ServerFixture.OtherPlayer ("c" + tag, online: false);

			var me = AppDemoManager.ThisPlayerInfo = new PlayerInfo { Nickname = "ich" + tag, Email = tag + "@example.org", Password = "geheim" };
			AppDemoManager.LastPlayer.Clear ();
			Assert.Equal (0, await Run<int> (cb => NetworkingManager.Register (me, true, cb)));
			Assert.Equal (1, await Run<int> (NetworkingManager.Login));

			List<PlayerInfo> online = await Run<List<PlayerInfo>> (NetworkingManager.GetOnlinePlayer);
			Assert.Contains (online, p => p.Id == availableId && p.Nickname == "a" + tag);
			Assert.DoesNotContain (online, p => p.Id == me.Id || p.Id == busyId || p.Id == offlineId);

			// Logging the available player out on the server must also drop it from the next list.
			ServerFixture.Call ("multiplayer/logout.php", availableId.ToString ());
			Assert.DoesNotContain (await Run<List<PlayerInfo>> (NetworkingManager.GetOnlinePlayer), p => p.Id == availableId);
		}
	}
}
