// Stand-in for Enterprise Architect's Package (the host program, not available here).
namespace EA
{
    public class Package
    {
        public int PackageID { get; set; }
        public string PackageGUID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; }
        public bool IsModel { get; set; }
        // The element that carries the package's tagged values.
        public Element Element { get; set; } = new Element();

        // Changes are made in memory, so there is nothing more to store.
        public bool Update() => true;
    }
}
