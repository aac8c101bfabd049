/*
 * Builds an encoder property from a catalogue entry and checks that the eight profiles after the
 * first come out as H.264 at 30 frames per second.
 */
namespace NetworkDesignTool.Tests
{
    using System.Linq;
    using NetworkDesignTool.Common.Pattern;
    using NetworkDesignTool.DataAccess;
    using NetworkDesignTool.Model;
    using NetworkDesignTool.ViewModel;
    using Xunit;

    public class EncoderPropertyTests
    {
        [Fact]
        public void NewEncoderGetsTheH264DefaultsOnProfilesOneToEight()
        {
            // Set before Initialize, since the profiles are built from the process-wide bandwidth
            // table.
            Singleton<DataManager>.Instance.BandwidthDB = new BandwidthInfoRepository("Model/Data/DB/bandwidthDB.db");
            var info = (EncoderInfo)new EncoderInfoRepository("Model/Data/DB/Encoder.db").GetInfo("QVL-EN101");
            // Overrides the catalogue's bandwidth type, so the profiles are built from the D1 row.
            info.BandwidthType = "D1";
            var encoder = new EncoderProperty();
            encoder.Initialize(info);

            // Profile 0 is skipped; only the eight profiles at indexes 1 to 8 are expected to
            // carry the H.264 defaults.
            var profiles = encoder.VideoProfiles.Skip(1).Take(8).ToList();
            Assert.All(profiles, p => Assert.Equal("H.264", p.Name));
            Assert.All(profiles, p => Assert.Equal(VideoCodec.H264, p.Codec));
            Assert.All(profiles, p => Assert.Equal(30, p.Framerate));
        }
    }
}
