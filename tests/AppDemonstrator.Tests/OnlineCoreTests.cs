using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppDemonstrator.Core;
using Xunit;

namespace AppDemonstrator.Tests
{
	/// <summary>NetworkingManager against the game server stand-in (one shared server, so every test uses its own names).</summary>
	public class OnlineCoreTests
	{
		public OnlineCoreTests ()
		{
			ServerFixture.EnsureStarted ();
			AppDemoManager.ThisPlayerInfo = new PlayerInfo ();
			AppDemoManager.LastPlayer.Clear ();
		}

		static string Unique (string prefix) => prefix + Guid.NewGuid ().ToString ("N").Substring (0, 8);

		/// <summary>Runs one of NetworkingManager's callback calls and waits for its result.</summary>
		static async Task<T> Run<T> (Action<Action<T>> call)
		{
			var tcs = new TaskCompletionSource<T> (TaskCreationOptions.RunContinuationsAsynchronously);
			call (tcs.SetResult);
			return await tcs.Task.WaitAsync (TimeSpan.FromSeconds (15));
		}

		/// <summary>Sets up this player as the app does and registers it; optionally logs it in too.</summary>
		static async Task<PlayerInfo> RegisterMe (bool login = false, int score = 0)
		{
			string nick = Unique ("ich");
			var me = AppDemoManager.ThisPlayerInfo;
			me.Nickname = nick;
			me.Email = nick + "@example.org";
			me.Password = "geheim";
			me.Score = score;
			Assert.Equal (0, await Run<int> (cb => NetworkingManager.Register (me, true, cb)));
			Assert.True (me.IsRegistered);
			if (login)
				Assert.Equal (1, await Run<int> (NetworkingManager.Login));
			return me;
		}

		[Fact]
		public async Task RegisterAndLogon_ReportTakenNickOrEmailAndWrongPassword ()
		{
			var me = await RegisterMe (score: 300);
			int id = me.Id;

			AppDemoManager.ThisPlayerInfo = new PlayerInfo { Nickname = me.Nickname, Email = Unique ("x") + "@example.org", Password = "a" };
			Assert.Equal (-1, await Run<int> (cb => NetworkingManager.Register (AppDemoManager.ThisPlayerInfo, true, cb)));
			AppDemoManager.ThisPlayerInfo = new PlayerInfo { Nickname = Unique ("x"), Email = me.Email, Password = "a" };
			Assert.Equal (-2, await Run<int> (cb => NetworkingManager.Register (AppDemoManager.ThisPlayerInfo, true, cb)));

			// Logon with e-mail and password restores id, nickname and the better score from the server.
			var again = AppDemoManager.ThisPlayerInfo = new PlayerInfo { Email = me.Email, Password = "geheim" };
			Assert.Equal (0, await Run<int> (cb => NetworkingManager.Register (again, false, cb)));
			Assert.Equal ((id, me.Nickname, 300), (again.Id, again.Nickname, again.Score));

			var wrong = AppDemoManager.ThisPlayerInfo = new PlayerInfo { Email = me.Email, Password = "falsch" };
			Assert.Equal (-3, await Run<int> (cb => NetworkingManager.Register (wrong, false, cb)));
			Assert.False (wrong.IsRegistered);
			Assert.Null (wrong.Nickname);
		}

		[Fact]
		public async Task Login_ReturnsLastPlayersStatuses_AndGetOnlinePlayerListsTheOthers ()
		{
			string available = Unique ("a"), busy = Unique ("b"), offline = Unique ("c");
			int availableId = ServerFixture.OtherPlayer (available);
			int busyId = ServerFixture.OtherPlayer (busy);
			ServerFixture.Call ("multiplayer/handle_msg.php", busyId + "|BUMP");
			int offlineId = ServerFixture.OtherPlayer (offline, online: false);

			AppDemoManager.LastPlayer.AddRange (new[] { availableId, busyId, offlineId, 999999 }
				.Select (id => new PlayerInfo { Id = id, Status = id == availableId ? PlayerStatus.Busy : PlayerStatus.Available }));
			var me = await RegisterMe (login: true);
			Assert.Equal (PlayerStatus.Available, me.Status);
			Assert.Equal (new[] { PlayerStatus.Available, PlayerStatus.Busy, PlayerStatus.Offline, PlayerStatus.Offline },
				AppDemoManager.LastPlayer.Select (p => p.Status));

			var online = await Run<List<PlayerInfo>> (NetworkingManager.GetOnlinePlayer);
			Assert.Contains (online, p => p.Id == availableId && p.Nickname == available);
			Assert.DoesNotContain (online, p => p.Id == me.Id || p.Id == busyId || p.Id == offlineId);
			Assert.Contains ("|" + me.Nickname, ServerFixture.Call ("multiplayer/get_online_player.php", availableId.ToString (), encrypt: false));

			// After logging out, neither side sees the other any more.
			ServerFixture.Call ("multiplayer/logout.php", availableId.ToString ());
			Assert.DoesNotContain (await Run<List<PlayerInfo>> (NetworkingManager.GetOnlinePlayer), p => p.Id == availableId);
			Assert.True (await Run<bool> (NetworkingManager.Logout));
			Assert.Equal (PlayerStatus.Offline, me.Status);
			Assert.DoesNotContain ("|" + me.Nickname, ServerFixture.Call ("multiplayer/get_online_player.php", busyId.ToString (), encrypt: false));

			me.Password = "falsch";
			Assert.Equal (0, await Run<int> (NetworkingManager.Login));
			Assert.Equal (PlayerStatus.Offline, me.Status);
		}

		[Fact]
		public async Task InvitesAndMessages_ReachBothPlayers ()
		{
			var me = await RegisterMe (login: true);
			string other = Unique ("o"), offline = Unique ("off");
			int otherId = ServerFixture.OtherPlayer (other);
			int offlineId = ServerFixture.OtherPlayer (offline, online: false);

			Assert.Equal (otherId, await Run<int> (cb => NetworkingManager.SendInvite (other, cb)));
			Assert.Equal (me.Id + "|" + me.Nickname, ServerFixture.CallDecrypt ("multiplayer/get_invite.php", otherId.ToString ()));
			Assert.StartsWith ("ERR_", ServerFixture.Call ("multiplayer/get_invite.php", otherId.ToString ()));

			ServerFixture.Call ("multiplayer/invite.php", otherId + "|" + me.Nickname);
			var inviter = await Run<PlayerInfo> (NetworkingManager.CheckForInvite);
			Assert.Equal ((otherId, other), (inviter.Id, inviter.Nickname));
			Assert.Null (await Run<PlayerInfo> (NetworkingManager.CheckForInvite));

			Assert.True (await Run<bool> (cb => NetworkingManager.SendMessageToOpponent ("READY_3,12345", cb)));
			Assert.Equal ("READY_3,12345", ServerFixture.Call ("multiplayer/get_msg.php", me.Id.ToString ()));
			ServerFixture.Call ("multiplayer/set_msg.php", otherId + "|ACCEPTED_4,17,9");
			Assert.Equal ("ACCEPTED_4,17,9", await Run<string> (cb => NetworkingManager.GetMessageFromOpponent (otherId, cb, 1, 0)));
			Assert.Equal ("ERR_OPPONENT_OFFLINE", await Run<string> (cb => NetworkingManager.GetMessageFromOpponent (offlineId, cb, 1, 0)));

			Assert.Equal (-1, await Run<int> (cb => NetworkingManager.SendInvite (Unique ("niemand"), cb)));
			ServerFixture.Call ("multiplayer/handle_msg.php", otherId + "|BUMP");
			Assert.Equal (-2, await Run<int> (cb => NetworkingManager.SendInvite (other, cb)));
			Assert.Equal (-3, await Run<int> (cb => NetworkingManager.SendInvite (offline, cb)));
		}

		[Fact]
		public async Task PasswordMailAndChange ()
		{
			var me = await RegisterMe ();
			Assert.Equal (0, await Run<int> (cb => NetworkingManager.SendPasswordToUser (me.Email, cb)));
			Assert.Equal (-1, await Run<int> (cb => NetworkingManager.SendPasswordToUser (Unique ("niemand") + "@example.org", cb)));

			Assert.True (await Run<bool> (cb => NetworkingManager.ChangePassword ("neu", cb)));
			var again = AppDemoManager.ThisPlayerInfo = new PlayerInfo { Email = me.Email, Password = "neu" };
			Assert.Equal (0, await Run<int> (cb => NetworkingManager.Register (again, false, cb)));

			again.Id = 999999;
			Assert.False (await Run<bool> (cb => NetworkingManager.ChangePassword ("neu2", cb)));
		}

		[Fact]
		public async Task PublishScore_ReturnsTopTenAndOwnRank_KeepingTheBestScore ()
		{
			string rival = Unique ("r");
			ServerFixture.OtherPlayer (rival, online: false, score: 1500000000);
			var me = await RegisterMe (score: 1400000000);

			string[] ranking = (await Run<string> (NetworkingManager.PublishScore)).Split ('|');
			Assert.Equal (new[] { rival + ",1500000000", me.Nickname + ",1400000000", "2" }, ranking.Take (2).Append (ranking.Last ()));

			me.Score = 1600000000;
			Assert.EndsWith ("|1", await Run<string> (NetworkingManager.PublishScore));
			me.Score = 5;
			ranking = (await Run<string> (NetworkingManager.PublishScore)).Split ('|');
			Assert.True (ranking.Length <= 11);
			Assert.Equal (new[] { me.Nickname + ",1600000000", rival + ",1500000000", "1" }, ranking.Take (2).Append (ranking.Last ()));
		}
	}
}
