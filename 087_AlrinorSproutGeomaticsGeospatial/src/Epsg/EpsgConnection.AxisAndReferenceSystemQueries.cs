/*
 * Reads EPSG coordinate axes, axis names, coordinate reference systems and coordinate systems
 * through the shared oleDbConnection, with dictionary fields as in-memory caches. The bulk getters
 * run a select-all query on their first successful call, store every converted row in a dictionary
 * keyed by code, and return that same dictionary afterwards. The by-code getters look in the
 * matching dictionary first and, on a miss, run a parameterized single-record query and convert
 * its first row, without adding the result to any cache. Both paths return null when the
 * connection field is null, when the query yields no rows or when no table comes back. Loading a
 * bulk collection first lets later by-code lookups of the same kind be answered from memory.
 */
using Alrinor.Sprout.Geomatics.Geospatial.Epsg;


namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Globalization;

    public sealed partial class EpsgConnection : IDisposable
    {
        #region Public methods

        /// <summary>
        /// Returns the axis for coordAxisCode from the epsgCoordinateAxises cache if it is present
        /// there, otherwise from a single-row database query; a result fetched from the database is
        /// not put into the cache.
        /// </summary>
        public EpsgCoordinateAxis GetEpsgCoordinateAxis(int coordAxisCode)
        {
            // A null cache only means nothing is loaded yet, so the lookup falls through to the
            // database rather than failing.
            if (epsgCoordinateAxises != null)
            {
                if (epsgCoordinateAxises.TryGetValue(coordAxisCode, out var eca))
                {
                    return eca;
                }
            }

            // With no connection there is no second source, so a cache miss ends here with null.
            if (oleDbConnection == null)
            {
                return null;
            }

            // The three format arguments go into EpsgConstants.SelectSpecificRecord as table name,
            // key column and parameter name; the code value itself is not formatted into the text
            // but passed as a parameter.
            using (var cmd = new OleDbCommand(string.Format(CultureInfo.InvariantCulture, EpsgConstants.SelectSpecificRecord, "dbo.[Coordinate Axis]", "[COORD_AXIS_CODE]", "@coordAxisCode")))
            {
                try
                {
                    // The parameter name matches the one given to the format call above, and it
                    // must be added before Fill executes the command.
                    cmd.Parameters.AddWithValue("@coordAxisCode", coordAxisCode);

                    using (var ds = new DataSet())
                    {
                        OleDbDataAdapter oledbDa;

                        // The command needs the connection before the adapter runs it;
                        // DbDataAdapter.Fill opens a closed connection itself and closes it again
                        // afterwards.
                        cmd.Connection = oleDbConnection;

                        try
                        {
                            oledbDa = new OleDbDataAdapter(cmd);
                            try
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                // Fill returns the number of rows added, so zero means no record
                                // has this code and the caller gets null rather than an exception.
                                if (oledbDa.Fill(ds) == 0)
                                {
                                    return null;
                                }

                                // Guards against a result that produced rows but no table, so that
                                // Tables[0] below cannot throw.
                                if (ds.Tables.Count == 0)
                                {
                                    return null;
                                }

                                var dt = (DataTable)ds.Tables[0];
                                if (dt == null || dt.Rows == null)
                                {
                                    return null;
                                }
                                // Fill returned a positive count, so the table holds at least one
                                // row; only the first row is converted and any further matches are
                                // ignored.
                                var eca = GetEpsgCoordinateAxis(dt.Rows[0]);

                                return eca;
                            }
                            finally
                            {
                                oledbDa?.Dispose();
                            }
                        }
                        finally
                        {
                            ds?.Dispose();
                        }
                    }
                }
                finally
                {
                    cmd?.Dispose();
                }
            }
        }

        /// <summary>
        /// Loads all axis names on the first call that finds rows and returns the cached dictionary
        /// on every later call; an empty result leaves the cache null, so the next call queries
        /// again.
        /// </summary>
        public IDictionary<int, EpsgCoordinateAxisName> GetEpsgCoordinateAxisName()
        {
            if (epsgCoordinateAxisNames != null)
            {
                return epsgCoordinateAxisNames;
            }

            if (oleDbConnection == null)
            {
                return null;
            }

            using (var ds = new DataSet())
            {
                // The adapter builds its own command from the select-all text and the shared
                // connection, and the using blocks dispose it and the DataSet on every return
                // path.
                using (var oledbDa = new OleDbDataAdapter(EpsgConstants.SelectAllCoordinateAxisNameFields, oleDbConnection))
                {
                    ds.Locale = CultureInfo.InvariantCulture;
                    if (oledbDa.Fill(ds) == 0)
                    {
                        return null;
                    }

                    if (ds.Tables.Count == 0)
                    {
                        return null;
                    }

                    var dt = ds.Tables[0];

                    // The field is assigned before the loop, so by-code lookups made later see
                    // exactly the rows added here.
                    epsgCoordinateAxisNames = new Dictionary<int, EpsgCoordinateAxisName>();

                    foreach (DataRow row in dt.Rows)
                    {
                        var ecan = GetEpsgCoordinateAxisName(row);

                        if (ecan != null)
                        {
                            // Dictionary.Add throws ArgumentException on a repeated key, so two
                            // rows with the same CoordAxisNameCode end the load with an exception,
                            // and the field keeps the entries added before that row.
                            epsgCoordinateAxisNames.Add(ecan.CoordAxisNameCode, ecan);
                        }
                    }
                }
            }

            return epsgCoordinateAxisNames;
        }

        /// <summary>
        /// For example, after GetEpsgCoordinateAxisName() has loaded three names, asking for one of
        /// their codes returns the cached object without a query, while any other code falls
        /// through to the database.
        /// </summary>
        public EpsgCoordinateAxisName GetEpsgCoordinateAxisName(int coordAxisNameCode)
        {
            // first look at entirely loaded collection
            if (epsgCoordinateAxisNames != null)
            {
                if (epsgCoordinateAxisNames.TryGetValue(coordAxisNameCode, out var eca))
                {
                    return eca;
                }
            }

            // only one way to find it
            if (oleDbConnection == null)
            {
                return null;
            }
            // Targets the Coordinate Axis Name table by its name-code column; the steps that
            // follow are the same as in the axis lookup above.
            using (var cmd = new OleDbCommand(string.Format(CultureInfo.InvariantCulture, EpsgConstants.SelectSpecificRecord, "dbo.[Coordinate Axis Name]", "[COORD_AXIS_NAME_CODE]", "@coordAxisNameCode")))
            {
                try
                {
                    cmd.Parameters.AddWithValue("@coordAxisNameCode", coordAxisNameCode);

                    using (var ds = new DataSet())
                    {
                        OleDbDataAdapter oledbDa;

                        cmd.Connection = oleDbConnection;

                        try
                        {
                            oledbDa = new OleDbDataAdapter(cmd);
                            try
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                if (oledbDa.Fill(ds) == 0)
                                {
                                    return null;
                                }

                                if (ds.Tables.Count == 0)
                                {
                                    return null;
                                }

                                var dt = ds.Tables[0];
                                if (dt == null || dt.Rows == null)
                                {
                                    return null;
                                }
                                // The row converter may return null, which is passed straight back
                                // to the caller like the other not-found results.
                                var ecan = GetEpsgCoordinateAxisName(dt.Rows[0]);

                                return ecan;
                            }
                            finally
                            {
                                oledbDa?.Dispose();
                            }
                        }
                        finally
                        {
                            ds?.Dispose();
                        }
                    }
                }
                finally
                {
                    cmd?.Dispose();
                }
            }
        }

        /// <summary>
        /// Same load-once pattern as the axis-name collection: the first call with rows fills
        /// epsgCoordinateReferenceSystems, and later calls return that dictionary without touching
        /// the database.
        /// </summary>
        public IDictionary<int, EpsgCoordinateReferenceSystem> GetEpsgCoordinateReferenceSystem()
        {
            if (epsgCoordinateReferenceSystems != null)
            {
                return epsgCoordinateReferenceSystems;
            }

            if (oleDbConnection == null)
            {
                return null;
            }

            using (var ds = new DataSet())
            {
                // Uses EpsgConstants.SelectAllCoordinateReferenceSystemFields, so the columns
                // available to the row converter are the ones that query selects.
                using(var oledbDa = new OleDbDataAdapter(EpsgConstants.SelectAllCoordinateReferenceSystemFields, oleDbConnection))
                {
                    ds.Locale = CultureInfo.InvariantCulture;
                    if (oledbDa.Fill(ds) == 0)
                    {
                        return null;
                    }

                    if (ds.Tables.Count == 0)
                    {
                        return null;
                    }

                    var dt = ds.Tables[0];

                    // Rows for which the converter returns null are skipped below, so the
                    // dictionary can hold fewer entries than the table has rows.
                    epsgCoordinateReferenceSystems = new Dictionary<int, EpsgCoordinateReferenceSystem>();

                    foreach (DataRow row in dt.Rows)
                    {
                        var ecrs = GetEpsgCoordinateReferenceSystem(row);

                        if (ecrs != null)
                        {
                            // Keyed by CoordRefSysCode, the same key the by-code lookup passes to
                            // TryGetValue; a repeated code throws from Add.
                            epsgCoordinateReferenceSystems.Add(ecrs.CoordRefSysCode, ecrs);
                        }
                    }
                }
            }

            return epsgCoordinateReferenceSystems;
        }

        /// <summary>
        /// Returns the reference system from the cached collection when loaded, otherwise runs a
        /// one-row query; a miss in a loaded collection still reaches the database, since the cache
        /// may have been built from a different result.
        /// </summary>
        public EpsgCoordinateReferenceSystem GetEpsgCoordinateReferenceSystem(int coordRefSysCode)
        {
            // first look at entirely loaded collection
            if (epsgCoordinateReferenceSystems != null)
            {
                if (epsgCoordinateReferenceSystems.TryGetValue(coordRefSysCode, out var ecrs))
                {
                    return ecrs;
                }
            }

            // only one way to find it
            if (oleDbConnection == null)
            {
                return null;
            }

            // The table and column arguments here are passed as written to the format call; the
            // code value is again bound through the named parameter.
            using (var cmd = new OleDbCommand(string.Format(CultureInfo.InvariantCulture, EpsgConstants.SelectSpecificRecord, "[Coordinate Reference System]", "COORD_REF_SYS_CODE", "@coordRefSysCode")))
            {
                try
                {
                    cmd.Parameters.AddWithValue("@coordRefSysCode", coordRefSysCode);

                    using (var ds = new DataSet())
                    {
                        OleDbDataAdapter oledbDa;

                        cmd.Connection = oleDbConnection;

                        try
                        {
                            oledbDa = new OleDbDataAdapter(cmd);
                            try
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                if (oledbDa.Fill(ds) == 0)
                                {
                                    return null;
                                }

                                if (ds.Tables.Count == 0)
                                {
                                    return null;
                                }

                                var dt = ds.Tables[0];
                                if (dt == null || dt.Rows == null)
                                {
                                    return null;
                                }
                                // Takes the first row only; Fill returned a positive count, so
                                // that index exists.
                                var ecrs = GetEpsgCoordinateReferenceSystem(dt.Rows[0]);

                                return ecrs;
                            }
                            finally
                            {
                                oledbDa?.Dispose();
                            }
                        }
                        finally
                        {
                            ds?.Dispose();
                        }
                    }
                }
                finally
                {
                    cmd?.Dispose();
                }
            }
        }

        /// <summary>
        /// Loads every coordinate system once and keeps it in epsgCoordinateSystems; as with the
        /// other collections, a zero-row result returns null and leaves the field unset.
        /// </summary>
        public IDictionary<int, EpsgCoordinateSystem> GetEpsgCoordinateSystem()
        {
            if (epsgCoordinateSystems != null)
            {
                return epsgCoordinateSystems;
            }

            if (oleDbConnection == null)
            {
                return null;
            }

            using (var ds = new DataSet())
            {
                using (var oledbDa = new OleDbDataAdapter(EpsgConstants.SelectAllCoordinateSystemFields, oleDbConnection))
                {
                    ds.Locale = CultureInfo.InvariantCulture;
                    if (oledbDa.Fill(ds) == 0)
                    {
                        return null;
                    }

                    if (ds.Tables.Count == 0)
                    {
                        return null;
                    }

                    var dt = ds.Tables[0];

                    // Assigned only after Fill has returned rows and a table exists, so a failed
                    // or empty query never leaves an empty dictionary cached.
                    epsgCoordinateSystems = new Dictionary<int, EpsgCoordinateSystem>();

                    foreach (DataRow row in dt.Rows)
                    {
                        var ecs = GetEpsgCoordinateSystem(row);

                        if (ecs != null)
                        {
                            // Keyed by CoordSysCode, so later by-code lookups of coordinate
                            // systems can use this dictionary; a repeated code makes Add throw.
                            epsgCoordinateSystems.Add(ecs.CoordSysCode, ecs);
                        }
                    }
                }
            }

            return epsgCoordinateSystems;
        }

        #endregion
    }
}
