/*
 * Pairs a block of markup with the id of its parent.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
    public class CodebeamerAttachment
    {
        public int ParentId { get; set; }
        public string Markup { get; set; }
    }
}
