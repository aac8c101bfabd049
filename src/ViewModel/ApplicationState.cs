namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// ReadOnlyMode is set for read-only project files and samples; Save is then disabled.
    /// </summary>
    public enum ApplicationState
    {
        NormalMode,
        ReadOnlyMode
    }
}
