/*
 * Holds a network camera's editable settings for the property grid: quantity, IPv4 configuration,
 * video complexity and a set of video profiles. The constructor only prepares an empty profile
 * list, the edit command and the three complexity choices. Initialize must then be called with a
 * CameraInfo to create ten profiles, apply the default codec layout and add one Ethernet port.
 * Changing Complexity pushes the new value into every existing profile, so all profiles share one
 * complexity. The edit command opens a modal settings pane bound to this same object.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Telerik.Windows.Controls;
using NetworkDesignTool.Model;
using NetworkDesignTool.Lang;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace NetworkDesignTool.ViewModel
{  
    public class NetworkCameraProperty : DeviceProperty
    {
        #region Fields

        /// <summary>
        /// SetDefaultProfiles reads indexes 0 through 9 directly, so this count must stay at least
        /// 10 or that method throws.
        /// </summary>
        private const int kDefaultProfileNum = 10;

        ObservableCollection<VideoProfile> videoProfiles;

        private DelegateCommand profileEditCommand;

        /// <summary>
        /// Starts at 1, and the grid shows Quantity as read-only, so the value changes only from
        /// code.
        /// </summary>
        private int quantity = 1;

        private VideoComplexity complexity;

        private ObservableCollection<VideoComplexRange> complexRange;

        #endregion

        #region Properties
     
        public NetworkCameraProperty()
        {
        	this.profileEditCommand = new DelegateCommand(this.ProfileEditCommandExecuted);
            this.videoProfiles = new ObservableCollection<VideoProfile>();

            // The three complexity choices, in the order LOW, MEDIUM, HIGH, are exposed through
            // ComplexRange.
            complexRange = new ObservableCollection<VideoComplexRange>();
            complexRange.Add(new VideoComplexRange(VideoComplexity.LOW));
            complexRange.Add(new VideoComplexRange(VideoComplexity.MEDIUM));
            complexRange.Add(new VideoComplexRange(VideoComplexity.HIGH));
        }
        
        /// <summary>
        /// Expects itemInfo to be a CameraInfo; otherwise the as-cast yields null and reading
        /// BandwidthType throws. Each call appends ten more profiles and another port, so a second
        /// call gives twenty profiles and two ports, and only the first ten get the default layout.
        /// </summary>
        public override void Initialize(BaseItemInfo itemInfo)
        {
            // This runs before any profile exists, so the setter's loop touches nothing; each new
            // profile copies the value below instead.
            Complexity = VideoComplexity.HIGH;
            var cameraInfo = itemInfo as CameraInfo;

            for (int i = 0; i < kDefaultProfileNum; i++)
            {
                var profile = new VideoProfile();
                // IDs run 1 to 10 while list indexes run 0 to 9. For example, index 9 gets ID 10
                // and the name Profile 10 until SetDefaultProfiles renames it.
                profile.ID = i + 1;
                profile.Name = "Profile " + (i + 1).ToString();
                profile.Complexity = Complexity;
                profile.Compression = VideoCompression.C10;
                profile.BandwidthType = cameraInfo.BandwidthType;
                videoProfiles.Add(profile);
            }

            // Must come after all ten profiles are added, because it indexes them directly.
            SetDefaultProfiles();
            
            ports.Add(new EthernetPort(1, 100, false));
        }

        [Browsable(false)]
        public DelegateCommand ProfileEditCommand
        {
            get { return this.profileEditCommand; }
        }

        [ReadOnly(true)]
        [Display(ResourceType = typeof(Resources), Name = "Quantity", Order = 19, GroupName = "Device Information")]
        [Description("Quantity.")]
        public int Quantity 
        {
            get { return quantity; }
            set 
            {
                if (quantity != value)
                {
                    quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        private Ipv4AddressType addressType;

        [Description("Address type.")]
        [Display(ResourceType = typeof(Resources), Name = "Address_Type", Order = 20, GroupName = "IP Configuration")]
        public Ipv4AddressType AddressType
        {
            get { return addressType; }
            set 
            {
                if (addressType != value)
                {
                    addressType = value;
                    OnPropertyChanged("AddressType");
                }
            }
        }

        /// <summary>
        /// These four address strings are auto-properties and raise no change notification, unlike
        /// Quantity and AddressType.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "IP_Address", Order = 21, GroupName = "IP Configuration")]
        [Description("IP Address.")]
        public string IpAddress { get; set; }

        [Description("Subnet Mask.")]
        [Display(ResourceType = typeof(Resources), Name = "Subnet_mask", Order = 22, GroupName = "IP Configuration")]
        public string SubnetMask { get; set; }

        [Description("Gateway.")]
        [Display(ResourceType = typeof(Resources), Name = "Gateway", Order = 23, GroupName = "IP Configuration")]
        public string Gateway { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "DNS_Server", Order = 24, GroupName = "IP Configuration")]
        [Description("DNS Server.")]
        public string DnsServer { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public string DescriptionName
        {
            get
            {
                // Example: Name Cam with IpAddress x gives Cam,IP:x, while a null or empty address
                // gives just the name.
                if (IpAddress != null && IpAddress.Length > 0)
                {
                    return Name + ",IP:" + IpAddress;
                }

                return Name;
            }
        }

        [Browsable(false)]
        [Display(ResourceType = typeof(Resources), Name = "Video_Complexity", Order = 26, GroupName = "Video Setup")]
        [Description("Video complexity.")]
        public VideoComplexity Complexity
        {
            get { return complexity; }
            set 
            {
                // Only a real change is pushed. Every profile is then overwritten with the new
                // value, replacing any complexity set on a single profile.
                if (complexity != value)
                {
                    complexity = value;
                    foreach (var item in videoProfiles)
                    {
                        item.Complexity = Complexity;
                    }
                    OnPropertyChanged("Complexity");
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public ObservableCollection<VideoComplexRange> ComplexRange
        {
            get { return complexRange; }
        }

        [Display(ResourceType = typeof(Resources), Name = "Video_Setup", Order = 27, GroupName = "Video Setup")]
        [Description("Set video complexity and video profiles.")]
        public ObservableCollection<VideoProfile> VideoProfiles
        {
            get { return videoProfiles; }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// No copy is made: the pane's DataContext is this object itself, and the dialog result is
        /// not read.
        /// </summary>
        public void ProfileEditCommandExecuted(object parameter)
        {
            CameraSettingsPane dlg = new CameraSettingsPane();

            dlg.DataContext = this;

            dlg.ShowDialog();
        }

        /// <summary>
        /// Sets the default layout: profile 0 MJPEG, profiles 1 to 8 H.264, profile 9 MOBILE. A
        /// codec, framerate or resolution is applied only when the profile's range contains it;
        /// otherwise the profile keeps its own value, except that MOBILE takes the last resolution
        /// of its range when 320x240 is missing.
        /// </summary>
        private void SetDefaultProfiles()
        {
            this.videoProfiles[0].IsActive = true;
            this.videoProfiles[0].Name = "MJPEG";
            // Contains uses Equals, so a freshly built VideoCodecRange matches only if that type
            // compares by value.
            if (this.videoProfiles[0].CodecsRange.Contains(new VideoCodecRange(VideoCodec.MJPEG)))
            {
                this.videoProfiles[0].Codec = VideoCodec.MJPEG;
            }

            // Only profile 1 of this H.264 block is marked active; profiles 2 to 8 keep whatever
            // IsActive they already had.
            for (int i = 1; i <= 8; i++)
            {
                if (i == 1)
                {
                    this.videoProfiles[i].IsActive = true;
                }
                this.videoProfiles[i].Name = "H.264";
                if (this.videoProfiles[i].CodecsRange.Contains(new VideoCodecRange(VideoCodec.H264)))
                {
                    this.videoProfiles[i].Codec = VideoCodec.H264;
                    // 30 fps is tried only when H.264 was accepted, so a profile without H.264
                    // keeps both its codec and its framerate.
                    if (this.videoProfiles[i].FrameratesRange.Contains(new FramerateRange(30)))
                    {
                        this.videoProfiles[i].Framerate = 30;
                    }
                }
            }

            this.videoProfiles[9].IsActive = true;
            this.videoProfiles[9].Name = "MOBILE";
            if (this.videoProfiles[9].CodecsRange.Contains(new VideoCodecRange(VideoCodec.MJPEG)))
            {
                this.videoProfiles[9].Codec = VideoCodec.MJPEG;
                VideoResolution target = new VideoResolution();
                target.width = 320;
                target.height = 240;
                if (this.videoProfiles[9].ResolutionsRange.Contains(new VideoResolutionRange(target)))
                {
                    this.videoProfiles[9].Resolution = target;
                }
                else
                {
                    // Last throws if ResolutionsRange is empty.
                    this.videoProfiles[9].Resolution = this.videoProfiles[9].ResolutionsRange.Last().Resolution;
                }
                // Like the resolution, 5 fps is applied only inside the MJPEG branch, so without
                // MJPEG the MOBILE profile keeps its own values.
                if (this.videoProfiles[9].FrameratesRange.Contains(new FramerateRange(5)))
                {
                    this.videoProfiles[9].Framerate = 5;
                }
            }
        }
        #endregion
    }
}
