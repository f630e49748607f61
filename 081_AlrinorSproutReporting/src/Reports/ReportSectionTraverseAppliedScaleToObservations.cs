namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math;    
    using Alrinor.Sprout.Reporting.Properties;
    using System.CodeDom.Compiler;
    using System.Linq;

    /// <summary>
    /// Represents the report section listing the scale applied to the traverse observations.
    /// </summary>
    [GeneratedCode ("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTraverseAppliedScaleToObservations : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            TPSTraverseApplication traverse = Model.DynamicParameters.Traverse;
            AdjustmentResult adjustmentResult = Model.DynamicParameters.AdjustmentResult;
            var setups = traverse.TraverseSetups.OfType<TPSTraverseSetup>().ToList();
            bool isScaleFactorCorrectionUsed = traverse.IsScaleFactorCorrectionUsed(adjustmentResult);
            var unitSettings = Model.ProjectSettings.UnitSettings;

            WriteLiteral("\r\n");

            if (!isScaleFactorCorrectionUsed)
            {
                return;
            }

            if (traverse.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares_3D)
            {
                return;
            }

            WriteLiteral("<div xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            WriteLiteral("    <h2> ");
            Write(Resources.TraverseReport_AppliedScaleToObservations);
            WriteLiteral("</h2>\r\n\r\n");
            WriteLiteral("<table>\r\n    <thead>\r\n        <tr>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_AtStation);
            WriteLiteral("\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_StationScale);
            WriteLiteral("\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_InstrumentHeight);
            WriteLiteral("\r\n                (");
            Write(Abbreviation.ForDistance);
            WriteLiteral(")\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_Backsight);
            WriteLiteral("\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_Foresight);
            WriteLiteral("\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_TargetHeight);
            WriteLiteral("\r\n                (");
            Write(Abbreviation.ForDistance);
            WriteLiteral(")\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_Horizontal);
            WriteLiteral("\r\n                (");
            Write(Abbreviation.ForAngle);
            WriteLiteral(")\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_Vertical);
            WriteLiteral("\r\n                (");
            Write(Abbreviation.ForAngle);
            WriteLiteral(")\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_SlopeDistance_Abbreviated);
            WriteLiteral("\r\n                (");
            Write(Abbreviation.ForDistance);
            WriteLiteral(")\r\n            </th>\r\n            <th>\r\n                ");
            Write(Resources.TraverseReport_HorizontalDistance_Abbreviated);
            WriteLiteral("\r\n                (");
            Write(Abbreviation.ForDistance);
            WriteLiteral(")\r\n            </th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            foreach (var traverseSetup in setups)
            {
                WriteLiteral("        <tr>\r\n");

                if (traverseSetup.InstrumentSetup != null)
                {
                    WriteLiteral("            <td class='station-label'>");
                    Write(traverseSetup.PointId());
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td class='station-label'>");
                    Write(Format.AsScaleFactor(traverseSetup.InstrumentSetup.AppliedHorizontalDistanceScale));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td class='station-label'>");
                    Write(Format.AsDistance(traverseSetup.InstrumentSetup.InstrumentHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td class='station-label'>");
                    Write(Traverse.UnknownTraverseSetup);
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td class='station-label'>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td class='station-label'>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }

                if (traverseSetup.Backsight != null)
                {
                    if (traverseSetup.Backsight.Target != null)
                    {
                        WriteLiteral("            <td>");
                        Write(traverseSetup.Backsight.Target.TechnicalPoint.AbstractPoint.PointId);
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("            <td></td>\r\n");
                        WriteLiteral("            <td>");
                        Write(Format.AsDistance(traverseSetup.Backsight.Target.ReflectorHeight(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td>");
                        Write("-");
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("            <td></td>\r\n");
                        WriteLiteral("            <td>");
                        Write("-");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Format.AsAngle(traverseSetup.Backsight.HorizontalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsAngle(traverseSetup.Backsight.VerticalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(traverseSetup.Backsight.SlopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(traverseSetup.Backsight.HorizontalDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td></td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n");
                WriteLiteral("        <tr>\r\n            <td></td>\r\n            <td></td>\r\n            <td></td>\r\n            <td></td>\r\n");

                if (traverseSetup.Foresight != null)
                {
                    if (traverseSetup.Foresight.Target != null)
                    {
                        WriteLiteral("            <td>");
                        Write(traverseSetup.Foresight.Target.TechnicalPoint.AbstractPoint.PointId);
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("            <td>");
                        Write(Format.AsDistance(traverseSetup.Foresight.Target.ReflectorHeight(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td>");
                        Write("-");
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("            <td>");
                        Write("-");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Format.AsAngle(traverseSetup.Foresight.HorizontalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsAngle(traverseSetup.Foresight.VerticalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(traverseSetup.Foresight.SlopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(traverseSetup.Foresight.HorizontalDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n");
            }

            WriteLiteral("    </tbody>\r\n</table>\r\n</div>\r\n");
        }
    }
}
