namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Audio codec of a recorder (NvrInfo.AudioCodecs).
    /// </summary>
    public enum AudioCodec
    {
    }
}
