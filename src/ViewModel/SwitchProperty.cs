/*
 * Models a network switch's ports: it builds them from a SwitchInfo, hands free ports to new links
 * and relays network-change messages to connected nodes. Initialize must run first. It fills the
 * shared ports collection with the ordinary ports followed by the uplink ports, then subscribes to
 * each port's PortChanged event. AddConnection and IsConnectionAvailable only read and mark ports
 * in that collection. When a port changes, port_PortChanged stamps a new message ID and calls
 * NetworkChanged on the relaying nodes behind the other ports. NetworkChanged passes the message
 * on, skipping any node that has already seen that ID.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.Windows;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;
using System.ComponentModel.DataAnnotations;
namespace NetworkDesignTool.ViewModel
{
    public class SwitchProperty:DeviceProperty
    {
        /// <summary>
        /// Created once in the constructor and exposed read-only through PortConnectionViewCommand.
        /// </summary>
        private DelegateCommand portConnectionViewCommand;

        public SwitchProperty()
        {
            //init command
            portConnectionViewCommand = new DelegateCommand(PortConnectionViewCommandExecuted);
        }
        /// <summary>
        /// Opens SwitchSettingsPane as a modal dialog bound to this property, so the pane's
        /// bindings read these members; execution waits here until the dialog closes.
        /// </summary>
        private void PortConnectionViewCommandExecuted(object parameter)
        {
            SwitchSettingsPane pane = new SwitchSettingsPane();
            pane.DataContext = this;
            pane.ShowDialog();
        }
        /// <summary>
        /// Add port when user connet link between nodes
        /// </summary>
        /// <param name="source">source node</param>
        /// <param name="link">target link</param>
        /// <returns>Return true if success</returns>
        public override bool AddConnection(NodeViewModel source, LinkViewModel link)
        {
            //if source node has connect to this device,return false
            if (ports.Count(n => n.SourceUID == source.UID) > 0)
            {
                // A node already wired to any port of this switch is refused, so each node holds
                // at most one port here.
                return false;
            }
            EthernetPort port;
            // 1 Gbps and 10 Gbps links first look for a free port of 1000 Mbps or more. Other link
            // types take the first free port in collection order. Because Initialize adds ordinary
            // ports first, that is usually an ordinary port.
            if (link.LinkType==LinkType.Network1Gbps || link.LinkType==LinkType.Network10Gbps)
            {
                //find non-connected giga port.
                port = ports.FirstOrDefault(n => n.IsConnected == false && n.PortSpeed >= 1000);
                //If switch has no available giga port,find normal port 
                if (port != null)
                {
                    // Marks the chosen port connected and records the source node and link on it.
                    port.ChangeStatus(true, source, link);
                    return true;
                }
                else
                {
                    // No free giga port, so the first free port of any speed is used, even a
                    // slower one.
                    port = ports.FirstOrDefault(n => n.IsConnected == false);
                    if (port != null)
                    {
                        port.ChangeStatus(true, source, link);
                        return true;
                    }
                    // Every port is taken, so the link is refused and nothing changes.
                    return false;
                }
            }
            else
            {
                //find non-connected normal port 
                port = ports.FirstOrDefault(n => n.IsConnected == false);
                if (port != null)
                {
                    port.ChangeStatus(true, source, link);
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Counts free ports, then subtracts the extra ports that connected cameras and encoders
        /// are taken to need beyond the one port they already hold.
        /// </summary>
        public override bool IsConnectionAvailable()
        {
            //count non-connected ports
            int count = ports.Count(n => n.IsConnected == false);
            //if still has available ports
            if (count > 0)
            {
                // Worked example: 3 free ports and one connected camera with Quantity 3. The
                // camera needs 2 more, so count = 3 - 2 = 1 and the result is true. With Quantity
                // 4, count becomes 0 and the result is false.
                foreach (var port in ports.Where(n => n.IsConnected && (n.Source is CameraNodeViewModel||n.Source is EncoderNodeViewModel)))
                {
                    //Multiple IP4K camera will connect two port, we need to count 2 port for it.
                    int eachNodeNeedPort =0;
                    if (port.Source is CameraNodeViewModel)
                    {
                        // The cast assumes a camera node's Property is a NetworkCameraProperty;
                        // any other type throws InvalidCastException.
                        eachNodeNeedPort = ((NetworkCameraProperty)port.Source.Property).Quantity-1;
                    }
                    else
                    {
                        eachNodeNeedPort = ((EncoderProperty)port.Source.Property).Quantity - 1;
                    }
                    //Because we have counted one in ports that  IsConnected == false so we need to - 1;
                    if (eachNodeNeedPort > 0)
                    {
                        // A Quantity of 1 or less gives zero or a negative value and is skipped,
                        // so it never adds ports back.
                        count =count - eachNodeNeedPort;
                    }
                }
                // Several multi-port devices can drive count below zero; any value of zero or less
                // means no room.
                if (count <= 0)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// get port num
        /// </summary>
        [Display(ResourceType = typeof(Lang.Resources), Name = "Ports", Order = 20, GroupName = "Port Information")]
        [Description("Number of ports.")]
        [ReadOnly(true)]
        public int PortNum
        {
            get 
            {
                // Counts by speed, not from SwitchInfo.PortNum, so any port of 1000 Mbps or more
                // is reported under GigaPortNum instead.
                return ports.Count(n => n.PortSpeed < 1000);
            }          
        }

        /// <summary>
        /// Get port speed.
        /// </summary>       
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "Port_Speed_Mbps", Order = 21, GroupName = "Port Information")]
        [Description("Port speed.")]
        public int PortBandwidth
        {
            get;
            set;
        }

        /// <summary>
        /// get giga port num
        /// </summary>
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "Giga_Ports", Order = 31, GroupName = "Giga Port Information")]
        [Description("Number of Giga port.")]
       
        public int GigaPortNum
        {
            get 
            {
                // Includes uplink ports and any ordinary ports rated at 1000 Mbps or more.
                return ports.Count(n => n.PortSpeed >= 1000);
            }          
        }
        /// <summary>
        /// Get gga port speed.
        /// </summary>     
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "Giga_Port_Speed_Mbps_", Order = 32, GroupName = "Giga Port Information")]
        [Description("Giga port speed.")]      
        public int GigaPortBandwidth
        {
            get;
            set;
        }     

        /// <summary>
        /// PoE supported
        /// </summary>
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "PoE_Support", Order = 33, GroupName = "PoE Information")]
        [Description("Address type.")]      
        public bool PoESupport
        {
            get;
            set;
        }

        /// <summary>
        /// PoE max supported power.
        /// </summary>
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "PoE_Max_Power_W_", Order = 41, GroupName = "PoE Information")]
        [Description("PoE max power.")]
        
        public float PoEMaxPower
        {
            get;
            set;
        }
        /// <summary>
        /// Get PoE port num
        /// </summary>
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "PoE_Port_number", Order = 42, GroupName = "PoE Information")]
        [Description("PoE port num.")]
        
        public float PoEPortNum
        {
            get;
            set;
        }
        /// <summary>
        /// Get PoE plus port num
        /// </summary>
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "PoE__Port_number", Order = 43, GroupName = "PoE Information")]
        [Description("PoE+ port num.")]
       
        public float PoEPlusPortNum
        {
            get;
            set;
        }

        /// <summary>
        /// get switch port connection status.
        /// </summary>
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Lang.Resources), Name = "Port_Connection_Status", Order = 50, GroupName = "Port Connection Status")]
        [Description("port connection status.")]
       
        [XmlIgnore]
        public string SwitchPortConnections
        {
            // XmlIgnore leaves this out of XML serialization.
            get;
            set;
        }

        /// <summary>
        /// Hidden from property browsers that honour BrowsableAttribute, so the grid shows no
        /// command row.
        /// </summary>
        [Browsable(false)]
        public DelegateCommand PortConnectionViewCommand
        {
            get
            {
                return portConnectionViewCommand;
            }           
        }

        public override void Initialize(Model.BaseItemInfo itemInfo)
        {
            // The as-cast yields null for any other info type, and the next line would then throw
            // NullReferenceException; callers must pass a SwitchInfo.
            SwitchInfo currentSwitch = itemInfo as SwitchInfo;
            //Port speed
            PortBandwidth = currentSwitch.PortBandwidth;

            //Giga port speed
            GigaPortBandwidth = currentSwitch.UplinkPortBandwidth;

            // Set to true for every switch, whatever the info says.
            PoESupport = true;
            PoEMaxPower = currentSwitch.PoePower;
            PoEPortNum = currentSwitch.PoePortNum;
            PoEPlusPortNum = currentSwitch.PoePlusPortNum;

            // Worked example: PortNum 24 and UplinkPortNum 4 give ports 1–24 at PortBandwidth and
            // ports 25–28 at UplinkPortBandwidth. Ports are added to the existing collection, not
            // replacing it.
            for (int i = 0; i < currentSwitch.PortNum + currentSwitch.UplinkPortNum; i++)
            {
                //Generate Ethernet port
                EthernetPort port;
                if (i < currentSwitch.PortNum)
                {
                    port = new EthernetPort(i + 1, currentSwitch.PortBandwidth, false);
                }
                else
                {
                    port = new EthernetPort(i + 1, currentSwitch.UplinkPortBandwidth, false);
                }
                ports.Add(port);
            }
            //listen events.
            InitializeWhenDeserialize();
        }

        /// <summary>
        /// stop listen port event.
        /// </summary>
        public void StopListenPortChangedEvent()
        {
            // Counterpart of StartListenPortChangedEvent; while detached, port changes are not
            // relayed to other nodes.
            foreach (var port in ports)
            {
                port.PortChanged -= new EthernetPortChangedEventHandler(port_PortChanged);
            }
        }
        /// <summary>
        /// start listen port event.
        /// </summary>
        public void StartListenPortChangedEvent()
        {
            InitializeWhenDeserialize();
        }
        /// <summary>
        /// Listen to EthernetPortChanged event.
        /// </summary>
        public override void InitializeWhenDeserialize()
        {
            // Initialize and StartListenPortChangedEvent both end here. Only ports already in the
            // collection get the handler, so it must run after the ports are filled.
            foreach (var port in ports)
            {
                port.PortChanged += new EthernetPortChangedEventHandler(port_PortChanged);
            }
        }
        /// <summary>
        /// Pass port info  to other nodes.
        /// </summary>
        void port_PortChanged(object sender, PortChangedEventArgs e)
        {
            // The sender is taken to be an EthernetPort; its PortNo excludes the changed port from
            // the relay below.
            EthernetPort target = sender as EthernetPort;
            // A fresh GUID marks this wave of messages, and it is stored on this switch too.
            // Neighbours forwarding the wave can then see this switch already has it and skip it.
            lastNetworkChangedMessageID = System.Guid.NewGuid().ToString();
            // Only connected ports with a source node, other than the port that changed, are
            // considered.
            foreach (var port in ports.Where(n => n.PortNo != target.PortNo && n.IsConnected == true && n.Source != null))
            {
                //If target is CameraNodeViewModel or EncoderNodeViewModel,don't pass event.
                if (!(port.Source is CameraNodeViewModel || port.Source is EncoderNodeViewModel))
                {
                     // This switch's UID is passed as both origin and sender. That lets receivers
                     // avoid sending it straight back and lets any switch reached by the relay
                     // return at once when the wave comes back to its origin.
                     port.Source.Property.NetworkChanged(UID, UID, lastNetworkChangedMessageID, e.OldInfo, e.NewInfo);
                }
               
            }
        }

        /// <summary>
        /// The ID is recorded first, so other switches relaying the same wave see it here and skip
        /// this node. A message that started on this switch stops immediately.
        /// </summary>
        public override void NetworkChanged(string sourceSwitchUID, string senderUID, string messageID, NodeViewModel oldNode, NodeViewModel newNode)
        {
            //Save the last message ID.
            lastNetworkChangedMessageID = messageID;
            //Don't pass message to self.
            if (UID == sourceSwitchUID)
            {
                return;
            }
            //Pass NetworkChanged event to connected node.
            foreach (var port in ports.Where(n => n.IsConnected == true && n.Source != null && n.Source.Property.GetLastChangedMessageID() != messageID && n.SourceUID != sourceSwitchUID && n.SourceUID != senderUID))
            {
                // Example: switch A changes and calls B with (A, A, id). B forwards to C with (A,
                // B, id), skipping its port to A. C skips B and A. Any node whose last message ID
                // already equals id is skipped, which ends loops. Unlike port_PortChanged, this
                // does not filter out camera or encoder nodes.
                port.Source.Property.NetworkChanged(sourceSwitchUID, UID, messageID, oldNode, newNode);
            }
        }
    }
}
