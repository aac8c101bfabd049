/*
 * Builds composite string keys that link a media gateway to a camera profile or an NVR channel.
 */
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool.Model
{
    public class MgBandwidthRelation
    {
        private string uid;
        public MgBandwidthRelation(string uid)
        {
            this.uid = uid;
        }

        public static string MakeDictionaryUIDForCamera(CaldavioProperty mediaGateway, NodeViewModel camera, VideoProfile cameraProfile)
        {
            // Joins the three identifiers with colons; for example, gateway "g1", camera "c7" and
            // profile ID 2 give "g1:c7:2".
            return mediaGateway.UID + ":" + camera.UID + ":" + cameraProfile.ID.ToString();
        }

        public static string MakeDictionaryUIDForNvr(CaldavioProperty mediaGateway, NodeViewModel nvr, VideoChannelInfo channel)
        {
            // Uses the same colon-joined shape as the camera key, with the NVR's UID and the
            // channel ID in its place.
            return mediaGateway.UID + ":" + nvr.UID + ":" + channel.ChannelID.ToString();
        }
    }
}
