/*
 * Drives the app on the device through the online flows (duel invites and results, hitlist,
 * registration, login, password mail and change), while the other side of each exchange is played
 * by plain requests to the shared game server through ServerFixture. A test usually writes a
 * registered player file with StartAs and starts the app on MainScreen. It then taps and types its
 * way through the screens and waits on texts with Shows, or polls the server and files with Until.
 * Since server players outlive each test, every nickname comes fresh from Nick.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Android.StandIn;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Business.Managers;
using AppDemonstrator.Core.Misc;
using Xunit;

namespace AppDemonstrator.Tests
{
	/// <summary>The online jobs (6-13) on the device stand-in; the other player sends plain requests to the
	/// shared game server stand-in, so every test uses its own nicknames.</summary>
	public class OnlineJobTests : PhoneTest
	{
		/// <summary>
		/// Device.Screen puts one widget per line, ended by the platform's newline, so the first
		/// line (the screen name) is Split (NL) [0].
		/// </summary>
		static readonly string NL = Environment.NewLine;

		public OnlineJobTests ()
		{
			// xUnit builds a new instance for each test, so this runs before every test;
			// EnsureStarted starts the server only the first time.
			ServerFixture.EnsureStarted ();
		}

		/// <summary>
		/// Pads the prefix with GUID hex to exactly 16 characters, e.g. "dev" plus 13; a prefix
		/// longer than 16 makes Substring throw.
		/// </summary>
		static string Nick (string prefix) => prefix + Guid.NewGuid ().ToString ("N").Substring (0, 16 - prefix.Length);

		/// <summary>
		/// The same saved player file that PhoneTest.Start deletes on a fresh start.
		/// </summary>
		static string PlayerFile => Path.Combine (DataManager.GetDataDir (), AppDemoManager.PLAYER_DATA_FILE);

		/// <summary>Saves this player as registered (on the server unless an id is given, password "pw"), terms
		/// accepted, then starts the app.</summary>
		static PlayerInfo StartAs (string nick, int score = 0, int id = 0, params PlayerInfo[] last)
		{
			File.Delete (PlayerFile);
			// The file is removed first so this load does not pick up the previous test's saved
			// player.
			AppDemoManager.LoadPlayerData ();
			// With no id given, the player is registered on the server offline, with this score
			// and password "pw", and takes the server's id; a positive id skips the server.
			var me = new PlayerInfo { Id = id > 0 ? id : ServerFixture.OtherPlayer (nick, false, score),
				Nickname = nick, Email = nick + "@example.org", Password = "pw", Score = score };
			AppDemoManager.ThisPlayerInfo = me;
			AppDemoManager.AGBAccepted = true;
			AppDemoManager.LastPlayer = last.ToList ();
			// The file must be written before Start (false), which expects the app to skip the
			// terms and open on MainScreen.
			AppDemoManager.SavePlayerData ();
			Start (false);
			return me;
		}

		/// <summary>
		/// Polls every 100 ms; once the deadline has passed, the assertion fails and shows the
		/// current screen. ok always gets at least one try.
		/// </summary>
		static void Until (Func<bool> ok, string what, int timeoutMs = 15000)
		{
			var until = DateTime.Now.AddMilliseconds (timeoutMs);
			while (!ok ()) {
				Assert.True (DateTime.Now < until, "Not reached: " + what + "\n" + Device.Screen ());
				Thread.Sleep (100);
			}
		}

		/// <summary>
		/// Entries in the unencrypted answer are separated by "||", and each ends with "|" and a
		/// nickname.
		/// </summary>
		static bool Online (string nick) =>
			ServerFixture.Call ("multiplayer/get_online_player.php", "0", encrypt: false).Split ("||").Any (p => p.EndsWith ("|" + nick));

		/// <summary>The next message the player sets (what their opponent's get_msg reads).</summary>
		static string MessageOf (int id)
		{
			string msg = "";
			// The lambda keeps the last answer in msg, so the first non-empty answer is returned.
			Until (() => (msg = ServerFixture.Call ("multiplayer/get_msg.php", id.ToString ())) != "", "a message of " + id);
			return msg;
		}

		static void SetMessage (int id, string msg) => ServerFixture.Call ("multiplayer/set_msg.php", id + "|" + msg);

		/// <summary>Waits until the login has enabled the invite button.</summary>
		static void InviteReady () => Shows ("btnSendInvite \"Einladen\"" + NL);

		static string Row (string screen, int n)
		{
			// A row runs from its "row n:" marker to the next row's marker, or to the end of the
			// screen for the last row.
			int from = screen.IndexOf ("row " + n + ":"), to = screen.IndexOf ("row " + (n + 1) + ":");
			Assert.True (from >= 0, "No row " + n + ":\n" + screen);
			return to < 0 ? screen.Substring (from) : screen.Substring (from, to - from);
		}

		/// <summary>Plays the duel's questions, checking each is the question of ids[i], with the right answer.</summary>
		static void Play (int[] ids)
		{
			// A duel has ten questions, and every id must be a different question.
			Assert.Equal (10, ids.Distinct ().Count ());
			for (int i = 0; i < ids.Length; i++) {
				// Waiting on the counter "i+1/10" makes sure the screen shows the next question
				// before it is read.
				Shows ("tvQuestionsCounter \"" + (i + 1) + "/10\"");
				var q = QuestionManager.GetQuestion (ids [i]);
				string screen = Device.Screen ();
				Assert.Contains ("tvQuestion \"" + q.QuestionText + "\"", screen);
				// CorrectAnswer is 1-based: a value of 3 picks Answers [2].
				string right = "\"" + q.Answers [q.CorrectAnswer - 1].AnswerText + "\"";
				// Splitting on '\n' and trimming also drops a '\r'; the second space-separated
				// word of the matching answer line is the id Device.Tap takes.
				Device.Tap (screen.Split ('\n').First (l => l.Contains (" btnAnswer") && l.Contains (right)).Trim ().Split (' ') [1]);
				Device.Tap ("btnNext");
			}
			Shows ("== EvaluationScreen ==");
		}

		// Job 6 (unregistered) and 10 (register success), then 6: login and leaving logs out.
		[Fact]
		public void Duel_UnregisteredPlayerRegistersThroughTheDialog_ThenIsOnlineUntilLeaving ()
		{
			StartAccepted ();
			Device.Tap ("btnOnlineGame");
			Shows ("Dialog: \"Sie sind nicht registriert !\" [Jetzt registrieren] [Schließen]");
			// true takes the dialog's first button, which leads to SettingsScreen.
			Device.Dialog (true);
			Shows ("== SettingsScreen ==");
			Device.Tap ("btnRegisterPlayer");
			string nick = Nick ("reg");
			Device.Type ("etNickname", nick);
			Device.Type ("etEmail", nick + "@example.org");
			Device.Type ("etPassword", "geheim1");
			Device.Tap ("btnLogin");
			Shows ("[OK] Registrierung erfolgreich !");
			Shows ("tvPlayerName \"" + nick + "\"");
			Shows ("tvPlayerEmail \"" + nick + "@example.org\"");
			// SettingsScreen has reloaded the saved data: the id is the server's.
			Assert.StartsWith (AppDemoManager.ThisPlayerInfo.Id + "|" + nick + "|",
				ServerFixture.CallDecrypt ("multiplayer/logon.php", nick + "@example.org|geheim1"));

			Device.Back ();
			Shows ("== MainScreen ==");
			Device.Tap ("btnOnlineGame");
			InviteReady ();
			Shows ("ivMyStatus img=online");
			Assert.True (Online (nick));
			Device.Back ();
			Shows ("== MainScreen ==");
			// Polled, because the logout that leaving sends is not awaited by the test.
			Until (() => !Online (nick), "logged out");
		}

		[Fact]
		public void Duel_LastOpponentsShowTheirServerStatus_ARowTapFillsTheNickname ()
		{
			string on = Nick ("on"), busy = Nick ("busy"), off = Nick ("off");
			int onId = ServerFixture.OtherPlayer (on), busyId = ServerFixture.OtherPlayer (busy);
			int offId = ServerFixture.OtherPlayer (off, online: false);
			// After this BUMP the busy player is expected to show as ingame below.
			ServerFixture.Call ("multiplayer/handle_msg.php", busyId + "|BUMP");
			// Saved with the wrong statuses: what shows must come from the login's answer.
			StartAs (Nick ("dev"), last: new[] {
				new PlayerInfo { Id = onId, Nickname = on, Status = PlayerStatus.Offline },
				new PlayerInfo { Id = busyId, Nickname = busy, Status = PlayerStatus.Available },
				new PlayerInfo { Id = offId, Nickname = off, Status = PlayerStatus.Busy } });
			Device.Tap ("btnOnlineGame");
			InviteReady ();
			Shows ("tvPlayerName \"" + on + "\"");
			string screen = Device.Screen ();
			// The most recent opponent first.
			foreach (var (row, nick, img) in new[] { (0, off, "offline"), (1, busy, "ingame"), (2, on, "online") }) {
				Assert.Contains ("\"" + nick + "\"", Row (screen, row));
				Assert.Contains ("ivPlayerStatus img=" + img, Row (screen, row));
			}
			// Tapping row 1 (busy) must copy its nickname into the opponent field.
			Device.Item ("lvLastPlayer", 1);
			Shows ("etNicknameOfOpponent \"" + busy + "\"");
		}

		// The ERR_ answers of invite.php, and the checks before it.
		[Fact]
		public void Duel_InviteErrorsShowTheirMessages ()
		{
			string busy = Nick ("busy"), off = Nick ("off");
			ServerFixture.Call ("multiplayer/handle_msg.php", ServerFixture.OtherPlayer (busy) + "|BUMP");
			ServerFixture.OtherPlayer (off, online: false);
			var me = StartAs (Nick ("dev"));
			Device.Tap ("btnOnlineGame");
			// A blank nickname and this player's own nickname both give the empty-nickname
			// message.
			const string empty = "[Fehler] Bitte geben Sie einen Nicknamen ein !";
			foreach (var (nick, message) in new[] {
				("  ", empty), (me.Nickname, empty),
				(Nick ("nobody"), "[Fehler] Ein Spieler mit diesem Namen existiert nicht !"),
				(busy, "[Fehler] Der Spieler spielt bereits !"),
				(off, "[Fehler] Der Spieler ist offline !") }) {
				// The button is waited on again after each message, before the next try.
				InviteReady ();
				Device.Type ("etNicknameOfOpponent", nick);
				Device.Tap ("btnSendInvite");
				Shows (message);
			}
			// Shows cannot tell a second identical message from the first, so the HUD log must
			// hold it twice.
			Until (() => Device.HudLog.Count (h => h == empty) == 2, "the empty-nickname message twice");
		}

		/// <summary>This player invites the other, who accepts with its question ids; all are answered right, up to
		/// the results' wait for the opponent.</summary>
		static (PlayerInfo me, string other, int otherId) InvitedDuelPlayed ()
		{
			var me = StartAs (Nick ("dev"));
			string other = Nick ("opp");
			int otherId = ServerFixture.OtherPlayer (other);
			Device.Tap ("btnOnlineGame");
			InviteReady ();
			Device.Type ("etNicknameOfOpponent", other);
			Device.Tap ("btnSendInvite");
			Shows ("Dialog: (progress) \"Warte auf Gegenspieler\"");
			// The other player's get_invite answer names this player as id|nickname.
			Assert.Equal (me.Id + "|" + me.Nickname, ServerFixture.CallDecrypt ("multiplayer/get_invite.php", otherId.ToString ()));
			// Ids from the app's own question database, so that Play can look each one up.
			int[] ids = QuestionManager.GetRandomQuestions (10).Select (q => q.Id).ToArray ();
			// The other side accepts with "ACCEPTED_" and its comma-separated question ids, which
			// the app then plays.
			SetMessage (otherId, "ACCEPTED_" + string.Join (",", ids));
			Shows ("== CountdownScreen ==");
			Play (ids);
			Shows ("Dialog: (progress) \"Warte auf Gegner...\"");
			return (me, other, otherId);
		}

		// Job 6: this player invites; the other accepts with its question ids; READY decides by time.
		[Fact]
		public void Duel_AcceptedInvitePlaysTheOpponentsQuestions_AndReadyGivesTheWinByTime ()
		{
			var (me, other, otherId) = InvitedDuelPlayed ();
			// This player's result: "READY_" and the count of right answers, then a comma and a
			// time.
			string ready = MessageOf (me.Id);
			Assert.StartsWith ("READY_10,", ready);
			// Same count, the opponent a minute slower: won by time.
			SetMessage (otherId, "READY_10," + (int.Parse (ready.Substring (9)) + 60000));
			Shows ("ImageView ivTimeIco");
			Shows ("ivTrophy img=ic_Trophy");
			// The result is decided, so no waiting dialog may be left.
			Assert.DoesNotContain ("Dialog:", Device.Screen ());

			// Base 1000 and the winner's bonus 1000 are credited; TestMulti counted.
			Device.Back ();
			Shows ("== MainScreen ==");
			Device.Tap ("btnStatistics");
			// Shown with German digit grouping: 2.000 is base 1000 plus the winner's bonus 1000.
			Shows ("tv_statsdialog_score \"2.000\"");
			Device.Tap ("iv_statsdialog_multibtn");
			Shows ("tv_statsdialog_totalanswerslabel \"10\"");
			Shows ("tv_statsdialog_correctanswerslabel \"10\"");
			Shows ("tv_statsdialog_percents \"100%\"");
			// The new opponent is added at the end of LastPlayer.
			Assert.Equal (other, AppDemoManager.LastPlayer.Last ().Nickname);
		}

		// Job 6: the player leaves the results before the opponent is done; the late READY still counts and is kept.
		[Fact]
		public void Duel_LeavingBeforeTheOpponentIsReady_KeepsTheLateScore ()
		{
			var (me, _, otherId) = InvitedDuelPlayed ();
			// Waits until the app has sent its READY, so the results screen is waiting for the
			// opponent.
			MessageOf (me.Id);
			Device.Back (); // the wait dialog, then the screen
			Device.Back ();
			Shows ("== MainScreen ==");

			// A late READY with 0 right answers, which this player's 10 should beat.
			SetMessage (otherId, "READY_0,1");
			// The score is saved while the app shows MainScreen, so the saved file is polled.
			Until (() => File.ReadAllText (PlayerFile).Contains ("\"Score\":2000"), "the late score saved");
			// The late result must not take the player away from MainScreen.
			Assert.Equal ("== MainScreen ==", Device.Screen ().Split (NL) [0]);
		}

		// Job 6: an invite arrives and is accepted; the other player goes offline before the end.
		[Fact]
		public void Duel_IncomingInviteAccepted_SendsTheQuestionIds_AndAnOfflineOpponentLeavesTheTrophy ()
		{
			var me = StartAs (Nick ("dev"));
			string other = Nick ("opp");
			int otherId = ServerFixture.OtherPlayer (other);
			Device.Tap ("btnOnlineGame");
			InviteReady ();
			// From the other side, invite.php answers with the invited player's id.
			Assert.Equal (me.Id.ToString (), ServerFixture.CallDecrypt ("multiplayer/invite.php", otherId + "|" + me.Nickname));
			// The incoming invite may take up to 7 seconds to show.
			Shows ("Dialog: \"" + other + " fordert Sie heraus !\" [Annehmen] [Ablehnen]", 7000);
			Device.Dialog (true);
			string accepted = MessageOf (me.Id);
			Assert.StartsWith ("ACCEPTED_", accepted);
			// The other player goes offline before the questions, so no result ever comes back.
			ServerFixture.Call ("multiplayer/logout.php", otherId.ToString ());
			// Substring (9) skips "ACCEPTED_" to get the ids this player sent.
			Play (accepted.Substring (9).Split (',').Select (int.Parse).ToArray ());

			Shows ("Ihr Gegner reagiert nicht !");
			Shows ("ivTrophy img=ic_Trophy");
		}

		[Fact]
		public void Duel_IncomingInviteDeclined_SendsDecline_AndAnUnansweredOneClosesAfter10s ()
		{
			var me = StartAs (Nick ("dev"));
			string other = Nick ("opp");
			int otherId = ServerFixture.OtherPlayer (other);
			Device.Tap ("btnOnlineGame");
			InviteReady ();
			string dialog = "Dialog: \"" + other + " fordert Sie heraus !\"";
			ServerFixture.Call ("multiplayer/invite.php", otherId + "|" + me.Nickname);
			Shows (dialog, 7000);
			// false takes the decline button.
			Device.Dialog (false);
			Assert.Equal ("DECLINE", MessageOf (me.Id));

			ServerFixture.Call ("multiplayer/invite.php", otherId + "|" + me.Nickname);
			Shows (dialog, 7000);
			// Timed from when the dialog is first seen, so the 9 to 12 second range allows for the
			// 10 seconds plus polling.
			var shown = Stopwatch.StartNew ();
			Until (() => !Device.Screen ().Contains (dialog), "the invite closing itself");
			Assert.InRange (shown.ElapsedMilliseconds, 9000, 12000);
			// The invite that closes by itself leaves no message for the other player.
			Assert.Equal ("", ServerFixture.Call ("multiplayer/get_msg.php", me.Id.ToString ()));
			Assert.Equal ("== PlayerConnectionScreen ==", Device.Screen ().Split (NL) [0]);
		}

		// Jobs 7 (good reply) and 8: own row highlighted at rank 1, then rank 12 below the dots.
		[Fact]
		public void Publish_OpensTheHitlist_OwnRowHighlighted_OrOwnRankBelowTheDotsPastTen ()
		{
			// Up to 11 players are added above, and 2147483000 + 11 still fits in an int.
			const int top = 2147483000; // above every other test's players
			var me = StartAs (Nick ("top"), score: top);
			Device.Tap ("btnStatistics");
			Device.Tap ("iv_statsdialog_publishscore");
			Shows ("== HitlistScreen ==");
			string screen = Device.Screen ();
			string row = Row (screen, 0);
			// The highlighted item layout marks this player's own row, here at rank 1.
			foreach (string s in new[] { "<rankinglist_item2>", "tv_hitlist_nmb \"1.\"", "\"" + me.Nickname + "\"", "tv_hitlist_score \"2.147.483.000\"" })
				Assert.Contains (s, row);
			// Only one row may be highlighted.
			Assert.Single (screen.Split ("<rankinglist_item2>").Skip (1));
			// After the rows' animations, no separate own-rank section may appear while the own
			// row is listed.
			Device.Wait (1800); // the rows' animations
			Assert.DoesNotContain ("ll_hitlist_playerrank", Device.Screen ());

			// Eleven players with top + 1 to top + 11 push this player to rank 12, below the ten
			// listed.
			string[] above = Enumerable.Range (1, 11).Select (i => {
				string n = Nick ("hi");
				ServerFixture.OtherPlayer (n, false, top + i);
				return n;
			}).ToArray ();
			Device.Back ();
			Shows ("== StatisticsScreen ==");
			Device.Tap ("iv_statsdialog_publishscore");
			Shows ("tv_hitlist_nmb \"12.\"");
			screen = Device.Screen ();
			// above [10] has top + 11, the best score, so it leads the list.
			Assert.Contains ("\"" + above [10] + "\"", Row (screen, 0));
			Assert.Contains ("tv_hitlist_score \"2.147.483.011\"", Row (screen, 0));
			Assert.DoesNotContain ("<rankinglist_item2>", screen);
			Assert.Contains ("ImageView iv_hitlist_dots", screen);
			string own = screen.Substring (screen.IndexOf ("LinearLayout ll_hitlist_playerrank"));
			foreach (string s in new[] { "\"12.\"", "\"" + me.Nickname + "\"", "\"2.147.483.000\"" })
				Assert.Contains (s, own);
		}

		// Job 11: the server's id and nickname, and its better score.
		[Fact]
		public void Login_TakesIdNicknameAndTheServersBetterScore ()
		{
			string nick = Nick ("log");
			// Registered but offline, with a score of 5000 that is better than the new app's 0.
			int id = ServerFixture.OtherPlayer (nick, online: false, score: 5000);
			StartAccepted ();
			Device.Tap ("btnSettings");
			Device.Tap ("btnLogin");
			Shows ("== LoginDialog ==");
			Device.Type ("et_register_email", nick + "@example.org");
			Device.Type ("et_register_password", "pw");
			Device.Tap ("btn_register_register");
			Shows ("[OK] Login erfolgreich !");
			Shows ("tvPlayerName \"" + nick + "\"");
			// SettingsScreen has reloaded the saved data.
			var me = AppDemoManager.ThisPlayerInfo;
			Assert.Equal ((id, nick, 5000), (me.Id, me.Nickname, me.Score));
		}

		// Job 12.
		[Fact]
		public void ForgotPassword_SendsTheMail ()
		{
			string nick = Nick ("mail");
			// Registered first, so the mail address exists on the server.
			ServerFixture.OtherPlayer (nick, online: false);
			StartAccepted ();
			Device.Tap ("btnSettings");
			Device.Tap ("btnLogin");
			Device.Tap ("tv_register_forgotlogindata");
			Shows ("== ForgotPasswordDialog ==");
			Device.Type ("etForgotMail", nick + "@example.org");
			Device.Tap ("btnSendPassword");
			Shows ("[OK] Ihr Passwort wurde an die E-Mail-Adresse gesendet !");
		}

		// Job 13.
		[Fact]
		public void ChangePassword_SavesTheNewPasswordOnTheServerAndLocally ()
		{
			var me = StartAs (Nick ("pwd"));
			Device.Tap ("btnSettings");
			// The button named btnDeleteAllPlayerData opens ChangePwdScreen.
			Device.Tap ("btnDeleteAllPlayerData");
			Shows ("== ChangePwdScreen ==");
			Device.Type ("etNewPwd", "neues123");
			Device.Type ("etNewPwd2", "neues123");
			Device.Tap ("btnSavePwd");
			Shows ("[OK] Passwort erfolgreich geändert !");
			Assert.Contains ("\"Password\":\"neues123\"", File.ReadAllText (PlayerFile));
			// The server must accept the new password.
			Assert.StartsWith (me.Id + "|", ServerFixture.CallDecrypt ("multiplayer/logon.php", me.Email + "|neues123"));
		}

		// The ERR_ answers of register.php, logon.php and send_mail.php.
		[Fact]
		public void Account_ServerErrorsShowTheirMessages ()
		{
			string taken = Nick ("taken");
			ServerFixture.OtherPlayer (taken, online: false);
			StartAccepted ();
			Device.Tap ("btnSettings");
			Device.Tap ("btnRegisterPlayer");
			// First a taken nickname with a new address, then a new nickname with the taken
			// player's address.
			foreach (var (nick, email, message) in new[] {
				(taken, Nick ("x") + "@example.org", "[Fehler] Der Nickname ist bereits vergeben !"),
				(Nick ("x"), taken + "@example.org", "[Fehler] Die E-Mail-Adresse ist bereits registriert !") }) {
				Device.Type ("etNickname", nick);
				Device.Type ("etEmail", email);
				Device.Type ("etPassword", "geheim1");
				Device.Tap ("btnLogin");
				Shows (message);
			}
			// Both failures keep the player on the register dialog.
			Assert.Equal ("== RegisterDialog ==", Device.Screen ().Split (NL) [0]);

			Device.Back ();
			Shows ("== SettingsScreen ==");
			Device.Tap ("btnLogin");
			Device.Type ("et_register_email", taken + "@example.org");
			Device.Type ("et_register_password", "falsch");
			Device.Tap ("btn_register_register");
			Shows ("[Fehler] Login fehlgeschlagen !\nDie Kombination aus E-Mail und Passwort existiert nicht !");

			Device.Tap ("tv_register_forgotlogindata");
			Device.Type ("etForgotMail", Nick ("x") + "@example.org");
			Device.Tap ("btnSendPassword");
			Shows ("[Fehler] Ein Spieler mit dieser E-Mail-Adresse ist nicht registriert !");
			// None of the failed attempts may leave the player registered.
			Assert.False (AppDemoManager.ThisPlayerInfo.IsRegistered);
		}

		// A saved player the server does not know: ERR_LOGIN_FAILED, and ERR_NO_PLAYER from score_handler.php and change_pwd.php.
		[Fact]
		public void UnknownPlayer_ServerErrorsShowTheirMessages ()
		{
			// An id the server is not expected to know, since it is saved without registering.
			StartAs (Nick ("ghost"), id: 900000 + new Random ().Next (99999));
			Device.Tap ("btnOnlineGame");
			// The failed login leaves this player offline and the invite button disabled.
			Shows ("ivMyStatus img=offline");
			Assert.Contains ("btnSendInvite \"Einladen\" (disabled)", Device.Screen ());
			Device.Back ();
			Shows ("== MainScreen ==");

			Device.Tap ("btnStatistics");
			Device.Tap ("iv_statsdialog_publishscore");
			Shows ("[Fehler] Ein unbekannter Fehler ist aufgetreten !");
			Assert.Equal ("== StatisticsScreen ==", Device.Screen ().Split (NL) [0]);
			Device.Back ();
			Shows ("== MainScreen ==");

			Device.Tap ("btnSettings");
			Device.Tap ("btnDeleteAllPlayerData");
			Device.Type ("etNewPwd", "neues123");
			Device.Type ("etNewPwd2", "neues123");
			Device.Tap ("btnSavePwd");
			Shows ("[Fehler] Passwort konnte nicht geändert werden !");
			// After the failure, the saved password stays "pw".
			Assert.Contains ("\"Password\":\"pw\"", File.ReadAllText (PlayerFile));
		}
	}
}
