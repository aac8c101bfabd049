namespace NetworkDesignTool
{
    #region

    using System.Windows;
    using NetworkDesignTool.ViewModel;

    #endregion

    /// <summary>
    /// The main window; everything it shows comes from the MainViewModel set as its DataContext.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
            MainViewModel.layoutdocking = this.docking;
        }

        /// <summary>
        /// The File menu lists raise Click from the item that was picked; its DataContext is the entry.
        /// </summary>
        private void OpenRecentFile(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).OpenFileRecent(((RecentDataItem)((FrameworkElement)e.OriginalSource).DataContext).FullPath);
        }

        private void OpenRecentDir(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).OpenDirRecent(((RecentDataItem)((FrameworkElement)e.OriginalSource).DataContext).FullPath);
        }

        private void OpenSampleFile(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).OpenFileSample(((SampleDataItem)((FrameworkElement)e.OriginalSource).DataContext).FilePath);
        }
    }
}
