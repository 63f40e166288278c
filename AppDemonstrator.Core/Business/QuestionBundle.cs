/*
 * A stored entity holding only its id and a TopicId reference.
 */
using AppDemonstrator.Core.Business.Contracts;

namespace AppDemonstrator.Core.Business
{
    public class QuestionBundle : BusinessEntityBase
    {
        public int TopicId { get; set; }
    }
}
