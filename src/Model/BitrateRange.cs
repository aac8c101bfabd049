namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Bitrate limits in kbps.
    /// </summary>
    public struct BitrateRange
    {
        public int min;
        public int max;
    }
}
