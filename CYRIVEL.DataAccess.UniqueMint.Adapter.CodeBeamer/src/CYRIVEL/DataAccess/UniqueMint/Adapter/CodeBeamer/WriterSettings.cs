/*
 * Holds the codebeamer writer's options. Every property is settable. WriteNavigationLinks starts
 * true, and the others start as null or zero until assigned.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
    public class WriterSettings
    {
        public IDictionary<string, string> EaGuidToCbIdDictionary { get; set; }
        public string ConnectionStringOfRelatedEaModel { get; set; }
        public CodebeamerAttachments EaDiagramAttachments { get; set; }
        public int ObsoleteItemsCodebeamerId { get; set; }
        public string ObsoleteItemsCodebeamerName { get; set; }
        public string DiagramImagesFolderPath { get; set; }
        public bool WriteNavigationLinks { get; set; } = true;
    }
}
