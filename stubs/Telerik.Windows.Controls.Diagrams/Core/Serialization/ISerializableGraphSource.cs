// Stand-in for Telerik UI for WPF: the graph source side of copy and paste (Telerik.Windows.Diagrams.Core.Serialization).
namespace Telerik.Windows.Diagrams.Core.Serialization
{
    /// <summary>
    /// Writes nodes and links into SerializationInfo entries and makes new ones from them; the diagram's
    /// Copy, Cut and Paste go through it.
    /// </summary>
    public interface ISerializableGraphSource
    {
        void SerializeNode(object node, SerializationInfo info);

        void SerializeLink(ILink link, SerializationInfo info);

        object DeserializeNode(IShape shape, SerializationInfo info);

        ILink DeserializeLink(IConnection connection, SerializationInfo info);
    }
}
