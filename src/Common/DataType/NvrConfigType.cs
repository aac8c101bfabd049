namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Type index (RContypeIdx) of a Recorder_Configuration row in Recorder.db. DVRs read the same
    /// table, so DvrConfigType uses the same numbers.
    /// </summary>
    public enum NvrConfigType
    {
        VideoCompression,
        VideoInputNum,
        RecordingPerformance,
        MaxRecordingRate,
        InternalRaidSupport,
        ExternalStorageSupport,
        BuiltInDvdWriter,
        AnalogVideoOutput,
        MobileViewerSupport,
        USBMouseControl,
        IrRemoteControl,
        RecorderType,
        MaxPreAlarmRecordingDuration,
        PtzControl,
        OptionalATMIntegration,
        OptionalCCTVKeyboardSupport,
        ThirdPartyCameraControl,
        SpotMonitorSupport
    }
}
