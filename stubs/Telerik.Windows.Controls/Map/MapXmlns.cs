// Stands in for the XAML namespace mapping of Telerik's map control (RadMap and its layers): maps the Telerik schema URI onto Telerik.Windows.Controls.Map too.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Map")]
