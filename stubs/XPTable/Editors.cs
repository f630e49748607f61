// Stands in for XPTable's editing settings and text cell editor (XPTable.Editors).
namespace XPTable.Editors
{
    public enum EditStartAction
    {
        DoubleClick,
        SingleClick,
        SingleClickOnSelectedCell,
        Click,
        ClickOnce
    }

    public class TextCellEditor
    {
        public System.Windows.Forms.TextBox TextBox { get; } = new System.Windows.Forms.TextBox();
    }
}
