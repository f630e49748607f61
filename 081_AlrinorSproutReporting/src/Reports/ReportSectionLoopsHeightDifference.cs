namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.WebPages;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLoopsHeightDifference : ReportTemplateBase<ReportTemplateModel> {
        
        public HelperResult WriteLevelLineApplicationComponents(ILevelLineApplication levelLineApplication, IUnitSettings unitSettings) {
            return new HelperResult(__razor_helper_writer => {
                WriteLiteral("<td class=\"number\">");
                Write(Format.AsDistance(levelLineApplication == null ? double.NaN : levelLineApplication.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                WriteLiteral("</td>");
                WriteLiteral("<td class=\"number\">");
                Write(Format.AsDistance(levelLineApplication == null ? double.NaN : levelLineApplication.Distance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                WriteLiteral("</td>");
            });
        }

        public override void Execute() {
            WriteLiteral("\r\n\r\n");

            var loopResult = Model.DynamicParameters.LoopResult as ILoopResult;

            var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings ?? Model.ProjectSettings.UnitSettings;

            double wTest;
            bool inTolerance;

            Action<bool> WriteToleranceResult = (bool innerInTolerance) =>
            {
                if (innerInTolerance)
                {
                    WriteLiteral("<img class=\"check\" src=\"data:image/png;base64, iVBORw0KGgoAAAANSUhEUgAAABEAAAALCAYAAAC9A3G5AAAA\r\nCXBIWXMAAAsSAAALEgHS3X78AAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAkdJ\r\nREFUeNrslW1Mk1cUx/sA48Pe2qS0ydbQYpTgC3XpCyLsI2YjpNkoK0YF+iCLI8s0JkIG7UDGi0OgsAEF\r\nW+ZWShChkYpUJAgyZYBAwTBFZOASmQmg0fBBETG1h0G8Jmd5KuWlxTHnh510f/3nOfck59x7z5Xp9fr/\r\nzVC45jyqqam5S7O34I9vYBWgiaB3U4FOAEU1OzvrMXLhGH3S3NwMMpmM0tPT6cGDBzQ+Pk4Oh6Pplj7o\r\n6urCbDbT2bNn22ZqaPVOntAqAtuwu0Uqlc7fSk3VXLlyJTA5OZm2tLQEaa1arRY8PT3bFx89ynuVt3Sd\r\nLpeL32AERIktwBeYDBwDFABzgMp52OLQ0JCmr69Pt2TJkvDw8PBIvV6/jLs/gdgTyMNpShH+zrU+\r\nj46OOgsjgR6E1gK1QApwquwMSUlJtmzZoti3b98WHx+fFVi9cOttmYsli6zT6aRWq3XGhqNCoaBj x44VAGcAO4EVKpWKJEkiTDDqwPXr13U1NTU6hBxM1AZUAtVAElDnZGEn3mxubmbVqlWePj4+5Ofn\r\nhxuNRmlkZKTg4MGDBqPRKJ9AMjMz03jixIn2U6dO7SWit4DCBUh6giAIVZUVgr+/v8rLy0uKiIj4\r\nS61We3l5e/ngY5jDML27du1qBP4Eftm5cyfeob3pTWCdm+IfAvskSaKQkBA2btzo19jYGNXe3n7i\r\n9Yet3fjmRuHSpUv0dPfE9/f3GywWi+3ly5c/w7k9QAGw2GWv3EvfB2KAcGBUEIS7EokElmDLExMT\r\nAQEBoqenp0d1dfXfIyMjfw8ODv6BB49SU1Nf9PX1vaVUKrlx4wbj4+OsXr2a9evXv7h9+/aS/Pz8\r\n+ysEQZAslccj2AT4wXUF0FdUVMT09HTJE5RKpVSpVHR1dUl2u52xsTFaW1ud9Pb2SpGRkZSXl6fF\r\nYrHc4+LixFOnTslNJpOfTCbj3Llz5OTkEBwczP3796WsrCx54oEDB36p1+ulEKBcfu+EID23PIKw\r\njTP//QIkEonLmPDw8IiSkpJA4AtgL1ANpAB1QLEoilIUReTm5rJp06brK1asiANWSKVSwsLC8Pf3\r\npymn6WZiYqLSarWGAJ3AG3MqOPvA/x0A/YDFlaDcS84S+WVRUdGeuLi4921tbVN/EPlleUTEO+Xl\r\n5SStXSteuXKFzw9kMN45Qdv584QEBxMaGkpLSwshISE0NzdLUVFRznXqjNrxkY7gbeBiAJDppcAs\r\nLDfw5ZdffgjbAb8As1eqlcBFYKOkVquJiYl5YaiqYubMmZWvLy4YDnz7HVEGA0ql8tXVq1cnioqK\r\nnO9PVlbWPScnPTw8hHfeeUf4+uAhv3HDB/FQmVipUNDb28vNmzeJjo4WwsLCJL1er3fg2ARkATdc\r\nAOomEPUsIO0FzgEdwKjLCgnAJiBGIpGwe/duWlpaGB4enpGbmxsCyJOSko6Hr1+vsdvtg1arte6n\r\nMRqNhkuXLhEaGpoqCMI9BZQD46AFioH3AF9gDCh58uTJc/kEEgusBoKBfuBzYGySAzPgK5FI1Nev\r\nX/daunTpzW3btn3o4+MTDCiA28BlYGRievjPm5CQ0GF1lEeBC4BjygE7gVTg/YkdPgYclk1N7GVg\r\nwDjw4lVKIsAK4DH8IfLLmpoafUdHh39YWFjv9IbI4vAfFl1dXT/29PRkRkVF3ZZM0rdu2bJFX1xc\r\nbJs3b94PU7yiBvhp6gg/fg3q9Xolk+cyh/tfbJl5MDAw4G8ymfwLCgqyEQRIIOC1wqLt6+urKSoq\r\n8h0eHn4fwGw2Y7FYUCgUeq1WK8vlcrdMpoYNGzYk5eTk/NXc3CxeuXIFo9FIb28vXl5e8UlJSbYD\r\nBw74Ho2MyLZ8+aVEJpP1iCJxBw4cSKutrfV5FftQuEXNP7A94FWGeYDjtVJ0zuKm+e/rBd4HDMBB\r\nd5q8iCsSAFwHWt2C+F+CK3wm4F/x+izgQ+AEEClaLPcsFksB8FvnL7+wyWQye3d399sKhUJCREZG\r\nhgb4By0WC3MSKO7cGZmamnpLkiRMJhMWiwV1aGjRe5GRTckpKbe3btv23Ywt8+VFkLP/1JhTiN6g\r\nSiaXI3mHiHS/M/2Cmy3MHWWXAAQF6ef02V8CqPewEvAGkH6ajdXAD8BeYD94fh0kiGJ2oNCfnp4i\r\nkXh6zNvsdnsia9eulTx58gRBEJCgQaFQ7Hz27GDamTNWo9HIFZCjgL+BA8AzQAz+NQCM43qjHwM8\r\n5s3BFy/u+sfGstVoPFcCNr/pnzOi5Qu8gVEXob+Q7gYGAa2nh8eAXq+X9Pb26tevX98/0TYrATFJ\r\nkvz7MjI8Q0NDXwHtQPwUCATgFLCw3z/5hGVRUQE+Pj7juqAgHx8fH7y9vRU7duzoCggIWA84AF1a\r\nWlpwXl5eSNHRfzp27vzFZrPFbAPOOgcoACtgcCXBPwPuzkgyR8zrGA9N/Ulf83oBeAfIAlSveD0O\r\n5AFlQDOvfoRPApEzAW4HdgAWYONC58GSoEK9W93BgNx/5M+Q+1Mr5I7OAf8kIJtmzBngF8AG3Jiu\r\nnvobzP/OdwAiyAHZOXK2sQAAAABJRU5ErkJggg==\" />");
                }
                else
                {
                    WriteLiteral("<img class=\"cross\" src=\"data:image/png;base64, iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAA\r\nCXBIWXMAAAsSAAALEgHS3X78AAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAdRJ\r\nREFUeNrEk89rE0EUx9/sbghpSBpoIkqqtPbHwjZAK14UkZ56LFQRBREvetGjCuJBIRfBHv0DPHlRD/GS\r\nSvRQ0FOTUKVVWlNyqlYIITTbbJq4s3netIsU4sUOfJmZfd/vm9l97+1YlgWbZuOODRKYB3tBTE5O\r\njrWGPTk5+UjyfRR0XVf36rterx/AOyAHv0EcDIKzCbA7qE3hTYBpCXpGCIeVSCRoJBKhs7Ozu9Hn\r\nvHgW60uxWPyIPWdoyWQyRs9Q80Gch+AXeAa+gu9gGnwiX7tFcBycACMg05Pknyx3nA280QnWiQeCE\r\n2Rn6/pJ+JakOxhQyxb4OcgAKbBCvFrA/7DTFsiA56Ar7wsuZK2qfNygfMHmSZ/DOjyBCDGoyYvv9BRU\r\n8ZrjBMUcJVdlYNDXx8MSumzqO9g19l6wOWOL2aFhKWwD0/bKdtTbJ3gc+VYg9ARexuNyIk2TgeIL\r\nh+AWOAR83SCU34qBP+A9uA5mbaaMBucrWZsqGI9j8IIYS0RbpIQ/fP85ijkqHXn+/Sq4DYbAXvmV\r\nin4bLOgMK/gP6Afv6A/pCAAEGALW381K2pGHLgAAAABJRU5ErkJggg==\" />");
                }
            };

            WriteLiteral("\r\n");
            WriteLiteral("<table class=\"data-rows\">\r\n    <thead>\r\n        <tr>\r\n            <th>");
            Write(Resources.AdjustmentReport_From);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.AdjustmentReport_To);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.AdjustmentReport_DH_Abbreviated);
            WriteLiteral(" (");
            Write(Abbreviation.ForDistance);
            WriteLiteral(")</th>\r\n            <th>");
            Write(Resources.LoopsReport_LevellingDistance);
            WriteLiteral(" (");
            Write(Abbreviation.ForDistance);
            WriteLiteral(")</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            for (int index = 0; index < loopResult.Measurements.Count; index++)
            {
                var measurement = loopResult.Measurements[index];
                var levelLineApplication = measurement as ILevelLineApplication;
                if (levelLineApplication != null)
                {
                    WriteLiteral("        <tr>\r\n            <td class=\"tn\">");
                    Write(FormatTechnicalPoint.GetLabel(levelLineApplication.StartPoint));
                    WriteLiteral("</td>\r\n            <td class=\"tn\">");
                    Write(FormatTechnicalPoint.GetLabel(levelLineApplication.EndPoint));
                    WriteLiteral("</td>\r\n            ");
                    Write(WriteLevelLineApplicationComponents(levelLineApplication, unitSettings));
                    WriteLiteral("\r\n        </tr>\r\n");
                    continue;
                }

                var composite = measurement as ICompositeMeasurement;
                if (composite == null)
                {
                    continue;
                }

                if (index != 0)
                {
                    WriteLiteral("        <tr class=\"meta\">\r\n            <td colspan=\"4\"></td>\r\n        </tr>\r\n");
                }

                foreach (var lla in composite.Measurements.OfType<ILevelLineApplication>())
                {
                    WriteLiteral("        <tr>\r\n            <td class=\"mp\">");
                    Write(FormatTechnicalPoint.GetLabel(lla.StartPoint));
                    WriteLiteral("</td>\r\n            <td class=\"mp\">");
                    Write(FormatTechnicalPoint.GetLabel(lla.EndPoint));
                    WriteLiteral("</td>\r\n            ");
                    Write(WriteLevelLineApplicationComponents(lla, unitSettings));
                    WriteLiteral("\r\n        </tr>\r\n");
                }

                WriteLiteral("        <tr class=\"level-sum\">\r\n            <td class=\"average\" colspan=\"2\">");
                Write(Resources.LoopsReport_Average);
                WriteLiteral(":</td>\r\n            ");
                Write(WriteLevelLineApplicationComponents(Adjustment.CalculateCompositeLevelLineApplication(composite), unitSettings));
                WriteLiteral("\r\n        </tr>\r\n");
            }

            WriteLiteral("    </tbody>\r\n</table>\r\n");

            if (loopResult.Misclosures != null && loopResult.WTests != null)
            {
                double misclosureHeight;
                loopResult.Misclosures.TryGetValue(ObservationKind.HeightDifference, out misclosureHeight);
                loopResult.WTests.TryGetValue(ObservationKind.HeightDifference, out wTest);
                if (!double.IsNaN(wTest) && !double.IsInfinity(wTest))
                {
                    inTolerance = Math.Abs(wTest) <= loopResult.WTestLimit;
                }
                else
                {
                    inTolerance = true;
                }

                WriteLiteral("\r\n");
                WriteLiteral("<p class=\"meta\">");
                Write(Resources.LoopsReport_Misclosure_Height);
                WriteLiteral(": ");
                Write(Format.AsDistance(misclosureHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral("<br />\r\n");
                Write(Resources.AdjustmentReport_WTest);
                WriteLiteral(": ");
                WriteToleranceResult(inTolerance);
                WriteLiteral(" ");
                Write(Format.AsNumberWith2DecimalPlaces(wTest));
                WriteLiteral("</p>\r\n");
                WriteLiteral("\r\n");
                WriteLiteral("<p class=\"meta\">");
                Write(Resources.LoopsReport_TotalLevellingLength);
                WriteLiteral(" / ");
                Write(Resources.Tolerance);
                WriteLiteral(": ");
                Write(Format.AsDistance(loopResult.Length, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral(" / ");
                Write(Format.AsDistance(loopResult.Tolerance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral("</p>\r\n");
            }

            WriteLiteral("\r\n");
        }
    }
}
