/*
 * Reads EPSG supersessions, units of measure and version history over an OLE DB connection and
 * maps the result rows to objects. The parameterless loaders read a whole table into the
 * epsgUnitOfMeasures or epsgVersionHistories field and then return that field. The single-code
 * lookups check these fields first and otherwise run a parameterised query, but they do not add
 * what they find to the fields. A missing connection or an empty result gives null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
	/// <summary>
	/// An open, public, sharable GIS database that stores vertical, geodetic and engineering
	/// Coordinate Systems; Coordinate Operations (Transformations and Reference Frame Velocity
	/// Grid models) and Units of Measure. This database is maintained by the IOGP Geomatics
	/// Committee.
	/// See https://www.epsg.org/Geodetic for further information.
	/// </summary>
	public sealed partial class EpsgConnection : IDisposable
	{
		#region Public Methods

		public EpsgSupersession GetEpsgSupersession(int supersessionId)
		{
			// Returns a hit from epsgSupersessions if that field has been filled; this method
			// never writes to it.
			if (epsgSupersessions != null && epsgSupersessions.TryGetValue(supersessionId, out EpsgSupersession epsgSupersession))
				return epsgSupersession;

			if (oleDbConnection == null)
				return null;

			// Only the table name is formatted into the SQL text; the id itself is bound as a
			// command parameter.
			using (var oleDbCommand = new OleDbCommand(string.Format(CultureInfo.InvariantCulture,
				"SELECT * FROM {0} WHERE supersession_id = {1}", "dbo.epsgSupersession", "@SUPERSESSION_ID")))
			{
				oleDbCommand.Parameters.AddWithValue("@SUPERSESSION_ID", supersessionId);
				oleDbCommand.Connection = oleDbConnection;

				using (var dataSet = new DataSet())
				using (var oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand))
				{
					dataSet.Locale = CultureInfo.InvariantCulture;
					// Fill returns the number of rows it added, so zero means no supersession
					// matched the id.
					if (oleDbDataAdapter.Fill(dataSet) == 0)
						return null;

					if (dataSet.Tables.Count == 0)
						return null;

					var dataTable = dataSet.Tables[0];
					if (dataTable?.Rows == null)
						return null;

					// Only the first matching row is mapped; any further rows are ignored.
					return GetEpsgSupersession(dataTable.Rows[0]);
				}
			}
		}

		public IDictionary<int, EpsgUnitOfMeasure> GetEpsgUnitOfMeasure()
		{
			// Once the field is set, later calls return the same dictionary without querying
			// again.
			if (epsgUnitOfMeasures != null)
				return epsgUnitOfMeasures;

			if (oleDbConnection == null)
				return null;

			using (var dataSet = new DataSet())
			using (var oleDbDataAdapter = new OleDbDataAdapter("SELECT * FROM dbo.epsgUnitOfMeasure", oleDbConnection))
			{
				dataSet.Locale = CultureInfo.InvariantCulture;
				if (oleDbDataAdapter.Fill(dataSet) == 0)
					return null;

				if (dataSet.Tables.Count == 0)
					return null;

				var dataTable = dataSet.Tables[0];
				// The dictionary is created only after Fill returned rows, so an empty table
				// leaves the field null and the next call queries again.
				epsgUnitOfMeasures = new Dictionary<int, EpsgUnitOfMeasure>();
				foreach (DataRow dataRow in dataTable.Rows)
				{
					var uomIndex = GetEpsgUnitOfMeasure((object)dataRow);
					// Rows that map to null are skipped. Dictionary.Add throws ArgumentException
					// if two rows produce the same UomCode.
					if (uomIndex != null)
						epsgUnitOfMeasures.Add(uomIndex.UomCode, uomIndex);
				}
			}

			return epsgUnitOfMeasures;
		}

		/// <summary>
		/// Public get an EPSG unit of measure.
		/// </summary>
		public EpsgUnitOfMeasure GetEpsgUnitOfMeasure(int uomCode)
		{
			// The field checked here is filled by the parameterless overload, so after a full load
			// most lookups are served from memory.
			if (epsgUnitOfMeasures != null && epsgUnitOfMeasures.TryGetValue(uomCode, out EpsgUnitOfMeasure epsgUnitOfMeasure))
				return epsgUnitOfMeasure;

			if (oleDbConnection == null)
				return null;

			using (var oleDbCommand = new OleDbCommand(string.Format(CultureInfo.InvariantCulture,
				"SELECT * FROM {0} WHERE unitOfMeasure = {1}", "dbo.epsgUnitOfMeasure", "@UOM_CODE")))
			{
				oleDbCommand.Parameters.AddWithValue("@UOM_CODE", uomCode);
				oleDbCommand.Connection = oleDbConnection;

				using (var dataSet = new DataSet())
				using (var oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand))
				{
					dataSet.Locale = CultureInfo.InvariantCulture;
					if (oleDbDataAdapter.Fill(dataSet) == 0)
						return null;

					if (dataSet.Tables.Count == 0)
						return null;

					var dataTable = dataSet.Tables[0];
					if (dataTable?.Rows == null)
						return null;

					// Maps only the first row of the result.
					return GetEpsgUnitOfMeasure((object)dataTable.Rows[0]);
				}
			}
		}

		public IDictionary<int, EpsgVersionHistory> GetEpsgVersionHistory()
		{
			if (epsgVersionHistories != null)
				return epsgVersionHistories;

			if (oleDbConnection == null)
				return null;

			using (var dataSet = new DataSet())
			using (var oleDbDataAdapter = new OleDbDataAdapter("SELECT * FROM dbo.epsgVersionHistory", oleDbConnection))
			{
				dataSet.Locale = CultureInfo.InvariantCulture;
				if (oleDbDataAdapter.Fill(dataSet) == 0)
					return null;

				if (dataSet.Tables.Count == 0)
					return null;

				var dataTable = dataSet.Tables[0];
				// Filled the same way as the unit cache: a null mapping skips the row, and a
				// repeated VersionHistoryCode makes Add throw.
				epsgVersionHistories = new Dictionary<int, EpsgVersionHistory>();
				foreach (DataRow dataRow in dataTable.Rows)
				{
					var versionHistory = GetEpsgVersionHistory((object)dataRow);
					if (versionHistory != null)
						epsgVersionHistories.Add(versionHistory.VersionHistoryCode, versionHistory);
				}
			}

			return epsgVersionHistories;
		}

		public EpsgVersionHistory GetEpsgVersionHistory(int versionHistoryCode)
		{
			if (epsgVersionHistories != null && epsgVersionHistories.TryGetValue(versionHistoryCode, out EpsgVersionHistory epsgVersionHistory))
				return epsgVersionHistory;

			if (oleDbConnection == null)
				return null;

			// Filters on the versionHistory column and binds the code as a parameter.
			using (var oleDbCommand = new OleDbCommand(string.Format(CultureInfo.InvariantCulture,
				"SELECT * FROM {0} WHERE versionHistory = {1}", "dbo.epsgVersionHistory", "@VERSION_HISTORY_CODE")))
			{
				oleDbCommand.Parameters.AddWithValue("@VERSION_HISTORY_CODE", versionHistoryCode);
				oleDbCommand.Connection = oleDbConnection;

				using (var dataSet = new DataSet())
				using (var oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand))
				{
					dataSet.Locale = CultureInfo.InvariantCulture;
					if (oleDbDataAdapter.Fill(dataSet) == 0)
						return null;

					if (dataSet.Tables.Count == 0)
						return null;

					var dataTable = dataSet.Tables[0];
					if (dataTable?.Rows == null)
						return null;

					return GetEpsgVersionHistory((object)dataTable.Rows[0]);
				}
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// The text columns are copied with ToString. OBJECT_CODE goes through Convert.ToInt32,
		/// which throws on DBNull. The three optional codes are parsed with int.TryParse, so a
		/// DBNull or non-numeric value leaves that property unchanged.
		/// </summary>
		private static EpsgAlias GetEpsgAlias(object dataRow)
		{
			if (dataRow == null)
				return null;

			var epsgAlias = new EpsgAlias
			{
				AliasConstruct = ((DataRow)dataRow)["ALIAS_CONSTRUCT"].ToString(),
				AliasSource = ((DataRow)dataRow)["ALIAS_SOURCE"].ToString(),
				ObjectCode = Convert.ToInt32(((DataRow)dataRow)["OBJECT_CODE"])
			};

			// DBNull.ToString() gives an empty string, so TryParse fails and AliasCode keeps its
			// initial value.
			if (int.TryParse(((DataRow)dataRow)["ALIAS_CODE"].ToString(), out int aliasCode))
				epsgAlias.AliasCode = aliasCode;

			if (int.TryParse(((DataRow)dataRow)["VERSION_HISTORY_CODE"].ToString(), out int versionHistoryCode))
				epsgAlias.VersionHistoryCode = versionHistoryCode;

			if (int.TryParse(((DataRow)dataRow)["NAMING_SYSTEM_CODE"].ToString(), out int namingSystemCode))
				epsgAlias.NamingSystemCode = namingSystemCode;

			// A row whose alias code is 0 (stored as 0, or left unparsed while the initial value
			// is 0) is rejected, so callers get null instead of an alias without a code.
			if (epsgAlias.AliasCode == 0)
				return null;

			return epsgAlias;
		}

		#endregion Private Methods
	}
}
