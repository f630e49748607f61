// Stand-in for the reporting engine's interface of items that show a text value (Telerik.Reporting.ITextBox); only the members
// the engine parts in this repository use.
using System.ComponentModel;

namespace Telerik.Reporting
{
    internal interface ITextBox : IComponent
    {
        string Value { get; set; }

        string Format { get; set; }
    }
}
