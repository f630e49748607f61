/*
 * Reads EPSG records from a database file through OLE DB, opening one connection in the
 * constructor that every query on this instance shares. Each record kind has two readers: one
 * loads the whole table into a private dictionary cache keyed by the record's code, and the other
 * fetches a single record by code. The single reader checks the cache first and otherwise runs a
 * parameterized query, without adding its result to the cache. Each data row is turned into a
 * record by an overload that takes the row as an object. The caller owns the instance and should
 * dispose it to release the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
	public sealed partial class EpsgConnection : IDisposable
	{
		private bool disposed;

		/// <summary>
		/// Each cache below stays null until a full-table read returns at least one row, so an
		/// empty or failed read is retried on the next call.
		/// </summary>
		private IDictionary<int, EpsgAlias> epsgAliases;

		private IDictionary<int, EpsgArea> epsgAreas;

		/// <summary>
		/// Keyed by double because ChangeId is a double, so cache lookups need an exact numeric
		/// match.
		/// </summary>
		private IDictionary<double, EpsgChange> epsgChanges;

		private IDictionary<int, EpsgCoordOperationMethod> epsgCoordOperationMethods;

		private IList<EpsgCoordOperationParamUsage> epsgCoordOperationParamUsages;

		private IList<EpsgCoordOperationParamValue> epsgCoordOperationParamValues;

		private IDictionary<int, EpsgCoordOperationParam> epsgCoordOperationParams;

		private IList<EpsgCoordOperationPath> epsgCoordOperationPaths;

		private IDictionary<int, EpsgCoordOperation> epsgCoordOperations;

		private IDictionary<int, EpsgCoordinateAxisName> epsgCoordinateAxisNames;

		private IDictionary<int, EpsgCoordinateAxis> epsgCoordinateAxises;

		private IDictionary<int, EpsgCoordinateReferenceSystem> epsgCoordinateReferenceSystems;

		private IDictionary<int, EpsgCoordinateSystem> epsgCoordinateSystems;

		private IDictionary<int, EpsgDatum> epsgDatums;

		private IDictionary<int, EpsgDeprecation> epsgDeprecations;

		private IDictionary<int, EpsgEllipsoid> epsgEllipsoids;

		private IDictionary<int, EpsgNamingSystem> epsgNamingSystems;

		private IDictionary<int, EpsgPrimeMeridian> epsgPrimeMeridians;

		private IDictionary<int, EpsgSupersession> epsgSupersessions;

		private IDictionary<int, EpsgUnitOfMeasure> epsgUnitOfMeasures;

		private IDictionary<int, EpsgVersionHistory> epsgVersionHistories;

		/// <summary>
		/// Opened once in the constructor and reused by every query, so the queries run one after
		/// another on the same connection.
		/// </summary>
		private OleDbConnection oleDbConnection;

		/// <summary>
		/// Builds an OLE DB connection string from a provider name and the given file path, then
		/// opens it at once, so a bad path or provider makes the constructor throw.
		/// </summary>
		public EpsgConnection(string fileName)
		{
			OleDbConnectionStringBuilder oleDbConnectionStringBuilder = new OleDbConnectionStringBuilder();
			oleDbConnectionStringBuilder.Provider = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1878);
			oleDbConnectionStringBuilder.DataSource = fileName;
			OleDbConnectionStringBuilder builder = oleDbConnectionStringBuilder;
			oleDbConnection = new OleDbConnection(builder.ConnectionString);
			oleDbConnection.Open();
		}

		/// <summary>
		/// Runs the Dispose(bool) overload, then suppresses finalization because cleanup has
		/// already run.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns the cached alias table if present; otherwise queries the whole table, fills the
		/// cache and returns it, or returns null when no rows come back.
		/// </summary>
		public IDictionary<int, EpsgAlias> GetEpsgAlias()
		{
			if (epsgAliases != null)
			{
				return epsgAliases;
			}
			if (oleDbConnection == null)
			{
				return null;
			}
			using (DataSet dataSet = new DataSet())
			{
				using (OleDbDataAdapter adapter = new OleDbDataAdapter(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1928), oleDbConnection))
				{
					dataSet.Locale = CultureInfo.InvariantCulture;
					// Fill returns the number of rows added; zero means nothing is cached and null
					// is returned.
					if (adapter.Fill(dataSet) == 0)
					{
						return null;
					}
					if (dataSet.Tables.Count == 0)
					{
						return null;
					}
					DataTable table = dataSet.Tables[0];
					// The cache is assigned before the loop, and Add throws ArgumentException if
					// two rows give the same alias code.
					epsgAliases = new Dictionary<int, EpsgAlias>();
					foreach (DataRow row in table.Rows)
					{
						// Rows for which the row overload returns null are skipped rather than
						// stored.
						EpsgAlias epsgAlias = GetEpsgAlias((object)row);
						if (epsgAlias != null)
						{
							epsgAliases.Add(epsgAlias.AliasCode, epsgAlias);
						}
					}
					return epsgAliases;
				}
			}
		}

		/// <summary>
		/// A cache hit avoids the database, but a miss queries only the one code and leaves the
		/// cache unchanged, so repeated misses query again each time.
		/// </summary>
		public EpsgAlias GetEpsgAlias(int aliasCode)
		{
			if (epsgAliases != null && epsgAliases.TryGetValue(aliasCode, out EpsgAlias value))
			{
				return value;
			}
			if (oleDbConnection == null)
			{
				return null;
			}
			// The command text is formatted from three strings, while the code itself is passed as
			// a command parameter and not spliced into the text.
			using (OleDbCommand command = new OleDbCommand(string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1974), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2058), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2076))))
			{
				command.Parameters.AddWithValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2100), aliasCode);
				command.Connection = oleDbConnection;
				using (DataSet dataSet = new DataSet())
				{
					using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
					{
						dataSet.Locale = CultureInfo.InvariantCulture;
						// A nonzero row count here is what makes Rows[0] safe to read below.
						if (adapter.Fill(dataSet) == 0)
						{
							return null;
						}
						if (dataSet.Tables.Count == 0)
						{
							return null;
						}
						DataTable table = dataSet.Tables[0];
						if (table == null)
						{
							return null;
						}
						if (table.Rows == null)
						{
							return null;
						}
						// Only the first matching row is converted; any further rows with the same
						// code are ignored.
						return GetEpsgAlias((object)table.Rows[0]);
					}
				}
			}
		}

		/// <summary>
		/// Same load-once pattern as the alias table, keyed by area code; returns null when the
		/// query yields no rows.
		/// </summary>
		public IDictionary<int, EpsgArea> GetEpsgArea()
		{
			if (epsgAreas != null)
			{
				return epsgAreas;
			}
			if (oleDbConnection == null)
			{
				return null;
			}
			using (DataSet dataSet = new DataSet())
			{
				using (OleDbDataAdapter adapter = new OleDbDataAdapter(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2124), oleDbConnection))
				{
					dataSet.Locale = CultureInfo.InvariantCulture;
					if (adapter.Fill(dataSet) == 0)
					{
						return null;
					}
					if (dataSet.Tables.Count == 0)
					{
						return null;
					}
					DataTable table = dataSet.Tables[0];
					epsgAreas = new Dictionary<int, EpsgArea>();
					foreach (DataRow row in table.Rows)
					{
						EpsgArea epsgArea = GetEpsgArea((object)row);
						if (epsgArea != null)
						{
							epsgAreas.Add(epsgArea.AreaCode, epsgArea);
						}
					}
					return epsgAreas;
				}
			}
		}

		/// <summary>
		/// Checks the area cache, then falls back to a parameterized single-code query whose result
		/// is not cached.
		/// </summary>
		public EpsgArea GetEpsgArea(int areaCode)
		{
			if (epsgAreas != null && epsgAreas.TryGetValue(areaCode, out var value))
			{
				return value;
			}
			if (oleDbConnection == null)
			{
				return null;
			}
			using (OleDbCommand command = new OleDbCommand(string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2168), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2250), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2266))))
			{
				command.Parameters.AddWithValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2288), areaCode);
				command.Connection = oleDbConnection;
				using (DataSet dataSet = new DataSet())
				{
					using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
					{
						dataSet.Locale = CultureInfo.InvariantCulture;
						if (adapter.Fill(dataSet) == 0)
						{
							return null;
						}
						if (dataSet.Tables.Count == 0)
						{
							return null;
						}
						DataTable table = dataSet.Tables[0];
						if (table == null)
						{
							return null;
						}
						if (table.Rows == null)
						{
							return null;
						}
						return GetEpsgArea((object)table.Rows[0]);
					}
				}
			}
		}

		/// <summary>
		/// Loads the change table once into a cache keyed by the double ChangeId; later calls
		/// return that same dictionary.
		/// </summary>
		public IDictionary<double, EpsgChange> GetEpsgChange()
		{
			if (epsgChanges != null)
			{
				return epsgChanges;
			}
			if (oleDbConnection == null)
			{
				return null;
			}
			using (DataSet dataSet = new DataSet())
			{
				using (OleDbDataAdapter adapter = new OleDbDataAdapter(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2310), oleDbConnection))
				{
					dataSet.Locale = CultureInfo.InvariantCulture;
					if (adapter.Fill(dataSet) == 0)
					{
						return null;
					}
					if (dataSet.Tables.Count == 0)
					{
						return null;
					}
					DataTable table = dataSet.Tables[0];
					epsgChanges = new Dictionary<double, EpsgChange>();
					foreach (DataRow row in table.Rows)
					{
						EpsgChange epsgChange = GetEpsgChange((object)row);
						if (epsgChange != null)
						{
							// Add throws if two rows carry the same ChangeId value, for example
							// two rows both giving 1.5.
							epsgChanges.Add(epsgChange.ChangeId, epsgChange);
						}
					}
					return epsgChanges;
				}
			}
		}

		/// <summary>
		/// The cache lookup needs an exact double match, so 1.5 finds a key of 1.5 but a value that
		/// only rounds to it misses and falls through to the query.
		/// </summary>
		public EpsgChange GetEpsgChange(double changeId)
		{
			if (epsgChanges != null && epsgChanges.TryGetValue(changeId, out var value))
			{
				return value;
			}
			if (oleDbConnection == null)
			{
				return null;
			}
			using (OleDbCommand command = new OleDbCommand(string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2358), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2440), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2460))))
			{
				// The double is bound as the command parameter, so the database does its own
				// comparison of the stored value against it.
				command.Parameters.AddWithValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2482), changeId);
				command.Connection = oleDbConnection;
				using (DataSet dataSet = new DataSet())
				{
					using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
					{
						dataSet.Locale = CultureInfo.InvariantCulture;
						if (adapter.Fill(dataSet) == 0)
						{
							return null;
						}
						if (dataSet.Tables.Count == 0)
						{
							return null;
						}
						DataTable table = dataSet.Tables[0];
						if (table == null)
						{
							return null;
						}
						if (table.Rows == null)
						{
							return null;
						}
						return GetEpsgChange((object)table.Rows[0]);
					}
				}
			}
		}
	}
}
