// Stand-in for Enterprise Architect's Element (the host program, not available here).
namespace EA
{
    public class Element
    {
        public int ElementID { get; set; }
        public string ElementGUID { get; set; }
        public bool Locked { get; set; }
        public bool IsComposite { get; set; }
        public object CompositeDiagram { get; set; }
        public Collection TaggedValues { get; } =
            new Collection((name, type) => new TaggedValue { Name = name, Value = type }, item => ((TaggedValue)item).Name);
    }
}
