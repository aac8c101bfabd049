/*
 * Saves and restores a diagram project in the 1.1.0 XML format. AddPage sorts one diagram's nodes
 * into per-type lists and collects its links into a page, Save serializes the whole object with
 * XmlSerializer, and Load rebuilds the main view model's documents from the deserialized pages.
 * Load adds a page's nodes first, then initializes their properties, then reattaches links and
 * cross-references. Links and cross-references are stored as UIDs and IDs, and every lookup
 * searches only nodes already added to that page's source. The Initialize_ helpers and
 * BuildVideoDeviceInfo turn those stored UIDs and IDs back into object references.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using NetworkDesignTool.Diagram;
using NetworkDesignTool.ViewModel;
using System.Windows;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// XmlSerializer matches the root element by this name when reading, so a file whose root
    /// element has a different name will not deserialize into this type.
    /// </summary>
    [XmlRoot("iPOLiSNWDesignTool")]
    public class XmlFileVersion_110 : DiagramFile
    {
        /// <summary>
        /// Each entry holds one diagram's nodes split by type, plus its links. Load maps the entry
        /// at index i to document i.
        /// </summary>
        public Collection<DiagramPageVersion_110> Pages { get; set; }

        /// <summary>
        /// XmlSerializer creates the instance through this public parameterless constructor and
        /// then fills Pages from the file, so an empty file still leaves Pages as an empty
        /// collection rather than null.
        /// </summary>
        public XmlFileVersion_110()
            : base()
        {
            IsReadOnly = false;
            FileVersion = "1.1.0";
            Pages = new Collection<DiagramPageVersion_110>();   
        }

        #region Override Method
        /// <summary>
        /// Builds a page from one graph source and appends it to Pages, so page order in the file
        /// follows the order of calls.
        /// </summary>
        public override void AddPage(String pageName, DiagramGraphSource source)
        {
            DiagramPageVersion_110 page = new DiagramPageVersion_110();
            page.PageName = pageName;
            // The chain stops at the first type that matches, and the is test also matches derived
            // types. A node that matches none of the listed types is not written to the page.
            foreach (NodeViewModel node in source.InternalItems)
            {
                if (node is CameraNodeViewModel)
                {
                    page.Cameras.Add(node as CameraNodeViewModel);
                }
                else if (node is EncoderNodeViewModel)
                {
                    page.Encoders.Add(node as EncoderNodeViewModel);
                }
                else if (node is NvrNodeViewModel)
                {
                    page.Nvrs.Add(node as NvrNodeViewModel);
                }
                else if (node is CmsNodeViewModel)
                {
                    page.Cmss.Add(node as CmsNodeViewModel);
                }
                else if (node is CaldavioNodeViewModel)
                {
                    page.Ssms.Add(node as CaldavioNodeViewModel);
                }
                else if (node is SwitchNodeViewModel)
                {
                    page.Switchs.Add(node as SwitchNodeViewModel);
                }
                else if (node is TextNodeViewModel)
                {
                    page.Texts.Add(node as TextNodeViewModel);
                }
                else if (node is AnalogCameraNodeViewModel)
                {
                    page.AnalogCameras.Add(node as AnalogCameraNodeViewModel);
                }
                else if (node is DvrNodeViewModel)
                {
                    page.Dvrs.Add(node as DvrNodeViewModel);
                }
                else if (node is ExternalNodeViewModel)
                {
                    page.ExternalDevices.Add(node as ExternalNodeViewModel);
                }
            }
            foreach (LinkViewModel link in source.InternalLinks)
            {
                // Null entries in InternalLinks are skipped, so the page holds only real links.
                if (link != null)
                {
                    page.Links.Add(link);
                }
            }
            Pages.Add(page);
        }

        /// <summary>
        /// The stamp is taken before serializing, so it holds the time of this save. Serialize
        /// exceptions propagate to the caller; otherwise the method returns true.
        /// </summary>
        public override bool Save(Stream fileStream)
        {
            this.SavedTime = DateTime.Now;

            XmlSerializer serializer = new XmlSerializer(typeof(XmlFileVersion_110));
            StreamWriter file = new StreamWriter(fileStream);
            // Disposing the StreamWriter also closes the stream that was passed in, so the caller
            // cannot use fileStream after Save returns.
            using (file)
            {
                serializer.Serialize(file, this);
                file.Flush();
            }
            return true;
        }

        /// <summary>
        /// Replaces every open document with the file's pages. Within each page the steps run in a
        /// fixed order: add nodes, initialize their properties, reconnect links, then resolve the
        /// NVR, CMS and CALDAVIO references. Links and references look nodes up in the source by
        /// UID, so those nodes must already be in it.
        /// </summary>
        public override bool Load(MainViewModel mainViewModel)
        {
            // Documents are removed first, so loading replaces the current project rather than
            // merging into it.
            mainViewModel.RemoveAllDocument();

            for (int i = 0; i < Pages.Count; i++)
            {
                mainViewModel.AddDocument(null);
                DiagramPageVersion_110 page = Pages[i];

                // The document is fetched by index i, which pairs it with page i. If no document
                // exists at that index, the page is skipped.
                DocumentViewModel document = mainViewModel.Documents.ElementAtOrDefault(i);
                if (document != null)
                {
                    document.Source.Clear();
                    document.Header = page.PageName;

                    foreach (CameraNodeViewModel camera in page.Cameras)
                    {
                        AddNodeIntoSource(document.Source, camera);
                    }

                    foreach (EncoderNodeViewModel encoder in page.Encoders)
                    {
                        AddNodeIntoSource(document.Source, encoder);
                    }

                    foreach (DvrNodeViewModel dvr in page.Dvrs)
                    {
                        AddNodeIntoSource(document.Source, dvr);
                    }

                    foreach (AnalogCameraNodeViewModel analogCamera in page.AnalogCameras)
                    {
                        AddNodeIntoSource(document.Source, analogCamera);
                    }

                    foreach (ExternalNodeViewModel externalDevice in page.ExternalDevices)
                    {
                        AddNodeIntoSource(document.Source, externalDevice);
                    }

                    foreach (CmsNodeViewModel cms in page.Cmss)
                    {
                        AddNodeIntoSource(document.Source, cms);
                    }

                    foreach (NvrNodeViewModel nvr in page.Nvrs)
                    {
                        AddNodeIntoSource(document.Source, nvr);
                    }

                    // Item-change listening on the gateway and system-manager properties is
                    // stopped before the node enters the source. Initialize_Ssms restarts it after
                    // their connection lists are filled.
                    foreach (CaldavioNodeViewModel caldavio in page.Ssms)
                    {
                        CaldavioProperty caldavioP = caldavio.Property as CaldavioProperty;
                        if (caldavioP.MgProperty != null)
                        {
                            caldavioP.MgProperty.StopListenItemsChanged();
                        }

                        if (caldavioP.SmProperty != null)
                        {
                            caldavioP.SmProperty.StopListenItemsChanged();
                        }

                        AddNodeIntoSource(document.Source, caldavio);
                    }

                    foreach (SwitchNodeViewModel switch_ in page.Switchs)
                    {
                        AddNodeIntoSource(document.Source, switch_);
                    }

                    foreach (TextNodeViewModel text in page.Texts)
                    {
                        AddNodeIntoSource(document.Source, text);
                    }

                    // Runs after every node of the page is in the source. Text nodes are excluded
                    // from this step.
                    foreach (NodeViewModel node in document.Source.InternalItems)
                    {
                        if (!(node is TextNodeViewModel))
                        {
                            node.Property.InitializeWhenDeserialize();
                        }                       
                    }

                    // FirstOrDefault takes the first node with the matching UID. When no node
                    // matches, that end of the link is left null before the link is added.
                    foreach (LinkViewModel link in page.Links)
                    {
                        NodeViewModel sourceNode = document.Source.InternalItems.FirstOrDefault(n => n.UID == link.SourceUID);
                        NodeViewModel targetNode = document.Source.InternalItems.FirstOrDefault(n => n.UID == link.TargetUID);
                        link.Source = sourceNode;
                        link.Target = targetNode;
                        document.Source.AddLink(link);
                    }

                    // These calls see only this page's source, so a UID that points to a node on
                    // another page is not resolved.
                    Initialize_Nvrs(page, document.Source);

                    Initialize_Cmss(page, document.Source);
                    Initialize_Ssms(page, document.Source);
                }
            }
            // A file with no pages opens as one empty document, as a new project does.
            if (Pages.Count == 0)
            {
                mainViewModel.AddDocument(null);
            }
            // The first document is selected. The loop or the empty-file branch has called
            // AddDocument at least once before this line.
            mainViewModel.SelectedDocument = mainViewModel.Documents[0];

            return true;
        }
        #endregion

        /// <summary>
        /// Defaults are applied only when both Width and Height are NaN. For example, Width 80 with
        /// Height NaN keeps both values as they are.
        /// </summary>
        private void AddNodeIntoSource(DiagramGraphSource source, NodeViewModel node)
        {
            if (double.IsNaN(node.Width) && double.IsNaN(node.Height))
            {
                NetworkDiagram.SetDefaultWidthHeightOfNode(node);
            }
            source.AddNode(node);
        }

        /// <summary>
        /// Rebuilds CALDAVIO links for each node's optional gateway, system-manager and console
        /// properties from their stored UIDs. A UID that matches no node is skipped. Found items
        /// are appended to the existing lists without clearing them first.
        /// </summary>
        private void Initialize_Ssms(DiagramPageVersion_110 page, DiagramGraphSource source)
        {
            foreach (CaldavioNodeViewModel caldavioNode in page.Ssms)
            {
                CaldavioProperty property = caldavioNode.Property as CaldavioProperty;
                if (property.MgProperty != null)
                {
                    // Listening is paused while ConnectedDevices is filled from stored UIDs and
                    // restarted afterwards. Sm follows the same pattern.
                    property.MgProperty.StopListenItemsChanged();
                    foreach (String deviceUID in property.MgProperty.ConnectedDeviceUIDs)
                    {
                        NodeViewModel device = source.InternalItems.FirstOrDefault(n => n.UID == deviceUID);
                        if (device != null)
                        {
                            property.MgProperty.ConnectedDevices.Add(device);
                        }
                    }
                    property.MgProperty.StartListenItemsChanged();
                }

                if (property.SmProperty != null)
                {
                    property.SmProperty.StopListenItemsChanged();
                    foreach (String mgUID in property.SmProperty.ConnectedMediaGateWayUIDs)
                    {
                        NodeViewModel node = source.InternalItems.FirstOrDefault(n => n.UID == mgUID);
                        if (node != null)
                        {
                            // Each found node's property is cast to CaldavioProperty, but the
                            // node's type is not checked.
                            property.SmProperty.ConnectedMediaGateways.Add(node.Property as CaldavioProperty);
                        }
                    }
                    property.SmProperty.StartListenItemsChanged();
                }

                if (property.ConsoleProperty != null)
                {
                    // The system manager is looked up by UID without a type check. Its property is
                    // cast to CaldavioProperty and passed on as is.
                    NodeViewModel sm = source.InternalItems.FirstOrDefault(n => n.UID == property.ConsoleProperty.ConnectedSystemManagerUID);
                    if (sm != null)
                    {
                        property.ConsoleProperty.SetConnectedSystemManagerForLoad(sm.Property as CaldavioProperty);

                        foreach (MediaGatewayInfo mediaGateway in property.ConsoleProperty.ConnectedMediaGateways)
                        {
                            // The UID must belong to an CALDAVIO node. A match on any other node type
                            // is ignored.
                            NodeViewModel mgNode = source.InternalItems.FirstOrDefault(n => n.UID == mediaGateway.MediaGatewayUID && n is CaldavioNodeViewModel);
                            if (mgNode != null)
                            {
                                mediaGateway.MediaGateway = mgNode.Property as CaldavioProperty;
                            }

                            // This call runs for every gateway entry, even when its UID matched no
                            // node, so the entry's connected devices are still resolved.
                            this.BuildVideoDeviceInfo(mediaGateway.ConnectedDevices, source);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each NVR channel that stores a camera UID, reconnects the node found with that UID.
        /// Only camera and encoder nodes are connected; a node of any other type is left
        /// unconnected.
        /// </summary>
        private void Initialize_Nvrs(DiagramPageVersion_110 page, DiagramGraphSource source)
        {
            foreach (NvrNodeViewModel nvrnode in page.Nvrs)
            {
                NvrProperty property = nvrnode.Property as NvrProperty;
                foreach (VideoChannelInfo channel in property.NvrVideoChannels)
                {
                    if (channel.ConnectedCameraUID != null)
                    {
                        NodeViewModel device = source.InternalItems.FirstOrDefault(n => n.UID == channel.ConnectedCameraUID);
                        if (device != null)
                        {
                            if (device is CameraNodeViewModel)
                            {
                                NetworkCameraProperty networkCamera = device.Property as NetworkCameraProperty;
                                channel.SetConnectedCameraForLoad(device);

                                // Only profiles with VideoProfileID above 0 are resolved, and
                                // profiles with 0 or less keep their current value. For example,
                                // with stored IDs 0 and 3 and a camera offering profiles 1, 2 and
                                // 3, only the second profile is set, to profile 3. An ID the
                                // device does not offer sets VideoProfile to null.
                                foreach (StreamProfile profile in channel.StreamProfiles.Where(n => n.VideoProfileID > 0))
                                {
                                    profile.VideoProfile = networkCamera.VideoProfiles.FirstOrDefault(n => n.ID == profile.VideoProfileID);
                                }
                            }
                            else if (device is EncoderNodeViewModel)
                            {
                                EncoderProperty encoder = device.Property as EncoderProperty;
                                channel.SetConnectedCameraForLoad(device);

                                foreach (StreamProfile profile in channel.StreamProfiles.Where(n => n.VideoProfileID > 0))
                                {
                                    profile.VideoProfile = encoder.VideoProfiles.FirstOrDefault(n => n.ID == profile.VideoProfileID);
                                }
                            }
                        }
                    }
                }      
            }
        }
        /// <summary>
        /// Resolves each CMS node's device list through BuildVideoDeviceInfo, using the same source
        /// as the other helpers.
        /// </summary>
        private void Initialize_Cmss(DiagramPageVersion_110 page, DiagramGraphSource source)
        {
            foreach (CmsNodeViewModel cmsNode in page.Cmss)
            {
                CmsProperty cms = cmsNode.Property as CmsProperty;
                BuildVideoDeviceInfo(cms.CmsNetworkDevices, source);
            }
        }
        /// <summary>
        /// Entries with a null ConnectedDeviceUID are skipped. Camera and encoder targets rebuild
        /// SelectedItems from SelectedProfilesIDs, and NVR targets rebuild SelectedChannels from
        /// SelectedChannelsIDs. Targets of any other type are connected but get no selections.
        /// </summary>
        private void BuildVideoDeviceInfo(ObservableCollection<VideoDeviceInfo> devices, DiagramGraphSource source)
        {
            foreach (VideoDeviceInfo device in devices)
            {
                if (device.ConnectedDeviceUID != null)
                {
                    NodeViewModel node = source.InternalItems.FirstOrDefault(n => n.UID == device.ConnectedDeviceUID);
                    if (node != null)
                    {
                        // Listening is paused while the selections are rebuilt from stored IDs, so
                        // that filling them is not handled as a user edit. A device whose UID
                        // matches no node is left untouched. The profile the setter preselects is
                        // dropped, so only the stored ones are selected.
                        device.StopListenItemsChanged();
                        device.ConnectedDevice = node;
                        device.SelectedItems.Clear();
                        if (node is CameraNodeViewModel)
                        {
                            NetworkCameraProperty camera = node.Property as NetworkCameraProperty;
                            // Stored IDs the camera no longer offers are dropped. For example,
                            // stored IDs 2 and 5 against profiles 1, 2 and 3 select only profile
                            // 2.
                            foreach (int profileID in device.SelectedProfilesIDs)
                            {
                                VideoProfile profile = camera.VideoProfiles.FirstOrDefault(n => n.ID == profileID);
                                if (profile != null)
                                {
                                    device.SelectedItems.Add(profile);
                                }
                            }
                        }                        
                        else if (node is EncoderNodeViewModel)
                        {
                            EncoderProperty encoder = node.Property as EncoderProperty;
                            foreach (int profileID in device.SelectedProfilesIDs)
                            {
                                VideoProfile profile = encoder.VideoProfiles.FirstOrDefault(n => n.ID == profileID);
                                if (profile != null)
                                {
                                    device.SelectedItems.Add(profile);
                                }
                            }
                        }
                        else if (node is NvrNodeViewModel)
                        {
                            NvrProperty nvr = node.Property as NvrProperty;
                            // Channels are matched by ChannelID and appended to SelectedChannels.
                            // Unlike SelectedItems, that list is not cleared first.
                            foreach (int channelID in device.SelectedChannelsIDs)
                            {
                                VideoChannelInfo channel = nvr.NvrVideoChannels.FirstOrDefault(n => n.ChannelID == channelID);
                                if (channel != null)
                                {
                                    device.SelectedChannels.Add(channel);
                                }
                            }
                        }
                        // Listening restarts only after the connection and all selections are in
                        // place, so later changes are handled as edits again.
                        device.StartListenItemsChanged();
                    }
                }
            }
        }
    }
}
