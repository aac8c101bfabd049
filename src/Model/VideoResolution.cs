/*
 * A width and height pair whose text form reads like 1920X1080, with uppercase X.
 */
namespace NetworkDesignTool.Model
{
    public struct VideoResolution
    {
        public int width;
        public int height;

        public override string ToString()
        {
            return width.ToString() + "X" + height.ToString();
        }
    }
}
