using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Observation 1 fills the instrument-side fields and observation 2 fills the target-side
        /// fields. All lengths are converted with LinearUnit and all angles with AngularUnit.
        /// </summary>
        private void ProcessHeightCalculationParameters(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, ICogoCalculationParameter cogoCalculationParameter)
        {
#if OTHER_DOMAIN_VERSION // ICogoCalculationParameter.HeightObservationType stands in no part
            cogoCalculationParameter.HeightObservationType = ToHeightObservationType(applicationGPSHiddenPoint.GPSHiddenPointHeightKind);
#endif

            var pntInstrumentHeightTech = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeightTechnicalPoint);
            // The existing technical point is kept when none is resolved.
            if (pntInstrumentHeightTech != null)
            { 
#if OTHER_DOMAIN_VERSION // ICogoCalculationParameter.InstrumentHeightTechnicalPoint stands in no part
                cogoCalculationParameter.InstrumentHeightTechnicalPoint = pntInstrumentHeightTech;
#endif
            }

            // Slope distance wins over height difference only when the kind reads exactly "Slope
            // Distance" and both the distance and the angle are present. A slope distance without
            // an angle falls back to the height difference. If neither is present, nothing is set.
            if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointVDistKind1, "Slope Distance")
                && applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance1Specified
                && applicationGPSHiddenPoint.GPSHiddenPointVElevAngle1Specified)
            {
                cogoCalculationParameter.SlopeDistance1 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance1.ToDistance(LinearUnit);
                cogoCalculationParameter.ElevationAngle1 = applicationGPSHiddenPoint.GPSHiddenPointVElevAngle1.ToAngle(AngularUnit);
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointDiffHeight1Specified)
            {
                cogoCalculationParameter.HeightDifference1 = applicationGPSHiddenPoint.GPSHiddenPointDiffHeight1.ToDistance(LinearUnit);
            }

            // Exactly "Fixed Ellipsoid" leaves InstrumentHeightHorizontalDifference unset. Any
            // other value, including null, sets it. The string match is ordinal and
            // case-sensitive.
            if (!string.Equals(applicationGPSHiddenPoint.GPSHiddenPointSVertDatum, "Fixed Ellipsoid"))
            {
                double c;
                if (applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1Specified)
                { 
                    c = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1.ToDistance(LinearUnit);
                }
                else
                { 
                    c = 0;
                } 

                double d;
                if (applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1Specified)
                {
                    d = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1.ToDistance(LinearUnit);
                }
                else
                {
                    d = 0;
                }
                // An unspecified height counts as zero. For example, instrument 1.50 and target
                // 0.20 give 1.30, and a missing target gives 1.50.
#if OTHER_DOMAIN_VERSION // ICogoCalculationParameter.InstrumentHeightHorizontalDifference stands in no part
                cogoCalculationParameter.InstrumentHeightHorizontalDifference = c - d;
#endif
            }

            var pntTargetHeightTech = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointTargetHeightTechnicalPoint);
            // The existing target technical point is kept when none is resolved.
            if (pntTargetHeightTech != null)
            { 
#if OTHER_DOMAIN_VERSION // ICogoCalculationParameter.TargetHeightTechnicalPoint stands in no part
                cogoCalculationParameter.TargetHeightTechnicalPoint = pntTargetHeightTech;
#endif
            }

            if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointVDistKind2, "Slope Distance")
                && applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance2Specified
                && applicationGPSHiddenPoint.GPSHiddenPointVElevAngle2Specified)
            {
                cogoCalculationParameter.SlopeDistance2 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance2.ToDistance(LinearUnit);
                cogoCalculationParameter.ElevationAngle2 = applicationGPSHiddenPoint.GPSHiddenPointVElevAngle2.ToAngle(AngularUnit);
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointDiffHeight2Specified)
            {
                cogoCalculationParameter.HeightDifference2 = applicationGPSHiddenPoint.GPSHiddenPointDiffHeight2.ToDistance(LinearUnit);
            }

            // The same datum rule as for the first observation applies, so
            // TargetHeightHorizontalDifference stays unset for "Fixed Ellipsoid".
            if (!string.Equals(applicationGPSHiddenPoint.GPSHiddenPointSVertDatum, "Fixed Ellipsoid"))
            {
                double e;
                if (!applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight2Specified)
                { 
                    e = 0;
                } 
                else 
                {
                    e = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight2.ToDistance(LinearUnit);
                }

                double f;
                if (!applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2Specified)
                { 
                    f = 0;
                } 
                else 
                {
                    f = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2.ToDistance(LinearUnit);
                }
                // Instrument height minus target height for the second observation. For example,
                // 1.60 and 2.00 give -0.40.
#if OTHER_DOMAIN_VERSION // ICogoCalculationParameter.TargetHeightHorizontalDifference stands in no part
                cogoCalculationParameter.TargetHeightHorizontalDifference = e - f;
#endif
            }
        }

        /// <summary>
        /// Recognition goes by name alone, using an ordinal, case-sensitive match. A transformation
        /// set that merely shares the name also counts.
        /// </summary>
        private bool IsRasterImageCoordinateSystem(ITransformationSet transformationSet)
        {
            return string.Equals(transformationSet.Name, TransformationSet.Name);
        }

        /// <summary>
        /// Parcel and plan-feature curves share one builder and differ only in the kind they pass.
        /// </summary>
#if OTHER_DOMAIN_VERSION // whole CreateParcelCurves(CoordGeom): its result needs statements guarded for missing domain members
        private IEnumerable<CurveInfo> CreateParcelCurves(V12.CoordGeom c)
        {
#if OTHER_DOMAIN_VERSION // needs CreateCurves (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            return CreateCurves(c, Data.LandXml.Base.CoordGeomKind.Parcel);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION // whole CreatePlanFeatureCurves(CoordGeom): its result needs statements guarded for missing domain members
        private IEnumerable<CurveInfo> CreatePlanFeatureCurves(V12.CoordGeom c)
        {
#if OTHER_DOMAIN_VERSION // needs CreateCurves (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            return CreateCurves(c, Data.LandXml.Base.CoordGeomKind.PlanFeature);
#endif
        }
#endif
    }
}
