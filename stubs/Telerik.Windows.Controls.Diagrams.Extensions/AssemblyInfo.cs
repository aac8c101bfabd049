// Stand-in for Telerik UI for WPF: maps the diagram extensions' namespace to Telerik's XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Diagrams.Extensions")]
