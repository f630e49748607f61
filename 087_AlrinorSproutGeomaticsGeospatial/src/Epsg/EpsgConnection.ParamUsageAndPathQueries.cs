/*
 * Reads rows from four tables of the EPSG dataset over the class's shared OleDb connection and
 * turns them into model objects through row-converter overloads of the same method names. The
 * whole-table getters for parameter values, operation paths and coordinate axes load their table
 * once and keep the result in an instance field, so later calls return that same collection
 * without querying again. The keyed getters for parameter usages, parameter values and paths run a
 * parameterised query on each call and convert only the first matching row. Every method returns
 * null when the connection field is null or the query yields no rows.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Globalization;

    /// <summary>
    /// Connection for manipulating the PCS dataset.
    /// </summary>
    public sealed partial class EpsgConnection : IDisposable
    {
        /// <summary>
        /// Get the EPSG coordinate operation paramter usage.
        /// </summary>
        /// <param name="parameterCode">Parameter code as an integer.</param>
        /// <param name="coordOpMethodCode">Coordinate operation method code as an integer.</param>   
        /// <returns>If found an EpsgCoordOperationParamUsage else null reference.</returns>   
        public EpsgCoordOperationParamUsage GetEpsgCoordOperationParamUsage(int parameterCode, int coordOpMethodCode)
        {
            // With no connection there is nothing to query, so the lookup reports not found
            // instead of throwing.
            if (this.oleDbConnection == null)
            {
                return null;
            }

            // OleDb placeholders are positional, so the two question marks are bound in the order
            // the parameters are added below, not by their names.
            using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM [Epsg_CoordOperationParamUsage] WHERE Epsg_CoordOperationParamUsage.Parameter_Code = ? AND Epsg_CoordOperationParamUsage.Coord_Op_Method_Code = ?"))
            {
                cmd.Connection = this.oleDbConnection;
                // The name given here is only a label; swapping these two AddWithValue calls would
                // compare the parameter code against the method code column.
                cmd.Parameters.AddWithValue("@Parameter_Code", parameterCode);
                cmd.Parameters.AddWithValue("@Coord_Op_Method_Code", coordOpMethodCode);

                using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
                using (DataSet dataSet = new DataSet())
                {
                    // The invariant locale keeps string comparisons inside the filled dataset
                    // independent of the thread's current culture.
                    dataSet.Locale = CultureInfo.InvariantCulture;
                    // Fill returns the number of rows added, so a non-zero count guarantees that
                    // Rows[0] exists when it is read below.
                    if (adapter.Fill(dataSet) != 0)
                    {
                        if (dataSet.Tables.Count != 0)
                        {
                            DataTable table = dataSet.Tables[0];
                            if (table != null && table.Rows != null)
                            {
                                // Only the first matching row is converted; if the key pair
                                // matched several rows, the others are ignored.
                                return GetEpsgCoordOperationParamUsage(table.Rows[0]);
                            }
                        }
                    }

                    // Reached when no row matched the pair, so callers must be ready for a null
                    // result.
                    return null;
                }
            }
        }

        /// <summary>
        /// Get the EPSG coordinate operation parameter values.
        /// </summary>
        /// <returns>Coordinate operation parameter values.</returns>
        public IList<EpsgCoordOperationParamValue> GetEpsgCoordOperationParamValue()
        {
            // A list cached by an earlier successful load is reused as is, so rows changed in the
            // table after that load are not seen through this connection.
            if (this.epsgCoordOperationParamValues != null)
            {
                return this.epsgCoordOperationParamValues;
            }

            if (this.oleDbConnection == null)
            {
                return null;
            }

            using (DataSet dataSet = new DataSet())
            using (OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM [Epsg_CoordOperationParamValue]", this.oleDbConnection))
            {
                dataSet.Locale = CultureInfo.InvariantCulture;
                // Counts rows read from the whole table; an empty table yields null rather than an
                // empty list and leaves the cache unset, so the next call queries again.
                int num = adapter.Fill(dataSet);
                if (num == 0)
                {
                    return null;
                }

                if (dataSet.Tables.Count == 0)
                {
                    return null;
                }

                DataTable tableTmp = dataSet.Tables[0];
                // The cache field is assigned before the rows are converted, and this same list
                // object is filled and then returned.
                this.epsgCoordOperationParamValues = new List<EpsgCoordOperationParamValue>();
                foreach (var rowObj in tableTmp.Rows)
                {
                    // The row converter can return null for a row; such rows are skipped, so the
                    // list may hold fewer items than Fill reported.
                    var value = this.GetEpsgCoordOperationParamValue(rowObj);
                    if (value != null)
                    {
                        this.epsgCoordOperationParamValues.Add(value);
                    }
                }
            }

            return this.epsgCoordOperationParamValues;
        }

        /// <summary>
        /// Get the PCS coordinate operation parameter value.
        /// </summary>
        /// <param name="coordOpCode">Coordinate operation code as an integer.</param>
        /// <param name="parameterCode">Parameter code as an integer.</param>
        /// <param name="coordOpMethodCode">Coordinate operation method code as an integer.</param>
        /// <returns>If found an EpsgCoordOperationParamValue else null reference.</returns>
        public EpsgCoordOperationParamValue GetEpsgCoordOperationParamValue(int coordOpCode, int parameterCode, int coordOpMethodCode)
        {
            // Gives the same not-found result as the other keyed lookups when there is no
            // connection.
            if (this.oleDbConnection == null)
            {
                return null;
            }

            // Three positional placeholders, so the parameters below must be added in the order
            // operation code, parameter code, method code.
            using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM [Epsg_CoordOperationParamValue] WHERE Epsg_CoordOperationParamValue.Coord_Op_Code = ? AND Epsg_CoordOperationParamValue.Parameter_Code = ? AND Epsg_CoordOperationParamValue.Coord_Op_Method_Code = ?"))
            {
                cmd.Connection = this.oleDbConnection;
                cmd.Parameters.AddWithValue("@Coord_Op_Code", coordOpCode);
                cmd.Parameters.AddWithValue("@Parameter_Code", parameterCode);
                cmd.Parameters.AddWithValue("@Coord_Op_Method_Code", coordOpMethodCode);

                using (DataSet dataSet = new DataSet())
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
                {
                    dataSet.Locale = CultureInfo.InvariantCulture;
                    // Zero rows means no value is stored for this operation, parameter and method
                    // triple.
                    if (adapter.Fill(dataSet) == 0)
                    {
                        return null;
                    }

                    if (dataSet.Tables.Count != 0)
                    {
                        DataTable tableTmp = dataSet.Tables[0];
                        if (tableTmp != null && tableTmp.Rows != null)
                        {
                            // As in the usage lookup, only the first row of the result is
                            // converted.
                            return GetEpsgCoordOperationParamValue(tableTmp.Rows[0]);
                        }
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Get the EPSG coordinate operation path.
        /// </summary>
        /// <returns>Coordinate operation paths.</returns>
        public IList<EpsgCoordOperationPath> GetEpsgCoordOperationPath()
        {
            // Paths have their own cache field, so this table is loaded independently of the
            // parameter values and axes.
            if (this.epsgCoordOperationPaths != null)
            {
                return this.epsgCoordOperationPaths;
            }

            if (this.oleDbConnection == null)
            {
                return null;
            }

            using (DataSet dataSet = new DataSet())
            using (OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM [Epsg_CoordOperationPath]", this.oleDbConnection))
            {
                dataSet.Locale = CultureInfo.InvariantCulture;
                // An empty path table gives null and leaves the cache unset, so a later call tries
                // the query again.
                int num = adapter.Fill(dataSet);
                if (num == 0)
                {
                    return null;
                }

                if (dataSet.Tables.Count == 0)
                {
                    return null;
                }

                DataTable tableTmp = dataSet.Tables[0];
                this.epsgCoordOperationPaths = new List<EpsgCoordOperationPath>();
                foreach (object rowObj in tableTmp.Rows)
                {
                    // Each row goes to the object-typed converter overload; rows it turns into
                    // null are dropped from the cached list.
                    var path = this.GetEpsgCoordOperationPath(rowObj);
                    if (path != null)
                    {
                        this.epsgCoordOperationPaths.Add(path);
                    }
                }
            }

            return this.epsgCoordOperationPaths;
        }

        /// <summary>
        /// Get the EPSG coordinate operation path.
        /// </summary>
        /// <param name="concatOperationCode">Concatenated operation code as an integer.</param>
        /// <param name="singleOperationCode">Single operation code as an integer.</param>
        /// <returns>If found an EpsgCoordOperationPath else null reference.</returns>
        public EpsgCoordOperationPath GetEpsgCoordOperationPath(int concatOperationCode, int singleOperationCode)
        {
            // No connection means the pair cannot be looked up, so null is returned.
            if (this.oleDbConnection == null)
            {
                return null;
            }

            // The column names come from the path class's prefix constants and are written into
            // the SQL text, while the two codes are still passed as parameters; for example, codes
            // 10 and 20 bind to the first and second question mark respectively.
            using (OleDbCommand cmd = new OleDbCommand(string.Format(CultureInfo.InvariantCulture, "SELECT * FROM [Epsg_CoordOperationPath] WHERE {0} = ? AND {1} = ?", EpsgCoordOperationPath.ConcatOperationCodeFieldNamePrefix, EpsgCoordOperationPath.SingleOperationCodeFieldNamePrefix)))
            {
                cmd.Connection = this.oleDbConnection;
                // The "@" plus prefix names only label the parameters; their order, concatenated
                // code first, is what matches the placeholders.
                cmd.Parameters.AddWithValue("@" + EpsgCoordOperationPath.ConcatOperationCodeFieldNamePrefix, concatOperationCode);
                cmd.Parameters.AddWithValue("@" + EpsgCoordOperationPath.SingleOperationCodeFieldNamePrefix, singleOperationCode);

                using (DataSet dataSet = new DataSet())
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
                {
                    dataSet.Locale = CultureInfo.InvariantCulture;
                    int num = adapter.Fill(dataSet);
                    if (num == 0)
                    {
                        return null;
                    }

                    if (dataSet.Tables.Count != 0)
                    {
                        DataTable table = dataSet.Tables[0];
                        if (table != null && table.Rows != null)
                        {
                            // Converts the first row through the same overload used when the whole
                            // path table is loaded.
                            return this.GetEpsgCoordOperationPath(table.Rows[0]);
                        }
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Get the coordinate axises.
        /// </summary>
        /// <returns>Dictionary containing EPSG coordinate axises.</returns>
        public IDictionary<int, EpsgCoordinateAxis> GetEpsgCoordinateAxis()
        {
            // The axis dictionary is keyed by axis code and, once built, is returned unchanged by
            // every later call.
            if (this.epsgCoordinateAxises != null)
            {
                return this.epsgCoordinateAxises;
            }

            if (this.oleDbConnection == null)
            {
                return null;
            }

            using (DataSet dataSet = new DataSet())
            using (OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM [Epsg_CoordinateAxis]", this.oleDbConnection))
            {
                dataSet.Locale = CultureInfo.InvariantCulture;
                // Fill reads the entire axis table; a result of zero rows returns null without
                // building a dictionary.
                int num = adapter.Fill(dataSet);
                if (num == 0)
                {
                    return null;
                }

                if (dataSet.Tables.Count == 0)
                {
                    return null;
                }

                DataTable tableTmp = dataSet.Tables[0];
                // Assigned before the loop, so the field refers to the same dictionary that the
                // rows are added to and that is returned.
                this.epsgCoordinateAxises = new Dictionary<int, EpsgCoordinateAxis>();
                foreach (var rowObj in tableTmp.Rows)
                {
                    var axis = this.GetEpsgCoordinateAxis(rowObj);
                    if (axis != null)
                    {
                        // Dictionary.Add throws ArgumentException when two rows give the same
                        // CoordAxisCode, so each axis code must appear only once in the table.
                        this.epsgCoordinateAxises.Add(axis.CoordAxisCode, axis);
                    }
                }
            }

            // Returns the newly built dictionary, which is the cached instance later calls will
            // receive.
            return this.epsgCoordinateAxises;
        }
    }
}
