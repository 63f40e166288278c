using AppDemonstrator.Core.Business.Contracts;
using SQLite;

namespace AppDemonstrator.Core.Business
{
    public class Category : BusinessEntityBase
    {
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Selection state of the topic selection screen; not stored.
        /// </summary>
        [Ignore]
        public bool IsSelected { get; set; }
    }
}
