// Stands in for XPTable's editing settings (XPTable.Editors).
namespace XPTable.Editors
{
    public enum EditStartAction
    {
        DoubleClick,
        SingleClick,
        SingleClickOnSelectedCell,
        Click
    }
}
