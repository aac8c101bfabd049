using Telerik.Windows.Controls.Diagrams;

namespace NetworkDesignTool.Diagram
{
    /// <summary>
    /// Diagram shape for an CALDAVIO node, with no added behaviour.
    /// </summary>
    class CaldavioShape : RadDiagramShapeBase
    {
        public CaldavioShape()
            : base()
        {

        }
    }
}
