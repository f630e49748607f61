/*
 * Runs the select command of a SQL data source. It resolves the connection string and provider
 * name, picks a command provider for that provider, and builds a command with parameters; Execute
 * hands the data to the result set through SqlDataEnumerable. Parameter values come from
 * evaluating the data source's parameter expressions. When only the parameter list is needed, they
 * come from default values without evaluation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Telerik.Reporting.Processing.Data
{
    #region SqlQueryProvider

    /// <summary>
    /// Provides access to data in the specified database. 
    /// </summary>
    internal class SqlQueryProvider : SimpleDataProvider<SqlDataSource>, ISqlDataProvider
    {
        #region ISqlDataProvider Members

        private DataConnectionResolver connectionResolver;

        /// <summary>
        /// The provider counts as configured only when it has both a connection string and a select
        /// command.
        /// </summary>
        bool ISqlDataProvider.IsConfigured
        {
            get { return (!String.IsNullOrEmpty(DataSource.ConnectionString) && !String.IsNullOrEmpty(DataSource.SelectCommand)); }
        }

        /// <summary>
        /// Builds the command with default values only, then reports its input and input-output
        /// parameters. For stored procedures these are the server-derived ones; for text commands
        /// they are the ones created from markers. The connection is disposed on return.
        /// </summary>
        public QueryParameter[] GetParameters()
        {
            using (IDbConnection connection = CreateConnection())
            {
                IDbCommand command = CreateCommand(connection, false);

                var queryParameters = new List<QueryParameter>();
                foreach (IDbDataParameter parameter in command.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.Input ||
                        parameter.Direction == ParameterDirection.InputOutput)
                    {
                        QueryParameter queryParameter = new QueryParameter { Name = parameter.ParameterName, DbType = parameter.DbType };
                        queryParameters.Add(queryParameter);
                    }
                }
                return queryParameters.ToArray();
            }
        }

        #endregion

        #region SimpleDataProvider

        protected override void Initialize()
        {
            base.Initialize();
            this.connectionResolver = new DataConnectionResolver(this);
        }

        protected override SimpleSchemaAdapter CreateSchemaAdapter()
        {
            return new SqlSchemaAdapter(this);
        }

        public override ResultSet Execute(MultidimensionalQuery query)
        {
            ResultSet resultSet = new ResultSet(query, this.ExpressionContext);

            var data = new SqlDataEnumerable(this);

            resultSet.Fill(data);
            return resultSet;
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Any failure while resolving the connection string or creating the connection is wrapped
        /// in SqlDataSourceException, with the original as the inner exception. A failure while
        /// choosing the command provider is not wrapped.
        /// </summary>
        public IDbConnection CreateConnection()
        {
            ISqlCommandProvider commandProvider = GetCommandProvider();
            try
            {
                // Resolve connection string
                string connectionString = this.connectionResolver.GetConnectionString(DataSource.ConnectionString, DataSource.ConnectionString);

                return commandProvider.CreateConnection(connectionString);
            }
            catch (Exception ex)
            {
                throw new SqlDataSourceException("Unable to establish a connection to the database. Please, verify that your connection string is valid. In case you use a named connection string from the application configuration file, make sure the name is correct and the connection string settings are present in the configuration file of your application.", ex);
            }
        }

        public IDbCommand CreateCommand(IDbConnection connection)
        {
            return CreateCommand(connection, true);
        }

        /// <summary>
        /// The connection is attached before CreateParameters because resolving markers and
        /// deriving procedure parameters both query it.
        /// </summary>
        public IDbCommand CreateCommand(IDbConnection connection, bool evaluateParameters)
        {
            ISqlCommandProvider commandProvider = GetCommandProvider();

            IDbCommand command = commandProvider.CreateCommand(DataSource.SelectCommand, DataSource.SelectCommandType);
            command.Connection = connection;
            command.CommandTimeout = DataSource.CommandTimeout;

            SqlDataSourceParameterCollection commandParameters = GetCommandParameters(evaluateParameters);
            commandProvider.CreateParameters(command, commandParameters);

            return command;
        }

        private ISqlCommandProvider GetCommandProvider()
        {
            string providerName = this.connectionResolver.GetProviderName(this.DataSource.ConnectionString, this.DataSource.ProviderName);
            return SqlCommandProviderFactory.GetCommandProvider(providerName);
        }

        private SqlDataSourceParameterCollection GetCommandParameters(bool evaluateParameters)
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
        /// Each parameter's Value is passed through Evaluate before being copied, so the collection
        /// handed on holds the results rather than the expressions.
        /// </summary>
        private SqlDataSourceParameterCollection GetEvaluatedParameters()
        {
            SqlDataSourceParameterCollection parameters = new SqlDataSourceParameterCollection();

            foreach (SqlDataSourceParameter parameter in DataSource.Parameters)
            {
                object parameterValue = Evaluate(parameter.Value, null);

                parameters.Add(parameter.Name, parameter.DbType, parameterValue);
            }
            return parameters;
        }

        /// <summary>
        /// If TypeDescriptor finds a DefaultValues property, it supplies names, types and values.
        /// Otherwise the data source parameters are copied with names and types only, without their
        /// values.
        /// </summary>
        private SqlDataSourceParameterCollection GetDefaultParameters()
        {
            SqlDataSourceParameterCollection parameters = new SqlDataSourceParameterCollection();

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(DataSource);
            PropertyDescriptor defaultValues = properties["DefaultValues"];

            if (defaultValues != null)
            {
                SqlDataSourceParameterCollection defaultParameters = (SqlDataSourceParameterCollection)defaultValues.GetValue(DataSource);
                foreach (SqlDataSourceParameter defaultParameter in defaultParameters)
                {
                    parameters.Add(defaultParameter.Name, defaultParameter.DbType, defaultParameter.Value);
                }
            }
            else
            {
                foreach (SqlDataSourceParameter parameter in DataSource.Parameters)
                {
                    parameters.Add(parameter.Name, parameter.DbType);
                }
            }
            return parameters;
        }

        #endregion
    }
    #endregion
}
