namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Compression level; the value is the index into VideoFrameRateInfo.Comp.
    /// </summary>
    public enum VideoCompression
    {
        BEST,
        C5,
        C10,
        C15,
        WORST
    }
}
