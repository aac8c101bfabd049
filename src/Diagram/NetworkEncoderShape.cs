/*
 * Diagram shape type that adds no members to its Telerik base.
 */
using Telerik.Windows.Controls.Diagrams;

namespace NetworkDesignTool.Diagram
{
    class NetworkEncoderShape : RadDiagramShapeBase
    {
        public NetworkEncoderShape(): base()
        {

        }
    }
}
