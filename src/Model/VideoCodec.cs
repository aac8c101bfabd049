/*
 * Video codecs, from H264 at 0 to UNKNOWN, the last, at 3.
 */
namespace NetworkDesignTool.Model
{
    public enum VideoCodec
    {
        H264,
        MJPEG,
        MPEG4,
        UNKNOWN
    }
}
