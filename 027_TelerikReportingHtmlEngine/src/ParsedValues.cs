/*
 * Holds one parsed value for the shorthand default and for each side.
 */
namespace Telerik.Reporting.HtmlEngine
{
    class ParsedValues<T>
    {
        public T DefaultValue;
        public T TopValue;
        public T RightValue;
        public T BottomValue;
        public T LeftValue;
    }
}
