/*
 * Diagram node for an external device; its constructor only runs the image-node defaults and sets
 * no device property.
 */
namespace NetworkDesignTool.ViewModel
{
    using NetworkDesignTool.Model;
    using NetworkDesignTool.Common.DataType;
    public class ExternalNodeViewModel : ImageNodeViewModel
    {
        public ExternalNodeViewModel() : base()
        {

        }
    }
}
