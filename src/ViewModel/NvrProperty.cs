/*
 * Models a video recorder: capacity figures copied from catalog info, a list of numbered video
 * channels with stream profiles, and a live list of cameras and encoders that can be reached
 * through switches from its single Ethernet port. When the port connects, that list is built by
 * walking switches recursively; when the port disconnects, the list is cleared. NetworkChanged
 * adds or removes single cameras, walks from a newly added switch, or prunes the list when a
 * switch is removed. Each walk stamps a fresh message ID on the switches it enters, so no switch
 * is entered twice in one walk.
 */
namespace NetworkDesignTool.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Windows;
    using System.Xml.Serialization;
    using NetworkDesignTool.Common;
    using NetworkDesignTool.Lang;
    using NetworkDesignTool.Model;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Device property for a recorder with a fixed number of video channels.
    /// </summary>
    public class NvrProperty : DeviceProperty
    {
        private DelegateCommand channelEditCommand;
        /// <summary>
        /// Cameras and encoders reachable through switches from this recorder's port, each at most
        /// once by UID; exposed read-only and excluded from XML.
        /// </summary>
        private ObservableCollection<NodeViewModel> nvrConnectableCameras;
        
        /// <summary>
        /// One entry per channel, numbered from 1; filled by Initialize and exposed as
        /// NvrVideoChannels.
        /// </summary>
        private ObservableCollection<VideoChannelInfo> channels;

        private Ipv4AddressType addressType;

        public NvrProperty()
        {
            channelEditCommand = new DelegateCommand(ChannelEditCommandExecuted);
            nvrConnectableCameras = new ObservableCollection<NodeViewModel>();
            channels = new ObservableCollection<VideoChannelInfo>();
        }

        /// <summary>
        /// Copies capacities from the catalog info. A software recorder gets multicast users 0 and
        /// unicast users from MaxRemoteUser. Info of any other type leaves MaxChannels at 0, so no
        /// channels are created.
        /// </summary>
        public override void Initialize(BaseItemInfo itemInfo)
        {
            if (itemInfo is SwNvrInfo)
            {
                SwNvrInfo obj = itemInfo as SwNvrInfo;
                MaxChannels = obj.MaxVideoChannelNum;
                MaxRecordingBitRate = obj.MaxRecordingBitRate;
                MaxUserForMulticast = 0;
                MaxUserForUnicast = obj.MaxRemoteUser;
            }
            else if (itemInfo is NvrInfo)
            {
                NvrInfo obj = itemInfo as NvrInfo;
                MaxChannels = obj.MaxVideoChannelNum;
                MaxRecordingBitRate = obj.MaxRecordingBitRate;
                MaxUserForMulticast = obj.MaxUserForLiveMulticast;
                MaxUserForUnicast = obj.MaxUserForLiveUnicast;
            }

            // Default HDD size for this path; the SwNvrInfo overload below uses 1000.
            this.HDDSize = 500;
            for (int i = 0; i < MaxChannels; ++i)
            {
                VideoChannelInfo video = new VideoChannelInfo();
                video.ChannelID = i + 1;
                // Model SRN-1000 gets two profiles (Recording, Network); other models get Live,
                // Recording and Network. Example: MaxChannels 4 gives channels with IDs 1 to 4,
                // each with its own profiles.
                if (itemInfo.ModelName == "SRN-1000")
                {
                    video.StreamProfiles.Add(new StreamProfile("Recording"));
                    video.StreamProfiles.Add(new StreamProfile("Network"));
                }
                else
                {
                    video.StreamProfiles.Add(new StreamProfile("Live"));
                    video.StreamProfiles.Add(new StreamProfile("Recording"));
                    video.StreamProfiles.Add(new StreamProfile("Network"));
                }

                channels.Add(video);
            }
            {
                // The inner block only scopes the port variable; one port is added, and
                // NetworkChanged later works from ports[0].
                EthernetPort port = new EthernetPort(1, 100, false);
                ports.Add(port);

                // Attaches the port handler and sets up each channel's profiles.
                InitializeWhenDeserialize();
            }
        }

        /// <summary>
        /// Each call adds one more PortChanged subscription per port, so it should run once per
        /// port list.
        /// </summary>
        public override void InitializeWhenDeserialize()
        {
            foreach (EthernetPort port in ports)
            {
                port.PortChanged += port_PortChanged;
            }

            foreach (VideoChannelInfo channel in channels)
            {
                channel.SetCmsProfile();
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public ObservableCollection<NodeViewModel> ConnectableCameras
        {
            get { return nvrConnectableCameras; }
        }

        /// <summary>
        /// This overload differs from the override: it leaves the user limits unset, uses 1000 for
        /// HDDSize, always adds two profiles, and subscribes the port directly without
        /// InitializeWhenDeserialize, so SetCmsProfile is not called on its channels.
        /// </summary>
        public void Initialize(SwNvrInfo nvrInfo)
        {
            MaxChannels = nvrInfo.MaxVideoChannelNum;
            MaxRecordingBitRate = nvrInfo.MaxRecordingBitRate;

            this.HDDSize = 1000;
            for (int i = 0; i < nvrInfo.MaxVideoChannelNum; ++i)
            {
                VideoChannelInfo video = new VideoChannelInfo();
                video.ChannelID = i + 1;
                video.StreamProfiles.Add(new StreamProfile("Recording"));
                video.StreamProfiles.Add(new StreamProfile("Network"));

                channels.Add(video);
            }
            {
                EthernetPort port = new EthernetPort(1, 100, false);
                port.PortChanged += port_PortChanged;
                ports.Add(port);
            }    
        }

        /// <summary>
        /// A disconnect empties the reachable list; a connect rebuilds it by walking from the
        /// port's source.
        /// </summary>
        void port_PortChanged(object sender, PortChangedEventArgs e)
        {
            EthernetPort port = sender as EthernetPort;

            if (!port.IsConnected)
            {
                ClearChannelInformation(port);
            }
            else
            {
                BuildChannelInformation(port);
            }
        }

        [Display(ResourceType = typeof(Resources), Name = "Address_Type", Order = 20, GroupName = "IP Configuration")]
        [Description("Address type.")]
        public Ipv4AddressType AddressType
        {
            get
            {
                return addressType;
            }
            set
            {
                if (addressType != value)
                {
                    addressType = value;
                    OnPropertyChanged("AddressType");
                }
            }
        }

        [Display(ResourceType = typeof(Resources), Name = "IP_Address", Order = 21, GroupName = "IP Configuration")]
        [Description("IP Address.")]
        public string IpAddress { get; set; }

        [Description("Subnet Mask.")]
        [Display(ResourceType = typeof(Resources), Name = "Subnet_mask", Order = 22, GroupName = "IP Configuration")]
        public string SubnetMask { get; set; }

        [Description("Gateway.")]
        [Display(ResourceType = typeof(Resources), Name = "Gateway", Order = 23, GroupName = "IP Configuration")]
        public string Gateway { get; set; }


        [Description("DNS Server.")]
        [Display(ResourceType = typeof(Resources), Name = "DNS_Server", Order = 24, GroupName = "IP Configuration")]
        public string DnsServer { get; set; }

        [XmlIgnore]
        [Browsable(false)]
        public string DescriptionName
        {
            get
            {
                if (IpAddress != null && IpAddress.Length > 0)
                {
                    return Name + ",IP:" + IpAddress;
                }
                else
                {
                    return Name;
                }
            }
        }

        /// <summary>
        /// Shown read-only; Initialize fills it and the channel count follows from it.
        /// </summary>
        [ReadOnly(true)]
        [Description("Max channel num")]
        [Display(ResourceType=typeof(Resources), Name = "Channel", Order = 32, GroupName = "Device Capabilities")]
        public int MaxChannels { get; set; }

        [Description("Max HDD size")]
        [Display(ResourceType = typeof(Resources), Name = "HDD_size_GB_", Order = 33, GroupName = "Device Capabilities")]
        public int HDDSize { get; set; }

        [Description("Max Recording Bit Rate(Mbps)")]
        [Display(ResourceType = typeof(Resources), Name = "Recording_BIt_Rate", Order = 34, GroupName = "Device Capabilities")]
        [ReadOnly(true)]
        public int MaxRecordingBitRate { get; set; }

        /// <summary>
        /// Hidden from the property grid, and its display name is a literal rather than a resource.
        /// </summary>
        [Display(Name = "Users for Unicast", Order = 35, GroupName = "Device Capabilities")]
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("Max user for Unicast")]
        public int MaxUserForUnicast { get; set; }

        [Description("Max user for search")]
        [ReadOnly(true)]
        [Display(Name = "Users for Multicast", Order = 36, GroupName = "Device Capabilities")]
        [Browsable(false)]
        public int MaxUserForMulticast { get; set; }

        [Description("Video channel Setup.")]
        [Display(ResourceType = typeof(Resources), Name = "Video_Channel", Order = 37, GroupName = "Channel Configuration")]
        public ObservableCollection<VideoChannelInfo> NvrVideoChannels
        {
            get { return channels; }
        }

        [Browsable(false)]
        public DelegateCommand ChannelEditCommand
        {
            get { return channelEditCommand; }
        }

        public void ChannelEditCommandExecuted(object parameter)
        {
            NvrChannelSettingsPane settingsPane = new NvrChannelSettingsPane();
            settingsPane.DataContext = this;
            settingsPane.ShowDialog();
        }

        private void ClearChannelInformation(EthernetPort port)
        {
            nvrConnectableCameras.Clear();
        }

        /// <summary>
        /// Clears the list first so cameras from an earlier connection do not remain, then walks
        /// from the port's source under a new message ID.
        /// </summary>
        private void BuildChannelInformation(EthernetPort port)
        {
            nvrConnectableCameras.Clear();
            lastTraverseMessageID = Guid.NewGuid().ToString();
            TraverseSwitch(port.Source, port.Source.UID, port.Source.UID, lastTraverseMessageID);
        }

        /// <summary>
        /// Only prunes the list: it gathers what can still be reached into a temporary list and
        /// removes cameras that are no longer found. It never adds cameras.
        /// </summary>
        private void RebuildChannelInformation(EthernetPort port)
        {
            lastTraverseMessageID = Guid.NewGuid().ToString();
            List<NodeViewModel> connectList = new List<NodeViewModel>();
            CollectConnectableDevice(connectList, port.Source, port.Source.UID, port.Source.UID, lastTraverseMessageID);

            // Iterates backwards so RemoveAt does not shift entries that have not been checked
            // yet. CollectConnectableDevice adds each UID only once, so SingleOrDefault finds at
            // most one match.
            for (int i = nvrConnectableCameras.Count - 1; i >= 0; --i)
            {
                NodeViewModel node = connectList.SingleOrDefault(n => n.UID == nvrConnectableCameras[i].UID);
                if (node == null)
                {
                    nvrConnectableCameras.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Recursive walk. It follows only connected ports whose source is set, whose source is not
        /// stamped with this messageID, and which do not lead back to the start or sender UID.
        /// Cameras and encoders are added once by UID. A switch is stamped before recursing, so
        /// loops in the network end.
        /// </summary>
        private void TraverseSwitch(NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            foreach (EthernetPort node in sw.Property.Ports.Where(n => n.IsConnected && n.Source != null && n.Source.Property.GetLastTraverseMessageID() != messageID && n.SourceUID != sourceUID && n.SourceUID != senderUID))
            {
                if (node.Source is CameraNodeViewModel || node.Source is EncoderNodeViewModel)
                {
                    if (nvrConnectableCameras.FirstOrDefault(n => n.UID == node.Source.UID) == null)
                    {
                        nvrConnectableCameras.Add(node.Source);
                    }
                }
                else if (node.Source is SwitchNodeViewModel)
                {
                    node.Source.Property.SetLastTraverseMessageID(messageID);
                    if (node.Source.UID == sourceUID)
                    {
                        return;
                    }

                    // sourceUID and senderUID pass down unchanged, so the starting switch stays
                    // excluded at every depth.
                    TraverseSwitch(node.Source, sourceUID, senderUID, messageID);
                }
            }
        }

        /// <summary>
        /// Same walk and filter as TraverseSwitch, but it fills the caller's list and leaves
        /// nvrConnectableCameras untouched.
        /// </summary>
        private void CollectConnectableDevice(List<NodeViewModel> connectableDevice, NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            foreach (EthernetPort node in sw.Property.Ports.Where(n => n.IsConnected && n.Source != null && n.Source.Property.GetLastTraverseMessageID() != messageID && n.SourceUID != sourceUID && n.SourceUID != senderUID))
            {
                if (node.Source is CameraNodeViewModel || node.Source is EncoderNodeViewModel)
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

        #region Override
        /// <summary>
        /// Acts only on a single removal or a single addition; node types other than camera,
        /// encoder or switch are ignored.
        /// </summary>
        public override void NetworkChanged(string sourceSwitchUID, string senderUID, string messageID, NodeViewModel oldNode, NodeViewModel newNode)
        {
            if (oldNode == null && newNode == null)
            {
                return;
            }

            if (oldNode != null && newNode != null)
            {
                return;
            }

            if (oldNode != null)
            {
                if (oldNode is CameraNodeViewModel || oldNode is EncoderNodeViewModel)
                {
                    // Removes the entry whose UID matches the removed node.
                    nvrConnectableCameras.Remove(n => n.UID == oldNode.UID);
                }
                else if (oldNode is SwitchNodeViewModel)
                {
                    // Prunes the list against what is still reachable from the recorder's port.
                    RebuildChannelInformation(ports[0]);
                }
            }
            else
            {
                if (newNode is CameraNodeViewModel || newNode is EncoderNodeViewModel)
                {
                    if (nvrConnectableCameras.FirstOrDefault(n => n.UID == newNode.UID) == null)
                    {
                        nvrConnectableCameras.Add(newNode);
                    }
                }
                else if (newNode is SwitchNodeViewModel)
                {
                    // A fresh ID lets this walk enter switches that were stamped by earlier walks.
                    lastTraverseMessageID = Guid.NewGuid().ToString();
                    TraverseSwitch(newNode, newNode.UID, newNode.UID, lastTraverseMessageID);
                }
            }
        }
        #endregion Override
    }
}
