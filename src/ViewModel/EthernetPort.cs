/*
 * Models one Ethernet port of a node: its number and speed, whether it is connected, which link
 * and which node are attached, and two bandwidth totals in Mbps that callers reset, set or add to.
 * Assigning Source keeps SourceUID in step, moves the node-removed subscription to the new node
 * and raises PortChanged with the old and new node. As a result, when the attached node is
 * removed, the port disconnects itself through ChangeStatus.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// Only PortNo and PortSpeed are serialized; the connection state is XmlIgnore, and the
    /// bandwidth totals are private fields.
    /// </summary>
    public class EthernetPort : INotifyEthernetPortChanged
    {
        private NodeViewModel source;
        private double inboundMbps;
        private double outboundMbps;

        public void ClearBandwidth()
        {
            inboundMbps = 0;
            outboundMbps = 0;
        }

        public void SetBandwidthOutbound(double mbps)
        {
            this.outboundMbps = mbps;
        }

        public void SetBandwidthInbound(double mbps)
        {
            this.inboundMbps = mbps;
        }

        /// <summary>
        /// Add methods accumulate, so a total over several flows needs ClearBandwidth first. For
        /// example, ClearBandwidth followed by AddBandwidthOutbound(4) and AddBandwidthOutbound(6)
        /// gives an outbound total of 10.
        /// </summary>
        public void AddBandwidthOutbound(double mbps)
        {
            this.outboundMbps += mbps;
        }

        public void AddBandwidthInbound(double mbps)
        {
            this.inboundMbps += mbps;
        }

        public double GetBandwidthOutbound()
        {
            return outboundMbps;
        }

        public double GetBandwidthInbound()
        {
            return inboundMbps;
        }

        public int PortNo { get; set; }
        public int PortSpeed { get; set; }
        [XmlIgnore]
        public bool IsConnected { get; set; }
        [XmlIgnore]
        public string LinkUID { get; set; }
        [XmlIgnore]
        public string SourceUID { get; set; }

        public EthernetPort(int portNo, int portSpeed, bool isConnected)
        {
            this.PortNo = portNo;
            this.PortSpeed = portSpeed;
            this.IsConnected = isConnected;            
        }

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; PortNo and PortSpeed are filled in
        /// afterwards.
        /// </summary>
        public EthernetPort()
        {            
        }
      
        public event EthernetPortChangedEventHandler PortChanged;
        
        private void OnEthernetPortChanged(NodeViewModel oldInfo, NodeViewModel newInfo)
        {
            if (this.PortChanged != null)
                PortChanged(this, new PortChangedEventArgs(oldInfo, newInfo));
        }

        [XmlIgnore]
        public NodeViewModel Source
        {
            get
            {
                return this.source;
            }
            set
            {
                // Assigning the same node is a no-op, with no resubscription and no event.
                if (this.source != value)
                {
                    NodeViewModel oldItem = this.source;
                    NodeViewModel newItem = value;

                    this.source = value;

                    if (oldItem != null)
                    {
                        // Unsubscribing here stops a later removal of the old node from
                        // disconnecting this port.
                        oldItem.ItemRemoved -= source_ItemRemoved;
                    }

                    if (this.source == null)
                    {
                        this.SourceUID = null;
                    }
                    else
                    {
                        this.source.ItemRemoved += source_ItemRemoved;
                        this.SourceUID = this.source.UID;
                    }

                    OnEthernetPortChanged(oldItem, newItem);                    
                }   
            }
        }

        private void source_ItemRemoved(object sender, PropertyChangedEventArgs e)
        {
            this.ChangeStatus(false, null, null);
        }

        /// <summary>
        /// IsConnected is set before Source, so PortChanged handlers already see the new connection
        /// state, while LinkUID still holds the old value until after the event.
        /// </summary>
        public void ChangeStatus(bool onoff, NodeViewModel source, LinkViewModel link)
        {
            this.IsConnected = onoff;
            this.Source = source;

            if(link != null)
                this.LinkUID = link.UID;
            else
                this.LinkUID = null;
        }      
    }

    public class PortChangedEventArgs : EventArgs
    {
        public PortChangedEventArgs(NodeViewModel oldInfo, NodeViewModel newInfo)
        {
            OldInfo = oldInfo;
            NewInfo = newInfo;
        }

        public NodeViewModel OldInfo { get; private set; }
        public NodeViewModel NewInfo { get; private set; }
    }
}
