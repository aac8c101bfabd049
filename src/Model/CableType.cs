/*
 * Cable kinds of a link, with UTP at value 0 and Unknown at 1.
 */
namespace NetworkDesignTool.Model
{
    public enum CableType
    {
        UTP,
        Unknown
    }
}
