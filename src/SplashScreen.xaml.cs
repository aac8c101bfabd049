namespace NetworkDesignTool
{
    #region

    using System.Windows;
    using System.Windows.Threading;

    #endregion

    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window, ICustomSplashScreen
    {
        private string loadingPoint;

        public SplashScreen()
        {
            this.InitializeComponent();
        }

        #region Implementation of ICustomSplashScreen

        /// <summary>
        /// Report report of loading application with parameter value
        /// </summary>
        /// <param name="currentPercentage">current progress of loading application</param>
        public void AppLoadingPercentCompleted(int currentPercentage)
        {
            // Only percentages divisible by three advance the dots, so 0, 3 and 6 each step the
            // cycle while 1, 2, 4 and 5 leave it unchanged.
            if (currentPercentage % 3 == 0)
            {
                // Cycles empty, one, two, three dots, then back to empty; any other value also
                // resets to empty.
                if (string.IsNullOrEmpty(this.loadingPoint))
                {
                    this.loadingPoint = ".";
                }
                else if (this.loadingPoint == ".")
                {
                    this.loadingPoint = ". .";
                }
                else if (this.loadingPoint == ". .")
                {
                    this.loadingPoint = ". . .";
                }
                else
                {
                    this.loadingPoint = string.Empty;
                }

                // Runs the text update on the window's own dispatcher, since progress may be
                // reported from another thread.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action<string>(this.SetLoadingStatus), this.loadingPoint);
            }
        }

        /// <summary>
        /// Report report of loading application with parameter value
        /// </summary>
        /// <param name="valueLoading">progress value of loading application</param>
        private void SetLoadingStatus(string valueLoading)
        {
            this.LoadingPoint.Text = valueLoading;
        }

        /// <summary>
        /// Report report that loading process has finished
        /// </summary>
        public void AppLoadingCompleted()
        {
            // Ends this window's dispatcher loop, so later progress reports no longer update the
            // dots.
            this.Dispatcher.InvokeShutdown();
        }

        #endregion
    }
}
