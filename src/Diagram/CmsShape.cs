/*
 * Declares a diagram shape class that adds nothing to its Telerik base shape.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;

namespace NetworkDesignTool.Diagram
{
    class CmsShape : RadDiagramShapeBase
    {
        public CmsShape(): base()
        {

        }
    }
}
