namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Type index (EContypeIdx) of an Encoder_Configuration row in Encoder.db.
    /// </summary>
    public enum EncoderConfigType
    {
        EncoderType,
        NumberOfChannels,
        AudioSupport,
        RS485Support,
        LocalStorage,
        AlarmInput,
        AlarmOutput,
        PowerOverEthernet
    }
}
