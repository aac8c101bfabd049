namespace NetworkDesignTool
{
    #region

    using System.Globalization;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;
    using NetworkDesignTool.Common.Pattern;
    using NetworkDesignTool.Model;
    using NetworkDesignTool.ViewModel;

    #endregion

    /// <summary>
    /// The program's entry point: shows the splash screen while the catalogues load, then the main window.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The command-line arguments; null when there are none.
        /// </summary>
        public static string[] mArgs;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args.Length > 0)
            {
                mArgs = e.Args;
            }

            CultureInfo culture = new CultureInfo(Singleton<CurrentLanguage>.Instance.Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            Lang.Resources.Culture = culture;

            // The splash screen runs on its own thread and dispatcher while this one builds MainViewModel.
            ICustomSplashScreen splash = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread splashThread = new Thread(() =>
            {
                SplashScreen window = new SplashScreen();
                splash = window;
                window.Show();
                shown.Set();
                Dispatcher.Run();
            });
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.IsBackground = true;
            splashThread.Start();
            shown.WaitOne();

            int percent = 0;
            using (new Timer(state => splash.AppLoadingPercentCompleted(Interlocked.Increment(ref percent)), null, 0, 100))
            {
                // The window comes first: the first window made on this thread becomes the main
                // window, and an alert from opening a command-line file would otherwise take that
                // place and end the program when closed.
                this.MainWindow = new MainWindow();
                this.MainWindow.DataContext = new MainViewModel();
            }

            splash.AppLoadingCompleted();
            this.MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Singleton<CurrentLanguage>.Instance.SaveCurrentLanguage();
            Singleton<RecentDocuments>.Instance.SaveRecentDocuments();
            base.OnExit(e);
        }
    }
}
