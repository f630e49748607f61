// Stand-in for the reporting engine's processing element tree (processed item that shows text); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public interface ITextContainer
    {
        string Text { get; }

        double Angle { get; }

        bool Multiline { get; }
    }
}
