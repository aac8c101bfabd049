namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Type index (RContypeIdx) of a Recorder_Configuration row in Recorder.db, numbered as in
    /// NvrConfigType because both read the same table.
    /// </summary>
    public enum DvrConfigType
    {
        VideoCompression = 0,
        VideoInputNum = 1,
        RecordingPerformance = 2,
        MaxRecordingRate = 3,
        InternalRaidSupport = 4,
        ExternalStorageSupport = 5,
        BuiltInDvdWriter = 6,
        AnalogVideoOutput = 7,
        MobileViewerSupport = 8,
        USBMouseControl = 9,
        PtzControl = 13,
        OptionalATMIntegration = 14,
        OptionalCCTVKeyboardSupport = 15,
        ThirdPartyCameraControl = 16,
        SpotMonitorSupport = 17,
        SDKSupport = 18
    }
}
