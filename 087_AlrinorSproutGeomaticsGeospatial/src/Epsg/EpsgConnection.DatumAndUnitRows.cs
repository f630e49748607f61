/*
 * Turns rows of EPSG tables into datum, deprecation, supersession, ellipsoid, naming system, prime
 * meridian and unit of measure objects. Each row arrives as an untyped object that must be a
 * DataRow. Each method follows the same path: return null for a null row, copy text columns
 * through ToString, then try to parse the numeric, date and flag columns, leaving a property at
 * its default whenever parsing fails. Each method then treats a key code that is still 0 as no
 * record and returns null, so callers must handle null even for a non-null row. The methods are
 * static and share no state, so they can be called in any order.
 */
using System;
using System.Data;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    ///     This is a dedicated connection class that gives access to EPSG data.
    /// </summary>
    public sealed partial class EpsgConnection : IDisposable
    {
        /// <summary>
        ///     Parses a <see cref="DataRow" />.
        /// </summary>
        /// <param name="dataRow">The row to be parsed.</param>
        /// <returns>A new <see cref="EpsgDatum" />.</returns>
        private static EpsgDatum GetEpsgDatum(object dataRow)
        {
            // A null row yields null rather than an exception; any other object that is not a
            // DataRow throws InvalidCastException at the first cast below.
            if (dataRow == null)
            {
                return null;
            }

            EpsgDatum datum = new EpsgDatum();
            // Each column access throws ArgumentException if the row's table has no column of that
            // name, so the row must come from a query that selects every column read here. A
            // DBNull value becomes an empty string through ToString.
            datum.Name = ((DataRow)dataRow)["DATUM_NAME"].ToString();
            datum.NameScope = ((DataRow)dataRow)["TEXT_DEFINITION"].ToString();
            datum.NamingSystemRemarks = ((DataRow)dataRow)["DESCRIPTION"].ToString();
            datum.NamingSystemName = ((DataRow)dataRow)["NAME"].ToString();
            datum.NamingSystemUrl = ((DataRow)dataRow)["RECORD_SOURCE"].ToString();
            datum.Remarks = ((DataRow)dataRow)["REMARKS"].ToString();
            datum.NameAlias = ((DataRow)dataRow)["ALIAS"].ToString();
            datum.NameAbbreviation = ((DataRow)dataRow)["ABBREVIATION"].ToString();
            datum.NamingSystemChangeId = ((DataRow)dataRow)["CHANGE_ID"].ToString();

            // A DBNull or non-numeric code gives an empty or invalid string, so TryParse returns
            // false and DatumCode keeps its default of 0, which the final check turns into a null
            // result.
            if (int.TryParse(((DataRow)dataRow)["DATUM_CODE"].ToString(), out int epsgCode) == true)
            {
                datum.DatumCode = epsgCode;
            }

            if (int.TryParse(((DataRow)dataRow)["DATUM_TYPE"].ToString(), out int epsgDatumType) == true)
            {
                datum.TypeCode = epsgDatumType;
            }

            if (int.TryParse(((DataRow)dataRow)["ELLIPSOID_CODE"].ToString(), out int ellipsoidCode) == true)
            {
                datum.EllipsoidCode = ellipsoidCode;
            }

            if (int.TryParse(((DataRow)dataRow)["PREDECESSOR_DATUM_CODE"].ToString(), out int predecessorCode) == true)
            {
                datum.PredecessorCode = predecessorCode;
            }

            if (DateTime.TryParse(((DataRow)dataRow)["AREA_OF_USE_CODE"].ToString(), out DateTime areaCode) == true)
            {
                datum.AreaCode = areaCode;
            }

            // bool.TryParse accepts only "True" or "False", ignoring case and surrounding white
            // space; any other stored text, such as "1" or "0", leaves Deprecated at its default.
            if (bool.TryParse(((DataRow)dataRow)["DEPRECATED"].ToString(), out bool deprecated) == true)
            {
                datum.Deprecated = deprecated;
            }

            // The key code decides the result: a DATUM_CODE of "1234" returns the filled datum,
            // while "0", an empty cell or unparsable text all leave 0 and return null, discarding
            // every other field already set.
            return datum.DatumCode == 0 ? null : datum;
        }

        /// <summary>
        ///     Parses a <see cref="DataRow" />.
        /// </summary>
        /// <param name="dataRow">The dataRow to be parsed.</param>
        /// <returns>A new <see cref="EpsgDeprecation" />.</returns>
        private static EpsgDeprecation GetEpsgDeprecation(object dataRow)
        {
            // Null in, null out, as in the datum parser; a non-DataRow object fails at the first
            // cast.
            if (dataRow == null)
            {
                return null;
            }

            // The table name is set in the initializer and the reason right after; both are plain
            // strings and are never checked, so an empty cell gives an empty string.
            EpsgDeprecation deprecation = new EpsgDeprecation { ObjectTableName = ((DataRow)dataRow)["OBJECT_TABLE_NAME"].ToString() };
            deprecation.Reason = ((DataRow)dataRow)["REASON"].ToString();

            if (int.TryParse(((DataRow)dataRow)["OBJECT_CODE"].ToString(), out int epsgCode) == true)
            {
                deprecation.ObjectCode = epsgCode;
            }

            // ACTION is parsed as a double using the current culture, so its decimal and group
            // separators must match that culture; otherwise Action stays 0.
            if (double.TryParse(((DataRow)dataRow)["ACTION"].ToString(), out double action) == true)
            {
                deprecation.Action = action;
            }

            if (int.TryParse(((DataRow)dataRow)["CHANGE_ID"].ToString(), out int supersessionId) == true)
            {
                deprecation.SupersessionId = supersessionId;
            }

            if (int.TryParse(((DataRow)dataRow)["REPLACED_BY"].ToString(), out int changeId) == true)
            {
                deprecation.ReplacedBy = changeId;
            }

            if (DateTime.TryParse(((DataRow)dataRow)["EFFECTIVE_DATE"].ToString(), out DateTime replacedBy) == true)
            {
                deprecation.DeprecateTime = replacedBy;
            }

            // Validity here rests on ObjectCode, so a row with a non-zero object code is returned
            // even when none of the other numbers parsed.
            return deprecation.ObjectCode == 0 ? null : deprecation;
        }

        /// <summary>
        ///     Creates a new <see cref="EpsgSupersession" />.
        /// </summary>
        /// <param name="dataRow">The dataRow to be parsed.</param>
        /// <returns>A new <see cref="EpsgSupersession" />.</returns>
        private static EpsgSupersession GetEpsgSupersession(object dataRow)
        {
            // Null input returns null before any cast.
            if (dataRow == null)
            {
                return null;
            }

            // Text columns are copied first and kept even if empty, since only the identifier
            // decides whether the object is returned.
            EpsgSupersession supersession = new EpsgSupersession { ObjectTableName = ((DataRow)dataRow)["OBJECT_TABLE_NAME"].ToString() };
            supersession.ActionTypeInfo = ((DataRow)dataRow)["SUPERSESSION_TYPE"].ToString();
            supersession.Remarks = ((DataRow)dataRow)["REMARKS"].ToString();

            // SupersessionId is the field the final check uses, so a row whose SUPERSESSION_ID is
            // missing or not an integer yields null.
            if (int.TryParse(((DataRow)dataRow)["SUPERSESSION_ID"].ToString(), out int supersessionId) == true)
            {
                supersession.SupersessionId = supersessionId;
            }

            if (int.TryParse(((DataRow)dataRow)["OBJECT_CODE"].ToString(), out int epsgCode) == true)
            {
                supersession.ObjectCode = epsgCode;
            }

            if (int.TryParse(((DataRow)dataRow)["SUPERSEDED_BY"].ToString(), out int supersededBy) == true)
            {
                supersession.SupersededBy = supersededBy;
            }

            // SUPERSESSION_YEAR must be whole-number text; a decimal value such as "5.0" fails
            // int.TryParse and leaves the year at 0.
            if (int.TryParse(((DataRow)dataRow)["SUPERSESSION_YEAR"].ToString(), out int supersessionYear) == true)
            {
                supersession.SupersessionYear = supersessionYear;
            }

            // For example, SUPERSESSION_ID "17" returns the object with SupersessionId 17, while
            // an empty cell returns null even when OBJECT_CODE parsed.
            return supersession.SupersessionId == 0 ? null : supersession;
        }

        /// <summary>
        ///     Parses the data row into a <see cref="EpsgEllipsoid" />.
        /// </summary>
        /// <param name="dataRow">The datarow to be parsed.</param>
        /// <returns>A new <see cref="EpsgEllipsoid" />.</returns>
        private static EpsgEllipsoid GetEpsgEllipsoid(object dataRow)
        {
            // Null in, null out; the cast below requires a DataRow.
            if (dataRow == null)
            {
                return null;
            }

            EpsgEllipsoid ellipsoid = new EpsgEllipsoid { Name = ((DataRow)dataRow)["ELLIPSOID_NAME"].ToString() };
            ellipsoid.NameRemarks = ((DataRow)dataRow)["REMARKS"].ToString();
            ellipsoid.NameAlias = ((DataRow)dataRow)["ALIAS"].ToString();
            ellipsoid.NameAbbreviation = ((DataRow)dataRow)["ABBREVIATION"].ToString();
            ellipsoid.ChangeId = ((DataRow)dataRow)["CHANGE_ID"].ToString();

            // EllipsoidCode is the key the final check tests.
            if (int.TryParse(((DataRow)dataRow)["ELLIPSOID_CODE"].ToString(), out int epsgCode) == true)
            {
                ellipsoid.EllipsoidCode = epsgCode;
            }

            // The axis lengths and inverse flattening are parsed as doubles with the current
            // culture; in a culture that uses the comma as decimal separator and the period for
            // grouping, text such as "298.25" is read as 29825, and unparsable text leaves the
            // property at 0.0.
            if (double.TryParse(((DataRow)dataRow)["SEMI_MAJOR_AXIS"].ToString(), out double semiMajorAxis) == true)
            {
                ellipsoid.SemiMajorAxis = semiMajorAxis;
            }

            if (int.TryParse(((DataRow)dataRow)["UOM_CODE"].ToString(), out int uomCode) == true)
            {
                ellipsoid.UomCode = uomCode;
            }

            if (double.TryParse(((DataRow)dataRow)["INV_FLATTENING"].ToString(), out double invFlattening) == true)
            {
                ellipsoid.InvFlattening = invFlattening;
            }

            if (double.TryParse(((DataRow)dataRow)["SEMI_MINOR_AXIS"].ToString(), out double semiMinorAxis) == true)
            {
                ellipsoid.SemiMinorAxis = semiMinorAxis;
            }

            // SEMI_MINOR_AXIS_DEF follows the same bool rules as DEPRECATED: only true or false
            // text sets it.
            if (bool.TryParse(((DataRow)dataRow)["SEMI_MINOR_AXIS_DEF"].ToString(), out bool semiMinorAxisDefined) == true)
            {
                ellipsoid.SemiMinorAxisDefined = semiMinorAxisDefined;
            }

            if (DateTime.TryParse(((DataRow)dataRow)["CHANGE_ID"].ToString(), out DateTime revisionDate) == true)
            {
                ellipsoid.RevisionDate = revisionDate;
            }

            if (bool.TryParse(((DataRow)dataRow)["DEPRECATED"].ToString(), out bool deprecated) == true)
            {
                ellipsoid.Deprecated = deprecated;
            }

            // An ellipsoid without a parsable non-zero ELLIPSOID_CODE is dropped even if its axes
            // were read.
            return ellipsoid.EllipsoidCode == 0 ? null : ellipsoid;
        }

        /// <summary>
        ///     Creates a new <see cref="EpsgNamingSystem" />.
        /// </summary>
        /// <param name="dataRow">The data to be parsed.</param>
        /// <returns>A new <see cref="EpsgNamingSystem" />.</returns>
        private static EpsgNamingSystem GetEpsgNamingSystem(object dataRow)
        {
            // Null input gives null.
            if (dataRow == null)
            {
                return null;
            }

            // NamingSystemName comes from NAME, the same column GetEpsgDatum copies into its own
            // NamingSystemName.
            EpsgNamingSystem namingSystem = new EpsgNamingSystem { NamingSystemName = ((DataRow)dataRow)["NAME"].ToString() };
            namingSystem.Source = ((DataRow)dataRow)["SOURCE"].ToString();
            namingSystem.NamingSystemUrl = ((DataRow)dataRow)["RECORD_SOURCE"].ToString();
            namingSystem.NameAbbreviation = ((DataRow)dataRow)["ABBREVIATION"].ToString();
            namingSystem.ChangeId = ((DataRow)dataRow)["CHANGE_ID"].ToString();

            // NamingSystemCode is the only field the final check uses.
            if (int.TryParse(((DataRow)dataRow)["NAMING_SYSTEM_CODE"].ToString(), out int namingSystemCode) == true)
            {
                namingSystem.NamingSystemCode = namingSystemCode;
            }

            if (DateTime.TryParse(((DataRow)dataRow)["CHANGE_ID"].ToString(), out DateTime revisionDate) == true)
            {
                namingSystem.RevisionDate = revisionDate;
            }

            if (bool.TryParse(((DataRow)dataRow)["DEPRECATED"].ToString(), out bool deprecated) == true)
            {
                namingSystem.Deprecated = deprecated;
            }

            // The test is written as != 0, but it has the same outcome as the == 0 form in the
            // other methods: a code of 0 returns null.
            return namingSystem.NamingSystemCode != 0 ? namingSystem : null;
        }

        /// <summary>
        ///     Parses a <see cref="DataRow" />.
        /// </summary>
        /// <param name="dataRow">The row to be parsed.</param>
        /// <returns>A new <see cref="EpsgPrimeMeridian" />.</returns>
        private static EpsgPrimeMeridian GetEpsgPrimeMeridian(object dataRow)
        {
            // Null input gives null.
            if (dataRow == null)
            {
                return null;
            }

            // Name, remark, alias, abbreviation and change id are plain text copies; DBNull cells
            // become empty strings.
            EpsgPrimeMeridian meridian = new EpsgPrimeMeridian { Name = ((DataRow)dataRow)["PRIME_MERIDIAN_NAME"].ToString() };
            meridian.NameRemark = ((DataRow)dataRow)["REMARKS"].ToString();
            meridian.NameAlias = ((DataRow)dataRow)["ALIAS"].ToString();
            meridian.NameAbbreviation = ((DataRow)dataRow)["ABBREVIATION"].ToString();
            meridian.ChangeId = ((DataRow)dataRow)["CHANGE_ID"].ToString();

            if (int.TryParse(((DataRow)dataRow)["PRIME_MERIDIAN_CODE"].ToString(), out int epsgCode) == true)
            {
                meridian.PrimeMeridianCode = epsgCode;
            }

            // GREENWICH_LONGITUDE is parsed as a double in the current culture; a stored "0"
            // parses to 0.0, which cannot be told apart from a failed parse, since both leave the
            // property at 0.
            if (double.TryParse(((DataRow)dataRow)["GREENWICH_LONGITUDE"].ToString(), out double greenwichLongitude) == true)
            {
                meridian.GreenwichLongitude = greenwichLongitude;
            }

            if (int.TryParse(((DataRow)dataRow)["UOM_CODE"].ToString(), out int uomCode) == true)
            {
                meridian.UomCode = uomCode;
            }

            if (DateTime.TryParse(((DataRow)dataRow)["CHANGE_ID"].ToString(), out DateTime revisionDate) == true)
            {
                meridian.RevisionDate = revisionDate;
            }

            if (bool.TryParse(((DataRow)dataRow)["DEPRECATED"].ToString(), out bool deprecated) == true)
            {
                meridian.Deprecated = deprecated;
            }

            // PrimeMeridianCode must be non-zero for the meridian to be returned.
            return meridian.PrimeMeridianCode == 0 ? null : meridian;
        }

        /// <summary>
        ///     Parses a <see cref="DataRow" />.
        /// </summary>
        /// <param name="dataRow">The row to be parsed.</param>
        /// <returns>A new <see cref="EpsgUnitOfMeasure" />.</returns>
        private static EpsgUnitOfMeasure GetEpsgUnitOfMeasure(object dataRow)
        {
            // Null input gives null.
            if (dataRow == null)
            {
                return null;
            }

            // The unit name goes in through the initializer; the other text columns follow and are
            // kept even when empty.
            EpsgUnitOfMeasure uom = new EpsgUnitOfMeasure { UnitOfMeasureName = ((DataRow)dataRow)["UNIT_OF_MEAS_NAME"].ToString() };
            uom.UnitOfMeasureAlias = ((DataRow)dataRow)["ALIAS"].ToString();
            uom.Remarks = ((DataRow)dataRow)["REMARKS"].ToString();
            uom.TypeOfUnits = ((DataRow)dataRow)["AREA_OF_USE_CODE"].ToString();
            uom.UnitOfMeasureAbbreviation = ((DataRow)dataRow)["ABBREVIATION"].ToString();
            uom.ChangeId = ((DataRow)dataRow)["CHANGE_ID"].ToString();

            if (int.TryParse(((DataRow)dataRow)["UOM_CODE"].ToString(), out int uomCode) == true)
            {
                uom.UomCode = uomCode;
            }

            // TARGET_UOM_CODE is parsed like UOM_CODE, but when it fails TargetUomCode stays 0
            // without being checked, so the unit is still returned.
            if (int.TryParse(((DataRow)dataRow)["TARGET_UOM_CODE"].ToString(), out int targetUomCode) == true)
            {
                uom.TargetUomCode = targetUomCode;
            }

            // FACTOR_A and FACTOR_B are doubles in the current culture; an empty cell leaves a
            // factor at 0.0, so a caller cannot tell a missing factor from a stored zero.
            if (double.TryParse(((DataRow)dataRow)["FACTOR_A"].ToString(), out double factorA) == true)
            {
                uom.FactorA = factorA;
            }

            if (double.TryParse(((DataRow)dataRow)["FACTOR_B"].ToString(), out double factorB) == true)
            {
                uom.FactorB = factorB;
            }

            if (DateTime.TryParse(((DataRow)dataRow)["CHANGE_ID"].ToString(), out DateTime revisionDate) == true)
            {
                uom.RevisionDate = revisionDate;
            }

            if (bool.TryParse(((DataRow)dataRow)["DEPRECATED"].ToString(), out bool deprecated) == true)
            {
                uom.Deprecated = deprecated;
            }

            // For example, UOM_CODE "42" returns the unit with UomCode 42; an empty or non-integer
            // code returns null.
            return uom.UomCode != 0 ? uom : null;
        }
    }
}
