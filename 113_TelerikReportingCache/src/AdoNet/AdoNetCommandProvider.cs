/*
 * Runs database work for the ADO.NET cache through the provider factory registered under the
 * stored provider name. It reads data-source information into a schema, runs queries into lists of
 * field-name/value records, and runs non-query commands inside a transaction. Each call opens its
 * own connection and closes it on return, so no connection is shared between calls.
 */
using System;
using System.Data;
using System.Data.Common;

using Telerik.Reporting.Cache.Interfaces;


namespace Telerik.Reporting.Cache.AdoNet
{
	[Serializable]
	class AdoNetCommandProvider : IDataCommandProvider
	{
		private string providerName;
		private string connectionString;

		public AdoNetCommandProvider(string providerName, string connectionString)
		{
			this.providerName = providerName;
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Copies every column of the DataSourceInformation schema collection into the schema as a
		/// string; if the table had several rows, later rows would overwrite earlier ones. The
		/// builders read ParameterMarkerPattern from this result.
		/// </summary>
		public DataSchemaInfo ResolveSchema()
		{
			DataSchemaInfo schemaInfo = new DataSchemaInfo();
			using (DbConnection connection = this.CreateConnection())
			{
				connection.Open();

				DataTable schemaTable = connection.GetSchema("DataSourceInformation");
				foreach (DataRow schemaRow in schemaTable.Rows)
				{
					foreach (DataColumn schemaColumn in schemaTable.Columns)
					{
						string variableName = schemaColumn.ColumnName;
						object variableValueInstance = schemaRow[schemaColumn];

						string variableValue = Convert.ToString(variableValueInstance);
						schemaInfo[variableName] = variableValue;
					}
				}
			}

			return schemaInfo;
		}

		public DataRecordCollection ExecuteQuery(DataCommandInfo command)
		{
			DataRecordCollection records = new DataRecordCollection();
			using (DbConnection connection = this.CreateConnection())
			{
				connection.Open();

				DbCommand cmd = this.CreateCommand(command);
				cmd.Connection = connection;

				using (DbDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						DataRecordInfo record = new DataRecordInfo();

						for (int i = 0; i < reader.FieldCount; i++)
						{
							string fieldName = reader.GetName(i);
							object fieldValue = reader.GetValue(i);
							// Field names are keys, so when a result set has two columns with the
							// same name only the last value is kept.
							record[fieldName] = fieldValue;
						}

						records.Add(record);
					}
				}
			}

			return records;
		}

		public void ExecuteCommand(DataCommandInfo command)
		{
			using (DbConnection connection = this.CreateConnection())
			{
				connection.Open();

				using (DbTransaction transaction = connection.BeginTransaction())
				{
					DbCommand cmd = this.CreateCommand(command);
					cmd.Connection = connection;
					cmd.Transaction = transaction;
					
					// If ExecuteNonQuery throws, Commit is never reached and the transaction is
					// disposed uncommitted.
					cmd.ExecuteNonQuery();

					transaction.Commit();
				}
			}
		}

		private DbConnection CreateConnection()
		{
			// GetFactory needs the provider name to be registered with DbProviderFactories; an
			// unknown name makes it throw before any connection exists.
			DbProviderFactory factory = DbProviderFactories.GetFactory(this.providerName);
			DbConnection connection = factory.CreateConnection();
			connection.ConnectionString = this.connectionString;
			return connection;
		}

		private DbCommand CreateCommand(DataCommandInfo command)
		{
			DbProviderFactory factory = DbProviderFactories.GetFactory(this.providerName);
			DbCommand cmd = factory.CreateCommand();
			cmd.CommandText = command.Text;
			// Parameter names are passed through unchanged, so they must match the markers the
			// command text uses.
			foreach (DataParameterInfo deliverParameter in command.Parameters)
			{
				DbParameter parameter = factory.CreateParameter();
				parameter.ParameterName = deliverParameter.Name;
				parameter.Value = deliverParameter.Value;
				cmd.Parameters.Add(parameter);
			}
			return cmd;
		}
	}
}
