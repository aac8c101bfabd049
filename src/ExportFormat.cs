namespace NetworkDesignTool
{
    /// <summary>
    /// File formats of the device list export (ExportSettings.Format).
    /// </summary>
    public enum ExportFormat
    {
        Xls,
        Pdf,
        Word
    }
}
