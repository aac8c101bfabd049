/*
 * Holds one named diagram page as plain data: one collection per node view-model type, plus the
 * links between the nodes. The public parameterless constructor and settable properties let a
 * serializer create the page and fill each collection by property name.
 */
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool.Model
{
    public class DiagramPageVersion_110
    {
        // Page Name
        public string PageName { get; set; }

        // Device Container
        public Collection<CameraNodeViewModel> Cameras { get; set; }
        public Collection<EncoderNodeViewModel> Encoders { get; set; }
        public Collection<NvrNodeViewModel> Nvrs { get; set; }
        public Collection<CmsNodeViewModel> Cmss { get; set; }
        /// <summary>
        /// The property named Ssms holds CaldavioNodeViewModel items, so code that reads or writes
        /// those nodes must use this name.
        /// </summary>
        public Collection<CaldavioNodeViewModel> Ssms { get; set; }
        public Collection<SwitchNodeViewModel> Switchs { get; set; }
        public Collection<TextNodeViewModel> Texts { get; set; }
        public Collection<DvrNodeViewModel> Dvrs { get; set; }
        public Collection<AnalogCameraNodeViewModel> AnalogCameras { get; set; }
        public Collection<ExternalNodeViewModel> ExternalDevices { get; set; }

        // Link Container
        public Collection<LinkViewModel> Links { get; set; }


        /// <summary>
        /// Every collection starts empty, so a page with no nodes of some type has an empty
        /// collection instead of null, and callers can add items without checking first.
        /// </summary>
        public DiagramPageVersion_110()
        {
            Cameras = new Collection<CameraNodeViewModel>();
            Encoders = new Collection<EncoderNodeViewModel>();
            Nvrs = new Collection<NvrNodeViewModel>();
            Cmss = new Collection<CmsNodeViewModel>();
            Ssms = new Collection<CaldavioNodeViewModel>();
            Switchs = new Collection<SwitchNodeViewModel>();
            Texts = new Collection<TextNodeViewModel>();
            Dvrs = new Collection<DvrNodeViewModel>();
            AnalogCameras = new Collection<AnalogCameraNodeViewModel>();
            ExternalDevices = new Collection<ExternalNodeViewModel>();

            Links = new Collection<LinkViewModel>();
        }
    }
}
