/*
 * Exercises the core layer without any screen: QuestionDatabase saves, lookups, sorting, cascading
 * deletes and random draws, the AppDemoManager score rules and thousands format, the saving and
 * loading of player data, and the Utils encryption round trip. All tests share one static database
 * and the static AppDemoManager state. Each database test therefore creates its own category under
 * a name made unique with a Guid, and deletes that category at the end. The player data test
 * points HOME at an empty temporary folder. Its finally block restores HOME and reloads, so later
 * tests see the player data of the real home again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Business;
using AppDemonstrator.Core.Data;
using AppDemonstrator.Core.Misc;
using Xunit;

namespace AppDemonstrator.Tests
{
	public class CoreTests
	{
		// Each test builds its own rows under a fresh category, since the database file may be replaced between tests.
		static Category NewCategory (string name)
		{
			// Later helpers read category.Id right after this call, so SaveCategory must fill in
			// the id of a new row.
			var category = new Category { Name = name, Description = "Testkategorie" };
			QuestionDatabase.SaveCategory (category);
			return category;
		}

		static Topic NewTopic (Category category)
		{
			var topic = new Topic { Name = "Thema " + category.Name, CategoryId = category.Id };
			QuestionDatabase.SaveTopic (topic);
			return topic;
		}

		static QuestionBundle NewBundle (Topic topic)
		{
			var bundle = new QuestionBundle { TopicId = topic.Id };
			QuestionDatabase.SaveBundle (bundle);
			return bundle;
		}

		/// <summary>Inserts a new question with two answers.</summary>
		static Question NewQuestion (QuestionBundle bundle, int nr, bool isTemp = false)
		{
			// CorrectAnswer is 1-based and points at the second answer. For nr 3 this stores
			// "Frage 3" with answers "A3" and "B3", and "B3" is the right one.
			var question = new Question { Nr = nr, QuestionText = "Frage " + nr, BundleId = bundle.Id, CorrectAnswer = 2, IsTemp = isTemp,
				Answers = new List<Answer> { new Answer { AnswerText = "A" + nr }, new Answer { AnswerText = "B" + nr } } };
			QuestionDatabase.SaveQuestion (question);
			return question;
		}

		[Fact]
		public void SaveAndUpdateQuestion_ThenDeleteCategoryRemovesEverythingBelow ()
		{
			Category category = NewCategory ("CoreTests Löschen " + Guid.NewGuid ());
			Topic topic = NewTopic (category);
			QuestionBundle bundle = NewBundle (topic);
			Question question = NewQuestion (bundle, 1);

			// Editing the text and the first answer and then saving the same object again takes
			// the update path. The stored answers must keep their order and count: "Neu", then the
			// untouched "B1".
			question.QuestionText = "Geändert";
			question.Answers[0].AnswerText = "Neu";
			QuestionDatabase.SaveQuestion (question);

			Question stored = QuestionDatabase.GetQuestion (question.Id);
			Assert.Equal ("Geändert", stored.QuestionText);
			Assert.Equal (2, stored.CorrectAnswer);
			Assert.Equal (new[] { "Neu", "B1" }, stored.Answers.Select (a => a.AnswerText));

			// One delete on the category must take away every topic, bundle, question and answer
			// below it, which the five lookups below check one by one.
			QuestionDatabase.DeleteCategory (category);

			Assert.Null (QuestionDatabase.GetCategory (category.Id));
			Assert.Null (QuestionDatabase.GetTopic (topic.Id));
			Assert.Null (QuestionDatabase.GetBundle (bundle.Id));
			Assert.Null (QuestionDatabase.GetQuestion (question.Id));
			// The answer ids come from the in-memory question, because the stored copy is gone by
			// now.
			Assert.All (question.Answers, a => Assert.Null (QuestionDatabase.GetItem<Answer> (a.Id)));
		}

		[Fact]
		public void ListsAreSortedAndRandomQuestionsComeOnlyFromTheGivenTopics ()
		{
			string prefix = "CoreTests Liste " + Guid.NewGuid () + " ";
			Category c = NewCategory (prefix + "C");
			Category a = NewCategory (prefix + "A");
			Category b = NewCategory (prefix + "B");
			// The categories were created in the order C, A, B, so their ids rise in that order.
			// The expected order a, b, c is therefore name order, not id order. The prefix filter
			// leaves out categories of the real data and of other tests.
			Assert.Equal (new[] { a.Id, b.Id, c.Id }, QuestionDatabase.GetAllCategories ().Where (x => x.Name.StartsWith (prefix)).Select (x => x.Id));

			QuestionBundle wanted = NewBundle (NewTopic (a));
			// The numbers are inserted as 3, 1, 2, so a list that comes back as 1, 2, 3 proves
			// sorting by Nr rather than insertion order.
			var wantedIds = new[] { NewQuestion (wanted, 3).Id, NewQuestion (wanted, 1).Id, NewQuestion (wanted, 2).Id };
			Topic otherTopic = NewTopic (b);
			// This question sits under another category's topic, and no draw from the topics of a
			// may return it.
			NewQuestion (NewBundle (otherTopic), 1);

			List<Question> ofBundle = QuestionDatabase.GetQuestionsOfBundle (wanted);
			Assert.Equal (new[] { 1, 2, 3 }, ofBundle.Select (q => q.Nr));
			Assert.All (ofBundle, q => Assert.Equal (new[] { "A" + q.Nr, "B" + q.Nr }, q.Answers.Select (x => x.AnswerText)));

			List<Topic> topics = QuestionDatabase.GetTopicsOfCategory (a);
			List<Question> two = QuestionDatabase.GetRandomQuestions (topics, 2);
			Assert.Equal (2, two.Count);
			Assert.All (two, q => Assert.Contains (q.Id, wantedIds));
			Assert.All (two, q => Assert.Equal (2, q.Answers.Count));
			// Asking for 10 when only 3 match gives exactly those 3, each once; the count is
			// capped at what exists.
			Assert.Equal (wantedIds.OrderBy (i => i), QuestionDatabase.GetRandomQuestions (topics, 10).Select (q => q.Id).OrderBy (i => i));

			foreach (Category x in new[] { a, b, c })
				QuestionDatabase.DeleteCategory (x);
		}

		[Fact]
		public void RandomQuestionsAreDrawnFromTheStoredIds_AtMostAllOfThem ()
		{
			Category category = NewCategory ("CoreTests Zufall " + Guid.NewGuid ());
			QuestionBundle bundle = NewBundle (NewTopic (category));
			// The first of two new questions deleted: the ids no longer run 1..N, and the last is past N.
			QuestionDatabase.DeleteQuestion (NewQuestion (bundle, 1));
			NewQuestion (bundle, 2);
			// These are the ids of the whole database, not just of this category, because the
			// parameterless draw below spans all questions.
			int[] all = QuestionDatabase.GetAllQuestions ().Select (q => q.Id).OrderBy (i => i).ToArray ();

			// The draw runs on another task so that a loop which never ends fails after 10 s
			// instead of hanging the whole run. Result is read only after Wait returned true.
			Task<List<Question>> more = Task.Run (() => QuestionDatabase.GetRandomQuestions (all.Length + 5));
			Assert.True (more.Wait (10000), "GetRandomQuestions hangs when asked for more questions than there are");
			Assert.Equal (all, more.Result.Select (q => q.Id).OrderBy (i => i));
			QuestionDatabase.DeleteCategory (category);
		}

		[Fact]
		public void DeleteTemporaryBundleRemovesTheBundleAndTemporaryQuestions ()
		{
			Category category = NewCategory ("CoreTests Temporär " + Guid.NewGuid ());
			QuestionBundle bundle = NewBundle (NewTopic (category));
			Question temp = NewQuestion (bundle, 1, isTemp: true);
			Question kept = NewQuestion (bundle, 2);

			// Only the question marked IsTemp goes with the bundle. The kept question survives and
			// is removed later with the category.
			QuestionDatabase.DeleteTemporaryBundle (bundle);

			Assert.Null (QuestionDatabase.GetBundle (bundle.Id));
			Assert.Null (QuestionDatabase.GetQuestion (temp.Id));
			Assert.NotNull (QuestionDatabase.GetQuestion (kept.Id));
			QuestionDatabase.DeleteCategory (category);
		}

		[Fact]
		public void ScoreRules ()
		{
			// In both test modes the base score is 100 per right answer, so 7 gives 700; Learn
			// gives 0. Only TestSingle adds a bonus, 10 % of the base: 700 gives 70.
			Assert.Equal (0, AppDemoManager.CalculateBaseScore (AppMode.Learn, 7));
			Assert.Equal (700, AppDemoManager.CalculateBaseScore (AppMode.TestSingle, 7));
			Assert.Equal (700, AppDemoManager.CalculateBaseScore (AppMode.TestMulti, 7));
			Assert.Equal (70, AppDemoManager.CalculateBonus (AppMode.TestSingle, 700, 7));
			Assert.Equal (0, AppDemoManager.CalculateBonus (AppMode.Learn, 700, 7));
			Assert.Equal (0, AppDemoManager.CalculateBonus (AppMode.TestMulti, 700, 7));

			// Thousands are grouped with a dot: 12345 gives "12.345", and numbers under 1000 stay
			// bare.
			Assert.Equal ("0", AppDemoManager.FormatScore (0));
			Assert.Equal ("999", AppDemoManager.FormatScore (999));
			Assert.Equal ("12.345", AppDemoManager.FormatScore (12345));
			Assert.Equal ("1.000.000", AppDemoManager.FormatScore (1000000));
		}

		[Theory]
		[InlineData (6, 5, 90, 10, 600)]   // more correct answers win, however slow
		[InlineData (5, 6, 10, 90, 0)]     // fewer correct answers lose
		[InlineData (5, 5, 10, 90, 500)]   // tie: the shorter duration wins
		[InlineData (5, 5, 90, 10, 0)]     // tie: the longer duration loses
		[InlineData (5, 5, 50, 50, 0)]     // tie on both: no bonus
		public void MultiplayerBonusGoesToTheWinner (int correct, int opponentCorrect, int duration, int opponentDuration, int expected)
		{
			// The base passed in is 100 per right answer. The winner's bonus equals that base: 6
			// right against 5 gives 600, and a 5 to 5 tie won on duration 10 against 90 gives 500.
			// A loss, or a tie on both, gives 0.
			Assert.Equal (expected, AppDemoManager.CalculateBonusMulti (correct * 100, correct, opponentCorrect, duration, opponentDuration));
		}

		[Fact]
		public void PlayerDataSurvivesARestart ()
		{
			// Saved here so the finally block can put it back.
			string oldHome = Environment.GetEnvironmentVariable ("HOME");
			// A fresh home has no data folder and no player file yet.
			Environment.SetEnvironmentVariable ("HOME", Path.Combine (Path.GetTempPath (), "appdemo-core-" + Guid.NewGuid ().ToString ("N")));
			try {
				// With no player file, loading leaves the defaults: not registered, sound on,
				// terms not accepted, no last players, zero statistics.
				AppDemoManager.LoadPlayerData ();
				Assert.False (AppDemoManager.ThisPlayerInfo.IsRegistered);
				Assert.True (AppDemoManager.SoundOn);
				Assert.False (AppDemoManager.AGBAccepted);
				Assert.Empty (AppDemoManager.LastPlayer);
				Assert.Equal (0, AppDemoManager.StatsTestMulti.TotalAnswers);

				AppDemoManager.ThisPlayerInfo = new PlayerInfo { Id = 42, Nickname = "Hans", Email = "hans@example.de", Password = "geheim", Score = 1234 };
				AppDemoManager.AGBAccepted = true;
				AppDemoManager.SoundOn = false;
				AppDemoManager.StatsLearn.TotalAnswers = 10;
				AppDemoManager.StatsTestSingle.TotalCorrectAnswers = 4;
				AppDemoManager.StatsTestMulti.TotalAnswers = 3;
				// Saving a player whose Id is already in the list replaces that entry and moves it
				// to the end. Ids 7, 8, 7 therefore leave "Max", then "Erika2".
				AppDemoManager.SaveLastPlayer (new PlayerInfo { Id = 7, Nickname = "Erika" });
				AppDemoManager.SaveLastPlayer (new PlayerInfo { Id = 8, Nickname = "Max" });
				AppDemoManager.SaveLastPlayer (new PlayerInfo { Id = 7, Nickname = "Erika2" });
				AppDemoManager.SavePlayerData ();

				// Scrambling the in-memory values proves that the asserts after LoadPlayerData
				// read them from the file.
				AppDemoManager.ThisPlayerInfo.Score = 0;
				AppDemoManager.SoundOn = true;
				AppDemoManager.StatsLearn.TotalAnswers = 0;
				AppDemoManager.LastPlayer.Clear ();
				AppDemoManager.LoadPlayerData ();

				Assert.Equal (42, AppDemoManager.ThisPlayerInfo.Id);
				Assert.Equal ("Hans", AppDemoManager.ThisPlayerInfo.Nickname);
				Assert.Equal ("hans@example.de", AppDemoManager.ThisPlayerInfo.Email);
				Assert.Equal ("geheim", AppDemoManager.ThisPlayerInfo.Password);
				// The score 1234 is shown as "1.234".
				Assert.Equal ("1.234", AppDemoManager.GetScoreFormatted ());
				Assert.True (AppDemoManager.AGBAccepted);
				Assert.False (AppDemoManager.SoundOn);
				Assert.Equal (10, AppDemoManager.StatsLearn.TotalAnswers);
				Assert.Equal (4, AppDemoManager.StatsTestSingle.TotalCorrectAnswers);
				Assert.Equal (3, AppDemoManager.StatsTestMulti.TotalAnswers);
				Assert.Equal (new[] { "Max", "Erika2" }, AppDemoManager.LastPlayer.Select (p => p.Nickname));
			} finally {
				Environment.SetEnvironmentVariable ("HOME", oldHome);
				AppDemoManager.LoadPlayerData ();
			}
		}

		[Fact]
		public void EncryptedTextSurvivesTheUrlForm ()
		{
			bool sawPlus = false;
			// Sixty-four inputs of growing length, each including a non-ASCII character. This
			// makes a '+' in some cipher text likely, and the assert after the loop requires it.
			for (int i = 0; i < 64; i++) {
				string text = i + "|Spieler Jürgen|" + new string ('x', i);
				string encrypted = Utils.Encrypt (text);
				Assert.NotEqual (text, encrypted);
				sawPlus |= encrypted.Contains ('+');
				// A URL form reads a bare '+' as a space. Sending it as %2B and unescaping must
				// hand Decrypt exactly the cipher text, and so give back the original text.
				Assert.Equal (text, Utils.Decrypt (Uri.UnescapeDataString (encrypted.Replace ("+", "%2B"))));
			}
			Assert.True (sawPlus);
		}
	}
}
