// Stand-in for Telerik UI for WPF: maps the diagram stand-in's Telerik.Windows.Controls types to Telerik's XAML namespace.
using System.Runtime.CompilerServices;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: InternalsVisibleTo("Telerik.Windows.Controls.Diagrams.Extensions")]
