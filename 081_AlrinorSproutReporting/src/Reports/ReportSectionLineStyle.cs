#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using RazorEngine.Templating;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLineStyle : ReportTemplateBase<ReportTemplateModel>
    {
    #line hidden
        public ReportSectionLineStyle()
        {
        }
        
        /// <summary>
        /// Get the definition of the stroke pattern
        /// </summary>
        /// <param name="featureStyleObject">The feature style</param>
        /// <param name="codeTable">Code table</param>
        /// <param name="queryCache">Cache for library look-up</param>
        /// <returns>Enumerator with stroke positions, first is 'on', followed by 'off', 'on', 'off'...</returns>
        private static IEnumerable<double> GetLineStyleStrokeDefinition(object featureStyleObject, object codeTable, object queryCache)
        {
            var featureStyle = (global::Alrinor.Sprout.Dom.Features.IFeatureStyle)featureStyleObject;

            if (featureStyle == null)
            {
                // Return default line style
                return Enumerable.Empty<double>();
            }

            if (string.IsNullOrEmpty(featureStyle.LineStyleName))
            {
                // Forward to overloaded method
                return GetLineStyleStrokeDefinition(featureStyle.StrokePattern);
            }

            global::Alrinor.Sprout.Dom.Features.ILineStyle ls = null;

            // CodeTable
            if (codeTable != null && ((global::Alrinor.Sprout.Dom.Coding.ICodeTable)codeTable).LineStyles != null)
            {
                ls = ((global::Alrinor.Sprout.Dom.Coding.ICodeTable)codeTable).LineStyles.FirstOrDefault(lineStyle => string.Equals(lineStyle.Name, featureStyle.LineStyleName));
            }

            // Library
            if (ls == null && queryCache != null)
            {
                ls = ((Dom.Cache.IQueryCache)queryCache).LibraryLineStyles.FirstOrDefault(lineStyle => string.Equals(lineStyle.Name, featureStyle.LineStyleName));
            }
            
            if (ls == null || string.IsNullOrEmpty(ls.Definition))
            {
                // Return default line style
                return GetLineStyleStrokeDefinition(featureStyle.StrokePattern);
            }

            return GetLineStyleStrokeDefinition((object)ls.Definition);
        }

        /// <summary>
        /// Get the definition of the stroke pattern based on Stroke Pattern field in SCC
        /// </summary>
        /// <param name="strokePattern">The stroke pattern</param>
        /// <returns>Enumerator with stroke positions, first is 'on', followed by 'off', 'on', 'off'...</returns>
        private static IEnumerable<double> GetLineStyleStrokeDefinition(int strokePattern)
        {
            switch (strokePattern)
            {
                case 0xF0F0:
                    return new[] { 5.0, 4.0 };

                case 0xAAAA:
                    return new[] { 1.0, 2.0 };

                case 0xF2F2:
                    return new[] { 5.0, 2.0, 1.0, 2.0 };

                case 0xFAFA:
                    return new[] { 5.0, 2.0, 1.0, 2.0, 1.0, 2.0 };

                default:
                    return Enumerable.Empty<double>();
            }
        }

        /// <summary>
        /// Get the definition of the stroke pattern based on Definition in library
        /// </summary>
        /// <param name="lineStyleDefinition">The line style definition from appropiate library entry</param>
        /// <returns>Enumerator with stroke positions, first is 'on', followed by 'off', 'on', 'off'...</returns>
        private static IEnumerable<double> GetLineStyleStrokeDefinition(object lineStyleDefinition)
        {
            if (Regex.Matches((string)lineStyleDefinition, @"[^a-zA-Z0-9,. \-]").Count > 0)
            {
                // Contains invalid/unsupported characters: ignore and fall-back to solid
                return Enumerable.Empty<double>();
            }

            // Convert to double
            List<double> def = ((string)lineStyleDefinition).Split(',')
                .Select(s =>
                {
                    double result;

                    if (!double.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        // Skip item
                        return double.NaN;
                    }

                    return result;
                })
                .Where(d => !double.IsNaN(d))
                .ToList();

            bool rescale = def.Any(v => !global::Alrinor.Sprout.Math.MathPrecision.AlmostZero(v) && (Math.Abs(v) < 1));

            // Change scale? Otherwise values smaller than 1 are treated as 1, causing dotted lines as ... => ----
            def = def.Select((double v) =>
            {
                if (global::Alrinor.Sprout.Math.MathPrecision.AlmostZero(v))
                {
                    return 1;
                }

                if (rescale)
                {
                    return v * 20;
                }

                return v;
            }).ToList();

            if (def.Count > 0 && def[0] < 0)
            {
                // PDF style: start with negative offset, but Reporting module starts with "on" segment,
                // so insert a starting "0" if first value is negative
                def.Insert(0, 0);
            }

            return def.Select(Math.Abs);
        }

        public override void Execute()
        {
#line 1 "..\..\LSR\ReportSectionLineStyle.cshtml"
    WriteLiteral("\r\n");
    WriteLiteral("        ");
    global::Alrinor.Sprout.Dom.Coding.ICodeTable codeTable = Model.DynamicParameters.CodeTable;
    global::Alrinor.Sprout.Dom.Features.IFeatureStyle featureStyle = Model.DynamicParameters.FeatureStyle;
    WriteLiteral("        ");
    WriteLiteral("\r\n");
    var strokeDefinition = GetLineStyleStrokeDefinition(featureStyle, codeTable, Model.Content).ToList();
    string svgDefinition = null;
    var definition = featureStyle.LineStyleName;
    int i;
    string format;
    double currentPos;

#line default
#line hidden

            if (strokeDefinition.Count > 0)
            {
                currentPos = 0;
                var builder = new StringBuilder("<path d=\"M0,0 ");

                for (i = 0; i < strokeDefinition.Count; i++)
                {
                    format = i % 2 == 0 ? "L" : "M";
                    builder.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},0 ", format, currentPos));
                    currentPos += strokeDefinition[i];
                    builder.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},0 ", format, currentPos));
                }

                builder.Append("\" />");
                svgDefinition = builder.ToString();
            }

            if (!string.IsNullOrEmpty(definition))
            {
                WriteLiteral("<svg xmlns=\"http://www.w3.org/2000/svg\">");

                if (string.IsNullOrEmpty(svgDefinition))
                {
                    WriteLiteral("<g fill=\"none\" stroke=\"black\" stroke-width=\"1\"></g>");
                }
                else
                {
                    WriteLiteral("<g fill=\"none\" stroke=\"black\" stroke-width=\"1\">");
                    Write(svgDefinition);
                    WriteLiteral("</g>");
                }

                WriteLiteral("<text x=\"0\" y=\"12\">");
                Write(definition);
                WriteLiteral("</text></svg>");
            }
            else if (string.IsNullOrEmpty(svgDefinition))
            {
                WriteLiteral("<svg xmlns=\"http://www.w3.org/2000/svg\"></svg>");
            }
            else
            {
                WriteLiteral("<svg xmlns=\"http://www.w3.org/2000/svg\"><g fill=\"none\" stroke=\"black\" stroke-width=\"1\">");
                Write(svgDefinition);
                WriteLiteral("</g></svg>");
            }
        }
    }
}
#pragma warning restore 1591
