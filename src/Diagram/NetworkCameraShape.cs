/*
 * Node shape that sets its default style key to its own type, so the style keyed to this class
 * applies.
 */
using Telerik.Windows.Controls.Diagrams;

namespace NetworkDesignTool.Diagram
{
    class NetworkCameraShape : NodeShapeBase
    {
        public NetworkCameraShape():base()
        {
            this.DefaultStyleKey = typeof(NetworkCameraShape);
        }
    }
}
