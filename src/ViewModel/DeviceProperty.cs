/*
 * Common device data for diagram nodes: identity and location fields shown in the UI, plus a list
 * of Ethernet ports recording which neighbouring nodes are linked. The connection methods find
 * ports by the SourceUID of the other node and switch them with EthernetPort.ChangeStatus. Ports
 * start empty, so subclasses add them, usually in Initialize(BaseItemInfo), and may override the
 * virtual connection and NetworkChanged hooks. The two message-ID fields are kept for subclasses;
 * only the traverse ID has a public setter.
 */
using System.ComponentModel;
using NetworkDesignTool.Common.Pattern;

namespace NetworkDesignTool.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Xml.Serialization;
    using NetworkDesignTool.Common.DataType;
    using NetworkDesignTool.Lang;
    using NetworkDesignTool.Model;
    
    /// <summary>
    /// Lets XmlSerializer write and read each listed subclass wherever a DeviceProperty is
    /// declared. A new subclass that must be saved needs its own entry here.
    /// </summary>
    [XmlInclude(typeof(SwitchProperty))]
    [XmlInclude(typeof(EncoderProperty))]
    [XmlInclude(typeof(NvrProperty))]
    [XmlInclude(typeof(CaldavioProperty))]
    [XmlInclude(typeof(DvrProperty))]
    [XmlInclude(typeof(AnalogCameraProperty))]
    [XmlInclude(typeof(ExternalDeviceProperty))]
    [XmlInclude(typeof(NetworkCameraProperty))]
    [XmlInclude(typeof(CmsProperty))]
    public class DeviceProperty : DevicePropertyBase
    {
        #region Fields
        private string name;
        #endregion Fields

        #region Members
        /// <summary>
        /// Shared by all connection methods and exposed through Ports as this same instance. It is
        /// empty until a subclass adds ports.
        /// </summary>
        protected ObservableCollection<EthernetPort> ports = new ObservableCollection<EthernetPort>();
        /// <summary>
        /// Protected with no setter here; only subclasses can write it, and GetLastChangedMessageID
        /// reads it.
        /// </summary>
        protected string lastNetworkChangedMessageID;
        protected string lastTraverseMessageID;
        
        public string GetLastChangedMessageID()
        {
            return lastNetworkChangedMessageID;
        }

        public string GetLastTraverseMessageID()
        {
            return lastTraverseMessageID;
        }

        public void SetLastTraverseMessageID(string messageID)
        {
            this.lastTraverseMessageID = messageID;
        }
        #endregion Members

        #region Properities
        [DisplayAttribute(Name = "UID", Order = 10, GroupName = "Device Information")]
        [Description("Device UID")]
        [Browsable(false)]
        [ReadOnly(true)]
        public string UID { get; set; }

        [DisplayAttribute(Name = "Device_Name", Order = 11, ResourceType = typeof(Resources), GroupName = "Device Information")]
        [Description("Device Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Only Name raises PropertyChanged; the location and description auto-properties
                // below change silently.
                if (name != value)
                {
                    name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        [DisplayAttribute(Name = "Location_1", Order = 12, ResourceType = typeof(Resources), GroupName = "Device Information")]
        [Description("Location information.")]
        public string Location1 { get; set; }

        [DisplayAttribute(Name = "Location_2", Order = 13, ResourceType = typeof(Resources), GroupName = "Device Information")]
        [Description("Location information.")]
        public string Location2 { get; set; }

        [DisplayAttribute(Name = "Location_3", Order = 14, ResourceType = typeof(Resources), GroupName = "Device Information")]
        [Description("Location information.")]
        public string Location3 { get; set; }

        [DisplayAttribute(Name = "Location_4", Order = 15, ResourceType = typeof(Resources), GroupName = "Device Information")]
        [Description("Location information.")]
        public string Location4 { get; set; }

        [DisplayAttribute(Name = "Description", Order = 16, ResourceType = typeof(Resources), GroupName = "Device Information")]
        [Description("Product Description.")]
        public string ProductDescription { get; set; }



        [Browsable(false)]
        public ObservableCollection<EthernetPort> Ports { get { return this.ports; } }

        #endregion Properities

        #region Methods
        /// <summary>
        /// Connect new device, if there are any available ports
        /// Return true if successful, otherwise false
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public virtual bool AddConnection(NodeViewModel source, LinkViewModel link)
        {
            // check if the new device is already connected
            if (ports.Count(n => n.SourceUID == source.UID) > 0)
                return false;
            // Takes the first free port in list order. For example, with port 1 connected and port
            // 2 free, port 2 receives source and link.
            EthernetPort emptyPort = ports.FirstOrDefault(n => !n.IsConnected);
            if (emptyPort != null)
            {
                emptyPort.ChangeStatus(true, source, link);
                return true;
            }
            else
            {
                // No free port: nothing is changed and the caller is told the connection failed.
                return false;
            }
        }
        /// <summary>
        /// Remove port which connected to this device
        /// Return true if successful, otherwise false
        /// </summary>
        /// <param name="source"></param>
        public virtual bool RemoveConnection(NodeViewModel source)
        {
            // Frees only the first port linked to source. Because AddConnection refuses a second
            // link to the same source, at most one port matches when links are made through it.
            EthernetPort ep = ports.FirstOrDefault(n => n.SourceUID == source.UID);
            if (ep == null)
                return false;

            ep.ChangeStatus(false, null, null);
            return true;
        }

        /// <summary>
        /// Determine whether the device is connectable.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsConnectionAvailable()
        {
            // Any free port means true. An empty port list gives false, so a device whose subclass
            // adds no ports can never accept a link.
            int num = this.ports.Count(n => !n.IsConnected);
            if (num > 0)
                return true;
            else
                return false;
        }

        public bool IsAlreadyConnected(NodeViewModel targetNode)
        {
            // Same SourceUID test that AddConnection uses to refuse duplicate links.
            if (ports.Count(n => n.SourceUID == targetNode.UID) > 0)
                return true;
            else
                return false;
        }

        public void ResetConnections()
        {
            // Frees every connected port and leaves the port list itself unchanged.
            foreach (EthernetPort item in ports.Where(n=>n.IsConnected))
            {
                item.ChangeStatus(false, null, null);
            }
        }

        /// <summary>
        /// Empty hook; subclasses override it to react when the network around a switch changes.
        /// </summary>
        public virtual void NetworkChanged(string sourceSwitchUID,string senderUID, string messageID, NodeViewModel oldNode, NodeViewModel newNode)
        {
                     
        }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Empty in the base. Subclasses such as DvrProperty and EncoderProperty add their ports
        /// and defaults here.
        /// </summary>
        public virtual void Initialize(BaseItemInfo itemInfo)
        {
        }

        /// <summary>
        /// Empty hook for subclasses to run after an object has been read back by deserialization.
        /// </summary>
        public virtual void InitializeWhenDeserialize()
        {

        }


        #endregion Methods
    }
}
