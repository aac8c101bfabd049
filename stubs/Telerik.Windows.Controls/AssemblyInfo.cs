// Stand-in for Telerik UI for WPF: maps the stand-in's namespace to Telerik's XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
