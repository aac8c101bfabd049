/*
 * Diagram shape type whose constructor only calls the Telerik base.
 */
using Telerik.Windows.Controls.Diagrams;

namespace NetworkDesignTool.Diagram
{
    class EncoderShape : RadDiagramShapeBase
    {
        public EncoderShape()
            : base()
        {

        }
    }
}
