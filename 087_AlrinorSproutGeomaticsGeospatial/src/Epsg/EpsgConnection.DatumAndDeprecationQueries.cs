/*
 * Looks up EPSG coordinate systems, datums, deprecation records and ellipsoids through the
 * oleDbConnection field, returning null when that field is null or nothing matches. The
 * whole-table methods fill a dictionary field on their first successful call and hand back that
 * same instance on later calls. The single-code methods check the matching dictionary first, then
 * fall back to a one-row parameterized query. Each query result is read into a DataSet with
 * invariant locale, and a DataRow overload of the same method name turns each row into the
 * returned object. The coordinate system and datum queries leave out codes listed in the
 * Deprecation table, while the single-datum lookup and the deprecation and ellipsoid listings
 * apply no such filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// Provides functionality to query the EPSG database
    /// </summary>
    public sealed partial class EpsgConnection : IDisposable 
    {
        #region Get

        /// <summary>
        /// Returns a coordinate system by code, or null when the code is absent or deprecated, or
        /// when no connection is set. The epsgCoordinateSystems cache is only read here, so a row
        /// loaded from the database is not added to it.
        /// </summary>
        public EpsgCoordinateSystem GetEpsgCoordinateSystem(int coordSysCode)
        {
          
            if (epsgCoordinateSystems != null)
            {
                EpsgCoordinateSystem item;
                if (epsgCoordinateSystems.TryGetValue(coordSysCode, out item))
                {
                    return item;
                }
            }

            if (oleDbConnection == null) return null;
            // Formatting yields "WHERE Coordinate_System_Code=?". OLE DB binds "?" placeholders by
            // position, so the name passed to AddWithValue is only a label and exactly one
            // parameter must be added per placeholder. The NOT EXISTS clause drops any code listed
            // in Deprecation under the Coordinate_System table, so a deprecated code that exists
            // in the table still yields null.
            using (OleDbCommand OleDbCommand = new OleDbCommand(string.Format(CultureInfo.InvariantCulture,

                " SELECT Coordinate_System_Code FROM Coordinate_System CS " +
                " WHERE {0}={1}" +
                " AND ( NOT EXISTS ( SELECT * FROM Deprecation D WHERE D.Deprecated_Code = CS.Coordinate_System_Code AND D.Deprecated_Table = N'Coordinate_System') )",
                "Coordinate_System_Code", "?")))
            {

                OleDbCommand.Parameters.AddWithValue("Coordinate_System_Code", coordSysCode);
                OleDbCommand.Connection = oleDbConnection;

                using (DataSet dataset = new DataSet())
                {
                    try
                    {
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(OleDbCommand))
                        {
                            // Invariant locale keeps the DataSet's string comparison and
                            // formatting independent of the machine's culture.
                            dataset.Locale = CultureInfo.InvariantCulture;
                            dataAdapter.Fill(dataset);

                            if (dataset.Tables.Count == 0)
                                return null;

                            DataTable tbl = dataset.Tables[0];
                            if (tbl == null || tbl.Rows.Count == 0)
                                return null;

                            // Only the Coordinate_System_Code column is selected, so the row
                            // overload receives a row that carries just that column.
                            EpsgCoordinateSystem cs = GetEpsgCoordinateSystem(tbl.Rows[0]);

                            if (cs != null)
                                return cs;
                        }
                    }
                    finally
                    {
                        OleDbCommand.Dispose();
                    }
                }
            }
            // Reached when the row overload returns null.
            return null;
        }
        /// <summary>
        /// Loads every non-deprecated datum once and returns the cached dictionary on later calls;
        /// GetEpsgDatum(int) also reads this cache. It returns null when no connection is set or
        /// the query finds no rows, and in that case epsgDatums stays null so the next call queries
        /// again.
        /// </summary>
        public IDictionary<int, EpsgDatum> GetEpsgDatum()
        {

            if (epsgDatums != null) return epsgDatums;
            if (oleDbConnection == null) return null;

            using (DataSet dataset = new DataSet())
            {
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(

                    $" SELECT Datum_Code FROM Datum WHERE NOT EXISTS (SELECT * FROM Deprecation D WHERE D.Deprecated_Code = Datum_Code AND D.Deprecated_Table = N'Datum') ORDER BY Datum_Code", oleDbConnection))
                {
                    dataset.Locale = CultureInfo.InvariantCulture;
                    // Fill returns the number of rows added, so zero means the table holds no
                    // non-deprecated datum.
                    int itemsFound = dataAdapter.Fill(dataset);

                    if (itemsFound == 0)
                        return null;

                    if (dataset.Tables.Count == 0)
                        return null;

                    DataTable tbl = dataset.Tables[0];

                    // Keys come from each built datum's DatumCode, not from the row. Rows whose
                    // overload returns null are skipped, and Add throws ArgumentException if two
                    // rows produce the same code.
                    epsgDatums = new Dictionary<int, EpsgDatum>();
                    foreach (DataRow row in tbl.Rows)
                    {
                        EpsgDatum datum = GetEpsgDatum(row);
                        if (datum != null)
                            epsgDatums.Add (datum.DatumCode, datum);
                    }
                }
                return epsgDatums;
            }
        }
        /// <summary>
        /// Checks the datum cache first, then queries by code. Unlike the listing query, this
        /// SELECT * has no deprecation filter, so a deprecated datum can be returned when the cache
        /// does not hold it. A Fill count of zero, or no table, gives null.
        /// </summary>
        public EpsgDatum GetEpsgDatum(int datumCode)
        {
            if (epsgDatums != null)
            {
                EpsgDatum result;
                if (epsgDatums.TryGetValue(datumCode, out result))
                {
                    return result;
                }
            }

            if (oleDbConnection == null) return null;
            using (OleDbCommand OleDbCommand = new OleDbCommand(string.Format(CultureInfo.InvariantCulture,

                "SELECT * FROM Datum WHERE {0}={1}", "Datum_Code", "?")))
            {

                OleDbCommand.Parameters.AddWithValue("Datum_Code", datumCode);
                OleDbCommand.Connection = oleDbConnection;

                using (DataSet DataSet = new DataSet())
                {
                    try
                    {
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(OleDbCommand))
                        {
                            DataSet.Locale = CultureInfo.InvariantCulture;
                            if (dataAdapter.Fill(DataSet) == 0)
                                return null;

                            if (DataSet.Tables.Count == 0)
                                return null;

                            DataTable dataTable = DataSet.Tables[0];

                            if (dataTable == null)
                                return null;

                            // A nonzero Fill count means Rows[0] exists. If several rows share the
                            // code, only the first one is used.
                            return GetEpsgDatum(dataTable.Rows[0]);
                        }
                    }
                    finally
                    {
                        OleDbCommand.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same caching pattern as GetEpsgDatum(), but reads every Deprecation row with
        /// no filter and keys the dictionary by DeprecationId. It returns null and leaves the cache
        /// null when the table has no rows.
        /// </summary>
        public IDictionary<int, EpsgDeprecation> GetEpsgDeprecation()
        {
            if (epsgDeprecations != null) return epsgDeprecations;
            if (oleDbConnection == null) return null;

            using (DataSet dataset = new DataSet())
            {
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT Deprecation_ID FROM Deprecation ORDER BY Deprecation_ID", oleDbConnection))
                {
                    dataset.Locale = CultureInfo.InvariantCulture;
                    int itemsFound = dataAdapter.Fill(dataset);

                    if (itemsFound == 0)
                        return null;

                    if (dataset.Tables.Count == 0)
                        return null;

                    DataTable tbl = dataset.Tables[0];

                    epsgDeprecations = new Dictionary<int, EpsgDeprecation>();
                    foreach (DataRow row in tbl.Rows)
                    {
                        EpsgDeprecation deprecation = GetEpsgDeprecation(row);
                        if (deprecation != null)
                            epsgDeprecations.Add(deprecation.DeprecationId, deprecation);
                    }
                }
                return epsgDeprecations;
            }
        }
        /// <summary>
        /// A cache hit returns the stored record. Otherwise it queries Deprecation_ID=? with one
        /// positional parameter and builds the record from the first row, returning null when
        /// nothing matches or no connection is set.
        /// </summary>
        public EpsgDeprecation GetEpsgDeprecation(int deprecationId)
        {
            if (epsgDeprecations != null)
            {
                EpsgDeprecation result;
                if (epsgDeprecations.TryGetValue(deprecationId, out result))
                {
                    return result;
                }
            }

            if (oleDbConnection == null) return null;
            using (OleDbCommand OleDbCommand = new OleDbCommand(string.Format(CultureInfo.InvariantCulture,
                "SELECT * FROM Deprecation WHERE {0}={1}", "Deprecation_ID", "?")))
            {

                OleDbCommand.Parameters.AddWithValue("Deprecation_ID", deprecationId);
                OleDbCommand.Connection = oleDbConnection;

                using (DataSet DataSet = new DataSet())
                {
                    try
                    {
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(OleDbCommand))
                        {
                            DataSet.Locale = CultureInfo.InvariantCulture;
                            if (dataAdapter.Fill(DataSet) == 0)
                                return null;

                            if (DataSet.Tables.Count == 0)
                                return null;

                            DataTable dataTable = DataSet.Tables[0];

                            if (dataTable == null)
                                return null;

                            return GetEpsgDeprecation(dataTable.Rows[0]);
                        }
                    }
                    finally
                    {
                        OleDbCommand.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Builds the ellipsoid dictionary on the first call, reading rows in Ellipsoid_Code order
        /// and keying each by its EllipsoidCode. Unlike datums, no deprecation filter applies, so
        /// every Ellipsoid row is passed to the row overload.
        /// </summary>
        public IDictionary<int, EpsgEllipsoid> GetEpsgEllipsoid()
        {
            if (epsgEllipsoids != null) return epsgEllipsoids;
            if (oleDbConnection == null) return null;

            using (DataSet dataset = new DataSet())
            {
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT Ellipsoid_Code FROM Ellipsoid ORDER BY Ellipsoid_Code", oleDbConnection))
                {
                    dataset.Locale = CultureInfo.InvariantCulture;
                    int itemsFound = dataAdapter.Fill(dataset);

                    if (itemsFound == 0)
                        return null;

                    if (dataset.Tables.Count == 0)
                        return null;

                    DataTable tbl = dataset.Tables[0];

                    epsgEllipsoids = new Dictionary<int, EpsgEllipsoid>();
                    foreach (DataRow row in tbl.Rows)
                    {
                        EpsgEllipsoid ellipsoid = GetEpsgEllipsoid(row);
                        if (ellipsoid != null)
                            epsgEllipsoids.Add(ellipsoid.EllipsoidCode, ellipsoid);
                    }
                }
                return epsgEllipsoids;
            }
        }

        #endregion


    }
}
