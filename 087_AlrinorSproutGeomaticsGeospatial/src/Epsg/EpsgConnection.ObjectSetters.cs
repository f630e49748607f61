/*
 * Static accessors each cast an object-typed target to one EPSG record class and either write one
 * property from a typed value or read back a key code. One more helper closes a DbConnection that
 * is passed as object. Because every target is typed as object, setters for different record
 * classes that take the same value type share one signature, such as (object, int). The cast is
 * the only type check. The accessors hold no state, so they can be called in any order. A target
 * of the wrong class throws InvalidCastException, and a null target throws NullReferenceException.
 */
using System;
using System.Linq.Expressions;

using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgConnection : IDisposable
    {
        /// <summary>
        /// Setters for value types receive the value already typed, so no conversion or null
        /// handling happens here. Passing 7 stores 7 unchanged.
        /// </summary>
        internal static void SetNamingSystemCode(object target, int value)
        {
            ((EpsgNamingSystem)target).NamingSystemCode = value;
        }

        /// <summary>
        /// The DateTime is stored exactly as given, including its Kind. It is not converted to
        /// another time zone or cut down to a date.
        /// </summary>
        internal static void SetNamingSystemRevisionDate(object target, DateTime value)
        {
            ((EpsgNamingSystem)target).RevisionDate = value;
        }

        /// <summary>
        /// Setters for strings take object and cast it. A null value stores null and a string is
        /// stored as it is. Any other type, DBNull.Value included, throws InvalidCastException
        /// before the property is touched. Every setter below that takes object follows the same
        /// rule.
        /// </summary>
        internal static void SetPrimeMeridianName(object target, object value)
        {
            ((EpsgPrimeMeridian)target).PrimeMeridianName = (string)value;
        }

        internal static void SetPrimeMeridianRemarks(object target, object value)
        {
            ((EpsgPrimeMeridian)target).Remarks = (string)value;
        }

        internal static void SetPrimeMeridianInformationSource(object target, object value)
        {
            ((EpsgPrimeMeridian)target).InformationSource = (string)value;
        }

        internal static void SetPrimeMeridianDataSource(object target, object value)
        {
            ((EpsgPrimeMeridian)target).DataSource = (string)value;
        }

        internal static void SetPrimeMeridianChangeId(object target, object value)
        {
            ((EpsgPrimeMeridian)target).ChangeId = (string)value;
        }

        internal static void SetPrimeMeridianCode(object target, int value)
        {
            ((EpsgPrimeMeridian)target).PrimeMeridianCode = value;
        }

        /// <summary>
        /// The double is stored without rounding or conversion, and NaN or infinity pass through
        /// unchanged.
        /// </summary>
        internal static void SetPrimeMeridianGreenwichLongitude(object target, double value)
        {
            ((EpsgPrimeMeridian)target).GreenwichLongitude = value;
        }

        internal static void SetPrimeMeridianUomCode(object target, int value)
        {
            ((EpsgPrimeMeridian)target).UomCode = value;
        }

        internal static void SetPrimeMeridianRevisionDate(object target, DateTime value)
        {
            ((EpsgPrimeMeridian)target).RevisionDate = value;
        }

        /// <summary>
        /// The parameter is a plain bool, so any flag read from storage must already be converted
        /// before this call; nothing is parsed here.
        /// </summary>
        internal static void SetPrimeMeridianDeprecated(object target, bool value)
        {
            ((EpsgPrimeMeridian)target).Deprecated = value;
        }

        /// <summary>
        /// Reads back the key written by SetPrimeMeridianCode. If that setter was never called, the
        /// result is whatever the object held when it was created.
        /// </summary>
        internal static int GetPrimeMeridianCode(object target)
        {
            return ((EpsgPrimeMeridian)target).PrimeMeridianCode;
        }

        internal static void SetSupersessionType(object target, object value)
        {
            ((EpsgSupersession)target).SupersessionType = (string)value;
        }

        internal static void SetSupersessionRemarks(object target, object value)
        {
            ((EpsgSupersession)target).Remarks = (string)value;
        }

        internal static void SetSupersessionObjectCode(object target, int value)
        {
            ((EpsgSupersession)target).ObjectCode = value;
        }

        internal static void SetSupersessionSupersededBy(object target, int value)
        {
            ((EpsgSupersession)target).SupersededBy = value;
        }

        internal static void SetSupersessionYear(object target, int value)
        {
            ((EpsgSupersession)target).SupersessionYear = value;
        }

        /// <summary>
        /// Returns SupersessionId. None of the setters here write that property, so its value
        /// depends only on how the EpsgSupersession was built.
        /// </summary>
        internal static int GetSupersessionId(object target)
        {
            return ((EpsgSupersession)target).SupersessionId;
        }

        internal static void SetUnitOfMeasureName(object target, object value)
        {
            ((EpsgUnitOfMeasure)target).UnitOfMeasName = (string)value;
        }

        internal static void SetUnitOfMeasureType(object target, object value)
        {
            ((EpsgUnitOfMeasure)target).UnitOfMeasType = (string)value;
        }

        internal static void SetUnitOfMeasureRemarks(object target, object value)
        {
            ((EpsgUnitOfMeasure)target).Remarks = (string)value;
        }

        internal static void SetUnitOfMeasureInformationSource(object target, object value)
        {
            ((EpsgUnitOfMeasure)target).InformationSource = (string)value;
        }

        internal static void SetUnitOfMeasureDataSource(object target, object value)
        {
            ((EpsgUnitOfMeasure)target).DataSource = (string)value;
        }

        internal static void SetUnitOfMeasureUomCode(object target, int value)
        {
            ((EpsgUnitOfMeasure)target).UomCode = value;
        }

        /// <summary>
        /// TargetUomCode is a separate int from UomCode. Nothing here checks that it matches an
        /// existing unit or that it differs from UomCode.
        /// </summary>
        internal static void SetUnitOfMeasureTargetUomCode(object target, int value)
        {
            ((EpsgUnitOfMeasure)target).TargetUomCode = value;
        }

        internal static void SetUnitOfMeasureFactorB(object target, double value)
        {
            ((EpsgUnitOfMeasure)target).FactorB = value;
        }

        internal static void SetUnitOfMeasureFactorC(object target, double value)
        {
            ((EpsgUnitOfMeasure)target).FactorC = value;
        }

        internal static void SetUnitOfMeasureRevisionDate(object target, DateTime value)
        {
            ((EpsgUnitOfMeasure)target).RevisionDate = value;
        }

        internal static void SetUnitOfMeasureDeprecated(object target, bool value)
        {
            ((EpsgUnitOfMeasure)target).Deprecated = value;
        }

        internal static int GetUnitOfMeasureUomCode(object target)
        {
            return ((EpsgUnitOfMeasure)target).UomCode;
        }

        internal static void SetVersionHistoryRemarks(object target, object value)
        {
            ((EpsgVersionHistory)target).VersionRemarks = (string)value;
        }

        /// <summary>
        /// Follows the same cast rule for strings. SupercededBy and Supercedes are stored as
        /// strings, unlike the int code setters above.
        /// </summary>
        internal static void SetVersionHistorySupercededBy(object target, object value)
        {
            ((EpsgVersionHistory)target).SupercededBy = (string)value;
        }

        internal static void SetVersionHistorySupercedes(object target, object value)
        {
            ((EpsgVersionHistory)target).Supercedes = (string)value;
        }

        internal static void SetVersionHistoryCode(object target, int value)
        {
            ((EpsgVersionHistory)target).VersionHistoryCode = value;
        }

        internal static int GetVersionHistoryCode(object target)
        {
            return ((EpsgVersionHistory)target).VersionHistoryCode;
        }

        /// <summary>
        /// Casts to DbConnection, the common ADO.NET base class, so a connection from any provider
        /// can be closed through this one object-typed call. An object that does not derive from
        /// DbConnection throws InvalidCastException.
        /// </summary>
        internal static void CloseConnection(object connection)
        {
            ((global::System.Data.Common.DbConnection)connection).Close();
        }
    }
}
