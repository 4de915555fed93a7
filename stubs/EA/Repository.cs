// Stand-in for Enterprise Architect's automation Repository (the host program, not available here).
// A plain in-memory model: it holds the packages, elements and diagrams a run puts into it, the project
// browser's selection and the output tabs, with only the members the add-in and its framework call.
using System.Collections.Generic;
using System.Linq;

namespace EA
{
    public class Repository
    {
        private readonly Project _project;

        public Repository()
        {
            _project = new Project(this);
        }

        public string ConnectionString { get; set; }
        public int LibraryVersion { get; set; }
        public string EAEdition { get; set; }
        public string EAEditionEx { get; set; }

        // The model content and the project browser's selection (a Package or an Element, or null).
        public List<Package> Packages { get; } = new List<Package>();
        public List<Element> Elements { get; } = new List<Element>();
        public List<Diagram> Diagrams { get; } = new List<Diagram>();
        public object TreeSelection { get; set; }

        // Output tabs by name, each with its lines.
        public Dictionary<string, List<string>> OutputTabs { get; } = new Dictionary<string, List<string>>();

        public Package GetTreeSelectedPackage() => TreeSelection as Package;

        public object GetTreeSelectedObject() => TreeSelection;

        public ObjectType GetTreeSelectedItem(out object item)
        {
            item = TreeSelection;
            if (item is Package) return ObjectType.otPackage;
            if (item is Element) return ObjectType.otElement;
            return ObjectType.otNone;
        }

        public Package GetPackageByGuid(string guid) => Packages.FirstOrDefault(p => p.PackageGUID == guid);
        public Package GetPackageByID(int id) => Packages.FirstOrDefault(p => p.PackageID == id);
        public Element GetElementByGuid(string guid) => Elements.FirstOrDefault(e => e.ElementGUID == guid);
        public Element GetElementByID(int id) => Elements.FirstOrDefault(e => e.ElementID == id);
        public object GetDiagramByGuid(string guid) => Diagrams.FirstOrDefault(d => d.DiagramGUID == guid);

        public Project GetProjectInterface() => _project;

        // The model lives in memory only, so there is no view to reload, refresh or close.
        public void ReloadPackage(int packageId) { }
        public void RefreshModelView(int packageId) { }
        public void CloseDiagram(int diagramId) { }

        public void ShowInProjectView(object item)
        {
            TreeSelection = item;
        }

        public void CreateOutputTab(string name)
        {
            if (!OutputTabs.ContainsKey(name))
                OutputTabs[name] = new List<string>();
        }

        public void ClearOutput(string name)
        {
            if (OutputTabs.TryGetValue(name, out var lines))
                lines.Clear();
        }

        public void EnsureOutputVisible(string name)
        {
            CreateOutputTab(name);
        }

        public void WriteOutput(string name, string text, int id)
        {
            CreateOutputTab(name);
            OutputTabs[name].Add(text);
        }
    }
}
