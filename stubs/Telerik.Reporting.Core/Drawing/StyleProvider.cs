// Stand-in for the reporting engine's accessor of the style settings (Telerik.Reporting.Drawing.StyleProvider); only the members the engine parts in
// this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Reads and writes the style settings of a report object; values live in the object's property store.
    /// </summary>
    public static class StyleProvider
    {
        private static readonly ReportProperty BackgroundColorProperty = ReportProperty.Register("Style.BackgroundColor", typeof(Color), Color.Transparent);
        private static readonly ReportProperty ColorProperty = ReportProperty.Register("Style.Color", typeof(Color), Color.Black, ReportPropertyFlags.Inherited);
        private static readonly ReportProperty LineStyleProperty = ReportProperty.Register("Style.LineStyle", typeof(LineStyle), LineStyle.Solid);
        private static readonly ReportProperty LineWidthProperty = ReportProperty.Register("Style.LineWidth", typeof(Unit), Unit.Point(1));
        private static readonly ReportProperty TextAlignProperty = ReportProperty.Register("Style.TextAlign", typeof(HorizontalAlign), HorizontalAlign.Left, ReportPropertyFlags.Inherited);
        private static readonly ReportProperty VerticalAlignProperty = ReportProperty.Register("Style.VerticalAlign", typeof(VerticalAlign), VerticalAlign.Top);
        private static readonly ReportProperty TextIndentProperty = ReportProperty.Register("Style.TextIndent", typeof(Unit), Unit.Zero, ReportPropertyFlags.Inherited);

        public static Color GetBackgroundColor(ReportObject owner)
        {
            return (Color)owner[BackgroundColorProperty];
        }

        public static void SetBackgroundColor(ReportObject owner, Color value)
        {
            owner[BackgroundColorProperty] = value;
        }

        public static Color GetColor(ReportObject owner)
        {
            return (Color)owner[ColorProperty];
        }

        public static void SetColor(ReportObject owner, Color value)
        {
            owner[ColorProperty] = value;
        }

        public static LineStyle GetLineStyle(ReportObject owner)
        {
            return (LineStyle)owner[LineStyleProperty];
        }

        public static void SetLineStyle(ReportObject owner, LineStyle value)
        {
            owner[LineStyleProperty] = value;
        }

        public static Unit GetLineWidth(ReportObject owner)
        {
            return (Unit)owner[LineWidthProperty];
        }

        public static void SetLineWidth(ReportObject owner, Unit value)
        {
            owner[LineWidthProperty] = value;
        }

        public static HorizontalAlign GetTextAlign(ReportObject owner)
        {
            return (HorizontalAlign)owner[TextAlignProperty];
        }

        public static void SetTextAlign(ReportObject owner, HorizontalAlign value)
        {
            owner[TextAlignProperty] = value;
        }

        public static VerticalAlign GetVerticalAlign(ReportObject owner)
        {
            return (VerticalAlign)owner[VerticalAlignProperty];
        }

        public static void SetVerticalAlign(ReportObject owner, VerticalAlign value)
        {
            owner[VerticalAlignProperty] = value;
        }

        public static Unit GetTextIndent(ReportObject owner)
        {
            return (Unit)owner[TextIndentProperty];
        }

        public static void SetTextIndent(ReportObject owner, Unit value)
        {
            owner[TextIndentProperty] = value;
        }

        /// <summary>
        /// Copies the values set on the source (with what it inherits) of every property the
        /// filter accepts onto the target.
        /// </summary>
        /// <summary>
        /// Copies property values from source to target: only the values set on the source itself unless
        /// withInherited, and only its style properties when styleOnly.
        /// </summary>
        public static void Copy(ReportObject source, ReportObject target, bool withInherited, bool styleOnly)
        {
            var setOnSource = new System.Collections.Generic.HashSet<ReportProperty>(source.SetProperties);
            Copy(source, target, property => (withInherited || setOnSource.Contains(property))
                && (!styleOnly || property.Name.StartsWith("Style.", StringComparison.Ordinal)));
        }

        public static void Copy(ReportObject source, ReportObject target, Predicate<ReportProperty> filter)
        {
            foreach (ReportProperty property in AllProperties(source))
            {
                if (filter(property))
                {
                    target[property] = source[property];
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<ReportProperty> AllProperties(ReportObject source)
        {
            var seen = new System.Collections.Generic.HashSet<ReportProperty>();
            for (ReportObject current = source; current != null; current = (current as IReportObjectHierarchy) != null ? ((IReportObjectHierarchy)current).Parent : null)
            {
                foreach (ReportProperty property in current.SetProperties)
                {
                    if (seen.Add(property))
                    {
                        yield return property;
                    }
                }
            }
        }
    }
}
