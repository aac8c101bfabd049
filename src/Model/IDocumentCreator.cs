using System.IO;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Creates project files: a new one of a given file version, or one read from a stream.
    /// </summary>
    public interface IDocumentCreator
    {
        DiagramFile CreateDiagramFile(string fileVersion);

        DiagramFile LoadDiagramFile(Stream fileStream);
    }
}
