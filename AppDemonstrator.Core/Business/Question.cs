using System.Collections.Generic;
using AppDemonstrator.Core.Business.Contracts;
using SQLite;

namespace AppDemonstrator.Core.Business
{
    public class Question : BusinessEntityBase
    {
        public int Nr { get; set; }
        public string QuestionText { get; set; }
        public int BundleId { get; set; }
        /// <summary>
        /// 1-based position of the correct answer in Answers.
        /// </summary>
        public int CorrectAnswer { get; set; }
        public QuestionType Type { get; set; }
        public int TimesAnsweredCorrect { get; set; }
        public int TimesAnsweredWrong { get; set; }
        public int LastDuration { get; set; }
        public bool IsTemp { get; set; }

        [Ignore]
        public List<Answer> Answers { get; set; }

        public Question()
        {
            Answers = new List<Answer>();
        }

        /// <summary>
        /// Copies all fields. The copy gets its own Answers list holding the same Answer objects,
        /// so reordering the copy's list leaves the original's order alone.
        /// </summary>
        public Question(Question other)
        {
            Id = other.Id;
            Nr = other.Nr;
            QuestionText = other.QuestionText;
            BundleId = other.BundleId;
            CorrectAnswer = other.CorrectAnswer;
            Type = other.Type;
            TimesAnsweredCorrect = other.TimesAnsweredCorrect;
            TimesAnsweredWrong = other.TimesAnsweredWrong;
            LastDuration = other.LastDuration;
            IsTemp = other.IsTemp;
            Answers = new List<Answer>(other.Answers);
        }
    }
}
