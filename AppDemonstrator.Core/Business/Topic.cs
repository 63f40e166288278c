/*
 * A stored topic with name and description, tied to a category through CategoryId.
 */
using AppDemonstrator.Core.Business.Contracts;

namespace AppDemonstrator.Core.Business
{
    public class Topic : BusinessEntityBase
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int CategoryId { get; set; }
    }
}
