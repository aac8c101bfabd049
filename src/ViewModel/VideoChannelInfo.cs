/*
 * Links one video channel to a camera or encoder node and holds its stream profiles, each bound to
 * a video profile of that node. Changing the connected node resets every stream to the node's
 * first active H.264 profile, and CMSProfile follows the profile of the stream typed "Network".
 * Object links are XmlIgnore; the UID and profile IDs beside them are what gets written, and
 * SetConnectedCameraForLoad restores the node without resetting the streams.
 */
using System.Linq;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using NetworkDesignTool.Model;
namespace NetworkDesignTool.ViewModel
{
    public class VideoChannelInfo: ViewModelBase
    {
        NodeViewModel  connectedCamera;

        public string ConnectedCameraUID { get; set; }
        public int ChannelID { get; set; }
        ObservableCollection<StreamProfile> streamProfiles;


        public VideoChannelInfo()
        {
           
            streamProfiles = new ObservableCollection<StreamProfile>();
           
        }
        /// <summary>
        /// Call once streamProfiles is filled; with no "Network" stream CMSProfile keeps its value
        /// and nothing is followed. The subscription keeps CMSProfile equal to that stream's
        /// profile, including when the stream drops a profile that was deactivated.
        /// </summary>
        public void SetCmsProfile()
        {
            StreamProfile sp = streamProfiles.FirstOrDefault(n => n.StreamType == "Network");
            if (sp != null)
            {
                CMSProfile = sp.VideoProfile;
                sp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(profile_PropertyChanged);
            }
        }
        void profile_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "VideoProfile")
            {
                StreamProfile sp = sender as StreamProfile;
                CMSProfile = sp.VideoProfile;
            }
        }
        public ObservableCollection<StreamProfile> StreamProfiles
        {
            get { return streamProfiles; }
           
        }
        [System.Xml.Serialization.XmlIgnore]
        VideoProfile cmsProfile;
        [System.Xml.Serialization.XmlIgnore]
        public VideoProfile CMSProfile
        {
            get { return cmsProfile; }
            set
            {
                if (cmsProfile != value)
                {
                    cmsProfile = value;
                    OnPropertyChanged("CMSProfile");
                }
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public NodeViewModel ConnectedCamera
        {
            get { return connectedCamera; }
            set
            {
                if (value != connectedCamera)
                {
                    connectedCamera = value;
                    // ConnectedCameraUID is kept in step because it, not the XmlIgnore node, is
                    // what gets saved.
                    if (connectedCamera == null)
                    {
                        ConnectedCameraUID = null;
                    }
                    else
                    {
                        ConnectedCameraUID = connectedCamera.UID;
                    }
                    // Announced first, so the profile lists in the view follow the new camera
                    // before the streams are given one of its profiles.
                    OnPropertyChanged("ConnectedCamera");
                    ResetProfiles();
                }
            }
        }
        /// <summary>
        /// Sets only the field: ConnectedCameraUID, the notification and ResetProfiles are skipped,
        /// so stream profiles read from saved data are kept.
        /// </summary>
        public void SetConnectedCameraForLoad(NodeViewModel camera)
        {
            connectedCamera = camera;
        }
        /// <summary>
        /// Every stream is cleared first, so a null node, a node that is neither camera nor
        /// encoder, or one with no active H.264 profile leaves all streams empty. Otherwise all
        /// streams get the same profile, the first that is both active and H.264; e.g. profiles
        /// [H.264 inactive, H.264 active] give every stream the second.
        /// </summary>
        private void ResetProfiles()
        {
            foreach (StreamProfile profile in streamProfiles)
            {
                profile.VideoProfile = null;
            }
            if (connectedCamera != null)
            {
                if (connectedCamera is CameraNodeViewModel)
                {
                    NetworkCameraProperty property = connectedCamera.Property as NetworkCameraProperty;
                    VideoProfile vp = property.VideoProfiles.FirstOrDefault(n=>n.IsActive == true && n.Codec == VideoCodec.H264);
                    if (vp != null)
                    {
						 foreach (StreamProfile profile in streamProfiles)
						{
							profile.VideoProfile = vp;
						}
                    }
                }
                else if (connectedCamera is EncoderNodeViewModel)
                {
                    EncoderProperty property = connectedCamera.Property as EncoderProperty;
                    VideoProfile vp = property.VideoProfiles.FirstOrDefault(n => n.IsActive == true && n.Codec == VideoCodec.H264);
                    if (vp != null)
                    {
						 foreach (StreamProfile profile in streamProfiles)
						{
							profile.VideoProfile = vp;
						}
                    }
                }
            }
        }
    }


    public class StreamProfile:ViewModelBase
    {
        public string StreamType { get; set; }
        /// <summary>
        /// Serialized link to the video profile; the VideoProfile setter keeps it equal to the
        /// profile's ID, or 0 when none is set.
        /// </summary>
        public int VideoProfileID { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        VideoProfile videoProfile;
        public StreamProfile(string streamType)
        {
            StreamType = streamType;
        }
        /// <summary>
        /// Parameterless constructor that XmlSerializer needs to recreate the object.
        /// </summary>
        public StreamProfile()
        {
        }
        [System.Xml.Serialization.XmlIgnore]
        public VideoProfile VideoProfile
        {
            get { return videoProfile; }
            set
            {
                if (videoProfile != value)
                {
                    // The old profile is unhooked before the new one is hooked, so this stream
                    // reacts only to the profile it holds now.
                    if (videoProfile != null)
                    {
                        videoProfile.PropertyChanged -= Profile_PropertyChanged;
                    }
                    videoProfile = value;
                    if (videoProfile != null)
                    {
                        videoProfile.PropertyChanged += Profile_PropertyChanged;
                        VideoProfileID = videoProfile.ID;
                    }
                    else
                    {
                        VideoProfileID = 0;
                    }
                    OnPropertyChanged("VideoProfile");
                }
            }
        }

        /// <summary>
        /// Drops the profile once it is deactivated; the setter then sets VideoProfileID to 0 and
        /// raises VideoProfile, which a subscribed VideoChannelInfo passes on to CMSProfile.
        /// Reactivation does not bring the profile back.
        /// </summary>
        void Profile_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsActive")
            {
                VideoProfile vp = sender as VideoProfile;
                if (!vp.IsActive)
                    this.VideoProfile = null;
            }
        }


    }
}
