namespace NetworkDesignTool.Common.DataType
{
    /// <summary>
    /// Kind of a catalogue device. DevicePropertyBase.DeviceTypeConverter maps the XML type text to
    /// it, and anything unrecognised gives UnKnown.
    /// </summary>
    public enum DeviceType
    {
        IPCAMERA,
        ENCODER,
        HW_NVR,
        SW_NVR,
        SWITCH,
        CMS,
        CALDAVIO,
        DVR,
        ANALOGCAMERA,
        EXTERNALDEVICE,
        UnKnown,

        /// <summary>
        /// Another name for IPCAMERA.
        /// </summary>
        CAMERA = IPCAMERA
    }
}
