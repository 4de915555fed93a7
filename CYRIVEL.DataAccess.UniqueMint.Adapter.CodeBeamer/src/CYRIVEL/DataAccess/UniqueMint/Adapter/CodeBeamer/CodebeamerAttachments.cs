/*
 * Holds attachments keyed by id; the three-argument Add wraps parent id and markup and, like
 * Dictionary.Add, throws on a duplicate id.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
    public class CodebeamerAttachments : Dictionary<int, CodebeamerAttachment>
    {
        public void Add(int id, int ParentId, string Markup)
        {
            Add(id, new CodebeamerAttachment { ParentId = ParentId, Markup = Markup});
        }
    }
}
