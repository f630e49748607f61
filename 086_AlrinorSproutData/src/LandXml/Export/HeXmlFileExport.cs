/*
 * Produces the header text and the line-style and point-classification values for an HeXml export
 * built on the LandXML 1.2 exporter. CreateHeader reads inherited unit, project, datum and
 * ellipsoid-index fields and resolves each unit string through a fallback chain. It then
 * serializes a Header object to the string it returns. The static mappers translate stroke
 * patterns and PointRole values into LandXML enums. For roles not named explicitly, they fall back
 * to comparisons on PointRole's underlying numeric order, so reordering or inserting enum members
 * changes their output.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed class HeXmlFileExport : LandXml12FileExport
    {
        /// <summary>
        ///   Gets the surface type.
        /// </summary>
        /// <value>
        ///   The surface type.
        /// </value>
        internal override string SurfaceType
        {
            // A fixed surface type name that this export reports in place of the base class's
            // value.
            get { return "DTMSurface"; }
        }


        /// <summary>
        ///   Creates the header.
        /// </summary>
        protected override string CreateHeader()
        {
            // The header uses the project title for LandXML 2.0 and the stored project name
            // otherwise, and a configured NorthKind wins over _nAngleType. The projection scale
            // factor and datum elevation factor are packed into one ScaleFactor text. This
            // description is formatted with the current culture, unlike the unit strings below,
            // which use the invariant culture.
            var dumStr = string.Format("Created by {0} copyright {1} by {2}", CommonConstants.SoftwareName,
                                       AssemblyInfo.Copyright, CommonConstants.SoftwareCompanyName);
            // Each unit string resolves in three steps: the unit value formatted as text, then its
            // abbreviation if that is non-empty, then a fixed default such as Meter if the result
            // is still empty. For example, a null unit value with an empty abbreviation formats to
            // an empty string and ends as Meter.
            var linearUnitString = string.Format(CultureInfo.InvariantCulture, @"{0}", this._linearUnit);
            var angularUnitString = string.Format(CultureInfo.InvariantCulture, @"{0}", this._angularUnit);
            var temperatureUnitString = string.Format(CultureInfo.InvariantCulture, @"{0}", this._temperatureUnit);
            var pressureUnitString = string.Format(CultureInfo.InvariantCulture, @"{0}", this._pressureUnit);

            // An abbreviation, when present, replaces the formatted unit name entirely rather than
            // being appended to it.
            if (!string.IsNullOrEmpty(this._linearUnitAbbrevation))
            {
                linearUnitString = this._linearUnitAbbrevation;
            }
            if (!string.IsNullOrEmpty(this._angularUnitAbbrevation))
            {
                angularUnitString = this._angularUnitAbbrevation;
            }
            if (!string.IsNullOrEmpty(this._temperatureUnitAbbrevation))
            {
                temperatureUnitString = this._temperatureUnitAbbrevation;
            }
            if (!string.IsNullOrEmpty(this._pressureUnitAbbrevation))
            {
                pressureUnitString = this._pressureUnitAbbrevation;
            }
            // create the header information
            var header = new Header
            {
                Language = CommonConstants.EXPORT_LANGUAGE,
                ProjectName =
                    this._landXmlVersion == LandXmlVersions.Version20 ? this._currentProject.Title : this._projectName,
                ProgramName = CommonConstants.SoftwareName,
                ProgramVersion = AssemblyInfo.FileVersion,
                ProgramCompany = CommonConstants.SoftwareCompanyName,
                DateTime = CommonConstants.EXPORT_DATETIME_FORMAT.ToDateTime(),
                LinearUnit = string.IsNullOrEmpty(linearUnitString) ? "Meter" : linearUnitString,
                AngularUnit = string.IsNullOrEmpty(angularUnitString) ? "DMS" : angularUnitString,
                TemperatureUnit = string.IsNullOrEmpty(temperatureUnitString) ? "Celsius" : temperatureUnitString,
                PressureUnit = string.IsNullOrEmpty(pressureUnitString) ? "hPa" : pressureUnitString,
                AngularType = CommonConstants.EXPORT_ANGULAR_TYPE,
                Direction = CommonConstants.EXPORT_DIRECTION,
                North = CPCoordSysConfiguration.NorthKind.HasValue ? CPCoordSysConfiguration.NorthKind.Value : this._nAngleType,
                ScaleFactor = string.Format("Projection:{0} ElevationFactor:{1}",
                                            CPCoordSysConfiguration.ProjectionScaleFactor,
                                            _datumSection.ElevationFactor),
                ReverseScale = true,
                Description = dumStr
            };
            // EPSG is emitted for two index kinds only. QAInfo subtracts the CCS ellipsoid shift
            // and writes nothing when the index is 0 or negative. CgDefIndex writes the raw index
            // without any range check. Any other kind leaves EpsgSpecified false, so XmlSerializer
            // omits the element.
            switch (_referenceEllipsoidIndexType)
            {
                case QAKind.QAInfo:
                    if (_datumSection.ReferenceEllipsoidIndex > 0)
                    {
                        header.EpsgSpecified = true;
                        header.Epsg =
                            (_datumSection.ReferenceEllipsoidIndex - TPSConstants.CCS.ELLIPSOID_SHIFT).ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case QAKind.CgDefIndex:
                    header.EpsgSpecified = true;
                    header.Epsg = _datumSection.ReferenceEllipsoidIndex.ToString(CultureInfo.InvariantCulture);
                    break;
            }
            // Serialization runs after the switch, so the EPSG fields set there are part of the
            // returned string.
            return header.Serialize();
        }

        /// <summary>
        /// The same exact-match table as in the 1.9 exporter: four pattern values get dashed or
        /// dotted styles, and everything else, including 0, becomes Solid.
        /// </summary>
        static LineStyleType ToLineStyleType(int strokePattern)
        {
            switch (strokePattern)
            {
                case 0xF0F0:
                    return LineStyleType.Dash;
                case 0xAAAA:
                    return LineStyleType.Dot;
                case 0xF2F2:
                    return LineStyleType.DashDot;
                case 0xFAFA:
                    return LineStyleType.DashDotDot;
                default:
                    return LineStyleType.Solid; //Default 
            }
        }

        /// <summary>
        ///   Evaluates point class type, based on attributes and point roles.
        /// </summary>
        /// <param name="pointRole"> </param>
        /// <returns> </returns>
        static PointClassType ToPointClassType(PointRole pointRole)
        {
            // Note: server version handles hasFlagLine* only

            switch (pointRole)
            {
                // Explicit cases are matched before the default branch, so a role listed here
                // never reaches the range tests. Line and Area are classed as measured, and the
                // two height-mole roles as control.
                case PointRole.Measured:
                    return PointClassType.measured;
                case PointRole.RefOsrUnknown:
                case PointRole.RefOsrBedrock:
                case PointRole.RefOsrMark:
                case PointRole.RefOsrFile:
                    return PointClassType.adjusted;
                case PointRole.Unknown:
                    return PointClassType.indefinite;
                case PointRole.Benchmark:
                    return PointClassType.estimated;
                case PointRole.LandSurvey:
                    return PointClassType.adjusted;
                case PointRole.HeightMole:
                case PointRole.HeightMoleWithMark:
                    return PointClassType.control;
                case PointRole.Line:
                    return PointClassType.measured;
                case PointRole.Area:
                    return PointClassType.measured;
                case PointRole.NavigatedPoint:
                    return PointClassType.navigated;
                case PointRole.Pillar:
                    return PointClassType.control;

                default:
                    // Each range test uses an exclusive lower bound and an inclusive upper bound
                    // on PointRole's numeric value. NavigatedPoint itself is therefore not in this
                    // range and is handled by its explicit case. The tests run in order and the
                    // first hit returns, so a role whose value lies inside any range never reaches
                    // the CCS switch below.
                    if (pointRole > PointRole.NavigatedPoint && pointRole <= PointRole.TPSFF)
                    {
                        return PointClassType.measured;
                    }
                    if (pointRole > PointRole.GNSSPPPConverging && pointRole <= PointRole.GNSSPPPReference)
                    {
                        return PointClassType.control;
                    }
                    if (pointRole > PointRole.ExportCoordinates && pointRole <= PointRole.GNSSPPPConvergedRtk)
                    {
                        return PointClassType.measured;
                    }
                    // Roles above GNSSPPPConvergedRtk up to and including GNSSPPPConvergingRtk are
                    // the only ones this method classes as averaged.
                    if (pointRole > PointRole.GNSSPPPConvergedRtk && pointRole <= PointRole.GNSSPPPConvergingRtk)
                    {
                        return PointClassType.averaged;
                    }
                    // The remaining CCS roles are matched by name. The corner and edge offsets and
                    // the height-only fix height map to control, and the home and correction
                    // points map to reference.
                    switch (pointRole)
                    {
                        //CCS specific roles
                        case PointRole.CCSHeightOnlyFixHeight:
                        case PointRole.CCSNonSquareWEOffset:
                        case PointRole.CCSNonSquareNWCornerOffset:
                        case PointRole.CCSNonSquareSECornerOffset:
                            return PointClassType.control;
                        case PointRole.CCSHomeReferencePoint:
                        case PointRole.CCSHomeHeightPoint:
                        case PointRole.CCSCorrectionFixHeight:
                        case PointRole.CCSHeightOnlyFixCorrection:
                            return PointClassType.reference;
                        case PointRole.CCSHeightOnlyFixPoint:
                            return PointClassType.measured;
                        case PointRole.CCSTruncNEOffsetPoint:
                            return PointClassType.control;
                        case PointRole.CCSTruncNWOffsetPoint:
                            return PointClassType.estimated;
                        case PointRole.CCSTruncSEOffsetPoint:
                            return PointClassType.estimated;
                        // CCSTruncSWOffsetPoint shares the default label and so is classed
                        // indefinite, unlike the other three truncation offsets.
                        case PointRole.CCSTruncSWOffsetPoint:
                        default:
                            return PointClassType.indefinite;
                    }
            }
        }

        /// <summary>
        ///   Evaluates point sub-class type, based on dataset, observation method and point roles
        /// </summary>
        /// <param name="pointRole"> </param>
        static SubClassType ToSubClassType(PointRole pointRole)
        {
            // Note: server version does not handle subclasses

            switch (pointRole)
            {
                // Measured, LandSurvey, Line and Area all report TPS. Reference-style and
                // height-mole roles and Pillar report level, and NavigatedPoint reports GPScode.
                case PointRole.Measured:
                    return SubClassType.TPS;
                case PointRole.RefOsrUnknown:
                case PointRole.RefOsrBedrock:
                case PointRole.RefOsrMark:
                case PointRole.RefOsrFile:
                    return SubClassType.level;
                case PointRole.Unknown:
                    return SubClassType.none;
                case PointRole.Benchmark:
                    return SubClassType.none;
                case PointRole.LandSurvey:
                    return SubClassType.TPS;
                case PointRole.HeightMole:
                case PointRole.HeightMoleWithMark:
                case PointRole.RefOsrMole:
                    return SubClassType.level;
                case PointRole.Line:
                    return SubClassType.TPS;
                case PointRole.Area:
                    return SubClassType.TPS;
                case PointRole.NavigatedPoint:
                    return SubClassType.GPScode;
                case PointRole.Pillar:
                    return SubClassType.level;

                default:
                    // This first range has no lower bound, so any unlisted role whose numeric
                    // value is at or below TPSFF becomes TPS, including a cast-in value below the
                    // first declared member.
                    if (pointRole <= PointRole.TPSFF)
                    {
                        return SubClassType.TPS;
                    }
                    // The later ranges use the same exclusive-lower, inclusive-upper tests and are
                    // tried in order. Where two ranges overlap in PointRole's numeric order, the
                    // earlier one wins and the later one never applies to the shared values.
                    if (pointRole > PointRole.TPSFF && pointRole <= PointRole.GNSSApproxFloat)
                    {
                        return SubClassType.GPScode;
                    }
                    if (pointRole > PointRole.GNSSApproxFloat && pointRole <= PointRole.GNSSApproxRtkConfirmed)
                    {
                        return SubClassType.GPSphasexRTK;
                    }
                    if (pointRole > PointRole.GNSSApproxRtkConfirmed && pointRole <= PointRole.GNSSPPPReference)
                    {
                        return SubClassType.GPSPPPconverging;
                    }
                    if (pointRole > PointRole.GNSSPPPConvergedFloat && pointRole <= PointRole.ExportCoordinates)
                    {
                        return SubClassType.GPSfloat;
                    }
                    if (pointRole > PointRole.ExportCoordinates && pointRole <= PointRole.GNSSPPPConvergedRtk)
                    {
                        return SubClassType.GPSPPPconverged;
                    }
                    if (pointRole > PointRole.GNSSPPPConvergedRtk && pointRole <= PointRole.GNSSPPPConvergingRtk)
                    {
                        return SubClassType.GPSphasex;
                    }
                    // Only roles outside every range reach this switch, and any role not named in
                    // it gets none.
                    switch (pointRole)
                    {
                        //CCS specific roles
                        case PointRole.CCSHeightOnlyFixHeight:
                            return SubClassType.heightOnly;
                        case PointRole.CCSNonSquareWEOffset:
                            return SubClassType.positionOnly;
                        case PointRole.CCSNonSquareNWCornerOffset:
                        case PointRole.CCSNonSquareSECornerOffset:
                            return SubClassType.positionAndHeight;
                        // CCSHeightOnlyFixPoint reports level here, while ToPointClassType classes
                        // the same role as measured.
                        case PointRole.CCSHeightOnlyFixPoint:
                            return SubClassType.level;
                        default:
                            return SubClassType.none;
                    }
            }
        }
    }



}
