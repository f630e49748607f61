/*
 * Writes the parameters of a three-dimensional shift/rotate/scale result as an HTML table. Execute
 * takes the result from the model's dynamic parameters, reads the project's unit settings and
 * emits one row per parameter through Row. The three shifts and three rotations use the project's
 * distance and angular units and precisions, and the scale is written as a plain number.
 */
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    /// <summary>
    /// The parameters of a three-dimensional shift/rotate/scale result, which ShiftRotateScaleReport includes
    /// (ReportTemplateBase.ShiftRotateScaleResult3D) with the result as Result.
    /// </summary>
    public class ShiftRotateScaleResult3D : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            ShiftRotateScaleResult result = this.Model.DynamicParameters.Result;
            // The cast throws InvalidCastException when the result holds any parameter type other
            // than Helmert3D, so this template fits only results of that transformation.
            var parameters = (Helmert3D)result.TransformationParameters;
            var units = this.Model.ProjectSettings.UnitSettings;
            WriteLiteral("<table class=\"parameters\">\r\n");
            this.Row(Resources.ShiftRotateScaleReport_DeltaEasting, Format.AsDistance(parameters.Shift.X, units.DistanceUnit, units.DistanceUnitPrecision));
            this.Row(Resources.ShiftRotateScaleReport_DeltaNorthing, Format.AsDistance(parameters.Shift.Y, units.DistanceUnit, units.DistanceUnitPrecision));
            this.Row(Resources.ShiftRotateScaleReport_DeltaHeight, Format.AsDistance(parameters.Shift.Z, units.DistanceUnit, units.DistanceUnitPrecision));
            this.Row(Resources.ShiftRotateScaleReport_RotationX, Format.AsAngle(parameters.Rotation.X, units.AngularUnit, units.AngularUnitPrecision));
            this.Row(Resources.ShiftRotateScaleReport_RotationY, Format.AsAngle(parameters.Rotation.Y, units.AngularUnit, units.AngularUnitPrecision));
            this.Row(Resources.ShiftRotateScaleReport_RotationZ, Format.AsAngle(parameters.Rotation.Z, units.AngularUnit, units.AngularUnitPrecision));
            // The scale gets the fixed argument 8 instead of a project precision, so its digits do
            // not follow the unit settings.
            this.Row(Resources.ShiftRotateScaleReport_Scale, Format.AsNumber(parameters.Scale, 8));
            WriteLiteral("</table>\r\n");
        }

        private void Row(string name, string value)
        {
            WriteLiteral("<tr><td>");
            Write(name);
            WriteLiteral("</td><td>");
            Write(value);
            WriteLiteral("</td></tr>\r\n");
        }
    }
}
