/*
 * NVR node view model; its type alone selects the NvrProperty serializer.
 */
using System.Xml.Serialization;

namespace NetworkDesignTool.ViewModel
{
    public class NvrNodeViewModel : ImageNodeViewModel
    {
        public NvrNodeViewModel()
        {
        }
    }
}
