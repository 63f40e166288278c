/*
 * Stores one answer text, linked to its question by QuestionId.
 */
using AppDemonstrator.Core.Business.Contracts;

namespace AppDemonstrator.Core.Business
{
    public class Answer : BusinessEntityBase
    {
        public string AnswerText { get; set; }
        public int QuestionId { get; set; }
    }
}
