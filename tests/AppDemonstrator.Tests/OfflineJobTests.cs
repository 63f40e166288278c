/*
 * Drives the app screen by screen through Device, with taps, Back, typing, list items, dialogs,
 * the network switch and waits, as a user would. It checks each step against Device.Screen(), a
 * text dump with one line per shown view. Each line is built by View.Describe: the type name, the
 * id name, then quoted text, bg=, img= and (disabled). The helpers Line and Text cut single views
 * out of that dump, and Current and Answer tie the shown question back to its database row. Tests
 * share the static AppDemoManager state and the saved player file. StartSaved writes that file
 * before starting, so a test opens on a known player.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.StandIn;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Business;
using AppDemonstrator.Core.Data;
using AppDemonstrator.Core.Misc;
using Xunit;

namespace AppDemonstrator.Tests
{
	/// <summary>The offline jobs of JOBS.md, tapped through on the device stand-in as a user does.</summary>
	public class OfflineJobTests : PhoneTest
	{
		#region Job tests

		[Fact]
		public void Job01_FirstStartAsksForTheTerms_NextStartGoesStraightToTheMenu ()
		{
			// The database file is backdated to 2000. A year after 2000 on it after Start can then
			// only come from a copy made during this start.
			string db = QuestionDatabase.DatabaseFilePath ();
			if (File.Exists (db))
				File.SetLastWriteTimeUtc (db, new DateTime (2000, 1, 1));
			Start ();
			Assert.True (File.GetLastWriteTimeUtc (db).Year > 2000, "The splash did not copy the question database.");
			// The terms screen is the llMainContainer view from layout_agbscreen with the
			// background_dimm background, as Describe prints it.
			Assert.Contains ("llMainContainer <layout_agbscreen> bg=background_dimm", Device.Screen ());

			Device.Tap ("tvInfoPrivacy");
			Shows ("== InfoScreen ==");
			Device.Back ();
			Shows ("== AcceptAGBScreen ==");

			// Accepting before ticking the checkbox must give this error, keep the terms screen
			// and leave AGBAccepted false.
			Error ("btnAccept", "Bitte akzeptieren Sie die AGB um fortzufahren !");
			Assert.Equal ("AcceptAGBScreen", Device.Activity);
			Assert.False (AppDemoManager.AGBAccepted);

			Device.Check ("cbAccept");
			Device.Tap ("btnAccept");
			Shows ("== MainScreen ==");
			Assert.Contains ("rlMainLayout <MainScreenLayout> bg=background", Device.Screen ());
			Device.Back ();
			Assert.Null (Device.Activity); // neither the terms nor the splash are left behind

			Device.Stop ();
			AppDemoManager.AGBAccepted = false; // only the saved file may bring it back
			// A second start must read the accepted terms from the saved file, and no terms screen
			// is tapped here.
			Start (false);
			Assert.True (AppDemoManager.AGBAccepted);
		}

		[Fact]
		public void Job02_InfoPageShowsTheAssetAndReloadsThePlayerData ()
		{
			StartAccepted ();
			// 777 is written to the file and then cleared in memory. The Info screen must reload
			// the player data for the score to read 777 again.
			AppDemoManager.ThisPlayerInfo.Score = 777;
			AppDemoManager.SavePlayerData ();
			AppDemoManager.ThisPlayerInfo.Score = 0;

			Device.Tap ("btnInfo");
			Shows ("== InfoScreen ==");
			string s = Device.Screen ();
			Assert.Contains ("url=file:///android_asset/html/Info.html", Line ("infoScreenWeb", s));
			Assert.Contains ("AppDemonstrator ist ein Quiz", s);
			Assert.Contains ("Datenschutz", s);
			Assert.Equal (777, AppDemoManager.ThisPlayerInfo.Score);
		}

		[Fact]
		public void Job03_LogosOpenTheirWebsite_LinksStayInTheSameView ()
		{
			StartAccepted ();
			Device.Tap ("ivLogoDrasatro");
			Shows ("== WebsiteScreen ==");
			Assert.Contains ("url=http://www.customer.example/de/home.php", Device.Screen ());

			// Following a link inside the web view must load it in the same WebsiteScreen instead
			// of opening another activity.
			Device.Link ("http://www.customer.example/de/kontakt.php");
			Assert.Equal ("WebsiteScreen", Device.Activity);
			Assert.Contains ("url=http://www.customer.example/de/kontakt.php", Device.Screen ());

			Device.Back ();
			Shows ("== MainScreen ==");
			Device.Tap ("ivLogoWellenix");
			Shows ("url=http://www.maker.example");
			Assert.Equal ("WebsiteScreen", Device.Activity);
		}

		[Fact]
		public void Job04_QuickGame_TenShuffledQuestionsToTheEvaluation_LearnStatisticsSaved ()
		{
			StartAccepted ();
			Device.Tap ("btnQuickMode");
			// The quick game first counts down 3, 2, 1, each step within 2.5 s, and only then
			// shows the first question.
			Shows ("tvMbyteCount \"3\"", 2500);
			Shows ("tvMbyteCount \"2\"", 2500);
			Shows ("tvMbyteCount \"1\"", 2500);
			Shows ("== QuestionScreen ==", 2500);

			var asked = new List<Question> ();
			var sounds = new List<string> ();
			bool shuffled = false;
			for (int i = 0; i < 10; i++) {
				string s = Device.Screen ();
				Assert.Equal ((i + 1) + "/10", Text ("tvQuestionsCounter", s));
				// In quick mode neither the time bar nor the fifty-fifty button is shown. Both
				// Line calls return "", and so does their join.
				Assert.Equal ("", Line ("llTimebar", s) + Line ("btnFiftyFifty", s));
				// i % 3 == 2 at i = 2, 5 and 8, so three answers are wrong and seven right.
				bool right = i % 3 != 2;
				Question q = Answer (right);
				// Answers are shuffled when any of the four buttons shows a different text from
				// the stored answer at that position. One such question in the ten is enough.
				shuffled |= !Enumerable.Range (1, 4).All (n => Text ("btnAnswer" + n, s) == q.Answers [n - 1].AnswerText);
				asked.Add (q);
				sounds.Add (right ? "correct_bell" : "wrong_buzzer");
				Device.Tap ("btnNext");
			}
			Shows ("== EvaluationScreen ==");
			Assert.Equal (10, asked.Select (q => q.Id).Distinct ().Count ());
			Assert.True (asked.Select (CategoryOf).Distinct ().Count () > 1, "All ten questions came from one category.");
			Assert.True (shuffled, "No question showed its answers shuffled.");
			Assert.Equal (sounds, Device.Sounds);

			// Learn statistics count 10 answers, 7 right, and the score stays 0 because Learn
			// earns no base score.
			Assert.Equal (10, AppDemoManager.StatsLearn.TotalAnswers);
			Assert.Equal (7, AppDemoManager.StatsLearn.TotalCorrectAnswers);
			Assert.Equal (0, AppDemoManager.ThisPlayerInfo.Score);
			// Missing waits for the revealed values now. Its result is asserted only at the end,
			// after the saved statistics have been checked.
			string missing = Missing ("tvTotalAnswers \"7\"", "tvCorrectAnswers \"3\"", "ivEule", "tvPercentage \"70%\"");
			string s2 = Device.Screen ();
			// A learn game shows no bonus, base score or total score.
			Assert.Equal ("", Line ("icBonusLayout", s2) + Line ("tvBaseScore", s2) + Line ("tvTotalScore", s2));

			Device.Back ();
			Shows ("== MainScreen ==");
			// Reloading from the file proves the statistics were saved, not just kept in memory.
			AppDemoManager.LoadPlayerData ();
			Assert.Equal (10, AppDemoManager.StatsLearn.TotalAnswers);
			Assert.Equal (7, AppDemoManager.StatsLearn.TotalCorrectAnswers);
			Assert.True (missing == "", "EvaluationScreen does not show: " + missing);
		}

		[Fact]
		public void Job05_CareerGame_SixQuestionsOfTheChosenCategory_ScoreCredited ()
		{
			StartAccepted ();
			Device.Tap ("btnCareerMode");
			Shows ("== TopicSelectionScreen ==");
			Shows ("Naturwissenschaften");
			// Row 0 is ticked and then unticked again, so only row 1 stays chosen. That row is
			// taken to be GetAllCategories()[1], the list in the same order as the database
			// returns it.
			Device.Item ("lvCategory", 0);
			Device.Item ("lvCategory", 1);
			Device.Item ("lvCategory", 0);
			Category chosen = QuestionDatabase.GetAllCategories () [1];
			Assert.Equal (new [] { chosen.Name }, Checked ());
			// The ids of every question under the chosen category, through its topics and bundles.
			var ofChosen = QuestionDatabase.GetTopicsOfCategory (chosen).SelectMany (QuestionDatabase.GetBundlesOfTopic)
				.SelectMany (QuestionDatabase.GetQuestionsOfBundle).Select (q => q.Id).ToList ();

			Device.Tap ("btnStartGame");
			Assert.Equal ("QuestionScreen", Device.Activity); // no countdown in career mode
			var asked = new List<int> ();
			for (int i = 0; i < 6; i++) {
				string s = Device.Screen ();
				Assert.Equal ((i + 1) + "/6", Text ("tvQuestionsCounter", s));
				Assert.NotEqual ("", Line ("llTimebar", s));
				Assert.NotEqual ("", Line ("btnFiftyFifty", s));
				// The first four answers are right and the last two wrong.
				asked.Add (Answer (i < 4).Id);
				Device.Tap ("btnNext");
			}
			Shows ("== EvaluationScreen ==");
			Assert.Equal (6, asked.Distinct ().Count ());
			Assert.All (asked, id => Assert.Contains (id, ofChosen));
			// With 4 right the base is 400 and the TestSingle bonus of 10 % is 40, so the credited
			// score is 440.
			Assert.Equal (440, AppDemoManager.ThisPlayerInfo.Score);
			Assert.Equal (6, AppDemoManager.StatsTestSingle.TotalAnswers);
			Assert.Equal (4, AppDemoManager.StatsTestSingle.TotalCorrectAnswers);
			// 4 of 6 right is 66.7 %, shown as 67%.
			string missing = Missing ("tvTotalAnswers \"4\"", "tvCorrectAnswers \"2\"", "tvPercentage \"67%\"",
				"tvBaseScore \"400\"", "tvBonus \"+ 40\"", "tvTotalScore \"440\"");

			Device.Back ();
			Shows ("== MainScreen ==");
			AppDemoManager.LoadPlayerData ();
			Assert.Equal (440, AppDemoManager.ThisPlayerInfo.Score);
			Assert.Equal (4, AppDemoManager.StatsTestSingle.TotalCorrectAnswers);
			Assert.True (missing == "", "EvaluationScreen does not show: " + missing);
		}

		[Fact]
		public void Job07_StatisticsShowScoreAndBarsPerMode ()
		{
			// These values are written to the player file before the app starts, so the statistics
			// screen reads them from there.
			StartSaved (() => {
				AppDemoManager.ThisPlayerInfo.Score = 12345;
				AppDemoManager.StatsLearn = new Statistics { TotalAnswers = 10, TotalCorrectAnswers = 7 };
				AppDemoManager.StatsTestSingle = new Statistics { TotalAnswers = 8, TotalCorrectAnswers = 2 };
				AppDemoManager.StatsTestMulti = new Statistics { TotalAnswers = 3, TotalCorrectAnswers = 0 };
			});
			Device.Tap ("btnStatistics");
			Shows ("tv_statsdialog_score \"12.345\"");
			// Each mode's percent is right answers over total: 7 of 10 gives 70%, 2 of 8 gives
			// 25%, 0 of 3 gives 0%.
			var modes = new [] { ("lernenbtn", "10", "7", "70%"), ("singlebtn", "8", "2", "25%"), ("multibtn", "3", "0", "0%") };
			foreach (var (button, total, correct, percent) in modes) {
				Device.Tap ("iv_statsdialog_" + button);
				// Waits up to 6 s until the percent of the tapped mode is shown.
				Shows ("tv_statsdialog_percents \"" + percent + "\"", 6000);
				string s = Device.Screen ();
				Assert.Equal (total, Text ("tv_statsdialog_totalanswerslabel", s));
				Assert.Equal (correct, Text ("tv_statsdialog_correctanswerslabel", s));
				Assert.NotEqual ("", Line ("iv_statsdialog_totalanswersbar", s));
				Assert.NotEqual ("", Line ("iv_statsdialog_correctanswersbar", s));
				// Only the tapped mode's button carries the blue_button1 background.
				foreach (var (other, _, _, _) in modes)
					Assert.Equal (other == button, Line ("iv_statsdialog_" + other, s).EndsWith ("bg=blue_button1"));
			}
		}

		[Fact]
		public void Job09_SoundToggleIsSavedAndSilencesTheGames ()
		{
			StartAccepted ();
			Device.Tap ("btnSettings");
			Shows ("== SettingsScreen ==");
			string s = Device.Screen ();
			Assert.NotEqual ("", Line ("btnRegisterPlayer", s));
			Assert.NotEqual ("", Line ("btnLogin", s));
			// An unregistered player sees register and login, and no player name.
			Assert.Equal ("", Line ("tvPlayerName", s));
			Assert.EndsWith ("img=settings_sound_on", Line ("btnToggleSound", s));

			Device.Tap ("btnToggleSound");
			// Line without a screen argument reads a fresh dump taken after the tap.
			Assert.EndsWith ("img=settings_sound_off", Line ("btnToggleSound"));
			Device.Back ();
			Shows ("== MainScreen ==");
			AppDemoManager.LoadPlayerData ();
			Assert.False (AppDemoManager.SoundOn);

			// One right and one wrong answer in a career game, with sound off, must play no sound
			// at all.
			Career (0);
			Answer (true);
			Device.Tap ("btnNext");
			Answer (false);
			Assert.Empty (Device.Sounds);
		}

		[Fact]
		public void Job14_PlayerTermsSoundStatisticsAndOpponentsSurviveARestart ()
		{
			StartAccepted ();
			PlayerInfo me = AppDemoManager.ThisPlayerInfo;
			me.Id = 42;
			me.Nickname = "Hans";
			me.Email = "hans@example.org";
			me.Score = 1500;
			AppDemoManager.StatsLearn.TotalAnswers = 10;
			AppDemoManager.StatsTestSingle.TotalCorrectAnswers = 5;
			AppDemoManager.StatsTestMulti.TotalAnswers = 3;
			AppDemoManager.SaveLastPlayer (new PlayerInfo { Id = 7, Nickname = "Grete" });
			Device.Tap ("btnSettings");
			Shows ("== SettingsScreen ==");
			Device.Tap ("btnToggleSound");
			Device.Back ();
			Shows ("== MainScreen ==");

			Device.Stop ();
			AppDemoManager.ThisPlayerInfo = new PlayerInfo ();
			AppDemoManager.LastPlayer = new List<PlayerInfo> ();
			AppDemoManager.AGBAccepted = false;
			AppDemoManager.SoundOn = true;
			// All three statistics now point at one empty object. The values asserted after the
			// restart can only come from the file.
			AppDemoManager.StatsLearn = AppDemoManager.StatsTestSingle = AppDemoManager.StatsTestMulti = new Statistics ();
			Start (false);

			Assert.Equal ((42, "Hans", "hans@example.org", 1500), (AppDemoManager.ThisPlayerInfo.Id,
				AppDemoManager.ThisPlayerInfo.Nickname, AppDemoManager.ThisPlayerInfo.Email, AppDemoManager.ThisPlayerInfo.Score));
			Assert.False (AppDemoManager.SoundOn);
			Assert.Equal (10, AppDemoManager.StatsLearn.TotalAnswers);
			Assert.Equal (5, AppDemoManager.StatsTestSingle.TotalCorrectAnswers);
			Assert.Equal (3, AppDemoManager.StatsTestMulti.TotalAnswers);
			// The opponents list holds exactly the one player saved above.
			Assert.Equal ("7 Grete", string.Join (",", AppDemoManager.LastPlayer.Select (p => p.Id + " " + p.Nickname)));

			// Settings of a registered player: nickname and e-mail instead of register and login.
			Device.Tap ("btnSettings");
			Shows ("== SettingsScreen ==");
			string s = Device.Screen ();
			Assert.Equal ("Hans", Text ("tvPlayerName", s));
			Assert.Equal ("hans@example.org", Text ("tvPlayerEmail", s));
			// For a registered player both register and login are hidden, so the joined lines are
			// "".
			Assert.Equal ("", Line ("btnRegisterPlayer", s) + Line ("btnLogin", s));
			Assert.EndsWith ("img=settings_sound_off", Line ("btnToggleSound", s));
		}

		#endregion

		#region Branches the jobs rest on

		[Fact]
		public void Career_TimeOutMarksTheRightAnswerAndCounts_AnAnswerStopsTheTimer ()
		{
			StartAccepted ();
			// No answer is tapped. The Next button must appear between 9 and 12 s later, when the
			// answer time runs out.
			Career (2);
			int right = Current ().right;
			var clock = Stopwatch.StartNew ();
			Shows ("ImageButton btnNext", 12000);
			Assert.InRange (clock.ElapsedMilliseconds, 9000, 12000);
			string s = Device.Screen ();
			// On a time-out the right answer turns green, every answer is disabled, and none turns
			// red because nothing was tapped. The fifty-fifty button is hidden, and the time-out
			// counts as an answer.
			Assert.Contains ("bg=ButtonGreen (disabled)", Line ("btnAnswer" + right, s));
			Assert.All (Enumerable.Range (1, 4), n => Assert.Contains ("(disabled)", Line ("btnAnswer" + n, s)));
			Assert.DoesNotContain ("ButtonRed", s);
			Assert.Equal ("", Line ("btnFiftyFifty", s));
			Assert.Equal (1, AppDemoManager.StatsTestSingle.TotalAnswers);

			Shows ("failure_trumpet", 2000);
			Device.Tap ("btnNext");
			// After an answer, waiting 10.5 s (past the answer time) must not move to the next
			// question, count another answer or play another sound.
			Answer (false);
			int sounds = Device.Sounds.Count;
			Device.Wait (10500);
			Assert.Equal ("2/6", Text ("tvQuestionsCounter"));
			Assert.Equal (2, AppDemoManager.StatsTestSingle.TotalAnswers);
			Assert.Equal (sounds, Device.Sounds.Count);
		}

		[Fact]
		public void Career_FiftyFiftyDisablesTwoWrongAnswersOncePerGame ()
		{
			StartAccepted ();
			Career (1);
			int right = Current ().right;
			Assert.DoesNotContain ("(disabled)", Line ("btnFiftyFifty"));
			Device.Tap ("btnFiftyFifty");
			string s = Device.Screen ();
			// The answer buttons that fifty-fifty disabled: exactly two, and never the right one.
			var off = Enumerable.Range (1, 4).Where (n => Line ("btnAnswer" + n, s).Contains ("(disabled)")).ToList ();
			Assert.Equal (2, off.Count);
			Assert.DoesNotContain (right, off);
			Assert.Contains ("(disabled)", Line ("btnFiftyFifty", s));

			Answer (true);
			Device.Tap ("btnNext");
			// On the second question fifty-fifty stays disabled, so it works once per game.
			Assert.Equal ("2/6", Text ("tvQuestionsCounter"));
			Assert.Contains ("(disabled)", Line ("btnFiftyFifty"));
		}

		[Fact]
		public void Career_NoCategorySelectedGivesAnErrorAndNoGame ()
		{
			StartAccepted ();
			Device.Tap ("btnCareerMode");
			Shows ("Naturwissenschaften");
			Error ("btnStartGame", "Es wurden keine Themengebiete ausgewählt !");
			// The short wait lets any delayed screen change happen before the check that the
			// screen stayed put.
			Device.Wait (300);
			Assert.Equal ("TopicSelectionScreen", Device.Activity);
		}

		[Fact]
		public void Statistics_PublishingOfflineOrUnregistered ()
		{
			StartAccepted ();
			Device.Tap ("btnStatistics");
			Shows ("== StatisticsScreen ==");
			// Offline, publishing gives only the error and opens no dialog.
			Device.Network (false);
			Error ("iv_statsdialog_publishscore", "Keine Verbindung zum Internet !");
			Assert.DoesNotContain ("Dialog:", Device.Screen ());

			Device.Network (true);
			Device.Tap ("iv_statsdialog_publishscore");
			Assert.Contains ("Dialog: \"Sie sind nicht registriert !\" [Jetzt registrieren] [Schließen]", Device.Screen ());
			// Dialog(false) closes the dialog and keeps the statistics screen, while Dialog(true)
			// below leads to the settings.
			Device.Dialog (false);
			Assert.DoesNotContain ("Dialog:", Device.Screen ());
			Assert.Equal ("StatisticsScreen", Device.Activity);
			Device.Tap ("iv_statsdialog_publishscore");
			Device.Dialog (true);
			Shows ("== SettingsScreen ==");
		}

		[Fact]
		public void Register_InputChecks ()
		{
			StartAccepted ();
			OpenFromSettings ("btnRegisterPlayer", "RegisterDialog");
			Assert.Equal ("Registrieren", Text ("dialogTitle"));
			// The checks run in the order tapped here: an empty nickname, then "Siebzehn_Zeichen!"
			// with 17 characters (too long), then 16 characters, which pass. Next come an e-mail
			// without a dot after the @, then a 5-character password.
			Error ("btnLogin", "Bitte geben Sie einen Nicknamen an.");
			Device.Type ("etNickname", "Siebzehn_Zeichen!");
			Error ("btnLogin", "Der Nickname ist zu lang ! Maximal 16 Zeichen.");
			Device.Type ("etNickname", "Sechzehn_Zeichen"); // 16 pass
			Device.Type ("etEmail", "hans@example");
			Error ("btnLogin", "Bitte geben Sie eine korrekte E-Mail-Adresse an !");
			Device.Type ("etEmail", "hans@example.org");
			Device.Type ("etPassword", "12345");
			Error ("btnLogin", "Das Passwort muss mindestens aus 6 Zeichen bestehen !");

			Assert.Equal ("RegisterDialog", Device.Activity);
			// No "Registriere Spieler..." status means registering never started, and the player
			// stays empty.
			Assert.DoesNotContain ("Registriere Spieler...", Device.HudLog);
			Assert.Null (AppDemoManager.ThisPlayerInfo.Nickname);
			Assert.Null (AppDemoManager.ThisPlayerInfo.Email);
		}

		[Fact]
		public void LoginAndForgotPassword_EmailChecks ()
		{
			StartAccepted ();
			OpenFromSettings ("btnLogin", "LoginDialog");
			string s = Device.Screen ();
			Assert.Equal ("Login", Text ("tv_register_titel", s));
			// The login dialog hides the nickname field.
			Assert.Equal ("", Line ("et_register_nick", s));
			Device.Type ("et_register_email", "hans.example.org");
			Device.Type ("et_register_password", "geheim1");
			Error ("btn_register_register", "Bitte geben Sie eine korrekte E-Mail-Adresse an !");
			Assert.Equal ("LoginDialog", Device.Activity);
			Assert.DoesNotContain ("Logge ein...", Device.HudLog);
			Assert.Null (AppDemoManager.ThisPlayerInfo.Email);

			Device.Tap ("tv_register_forgotlogindata");
			Shows ("== ForgotPasswordDialog ==");
			Device.Type ("etForgotMail", "hans@");
			Error ("btnSendPassword", "Bitte geben Sie eine korrekte E-Mail-Adresse an !");
			Assert.DoesNotContain ("Dialog:", Device.Screen ());
		}

		[Fact]
		public void ChangePassword_TooShortOrNotMatching ()
		{
			StartSaved (() => AppDemoManager.ThisPlayerInfo = new PlayerInfo { Id = 42, Nickname = "Hans", Email = "hans@example.org", Password = "altes1" });
			// The settings button with this id opens ChangePwdScreen.
			OpenFromSettings ("btnDeleteAllPlayerData", "ChangePwdScreen");
			Device.Type ("etNewPwd", "abcde");
			Device.Type ("etNewPwd2", "abcde");
			// Five characters are too short even when both fields match. Six characters are long
			// enough, but the two entries differ.
			Error ("btnSavePwd", "Das neue Passwort ist zu kurz (min. 6 Zeichen) !");
			Device.Type ("etNewPwd", "abcdef");
			Device.Type ("etNewPwd2", "abcdeg");
			Error ("btnSavePwd", "Die Passwörter stimmen nicht überein !");
			Assert.DoesNotContain ("Dialog:", Device.Screen ());
			Assert.Equal ("altes1", AppDemoManager.ThisPlayerInfo.Password);
		}

		#endregion

		#region Helpers

		/// <summary>A start on saved player data (terms accepted) as an earlier session left it.</summary>
		static void StartSaved (Action change)
		{
			// Without the file, LoadPlayerData starts from the defaults, so change() is the only
			// thing altered before the save.
			File.Delete (Path.Combine (DataManager.GetDataDir (), AppDemoManager.PLAYER_DATA_FILE));
			AppDemoManager.LoadPlayerData ();
			AppDemoManager.AGBAccepted = true;
			change ();
			AppDemoManager.SavePlayerData ();
			Start (false);
		}

		/// <summary>
		/// Starts a career game on the category in this row and waits up to 5 s for the first of
		/// its six questions.
		/// </summary>
		static void Career (int row)
		{
			Device.Tap ("btnCareerMode");
			Shows ("Naturwissenschaften");
			Device.Item ("lvCategory", row);
			Device.Tap ("btnStartGame");
			Shows ("tvQuestionsCounter \"1/6\"", 5000);
		}

		static void OpenFromSettings (string button, string activity)
		{
			Device.Tap ("btnSettings");
			Shows ("== SettingsScreen ==");
			Device.Tap (button);
			Shows ("== " + activity + " ==");
		}

		/// <summary>The line of the shown view with this id, or "" when it is not shown.</summary>
		static string Line (string id, string screen = null)
		{
			// A line matches when, after its indent, it has one word (the view's type) and a
			// space, then the id followed by a space or the line's end. "Button btnNext" matches
			// btnNext, but btnAnswer1 never matches a line for btnAnswer10.
			return (screen ?? Device.Screen ()).Split ('\n').Select (l => l.TrimEnd ())
				.FirstOrDefault (l => Regex.IsMatch (l, @"^\s*\w+ " + Regex.Escape (id) + "( |$)")) ?? "";
		}

		static string Text (string id, string screen = null)
		{
			// Takes everything between the first and the last quote on the line. For TextView
			// tvQuestionsCounter "2/6" this gives 2/6, and "" when the line has no quotes or is
			// not shown.
			return Regex.Match (Line (id, screen), "\"(.*)\"").Groups [1].Value;
		}

		/// <summary>Taps the button and asserts that the HUD's newest status is this error.</summary>
		static void Error (string button, string message)
		{
			// The count before the tap makes an older error at the end of the log fail the check.
			int before = Device.HudLog.Count;
			Device.Tap (button);
			List<string> log = Device.HudLog;
			Assert.True (log.Count > before, "No message after " + button + "\n" + Device.Screen ());
			Assert.Equal ("[Fehler] " + message, log.Last ());
		}

		/// <summary>The shown question from the database and the button (1-4) with its right answer.</summary>
		static (Question q, int right) Current ()
		{
			string s = Device.Screen ();
			// The question is found by its shown text, so Single fails if two stored questions
			// share it. CorrectAnswer is 1-based, and the right button is the one whose text
			// equals that answer.
			Question q = QuestionDatabase.GetAllQuestions ().Single (x => x.QuestionText == Text ("tvQuestion", s));
			string answer = q.Answers [q.CorrectAnswer - 1].AnswerText;
			return (q, Enumerable.Range (1, 4).Single (n => Text ("btnAnswer" + n, s) == answer));
		}

		/// <summary>Taps the right or a wrong answer and asserts the marks: tapped red when wrong, the right one
		/// green, all answers disabled, Next shown.</summary>
		static Question Answer (bool right)
		{
			var (q, r) = Current ();
			// r % 4 + 1 is always a different button in 1..4: button 2 gives 3, and button 4 wraps
			// to 1.
			int tap = right ? r : r % 4 + 1;
			Device.Tap ("btnAnswer" + tap);
			string s = Device.Screen ();
			Assert.Contains ("bg=ButtonGreen (disabled)", Line ("btnAnswer" + r, s));
			if (!right)
				Assert.Contains ("bg=ButtonRed (disabled)", Line ("btnAnswer" + tap, s));
			Assert.All (Enumerable.Range (1, 4), n => Assert.Contains ("(disabled)", Line ("btnAnswer" + n, s)));
			Assert.NotEqual ("", Line ("btnNext", s));
			return q;
		}

		static int CategoryOf (Question q)
		{
			// Walks from the question's bundle to its topic and then to the topic's category.
			return QuestionDatabase.GetTopic (QuestionDatabase.GetBundle (q.BundleId).TopicId).CategoryId;
		}

		/// <summary>The category names shown with a checkmark.</summary>
		static string[] Checked ()
		{
			string[] lines = Device.Screen ().Split ('\n');
			// A checked category shows its checkmark on the line right after its name. The range
			// stops one line short, so i + 1 stays inside the dump.
			return Enumerable.Range (0, lines.Length - 1).Where (i => lines [i].Contains ("tvCategoryName") && lines [i + 1].Contains ("ivCheckmark"))
				.Select (i => Text ("tvCategoryName", lines [i])).ToArray ();
		}

		/// <summary>Waits for the evaluation's values to be revealed; the ones still not shown, or "".</summary>
		static string Missing (params string[] shown)
		{
			// The last value is waited for, up to 5.5 s, and taken to be revealed last. The ones
			// still missing are then joined with commas.
			Device.WaitFor (shown.Last (), 5500);
			string s = Device.Screen ();
			return string.Join (", ", shown.Where (x => !s.Contains (x)));
		}

		#endregion
	}
}
