// Stand-in for Enterprise Architect's TaggedValue (the host program, not available here).
// Value is an object: the add-in stores numbers in it and reads it back through ToString().
namespace EA
{
    public class TaggedValue
    {
        public string Name { get; set; }
        public object Value { get; set; } = "";
        public string Notes { get; set; } = "";

        // Changes are made in memory, so there is nothing more to store.
        public bool Update() => true;
    }
}
