using SQLite;

namespace AppDemonstrator.Core.Business.Contracts
{
    /// <summary>
    /// Base of every stored entity; the id is assigned by the database on insert.
    /// </summary>
    public abstract class BusinessEntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }
}
