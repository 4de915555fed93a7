// Stand-in for Enterprise Architect's Diagram (the host program, not available here).
using System;

namespace EA
{
    public class Diagram
    {
        public int DiagramID { get; set; }
        public string DiagramGUID { get; set; }
        public int PackageID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public string Type { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
