/*
 * Turns diagram documents into an XML project file and rebuilds documents from such a file.
 * AddPage sorts the nodes of one graph source into per-type lists on a new page and copies its
 * links; Save stamps the time and serializes the whole object, pages included, with XmlSerializer.
 * Load replaces every open document with one document per page. Load first adds all of a page's
 * nodes, then connects links and cross-references, which are stored only as UIDs, to the matching
 * node objects. The reference passes look nodes up by UID in the finished source, so they must run
 * after every node of that page has been added.
 */
using NetworkDesignTool.Diagram;
using NetworkDesignTool.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Save writes the root element under this name instead of the class name.
    /// </summary>
    [XmlRoot("iPOLiSNWDesignTool")]
    public class XmlFileVersion_100 : DiagramFile
    {

        /// <summary>
        /// Holds one entry per diagram document, in document order; Load fills document i from
        /// Pages[i].
        /// </summary>
        public Collection<DiagramPageVersion_100> Pages { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create an instance.
        /// </summary>
        public XmlFileVersion_100()
            : base()
        {
            this.IsReadOnly = false;
            // Records the format version string that this class writes.
            this.FileVersion = "1.0.0";
            // Starts as an empty collection rather than null, so AddPage can append at once and a
            // file with no pages still has a Count of 0.
            this.Pages = new Collection<DiagramPageVersion_100>();
        }

        /// <summary>
        /// Builds one page from a graph source and appends it to Pages. Each node goes into the
        /// list of the first type test it passes, and a node that matches none of the seven types
        /// is not stored. Calling this once per document, in order, gives the page order that Load
        /// rebuilds.
        /// </summary>
        public override void AddPage(String pageName, DiagramGraphSource source)
        {
            DiagramPageVersion_100 page = new DiagramPageVersion_100();
            page.PageName = pageName;

            // The node lists are filled in source order. Load later adds them grouped by type in
            // its own order, so node order is not kept across a save and load.
            foreach (NodeViewModel node in source.InternalItems)
            {
                //---------------------------------------------------
                // Camera
                //---------------------------------------------------
                if (node is CameraNodeViewModel)
                    page.Cameras.Add(node as CameraNodeViewModel);
                //---------------------------------------------------
                // Encoder
                //---------------------------------------------------
                else if (node is EncoderNodeViewModel)
                    page.Encoders.Add(node as EncoderNodeViewModel);
                //---------------------------------------------------
                // Nvr
                //---------------------------------------------------
                else if (node is NvrNodeViewModel)
                    page.Nvrs.Add(node as NvrNodeViewModel);
                //---------------------------------------------------
                // Cms
                //---------------------------------------------------
                else if (node is CmsNodeViewModel)
                    page.Cmss.Add(node as CmsNodeViewModel);
                //---------------------------------------------------
                // Ssms
                //---------------------------------------------------
                else if (node is CaldavioNodeViewModel)
                    page.Ssms.Add(node as CaldavioNodeViewModel);
                //---------------------------------------------------
                // Switch
                //---------------------------------------------------
                else if (node is SwitchNodeViewModel)
                    page.Switchs.Add(node as SwitchNodeViewModel);
                //---------------------------------------------------
                // 文字
                //---------------------------------------------------
                else if (node is TextNodeViewModel)
                    page.Texts.Add(node as TextNodeViewModel);
            }

            foreach (LinkViewModel link in source.InternalLinks)
            {
                // Null entries in the link list are left out, so Load never gets a null link.
                if (link != null)
                    page.Links.Add(link);
            }

            // The page is appended, so calling AddPage again for the same name adds a second page
            // and does not replace the first.
            this.Pages.Add(page);
        }


        /// <summary>
        /// Returns true whenever serialization finishes; any failure surfaces as an exception, not
        /// as false.
        /// </summary>
        public override Boolean Save(Stream fileStream)
        {
            // Set before serializing so the saved time is written into the file itself.
            this.SavedTime = DateTime.Now;
            XmlSerializer serializer = new XmlSerializer(typeof(XmlFileVersion_100));
            var writer = new System.IO.StreamWriter(fileStream);
            // Disposing the StreamWriter also closes fileStream, so the caller's stream cannot be
            // used after Save.
            using (writer)
            {
                serializer.Serialize(writer, this);
                // Pushes any buffered text into the stream before the writer is disposed.
                writer.Flush();
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the main view model from Pages: it clears all documents, creates and fills one
        /// document per page, and selects the first document.
        /// </summary>
        public override Boolean Load(MainViewModel mainViewModel)
        {
            // Once every document is gone, the document created in pass i sits at index i, which
            // ElementAtOrDefault relies on.
            mainViewModel.RemoveAllDocument();

            for (Int32 i = 0; i < this.Pages.Count; i++)
            {
                // Adds one blank document for this page; it is fetched by index on the next lines.
                mainViewModel.AddDocument(null);
                var page = this.Pages[i];
                //---------------------------------------------------
                // 增加
                //---------------------------------------------------
                DocumentViewModel doc = mainViewModel.Documents.ElementAtOrDefault(i);
                // If no document exists at index i, this page is skipped and none of its nodes or
                // links are loaded.
                if (doc != null)
                {
                    // Clears the source so the document holds only this page's items.
                    doc.Source.Clear();
                    doc.Header = page.PageName;

                    //---------------------------------------------------
                    // 阶段1.将所有Node装入Soruce
                    //---------------------------------------------------
                    //---------------------------------------------------
                    // Camera
                    //---------------------------------------------------
                    foreach (CameraNodeViewModel camera in page.Cameras)
                    {
                        AddNodeIntoSource(doc.Source, camera);
                    }
                    //---------------------------------------------------
                    // Encoder
                    //---------------------------------------------------
                    foreach (EncoderNodeViewModel encoder in page.Encoders)
                    {
                        AddNodeIntoSource(doc.Source, encoder);
                    }
                    //---------------------------------------------------
                    // Cms
                    //---------------------------------------------------
                    foreach (CmsNodeViewModel cms in page.Cmss)
                    {
                        AddNodeIntoSource(doc.Source, cms);
                    }
                    //---------------------------------------------------
                    // Nvr
                    //---------------------------------------------------
                    foreach (NvrNodeViewModel nvr in page.Nvrs)
                    {
                        AddNodeIntoSource(doc.Source, nvr);
                    }
                    //---------------------------------------------------
                    // Caldavio
                    //---------------------------------------------------
                    foreach (CaldavioNodeViewModel caldavio in page.Ssms)
                    {
                        // Listening on the gateway and manager lists is stopped before the node
                        // joins the source. It stays off until Initialize_Ssms restarts it after
                        // refilling those lists from UIDs.
                        CaldavioProperty property = caldavio.Property as CaldavioProperty;
                        if (property.MgProperty != null)
                        {
                            property.MgProperty.StopListenItemsChanged();
                        }
                        if (property.SmProperty != null)
                        {
                            property.SmProperty.StopListenItemsChanged();
                        }
                        AddNodeIntoSource(doc.Source, caldavio);
                    }
                    //---------------------------------------------------
                    // Switch
                    //---------------------------------------------------
                    foreach (SwitchNodeViewModel switchNode in page.Switchs)
                    {
                        AddNodeIntoSource(doc.Source, switchNode);
                    }
                    //---------------------------------------------------
                    // Text
                    //---------------------------------------------------
                    foreach (TextNodeViewModel textBlock in page.Texts)
                    {
                        AddNodeIntoSource(doc.Source, textBlock);
                    }
                    // Runs only after every node type is in the source. Text nodes are excluded,
                    // so InitializeWhenDeserialize is never called on their Property.
                    foreach (NodeViewModel node in doc.Source.InternalItems)
                    {
                        if (!(node is TextNodeViewModel))
                        {
                            node.Property.InitializeWhenDeserialize();
                        }
                    }
                    //---------------------------------------------------
                    // 阶段2.将所有Connection和所有Node进行内部联系
                    //---------------------------------------------------
                    foreach (LinkViewModel link in page.Links)
                    {
                        // Link ends are matched by UID against the nodes just added, and the first
                        // match wins. An unmatched UID sets that end to null, and the link is
                        // still added.
                        NodeViewModel sourceNode = doc.Source.InternalItems.FirstOrDefault(n => n.UID == link.SourceUID);
                        NodeViewModel targetNode = doc.Source.InternalItems.FirstOrDefault(n => n.UID == link.TargetUID);
                        link.Source = sourceNode;
                        link.Target = targetNode;
                        doc.Source.AddLink(link);
                    }

                    //---------------------------------------------
                    // 需要补充Initialize的设备
                    //---------------------------------------------
                    this.Initialize_Nvrs(page, doc.Source);
                    // These passes run after the links are connected. Each one resolves stored
                    // UIDs against the now complete list of this page's nodes.
                    this.Initialize_Cmss(page, doc.Source);
                    this.Initialize_Ssms(page, doc.Source);
                }
            }

            // A file with no pages opens as one empty document, as a new project does.
            if (this.Pages.Count == 0)
            {
                // Without this, Documents would be empty and the index on the next line would
                // throw.
                mainViewModel.AddDocument(null);
            }
            // At least one document exists here, either from the page loop or from the line above,
            // so index 0 is valid.
            mainViewModel.SelectedDocument = mainViewModel.Documents[0];

            return true;
        }



        /// <summary>
        /// Adds a node to the source and gives it a default size only when both Width and Height
        /// are NaN. For example, a node with Width 120 and Height NaN keeps those values and is not
        /// resized.
        /// </summary>
        static void AddNodeIntoSource(DiagramGraphSource source, NodeViewModel node)
        {
            if (Double.IsNaN(node.Width) && Double.IsNaN(node.Height))
            {
                NetworkDiagram.SetDefaultWidthHeightOfNode(node);
            }
            source.AddNode(node);
        }



        /// <summary>
        /// Reconnects each CALDAVIO node's media gateway, system manager and console to objects
        /// from the source, using the UIDs kept in their properties.
        /// </summary>
        void Initialize_Ssms(DiagramPageVersion_100 page, DiagramGraphSource source)
        {
            foreach (CaldavioNodeViewModel caldavioNode in page.Ssms)
            {
                CaldavioProperty property = caldavioNode.Property as CaldavioProperty;

                //---------------------------------------------------
                // CALDAVIO's MediaGateway
                //---------------------------------------------------
                if (property.MgProperty != null)
                {
                    // Stops listening so the adds below are not handled as user changes; listening
                    // is restarted once the list is filled.
                    property.MgProperty.StopListenItemsChanged();
                    //---------------------------------------------------
                    // 此时MdeiaGateway中的ConnectedDevices中只会有ID
                    // 我们将需要的设备，根据ID，从Node中逐一取出，加入ObservableCollection
                    //---------------------------------------------------
                    foreach (String deviceUID in property.MgProperty.ConnectedDeviceUIDs)
                    {
                        NodeViewModel device = source.InternalItems.FirstOrDefault(n => n.UID == deviceUID);
                        // A UID with no node in this page is skipped, so ConnectedDevices can end
                        // up shorter than ConnectedDeviceUIDs.
                        if (device != null)
                        {
                            property.MgProperty.ConnectedDevices.Add(device);
                        }
                    }
                    property.MgProperty.StartListenItemsChanged();
                }

                //---------------------------------------------------
                // System Manager
                //---------------------------------------------------
                if (property.SmProperty != null)
                {
                    property.SmProperty.StopListenItemsChanged();
                    //---------------------------------------------------
                    // 此时System Manager中的ConnectedDevices中只会有ID
                    // 我们将需要的设备，根据ID，从Node中逐一取出，加入ObservableCollection
                    //---------------------------------------------------
                    foreach (String mgUID in property.SmProperty.ConnectedMediaGateWayUIDs)
                    {
                        // Gateways are kept as their CaldavioProperty, not as the node.
                        NodeViewModel device = source.InternalItems.FirstOrDefault(n => n.UID == mgUID);
                        if (device != null)
                        {
                            // The manager keeps the gateway's CaldavioProperty, taken from the
                            // node found by UID.
                            property.SmProperty.ConnectedMediaGateways.Add(device.Property as CaldavioProperty);
                        }
                    }
                    property.SmProperty.StartListenItemsChanged();
                }

                //---------------------------------------------------
                // Console
                //---------------------------------------------------
                if(property.ConsoleProperty != null)
                {
                    // The console block does nothing further when no node carries the stored
                    // system manager UID; its gateways are then left unresolved.
                    NodeViewModel sm = source.InternalItems.FirstOrDefault(n => n.UID == property.ConsoleProperty.ConnectedSystemManagerUID);
                    if(sm!=null)
                    {
                        // The system manager is set through the load-specific method rather than a
                        // normal property assignment.
                        property.ConsoleProperty.SetConnectedSystemManagerForLoad(sm.Property as CaldavioProperty);

                        foreach (MediaGatewayInfo mediaGateway in property.ConsoleProperty.ConnectedMediaGateways)
                        {
                            // The match is limited to CALDAVIO nodes, so another node type with the
                            // same UID is not taken as a gateway.
                            NodeViewModel mg = source.InternalItems.FirstOrDefault(n => n.UID == mediaGateway.MediaGatewayUID && n is CaldavioNodeViewModel);
                            // When no CALDAVIO node matches, MediaGateway keeps its current value.
                            // The gateway's connected devices are still resolved right after this
                            // check.
                            if (mg != null)
                            {
                                mediaGateway.MediaGateway = mg.Property as CaldavioProperty;
                            }
                            //---------------------------------------------------
                            // 将MediaGateway下面挂载的设备添加进去
                            //---------------------------------------------------
                            BuildVideoDeviceInfo(mediaGateway.ConnectedDevices, source);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each NVR channel that names a connected camera UID, this links the channel to that
        /// node and resolves its stream profiles. It only links a camera or an encoder; a node of
        /// any other type found by that UID is ignored.
        /// </summary>
        void Initialize_Nvrs(DiagramPageVersion_100 page, DiagramGraphSource source)
        {
            foreach (NvrNodeViewModel deviceViewModel in page.Nvrs)
            {
                NvrProperty property = deviceViewModel.Property as NvrProperty;
                foreach (VideoChannelInfo channel in property.NvrVideoChannels)
                {
                    //---------------------------------------------------
                    // 有连接的摄像头
                    //---------------------------------------------------
                    if (channel.ConnectedCameraUID != null)
                    {
                        // A null UID is skipped above; a UID with no node in this page leaves the
                        // channel unconnected.
                        NodeViewModel device = source.InternalItems.FirstOrDefault(n => n.UID == channel.ConnectedCameraUID);
                        if (device != null)
                        {
                            if (device is CameraNodeViewModel)
                            {
                                NetworkCameraProperty cameraProperty = device.Property as NetworkCameraProperty;
                                // Connects the channel to the camera through the load-specific
                                // method before its profiles are resolved.
                                channel.SetConnectedCameraForLoad(device);
                                //---------------------------------------------------
                                // StreamProfiles
                                //---------------------------------------------------
                                foreach (StreamProfile profile in channel.StreamProfiles.Where(n => n.VideoProfileID > 0))
                                {
                                    // Only profiles with VideoProfileID greater than 0 are looked
                                    // up. An ID the camera does not have sets VideoProfile to
                                    // null; for example, ID 3 with camera profiles 1 and 2 gives
                                    // null.
                                    profile.VideoProfile = cameraProperty.VideoProfiles.FirstOrDefault(n => n.ID == profile.VideoProfileID);
                                }
                            }
                            else if (device is EncoderNodeViewModel)
                            {
                                // Same resolution as for cameras, but against the encoder's own
                                // VideoProfiles.
                                EncoderProperty encoderProperty = device.Property as EncoderProperty;
                                channel.SetConnectedCameraForLoad(device);
                                //---------------------------------------------------
                                // Streams
                                //---------------------------------------------------
                                foreach (StreamProfile profile in channel.StreamProfiles.Where(n => n.VideoProfileID > 0))
                                {
                                    profile.VideoProfile = encoderProperty.VideoProfiles.FirstOrDefault(n => n.ID == profile.VideoProfileID);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves each CMS node's device list in the same way as a console gateway's devices,
        /// through BuildVideoDeviceInfo.
        /// </summary>
        void Initialize_Cmss(DiagramPageVersion_100 page, DiagramGraphSource source)
        {
            foreach (CmsNodeViewModel cmsNode in page.Cmss)
            {
                CmsProperty property = cmsNode.Property as CmsProperty;

                BuildVideoDeviceInfo(property.CmsNetworkDevices, source);
            }
        }

        /// <summary>
        /// Links each stored device entry to its node by UID and rebuilds its selections from the
        /// saved IDs: profile IDs for cameras and encoders, channel IDs for NVRs. Entries with a
        /// null or unmatched UID are left unchanged, and listening is not toggled for them.
        /// </summary>
        private void BuildVideoDeviceInfo(ObservableCollection<VideoDeviceInfo> devices, DiagramGraphSource source)
        {
            foreach (VideoDeviceInfo device in devices)
            {
                if (device.ConnectedDeviceUID != null)
                {
                    NodeViewModel deviceViewModel = source.InternalItems.FirstOrDefault(n => n.UID == device.ConnectedDeviceUID);
                    if (deviceViewModel != null)
                    {
                        // Listening is off while the selection lists are filled, so these adds are
                        // not handled as item changes. The profile the setter preselects is
                        // dropped, so only the stored ones are selected.
                        device.StopListenItemsChanged();

                        // Assigning ConnectedDevice may preselect a profile, so SelectedItems is
                        // cleared right after it.
                        device.ConnectedDevice = deviceViewModel;
                        device.SelectedItems.Clear();

                        if (deviceViewModel is CameraNodeViewModel)
                        {
                            NetworkCameraProperty cameraProperty = deviceViewModel.Property as NetworkCameraProperty;
                            // Selections follow the order of the saved IDs, and IDs with no
                            // matching profile are dropped. For example, saved IDs 2 and 5 on a
                            // camera with profiles 1 and 2 select only profile 2.
                            foreach (int profileID in device.SelectedProfilesIDs)
                            {
                                VideoProfile profile = cameraProperty.VideoProfiles.FirstOrDefault(n => n.ID == profileID);
                                if (profile != null)
                                {
                                    device.SelectedItems.Add(profile);
                                }
                            }
                        }
                        else if (deviceViewModel is EncoderNodeViewModel)
                        {
                            EncoderProperty deviceProperty = deviceViewModel.Property as EncoderProperty;
                            foreach (int profileID in device.SelectedProfilesIDs)
                            {
                                VideoProfile profile = deviceProperty.VideoProfiles.FirstOrDefault(n => n.ID == profileID);
                                if (profile != null)
                                {
                                    device.SelectedItems.Add(profile);
                                }
                            }
                        }
                        else if (deviceViewModel is NvrNodeViewModel)
                        {
                            NvrProperty nvrProperty = deviceViewModel.Property as NvrProperty;
                            // Channels are matched by ChannelID against the NVR's channel list,
                            // and unmatched IDs are skipped.
                            foreach (int channel in device.SelectedChannelsIDs)
                            {
                                VideoChannelInfo channelInfo = nvrProperty.NvrVideoChannels.FirstOrDefault(n => n.ChannelID == channel);
                                if (channelInfo != null)
                                {
                                    device.SelectedChannels.Add(channelInfo);
                                }
                            }
                        }
                        // Listening resumes only after both selection lists hold the restored
                        // entries.
                        device.StartListenItemsChanged();
                    }
                }
            }
        }

    }
}
