/*
 * A singleton owns the application's device catalogs, XML property repositories and XML
 * serializers, and Initialize creates all of them. Initialize must run before any of these
 * properties is read, because until then each one is null. CaldavioInfoRepository reads its
 * database inside its constructor, so Initialize reads that file synchronously. A load failure
 * there throws out of Initialize and leaves every property assigned after it unset. GetDB maps a
 * DeviceType to its catalog for callers that work from a device's type. All properties have public
 * setters, so any repository or serializer can be replaced after Initialize.
 */
using System.Xml.Serialization;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.DataAccess;
using NetworkDesignTool.ViewModel;
using NetworkDesignTool.Common.DataType;

namespace NetworkDesignTool
{
    public class DataManager : Singleton<DataManager>
    {
        public BandwidthInfoRepository BandwidthDB { get; set; }
        public DeviceRepository NvrDB { get; set; }
        public DeviceRepository CameraDB { get; set; }
        public DeviceRepository EncoderDB { get; set; }
        public DeviceRepository SwNvrDB { get; set; }
        public DeviceRepository SwitchDB { get; set; }
        public DeviceRepository CaldavioDB { get; set; }
        public DeviceRepository CmsDB { get; set; }
        public DeviceRepository AnalogCameraDB { get; set; }
        public DeviceRepository DvrDB { get; set; }

        /// <summary>
        /// ExternalDeviceDB, like the other catalogs, is reached through GetDB with
        /// DeviceType.EXTERNALDEVICE.
        /// </summary>
        public DeviceRepository ExternalDeviceDB { get; set; } 

        public DevicePropertyBaseRepository CameraRepository { get; set; }
        public DevicePropertyBaseRepository EncoderRepository { get; set; }
        public DevicePropertyBaseRepository NvrRepository { get; set; }
        public DevicePropertyBaseRepository SwNvrRepository { get; set; }
        public DevicePropertyBaseRepository SwitchRepository { get; set; }
        public DevicePropertyBaseRepository CmsRepository { get; set; }
        public DevicePropertyBaseRepository CaldavioRepository { get; set; }
        public DevicePropertyBaseRepository AnalogCameraRepository { get; set; }
        public DevicePropertyBaseRepository DvrRepository { get; set; }

        public DevicePropertyBaseRepository ExternalDeviceRepository { get; set; }

        public XmlSerializer xmlSerializer_NetworkCameraProperty { get; set; }
        public XmlSerializer xmlSerializer_EncoderProperty       { get; set; }
        public XmlSerializer xmlSerializer_NvrProperty { get; set; }
        public XmlSerializer xmlSerializer_CaldavioProperty { get; set; }
        public XmlSerializer xmlSerializer_CmsProperty { get; set; }
        public XmlSerializer xmlSerializer_SwitchProperty { get; set; }
        public XmlSerializer xmlSerializer_AnalogCameraProperty { get; set; }
        public XmlSerializer xmlSerializer_DvrProperty { get; set; }

        public XmlSerializer xmlSerializer_ExternalDeviceProperty { get; set; }

        public void Initialize()
        {
            // Paths are relative and each repository resolves its own. Recorder.db backs the
            // hardware NVR, software NVR and DVR catalogs, and Network Design Tool.db backs both
            // CALDAVIO and CMS, so several repositories read the same file.
            BandwidthDB = new BandwidthInfoRepository("Model/Data/DB/bandwidthDB.db");
            CameraDB = new CameraInfoRepository("Model/Data/DB/Camera.db");
            NvrDB = new NvrInfoRepository("Model/Data/DB/Recorder.db");
            EncoderDB = new EncoderInfoRepository("Model/Data/DB/Encoder.db");
            SwNvrDB = new SwNvrInfoRepository("Model/Data/DB/Recorder.db");
            // SwitchInfoRepository takes no path; its entries come only from AddSwitchInfo calls.
            SwitchDB = new SwitchInfoRepository();
            // CALDAVIO and CMS get separate repositories over the same file; each reads its own
            // rows from it.
            CaldavioDB = new CaldavioInfoRepository("Model/Data/DB/Network Design Tool.db");
            CmsDB = new CmsInfoRepository("Model/Data/DB/Network Design Tool.db");
            AnalogCameraDB = new AnalogCameraInfoRepository("Model/Data/DB/Analog_Camera.db");
            DvrDB = new DvrInfoRepository("Model/Data/DB/Recorder.db");
            //external-device
            ExternalDeviceDB = new ExternalDeviceInfoRepository();

            // These XML-backed repositories run one per device type alongside the DB catalogs
            // above; BandwidthDB has no XML counterpart.
            CameraRepository = new DevicePropertyBaseRepository("Model/Data/XML/camera_info.xml");
            EncoderRepository = new DevicePropertyBaseRepository("Model/Data/XML/encoder_info.xml");
            NvrRepository = new DevicePropertyBaseRepository("Model/Data/XML/nvr_info.xml");
            SwNvrRepository = new DevicePropertyBaseRepository("Model/Data/XML/swnvr_info.xml");
            SwitchRepository = new DevicePropertyBaseRepository("Model/Data/XML/switch_info.xml");
            CmsRepository = new DevicePropertyBaseRepository("Model/Data/XML/cms_info.xml");
            CaldavioRepository = new DevicePropertyBaseRepository("Model/Data/XML/caldavio_info.xml");
            DvrRepository = new DevicePropertyBaseRepository("Model/Data/XML/dvr_info.xml");
            AnalogCameraRepository = new DevicePropertyBaseRepository("Model/Data/XML/analog_camera_info.xml");
            //external-device
            ExternalDeviceRepository = new DevicePropertyBaseRepository("Model/Data/XML/external_info.xml");            
            
            // XmlSerializer builds its serialization code for a type when constructed, which is
            // costly, so creating each one here lets later save and load code reuse it.
            xmlSerializer_NetworkCameraProperty = new XmlSerializer(typeof(NetworkCameraProperty));
            xmlSerializer_EncoderProperty = new XmlSerializer(typeof(EncoderProperty));
            xmlSerializer_NvrProperty = new XmlSerializer(typeof(NvrProperty));
            xmlSerializer_CaldavioProperty = new XmlSerializer(typeof(CaldavioProperty));
            xmlSerializer_CmsProperty = new XmlSerializer(typeof(CmsProperty));
            xmlSerializer_SwitchProperty = new XmlSerializer(typeof(SwitchProperty));
            //external-device
            xmlSerializer_ExternalDeviceProperty = new XmlSerializer(typeof(ExternalDeviceProperty));
            xmlSerializer_DvrProperty = new XmlSerializer(typeof(DvrProperty));
            xmlSerializer_AnalogCameraProperty = new XmlSerializer(typeof(AnalogCameraProperty));
        }

        /// <summary>
        /// BandwidthDB cannot be reached through this switch. Any DeviceType without a case, and
        /// every call made before Initialize, returns null, so callers must check the result.
        /// </summary>
        public DeviceRepository GetDB(DeviceType type)
        {
            switch (type)
            {
                case DeviceType.IPCAMERA: return CameraDB;
                case DeviceType.HW_NVR:  return NvrDB;
                case DeviceType.SW_NVR:      return SwNvrDB;
                case DeviceType.ENCODER: return EncoderDB;
                case DeviceType.CMS:     return CmsDB;
                case DeviceType.CALDAVIO:     return CaldavioDB;
                case DeviceType.SWITCH:  return SwitchDB;
                case DeviceType.DVR:     return DvrDB;
                case DeviceType.ANALOGCAMERA: return AnalogCameraDB;
                case DeviceType.EXTERNALDEVICE:  return ExternalDeviceDB;
                default: return null;
            }
        }
    }
}
