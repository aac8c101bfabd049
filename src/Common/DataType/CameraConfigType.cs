/*
 * Names the Camera_Configuration type indexes for IP cameras; values run from zero in declaration
 * order, CameraType 0 up to AudioDetection 31.
 */
namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Type index (CContypeIdx) of a Camera_Configuration row in Camera.db.
    /// </summary>
    public enum CameraConfigType
    {
        /// <summary>
        /// Names shared with AnalogCameraConfigType do not share values: DayNight is 3 here but 1
        /// there, so the two enums must not be cast into each other.
        /// </summary>
        CameraType,
        MaxResolution,
        VideoCompression,
        DayNight,
        WDR,
        OutdoorUse,
        VandalHousing,
        AudioSupport,
        BuiltInIRLED,
        AnalogVideoOutput,
        RS485Support,
        LocalStorage,
        AlarmInput,
        AlarmOutput,
        PowerSupply,
        ImagingSensorType,
        ImagingSensorSize,
        BuiltInLens,
        LensType,
        FocusType,
        FocalLengthMinMax,
        OpticalZoomRatio,
        MinIllumination,
        ONVIFConformance,
        TamperingDetection,
        FaceDetection,
        Defog,
        MaxFramerateH264,
        FocusControl,
        CropEncoding,
        VideoAnalytics,
        AudioDetection
    }
}
