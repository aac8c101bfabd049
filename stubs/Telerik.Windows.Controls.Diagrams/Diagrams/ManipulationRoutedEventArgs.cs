// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.Diagrams.ManipulationRoutedEventArgs.
namespace Telerik.Windows.Controls.Diagrams
{
    using System.Windows;
    using Telerik.Windows.Diagrams.Core;

    /// <summary>
    /// A connection end being dragged: Shape is the shape it was let go on, if any. Setting Handled when
    /// it is let go rejects the connection.
    /// </summary>
    public partial class ManipulationRoutedEventArgs : RoutedEventArgs
    {
        internal ManipulationRoutedEventArgs(RoutedEvent routedEvent, IConnection connection, IShape shape, ManipulationStatus status)
            : base(routedEvent)
        {
            this.Connection = connection;
            this.Shape = shape;
            this.ManipulationStatus = status;
        }

        public IConnection Connection { get; private set; }

        public IShape Shape { get; private set; }

        public ManipulationStatus ManipulationStatus { get; private set; }
    }
}
