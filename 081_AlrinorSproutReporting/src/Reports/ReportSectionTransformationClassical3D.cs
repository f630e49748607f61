namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using Data.Template;
    using Dom;
    using Dom.CoordinateSystems.Transformations;
    using Dom.Persistence.Settings;
    using Extensions;
    using Math;
    using Math.Units;
    using Properties;
    using Utility;

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTransformationClassical3D : ReportTemplateBase<ReportTemplateModel>
    {
        private static Vector3D ResidualsCartesianToGeodetic(object controlPointPair)
        {
            var controlPointPairCommon = (IControlPointPair)controlPointPair;
            if (controlPointPairCommon == null || controlPointPairCommon.SourcePoint == null)
            {
                return Vector3D.NaN;
            }

            var position = controlPointPairCommon.SourcePoint.Position;
            if (position == null || !position.IsWGS84())
            {
                return Vector3D.NaN;
            }
            else if (position.IsCartesian())
            {
                position = new Position(position);
                if (!position.ConvertWGS84CartesianToEllipsoidal())
                {
                    return Vector3D.NaN;
                }
            }

            double sinX = System.Math.Sin(position.GetX());
            double cosX = System.Math.Cos(position.GetX());
            double sinY = System.Math.Sin(position.GetY());
            double cosY = System.Math.Cos(position.GetY());

            var toEnu = new Matrix3D(
                -sinX * cosY, -sinY, cosX * cosY,
                -sinX * sinY, cosY, cosX * sinY,
                cosX, 0, sinX);

            return Vector3D.Transform(controlPointPairCommon.DestinationResidual, toEnu);
        }
    }
}
