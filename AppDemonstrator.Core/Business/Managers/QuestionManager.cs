/*
 * Passes question lookups unchanged to QuestionDatabase: one question by id, or a given count of
 * random questions, optionally limited to the listed topics.
 */
using System.Collections.Generic;
using AppDemonstrator.Core.Data;

namespace AppDemonstrator.Core.Business.Managers
{
    public static class QuestionManager
    {
        public static Question GetQuestion(int id)
        {
            return QuestionDatabase.GetQuestion(id);
        }

        public static List<Question> GetRandomQuestions(int count)
        {
            return QuestionDatabase.GetRandomQuestions(count);
        }

        public static List<Question> GetRandomQuestions(List<Topic> topics, int count)
        {
            return QuestionDatabase.GetRandomQuestions(topics, count);
        }
    }
}
