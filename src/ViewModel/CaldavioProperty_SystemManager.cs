/*
 * Keeps, for one CALDAVIO device, a list of media gateways it can reach through the Ethernet
 * network and a list of those connected to it, plus UIDs that mirror the connected list for XML.
 * BuildConnectInformation cuts both lists down to the device itself, then walks the network from
 * the node on its port, entering switches recursively and adding each media gateway met.
 * ReBuildConnectInformation repeats the walk into a scratch list and drops gateways no longer
 * reached. Each walk tags switches with its own fresh GUID, so tags left by earlier walks never
 * block a later one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using NetworkDesignTool.Model;
namespace NetworkDesignTool.ViewModel
{
    public class CaldavioProperty_SystemManager : ViewModelBase
    {
        ObservableCollection<CaldavioProperty> connectableMediaGateways;
        ObservableCollection<CaldavioProperty> connectedMediaGateways;
        List<String> connectedMediaGateWayUIDs;
        private readonly int maxMediaGateway = 4;
        public CaldavioProperty_SystemManager()
        {
            connectableMediaGateways = new ObservableCollection<CaldavioProperty>();
            connectedMediaGateways = new ObservableCollection<CaldavioProperty>();
            connectedMediaGateWayUIDs = new List<string>();
            // Subscribed here, so StartListenItemsChanged, which subscribes again, is meant to run
            // only after StopListenItemsChanged.
            connectedMediaGateways.CollectionChanged += new NotifyCollectionChangedEventHandler(connectedMediaGateways_CollectionChanged);
        }

        /// <summary>
        /// Rebuilds the UID list from scratch instead of applying the change in e, so adds,
        /// removes, moves and Clear are all handled alike; e.g. connected [A, B] with A removed
        /// leaves only B's UID.
        /// </summary>
        void connectedMediaGateways_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            connectedMediaGateWayUIDs.Clear();
            foreach (var item in connectedMediaGateways)
            {
                connectedMediaGateWayUIDs.Add(item.UID);
            }
        }
        public void StartListenItemsChanged()
        {
            connectedMediaGateWayUIDs.Clear();
            foreach (var item in connectedMediaGateways)
            {
                connectedMediaGateWayUIDs.Add(item.UID);
            }
            connectedMediaGateways.CollectionChanged += new NotifyCollectionChangedEventHandler(connectedMediaGateways_CollectionChanged);
        }
        /// <summary>
        /// Detaches the handler so a batch of changes does not rebuild the UID list once per
        /// change; StartListenItemsChanged must follow to resync it.
        /// </summary>
        public void StopListenItemsChanged()
        {
            connectedMediaGateways.CollectionChanged -= new NotifyCollectionChangedEventHandler(connectedMediaGateways_CollectionChanged);
        }
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<CaldavioProperty> ConnectableMediaGateways
        {
            get { return connectableMediaGateways; }
            set
            {
                connectableMediaGateways = value;
                OnPropertyChanged("ConnectableMediaGateways");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<CaldavioProperty> ConnectedMediaGateways
        {
            get { return connectedMediaGateways; }
        }
        /// <summary>
        /// The only one of the three collections without XmlIgnore, so connected gateways are
        /// written as UIDs rather than as the objects themselves.
        /// </summary>
        public List<string> ConnectedMediaGateWayUIDs
        {
            get { return connectedMediaGateWayUIDs; }
        }
        /// <summary>
        /// Without MgProperty both lists are emptied; otherwise every entry except the one whose
        /// UID equals me.UID is removed, so the device keeps at most itself in each list.
        /// </summary>
        public void ClearConnectInformation(CaldavioProperty me)
        {

            if (me.MgProperty == null)
            {
                connectedMediaGateways.Clear();
                connectableMediaGateways.Clear();
                return;
            }
            // ToList takes a snapshot, because removing from the collection while enumerating the
            // live query would throw.
            IEnumerable<CaldavioProperty> list = connectedMediaGateways.Where(n => n.UID != me.UID).ToList();
            foreach (var item in list)
            {
                connectedMediaGateways.Remove(item);
            }

            IEnumerable<CaldavioProperty> connectableList = connectableMediaGateways.Where(n => n.UID != me.UID).ToList();
            foreach (var item in connectableList)
            {
                connectableMediaGateways.Remove(item);
            }

        }


        /// <summary>
        /// The clear comes first so gateways no longer reachable vanish and only those met on this
        /// walk come back; the device itself stays connectable only when it has an MgProperty.
        /// </summary>
        public void BuildConnectInformation(CaldavioProperty me, EthernetPort port)
        {
            ClearConnectInformation(me);
            if (me.MgProperty != null)
            {
                if (connectableMediaGateways.FirstOrDefault(n => n.UID == me.UID) == null)
                    connectableMediaGateways.Add(me);
            }
                string messageID = Guid.NewGuid().ToString();
                // Passing the start node's UID as both sourceUID and senderUID keeps the walk from
                // turning back into it.
                TraverseSwitch(port.Source, port.Source.UID, port.Source.UID, messageID);
            
        }

        /// <summary>
        /// Only prunes the connectable list: gateways still reached stay, none are added and the
        /// connected list is untouched. E.g. connectable [A, B, C] with the walk finding A and C
        /// removes B.
        /// </summary>
        public void ReBuildConnectInformation(CaldavioProperty me, EthernetPort port)
        {
           
            string messageID = Guid.NewGuid().ToString();
            List<NodeViewModel> list = new List<NodeViewModel>();
            CollectConnectableDevice(list, port.Source, port.Source.UID, port.Source.UID, messageID);

            for (int i = connectableMediaGateways.Count - 1; i >= 0; i--)
            {
                NodeViewModel mg = list.SingleOrDefault(n => n.UID == connectableMediaGateways[i].UID);
                if (mg == null)
                {
                    connectableMediaGateways.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// delete the mediaGateway from the connectedMediagateway and connectableMediaGateway
        /// </summary>
        /// <param name="node"></param>
        public void RemoveConnection(NodeViewModel node)
        {
            // Only CALDAVIO nodes whose type carries the MediaGateway flag are handled. Anything else
            // is ignored.
            if (node is CaldavioNodeViewModel == false)
                return;
            CaldavioProperty sp = node.Property as CaldavioProperty;
            if (sp.CaldavioType.HasFlag(CaldavioTypes.MediaGateway) == false)
                return;
            CaldavioProperty obj = connectableMediaGateways.FirstOrDefault(n => n.UID == node.UID);
            if (obj != null)
            {
                connectableMediaGateways.Remove(obj);
            }
            obj = connectedMediaGateways.FirstOrDefault(n => n.UID == node.UID);
            if (obj != null)
            {
                connectedMediaGateways.Remove(obj);
            }
        }

        public void AddConnection(NodeViewModel node)
        {
            if (node is CaldavioNodeViewModel == false)
                return;
            CaldavioProperty sp = node.Property as CaldavioProperty;
            if (sp.CaldavioType.HasFlag(CaldavioTypes.MediaGateway) == false)
                return;
            if (connectableMediaGateways.FirstOrDefault(n => n.UID == node.UID) == null)
                connectableMediaGateways.Add(sp);
           
        }
        /// <summary>
        /// Depth-first walk over connected ports. Each switch is stamped with messageID before
        /// descending, so it is entered at most once per walk and loops end. CALDAVIO nodes are not
        /// stamped and may be met along several paths, but AddConnection's UID check keeps them
        /// single.
        /// </summary>
        public void TraverseSwitch(NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            // Skips ports that are not connected, have no node, lead to a node already tagged on
            // this walk, or lead back to sourceUID or senderUID. The Where runs lazily during the
            // loop, so a switch tagged deeper in the recursion is skipped when an outer loop
            // reaches it later. E.g. start switch S1 links to gateway G1 and switch S2, and S2
            // links to S1 and gateway G2: G1 is added, S2 is tagged and entered, its port to S1 is
            // skipped, G2 is added.
            foreach (EthernetPort port in sw.Property.Ports.Where(n=>n.IsConnected == true && n.Source!=null && n.Source.Property.GetLastTraverseMessageID()!=messageID && n.SourceUID!=sourceUID && n.SourceUID!=senderUID))
            {
                // CALDAVIO nodes end the path: AddConnection keeps only media gateways, and the
                // walk never passes through them.
                if (port.Source is CaldavioNodeViewModel)
                {
                    AddConnection(port.Source);
                }
                else if (port.Source is SwitchNodeViewModel )
                {
                    port.Source.Property.SetLastTraverseMessageID(messageID);
                     // Uses return, not continue, so meeting the start node also leaves this
                     // switch's remaining ports unvisited.
                     if (port.Source.UID == sourceUID)
                         return;
                    TraverseSwitch(port.Source, sourceUID, senderUID, messageID);
                }
            }
           
        }

        /// <summary>
        /// Same walk, filter and tagging as TraverseSwitch, but it only gathers media gateway
        /// nodes, once per UID, and changes neither list.
        /// </summary>
        private void CollectConnectableDevice(List<NodeViewModel> connectableDevice, NodeViewModel sw, string sourceUID, string senderUID, string messageID)
        {
            foreach (EthernetPort port in sw.Property.Ports.Where(n => n.IsConnected == true && n.Source != null && n.Source.Property.GetLastTraverseMessageID() != messageID && n.SourceUID != sourceUID && n.SourceUID != senderUID))
            {
                if (port.Source is CaldavioNodeViewModel)
                {
                    CaldavioProperty property = port.Source.Property as CaldavioProperty;
                    if (property.CaldavioType.HasFlag(CaldavioTypes.MediaGateway))
                    {
                        if(connectableDevice.FirstOrDefault(n=>n.UID ==port.Source.UID)==null)
                            connectableDevice.Add(port.Source);
                    }
                }
                else if (port.Source is SwitchNodeViewModel)
                {
                    port.Source.Property.SetLastTraverseMessageID(messageID);
                    if (port.Source.UID == sourceUID)
                        return;
                    CollectConnectableDevice(connectableDevice, port.Source, sourceUID, senderUID, messageID);
                }
            }
        }
    }
}
