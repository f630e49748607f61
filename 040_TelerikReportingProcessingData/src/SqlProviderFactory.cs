/*
 * Adapts a provider invariant name to ADO.NET objects through DbProviderFactories and configures
 * the command parser from the connection's own metadata. Each creation call looks the provider
 * factory up again, so an unregistered name throws on first use rather than at construction.
 * Parser creation and parameter derivation both open the connection if it is not already open, and
 * both leave it open.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;

namespace Telerik.Reporting.Processing.Data
{
    #region SqlProviderFactory
    internal class SqlProviderFactory : ISqlProviderFactory
    {
        #region Properties

        public string ProviderName { get; private set; }

        #endregion

        #region Constructors

        public SqlProviderFactory(string providerName)
        {
            ProviderName = providerName;
        }

        #endregion

        #region ISchemaProvider Members

        public IDbConnection CreateConnection()
        { 
            DbProviderFactory providerFactory = GetProviderFactory();
            return providerFactory.CreateConnection();
        }

        public IDbCommand CreateCommand()
        {
            DbProviderFactory providerFactory = GetProviderFactory();
            return providerFactory.CreateCommand();
        }

        public IDbDataParameter CreateParameter()
        {
            DbProviderFactory providerFactory = GetProviderFactory();
            return providerFactory.CreateParameter();
        }

        public ISqlCommandParser CreateParser(IDbConnection connection)
        {
            SqlCommandParser parser = new SqlCommandParser();

            LoadSettings(connection, parser);

            return parser;
        }

        /// <summary>
        /// Reads the DataSourceInformation schema collection and fills the parser from its marker
        /// pattern, marker format and name pattern columns; a null column leaves that property
        /// unset. A connection that is not a DbConnection leaves all three unset. The parser then
        /// finds no markers, and the command text passes through unchanged.
        /// </summary>
        private void LoadSettings(IDbConnection connection, SqlCommandParser parser)
        {
            DbConnection connectionObject = connection as DbConnection;

            if (connectionObject != null)
            {
                if (connectionObject.State != ConnectionState.Open)
                {
                    connectionObject.Open();
                }
                DataTable settingsTable = connectionObject.GetSchema(DbMetaDataCollectionNames.DataSourceInformation);

                foreach (DataRow settingsRow in settingsTable.Rows)
                {
                    if (!settingsRow.IsNull(DbMetaDataColumnNames.ParameterMarkerPattern))
                    {
                        parser.ParameterMarkerPattern = (string)settingsRow[DbMetaDataColumnNames.ParameterMarkerPattern];
                    }
                    if (!settingsRow.IsNull(DbMetaDataColumnNames.ParameterMarkerFormat))
                    {
                        parser.ParameterMarkerFormat = (string)settingsRow[DbMetaDataColumnNames.ParameterMarkerFormat];
                    }

                    if (!settingsRow.IsNull(DbMetaDataColumnNames.ParameterNamePattern))
                    {
                        parser.ParameterNamePattern = (string)settingsRow[DbMetaDataColumnNames.ParameterNamePattern];
                    }
                }
            }
        }

        public ISqlCommandResolver CreateResolver(IDbConnection connection)
        {
            ISqlCommandParser commandParser = CreateParser(connection);
            SqlCommandResolver resolver = new SqlCommandResolver(commandParser);
            return resolver;
        }

        /// <summary>
        /// Locates a public DeriveParameters method on the provider's command builder that accepts
        /// this exact command type, and invokes it. Without a connection, or without such a method,
        /// the command's parameters are left as they are. The connection is opened first because
        /// this call goes to the server to read the procedure definition.
        /// </summary>
        public void DeriveParameters(IDbCommand command)
        {
            IDbConnection connection = command.Connection;
            if (null != connection)
            {
                DbProviderFactory providerFactory = GetProviderFactory();
                DbCommandBuilder builder = providerFactory.CreateCommandBuilder();

                Type builderType = builder.GetType();
                Type commandType = command.GetType();
                Type[] paramTypes = new Type[] { commandType };
                MethodInfo method = builderType.GetMethod("DeriveParameters", paramTypes);

                if (null != method)
                {
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    object[] args = new object[] { command };
                    // Invoke ignores the target for static methods, so this works whether the
                    // builder's DeriveParameters is static or an instance method.
                    method.Invoke(builder, args);
                }
            }
        }
        private DbProviderFactory GetProviderFactory()
        {
            DbProviderFactory providerFactory = DbProviderFactories.GetFactory(this.ProviderName);
            return providerFactory;
        }
        #endregion

    }
    #endregion
}
