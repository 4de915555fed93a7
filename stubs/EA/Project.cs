// Stand-in for Enterprise Architect's Project interface (the host program, not available here).
using System.IO;

namespace EA
{
    public class Project
    {
        private readonly Repository _repository;

        internal Project(Repository repository)
        {
            _repository = repository;
        }

        // The model lives in memory only, so there is nothing to reload.
        public void ReloadProject() { }

        // The stand-in cannot render a diagram: it writes the diagram's name and GUID as the image file.
        public bool PutDiagramImageToFile(string diagramGuid, string fileName, int fileType)
        {
            if (!(_repository.GetDiagramByGuid(diagramGuid) is Diagram diagram))
                return false;
            File.WriteAllText(fileName, diagram.Name + " " + diagram.DiagramGUID);
            return true;
        }
    }
}
