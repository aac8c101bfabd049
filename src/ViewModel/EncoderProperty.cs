/*
 * Device property for an encoder: unit count, IPv4 settings, one video complexity and a list of
 * video profiles edited in CameraSettingsPane. The constructor only creates the command, the
 * profile list and the three complexity choices. Initialize(BaseItemInfo) must run before the
 * profiles are used. It creates ten profiles carrying the bandwidth type of the EncoderInfo passed
 * in, applies defaults via SetDefaultProfiles and adds one Ethernet port. Setting Complexity
 * pushes the new value to every existing profile.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NetworkDesignTool.Lang;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    using System.ComponentModel;
    using NetworkDesignTool.Common.DataType;

    public class EncoderProperty : DeviceProperty
    {
        /// <summary>
        /// SetDefaultProfiles reads indexes 0 to 8, so this count must stay at 9 or more.
        /// </summary>
        private const int kDefaultProfileNum = 10;

        #region Prperties
        private ObservableCollection<VideoProfile> videoProfiles;
        [Browsable(false)]
        public DelegateCommand ProfileEditCommand { get { return this.profileEditCommand; } }
        /// <summary>
        /// Read-only in the property UI. It is changed by the encoder node's count dialog, and the
        /// node's image follows it.
        /// </summary>
        [DisplayAttribute(Name = "Quantity", Order = 19, ResourceType = typeof(Resources), GroupName = "Device Information")]
        [Description("Quantity.")]
        [ReadOnly(true)]
        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                if (this.quantity != value)
                {
                    this.quantity = value;
                    this.OnPropertyChanged("Quantity");
                }
            }
        }
        [DisplayAttribute(Name = "Address_Type", Order = 20, ResourceType = typeof(Resources), GroupName = "IP Configuration")]
        [Description("Address type.")]
        public Ipv4AddressType AddressType
        {
            get
            {
                return this.addressType;
            }
            set
            {
                if (this.addressType != value)
                {
                    this.addressType = value;
                    this.OnPropertyChanged("AddressType");
                }

            }
        }

        [DisplayAttribute(Name = "IP_Address", Order = 21, ResourceType = typeof(Resources), GroupName = "IP Configuration")]
        [Description("IP Address.")]
        public string IpAddress { get; set; }
        [DisplayAttribute(Name = "Subnet_mask", Order = 22, ResourceType = typeof(Resources), GroupName = "IP Configuration")]
        [Description("Subnet Mask.")]

        public string SubnetMask { get; set; }
        [DisplayAttribute(Name = "Gateway", Order = 23, ResourceType = typeof(Resources), GroupName = "IP Configuration")]
        [Description("Gateway.")]
        public string Gateway { get; set; }
        [DisplayAttribute(Name = "DNS_Server", Order = 24, ResourceType = typeof(Resources), GroupName = "IP Configuration")]
        [Description("DNS Server.")]
        public string DnsServer { get; set; }

        /// <summary>
        /// For example, Name "Enc1" with an IP set gives "Enc1,IP:" followed by that IP text. A
        /// null or empty IpAddress gives just the name.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string DescriptionName
        {
            get
            {
                if (this.IpAddress != null && this.IpAddress.Length>0)
                {
                    return Name + ",IP:" + IpAddress;
                }

                return this.Name;
            }
        }


        
        /// <summary>
        /// Defaults to 1, so a new encoder stands for a single unit.
        /// </summary>
        private int quantity=1;
        private DelegateCommand profileEditCommand;
        private VideoComplexity complexity;
        private ObservableCollection<VideoComplexRange> complexRange;
        private Ipv4AddressType addressType;


        [DisplayAttribute(Name = "Video_Complexity", Order = 26, ResourceType = typeof(Resources), GroupName = "Video Setup")]
        [Browsable(false)]
        [Description("Video complexity.")]
        public VideoComplexity Complexity
        {
            get
            {
                return this.complexity;
            }
            set
            {
                // Propagates only on a real change. Before Initialize the profile list is empty,
                // so nothing is pushed.
                if (this.complexity != value)
                {
                    this.complexity = value;
                    foreach (VideoProfile item in this.videoProfiles)
                    {
                        item.Complexity = this.Complexity;
                    }
                    this.OnPropertyChanged("Complexity");
                }
            }
        }

        /// <summary>
        /// Rebuilt by the constructor with LOW, MEDIUM and HIGH and not serialized, so it is
        /// present after loading too.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public ObservableCollection<VideoComplexRange> ComplexRange
        {
            get { return this.complexRange; }
        }

        /// <summary>
        /// No setter; callers and the editing pane work on this one collection instance.
        /// </summary>
        [DisplayAttribute(Name = "Video_Setup", Order = 27, ResourceType = typeof(Resources), GroupName = "Video Setup")]
        [Description("Set video complexity and video profiles.")]
        public ObservableCollection<VideoProfile> VideoProfiles
        {
            get
            {
                return this.videoProfiles;
            }
        }
        #endregion Prperties

        #region Initializers
        public EncoderProperty()
        {
            profileEditCommand = new DelegateCommand(ProfileEditCommandExecuted);
            this.videoProfiles = new ObservableCollection<VideoProfile>();
            this.complexRange = new ObservableCollection<VideoComplexRange>();
            complexRange.Add(new VideoComplexRange(VideoComplexity.LOW));
            complexRange.Add(new VideoComplexRange(VideoComplexity.MEDIUM));
            complexRange.Add(new VideoComplexRange(VideoComplexity.HIGH));      
         }

        /// <summary>
        /// itemInfo must be an EncoderInfo; otherwise info is null and reading BandwidthType throws
        /// a NullReferenceException. Complexity is set first so that each new profile copies HIGH.
        /// </summary>
        public override void Initialize(BaseItemInfo itemInfo)
        {
            Complexity = VideoComplexity.HIGH;
            EncoderInfo info = itemInfo as EncoderInfo;
            // Produces IDs 1 to 10, named "Profile 1" to "Profile 10", all with compression C10.
            for (int i = 0; i < kDefaultProfileNum; i++)
            {
                VideoProfile profile = new VideoProfile();
                profile.ID = i + 1;
                profile.Name = "Profile " + (i + 1).ToString();
                profile.Complexity = this.Complexity;
                profile.Compression = VideoCompression.C10;
                profile.BandwidthType = info.BandwidthType;
                this.videoProfiles.Add(profile);
            }
            SetDefaultProfiles();
            ports.Add(new EthernetPort(1, 100, false));
        }

        #endregion Initializers

        #region Methods
        /// <summary>
        /// Opens the pane modally with this object as its data context. The dialog result is not
        /// inspected, so whatever the pane changed through its bindings stays.
        /// </summary>
        public void ProfileEditCommandExecuted(object parameter)
        {
            CameraSettingsPane pane = new CameraSettingsPane();
            pane.DataContext = this;
            pane.ShowDialog();
        }

        /// <summary>
        /// Index 0 becomes an active profile named "MJPEG", and index 9 keeps its generated name.
        /// The codec and frame rate are only changed when the profile's allowed ranges include
        /// them.
        /// </summary>
        private void SetDefaultProfiles()
        {
            this.videoProfiles[0].IsActive =true;
            this.videoProfiles[0].Name = "MJPEG";
            // Contains compares against a newly built VideoCodecRange, so this test depends on how
            // that type defines equality.
            if (this.videoProfiles[0].CodecsRange.Contains(new VideoCodecRange(VideoCodec.MJPEG)))
            {
                this.videoProfiles[0].Codec = VideoCodec.MJPEG;
            }
            for (int i = 1; i <= 8; i++)
            {
                if (i == 1)
                {
                    this.videoProfiles[i].IsActive = true;
                }
                // Profiles 1 to 8 are named H.264, and only profile 1 is active. H264 and 30 fps are
                // applied only when its ranges contain them.
                this.videoProfiles[i].Name = "H.264";
                if (this.videoProfiles[i].CodecsRange.Contains(new VideoCodecRange(VideoCodec.H264)))
                {
                    this.videoProfiles[i].Codec = VideoCodec.H264;
                    if (this.videoProfiles[i].FrameratesRange.Contains(new FramerateRange(30)))
                    {
                        this.videoProfiles[i].Framerate = 30;
                    }
                }
            }
        }
        #endregion Methods
    }
}
