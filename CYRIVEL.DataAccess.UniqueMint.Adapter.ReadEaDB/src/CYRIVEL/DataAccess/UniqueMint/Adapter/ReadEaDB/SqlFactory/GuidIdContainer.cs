// This is a temporary class to receive results from UNION statements
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    public class GuidIdContainer
    {
        public GuidIdContainer()
        {
            
        }
        /// <summary>
        /// Seeds Guid and Guid1 with the same value and sets Guid1Id to empty. Guid2 and Guid2Id
        /// stay null.
        /// </summary>
        public GuidIdContainer(string guid)
        {
            Guid = guid;
            Guid1 = guid;
            Guid1Id = string.Empty;
        }

        public string Guid { get; set; }
        public string Guid1 { get; set; }
        public string Guid2 { get; set; }

        public string Guid1Id { get; set; }
        public string Guid2Id { get; set; }

        /// <summary>
        /// Returns Guid only, which is null after the parameterless constructor until it is
        /// assigned.
        /// </summary>
        public override string ToString()
        {
            return Guid;
        }
    }
}
