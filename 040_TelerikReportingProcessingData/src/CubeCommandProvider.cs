/*
 * Builds connections, commands and parameters for cube queries through a provider factory that is
 * loaded by reflection. CubeCommandProviderFactory finds the factory type, creates an instance and
 * passes it to a new CubeCommandProvider, which then asks that factory for every object it
 * returns. CreateParameters scans a command's text for @ markers and adds one parameter for each
 * distinct name. It takes values from the cube parameter collection and turns arrays into a
 * braced, comma-separated string.
 */
using System;
using System.Data;
using System.Text;

namespace Telerik.Reporting.Processing.Data
{
    internal static class CubeCommandProviderFactory
    {
        /// <summary>
        /// The type is looked up by its short name first; only when that fails is it looked up by
        /// its assembly-qualified name with throwOnError set, so a missing assembly raises an
        /// exception here instead of returning null.
        /// </summary>
        public static ICubeProviderFactory GetProviderFactory()
        {
            Type type = Type.GetType("Telerik.Reporting.Adomd.AdomdProviderFactory", false);

            if (null == type)
            {
                type = Type.GetType("Telerik.Reporting.Adomd.AdomdProviderFactory, Telerik.Reporting.Adomd, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", true);
            }
            // The factory type needs a public parameterless constructor and must implement
            // ICubeProviderFactory, or the creation or the cast throws.
            return (ICubeProviderFactory)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Each call loads and creates a new factory; nothing is cached between calls.
        /// </summary>
        public static ICubeCommandProvider GetCommandProvider()
        {
            var providerFactory = GetProviderFactory();
            return new CubeCommandProvider(providerFactory);
        }
    }

    internal class CubeCommandProvider : ICubeCommandProvider
    {
        public ICubeProviderFactory ProviderFactory { get; private set; }

        public CubeCommandProvider(ICubeProviderFactory providerFactory)
        {
            this.ProviderFactory = providerFactory;
        }

        public IDbConnection CreateConnection(string connectionString)
        {
            var connection = this.ProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;

            return connection;
        }

        public IDbCommand CreateCommand(string commandText)
        {
            var command = ProviderFactory.CreateCommand();
            command.CommandText = commandText;

            return command;
        }

        /// <summary>
        /// The value is converted to text first and then passed to the string overload, which the
        /// compiler picks because parameterText is typed string, so this call does not recurse.
        /// </summary>
        public IDbDataParameter CreateParameter(string parameterName, object parameterValue)
        {
            string parameterText = FormatValue(parameterValue);

            return CreateParameter(parameterName, parameterText);
        }

        /// <summary>
        /// Non-array values go through Convert.ToString, which formats with the current culture and
        /// turns null into an empty string. Arrays become a braced list of their non-empty
        /// elements: new object[] { 1, null, "a" } gives "{1, a}", and an empty array gives "{}".
        /// </summary>
        private static string FormatValue(object parameterValue)
        {
            Array array = parameterValue as Array;
            if (array == null)
            {
                return Convert.ToString(parameterValue);
            }

            var retVal = new StringBuilder();

            retVal.Append("{");
            // Set once an element has been written; every later element is preceded by ", ".
            bool first = false;
            foreach (object element in array)
            {
                string value = Convert.ToString(element);
                // Elements whose text is null or empty are dropped entirely and leave no separator
                // behind.
                if (!string.IsNullOrEmpty(value))
                {
                    if (first)
                    {
                        retVal.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    retVal.Append(value);
                }
            }
            retVal.Append("}");

            return retVal.ToString();
        }

        public IDbDataParameter CreateParameter(string parameterName, string parameterValue)
        {
            var parameter = this.ProviderFactory.CreateParameter();
            parameter.ParameterName = parameterName;

            // A null text is stored as an empty string, so every parameter created here has a
            // non-null string Value.
            if (parameterValue != null)
            {
                parameter.Value = parameterValue;
            }
            else
            {
                parameter.Value = string.Empty;
            }

            return parameter;
        }

        /// <summary>
        /// Parameter markers in the command text are matched as @ followed by letters, digits, _, $
        /// or #.
        /// </summary>
        public void CreateParameters(IDbCommand command, CubeDataSourceParameterCollection parameters)
        {
            var parser = new SqlCommandParser()
            {
                ParameterMarkerPattern = "@([A-Za-z0-9_$#]*)",
                ParameterNamePattern = "([A-Za-z0-9_$#]*)"
            };

            var tokens = parser.ParseParameterMarkers(command.CommandText);

            foreach (var token in tokens)
            {
                var parameterName = parser.ExtractParameterName(token.Text);

                // A name that appears several times in the text, or that the command already has,
                // produces only one parameter.
                if (!command.Parameters.Contains(parameterName))
                {
                    // Names with no entry in the supplied collection still get a parameter; the
                    // null value becomes an empty string through FormatValue and the string
                    // overload.
                    object parameterValue = null;

                    if (parameters.Contains(parameterName))
                    {
                        var parameter = parameters[parameterName];
                        parameterValue = parameter.Value;
                    }

                    var dbParameter = this.CreateParameter(parameterName, parameterValue);

                    command.Parameters.Add(dbParameter);
                }
            }
        }
    }
}
