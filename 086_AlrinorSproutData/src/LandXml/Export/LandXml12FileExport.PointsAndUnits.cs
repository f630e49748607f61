using System;
using System.Globalization;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Provides a specialization for the <see cref="LandXmlFileExport" /> class to support export of
    /// LandXML 1.2
    /// files.
    /// </summary>
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        /// <summary>
        /// Creates a <see cref="CgPoint" /> instance for the specified project point.
        /// </summary>
        /// <param name="technicalPoint">Instance of the project point to create the <see cref="CgPoint" /> instance for.</param>
        /// <returns>Instance of newly created LandXML compliant <see cref="CgPoint" /> instance.</returns>
        protected CgPoint CreateCgPoint(ITechnicalPoint technicalPoint)
        {
            var uniqueId = string.Empty;

            // Walks the reference chain until it reaches an Identifyable point, whose id becomes
            // the candidate oID; if the chain ends, technicalPoint is left null here.
            while (technicalPoint != null)
            {
                if (technicalPoint is Identifyable)
                {
                    uniqueId = technicalPoint.PointId();
                    break;
                }

                technicalPoint = GetCgPointReference(technicalPoint);
            }

            var point = new CgPoint
            {
                name = technicalPoint?.PointId(),
                oID = !string.IsNullOrEmpty(uniqueId) ? uniqueId : GetUniqueId()
            };

            // technicalPoint now refers to the Identifyable point found by the walk, not the one
            // passed in, so the reference, code, role, position and quality below all come from
            // that point.
            TryAddCgPointReference(technicalPoint.PointId(), point.name);

            // Only set Code when available.
#if OTHER_DOMAIN_VERSION
            if (technicalPoint.Code != null)
            {
                SetCode(point, technicalPoint);
            }
#endif

            if (technicalPoint.PointRole != PointRole.Unkown)
            {
#if OTHER_DOMAIN_VERSION
                SetProperties(point, technicalPoint.PointRole, LinearUnit);
#endif
            }

            SetPosition(point, technicalPoint);
            SetQuality(point, technicalPoint);
            // Replaces the oID chosen above: a value already recorded as a point value gets the
            // duplicate prefix plus the point id and a fresh unique id, and any other value is
            // replaced by a fresh unique id.
#if OTHER_DOMAIN_VERSION
            point.oID = ContainsCgPointValue(point.oID) ? $"{DataResources.DuplicateOID} {technicalPoint.PointId()}_{GetUniqueId()}" : GetUniqueId();
#endif

            return point;
        }

        /// <summary>
        /// Same as the single-argument overload, but also reports the point id when the passed
        /// point is itself Identifyable; otherwise uniqueId stays empty.
        /// </summary>
        protected CgPoint CreateCgPoint(ITechnicalPoint technicalPoint, out string uniqueId)
        {
            uniqueId = string.Empty;

            var point = CreateCgPoint(technicalPoint);

            if (point == null)
            {
                return null;
            }

            // Checks the point as passed, not the one reached by the walk in the other overload.
            if (technicalPoint is Identifyable)
            {
                uniqueId = technicalPoint.PointId();
            }

            return point;
        }

        /// <summary>
        /// Creates a <see cref="OffsetVals" /> instance for the specified offset.
        /// </summary>
        /// <param name="offset">Instance of a <see cref="IOffset" /> to create the <see cref="OffsetVals" /> instance for.</param>
        /// <returns>Instance of newly created LandXML compliant <see cref="OffsetVals" /> instance.</returns>
        protected OffsetVals CreateOffsetVals(IOffset offset)
        {
            // A null offset gives a null result so callers can leave the element out.
            if (offset != null)
            {
                var offsetVals = new OffsetVals();

                // Each component is written only when it is non-zero, and its Specified flag is
                // set with it so the serializer emits the attribute; zero components are left out
                // of the output.
#if OTHER_DOMAIN_VERSION
                if (!offset.RadialOffset.IsZero())
                {
                    offsetVals.offsetInOutSpecified = true;
                    offsetVals.offsetInOut = offset.RadialOffset.ToDistanceInUnit(LinearUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (!offset.CenterOffset.IsZero())
                {
                    offsetVals.offsetRoadCntrSpecified = true;
                    offsetVals.offsetRoadCntr = offset.CenterOffset.ToDistanceInUnit(LinearUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (!offset.VerticalOffset.IsZero())
                {
                    offsetVals.offsetUpDownSpecified = true;
                    offsetVals.offsetUpDown = offset.VerticalOffset.ToDistanceInUnit(LinearUnit);
                }
#endif

                return offsetVals;
            }

            return null;
        }

        /// <summary>
        /// Creates a <see cref="PointType" /> instance for the specified project point.
        /// </summary>
        /// <param name="technicalPoint">Instance of the project point to create the <see cref="PointType" /> instance for.</param>
        /// <returns>Instance of newly created LandXML compliant <see cref="PointType" /> instance.</returns>
        protected PointType CreatePointType(ITechnicalPoint technicalPoint)
        {
            var point = CreatePointType((IPoint3)technicalPoint);
            var uniqueId = string.Empty;

            // TryGetUniqueId takes the point by ref and may replace it, so the role, code, quality
            // and time stamp below can come from the point it hands back.
            if (technicalPoint is Identifyable && TryGetUniqueId(ref technicalPoint, out uniqueId)) point.pntRef = uniqueId;

            if (technicalPoint.PointRole != PointRole.Unkown)
            {
                point.roleSpecified = true;
                point.role = ToSurveyRoleType(technicalPoint.PointRole);
            }

            var coordinateSystem = technicalPoint.AbstractPoint;

            // An id from the point's AbstractPoint takes precedence when there is no point
            // reference.
#if OTHER_DOMAIN_VERSION
            if (coordinateSystem != null) point.oID = coordinateSystem.GetUniqueId();
#endif

            // When pntRef is null or empty, a fresh unique id replaces any oID set above.
            if (!point.pntRef.NotNullOrEmpty()) point.oID = GetUniqueId();

            SetCode(point, technicalPoint);

            SetQuality(point, technicalPoint);

            // DateTime.MinValue marks a missing time stamp, so the attribute is written only when
            // a real time is present.
#if OTHER_DOMAIN_VERSION
            if (technicalPoint.TimeStamp != DateTime.MinValue)
            {
                point.timeStampSpecified = true;
                point.timeStamp = technicalPoint.TimeStamp;
            }
#endif

            return point;
        }

        /// <summary>
        /// Creates a <see cref="PointType" /> instance for the specified project point.
        /// </summary>
        /// <param name="point">Instance of the project point to create the <see cref="PointType" /> instance for.</param>
        /// <returns>Instance of newly created LandXML compliant <see cref="PointType" /> instance.</returns>
        protected PointType CreatePointType(IPoint3 point)
        {
            var xmlPoint = new PointType();

            var projPoint = point as ITechnicalPoint;

            if (projPoint != null)
            {
                string uniqueId;

                if (projPoint is Identifyable && TryGetUniqueId(ref projPoint, out uniqueId)) xmlPoint.pntRef = uniqueId;

                SetPosition(xmlPoint, projPoint);
            }

            // Only points that are not ITechnicalPoint get a bare elevation in LinearUnit;
            // technical points get their full position from SetPosition.
#if OTHER_DOMAIN_VERSION
            if (projPoint == null) xmlPoint.elevation = DataContext.GetDisplayElevationFor(point, LinearUnit);
#endif
            return xmlPoint;
        }

        /// <summary>
        /// Creates a <see cref="Units" /> instance for the Units in SDB file.
        /// </summary>
        /// <param name="context">Instance of the <see cref="DataContext" /> to create the <see cref="Units" /> instance for.</param>
        /// <returns>Instance of newly created LandXML compliant <see cref="Units" /> instance.</returns>
        protected Units CreateUnits(DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            //Get Units from SDB file
            var unitSettings = context.ProjectSettings?.UnitSettings ?? new UnitSettings();
            // UnitKind is stored on the exporter as a side effect, so it must be set before
            // anything that reads it.
            UnitKind = unitSettings.ToUnitKind();
            // Create Units xmlElement based on SDB Units settings
            if (UnitKind == UnitKind.Metric) //Metric Units has already been set to default in above method if units dont exist in SDB
            {
                return CreateMetricUnits(unitSettings);
            }

            //Write all Imperial Units as per that file
            return CreateImperialUnits(unitSettings);
        }

        /// <summary>
        /// Creates a <see cref="Units" /> instance for the Imperial Units.
        /// </summary>
        /// <param name="unitSettings">Instance of the <see cref="IUnitSettings" /> object.</param>
        /// <returns>Instance of newly created LandXML compliant <see cref="Units" /> instance.</returns>
        private Units CreateImperialUnits(IUnitSettings unitSettings)
        {
            //Only below units are supposed to be written as per plain 1.2 schema, Not writing Imperial InConstructionUnits in migration as per 1.2 schema
            var imperial = new Imperial()
            {
                linearUnit = ToImperialLinearUnit(unitSettings.DistanceUnit),
                areaUnit = ToImperialAreaUnit(unitSettings.AreaUnit),
                volumeUnit = ToImperialVolumeUnit(unitSettings.VolumeUnit),
                temperatureUnit = ToImperialTemperatureUnit(unitSettings.TemperatureUnit),
#if OTHER_DOMAIN_VERSION
                pressureUnit = ToImperialPressureUnit(unitSettings.AirPressureUnit),
#endif
                diameterUnit = ToImperialDiameterUnit(unitSettings.DistanceUnit),
                widthUnit = ToImperialWidthUnit(unitSettings.DistanceUnit),
                heightUnit = ToImperialHeightUnit(unitSettings.DistanceUnit),
                angularUnit = ToAngularUnit(unitSettings.AngularUnit),
                directionUnit = ToAngularUnit(unitSettings.AngularUnit),
                latLongAngularUnit = ToLatLongAngularUnit(),
                elevationUnit = ToImperialElevationUnit(unitSettings.DistanceUnit),
                diameterUnitSpecified = true,
                widthUnitSpecified = true,
                heightUnitSpecified = true
            };

            return new Units { Item = imperial };
        }

        protected string GetSurveyHeaderName(string name)
        {
            // Returns the configured header name only when the option exists, is enabled and has a
            // non-empty value; otherwise the given name is kept.
            return Options == null || !Options.UseSinglmiviLorHeaderName || !Options.SurveyHeaderName.NotNullOrEmpty() ? name : Options.SurveyHeaderName;
        }

#if OTHER_DOMAIN_VERSION
        protected string ToUniqueName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                // A null or empty name throws, so callers must supply a base name.
#if OTHER_DOMAIN_VERSION
                throw new ArgumentNullException(DataResources.LandXml_UnitName);
#endif
            }

            var date = DateTime.Now;

            // The date part uses the invariant culture and the time part the current culture; the
            // appended unique id keeps names distinct even within the same timestamp.
#if OTHER_DOMAIN_VERSION
            return $"{name}_{date.ToString(DataResources.LandXml_DateFormat, CultureInfo.InvariantCulture)}{date.ToString(DataResources.LandXml_TimeFormat, CultureInfo.CurrentCulture)}{GetUniqueId()}";
#endif
        }
#endif

        /// <summary>
        /// Maps project point roles to LandXML survey roles; explicit cases are checked before the
        /// ranges below.
        /// </summary>
        private static surveyRoleType ToSurveyRoleType(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.VerticalControl30to32:
                case PointRole.ControlPoint50:
                case PointRole.ControlPoint110:
                    return surveyRoleType.calculated;
                case PointRole.ControlPoint70:
                case PointRole.ControlPoint80:
                case PointRole.ControlPoint1084:
                case PointRole.ControlPoint1086:
                case PointRole.ControlPoint1088:
                    return surveyRoleType.measured;
                case PointRole.ControlPoint140:
                    return surveyRoleType.controlpoint;
                case PointRole.UserDefinedTopo:
                    return surveyRoleType.userenteredpoint;
            }

            // The ranges depend on the enum's numeric order, so new roles added inside these
            // bounds are mapped automatically.
            if (pointRole >= PointRole.ControlPoint90 && pointRole <= PointRole.ControlPoint93 ||
                pointRole >= PointRole.ControlPoint100 && pointRole <= PointRole.ControlPoint109)
            {
                return surveyRoleType.measured;
            }

            if (pointRole >= PointRole.ControlPoint120 && pointRole <= PointRole.ControlPoint127 ||
                pointRole >= PointRole.ControlPoint130 && pointRole <= PointRole.ControlPoint133)
            {
                return surveyRoleType.calculated;
            }

            if (pointRole >= PointRole.ControlPoint150 && pointRole <= PointRole.ControlPoint152)
            {
                return surveyRoleType.controlpoint;
            }

            // Unknown or unmatched roles fall back to a user-entered point.
            return surveyRoleType.userenteredpoint;
        }

        private Feature CreateAnnotations(IPointInfo info)
        {
            return CreateFeatureDictionary(info).ToFeature("Alrinor");
        }
    }
}
