/*
 * Graph source behind the Telerik network diagram: it creates, adds, removes, saves and loads node
 * and link view models. It also keeps each node's Property connection records in step with the
 * links. CreateNode builds text nodes from MainViewModel's font settings, and CreateLink styles a
 * new link from the current LinkType. AddLink and linkItem_PropertyChanged apply one rule set
 * whenever both ends are known: analog camera to DVR or encoder is forced to coaxial cable,
 * network cameras and encoders are capped at 100Mbps, and HW_NVR links at 1Gbps. Nodes are saved
 * with their Property as XML plus its type name, and loading rebuilds the matching subtype from
 * that name. Links are saved with endpoint UIDs, which AddLink resolves against nodes already
 * loaded.
 */
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Diagrams.Core;

namespace NetworkDesignTool.ViewModel
{
    public class DiagramGraphSource : SerializableGraphSourceBase<NodeViewModel, LinkViewModel>
    {
        /// <summary>
        /// Supplies the pointer tool and the font settings that CreateNode applies to new text
        /// nodes.
        /// </summary>
        private MainViewModel mainViewModel;

        /// <summary>
        /// Link type used to style every link made by CreateLink.
        /// </summary>
        public LinkType LinkType { get; set; }

        public Diagram.NetworkDiagram DiagramView { get; set; }

        public Diagram.NetworkDiagram ReportDiagramView { get; set; }

        /// <summary>
        /// Returns a fresh GUID on each call rather than a value stored on the node.
        /// </summary>
        public override string GetNodeUniqueId(NodeViewModel node)
        {
            return Guid.NewGuid().ToString();
        }

        public DiagramGraphSource(MainViewModel mainViewModel)
        {
            this.mainViewModel = mainViewModel;
        }

        public override object CreateNode(IShape shape)
        {
            // Drawing a text shape switches the tool back to the pointer. The text node copies the
            // selected font size (only when one is selected), bold and colour.
            if (shape is RadDiagramTextShape)
            {
                mainViewModel.SelectPointerTool();
                TextNodeViewModel nodeVM = new TextNodeViewModel();
                if (mainViewModel.FontGroup.SelectedFontSize != null)
                {
                    nodeVM.TextSize = mainViewModel.FontGroup.SelectedFontSize.FontSize;
                }
                if (mainViewModel.FontGroup.BoldChecked)
                {
                    nodeVM.FontWeight = FontWeights.Bold;
                }
                nodeVM.Foreground = mainViewModel.FontGroup.SuspectColor.ToString();
                return nodeVM;
            }

            // Any other shape yields a plain NodeViewModel, which AddNode refuses.
            return new NodeViewModel();
        }

        public override void AddNode(NodeViewModel node)
        {
            // Exact type match: subclasses pass, and only a bare NodeViewModel is refused and
            // shown an alert. A bare node comes from CreateNode for a non-text shape or from a
            // load with an unknown PropertyType.
            if (typeof(NodeViewModel).Equals(node.GetType()))
            {
                RadWindow.Alert(new DialogParameters() { Content = "Can not paste invalid data type!", Owner = Application.Current.MainWindow });
                return;
            }

            base.AddNode(node);
        }

        public override bool RemoveItem(NodeViewModel node)
        {
            // The node is disposed before the base class removes it from the collection.
            node.Dispose();
            return base.RemoveItem(node);
        }

        public override void AddLink(LinkViewModel link)
        {
            // A loaded link carries only SourceUID and TargetUID, so its ends are looked up by UID
            // in InternalItems; this only works if the nodes were added before the links. An
            // unmatched UID leaves the end null, and the link is still added below, but with no
            // connection records.
            if (link.SourceUID != null && link.Source == null)
            {
                link.Source = InternalItems.FirstOrDefault(n => n.UID == link.SourceUID);
            }
            if (link.TargetUID != null && link.Target == null)
            {
                link.Target = InternalItems.FirstOrDefault(n => n.UID == link.TargetUID);
            }
            var sourceVm = link.Source;
            var targetVm = link.Target;

            if (sourceVm != null && targetVm != null)
            {
                // An analog camera linked to a DVR, in either direction, becomes coaxial cable.
                // This branch returns before AddConnection, so coaxial links are added without
                // recording a connection on either node's Property.
                if ((sourceVm is DvrNodeViewModel && targetVm is AnalogCameraNodeViewModel)
                    || (targetVm is DvrNodeViewModel && sourceVm is AnalogCameraNodeViewModel))
                {
                    if (link.LinkType != LinkType.CoaxialCable)
                    {
                        this.UpdateLinkStyle(link, LinkType.CoaxialCable);
                    }
                    link.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(linkItem_PropertyChanged);
                    base.AddLink(link);
                    return;
                }
                else if ((sourceVm is EncoderNodeViewModel && targetVm is AnalogCameraNodeViewModel)
                    || (targetVm is EncoderNodeViewModel && sourceVm is AnalogCameraNodeViewModel))
                {
                    if (link.LinkType != LinkType.CoaxialCable)
                    {
                        this.UpdateLinkStyle(link, LinkType.CoaxialCable);
                    }
                    link.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(linkItem_PropertyChanged);
                    base.AddLink(link);
                    return;
                }
                else if (sourceVm is CameraNodeViewModel || targetVm is CameraNodeViewModel
                    || sourceVm is EncoderNodeViewModel || targetVm is EncoderNodeViewModel)
                {
                    if (link.LinkType == LinkType.Network1Gbps || link.LinkType == LinkType.Network10Gbps)
                    {
                        this.UpdateLinkStyle(link, LinkType.Network100Mbps);
                    }
                }
                else if (sourceVm.Property.DeviceType == DeviceType.HW_NVR || targetVm.Property.DeviceType == DeviceType.HW_NVR)
                {
                    if (link.LinkType == LinkType.Network10Gbps)
                    {
                        this.UpdateLinkStyle(link, LinkType.Network1Gbps);
                    }
                }

                // The connection is recorded on both ends so each Property knows its peer and the
                // link.
                sourceVm.Property.AddConnection(targetVm, link);
                targetVm.Property.AddConnection(sourceVm, link);
            }
            else
            {
                Trace.WriteLine("source or target of link is null");
            }

            // The handler is attached in every path, so later endpoint changes are checked again
            // by linkItem_PropertyChanged.
            link.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(linkItem_PropertyChanged);
            base.AddLink(link);
        }

        public override bool RemoveLink(LinkViewModel link)
        {
            // Connection records are cleared on both sides only when both ends are set. The
            // handler is removed before disposal so the link no longer reacts to endpoint changes.
            if (link.Source != null && link.Target != null)
            {
                link.Source.Property.RemoveConnection(link.Target);
                link.Target.Property.RemoveConnection(link.Source);
            }
            link.PropertyChanged -= linkItem_PropertyChanged;
            link.Dispose();
            return base.RemoveLink(link);
        }

        /// <summary>
        /// Styles the link from the current LinkType before its ends are set. The property-changed
        /// handler is not attached yet, so the endpoint rules are applied later when AddLink runs.
        /// </summary>
        public override ILink CreateLink(object source, object target)
        {
            var sourceVM = source as NodeViewModel;
            var targetVM = target as NodeViewModel;

            //NOTE: Create Link
            LinkViewModel link = new LinkViewModel();

            UpdateLinkStyle(link, LinkType);
            link.Source = sourceVM;
            link.Target = targetVM;
            return link;
        }

        public override void SerializeLink(LinkViewModel link, SerializationInfo info)
        {
            base.SerializeLink(link, info);
            // The base "Position" entry is blanked; the position is stored under "PositionX" by
            // SerializeLinkInfo instead.
            info["Position"] = string.Empty;
            SerializeLinkInfo(link, info);
        }

        public override LinkViewModel DeserializeLink(IConnection connection, SerializationInfo info)
        {
            // The connection argument is not used; ends come back only as UIDs, which AddLink
            // resolves.
            LinkViewModel link = new LinkViewModel();
            DeserializeLinkInfo(link, info);

            return link;
        }

        public override void SerializeNode(NodeViewModel node, SerializationInfo info)
        {
            base.SerializeNode(node, info);
            info["Position"] = string.Empty;
            SerializeNodeInfo(node, info);

            // Only image nodes store an image path, and DeserializeNode reads it back only for
            // nodes built from a known PropertyType.
            if (node is ImageNodeViewModel)
            {
                ImageNodeViewModel imageNode = node as ImageNodeViewModel;
                info["Image"] = imageNode.Image;
            }
        }

        public override NodeViewModel DeserializeNode(IShape shape, SerializationInfo info)
        {
            // Text shapes are restored from info alone: text nodes have no Property, and
            // SerializeNodeInfo writes no PropertyType for them.
            base.DeserializeNode(shape, info);
            if (shape is RadDiagramTextShape)
            {
                TextNodeViewModel textNode = new TextNodeViewModel();
                DeserializeNodeInfo(textNode, info);
                return textNode;
            }

            ImageNodeViewModel node = null;
            // The saved PropertyType string picks the view-model subtype and the XmlSerializer
            // from DataManager. It matches only if Property.ToString() gives the same text as
            // typeof(...).ToString(), which is the full type name that the default object.ToString
            // returns.
            TextReader reader = new StringReader(info["Property"].ToString());

            if (info["PropertyType"].ToString() == typeof(NetworkCameraProperty).ToString())
            {
                CameraNodeViewModel cameraNode = new CameraNodeViewModel();
                node = cameraNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_NetworkCameraProperty;
                cameraNode.Property = serializer.Deserialize(reader) as NetworkCameraProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(EncoderProperty).ToString())
            {
                EncoderNodeViewModel encoderNode = new EncoderNodeViewModel();
                node = encoderNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_EncoderProperty;
                encoderNode.Property = serializer.Deserialize(reader) as EncoderProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(NvrProperty).ToString())
            {
                NvrNodeViewModel nvrNode = new NvrNodeViewModel();
                node = nvrNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_NvrProperty;
                nvrNode.Property = serializer.Deserialize(reader) as NvrProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(SwitchProperty).ToString())
            {
                SwitchNodeViewModel switchNode = new SwitchNodeViewModel();
                node = switchNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_SwitchProperty;
                switchNode.Property = serializer.Deserialize(reader) as SwitchProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(CmsProperty).ToString())
            {
                CmsNodeViewModel cmsNode = new CmsNodeViewModel();
                node = cmsNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_CmsProperty;
                cmsNode.Property = serializer.Deserialize(reader) as CmsProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(CaldavioProperty).ToString())
            {
                CaldavioNodeViewModel caldavioNode = new CaldavioNodeViewModel();
                node = caldavioNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_CaldavioProperty;
                caldavioNode.Property = serializer.Deserialize(reader) as CaldavioProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(AnalogCameraProperty).ToString())
            {
                AnalogCameraNodeViewModel analogCameraNode = new AnalogCameraNodeViewModel();
                node = analogCameraNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_AnalogCameraProperty;
                analogCameraNode.Property = serializer.Deserialize(reader) as AnalogCameraProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(DvrProperty).ToString())
            {
                DvrNodeViewModel dvrNode = new DvrNodeViewModel();
                node = dvrNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_DvrProperty;
                dvrNode.Property = serializer.Deserialize(reader) as DvrProperty;
            }
            else if (info["PropertyType"].ToString() == typeof(ExternalDeviceProperty).ToString())
            {
                ExternalNodeViewModel externalDeviceNode = new ExternalNodeViewModel();
                node = externalDeviceNode;
                XmlSerializer serializer = DataManager.Instance.xmlSerializer_ExternalDeviceProperty;
                externalDeviceNode.Property = serializer.Deserialize(reader) as ExternalDeviceProperty;
            }
            else
            {
                // An unrecognised PropertyType yields a bare NodeViewModel, which AddNode then
                // refuses with an alert.
                NodeViewModel nodeVm = new NodeViewModel();
                DeserializeNodeInfo(nodeVm, info);
                return nodeVm;
            }

            DeserializeNodeInfo(node, info);
            // The property takes the node's saved UID, and its saved connections are reset;
            // AddLink records them again as the links load. Its port handlers are attached as
            // when a file is opened.
            node.Property.UID = node.UID;
            node.Property.ResetConnections();
            node.Property.InitializeWhenDeserialize();
            // The saved image path is applied last, after the property is set up.
            node.Image = info["Image"].ToString();
            return node;
        }

        /// <summary>
        /// Writes layout data for all nodes, plus image size for image nodes and colour, weight and
        /// text for text nodes. It then stores the Property as XML when the node's subtype has a
        /// serializer. Text nodes match no serializer, so they get no PropertyType or Property
        /// keys.
        /// </summary>
        private void SerializeNodeInfo(NodeViewModel node, SerializationInfo info)
        {
            if (node is ImageNodeViewModel)
            {
                ImageNodeViewModel imageNode = node as ImageNodeViewModel;
                info["ImageWidth"] = imageNode.ImageWidth;
                info["ImageHeight"] = imageNode.ImageHeight;
            }

            if (node is TextNodeViewModel)
            {
                TextNodeViewModel textNode = node as TextNodeViewModel;
                info["TextForeground"] = textNode.Foreground.ToString();
                // Font weight is stored as its OpenType number, for example Bold as 700, and read
                // back with FromOpenTypeWeight.
                info["TextFontWeight"] = textNode.FontWeight.ToOpenTypeWeight();
                info["TextContent"] = textNode.Text.ToString();
            }

            info["Width"] = node.Width;
            info["Height"] = node.Height;
            info["TextSize"] = node.TextSize;
            // The position is written as text under "PositionX" and parsed back with ToPoint on
            // load.
            info["PositionX"] = node.Position.ToInvariant();

            XmlSerializer serializer = null;
            // The first matching subtype wins, so the order of these checks decides which
            // serializer a node gets if one view model derives from another.
            if (node is CameraNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_NetworkCameraProperty;
            }
            else if (node is EncoderNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_EncoderProperty;
            }
            else if (node is NvrNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_NvrProperty;
            }
            else if (node is CmsNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_CmsProperty;
            }
            else if (node is CaldavioNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_CaldavioProperty;
            }
            else if (node is SwitchNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_SwitchProperty;
            }
            else if (node is AnalogCameraNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_AnalogCameraProperty;
            }
            else if (node is DvrNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_DvrProperty;
            }
            else if (node is ExternalNodeViewModel)
            {
                serializer = DataManager.Instance.xmlSerializer_ExternalDeviceProperty;
            }
            if (serializer != null)
            {
                StringWriter writer = new StringWriter();
                serializer.Serialize(writer, node.Property);
                info["PropertyType"] = node.Property.ToString();
                info["Property"] = writer.ToString();
            }
        }

        private void DeserializeNodeInfo(NodeViewModel node, SerializationInfo info)
        {
            // The node's UID comes from the "Id" entry. DeserializeNode then copies it to the
            // Property, and AddLink matches saved link ends against it.
            node.UID = info["Id"].ToString();

            if (node is ImageNodeViewModel)
            {
                ImageNodeViewModel imageNode = node as ImageNodeViewModel;
                imageNode.ImageWidth = double.Parse(info["ImageWidth"].ToString());
                imageNode.ImageHeight = double.Parse(info["ImageHeight"].ToString());
            }
            else if (node is TextNodeViewModel)
            {
                TextNodeViewModel textNode = node as TextNodeViewModel;
                textNode.Foreground = info["TextForeground"].ToString();
                textNode.FontWeight = FontWeight.FromOpenTypeWeight(int.Parse(info["TextFontWeight"].ToString()));
                textNode.Text = info["TextContent"].ToString();
            }

            node.Width = double.Parse(info["Width"].ToString());
            node.Height = double.Parse(info["Height"].ToString());
            node.Position = info["PositionX"].ToString().ToPoint().Value;
            // Stored values are read back through ToString and parsed, so each key written by
            // SerializeNodeInfo must be present, or the lookup or parse fails.
            node.TextSize = int.Parse(info["TextSize"].ToString());
        }

        private void SerializeLinkInfo(LinkViewModel link, SerializationInfo info)
        {
            // Text, size, position, type name and colours are saved; the endpoints are written by
            // the base class and read back from "Source" and "Target".
            info["Text"] = link.Text;
            info["TextSize"] = link.TextSize;
            info["PositionX"] = link.Position.ToInvariant();
            info["LinkType"] = link.LinkType.ToString();
            info["Border"] = link.Border;
            info["MainColor"] = link.MainColor;
        }

        private void DeserializeLinkInfo(LinkViewModel link, SerializationInfo info)
        {
            link.Position = info["PositionX"].ToString().ToPoint().Value;
            link.Text = info["Text"].ToString();
            link.TextSize = int.Parse(info["TextSize"].ToString());

            // The type name is compared against each of the five known values; an unknown name
            // leaves the link's LinkType as constructed.
            string linkType = info["LinkType"].ToString();
            if (linkType == LinkType.Network10Mbps.ToString())
            {
                link.LinkType = LinkType.Network10Mbps;
            }
            else if (linkType == LinkType.Network100Mbps.ToString())
            {
                link.LinkType = LinkType.Network100Mbps;
            }
            else if (linkType == LinkType.Network1Gbps.ToString())
            {
                link.LinkType = LinkType.Network1Gbps;
            }
            else if (linkType == LinkType.Network10Gbps.ToString())
            {
                link.LinkType = LinkType.Network10Gbps;
            }
            else if (linkType == LinkType.CoaxialCable.ToString())
            {
                link.LinkType = LinkType.CoaxialCable;
            }

            link.Border = float.Parse(info["Border"].ToString());
            link.MainColor = info["MainColor"].ToString();
            // Only endpoint UIDs are restored here; AddLink turns them into node references.
            link.SourceUID = info["Source"].ToString();
            link.TargetUID = info["Target"].ToString();
        }

        /// <summary>
        /// Sets the type, then the colour, label and border width for that type; for example,
        /// Network1Gbps gives "1Gbps" with a 1.8 border. Only the coaxial case sets cap types, to
        /// Arrow5 on both ends.
        /// </summary>
        public void UpdateLinkStyle(LinkViewModel link, LinkType type)
        {
            link.LinkType = type;
            switch (link.LinkType)
            {
                case LinkType.Network10Mbps:
                    link.MainColor = "#9D00A0";
                    link.Text = "10Mbps";
                    link.Border = 0.8F;
                    break;
                case LinkType.Network100Mbps:
                    link.MainColor = "#001553";
                    link.Text = "100Mbps";
                    link.Border = 1;
                    break;
                case LinkType.Network1Gbps:
                    link.MainColor = "#176508";
                    link.Text = "1Gbps";
                    link.Border = 1.8F;
                    break;
                case LinkType.Network10Gbps:
                    link.MainColor = "#C55100";
                    link.Text = "10Gbps";
                    link.Border = 2.5F;
                    break;
                case LinkType.CoaxialCable:
                    link.MainColor = "#505050";
                    link.Text = "Coaxial Cable";
                    link.Border = 1;
                    link.SourceCapType = CapType.Arrow5;
                    link.TargetCapType = CapType.Arrow5;
                    break;
            }
        }

        /// <summary>
        /// Runs when an attached link's Source or Target changes. With both ends set, it applies
        /// the same rules and early returns as AddLink, then records the connection on both nodes.
        /// With exactly one end left, it clears the records for this link.
        /// </summary>
        void linkItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Source" || e.PropertyName == "Target")
            {
                var linkItem = sender as LinkViewModel;
                if (linkItem.Source != null && linkItem.Target != null)
                {
                    if ((linkItem.Source is DvrNodeViewModel && linkItem.Target is AnalogCameraNodeViewModel)
                        || (linkItem.Target is DvrNodeViewModel && linkItem.Source is AnalogCameraNodeViewModel))
                    {
                        if (linkItem.LinkType != LinkType.CoaxialCable)
                        {
                            this.UpdateLinkStyle(linkItem, LinkType.CoaxialCable);
                        }
                        return;
                    }
                    else if ((linkItem.Source is EncoderNodeViewModel && linkItem.Target is AnalogCameraNodeViewModel)
                        || (linkItem.Target is EncoderNodeViewModel && linkItem.Source is AnalogCameraNodeViewModel))
                    {
                        if (linkItem.LinkType != LinkType.CoaxialCable)
                        {
                            this.UpdateLinkStyle(linkItem, LinkType.CoaxialCable);
                        }
                        return;
                    }
                    else if (linkItem.Source is CameraNodeViewModel || linkItem.Target is CameraNodeViewModel
                        || linkItem.Source is EncoderNodeViewModel || linkItem.Target is EncoderNodeViewModel)
                    {
                        if (linkItem.LinkType == LinkType.Network1Gbps || linkItem.LinkType == LinkType.Network10Gbps)
                        {
                            this.UpdateLinkStyle(linkItem, LinkType.Network100Mbps);
                        }
                    }
                    else if (linkItem.Source.Property.DeviceType == DeviceType.HW_NVR || linkItem.Target.Property.DeviceType == DeviceType.HW_NVR)
                    {
                        if (linkItem.LinkType == LinkType.Network10Gbps)
                        {
                            this.UpdateLinkStyle(linkItem, LinkType.Network1Gbps);
                        }
                    }
                    linkItem.Source.Property.AddConnection(linkItem.Target, linkItem);
                    linkItem.Target.Property.AddConnection(linkItem.Source, linkItem);
                    return;
                }
                else if (linkItem.Source == null && linkItem.Target == null)
                {
                    return;
                }
                else if (linkItem.Source == null)
                {
                    // Source was cleared: the Target's connected port that carries this link's UID
                    // gives the former far-end node in its Source, and the records on both nodes
                    // are removed.
                    var ci = linkItem.Target.Property.Ports.FirstOrDefault(n => n.IsConnected == true && n.LinkUID == linkItem.UID);
                    if (ci != null)
                    {
                        ci.Source.Property.RemoveConnection(linkItem.Target);
                        linkItem.Target.Property.RemoveConnection(ci.Source);
                    }
                }
                else if (linkItem.Target == null)
                {
                    // Target was cleared: the same lookup on the Source's ports finds the former
                    // far-end node, and the records on both nodes are removed.
                    var ci = linkItem.Source.Property.Ports.FirstOrDefault(n => n.IsConnected == true && n.LinkUID == linkItem.UID);
                    if (ci != null)
                    {
                        ci.Source.Property.RemoveConnection(linkItem.Source);
                        linkItem.Source.Property.RemoveConnection(ci.Source);
                    }
                }
            }
        }
    }
}
