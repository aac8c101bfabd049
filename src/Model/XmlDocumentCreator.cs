/*
 * Creates and loads versioned diagram files from XML. Loading makes two passes over the same
 * stream: a forward scan for the FileVersion element, then a rewind and a full XmlSerializer read
 * into the class that matches that version. Only versions 1.0.0 and 1.1.0 load; any other version,
 * a missing one, or a failed read gives null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace NetworkDesignTool.Model
{
    public class XmlDocumentCreator : IDocumentCreator
    {
        public DiagramFile CreateDiagramFile(string fileVersion)
        {
            // Only an exact 1.1.0 picks the newer class; any other string, null included, falls
            // back to XmlFileVersion_100.
            if (fileVersion == "1.1.0")
            {
                return new XmlFileVersion_110();
            }
            else
            {
                return new XmlFileVersion_100();
            }
        }

        public DiagramFile LoadDiagramFile(Stream fileStream)
        {
            DiagramFile file = null;
            string version = null;

            using (var reader = System.Xml.XmlReader.Create(fileStream))
            {
                reader.MoveToContent();

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "FileVersion")
                        {
                            var xElement = XElement.ReadFrom(reader) as XElement;
                            
                            if (xElement == null)
                            {
                                break;
                            }

                            version = xElement.Value;

                            break;
                        }
                        else if (reader.Depth > 1)
                        {
                            break;
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(version))
            {
                return null;
            }

            // Rewinds for the second pass, so the stream must be seekable. Disposing the
            // StreamReader below closes the caller's stream on every return.
            fileStream.Position = 0;

            XmlSerializer serializer = null;
            var streamReader = new StreamReader(fileStream);

            using (streamReader)
            {

                try
                {
                    if (version == "1.0.0")
                    {
                        serializer = new XmlSerializer(typeof(XmlFileVersion_100));
                        file = serializer.Deserialize(streamReader) as XmlFileVersion_100;
                    }
                    else if (version == "1.1.0")
                    {
                        serializer = new XmlSerializer(typeof(XmlFileVersion_110));
                        file = serializer.Deserialize(streamReader) as XmlFileVersion_110;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception e)
                {
                    // The exception is only traced; file stays null, so the caller gets null.
                    System.Diagnostics.Trace.WriteLine("Loading project file failed: " + e.Message);
                }

                return file;
            }
        }
    }
}
