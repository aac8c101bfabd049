/*
 * Loads each shipped device catalogue through its repository and checks sample models, parsed
 * fields and filter values, and that each repository refuses a catalogue of another kind with
 * ApplicationException. Further tests check the bandwidth table that video profiles take their
 * choices from, the device lists kept among the assembly's WPF resources, and the five sample
 * projects. ResourceXml reads those resources straight from the manifest stream without WPF, and
 * InCulture switches the thread's UI culture around checks that must also hold in Korean.
 */
namespace NetworkDesignTool.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Threading;
    using System.Xml.Linq;
    using NetworkDesignTool.Common.DataType;
    using NetworkDesignTool.Common.Pattern;
    using NetworkDesignTool.DataAccess;
    using NetworkDesignTool.Lang;
    using NetworkDesignTool.Model;
    using NetworkDesignTool.ViewModel;
    using Xunit;

    /// <summary>
    /// The shipped catalogues, read by the program's repositories from the output folder under the
    /// paths DataManager.Initialize gives them.
    /// </summary>
    public class CatalogueTests
    {
        /// <summary>
        /// A relative path, so it resolves against the current directory, which must be the output
        /// folder holding the catalogues.
        /// </summary>
        private const string Db = "Model/Data/DB/";

        [Fact]
        public void CameraCatalogueLoads()
        {
            var db = new CameraInfoRepository(Db + "Camera.db");
            var info = (CameraInfo)db.GetInfo("QVL-NP250");

            Assert.NotNull(db.GetInfo("QVL-NX120"));
            Assert.Equal("4.45 ~ 89mm", info.FocalLength);
            Assert.Equal("H.264, MJPEG", info.VideoCompression);
            // Four distinct values are expected under this filter name; the filter lists are built
            // while the catalogue loads.
            Assert.Equal(4, db.FundamentalFilterDictionary.Filters["Camera Type"].Count);
            // Every repository test ends this way: opening a catalogue file of another device kind
            // must throw rather than give an empty repository.
            Assert.Throws<ApplicationException>(() => new CameraInfoRepository(Db + "Encoder.db"));
        }

        [Fact]
        public void AnalogCameraCatalogueFillsTheShownAlarmAndDetectionFields()
        {
            var db = new AnalogCameraInfoRepository(Db + "Analog_Camera.db");
            var info = (AnalogCameraInfo)db.GetInfo("QVL-AP300");

            Assert.NotNull(db.GetInfo("QVL-AD100"));
            Assert.Equal("4 / 2", info.AlarmIO);
            // Compared with the localized resource text, so the check holds in whatever UI culture
            // the test runs under.
            Assert.Equal(Resources.Yes, info.MotionDetection);
            Assert.Equal(Resources.Yes, info.PrivacyMasking);
            Assert.Contains("PTZ", db.FundamentalFilterDictionary.Filters["Camera Type"]);
            Assert.Throws<ApplicationException>(() => new AnalogCameraInfoRepository(Db + "Encoder.db"));
        }

        [Fact]
        public void EncoderCatalogueLoads()
        {
            var db = new EncoderInfoRepository(Db + "Encoder.db");

            Assert.NotNull(db.GetInfo("QVL-EN101"));
            // NumberOfChannels holds text, so the expected value is the string "4", not a number.
            Assert.Equal("4", ((EncoderInfo)db.GetInfo("QVL-EN104")).NumberOfChannels);
            Assert.Contains("Rack-mount", db.FundamentalFilterDictionary.Filters["Encoder Type"]);
            Assert.Throws<ApplicationException>(() => new EncoderInfoRepository(Db + "Camera.db"));
        }

        [Fact]
        public void NvrCatalogueLoads()
        {
            var db = new NvrInfoRepository(Db + "Recorder.db");
            var info = (NvrInfo)db.GetInfo("QVL-RN416");

            Assert.NotNull(db.GetInfo("QVL-RN408"));
            Assert.Equal(16, info.MaxVideoChannelNum);
            Assert.Equal(80, info.MaxRecordingBitRate);
            Assert.Equal(40, info.MaxUserForLiveMulticast);
            Assert.Equal("H.264, M-JPEG, MPEG-4", info.StrVideoCodecs);
            // Compared as a sequence, so both the values and their order matter.
            Assert.Equal(new[] { "8", "16" }, db.FundamentalFilterDictionary.Filters["Number of Video Input"]);
            Assert.Throws<ApplicationException>(() => new NvrInfoRepository(Db + "Camera.db"));
            // A fresh repository is built inside the Korean culture, so the check covers loading
            // as well as reading the field under that culture.
            InCulture("ko", () => Assert.True(((NvrInfo)new NvrInfoRepository(Db + "Recorder.db").GetInfo("QVL-RN416")).USBBackup));
        }

        [Fact]
        public void SwNvrCatalogueLoads()
        {
            // Recorder.db holds several recorder kinds; this repository and the NVR and DVR ones
            // each read only their own entries from it.
            var db = new SwNvrInfoRepository(Db + "Recorder.db");
            var info = (SwNvrInfo)db.GetInfo("QVL-SNV64");

            Assert.NotNull(db.GetInfo("QVL-SNV32"));
            Assert.Equal(64, info.MaxVideoChannelNum);
            Assert.Equal(400, info.MaxRecordingBitRate);
            Assert.Equal(Resources.Intel_core_i7, info.CPU);
            Assert.Equal(2, db.FundamentalFilterDictionary.Filters["Max. number of channels"].Count);
            Assert.Throws<ApplicationException>(() => new SwNvrInfoRepository(Db + "Camera.db"));
        }

        [Fact]
        public void DvrCatalogueFilesDvrsAsDvrsWithSeparatedCodecs()
        {
            var db = new DvrInfoRepository(Db + "Recorder.db");
            var info = (DvrInfo)db.GetInfo("QVL-RD508");

            Assert.NotNull(db.GetInfo("QVL-RD504"));
            Assert.Equal(FilterCategory.DVR, info.DeviceType);
            Assert.Equal("H.264, MPEG-4", info.StrVideoCodecs);
            Assert.Equal(Resources.RS_485_control, info.PTZControl);
            // PTZ Control is an interface filter, so it sits in InterfaceFilterDictionary rather
            // than in the fundamental one.
            Assert.Equal(2, db.InterfaceFilterDictionary.Filters["PTZ Control"].Count);
            Assert.Throws<ApplicationException>(() => new DvrInfoRepository(Db + "Camera.db"));
            InCulture("ko", () => Assert.True(((DvrInfo)new DvrInfoRepository(Db + "Recorder.db").GetInfo("QVL-RD508")).AudioSupport));
        }

        [Fact]
        public void CmsAndCaldavioShareOneCatalogueByType()
        {
            var cms = new CmsInfoRepository(Db + "Network Design Tool.db");
            var caldavio = new CaldavioInfoRepository(Db + "Network Design Tool.db");

            Assert.NotNull(cms.GetInfo("QVL-CMS100"));
            Assert.Equal("36 devices, 4 monitors", ((CmsInfo)cms.GetInfo("QVL-CMS500")).Connections);
            // One file holds both kinds; each repository keeps only its own, so a CALDAVIO model
            // is null here and a CMS model is null for the CALDAVIO repository.
            Assert.Null(cms.GetInfo("CALDAVIO-Console"));
            Assert.All(new[] { "CALDAVIO-System Manager", "CALDAVIO-Media Gateway", "CALDAVIO-Console" }, m => Assert.NotNull(caldavio.GetInfo(m)));
            Assert.Equal(Resources.Default_4_Media_Gateway, ((CaldavioInfo)caldavio.GetInfo("CALDAVIO-Standalone")).MaximumNumberOfMediaGatewaysPerSystem);
            Assert.Null(caldavio.GetInfo("QVL-CMS100"));
            Assert.Throws<ApplicationException>(() => new CmsInfoRepository(Db + "Camera.db"));
            Assert.Throws<ApplicationException>(() => new CaldavioInfoRepository(Db + "Camera.db"));
        }

        [Fact]
        public void SwitchDescriptionsNameTheRightPoeStandards()
        {
            // TypeDescriptor reads the Description attribute of the named property; an unknown
            // name gives a null descriptor and the lambda throws.
            Func<string, string> description = p => TypeDescriptor.GetProperties(typeof(SwitchInfo))[p].Description;

            Assert.Contains("PoE(IEEE 802.3af)", description("PoePortNum"));
            Assert.Contains("PoE+(IEEE 802.3at)", description("PoePlusPortNum"));
        }

        [Fact]
        public void BandwidthTableGivesAProfileItsChoicesAndRates()
        {
            // The bandwidth table is process-wide state on the singleton and must be set before
            // the profile is made; EncoderPropertyTests sets it to the same file.
            Singleton<DataManager>.Instance.BandwidthDB = new BandwidthInfoRepository(Db + "bandwidthDB.db");
            // Compression and bandwidth type pick the table row that the range, resolution and
            // frame rate checks below are read from.
            var profile = new VideoProfile { Compression = VideoCompression.C10, BandwidthType = "FHD" };

            Assert.Equal(3, profile.CodecsRange.Count);
            Assert.Equal("1920X1080", profile.Resolution.ToString());
            Assert.Equal(30, profile.Framerate);
            // Changing the codec re-derives the bitrate type, peak rate and bandwidth from the
            // table.
            profile.Codec = VideoCodec.MJPEG;
            Assert.Equal(VideoBitrateType.VBR, profile.BitrateType);
            Assert.Equal(60750, profile.MaxKbps);
            // With precision 3 both values are rounded to three decimals before they are compared.
            Assert.Equal(59.326, profile.BandwidthMbps, 3);
            // The last entry of the resolution range is expected to be the smallest, 320X240.
            profile.Resolution = profile.ResolutionsRange.Last().Resolution;
            Assert.Equal("320X240", profile.Resolution.ToString());
            Assert.Throws<ApplicationException>(() => new BandwidthInfoRepository(Db + "Camera.db"));
        }

        /// <summary>
        /// The program reads the device lists with Application.GetResourceStream, which needs WPF,
        /// so the test reads them from the assembly's WPF resources directly.
        /// </summary>
        [Fact]
        public void DeviceListsAreResourcesNamingCatalogueModels()
        {
            var bandwidth = new BandwidthInfoRepository(Db + "bandwidthDB.db");
            // Each resource list is paired with the repository its models must come from; the
            // switch and external lists have none, so only their types and switch fields are
            // checked.
            var dbs = new[]
            {
                Tuple.Create("camera_info", (DeviceRepository)new CameraInfoRepository(Db + "Camera.db")),
                Tuple.Create("encoder_info", (DeviceRepository)new EncoderInfoRepository(Db + "Encoder.db")),
                Tuple.Create("nvr_info", (DeviceRepository)new NvrInfoRepository(Db + "Recorder.db")),
                Tuple.Create("swnvr_info", (DeviceRepository)new SwNvrInfoRepository(Db + "Recorder.db")),
                Tuple.Create("dvr_info", (DeviceRepository)new DvrInfoRepository(Db + "Recorder.db")),
                Tuple.Create("cms_info", (DeviceRepository)new CmsInfoRepository(Db + "Network Design Tool.db")),
                Tuple.Create("caldavio_info", (DeviceRepository)new CaldavioInfoRepository(Db + "Network Design Tool.db")),
                Tuple.Create("analog_camera_info", (DeviceRepository)new AnalogCameraInfoRepository(Db + "Analog_Camera.db")),
                Tuple.Create("switch_info", (DeviceRepository)null),
                Tuple.Create("external_info", (DeviceRepository)null),
            };
            // Resource keys are lower-cased by the build, so the folder is written in lower case.
            var lists = ResourceXml("model/data/xml/");

            foreach (var db in dbs)
            {
                var devices = lists[db.Item1].Root.Elements("device").ToList();
                // At least two devices per list, so an empty or truncated list fails; the list
                // name is the failure message.
                Assert.True(devices.Count >= 2, db.Item1);
                foreach (XElement device in devices)
                {
                    // An unrecognized type attribute converts to UnKnown, which fails the next
                    // assertion.
                    DeviceType type = DevicePropertyBase.DeviceTypeConverter((string)device.Attribute("type"));
                    Assert.NotEqual(DeviceType.UnKnown, type);
                    Assert.True(db.Item2 == null || db.Item2.GetInfo((string)device.Attribute("modelName")) != null, (string)device.Attribute("modelName"));
                    if (type == DeviceType.IPCAMERA || type == DeviceType.ENCODER)
                    {
                        // Camera and encoder entries carry a cameraInfo element whose
                        // bandwidthType must name a row of the bandwidth table.
                        Assert.NotNull(bandwidth.GetBandwidthInfo((string)device.Element("cameraInfo").Attribute("bandwidthType")));
                    }
                    // Each switch entry must carry exactly nine attributes on its switchInfo
                    // element.
                    Assert.True(type != DeviceType.SWITCH || device.Element("switchInfo").Attributes().Count() == 9);
                }
            }
        }

        /// <summary>
        /// XmlDocumentCreator.LoadDiagramFile needs WPF types (the nodes' FontWeight), so the samples
        /// are checked as XML: version, catalogue models, and every UID they refer to is a node.
        /// </summary>
        [Theory]
        [InlineData("Bank")]
        [InlineData("City Surveillance")]
        [InlineData("Education")]
        [InlineData("Factory")]
        [InlineData("Retail")]
        public void SampleProjectIsAVersion110FileOfLinkedCatalogueDevices(string name)
        {
            // Based on the application base directory instead of the current one; each sample is a
            // .sndt file with a .png of the same name beside it.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Model", "Examples", name);
            XDocument file = XDocument.Load(path + ".sndt");
            // Nodes of any kind are found by an element name ending in NodeViewModel; each node's
            // UID element is what the links refer to.
            var nodes = file.Descendants().Where(e => e.Name.LocalName.EndsWith("NodeViewModel")).ToList();
            var uids = nodes.Select(n => (string)n.Element("UID")).ToList();
            var refs = file.Descendants().Where(e => new[] { "SourceUID", "TargetUID", "ConnectedCameraUID", "ConnectedDeviceUID" }.Contains(e.Name.LocalName));
            // Model names from all device lists, switch and external ones included, since nodes
            // may name any of them.
            var names = ResourceXml("model/data/xml/").Values.SelectMany(d => d.Root.Elements("device")).Select(d => (string)d.Attribute("modelName"));

            Assert.Equal("1.1.0", (string)file.Root.Element("FileVersion"));
            Assert.True(File.Exists(path + ".png"));
            Assert.NotEmpty(file.Descendants("LinkViewModel"));
            // Each source, target or connected UID must be the UID of some node in the same file.
            Assert.All(refs, r => Assert.Contains(r.Value, uids));
            // Only nodes that have a Property element are checked; each must name a model from the
            // device lists.
            Assert.All(nodes.Select(n => n.Element("Property")).Where(p => p != null), p => Assert.Contains((string)p.Element("DeviceName"), names));
        }

        /// <summary>
        /// Runs the action with the thread's UI culture, which Lang.Resources reads, set to the language.
        /// </summary>
        private static void InCulture(string language, Action action)
        {
            // The previous culture is kept so that the finally block can restore it even when the
            // action's assertion throws, leaving later tests on this thread unaffected.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        /// <summary>
        /// The XML files among the program's WPF resources (lower-cased names) under the folder, by
        /// file name without extension.
        /// </summary>
        private static Dictionary<string, XDocument> ResourceXml(string folder)
        {
            var result = new Dictionary<string, XDocument>();
            // NetworkDesignTool.g.resources is the WPF-compiled resource set of the assembly; each
            // entry is keyed by its lower-cased path.
            using (var reader = new ResourceReader(typeof(DataManager).Assembly.GetManifestResourceStream("NetworkDesignTool.g.resources")))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    string key = (string)entry.Key;
                    // The prefix test is case-sensitive and also takes files in subfolders of the
                    // folder.
                    if (key.StartsWith(folder) && key.EndsWith(".xml"))
                    {
                        // Keyed by file name alone, so two XML files of the same name in different
                        // subfolders would make Add throw.
                        result.Add(Path.GetFileNameWithoutExtension(key), XDocument.Load((Stream)entry.Value));
                    }
                }
            }
            return result;
        }
    }
}
