/*
 * Names the Camera_Configuration type indexes for analog cameras; members take implicit values
 * from zero in declaration order, so CameraType is 0 and PrivacyMaskingSupport is 21.
 */
namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Type index (CContypeIdx) of a Camera_Configuration row in Analog_Camera.db.
    /// </summary>
    public enum AnalogCameraConfigType
    {
        /// <summary>
        /// Inserting or reordering members shifts every later value, which then no longer matches
        /// the stored index.
        /// </summary>
        CameraType,
        DayNight,
        WDR,
        OutdoorUse,
        VandalHousing,
        BuiltInIRLED,
        RS485Support,
        AlarmInput,
        AlarmOutput,
        PowerSupply,
        ImagingSensorSize,
        BuiltInLens,
        FocusType,
        FocalLength,
        OpticalZoomRatio,
        MinIllumination,
        CommunicationControl,
        thirdPartyProtocolSupport,
        AutoTracking,
        OSDSupport,
        MotionDetectionSupport,
        PrivacyMaskingSupport
    }
}
