/*
 * Bitrate modes: constant CBR at value 0, variable VBR at 1.
 */
namespace NetworkDesignTool.Model
{
    public enum VideoBitrateType
    {
        CBR,
        VBR
    }
}
