/*
 * Links one device entry to a camera or encoder node and holds the video profiles and channels
 * chosen for it. The chosen objects are XmlIgnore; two int lists mirror them as profile IDs and
 * channel IDs for saving and are rebuilt by CollectionChanged handlers. Setting ConnectedDevice
 * clears both selections and preselects the node's first active H.264 profile.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using NetworkDesignTool.Model;
namespace NetworkDesignTool.ViewModel
{
    public class VideoDeviceInfo:ViewModelBase
    {
        public int DeviceID { get; set; }
        NodeViewModel  connectedDevice;


        public string ConnectedDeviceUID { get; set; }


        ObservableCollection<VideoProfile> selectedItems;
        ObservableCollection<VideoChannelInfo> selectedChannels;
        /// <summary>
        /// Mirrors of selectedItems and selectedChannels by ID, in the same order; the public
        /// properties exposing them carry no XmlIgnore, unlike the collections.
        /// </summary>
        List<int> selectedProfileIDs;
        List<int> selectedChannelsIDs;
        public VideoDeviceInfo()
        {
            selectedItems = new ObservableCollection<VideoProfile>();
            selectedChannels = new ObservableCollection<VideoChannelInfo>();
            selectedProfileIDs = new List<int>();
            selectedChannelsIDs = new List<int>();
            // Subscribed from construction, so StartListenItemsChanged, which subscribes again, is
            // meant to follow StopListenItemsChanged.
            selectedItems.CollectionChanged += new NotifyCollectionChangedEventHandler(selectedItems_CollectionChanged);
            selectedChannels.CollectionChanged += new NotifyCollectionChangedEventHandler(selectedChannels_CollectionChanged);
        }
        /// <summary>
        /// Refills both ID lists before resubscribing, since changes made while detached were not
        /// mirrored.
        /// </summary>
        public void StartListenItemsChanged()
        {
            selectedProfileIDs.Clear();
            selectedChannelsIDs.Clear();
            foreach (var item in selectedItems)
            {
                selectedProfileIDs.Add(item.ID);
            }
            foreach (var item in selectedChannels)
            {
                selectedChannelsIDs.Add(item.ChannelID);
            }
            selectedItems.CollectionChanged += new NotifyCollectionChangedEventHandler(selectedItems_CollectionChanged);
            selectedChannels.CollectionChanged += new NotifyCollectionChangedEventHandler(selectedChannels_CollectionChanged);
        }
        /// <summary>
        /// Detaches both handlers so bulk changes do not rebuild the ID lists on every item; pair
        /// with StartListenItemsChanged.
        /// </summary>
        public void StopListenItemsChanged()
        {
            selectedItems.CollectionChanged -= new NotifyCollectionChangedEventHandler(selectedItems_CollectionChanged);
            selectedChannels.CollectionChanged -= new NotifyCollectionChangedEventHandler(selectedChannels_CollectionChanged);
        }
        /// <summary>
        /// Rebuilds the whole list rather than applying e, so any change, Clear included, leaves it
        /// matching; e.g. profiles with IDs 3 and 5 give [3, 5].
        /// </summary>
        void selectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            selectedProfileIDs.Clear();
            foreach (var item in selectedItems)
            {
                selectedProfileIDs.Add(item.ID);
            }

        }
        /// <summary>
        /// Same rebuild for channels, keyed by ChannelID; two channels sharing an ID put that ID in
        /// twice.
        /// </summary>
        void selectedChannels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            selectedChannelsIDs.Clear();
            foreach (var item in selectedChannels)
            {
                selectedChannelsIDs.Add(item.ChannelID);
            }
        }
        public List<int> SelectedProfilesIDs
        {
            get { return selectedProfileIDs; }
        }
        public List<int> SelectedChannelsIDs
        {
            get { return selectedChannelsIDs; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<VideoProfile> SelectedItems
        {
            get { return selectedItems; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<VideoChannelInfo> SelectedChannels
        {
            get { return selectedChannels; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public NodeViewModel ConnectedDevice
        {
            get { return connectedDevice; }
            set
            {
                if (value != connectedDevice)
                {
                    connectedDevice = value;
                    if (connectedDevice == null)
                    {
                        ConnectedDeviceUID = null;
                    }
                    else
                    {
                        ConnectedDeviceUID = connectedDevice.UID;
                    }
                    // Both selections are cleared even when the new device is null; while
                    // listening, each Clear and Add raises CollectionChanged, so the ID lists
                    // follow.
                    selectedItems.Clear();
                            selectedChannels.Clear();
                            if (connectedDevice!=null)
                            {
                                // Only the first profile that is active and H.264 is preselected,
                                // and no channel; another node type, or a device with no such
                                // profile, leaves both selections empty.
                                if (connectedDevice is CameraNodeViewModel)
                                {
                                    NetworkCameraProperty property = connectedDevice.Property as NetworkCameraProperty;
                                    VideoProfile vp = property.VideoProfiles.FirstOrDefault(n=>n.IsActive == true && n.Codec == VideoCodec.H264);
                                    if (vp != null)
                                    {
                                        selectedItems.Add(vp);
                                    }
                                }
                                else if (connectedDevice is EncoderNodeViewModel)
                                {
                                    EncoderProperty property = connectedDevice.Property as EncoderProperty;
                                    VideoProfile vp = property.VideoProfiles.FirstOrDefault(n => n.IsActive == true && n.Codec == VideoCodec.H264);
                                    if (vp != null)
                                    {
                                        selectedItems.Add(vp);
                                    }
                                }
                            }
                    // Raised last, once the selections already match the new device.
                    OnPropertyChanged("ConnectedDevice");
                }
            }
        }


      
    }
}
