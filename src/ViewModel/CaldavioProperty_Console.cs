/*
 * Keeps the network-reachability view models for console and media-gateway nodes. For a console,
 * it walks the switch graph from the port the console is attached to and gathers every system
 * manager it can reach. One of those managers can be chosen, and the chosen manager's connected
 * media gateways and their video devices are mirrored as MediaGatewayInfo and VideoDeviceInfo
 * entries. For a media gateway, the same walk gathers cameras, encoders and NVRs, and a separate
 * list of UIDs follows whichever of them are connected. Both walks recurse only through switches
 * and stamp each switch they enter with a fresh message ID, so a loop of switches does not make
 * them cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Telerik.Windows.Controls;
using System.Windows;
using System.Xml.Serialization;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// View model of a console node: ConnectableSystemManagers holds the reachable system managers,
    /// ConnectedSystemManager is the chosen one, and ConnectedMediaGateways mirrors that manager's
    /// gateways. Of these, only ConnectedMediaGateways and ConnectedSystemManagerUID lack
    /// XmlIgnore, so a saved design keeps the chosen manager by UID together with its gateway
    /// mirror.
    /// </summary>
    public class CaldavioProperty_Console : ViewModelBase
    {
        private DelegateCommand refreshMGCommand = null;

        private ObservableCollection<CaldavioProperty> connectableSystemManagers;
        private ObservableCollection<MediaGatewayInfo> connectedMediaGateways;
        private CaldavioProperty connectedSystemManager;
        /// <summary>
        /// Set to ConnectedSystemManager.UID by that property's setter, or to null when no manager
        /// is chosen; SetConnectedSystemManagerForLoad leaves it unchanged.
        /// </summary>
        public string ConnectedSystemManagerUID { get; set; }

        private readonly int maxVideoChannel = 64;

        /// <summary>
        /// Both collections exist from construction, and the refresh command is bound to
        /// RefreshMediaGateway.
        /// </summary>
        public CaldavioProperty_Console()
        {
            this.connectableSystemManagers = new ObservableCollection<CaldavioProperty>();
            this.connectedMediaGateways = new ObservableCollection<MediaGatewayInfo>();
            this.refreshMGCommand = new DelegateCommand(this.RefreshMediaGateway);
        }

        [XmlIgnore]
        [Browsable(false)]
        public DelegateCommand RefreshMGCommand
        {
            get { return refreshMGCommand; }
        }

        [XmlIgnore]
        public ObservableCollection<CaldavioProperty> ConnectableSystemManagers
        {
            get
            {
                return this.connectableSystemManagers;
            }
            set
            {
                this.connectableSystemManagers = value;
                this.OnPropertyChanged("ConnectableSystemManagers");
            }
        }

        public ObservableCollection<MediaGatewayInfo> ConnectedMediaGateways
        {
            get
            {
                return this.connectedMediaGateways;
            }
            set
            {
                this.connectedMediaGateways = value;
                this.OnPropertyChanged("ConnectedMediaGateways");
            }
        }
        
        [XmlIgnore]
        public CaldavioProperty ConnectedSystemManager
        {
            get
            {
                return connectedSystemManager;
            }
            set
            {

                // Assigning the same manager again does nothing, so the gateway mirror is rebuilt
                // only on a real change.
                if (value != this.connectedSystemManager)
                {
                    connectedSystemManager = value;
                    this.OnPropertyChanged("ConnectedSystemManager");

                    if (this.connectedSystemManager == null)
                    {
                        this.ConnectedSystemManagerUID = null;
                    }
                    else
                    {
                        this.ConnectedSystemManagerUID = this.connectedSystemManager.UID;
                    }

                    // Any change, including to null, discards all mirrored gateways and device
                    // lists and rebuilds them from the new manager, so entries built for the
                    // previous manager are lost.
                    ResetConnectedMediaGateway();
                }
            }
        }

        /// <summary>
        /// Sets only the backing field. Unlike the ConnectedSystemManager setter, it raises no
        /// change notification, leaves ConnectedSystemManagerUID as it is and does not rebuild
        /// ConnectedMediaGateways, so entries already in that collection stay untouched.
        /// </summary>
        public void SetConnectedSystemManagerForLoad(CaldavioProperty systemManager)
        {
            this.connectedSystemManager = systemManager;
        }

        /// <summary>
        /// Rebuilds the mirror from scratch: it clears the list, then adds one MediaGatewayInfo per
        /// gateway in the manager's ConnectedMediaGateways. Each entry gets one VideoDeviceInfo per
        /// device in that gateway's ConnectedDevices. With no manager or no SmProperty the list
        /// ends up empty; a gateway without MgProperty gets an entry with no devices.
        /// </summary>
        private void ResetConnectedMediaGateway()
        {
            ConnectedMediaGateways.Clear();
            
            if (this.connectedSystemManager == null)
                return;

            CaldavioProperty_SystemManager systemManagerProperty = this.connectedSystemManager.SmProperty;

            if (systemManagerProperty == null)
                return;

            foreach (CaldavioProperty mg in systemManagerProperty.ConnectedMediaGateways)
            {
                MediaGatewayInfo mgi = new MediaGatewayInfo(mg);
                ConnectedMediaGateways.Add(mgi);

                CaldavioProperty_MediaGateway mediaGatewayProperty = mg.MgProperty;

                if (mediaGatewayProperty != null)
                {
                    foreach (NodeViewModel connectedDevice in mediaGatewayProperty.ConnectedDevices)
                    {
                        VideoDeviceInfo vdi = new VideoDeviceInfo();
                        vdi.ConnectedDevice = connectedDevice;
                        mgi.ConnectedDevices.Add(vdi);
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles the mirror with the manager's current state instead of rebuilding it, so
        /// existing MediaGatewayInfo and VideoDeviceInfo objects survive for gateways and devices
        /// that are still present. It runs in three passes: drop gateways, add new gateways, then
        /// reconcile each gateway's devices.
        /// </summary>
        private void RefreshMediaGateway(object obj)
        {
            if (connectedSystemManager == null)
                return;

            CaldavioProperty_SystemManager systemManagerProperty = connectedSystemManager.SmProperty;

            if (systemManagerProperty == null)
                return;

            // Walks backwards so RemoveAt does not shift entries that are still to be checked. An
            // entry survives if its UID is among the manager's ConnectableMediaGateways, so a
            // gateway that is reachable but no longer connected stays in the list.
            for (int i = connectedMediaGateways.Count - 1; i >= 0; i--)
            {
                CaldavioProperty connectableMG = systemManagerProperty.ConnectableMediaGateways.FirstOrDefault(n => n.UID == connectedMediaGateways[i].MediaGatewayUID);

                if (connectableMG == null)
                {
                    connectedMediaGateways.RemoveAt(i);
                    continue;
                }
            }
            
            // Adds an entry, with all its devices, for each connected gateway that is not yet
            // mirrored. Matching is by UID, so a gateway already in the list keeps its existing
            // object. Example: mirror {A} and connected {A, B} give {A, B}, with A untouched.
            foreach (CaldavioProperty mg in systemManagerProperty.ConnectedMediaGateways)
            {
                MediaGatewayInfo mgi = connectedMediaGateways.FirstOrDefault(n => n.MediaGatewayUID == mg.UID);

                if (mgi == null)
                {
                    mgi = new MediaGatewayInfo(mg);
                    ConnectedMediaGateways.Add(mgi);

                    CaldavioProperty_MediaGateway mediaGatewayProperty = mg.MgProperty;

                    foreach (NodeViewModel connectedDevice in mediaGatewayProperty.ConnectedDevices)
                    {
                        VideoDeviceInfo vdi = new VideoDeviceInfo();
                        vdi.ConnectedDevice = connectedDevice;
                        mgi.ConnectedDevices.Add(vdi);
                    }
                }                
            }

            // Device-level pass over every entry, including the ones just added. Device entries
            // whose UID is gone from the gateway's ConnectedDevices are removed, then any device
            // not yet present is appended; surviving VideoDeviceInfo objects are kept.
            foreach (MediaGatewayInfo mg in connectedMediaGateways)
            {
                CaldavioProperty_MediaGateway mediaGatewayProperty = mg.MediaGateway.MgProperty;

                // Backward loop for the same reason as the gateway pass; matching is on
                // ConnectedDeviceUID.
                for (int i = mg.ConnectedDevices.Count - 1; i >= 0; i--)
                {
                    NodeViewModel connectableDevice = mediaGatewayProperty.ConnectedDevices.FirstOrDefault(n => n.UID == mg.ConnectedDevices[i].ConnectedDeviceUID);

                    if (connectableDevice == null)
                    {
                        mg.ConnectedDevices.RemoveAt(i);
                        continue;
                    }
                }

                foreach (NodeViewModel device in mediaGatewayProperty.ConnectedDevices)
                {
                    VideoDeviceInfo vdi = mg.ConnectedDevices.FirstOrDefault(n => n.ConnectedDeviceUID == device.UID);

                    if (vdi == null)
                    {
                        vdi = new VideoDeviceInfo();
                        vdi.ConnectedDevice = device;
                        mg.ConnectedDevices.Add(vdi);
                    }
                }
            }
        }

        /// <summary>
        /// When me has no SmProperty, the whole list is emptied; otherwise every entry except me
        /// itself is removed, so a system manager stays in its own list. ToList takes a snapshot
        /// first, because removing from the collection while enumerating the Where query would
        /// throw.
        /// </summary>
        public void ClearConnectInformation(CaldavioProperty me)
        {
            if (me.SmProperty == null)
            {
                this.connectableSystemManagers.Clear();
                return;
            }
            else
            {
                IEnumerable<CaldavioProperty> removingItems = this.connectableSystemManagers.Where(n => n.UID != me.UID).ToList();

                foreach (CaldavioProperty item in removingItems)
                {
                    this.connectableSystemManagers.Remove(item);
                }
            }
        }

        /// <summary>
        /// Full rebuild of the reachable system managers, starting at the switch on the other end
        /// of port: clear the list, re-add me if it is itself a system manager, then walk the
        /// switches. port.Source is passed as both sourceUID and senderUID, so the walk never
        /// re-enters that starting switch from a neighbour.
        /// </summary>
        public void BuildConnectInformation(CaldavioProperty me, EthernetPort port)
        {
            ClearConnectInformation(me);

            if (me.SmProperty != null)
            {
                if (this.connectableSystemManagers.FirstOrDefault(n => n.UID == me.UID) == null)
                    this.connectableSystemManagers.Add(me);
            }

            // A new GUID for each walk makes the stamps left on switches by earlier walks count as
            // unvisited.
            string messageID = Guid.NewGuid().ToString();
            TraverseSwitch(port.Source, port.Source.UID, port.Source.UID, messageID);
        }

        /// <summary>
        /// Incremental variant. The walk adds newly reachable system managers through AddConnection
        /// and also collects every manager it reaches; entries not in that collection are then
        /// dropped. Nothing is cleared first, so me stays only if the walk reaches it.
        /// </summary>
        public void ReBuildConnectInformation(CaldavioProperty me, EthernetPort port)
        {
            string messageID = Guid.NewGuid().ToString();
            List<NodeViewModel> connectableDevice = new List<NodeViewModel>();
            CollectConnectableDevice(connectableDevice, port.Source, port.Source.UID, port.Source.UID, messageID);

            for (int i = connectableSystemManagers.Count - 1; i >= 0; i--)
            {
                // SingleOrDefault cannot find two matches here, because CollectConnectableDevice
                // adds each UID only once.
                NodeViewModel targetConnectableDevice = connectableDevice.SingleOrDefault(n => n.UID == connectableSystemManagers[i].UID);
                if (targetConnectableDevice == null)
                    connectableSystemManagers.RemoveAt(i);
            }
        }

        /// <summary>
        /// Ignores any node that is not a Caldavio node or whose CaldavioType lacks the
        /// SystemManager flag; otherwise it drops the list entry with the same UID, if there is
        /// one.
        /// </summary>
        public void RemoveConnection(NodeViewModel node)
        {
            if (!(node is CaldavioNodeViewModel))
                return;

            CaldavioProperty item = node.Property as CaldavioProperty;

            if (!item.CaldavioType.HasFlag(CaldavioTypes.SystemManager))
                return;

            CaldavioProperty connectableItem = connectableSystemManagers.FirstOrDefault(n => n.UID == node.UID);

            if (connectableItem != null)
                connectableSystemManagers.Remove(connectableItem);
        }

        /// <summary>
        /// Same filter as RemoveConnection. It adds the node's CaldavioProperty rather than the
        /// node, and only once per UID.
        /// </summary>
        public void AddConnection(NodeViewModel node)
        {
            if (!(node is CaldavioNodeViewModel))
                return;

            CaldavioProperty item = node.Property as CaldavioProperty;

            if (!item.CaldavioType.HasFlag(CaldavioTypes.SystemManager))
                return;

            CaldavioProperty connectableItem = connectableSystemManagers.FirstOrDefault(n => n.UID == node.UID);

            if (connectableItem == null)
                connectableSystemManagers.Add(item);
        }

        /// <summary>
        /// Depth-first walk from switch sw. A port is followed only when it is connected, has a
        /// node attached, that node does not already carry this walk's messageID, and the node is
        /// neither the starting switch nor the sender. Caldavio nodes are offered to AddConnection
        /// but not walked through; switches are stamped and then recursed into, so a loop of
        /// switches A-B-C-A visits each switch once. sourceUID and senderUID are passed on
        /// unchanged at every level.
        /// </summary>
        public void TraverseSwitch(NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            foreach (EthernetPort port in sw.Property.Ports.Where(n => n.IsConnected && n.Source != null && n.Source.Property.GetLastTraverseMessageID() != messageID && n.SourceUID != sourceUID && n.SourceUID != senderUID))
            {
                if (port.Source is CaldavioNodeViewModel)
                {
                    AddConnection(port.Source);
                }
                else if (port.Source is SwitchNodeViewModel)
                {
                    // Stamping before the recursive call stops the walk from returning to this
                    // switch along another path.
                    port.Source.Property.SetLastTraverseMessageID(messageID);
                    if (port.Source.UID == sourceUID)
                        break;
                    
                    TraverseSwitch(port.Source, sourceUID, senderUID, messageID);
                }
            }
        }

        /// <summary>
        /// Same walk as TraverseSwitch, but besides calling AddConnection it records each reached
        /// system-manager node, once per UID, in connectableDevice for ReBuildConnectInformation.
        /// </summary>
        private void CollectConnectableDevice(List<NodeViewModel> connectableDevice, NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            foreach (EthernetPort port in sw.Property.Ports.Where(n => n.IsConnected && n.Source != null && n.Source.Property.GetLastTraverseMessageID() != messageID && n.SourceUID != sourceUID && n.SourceUID != senderUID))
            {
                if (port.Source is CaldavioNodeViewModel)
                {
                    AddConnection(port.Source);

                    CaldavioProperty item = port.Source.Property as CaldavioProperty;

                    if (item.CaldavioType.HasFlag(CaldavioTypes.SystemManager))
                    {
                        if (connectableDevice.FirstOrDefault(n => n.UID == port.Source.UID) == null)
                            connectableDevice.Add(port.Source);
                    }                    
                }
                else if (port.Source is SwitchNodeViewModel)
                {
                    port.Source.Property.SetLastTraverseMessageID(messageID);
                    if (port.Source.UID == sourceUID)
                        break;
                    
                    CollectConnectableDevice(connectableDevice, port.Source, sourceUID, senderUID, messageID);
                }
            }
        }
    }    

    /// <summary>
    /// View model of a media gateway node: ConnectableDevices holds the cameras, encoders and NVRs
    /// reachable over switches, and ConnectedDevices holds the chosen ones. ConnectedDeviceUIDs
    /// mirrors the UIDs of ConnectedDevices. Both node collections are XmlIgnore, so the UID list
    /// is the only part of the choice that is serialized.
    /// </summary>
    public class CaldavioProperty_MediaGateway : ViewModelBase
    {
        private ObservableCollection<NodeViewModel> connectableDevices;
        private ObservableCollection<NodeViewModel> connectedDevices;
        private List<string> connectedDeviceUIDs;

        private readonly int maxNetworkCamera = 72;
        private readonly int maxNvr = 2;

        public CaldavioProperty_MediaGateway()
        {
            this.connectableDevices = new ObservableCollection<NodeViewModel>();
            this.connectedDevices = new ObservableCollection<NodeViewModel>();
            this.connectedDeviceUIDs = new List<string>();

            // From construction, the UID list follows ConnectedDevices on every change.
            this.connectedDevices.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(connectedDevices_CollectionChanged);
        }

        /// <summary>
        /// Rebuilds the whole UID list on each change rather than applying the single change, so it
        /// matches ConnectedDevices in both order and content.
        /// </summary>
        void connectedDevices_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            connectedDeviceUIDs.Clear();

            foreach (NodeViewModel item in this.connectedDevices)
            {
                connectedDeviceUIDs.Add(item.UID);
            }
        }

        /// <summary>
        /// Resynchronises the UID list with ConnectedDevices, then subscribes the handler again. It
        /// pairs with StopListenItemsChanged, which lets ConnectedDevices change without touching
        /// the UID list.
        /// </summary>
        public void StartListenItemsChanged()
        {
            connectedDeviceUIDs.Clear();

            foreach (NodeViewModel item in this.connectedDevices)
            {
                connectedDeviceUIDs.Add(item.UID);
            }

            this.connectedDevices.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(connectedDevices_CollectionChanged);
        }

        public void StopListenItemsChanged()
        {
            // Removes one subscription of the handler; a new delegate for the same instance and
            // method counts as equal for -=.
            this.connectedDevices.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(connectedDevices_CollectionChanged);
        }

        [XmlIgnore]
        public ObservableCollection<NodeViewModel> ConnectableDevices
        {
            get
            {
                return this.connectableDevices;
            }
            set
            {
                this.connectableDevices = value;
                this.OnPropertyChanged("ConnectableDevices");
            }
        }

        [XmlIgnore]
        public ObservableCollection<NodeViewModel> ConnectedDevices
        {
            get
            {
                return this.connectedDevices;
            }
        }

        /// <summary>
        /// Getter-only and not XmlIgnore, so XmlSerializer adds to this same list instance. Its
        /// contents are replaced from ConnectedDevices whenever the handler or
        /// StartListenItemsChanged runs.
        /// </summary>
        public List<string> ConnectedDeviceUIDs
        {
            get
            {
                return this.connectedDeviceUIDs;
            }
        }

        /// <summary>
        /// me is not used. Both lists are emptied, and while the handler is subscribed, clearing
        /// ConnectedDevices also empties ConnectedDeviceUIDs.
        /// </summary>
        public void ClearConnectInformation(CaldavioProperty me)
        {
            this.connectedDevices.Clear();
            this.connectableDevices.Clear();
        }

        /// <summary>
        /// Full rebuild of ConnectableDevices from the switch on the far side of port;
        /// ConnectedDevices ends up empty because of the clear.
        /// </summary>
        public void BuildConnectInformation(CaldavioProperty me, EthernetPort port)
        {
            ClearConnectInformation(me);

            string messageID = Guid.NewGuid().ToString();
            TraverseSwitch(port.Source, port.Source.UID, port.Source.UID, messageID);
        }

        /// <summary>
        /// Keeps only the connected devices the walk still reaches. Unlike the console version,
        /// this walk adds nothing to ConnectableDevices, and the connectable list is not pruned.
        /// </summary>
        public void ReBuildConnectInformation(CaldavioProperty me, EthernetPort port)
        {
            string messageID = Guid.NewGuid().ToString();
            List<NodeViewModel> connectableDevice = new List<NodeViewModel>();
            CollectConnectableDevice(connectableDevice, port.Source, port.Source.UID, port.Source.UID, messageID);

            for (int i = connectedDevices.Count - 1; i >= 0; i--)
            {
                NodeViewModel targetConnectableDevice = connectableDevice.SingleOrDefault(n => n.UID == connectedDevices[i].UID);
                if (targetConnectableDevice == null)
                    connectedDevices.RemoveAt(i);
            }
        }

        /// <summary>
        /// Handles only cameras, encoders and NVRs; the node is removed by UID from both the
        /// connectable and the connected lists.
        /// </summary>
        public void RemoveConnection(NodeViewModel node)
        {
            if (!(node is CameraNodeViewModel) && !(node is EncoderNodeViewModel) && !(node is NvrNodeViewModel))
                return;

            NodeViewModel connectableDevice = this.connectableDevices.FirstOrDefault(n => n.UID == node.UID);

            if (connectableDevice != null)
                this.connectableDevices.Remove(connectableDevice);

            connectableDevice = this.connectedDevices.FirstOrDefault(n => n.UID == node.UID);

            if (connectableDevice != null)
                this.connectedDevices.Remove(connectableDevice);
        }

        /// <summary>
        /// Adds the node itself to ConnectableDevices, once per UID; ConnectedDevices is not
        /// changed.
        /// </summary>
        public void AddConnection(NodeViewModel node)
        {
            if (!(node is CameraNodeViewModel) && !(node is EncoderNodeViewModel) && !(node is NvrNodeViewModel))
                return;

            if (this.connectableDevices.FirstOrDefault(n => n.UID == node.UID) == null)
                this.connectableDevices.Add(node);
        }

        /// <summary>
        /// Same switch-only depth-first walk as the console's, but it offers cameras, encoders and
        /// NVRs to AddConnection instead of system managers.
        /// </summary>
        public void TraverseSwitch(NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            foreach (EthernetPort port in sw.Property.Ports.Where(n => n.IsConnected && n.Source != null && n.Source.Property.GetLastTraverseMessageID() != messageID && n.SourceUID != sourceUID && n.SourceUID != senderUID))
            {
                if (port.Source is CameraNodeViewModel || port.Source is EncoderNodeViewModel || port.Source is NvrNodeViewModel)
                {
                    AddConnection(port.Source);
                }
                else if (port.Source is SwitchNodeViewModel)
                {
                    port.Source.Property.SetLastTraverseMessageID(messageID);
                    if (port.Source.UID == sourceUID)
                        break;
                    
                    TraverseSwitch(port.Source, sourceUID, senderUID, messageID);
                }
            }
        }

        private void CollectConnectableDevice(List<NodeViewModel> connectableDevice, NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            foreach (EthernetPort port in sw.Property.Ports.Where(n => n.IsConnected && n.Source != null && n.Source.Property.GetLastTraverseMessageID() != messageID && n.SourceUID != sourceUID && n.SourceUID != senderUID))
            {
                if (port.Source is CameraNodeViewModel || port.Source is EncoderNodeViewModel || port.Source is NvrNodeViewModel)
                {
                    if (connectableDevice.FirstOrDefault(n => n.UID == port.Source.UID) == null)
                        connectableDevice.Add(port.Source);
                }
                else if (port.Source is SwitchNodeViewModel)
                {
                    port.Source.Property.SetLastTraverseMessageID(messageID);
                    if (port.Source.UID == sourceUID)
                        break;

                    CollectConnectableDevice(connectableDevice, port.Source, sourceUID, senderUID, messageID);
                }
            }
        }   
    }
}
