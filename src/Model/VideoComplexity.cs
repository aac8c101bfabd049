namespace NetworkDesignTool.Model
{
    /// <summary>
    /// Scene complexity (movement) a bandwidth table row was measured for.
    /// </summary>
    public enum VideoComplexity
    {
        HIGH,
        MEDIUM,
        LOW
    }
}
