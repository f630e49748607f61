/*
 * Serves a cube data source. It resolves the configured connection string, builds a command from
 * the select text, and binds parameters that are either evaluated from their expressions or taken
 * as stored defaults. CubeSchemaAdapter reads the schema by calling back into CreateConnection and
 * CreateCommand with evaluation off. Execute fills a ResultSet from a CubeDataEnumerable over this
 * provider. Initialize must run before CreateConnection, because it creates the connection
 * resolver. A failure to get the command provider or to create the connection is rethrown as
 * CubeDataSourceException with guidance, and the original exception is kept as the inner one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Telerik.Reporting.Processing.Data.DataModeling.Multidimensional;

namespace Telerik.Reporting.Processing.Data
{
    class CubeQueryProvider : SimpleDataProvider<CubeDataSource>, ICubeDataProvider
    {
        /// <summary>
        /// Set in Initialize and null before it; it turns a connection name into that connection's
        /// stored string.
        /// </summary>
        DataConnectionResolver connectionResolver;

        #region ICubeDataProvider members

        /// <summary>
        /// CubeSchemaAdapter adds no columns unless both the connection string and the select
        /// command are non-empty.
        /// </summary>
        public bool IsConfigured
        {
            get
            {
                return !string.IsNullOrEmpty(DataSource.ConnectionString)
                    && !string.IsNullOrEmpty(DataSource.SelectCommand);
            }
        }

        #endregion

        protected override void Initialize()
        {
            base.Initialize();
            this.connectionResolver = new DataConnectionResolver(this);
        }

        protected override SimpleSchemaAdapter CreateSchemaAdapter()
        {
            return new CubeSchemaAdapter(this);
        }

        /// <summary>
        /// Builds the command with default, unevaluated values and reports only input and
        /// input-output parameters by name. Each one is typed DbType.String whatever its provider
        /// type is, and the connection is disposed on return.
        /// </summary>
        public QueryParameter[] GetParameters()
        {
            using (var connection = CreateConnection())
            {
                var command = CreateCommand(connection, false);
                var list = new List<QueryParameter>();

                foreach (IDbDataParameter parameter in command.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.Input
                        || parameter.Direction == ParameterDirection.InputOutput)
                    {
                        var item = new QueryParameter() { Name = parameter.ParameterName, DbType = DbType.String };
                        list.Add(item);
                    }
                }

                return list.ToArray();
            }
        }

        public override ResultSet Execute(MultidimensionalQuery query)
        {
            var resultSet = new ResultSet(query, this.ExpressionContext);
            var adapter = new CubeDataEnumerable(this);
            resultSet.Fill(adapter);
            return resultSet;
        }

        public IDbConnection CreateConnection()
        {
            var queryProvider = GetCommandProvider();

            // GetCommandProvider is called before the try, so a missing ADOMD.NET provider keeps
            // its own message instead of this connection one.
            try
            {
                // The string is passed both as the name and as the fallback. If it names a known
                // connection, that entry's string is used; otherwise the text is used as given.
                var connection = this.connectionResolver.GetConnectionString(this.DataSource.ConnectionString, this.DataSource.ConnectionString);
                return queryProvider.CreateConnection(connection);
            }
            catch (Exception ex)
            {
                string message = "Unable to establish a connection to the database. Please, verify that your connection string is valid.";
                message += " In case you use a named connection string from the application configuration file,";
                message += " make sure the name is correct and the connection string settings are present in the configuration file of your application.";
                throw new CubeDataSourceException(message, ex);
            }
        }

        public IDbCommand CreateCommand(IDbConnection connection)
        {
            return CreateCommand(connection, true);
        }

        /// <summary>
        /// The connection is attached before the parameters are added. With evaluateParameters
        /// false, stored default values are bound instead of evaluated expressions.
        /// </summary>
        public IDbCommand CreateCommand(IDbConnection connection, bool evaluateParameters)
        {
            var queryProvider = GetCommandProvider();
            var command = queryProvider.CreateCommand(this.DataSource.SelectCommand);
            command.Connection = connection;

            var parameters = GetCommandParameters(evaluateParameters);
            queryProvider.CreateParameters(command, parameters);

            return command; 
        }

        public ICubeSchemaMapping CreateMapping()
        {
            return new CubeSchemaMapping(this.DataSource.Mappings);
        }

        private ICubeCommandProvider GetCommandProvider()
        {
            try
            {
                return CubeCommandProviderFactory.GetCommandProvider();
            }
            catch (Exception ex)
            {
                string message = "Unable to locate the ADOMD.NET client data provider. Please, make sure that you have a valid reference to the Microsoft.AnalysisServices.AdomdClient assembly.";
                message += " In case you have a different version of the ADOMD.NET client data provider installed than the required one,";
                message += " you need to specify an appropriate assembly binding redirect in the configuration file of your application.";
                throw new CubeDataSourceException(message, ex);
            }
        }

        private CubeDataSourceParameterCollection GetCommandParameters(bool evaluateParameters)
        {
            if (evaluateParameters)
            {
                return GetEvaluatedParameters();
            }
            else
            {
                return GetDefaultParameters();
            }
        }

        /// <summary>
        /// Calls Evaluate on each parameter's Value with null as the second argument, and keeps
        /// each name and the declaration order.
        /// </summary>
        private CubeDataSourceParameterCollection GetEvaluatedParameters()
        {
            var parameters = new CubeDataSourceParameterCollection();

            foreach (CubeDataSourceParameter item in this.DataSource.Parameters)
            {
                var value = Evaluate(item.Value, null);
                parameters.Add(item.Name, value);
            }

            return parameters;
        }

        /// <summary>
        /// DefaultValues is looked up through TypeDescriptor, so a descriptor-supplied property
        /// counts as well. If it exists, its collection supplies the values; otherwise each
        /// parameter's raw Value is used unevaluated.
        /// </summary>
        private CubeDataSourceParameterCollection GetDefaultParameters()
        {
            var parameters = new CubeDataSourceParameterCollection();

            var dataSourceProperties = TypeDescriptor.GetProperties(this.DataSource);
            var dataSourceDefaultValues = dataSourceProperties["DefaultValues"];

            if (dataSourceDefaultValues != null)
            {
                // The property value must be a CubeDataSourceParameterCollection for this cast to
                // succeed.
                var defaultValues = (CubeDataSourceParameterCollection)dataSourceDefaultValues.GetValue(this.DataSource);

                foreach (CubeDataSourceParameter item in defaultValues)
                {
                    parameters.Add(item.Name, item.Value);
                }
            }
            else
            {
                foreach (CubeDataSourceParameter item in this.DataSource.Parameters)
                {
                    parameters.Add(item.Name, item.Value);
                }
            }

            return parameters;
        }
    }
}
