/*
 * Holds one media gateway entry for a console: the gateway, its UID and VideoDeviceInfo entries
 * for the devices attached to it. The gateway reference is XmlIgnore while MediaGatewayUID is not,
 * so a saved entry keeps only the UID and its device list.
 */
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using System.Xml.Serialization;

namespace NetworkDesignTool.ViewModel
{
    public class MediaGatewayInfo : ViewModelBase
    {
        CaldavioProperty mediaGateway = null;
        private ObservableCollection<VideoDeviceInfo> connectedDevices;
        public string MediaGatewayUID { get; set; }

        /// <summary>
        /// Both constructors create the device collection, so ConnectedDevices is never null; the
        /// parameterless one leaves MediaGateway and its UID unset.
        /// </summary>
        public MediaGatewayInfo(CaldavioProperty mediaGateway)
        {
            this.connectedDevices = new ObservableCollection<VideoDeviceInfo>();
            this.MediaGateway = mediaGateway;
        }

        public MediaGatewayInfo()
        {
            this.connectedDevices = new ObservableCollection<VideoDeviceInfo>();
        }

        public ObservableCollection<VideoDeviceInfo> ConnectedDevices
        {
            get
            {
                return this.connectedDevices;
            }
        }

        [XmlIgnore]
        public CaldavioProperty MediaGateway
        {
            get { return mediaGateway; }
            set
            {
                // MediaGatewayUID follows MediaGateway and becomes null when the gateway is
                // cleared; assigning the same instance changes nothing.
                if (mediaGateway != value)
                {
                    this.mediaGateway = value;

                    if (this.mediaGateway != null)
                    {
                        this.MediaGatewayUID = this.MediaGateway.UID;
                    }
                    else
                    {
                        this.MediaGatewayUID = null;
                    }

                    this.OnPropertyChanged("MediaGateway");
                }
            }
        }
    }

    public class ExternalDeviceProperty : DeviceProperty
    {
        public ExternalDeviceProperty() : base()
        {

        }
    }
}
