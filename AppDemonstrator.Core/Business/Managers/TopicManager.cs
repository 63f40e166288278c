/*
 * Forwards both reads unchanged to QuestionDatabase, one for the categories and one for the topics
 * of a given Category.
 */
using System.Collections.Generic;
using AppDemonstrator.Core.Data;

namespace AppDemonstrator.Core.Business.Managers
{
    public static class TopicManager
    {
        public static List<Category> GetAllCategories()
        {
            return QuestionDatabase.GetAllCategories();
        }

        public static List<Topic> GetTopicsOfCategory(Category category)
        {
            return QuestionDatabase.GetTopicsOfCategory(category);
        }
    }
}
