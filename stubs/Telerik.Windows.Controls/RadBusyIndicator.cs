// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadBusyIndicator.
namespace Telerik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Shows its Content; while IsBusy, its BusyContent and a running progress bar cover it.
    /// </summary>
    public partial class RadBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(RadBusyIndicator), new PropertyMetadata(false));

        public static readonly DependencyProperty BusyContentProperty =
            DependencyProperty.Register("BusyContent", typeof(object), typeof(RadBusyIndicator), new PropertyMetadata(null));

        private static readonly ControlTemplate BusyTemplate = (ControlTemplate)XamlReader.Parse(
            "<ControlTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:t=\"clr-namespace:Telerik.Windows.Controls;assembly=Telerik.Windows.Controls\" TargetType=\"t:RadBusyIndicator\">"
            + "<Grid><ContentPresenter /><Grid Name=\"Busy\" Visibility=\"Collapsed\" Background=\"#80FFFFFF\">"
            + "<Border HorizontalAlignment=\"Center\" VerticalAlignment=\"Center\" Background=\"White\" BorderBrush=\"Gray\" BorderThickness=\"1\" Padding=\"12\"><StackPanel>"
            + "<ContentPresenter Content=\"{TemplateBinding BusyContent}\" HorizontalAlignment=\"Center\" /><ProgressBar IsIndeterminate=\"True\" Width=\"150\" Height=\"10\" Margin=\"0,8,0,0\" />"
            + "</StackPanel></Border></Grid></Grid>"
            + "<ControlTemplate.Triggers><Trigger Property=\"IsBusy\" Value=\"True\"><Setter TargetName=\"Busy\" Property=\"Visibility\" Value=\"Visible\" /></Trigger></ControlTemplate.Triggers></ControlTemplate>");

        public RadBusyIndicator()
        {
            // Setting Template as a local value means a Style's Template setter has no effect on
            // this stub, whereas Telerik's RadBusyIndicator takes its template from its default
            // theme style, which styles can replace.
            this.Template = BusyTemplate;
        }

        public bool IsBusy
        {
            get { return (bool)this.GetValue(IsBusyProperty); }
            set { this.SetValue(IsBusyProperty, value); }
        }

        public object BusyContent
        {
            get { return this.GetValue(BusyContentProperty); }
            set { this.SetValue(BusyContentProperty, value); }
        }
    }
}
