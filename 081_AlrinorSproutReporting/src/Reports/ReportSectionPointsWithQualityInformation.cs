using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Utility.Comparer;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionPointsWithQualityInformation : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionPointsWithQualityInformation()
        {
        }

        public override void Execute()
        {
            WriteLiteral("");

            IEnumerable<ITechnicalPoint> points = this.Model.DynamicParameters.Points as IEnumerable<ITechnicalPoint>;
            bool uniquePointIds = (bool)this.Model.DynamicParameters.UniquePointIds;
            IUnitSettings unitSettings = this.Model.ProjectSettings.UnitSettings;
            TPSSettings tpsSettings = this.Model.TpsSettings;

            List<ITechnicalPoint> sortedPoints = points.WhereNotNull()
                .OrderBy(tp => tp.AbstractPoint.PointId, NaturalStringComparer.DefaultInstance)
                .ThenBy(tp => tp, TechnicalPointByRoleComparer.Instance)
                .ToList();
            List<ITechnicalPoint> averagedPoints = sortedPoints.Where(tp => tp.IsAveraged()).ToList();
            List<ITechnicalPoint> forwardIntersectionPoints = sortedPoints.Where(stationNamesExists).ToList();

            HashSet<string> stationNames = new HashSet<string>();
            List<ExtendedTechnicalPoint> localGridPoints = new List<ExtendedTechnicalPoint>();
            List<ExtendedTechnicalPoint> geodeticPoints = new List<ExtendedTechnicalPoint>();

            foreach (ITechnicalPoint technicalPoint in sortedPoints)
            {
                if (uniquePointIds)
                {
                    string pointId = technicalPoint.PointId();
                    if (stationNames.Contains(pointId))
                    {
                        continue;
                    }
                    stationNames.AddIfNotNull(pointId);
                }

                ExtendedTechnicalPoint extendedPoint = new ExtendedTechnicalPoint(technicalPoint, this.Model.OrdinateProvider, this.Model.TransformationSetProvider, this.Model.Content, true);
                if (extendedPoint.Position.LocalGridPosition.HasXYOrZ())
                {
                    localGridPoints.Add(extendedPoint);
                }
                else if (extendedPoint.Position.WGS84EllipsoidalPosition.HasXY())
                {
                    geodeticPoints.Add(extendedPoint);
                }
            }

            WriteLiteral("");
            Write(Resources.PointsReport_Summary);
            WriteLiteral("");

            if (localGridPoints.Count > 0)
            {
                Write(Include("", this.Model.WithParameters(new { Points = localGridPoints, UnitSettings = unitSettings })));
                WriteLiteral("");
            }
            WriteLiteral("");

            if (geodeticPoints.Count > 0)
            {
                Write(Include("", this.Model.WithParameters(new { Points = geodeticPoints, UnitSettings = unitSettings })));
                WriteLiteral("");
            }
            WriteLiteral("");

            if (averagedPoints.Count > 0)
            {
                Write(Include("", this.Model.WithParameters(new { Points = averagedPoints, UnitSettings = unitSettings, TpsSettings = tpsSettings })));
            }
            WriteLiteral("");

            if (forwardIntersectionPoints.Count > 0)
            {
                Write(Include("", this.Model.WithParameters(new { TechnicalPoints = forwardIntersectionPoints, UnitSettings = unitSettings })));
            }
        }

        private bool stationNamesExists(ITechnicalPoint tp) =>
      this.Model.Content.TechnicalPointToCogoApplication[tp].Any<CogoApplication>((Func<CogoApplication, bool>)(a => a.Parameter is ICogoForwardIntersectionParameter));
    }
}
