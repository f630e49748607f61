/*
 * Builds ADO.NET connections, commands and parameters through an ISqlProviderFactory and fills a
 * command's parameters from a data source parameter collection. Text commands are rewritten by a
 * resolver that finds markers and expands array values into one parameter per element. Stored
 * procedures get their parameters derived from the server and matched by name. The OleDb and ODBC
 * subclasses adjust the result after the shared step.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Odbc;

namespace Telerik.Reporting.Processing.Data
{
    #region SqlCommandProvider
    internal class SqlCommandProvider : ISqlCommandProvider
    {
        #region Properties

        public ISqlProviderFactory ProviderFactory { get; private set; }

        #endregion

        #region Constructors

        public SqlCommandProvider(ISqlProviderFactory providerFactory)
        {
            ProviderFactory = providerFactory;
        }

        #endregion

        #region ISqlCommandProvider Members

        public IDbConnection CreateConnection(string connectionString)
        {
            IDbConnection connection = ProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;

            return connection;
        }

        /// <summary>
        /// Command types other than Text and StoredProcedure leave the command type that the
        /// provider's command has by default.
        /// </summary>
        public IDbCommand CreateCommand(string commandText, SqlDataSourceCommandType commandType)
        {
            IDbCommand command = ProviderFactory.CreateCommand();
            command.CommandText = commandText;

            switch (commandType)
            {
                case SqlDataSourceCommandType.Text:
                    command.CommandType = System.Data.CommandType.Text;
                    break;

                case SqlDataSourceCommandType.StoredProcedure:
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    break;
            }

            return command;
        }

        /// <summary>
        /// A null value is stored as DBNull.Value, which is how ADO.NET sends SQL NULL.
        /// </summary>
        public IDbDataParameter CreateParameter(string parameterName, DbType parameterType, object parameterValue)
        {
            IDbDataParameter parameter = ProviderFactory.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.DbType = parameterType;

            if (parameterValue != null)
            {
                parameter.Value = parameterValue;
            }
            else
            {
                parameter.Value = DBNull.Value;
            }

            return parameter;
        }

        /// <summary>
        /// Call this only after the command has its connection and text, since both resolution
        /// paths use command.Connection. Other command types receive no parameters.
        /// </summary>
        public void CreateParameters(IDbCommand command, SqlDataSourceParameterCollection parameters)
        {
            switch (command.CommandType)
            {
                case System.Data.CommandType.Text:
                    ResolveStatement(command, parameters);
                    break;

                case System.Data.CommandType.StoredProcedure:
                    ResolveProcedure(command, parameters);
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The resolver rewrites the text and lists the parameters. A parameter bound to an array
        /// adds one ADO.NET parameter per element, named after its binding; any other parameter
        /// adds a single one. For example, ids = [1, 2] adds ids1 and ids2 with the same DbType. An
        /// empty array leaves no bindings and a null value, so it adds one parameter holding
        /// DBNull.
        /// </summary>
        protected virtual void ResolveStatement(IDbCommand command, SqlDataSourceParameterCollection parameters)
        {
            ISqlCommandResolver commandResolver = ProviderFactory.CreateResolver(command.Connection);

            SqlCommandInfo commandInfo = commandResolver.ResolveCommand(command.CommandText, parameters);

            command.CommandText = commandInfo.Text;

            foreach (SqlParameterInfo parameterInfo in commandInfo.Parameters)
            {
                if (parameterInfo.Bindings.Count > 0)
                {
                    foreach (SqlBindingInfo bindingInfo in parameterInfo.Bindings)
                    {
                        IDbDataParameter parameter = CreateParameter(bindingInfo.Name, parameterInfo.DbType, bindingInfo.Value);
                        command.Parameters.Add(parameter);
                    }
                }
                else
                {
                    IDbDataParameter parameter = CreateParameter(parameterInfo.Name, parameterInfo.DbType, parameterInfo.Value);
                    command.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// DeriveParameters fills command.Parameters with the procedure's own list. Each input or
        /// input-output parameter is reset to DBNull, then given the value of the data source
        /// parameter with exactly the same name, if there is one and its value is not null. Output
        /// and return-value parameters are left untouched.
        /// </summary>
        protected virtual void ResolveProcedure(IDbCommand command, SqlDataSourceParameterCollection parameters)
        {
            ProviderFactory.DeriveParameters(command);

            foreach (IDbDataParameter parameter in command.Parameters)
            {
                if (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput)
                {
                    parameter.Value = DBNull.Value;

                    if (parameters.Contains(parameter.ParameterName))
                    {
                        SqlDataSourceParameter parameterValue = parameters[parameter.ParameterName];

                        if (parameterValue.Value != null)
                        {
                            parameter.Value = parameterValue.Value;
                        }
                    }
                }
            }
        }

        #endregion
    }
    #endregion

    #region OleDbCommandProvider

    internal class OleDbCommandProvider : SqlCommandProvider
    {
        public OleDbCommandProvider(ISqlProviderFactory providerFactory) : base(providerFactory) { }

        /// <summary>
        /// Runs after the base so it sees every parameter, including array bindings. Each parameter
        /// left at DBNull gets Size 16, and decimal ones also get Precision 15 and Scale 10.
        /// </summary>
        protected override void ResolveStatement(IDbCommand command, SqlDataSourceParameterCollection parameters)
        {
            base.ResolveStatement(command, parameters);

            foreach (IDbDataParameter parameter in command.Parameters)
            {
                if (parameter.Value == DBNull.Value)
                {
                    parameter.Size = 16;
                    if (parameter.DbType == DbType.Decimal)
                    {
                        parameter.Precision = 15;
                        parameter.Scale = 10;
                    }
                }
            }
        }
        
    }
    #endregion

    #region OdbcCommandProvider

    internal class OdbcCommandProvider : SqlCommandProvider
    {
        public OdbcCommandProvider(ISqlProviderFactory providerFactory) : base(providerFactory) { }

        /// <summary>
        /// Runs after the base, so the procedure name is still the plain command text while
        /// parameters are derived; the text is then replaced with the ODBC call escape. A procedure
        /// GetOrders with a return value and two inputs becomes "{? = call GetOrders(?, ?)}".
        /// Without a return-value parameter the "? = " prefix is left out.
        /// </summary>
        protected override void ResolveProcedure(IDbCommand command, SqlDataSourceParameterCollection parameters)
        {
            base.ResolveProcedure(command, parameters);

            StringBuilder commandBuilder = new StringBuilder();

            commandBuilder.Append("{");
            bool parametersAreBounded = false;
            foreach (IDbDataParameter parameter in command.Parameters)
            {
                if (parameter.Direction == ParameterDirection.ReturnValue)
                {
                    parametersAreBounded = true;
                    break;
                }
            }
            if (parametersAreBounded)
            {
                commandBuilder.Append("? = ");
            }
            commandBuilder.Append("call ");
            commandBuilder.Append(command.CommandText);
            commandBuilder.Append("(");

            bool parameterIsBounded = false;
            // Every non-return parameter, output ones included, gets one placeholder in the order
            // command.Parameters holds them, with commas only between placeholders.
            foreach (IDbDataParameter parameter in command.Parameters)
            {
                if (parameter.Direction != ParameterDirection.ReturnValue)
                {
                    if (parameterIsBounded)
                    {
                        commandBuilder.Append(", ");
                    }
                    else
                    {
                        parameterIsBounded = true;
                    }
                    commandBuilder.Append("?");

                }
            }
            commandBuilder.Append(")");

            commandBuilder.Append("}");

            command.CommandText = commandBuilder.ToString();
        } 
    }
    #endregion
}
