/*
 * One token from a font shorthand value, tagged as either a quoted family name or an unclassified
 * word.
 */
using System;

namespace Telerik.Reporting.HtmlEngine
{
    class FontValueInfo
    {
        public FontValueType Type;
        public string Value;
    }
}
