/*
 * Loads the EPSG coordinate operation, operation method, parameter and parameter usage tables
 * through the OleDb connection held by the class. Each parameterless getter reads a whole table
 * once and builds each item with the DataRow overload of the same name. It keeps the result in a
 * field, and later calls return that same collection. Each getter that takes a code checks that
 * field first; on a miss, or before any full load, it runs a one-row parameterized query, and the
 * item it finds is not added to the field. Both kinds of getter return null when the connection is
 * null or the query yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
	public sealed partial class EpsgConnection : IDisposable
	{
		#region Methods

		public IDictionary<int, EpsgCoordOperation> GetEpsgCoordOperation ()
		{
			// Once the field is filled, the cached dictionary is returned as it is and the table
			// is not read again.
			if (epsgCoordOperations != null) {
				return epsgCoordOperations;
			}

			if (oleDbConnection == null) {
				return null;
			}

			using (DataSet ds = new DataSet ())
				using (OleDbDataAdapter adapter = new OleDbDataAdapter ("SELECT COORD_OP_CODE, COORD_OP_NAME, COORD_OP_METHOD_CODE, SOURCE_CRS_CODE, TARGET_CRS_CODE FROM [Coordinate_Operation]", oleDbConnection)) {
					ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
					// An empty result returns null and leaves the field null, so the next call
					// queries again instead of caching an empty dictionary.
					if (adapter.Fill (ds) == 0) {
						return null;
					}
					if (ds.Tables.Count == 0) {
						return null;
					}

					var table = ds.Tables[0];
					// The field is assigned before the loop, so it is already set while rows are
					// being added. Add throws ArgumentException if two rows share a COORD_OP_CODE.
					epsgCoordOperations = new Dictionary<int, EpsgCoordOperation> ();
					foreach (DataRow row in table.Rows) {
						var item = GetEpsgCoordOperation (row);
						// Rows for which the row overload returns null are skipped, not stored.
						if (item != null) {
							epsgCoordOperations.Add (item.CoordOpCode, item);
						}
					}
				}

			return epsgCoordOperations;
		}

		public EpsgCoordOperation GetEpsgCoordOperation (Int32 coordOpCode)
		{
			EpsgCoordOperation result = null;

			// A miss here still falls through to a database query, even after a full load. The row
			// found is not added to the cache.
			if (epsgCoordOperations != null) {
				if (epsgCoordOperations.TryGetValue (coordOpCode, out result)) {
					return result;
				}
			}

			if (oleDbConnection == null) {
				return null;
			}

			// OleDb binds parameters by position, so the single value added below fills the single
			// placeholder.
			var command = new OleDbCommand (String.Format (System.Globalization.CultureInfo.InvariantCulture, "SELECT [COORD_OP_CODE], [COORD_OP_NAME], [COORD_OP_METHOD_CODE], [SOURCE_CRS_CODE], [TARGET_CRS_CODE] FROM [Coordinate_Operation] WHERE [COORD_OP_CODE] = @COORD_OP_CODE"));
			if (command != null) {
				try {
					command.Parameters.AddWithValue ("@COORD_OP_CODE", coordOpCode);
					using (DataSet ds = new DataSet ()) {
						command.Connection = oleDbConnection;
						using (OleDbDataAdapter adapter = new OleDbDataAdapter (command)) {
							ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
							// Each of these checks returns null from inside the try, and the
							// finally below still runs.
							if (adapter.Fill (ds) == 0) {
								return null;
							}
							if (ds.Tables.Count == 0) {
								return null;
							}

							var table = ds.Tables[0];
							if (table == null) {
								return null;
							}
							if (table.Rows.Count == 0) {
								return null;
							}

							// Only the first row becomes an item; any further matching rows are
							// ignored.
							result = (EpsgCoordOperation)GetEpsgCoordOperation (table.Rows[0]);
						}

					}
				} finally {
					// Disposing in finally releases the command on every path, including the early
					// returns and any exception from Fill.
					command.Dispose ();
				}
			}

			return result;
		}

		public IDictionary<int, EpsgCoordOperationMethod> GetEpsgCoordOperationMethod ()
		{
			// Same load-once pattern as the operation table, here keyed by COORD_OP_METHOD_CODE.
			if (epsgCoordOperationMethods != null) {
				return epsgCoordOperationMethods;
			}

			if (oleDbConnection == null) {
				return null;
			}

			using (DataSet ds = new DataSet ())
				using (OleDbDataAdapter adapter = new OleDbDataAdapter ("SELECT COORD_OP_METHOD_CODE, COORD_OP_METHOD_NAME, REVERSE_OP, FORMULA FROM [Coordinate_Operation Method]", oleDbConnection)) {
					ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
					// As above, an empty table yields null and is not cached.
					if (adapter.Fill (ds) == 0) {
						return null;
					}
					if (ds.Tables.Count == 0) {
						return null;
					}

					var table = ds.Tables[0];
					// A duplicate COORD_OP_METHOD_CODE makes Add throw.
					epsgCoordOperationMethods = new Dictionary<int, EpsgCoordOperationMethod> ();
					foreach (DataRow row in table.Rows) {
						var item = GetEpsgCoordOperationMethod (row);
						if (item != null) {
							epsgCoordOperationMethods.Add (item.CoordOpMethodCode, item);
						}
					}
				}

			return epsgCoordOperationMethods;
		}

		public EpsgCoordOperationMethod GetEpsgCoordOperationMethod (Int32 coordOpMethodCode)
		{
			EpsgCoordOperationMethod result = null;

			// A code missing from the cache causes a query, and the result is not stored in the
			// dictionary.
			if (epsgCoordOperationMethods != null) {
				if (epsgCoordOperationMethods.TryGetValue (coordOpMethodCode, out result)) {
					return result;
				}
			}

			if (oleDbConnection == null) {
				return null;
			}

			// The single placeholder takes the one parameter added below.
			OleDbCommand command = new OleDbCommand (String.Format (System.Globalization.CultureInfo.InvariantCulture, "SELECT [COORD_OP_METHOD_CODE], [COORD_OP_METHOD_NAME], [REVERSE_OP], [FORMULA] FROM [Coordinate_Operation Method] WHERE [COORD_OP_METHOD_CODE] = @COORD_OP_METHOD_CODE"));
			if (command != null) {
				try {
					command.Parameters.AddWithValue ("@COORD_OP_METHOD_CODE", coordOpMethodCode);

					using (DataSet ds = new DataSet ()) {
						command.Connection = oleDbConnection;

						using (OleDbDataAdapter adapter = new OleDbDataAdapter (command)) {
							ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
							if (adapter.Fill (ds) == 0) {
								return null;
							}
							if (ds.Tables.Count == 0) {
								return null;
							}

							var table = ds.Tables[0];
							if (table == null) {
								return null;
							}
							if (table.Rows.Count == 0) {
								return null;
							}

							// Only the first matching row is converted.
							result = (EpsgCoordOperationMethod)GetEpsgCoordOperationMethod (table.Rows[0]);
						}
					}
				} finally {
					command.Dispose ();
				}
			}

			return result;
		}

		public IDictionary<int, EpsgCoordOperationParam> GetEpsgCoordOperationParam ()
		{
			// Returns the cached parameter dictionary once it has been built.
			if (epsgCoordOperationParams != null) {
				return epsgCoordOperationParams;
			}

			if (oleDbConnection == null) {
				return null;
			}

			using (DataSet ds = new DataSet ())
				using (OleDbDataAdapter adapter = new OleDbDataAdapter ("SELECT PARAMETER_CODE, PARAMETER_NAME, DESCRIPTION FROM [Coordinate_Operation Parameter]", oleDbConnection)) {
					ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
					if (adapter.Fill (ds) == 0) {
						return null;
					}
					if (ds.Tables.Count == 0) {
						return null;
					}

					var table = ds.Tables[0];
					// Keyed by PARAMETER_CODE; a duplicate code makes Add throw.
					epsgCoordOperationParams = new Dictionary<int, EpsgCoordOperationParam> ();
					foreach (DataRow row in table.Rows) {
						var item = GetEpsgCoordOperationParam (row);
						if (item != null) {
							epsgCoordOperationParams.Add (item.ParameterCode, item);
						}
					}
				}
			return epsgCoordOperationParams;
		}

		public EpsgCoordOperationParam GetEpsgCoordOperationParam (Int32 parameterCode)
		{
			EpsgCoordOperationParam result = null;

			// Cache hit returns at once; a miss queries the table for this one parameter code.
			if (epsgCoordOperationParams != null) {
				if (epsgCoordOperationParams.TryGetValue (parameterCode, out result)) {
					return result;
				}
			}

			if (oleDbConnection == null) {
				return null;
			}

			var command = new OleDbCommand (String.Format (System.Globalization.CultureInfo.InvariantCulture, "SELECT [PARAMETER_CODE], [PARAMETER_NAME], [DESCRIPTION] FROM [Coordinate_Operation Parameter] WHERE [PARAMETER_CODE] = @PARAMETER_CODE"));
			if (command != null) {
				try {
					command.Parameters.AddWithValue ("@PARAMETER_CODE", parameterCode);
					using (DataSet ds = new DataSet ()) {
						command.Connection = oleDbConnection;
						using (OleDbDataAdapter adapter = new OleDbDataAdapter (command)) {
							ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
							if (adapter.Fill (ds) == 0) {
								return null;
							}
							if (ds.Tables.Count == 0) {
								return null;
							}

							var table = ds.Tables[0];
							if (table == null) {
								return null;
							}
							if (table.Rows.Count == 0) {
								return null;
							}

							// Only the first matching row is converted.
							result = (EpsgCoordOperationParam)GetEpsgCoordOperationParam (table.Rows[0]);
						}
					}
				} finally {
					command.Dispose ();
				}
			}

			return result;
		}

		public IList<EpsgCoordOperationParamUsage> GetEpsgCoordOperationParamUsage ()
		{
			// Returns the cached usage list once it has been built.
			if (epsgCoordOperationParamUsages != null) {
				return epsgCoordOperationParamUsages;
			}

			if (oleDbConnection == null) {
				return null;
			}

			using (DataSet ds = new DataSet ())
				using (OleDbDataAdapter adapter = new OleDbDataAdapter ("SELECT COORD_OP_METHOD_CODE, PARAMETER_CODE, PARAM_SIGN_REVERSAL FROM [Coordinate_Operation Parameter Usage]", oleDbConnection)) {
					ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
					if (adapter.Fill (ds) == 0) {
						return null;
					}
					if (ds.Tables.Count == 0) {
						return null;
					}

					var table = ds.Tables[0];
					// Each usage row pairs a method code with a parameter code, so neither column
					// alone identifies it. The rows are kept as a list, in the order the adapter
					// returns them, rather than as a dictionary.
					epsgCoordOperationParamUsages = new List<EpsgCoordOperationParamUsage> ();
					foreach (DataRow row in table.Rows) {
						var item = GetEpsgCoordOperationParamUsage (row);
						if (item != null) {
							// Rows for which the row overload returns null are left out, so the
							// list can hold fewer items than the table has rows.
							epsgCoordOperationParamUsages.Add (item);
						}
					}
				}
			return epsgCoordOperationParamUsages;
		}
		#endregion

	}
}
