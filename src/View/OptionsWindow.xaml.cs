/*
 * Code-behind for a dialog owned by the main window. OK sets DialogResult to true and closes it,
 * and Cancel sets it to false and closes it.
 */
using System.Windows;

namespace NetworkDesignTool.View
{
    /// <summary>
    /// OptionsWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionsWindow
    {
        public OptionsWindow()
        {
            InitializeComponent();
            // With the main window as owner, this dialog stays above that window.
            Owner = (Application.Current.MainWindow);
        }

        void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
