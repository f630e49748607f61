/*
 * Turns rows of the EPSG tables into record objects. Each Get method checks that it was given a
 * DataRow and returns null otherwise. It then fills one object by reading named columns through
 * GetValue and the To helpers. The helpers parse each value's text and fall back to a fixed
 * default (0, NaN, false or the default DateTime), so a cell whose text does not parse gives that
 * default rather than an exception. Text columns are taken as the ToString text of the value.
 */
using System;
using System.Data;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The records of the EPSG tables that no other piece turns rows into.
    /// </summary>
    public sealed partial class EpsgConnection
    {
        /// <summary>
        /// Parses with the current culture and integer style, so 4326 gives 4326, while 12.5 or
        /// text that is not a number gives 0. A result of 0 therefore cannot be told apart from a
        /// stored 0.
        /// </summary>
        private static int ToInt(object dataRow, string columnName)
        {
            return int.TryParse(GetValue(dataRow, columnName).ToString(), out int value) ? value : 0;
        }

        /// <summary>
        /// Uses the invariant culture with Float style: 0.9996 and 1.5E3 parse, but 0,9996 or 1,000
        /// give NaN. NaN never equals itself, so callers must test the result with double.IsNaN
        /// rather than with ==.
        /// </summary>
        private static double ToDouble(object dataRow, string columnName)
        {
            return double.TryParse(GetValue(dataRow, columnName).ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value) ? value : double.NaN;
        }

        /// <summary>
        /// Returns true only for 1 or any casing of True; 0, -1, yes and any other text give false.
        /// </summary>
        private static bool ToBool(object dataRow, string columnName)
        {
            var text = GetValue(dataRow, columnName).ToString();
            return text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Parses with the invariant culture, and text that does not parse gives default(DateTime),
        /// the earliest DateTime value.
        /// </summary>
        private static DateTime ToDate(object dataRow, string columnName)
        {
            return DateTime.TryParse(GetValue(dataRow, columnName).ToString(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime value) ? value : default(DateTime);
        }

        /// <summary>
        /// Builds an axis record: the orientation and abbreviation stay as text, and the codes and
        /// the axis order go through ToInt.
        /// </summary>
        private EpsgCoordinateAxis GetEpsgCoordinateAxis(object dataRow)
        {
            // A null argument is not a DataRow either, so it also returns null rather than
            // throwing; the other Get methods share this check.
            return dataRow is DataRow
                ? new EpsgCoordinateAxis
                {
                    CoordAxisCode = ToInt(dataRow, "COORD_AXIS_CODE"),
                    CoordSysCode = ToInt(dataRow, "COORD_SYS_CODE"),
                    CoordAxisNameCode = ToInt(dataRow, "COORD_AXIS_NAME_CODE"),
                    CoordAxisOrientation = GetValue(dataRow, "COORD_AXIS_ORIENTATION").ToString(),
                    CoordAxisAbbreviation = GetValue(dataRow, "COORD_AXIS_ABBREVIATION").ToString(),
                    UomCode = ToInt(dataRow, "UOM_CODE"),
                    CoordAxisOrder = ToInt(dataRow, "COORD_AXIS_ORDER")
                }
                : null;
        }

        /// <summary>
        /// REVISION_DATE goes through ToDate and DEPRECATED through ToBool, so a deprecated flag
        /// stored as 1 or True reads as true.
        /// </summary>
        private EpsgCoordinateAxisName GetEpsgCoordinateAxisName(object dataRow)
        {
            return dataRow is DataRow
                ? new EpsgCoordinateAxisName
                {
                    CoordAxisNameCode = ToInt(dataRow, "COORD_AXIS_NAME_CODE"),
                    CoordAxisName = GetValue(dataRow, "COORD_AXIS_NAME").ToString(),
                    Description = GetValue(dataRow, "DESCRIPTION").ToString(),
                    Remarks = GetValue(dataRow, "REMARKS").ToString(),
                    InformationSource = GetValue(dataRow, "INFORMATION_SOURCE").ToString(),
                    DataSource = GetValue(dataRow, "DATA_SOURCE").ToString(),
                    RevisionDate = ToDate(dataRow, "REVISION_DATE"),
                    ChangeId = GetValue(dataRow, "CHANGE_ID").ToString(),
                    Deprecated = ToBool(dataRow, "DEPRECATED")
                }
                : null;
        }

        /// <summary>
        /// Maps the widest row here. The link codes, such as SOURCE_GEOGCRS_CODE,
        /// PROJECTION_CONV_CODE and the two CMPD codes, read as 0 whenever their text is not an
        /// integer.
        /// </summary>
        private EpsgCoordinateReferenceSystem GetEpsgCoordinateReferenceSystem(object dataRow)
        {
            return dataRow is DataRow
                ? new EpsgCoordinateReferenceSystem
                {
                    CoordRefSysCode = ToInt(dataRow, "COORD_REF_SYS_CODE"),
                    CoordRefSysName = GetValue(dataRow, "COORD_REF_SYS_NAME").ToString(),
                    AreaOfUseCode = ToInt(dataRow, "AREA_OF_USE_CODE"),
                    CrsScope = GetValue(dataRow, "CRS_SCOPE").ToString(),
                    CoordRefSysKind = GetValue(dataRow, "COORD_REF_SYS_KIND").ToString(),
                    CoordSysCode = ToInt(dataRow, "COORD_SYS_CODE"),
                    DatumCode = ToInt(dataRow, "DATUM_CODE"),
                    SourceGeogcrsCode = ToInt(dataRow, "SOURCE_GEOGCRS_CODE"),
                    ProjectionConvCode = ToInt(dataRow, "PROJECTION_CONV_CODE"),
                    CmpdHorizcrsCode = ToInt(dataRow, "CMPD_HORIZCRS_CODE"),
                    CmpdVertcrsCode = ToInt(dataRow, "CMPD_VERTCRS_CODE"),
                    Remarks = GetValue(dataRow, "REMARKS").ToString(),
                    InformationSource = GetValue(dataRow, "INFORMATION_SOURCE").ToString(),
                    DataSource = GetValue(dataRow, "DATA_SOURCE").ToString(),
                    RevisionDate = ToDate(dataRow, "REVISION_DATE"),
                    ChangeId = GetValue(dataRow, "CHANGE_ID").ToString(),
                    ShowCrs = ToBool(dataRow, "SHOW_CRS"),
                    Deprecated = ToBool(dataRow, "DEPRECATED")
                }
                : null;
        }

        /// <summary>
        /// DIMENSION comes out as 0 when its text does not parse.
        /// </summary>
        private EpsgCoordinateSystem GetEpsgCoordinateSystem(object dataRow)
        {
            return dataRow is DataRow
                ? new EpsgCoordinateSystem
                {
                    CoordSysCode = ToInt(dataRow, "COORD_SYS_CODE"),
                    CoordSysName = GetValue(dataRow, "COORD_SYS_NAME").ToString(),
                    CoordSysType = GetValue(dataRow, "COORD_SYS_TYPE").ToString(),
                    Dimension = ToInt(dataRow, "DIMENSION"),
                    Remarks = GetValue(dataRow, "REMARKS").ToString(),
                    InformationSource = GetValue(dataRow, "INFORMATION_SOURCE").ToString(),
                    DataSource = GetValue(dataRow, "DATA_SOURCE").ToString(),
                    RevisionDate = ToDate(dataRow, "REVISION_DATE"),
                    ChangeId = GetValue(dataRow, "CHANGE_ID").ToString(),
                    Deprecated = ToBool(dataRow, "DEPRECATED")
                }
                : null;
        }

        private EpsgCoordOperationParamValue GetEpsgCoordOperationParamValue(object dataRow)
        {
            return dataRow is DataRow
                ? new EpsgCoordOperationParamValue
                {
                    CoordOpCode = ToInt(dataRow, "COORD_OP_CODE"),
                    CoordOpMethodCode = ToInt(dataRow, "COORD_OP_METHOD_CODE"),
                    ParameterCode = ToInt(dataRow, "PARAMETER_CODE"),
                    ParameterValue = ToDouble(dataRow, "PARAMETER_VALUE"),
                    ParamValueFileRef = GetValue(dataRow, "PARAM_VALUE_FILE_REF").ToString(),
                    UomCode = ToInt(dataRow, "UOM_CODE")
                }
                : null;
        }

        /// <summary>
        /// The two code columns are named by constants of EpsgCoordOperationPath, which are passed
        /// whole as column names, so they must match the table's columns exactly. OP_PATH_STEP is
        /// read through ToInt like the codes.
        /// </summary>
        private EpsgCoordOperationPath GetEpsgCoordOperationPath(object dataRow)
        {
            return dataRow is DataRow
                ? new EpsgCoordOperationPath
                {
                    ConcatOperationCode = ToInt(dataRow, EpsgCoordOperationPath.ConcatOperationCodeFieldNamePrefix),
                    SingleOperationCode = ToInt(dataRow, EpsgCoordOperationPath.SingleOperationCodeFieldNamePrefix),
                    OpPathStep = ToInt(dataRow, "OP_PATH_STEP")
                }
                : null;
        }
    }
}
