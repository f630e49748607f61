// Stand-in for the reporting engine's designer enums InsertPosition, GroupPosition and SelectionMode (Telerik.Reporting), as the
// table designer layout (036's TableLayout) uses them.
namespace Telerik.Reporting
{
    /// <summary>Whether a new row, column or group goes before or after the reference one.</summary>
    internal enum InsertPosition
    {
        Before,
        After,
    }

    /// <summary>Whether a new group goes inside (as a child of) or outside (as a parent of) the reference group.</summary>
    internal enum GroupPosition
    {
        Inside,
        Outside,
    }

    /// <summary>Whether a selected cell replaces the selection or is added to it.</summary>
    internal enum SelectionMode
    {
        Replace,
        Append,
    }
}
