/*
 * Shared contracts for HTML layout. They cover a string-to-value converter delegate and a
 * measuring context that reports text and font metrics in graphical units. They also cover a font
 * value kind and a line manager that gathers layout elements into lines within a containing block.
 */
namespace Telerik.Reporting.HtmlEngine
{
    #region Using Directives
    using System.Drawing;

    using Telerik.Reporting.Drawing;
    using Telerik.Reporting.Processing.Common;
    #endregion

    /// <summary>
    /// Has the shape of converters such as ConvertColor and ConvertBorderWidth, which
    /// CssParser.ParseMultiValue receives to turn each token into a typed value.
    /// </summary>
    internal delegate T ConvertMethod<T>(string value);

    internal interface IHtmlMeasureContext
    {
        IHtmlLayoutElementFactory ElementFactory { get; }
        SizeF MeasureString(string text, IFont font, SizeF layoutArea, StringFormat stringFormat, out int charsFitted, out int linesFitted);
        float CalculateLineHeight(IFont font);
        float CalculateBaseline(IFont font);
        float GetEmSizeGraphicalUnits(IFont font);
        float PixelToGraphicalUnit(float p);
        StringFormat CreateMeasureStringFormat();
    }

    internal enum FontValueType
    {
        Font,
        Any
    }

    internal interface ILineManager
    {
        double RemainingClientWidth { get; }

        bool ExistsCurrentLine { get; }

        void NewLine(IHtmlMeasureContext context);

        void AddItem(IHtmlLayoutElement childElement);

        void CompleteLine(IHtmlMeasureContext context);

        BlockLayoutEngine GetContainingBlock();
    }
}
