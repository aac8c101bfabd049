namespace NetworkDesignTool
{
    /// <summary>
    /// A splash screen that is told how far the application has loaded.
    /// </summary>
    public interface ICustomSplashScreen
    {
        void AppLoadingPercentCompleted(int currentPercentage);

        void AppLoadingCompleted();
    }
}
