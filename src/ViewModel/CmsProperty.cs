/*
 * Models a CMS device for the property grid. It holds IP settings, a table of 36 video device
 * slots, and a live list of camera, encoder and NVR nodes reachable through switches from its
 * Ethernet port. Initialize creates the slots and port and subscribes to port changes, and
 * InitializeWhenDeserialize repeats only the subscription. Connecting the port runs a recursive
 * switch walk that fills ConnectableDevices, disconnecting clears it, and NetworkChanged patches
 * it when nodes elsewhere are added or removed. Each walk stamps visited switches with a fresh
 * GUID message ID so that later steps of the same walk skip them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using NetworkDesignTool.Model;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.ViewModel
{
    public class CmsProperty : DeviceProperty
    {
        private DelegateCommand deviceEditCommand;
        private Ipv4AddressType addressType;
        /// <summary>
        /// Reachable endpoint nodes, with no two sharing a UID. The same instance is exposed, so
        /// bound views see every Clear, Add and Remove.
        /// </summary>
        private ObservableCollection<NodeViewModel> cmsConnectableDevices;

        private ObservableCollection<VideoDeviceInfo> devices;

        public CmsProperty()
        {
            deviceEditCommand = new DelegateCommand(DeviceEditCommandExecuted);
            cmsConnectableDevices = new ObservableCollection<NodeViewModel>();
            devices = new ObservableCollection<VideoDeviceInfo>();
        }

        [Display(ResourceType = typeof(Resources),
            Name = "Address_Type", Order = 20, GroupName = "IP Configuration")]
        [Description("Address type.")]
        public Ipv4AddressType AddressType
        {
            get
            {
                return addressType;
            }
            set
            {
                // Notifies only on an actual change. The IP string properties below raise no
                // notification at all.
                if (addressType != value)
                {
                    addressType = value;
                    this.OnPropertyChanged("AddressType");
                }
            }
        }

        [Display(ResourceType = typeof(Resources),
            Name = "IP_Address", Order = 21, GroupName = "IP Configuration")]
        [Description("IP Address.")]
        public string IpAddress
        {
            get;
            set;
        }

        [Display(ResourceType = typeof(Resources),
            Name = "Subnet_mask", Order = 22, GroupName = "IP Configuration")]
        [Description("Subnet Mask.")]
        public string SubnetMask
        {
            get;
            set;
        }

        [Display(ResourceType = typeof(Resources),
            Name = "Gateway", Order = 23, GroupName = "IP Configuration")]
        [Description("Gateway.")]
        public string Gateway
        {
            get;
            set;
        }

        [Display(ResourceType = typeof(Resources),
            Name = "DNS_Server", Order = 24, GroupName = "IP Configuration")]
        [Description("DNS Server.")]
        public string DnsServer
        {
            get;
            set;
        }

        [Browsable(false)]
        [XmlIgnore]
        public string DescriptionName
        {
            get
            {
                if (IpAddress != null && IpAddress.Length > 0)
                {
                    return Name + ",IP:" + IpAddress;
                }
                return Name;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public System.Collections.ObjectModel.ObservableCollection<NodeViewModel> ConnectableDevices
        {
            get
            {
                return cmsConnectableDevices;
            }
        }


        [Display(ResourceType = typeof(Resources),
            Name = "Max_Network_Devices", Order = 31, GroupName = "Device Configuration")]
        [ReadOnly(true)]
        [Description("Max network devices")]
        public int MaxDevices
        {
            get;
            set;
        }



        [Display(ResourceType = typeof(Resources),
            Name = "Network_Devices", Order = 32, GroupName = "Device Configuration")]
        [Description("Video device Setup.")]
        public ObservableCollection<VideoDeviceInfo> CmsNetworkDevices
        {
            // Always returns the same collection, so edits made in the grid change the slots in
            // place.
            get
            {
                return devices;
            }
        }


        [Browsable(false)]
        public DelegateCommand DeviceEditCommand
        {
            get
            {
                return deviceEditCommand;
            }
        }

        /// <summary>
        /// Opens CmsSettingsPane modally, bound to this same object, so edits there apply directly
        /// here.
        /// </summary>
        public void DeviceEditCommandExecuted(object parameter)
        {
            var window = new CmsSettingsPane();
            window.DataContext = this;
            window.ShowDialog();
        }


        /// <summary>
        /// Each call appends 36 slots numbered 1 to 36 and one more port to the existing
        /// collections.
        /// </summary>
        public override void Initialize(BaseItemInfo itemInfo)
        {
            MaxDevices = 36;
            for (int i = 0; i < MaxDevices; i++)
            {
                var item = new VideoDeviceInfo()
                {
                    DeviceID = i + 1
                };
                devices.Add(item);
            }


            var port = new EthernetPort(1, 100, false); //ethernet port speed
            ports.Add(port);
            // Shares the subscription step with the deserialization path, so both wire PortChanged
            // the same way.
            InitializeWhenDeserialize();
        }

        public override void InitializeWhenDeserialize()
        {
            // Event subscriptions are not part of serialized data, so every port is hooked again
            // here.
            foreach (var item in ports)
            {
                item.PortChanged += port_PortChanged;
            }
        }

        void port_PortChanged(object sender, PortChangedEventArgs e)
        {
            EthernetPort port = sender as EthernetPort;
            // A connect rebuilds the list from scratch, and a disconnect simply empties it.
            if (!port.IsConnected)
            {
                ClearChannelInformation(port);
            }
            else
            {
                BuildChannelInformation(port);
            }

        }

        private void ClearChannelInformation(EthernetPort port)
        {
            cmsConnectableDevices.Clear();
        }

        private void BuildChannelInformation(EthernetPort port)
        {
            cmsConnectableDevices.Clear();
            // Uses a fresh ID for each walk so that stamps left by earlier walks do not block
            // switches now. The port's remote node serves as both origin and sender.
            lastTraverseMessageID = Guid.NewGuid().ToString();

            TraverseSwitch(port.Source, port.Source.UID, port.Source.UID, lastTraverseMessageID);
        }

        /// <summary>
        /// Only removes entries. It collects the devices reachable now into a scratch list and
        /// drops entries missing from it. The loop runs backwards so that RemoveAt does not shift
        /// indices still to be visited. Devices that became reachable are not added here.
        /// </summary>
        private void RebuildChannelInformation(EthernetPort port)
        {
            lastTraverseMessageID = Guid.NewGuid().ToString();
            List<NodeViewModel> collectConnectableDevices = new List<NodeViewModel>();
            CollectConnectableDevice(collectConnectableDevices, port.Source, port.Source.UID, port.Source.UID, lastTraverseMessageID);

            NodeViewModel tmpNode = null;
            for (int i = cmsConnectableDevices.Count - 1; i >= 0; i--)
            {
                tmpNode = collectConnectableDevices.SingleOrDefault(n => n.UID == cmsConnectableDevices[i].UID);
                if (tmpNode == null)
                {
                    cmsConnectableDevices.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Depth-first walk over a switch's ports. A port qualifies when it is connected, its
        /// remote node is not yet stamped with this messageID, and that node is neither origin nor
        /// sender. Endpoints are added once by UID, and switches are stamped and then descended
        /// into. Meeting the origin switch returns, which skips the remaining ports of the current
        /// switch.
        /// </summary>
        private void TraverseSwitch(NodeViewModel sw, String sourceUID, String senderUID, String messageID)
        {
            // The query is deferred, so the where clause runs as the foreach advances and sees
            // stamps set earlier in this loop and during recursion.
            var nodeList = from n in sw.Property.Ports
                           where n.IsConnected && n.Source != null
                               && n.Source.Property.GetLastTraverseMessageID() != messageID
                               && n.SourceUID != sourceUID && n.SourceUID != senderUID
                           select n;

            foreach (var node in nodeList)
            {
                if (node.Source is CameraNodeViewModel
                    || node.Source is EncoderNodeViewModel
                    || node.Source is NvrNodeViewModel)
                {

                    if (cmsConnectableDevices.FirstOrDefault(n => n.UID == node.Source.UID) == null)
                    {
                        cmsConnectableDevices.Add(node.Source);
                    }
                }
                else if (node.Source is SwitchNodeViewModel)
                {
                    // Stamping before recursing keeps a cycle back to this switch from being
                    // walked again.
                    node.Source.Property.SetLastTraverseMessageID(messageID);
                    if (node.Source.UID == sourceUID)
                    {
                        return;
                    }
                    TraverseSwitch(node.Source, sourceUID, senderUID, messageID);

                }
            }
        }

        /// <summary>
        /// Performs the same walk as TraverseSwitch but fills the caller's list instead of
        /// ConnectableDevices. The two agree only if they are edited together.
        /// </summary>
        private void CollectConnectableDevice(List<NodeViewModel> connectableDevice, NodeViewModel sw, String sourceUID, String senderUID, String messageID)
        {
            var nodeList = from n in sw.Property.Ports
                           where n.IsConnected && n.Source != null
                               && n.Source.Property.GetLastTraverseMessageID() != messageID
                               && n.SourceUID != sourceUID && n.SourceUID != senderUID
                           select n;

            foreach (var node in nodeList)
            {
                if (node.Source is CameraNodeViewModel
                        || node.Source is EncoderNodeViewModel
                        || node.Source is NvrNodeViewModel)
                {
                    if (connectableDevice.FirstOrDefault(n => n.UID == node.Source.UID) == null)
                    {
                        connectableDevice.Add(node.Source);
                    }
                }
                else if (node.Source is SwitchNodeViewModel)
                {
                    node.Source.Property.SetLastTraverseMessageID(messageID);
                    if (node.Source.UID == sourceUID)
                    {
                        return;
                    }
                    CollectConnectableDevice(connectableDevice, node.Source, sourceUID, senderUID, messageID);
                }
            }
        }

        /// <summary>
        /// Reacts to a single node being added or removed. Calls where both nodes are null, or both
        /// are set, are ignored. A removed switch prunes unreachable devices, and a removed
        /// endpoint is dropped by UID. An added switch is walked, which adds but never removes. An
        /// added endpoint is added if its UID is absent.
        /// </summary>
        public override void NetworkChanged(String sourceSwitchUID, String senderUID, String messageID, NodeViewModel oldNode, NodeViewModel newNode)
        {
            if (oldNode == null && newNode == null)
            {
                return;
            }
            else if (oldNode != null && newNode != null)
            {
                return;
            }
            else if (oldNode != null)
            {
                if (oldNode is SwitchNodeViewModel)
                {
                    // Uses the first port, which Initialize creates.
                    RebuildChannelInformation(ports[0]);
                    return;
                }
                else if (oldNode is CameraNodeViewModel
                    || oldNode is EncoderNodeViewModel
                    || oldNode is NvrNodeViewModel)
                {
                    NodeViewModel tmpNode = cmsConnectableDevices.FirstOrDefault(n => n.UID == oldNode.UID);
                    if (tmpNode != null)
                    {
                        cmsConnectableDevices.Remove(tmpNode);
                    }
                }
            }
            else
            {
                if (newNode is SwitchNodeViewModel)
                {
                    // Uses a fresh ID instead of the incoming messageID. The new switch is both
                    // origin and sender, so the walk starts from its own ports.
                    lastTraverseMessageID = Guid.NewGuid().ToString();
                    TraverseSwitch(newNode, newNode.UID, newNode.UID, lastTraverseMessageID);
                    return;
                }
                else if (newNode is CameraNodeViewModel
                    || newNode is EncoderNodeViewModel
                    || newNode is NvrNodeViewModel)
                {
                    if (cmsConnectableDevices.FirstOrDefault(n => n.UID == newNode.UID) == null)
                    {
                        cmsConnectableDevices.Add(newNode);
                    }
                }
            }
        }
    }
}
