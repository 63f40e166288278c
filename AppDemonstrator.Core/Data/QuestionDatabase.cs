using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AppDemonstrator.Core.Business;
using AppDemonstrator.Core.Business.Contracts;
using AppDemonstrator.Core.Misc;
using SQLite;

namespace AppDemonstrator.Core.Data
{
    public class QuestionDatabase : SQLiteConnection
    {
        // The file name of the db
        public const string DB_NAME = "appdemo.sqlite";

        /// <summary>
        /// The single shared connection. Every public static member works through it, so all access
        /// goes through the same database file.
        /// </summary>
        protected static QuestionDatabase me = null;
        /// <summary>
        /// C# lock is reentrant for the same thread, so the locked methods can call each other (for
        /// example, a delete calling the deletes of its children) without blocking themselves.
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// Runs once, before the first use of any static member, so the five tables exist before
        /// any query below is made.
        /// </summary>
        static QuestionDatabase() 
        {
            // Get the path to be used for the db
            string path = DatabaseFilePath();

            // Create the db
            me = new QuestionDatabase(path);

            // Create tables
            me.CreateTable<Category>();
            me.CreateTable<Topic>();
            me.CreateTable<QuestionBundle>();
            me.CreateTable<Question>();
            me.CreateTable<Answer>();
        }

        protected QuestionDatabase(string path) : base(path)
        {
        }

        public static string DatabaseFilePath()
        {
            // Get the folder of the app where data will be stored
            string dataDir = DataManager.GetDataDir();

            // Combine the path of the db with the name of the db
            return Path.Combine(dataDir, DB_NAME);
        }

        #region Common methods

        public static List<T> GetItems<T>() where T : BusinessEntityBase, new()
        {
            lock (locker)
            {
                return me.Table<T>().ToList();
            }
        }

        public static T GetItem<T>(int id) where T : BusinessEntityBase, new()
        {
            lock (locker)
            {
                // Returns null when no row has this id. Callers such as ExistsItem rely on that.
                return me.Table<T>().FirstOrDefault(x => x.Id == id);
            }
        }

        public static bool ExistsItem<T>(int id) where T : BusinessEntityBase, new()
        {
            lock (locker)
            {
                return (GetItem<T>(id) != null);
            }
        }

        public static int CreateItem<T>(T item) where T : BusinessEntityBase
        {
            lock (locker)
            {
                // SQLite-net Insert returns the number of rows added, not the new id; the
                // generated id is set on the item itself.
                return me.Insert(item);
            }
        }

        public static int UpdateItem<T>(T item) where T : BusinessEntityBase
        {
            lock (locker)
            {
                me.Update(item);
                // Returns the item's own id so that callers get an id back from either path of a
                // save.
                return item.Id;
            }
        }

        public static int SaveItem<T>(T item) where T : BusinessEntityBase
        {
            lock (locker)
            {
                // An Id of 0 marks an item that has not been stored yet, so it is inserted; any
                // other id is treated as an existing row and updated.
                if (item.Id != 0)
                {
                    me.Update(item);
                    return item.Id;
                }
                else
                {
                    // Insert returns the number of rows added; the new id is set on the item.
                    me.Insert(item);
                    return item.Id;
                }
            }
        }

        public static int DeleteItem<T>(int id) where T : BusinessEntityBase, new()
        {
            lock (locker)
            {
                // Deleting goes by primary key only, so the id alone identifies the row.
                return me.Delete<T>(id);
            }
        }

        #endregion

        #region Category specific methods

        /// <summary>
        /// Saves a category into the database; if new it will do an insert, otherwise it will do an update.
        /// </summary>
        /// <param name="category">The category to save</param>
        public static void SaveCategory(Category category)
        {
            // The existence check and the write each take the lock on their own, rather than under
            // one lock held across both.
            if (ExistsItem<Category>(category.Id))
            {
                UpdateItem(category);
            }
            else
            {
                CreateItem(category);
            }
        }

        /// <summary>
        /// Deletes a specific category.
        /// </summary>
        /// <param name="category">The category that needs to be deleted</param>
        public static void DeleteCategory(Category category)
        {
            lock (locker)
            {
                // Topics, and through them bundles, questions and answers, are removed before the
                // category itself, so no rows are left pointing to a category that no longer
                // exists.
                DeleteTopicsOfCategory(category);
                DeleteItem<Category>(category.Id);
            }
        }

        /// <summary>
        /// Deletes a category if it is empty (does not contain any topics).
        /// </summary>
        /// <param name="category">The category to check (and delete if empty).</param>
        public static void DeleteCategoryIfEmpty(Category category)
        {
            lock (locker)
            {
                // The check and the delete run under one lock, so no topic is added between them
                // by another locked call.
                if (!CategoryHasTopics(category))
                {
                    DeleteCategory(category);
                }
            }
        }

        /// <summary>
        /// Returns a specific category based on the given id.
        /// </summary>
        /// <param name="id">The id of the category to get.</param>
        /// <returns>The resulting category.</returns>
        public static Category GetCategory(int id)
        {
            lock (locker)
            {
                return GetItem<Category>(id);
            }
        }

        /// <summary>
        /// Gets a complete list of all categories, sorted by name.
        /// </summary>
        /// <returns>A list of categories.</returns>
        public static List<Category> GetAllCategories()
        {
            lock (locker)
            {
                // Create a simple query
                string query = "SELECT Id, Name, Description FROM Category ORDER BY Name;";

                // Setup a command to exeucte the given query
                SQLiteCommand command = me.CreateCommand(query);

                // Execute the command and return the results as a Category list
                return command.ExecuteQuery<Category>();
            }
        }

        /// <summary>
        /// Indicates if the given category contains topics.
        /// </summary>
        /// <param name="category">The category to check.</param>
        /// <returns>True when the category contains topics, false otherwise.</returns>
        public static bool CategoryHasTopics(Category category)
        {
            lock (locker)
            {
                // Only ids are fetched, and the list is then counted to find out whether any topic
                // refers to this category.
                return me.Table<Topic>().Where(t => t.CategoryId == category.Id).Select(t => t.Id).ToList().Count > 0;
            }
        }

        /// <summary>
        /// Gets the number of topics that are present in the given category.
        /// </summary>
        /// <param name="category">The category to check.</param>
        /// <returns>A count with the number of topics</returns>
        public static int GetNumberOfTopicsInCategory(Category category)
        {
            lock (locker)
            {
                return me.Table<Topic>().Where(t => t.CategoryId == category.Id).Select(t => t.Id).ToList().Count;
            }
        }

        #endregion

        #region Topic specific methods

        /// <summary>
        /// Saves a topic into the database; if new it will do an insert, otherwise it will do an update.
        /// </summary>
        /// <param name="topic">The topic to save</param>
        public static void SaveTopic(Topic topic)
        {
            if (ExistsItem<Topic>(topic.Id))
            {
                UpdateItem(topic);
            }
            else
            {
                CreateItem(topic);
            }
        }

        /// <summary>
        /// Deletes a specific topic.
        /// </summary>
        /// <param name="topic">The topic to delete.</param>
        public static void DeleteTopic(Topic topic)
        {
            lock (locker)
            {
                // Bundles are removed first; each bundle in turn removes its questions and their
                // answers before the topic row goes.
                DeleteBundlesOfTopic(topic);
                DeleteItem<Topic>(topic.Id);
            }
        }

        /// <summary>
        /// Deletes all the topics that are in the given category.
        /// </summary>
        /// <param name="category">The category to delete the topics for.</param>
        public static void DeleteTopicsOfCategory(Category category)
        {
            lock (locker)
            {
                // For every topic we have in the database for this category, delete it
                List<Topic> topics = GetTopicsOfCategory(category);
                foreach (Topic topic in topics)
                {
                    DeleteTopic(topic);
                }
            }
        }

        /// <summary>
        /// Deletes a topic if it is empty (does not contain any bundles).
        /// </summary>
        /// <param name="topic">The topic to check (and delete if empty).</param>
        public static void DeleteTopicIfEmpty(Topic topic)
        {
            lock (locker)
            {
                if (!TopicHasBundles(topic))
                {
                    DeleteTopic(topic);
                }
            }
        }

        /// <summary>
        /// Returns a specific topic based on the given id.
        /// </summary>
        /// <param name="id">The id of the topic to get.</param>
        /// <returns>The resulting topic.</returns>
        public static Topic GetTopic(int id)
        {
            lock (locker)
            {
                return GetItem<Topic>(id);
            }
        }

        /// <summary>
        /// Gets a complete list of all topics.
        /// </summary>
        /// <returns>A list of topics.</returns>
        public static List<Topic> GetAllTopics()
        {
            lock (locker)
            {
                return GetItems<Topic>();
            }
        }

        /// <summary>
        /// Gets a list of all topics in a certain category.
        /// </summary>
        /// <param name="category">The category that has the needed topics.</param>
        /// <returns>A list of topics.</returns>
        public static List<Topic> GetTopicsOfCategory(Category category)
        {
            lock (locker)
            {
                // Create a simple query
                string query = "SELECT Id, Name, Description, CategoryId FROM Topic WHERE CategoryId = ?;";

                // Setup a command to exeucte the given query
                SQLiteCommand command = me.CreateCommand(query, category.Id);

                // Execute the command and return the results as a Topic list
                return command.ExecuteQuery<Topic>();
            }
        }

        /// <summary>
        /// Indicates if the given topic contains bundles.
        /// </summary>
        /// <param name="topic">The topic to check.</param>
        /// <returns>True when the topic contains bundles, false otherwise.</returns>
        public static bool TopicHasBundles(Topic topic)
        {
            lock (locker)
            {
                return me.Table<QuestionBundle>().Where(b => b.TopicId == topic.Id).Select(b => b.Id).ToList().Count > 0;
            }
        }

        #endregion

        #region Bundle specific methods

        /// <summary>
        /// Saves a bundle into the database; if new it will do an insert, otherwise it will do an update.
        /// </summary>
        /// <param name="bundle">The bundle to save</param>
        public static void SaveBundle(QuestionBundle bundle)
        {
            if (ExistsItem<QuestionBundle>(bundle.Id))
            {
                UpdateItem(bundle);
            }
            else
            {
                CreateItem(bundle);
            }
        }

        /// <summary>
        /// Deletes a specific bundle.
        /// </summary>
        /// <param name="bundle">The bundle to delete.</param>
        public static void DeleteBundle(QuestionBundle bundle)
        {
            lock (locker)
            {
                // Questions, and then their answers, are deleted before the bundle row.
                DeleteQuestionsOfBundle(bundle);
                DeleteItem<QuestionBundle>(bundle.Id);
            }
        }

        /// <summary>
        /// Deletes a temporary specific bundle.
        /// </summary>
        /// <param name="bundle">The bundle to delete.</param>
        public static void DeleteTemporaryBundle(QuestionBundle bundle)
        {
            lock (locker)
            {
                // Delete the bundle and all the temporary questions
                DeleteItem<QuestionBundle>(bundle.Id);
                // Removes every question flagged IsTemp, from any bundle, not just the questions
                // of this bundle.
                DeleteTemporaryQuestions();
            }
        }

        /// <summary>
        /// Deletes all the bundles that are in the given topic.
        /// </summary>
        /// <param name="topic">The topic to delete the bundles for.</param>
        public static void DeleteBundlesOfTopic(Topic topic)
        {
            lock (locker)
            {
                // For every bundle we have in the database for this topic, delete it
                List<QuestionBundle> bundles = me.Table<QuestionBundle>().Where(b => b.TopicId == topic.Id).ToList();
                foreach (QuestionBundle bundle in bundles)
                {
                    DeleteBundle(bundle);
                }
            }
        }

        /// <summary>
        /// Returns a specific bundle based on the given id.
        /// </summary>
        /// <param name="id">The id of the bundle to get.</param>
        /// <returns>The resulting bundle.</returns>
        public static QuestionBundle GetBundle(int id)
        {
            lock (locker)
            {
                return GetItem<QuestionBundle>(id);
            }
        }

        /// <summary>
        /// Gets a complete list of all bundles.
        /// </summary>
        /// <returns>A list of bundles.</returns>
        public static List<QuestionBundle> GetAllBundles()
        {
            lock (locker)
            {
                return GetItems<QuestionBundle>();
            }
        }

        /// <summary>
        /// Gets a list of all bundles in a certain topic.
        /// </summary>
        /// <param name="topic">The topic that has the needed bundles.</param>
        /// <returns>A list of bundles.</returns>
        public static List<QuestionBundle> GetBundlesOfTopic(Topic topic)
        {
            lock (locker)
            {
                return me.Table<QuestionBundle>().Where(b => b.TopicId == topic.Id).ToList();
            }
        }

        #endregion

        #region Question specific methods

        /// <summary>
        /// Saves a question (and its answers) into the database; if new it will do an insert, otherwise it will do an update.
        /// </summary>
        /// <param name="question">The question to save</param>
        public static void SaveQuestion(Question question)
        {
            if (ExistsItem<Question>(question.Id))
            {
                UpdateItem(question);
                // Answers are saved after the question on both paths. Each answer is inserted or
                // updated on its own, based on its own id; answers that are no longer in the list
                // are not removed.
                foreach (Answer answer in question.Answers)
                {
                    SaveAnswer(answer);
                }
            }
            else
            {
                CreateItem(question);
                foreach (Answer answer in question.Answers)
                {
                    // The new question's id is known only now that it is inserted.
                    answer.QuestionId = question.Id;
                    SaveAnswer(answer);
                }
            }
        }

        /// <summary>
        /// Deletes a specific question.
        /// </summary>
        /// <param name="question">The question to delete.</param>
        public static void DeleteQuestion(Question question)
        {
            lock (locker)
            {
                // Answers go first so none are left with a QuestionId whose question has been
                // deleted.
                DeleteAnswersOfQuestion(question);
                DeleteItem<Question>(question.Id);
            }
        }

        /// <summary>
        /// Deletes all the questions that are in the given bundle.
        /// </summary>
        /// <param name="bundle">The bundle to delete the questions for.</param>
        public static void DeleteQuestionsOfBundle(QuestionBundle bundle)
        {
            lock (locker)
            {
                // For every question we have in the database for this bundle, delete it
                List<Question> questions = me.Table<Question>().Where(q => q.BundleId == bundle.Id).ToList();
                foreach (Question question in questions)
                {
                    DeleteQuestion(question);
                }
            }
        }

        /// <summary>
        /// Deletes all temporary questions.
        /// </summary>
        public static void DeleteTemporaryQuestions()
        {
            lock (locker)
            {
                // The answers of the temporary questions go first, so none are left behind.
                me.CreateCommand("DELETE FROM answer WHERE QuestionId IN (SELECT Id FROM question WHERE IsTemp = 1);").ExecuteNonQuery();

                // Raw SQL matches the flag directly, so only rows where IsTemp is stored as 1 are
                // removed.
                string query = "DELETE FROM question WHERE IsTemp = 1;";

                SQLiteCommand command = me.CreateCommand(query);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a specific question based on the given id.
        /// </summary>
        /// <param name="id">The id of the question to get.</param>
        /// <returns>The resulting question.</returns>
        public static Question GetQuestion(int id)
        {
            lock (locker)
            {
                Question question = GetItem<Question>(id);
                // Answers are attached only when the question exists; an unknown id returns null.
                if (question != null)
                {
                    question.Answers = GetAnswersOfQuestion(question);
                }

                return question;
            }
        }

        /// <summary>
        /// Gets a complete list of all questions (and their answers), sorted by id.
        /// </summary>
        /// <returns>A list of questions.</returns>
        public static List<Question> GetAllQuestions()
        {
            lock (locker)
            {
                // Create a simple query
                string query = "SELECT question.Id, question.Nr, question.QuestionText, question.BundleId, question.CorrectAnswer, question.Type, question.TimesAnsweredCorrect, question.TimesAnsweredWrong, question.LastDuration FROM Question ORDER BY id ASC;";

                // Setup a command to execute the given query
                SQLiteCommand command = me.CreateCommand(query);

                // Execute the command and return the results as a Question list
                List<Question> questions = command.ExecuteQuery<Question>();
                foreach (Question question in questions)
                {
                    question.Answers = GetAnswersOfQuestion(question);
                }

                return questions;
            }
        }

        /// <summary>
        /// Gets a list of all questions (and their answers), sorted by nr, in a certain bundle.
        /// </summary>
        /// <param name="bundle">The bundle that has the needed questions.</param>
        /// <returns>A list of questions.</returns>
        public static List<Question> GetQuestionsOfBundle(QuestionBundle bundle)
        {
            lock (locker)
            {
                // Get the questions from the database
                List<Question> questions = me.Table<Question>().Where(q => q.BundleId == bundle.Id).OrderBy(q => q.Nr).ToList();

                // For every question we have in the database for this bundle, get its answers
                foreach (Question question in questions)
                {
                    question.Answers = GetAnswersOfQuestion(question);
                }

                return questions;
            }
        }

        /// <summary>
        /// Selects a given amount of questions at random.
        /// </summary>
        /// <returns>A list of questions.</returns>
        public static List<Question> GetRandomQuestions(int count)
        {
            lock (locker)
            {
                // Get the ids of the questions in the db; after deletes they no longer run from 1 to the count
                string query = "SELECT Id FROM question;";
                SQLiteCommand command = me.CreateCommand(query);
                List<int> questionIds = command.ExecuteQueryScalars<int>().ToList();
                int numberOfQuestions = questionIds.Count;

                // Determine a list of question ids, at most as many as there are
                string idList = "";
                for (int i = 0; i < count && i < numberOfQuestions; i++)
                {
                    // Determine a random question nr, while making sure it isn't already in the list of ids
                    int randomNr = questionIds[Randomizer.RandomNr(0, numberOfQuestions)];
                    // The leading comma makes every id in the list sit between two commas. For
                    // example, a list of "12,3," is checked as ",12,3,", where ",3," matches but ",2,"
                    // does not, so 2 is not mistaken for the tail of 12.
                    while (("," + idList).Contains("," + randomNr + ","))
                    {
                        randomNr = questionIds[Randomizer.RandomNr(0, numberOfQuestions)];
                    }
                    // Each id is stored with a trailing comma so the containment check above always
                    // has a closing comma to match.
                    idList += randomNr + ",";
                }

                // Make sure to cut of last character
                idList = idList.TrimEnd(',');

                // Create a simple query
                query = "SELECT * FROM question WHERE id IN ({0});";
                query = String.Format(query, idList);

                // Setup a command to execute the given query
                command = me.CreateCommand(query);

                // Execute the command and return the results as a Question list
                List<Question> questions = command.ExecuteQuery<Question>();

                foreach (Question question in questions)
                {
                    // Answers are loaded separately for each returned question.
                    question.Answers = GetAnswersOfQuestion(question);
                }
                return questions;
            }
        }

        /// <summary>
        /// Selects a given amount of questions at random, based on the list of topics given.
        /// </summary>
        /// <param name="count">The numbers of questions we need.</param>
        /// <param name="topics">The topics to retrieve questions for.</param>
        /// <returns></returns>
        public static List<Question> GetRandomQuestions(List<Topic> topics, int count)
        {
            lock (locker)
            {
                // Create a simple query
                string query = "SELECT question.Id, question.Nr, question.QuestionText, question.BundleId, question.CorrectAnswer, question.Type, question.TimesAnsweredCorrect, question.TimesAnsweredWrong, question.LastDuration FROM topic JOIN questionbundle ON TopicId = topic.Id JOIN question ON BundleId = questionbundle.Id WHERE topic.Id IN ({0}) ORDER BY RANDOM() LIMIT ?;";

                // Only the order of the ids in the IN list changes here; the result set depends on
                // the topic ids alone.
                List<Topic> shuffledTopics = Randomizer.Shuffle<Topic>(topics);
                string topicIds = "";

                foreach (Topic topic in shuffledTopics)
                {
                    topicIds += topic.Id + ",";
                }

                // Make sure to cut of last character
                topicIds = topicIds.TrimEnd(',');

                // Topic.Id is an int, so only digits and commas go into the query text.
                query = String.Format(query, topicIds);

                // Setup a command to execute the given query
                SQLiteCommand command = me.CreateCommand(query, count);

                // Execute the command and return the results as a Question list
                List<Question> questions = command.ExecuteQuery<Question>();

                // Answers are not part of the question row, so each question costs one extra query
                // to fill them in.
                foreach (Question question in questions)
                {
                    question.Answers = GetAnswersOfQuestion(question);
                }
                return questions;
            }
        }

        #endregion

        #region Answer specific methods

        private static void SaveAnswer(Answer answer)
        {
            // Answers follow the same rule as the other save methods: an existing id means update,
            // otherwise insert.
            if (ExistsItem<Answer>(answer.Id))
            {
                UpdateItem(answer);
            }
            else
            {
                CreateItem(answer);
            }
        }

        private static void DeleteAnswer(Answer answer)
        {
            lock (locker)
            {
                DeleteItem<Answer>(answer.Id);
            }
        }

        private static void DeleteAnswersOfQuestion(Question question)
        {
            lock (locker)
            {
                // For every answer we have in the database for this question, delete it
                List<Answer> answers = GetAnswersOfQuestion(question);
                foreach (Answer answer in answers)
                {
                    DeleteAnswer(answer);
                }
            }
        }

        /// <summary>
        /// Gets a list of all answers of a certain question.
        /// </summary>
        /// <returns>A list of answers.</returns>
        private static List<Answer> GetAnswersOfQuestion(Question question)
        {
            lock (locker)
            {
                // Create a simple query
                string query = "SELECT Id, AnswerText, QuestionId FROM Answer WHERE QuestionId = ?;";

                // Setup a command to exeucte the given query
                SQLiteCommand command = me.CreateCommand(query, question.Id);

                // Execute the command and return the results as an Answer list
                return command.ExecuteQuery<Answer>();
            }
        }

        #endregion
    }
}
