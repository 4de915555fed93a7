/*
 * Carries the diagram id and image file path that SaveDiagram passes to ImageSaved subscribers.
 */
namespace AppLocations
{
    class ImageSavedArgs
    {
        public int DiagramId { get; }
        public string Filename { get; }

        public ImageSavedArgs(int diagramId, string filename)
        {
            DiagramId = diagramId;
            Filename = filename;
        }
    }
}
