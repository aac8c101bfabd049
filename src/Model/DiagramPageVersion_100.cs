/*
 * Holds one diagram page as plain data: a name, one collection for each node view model type, and
 * a collection of links. CALDAVIO nodes are kept in Ssms.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool.Model
{
    public class DiagramPageVersion_100
    {
        public string PageName { get; set; }
        public Collection<CameraNodeViewModel> Cameras { get; set; }
        public Collection<EncoderNodeViewModel> Encoders { get; set; }
        public Collection<NvrNodeViewModel> Nvrs { get; set; }
        public Collection<CmsNodeViewModel> Cmss { get; set; }
        public Collection<CaldavioNodeViewModel> Ssms { get; set; }
        public Collection<SwitchNodeViewModel> Switchs { get; set; }
        public Collection<TextNodeViewModel> Texts { get; set; }
        public Collection<LinkViewModel> Links { get; set; }
        

        /// <summary>
        /// Every collection starts empty rather than null, so a new page can be filled or
        /// enumerated at once, and a page with no nodes of some kind still has an empty list.
        /// </summary>
        public DiagramPageVersion_100()
        {
            this.Cameras = new Collection<CameraNodeViewModel>();
            this.Encoders = new Collection<EncoderNodeViewModel>();
            this.Nvrs = new Collection<NvrNodeViewModel>();
            this.Cmss = new Collection<CmsNodeViewModel>();
            this.Ssms = new Collection<CaldavioNodeViewModel>();
            this.Switchs = new Collection<SwitchNodeViewModel>();
            this.Texts = new Collection<TextNodeViewModel>();
            this.Links = new Collection<LinkViewModel>();
        }

    }
}
