/*
 * Rewrites a SQL statement's parameter markers into a list of parameters bound to data source
 * values. ResolveCommand runs three steps on one SqlCommandInfo in a fixed order. First it parses
 * markers into SqlParameterInfo entries that remember each occurrence. Then it looks up each
 * entry's value through a named or positional mapping and expands arrays into bindings. Finally it
 * splices the binding markers back into the text. The name generators keep generated names from
 * colliding, and the small collection and info types carry state between the steps.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data
{
    #region SqlCommandResolver

    internal class SqlCommandResolver : ISqlCommandResolver
    {
        #region Properties

        public ISqlCommandParser CommandParser { get; private set; }

        #endregion

        #region Constructors

        public SqlCommandResolver(ISqlCommandParser commandParser)
        {
            CommandParser = commandParser;
        }

        #endregion

        #region Methods

        public SqlCommandInfo ResolveCommand(string commandText, SqlDataSourceParameterCollection parameters)
        {
            SqlCommandInfo commandInfo = new SqlCommandInfo {Text = commandText};

            ISqlParameterMapping parameterMapping = CreateMapping(parameters);
            ResolveCommand(commandInfo, parameterMapping);

            return commandInfo;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The parser's name pattern decides the mapping. With names, data source parameters are
        /// matched by name; without, they are matched by the order in which distinct markers first
        /// appear.
        /// </summary>
        private ISqlParameterMapping CreateMapping(SqlDataSourceParameterCollection parameters)
        {
            if (this.CommandParser.IsParameterNameSupported)
            {
                return new NamedParameterMapping(parameters);
            }
            else
            {
                return new PositionalParameterMapping(parameters);
            }
        }

        /// <summary>
        /// The order matters: ResolveParameters only sees entries created by parsing, and
        /// FormatCommand only rewrites entries that resolution gave bindings.
        /// </summary>
        private void ResolveCommand(SqlCommandInfo commandInfo, ISqlParameterMapping parameterMapping)
        {
            ParseParameters(commandInfo);

            ResolveParameters(commandInfo, parameterMapping);

            FormatCommand(commandInfo);
        }

        /// <summary>
        /// The same name used twice shares one entry holding both tokens, so it maps to a single
        /// value. Markers without a name each get a new generated name (Parameter1, Parameter2,
        /// ...), because the generator checks the entries added so far; nameless positional markers
        /// are therefore never merged. Index records first-appearance order, and DbType stays
        /// String until a data source parameter overrides it.
        /// </summary>
        private void ParseParameters(SqlCommandInfo commandInfo)
        {
            ParameterNameGenerator parameterNameGenerator = new ParameterNameGenerator(commandInfo);

            SqlTokenCollection parameterTokens = this.CommandParser.ParseParameterMarkers(commandInfo.Text);

            foreach (SqlTokenInfo parameterToken in parameterTokens)
            {
                string parameterText = parameterToken.Text;
                string parameterName = this.CommandParser.ExtractParameterName(parameterText);

                if (string.IsNullOrEmpty(parameterName))
                {
                    parameterName = parameterNameGenerator.GetUniqueName("Parameter");
                }

                if (commandInfo.Parameters.Contains(parameterName))
                {
                    SqlParameterInfo parameterInfo = commandInfo.Parameters[parameterName];
                    parameterInfo.Tokens.Add(parameterToken);
                }
                else
                {
                    int index = commandInfo.Parameters.Count;
                    SqlParameterInfo parameterInfo = new SqlParameterInfo();
                    parameterInfo.Name = parameterName;
                    parameterInfo.Text = parameterText;
                    parameterInfo.Index = index;
                    parameterInfo.DbType = DbType.String;
                    parameterInfo.Tokens.Add(parameterToken);
                    
                    commandInfo.Parameters.Add(parameterInfo);
                }
            }
        }

        /// <summary>
        /// A matched entry takes the data source parameter's name, type and value. An array value
        /// is spread into one binding per element, each with a generated name such as ids1 and
        /// ids2. The entry's own value is then cleared so only the bindings are sent. An unmatched
        /// entry keeps its parsed name, String type and null value.
        /// </summary>
        private void ResolveParameters(SqlCommandInfo commandInfo, ISqlParameterMapping parameterMapping)
        {
            ParameterNameGenerator parameterNameGenerator = new ParameterNameGenerator(commandInfo);

            foreach (SqlParameterInfo parameterInfo in commandInfo.Parameters)
            {
                SqlDataSourceParameter lookupParameter = parameterMapping.GetParameter(parameterInfo);

                if (lookupParameter != null)
                {
                    parameterInfo.Name = lookupParameter.Name;
                    parameterInfo.DbType = lookupParameter.DbType;
                    parameterInfo.Value = lookupParameter.Value;

                    if (lookupParameter.Value is Array)
                    {
                        foreach (object bindingValue in (Array)lookupParameter.Value)
                        {
                            // The generator checks the bindings already added to this entry, so
                            // each new binding must be added before the next name is requested.
                            string bindingName = parameterNameGenerator.GetUniqueName(parameterInfo.Name);

                            SqlBindingInfo bindingInfo = new SqlBindingInfo();
                            bindingInfo.Name = bindingName;
                            bindingInfo.Value = bindingValue;

                            parameterInfo.Bindings.Add(bindingInfo);
                        }
                        parameterInfo.Value = null;
                    }
                }
            }
        }
        /// <summary>
        /// Each occurrence of an array-bound parameter is replaced by the comma-joined markers of
        /// its bindings; parameters without bindings keep their original text.
        /// </summary>
        private void FormatCommand(SqlCommandInfo commandInfo)
        {
            SqlTokenCollection parameterTokens = new SqlTokenCollection();

            foreach (SqlParameterInfo parameterInfo in commandInfo.Parameters)
            {
                if (parameterInfo.Bindings.Count > 0)
                {
                    List<string> parameterNames = new List<string>();
                    foreach (SqlBindingInfo bindingInfo in parameterInfo.Bindings)
                    {
                        string parameterText = CommandParser.FormatParameterMarker(bindingInfo.Name);
                        parameterNames.Add(parameterText);
                    }

                    string[] parameterTokenNames = parameterNames.ToArray();
                    string parameterListText = string.Join(", ", parameterTokenNames);

                    foreach (SqlTokenInfo parameterToken in parameterInfo.Tokens)
                    {
                        SqlTokenInfo lookupToken = new SqlTokenInfo();
                        lookupToken.Text = parameterListText;
                        lookupToken.Index = parameterToken.Index;
                        lookupToken.Count = parameterToken.Count;
                        parameterTokens.Add(lookupToken);
                    }
                }
            }
            if (parameterTokens.Count > 0)
            {
                // Replacing from the highest offset down keeps the recorded offsets of earlier
                // tokens valid, since changing a later span never shifts text before it. With
                // "WHERE a IN (@ids) OR b IN (@ids)" and two bindings, the second token is
                // rewritten first, then the first, giving "(@ids1, @ids2)" in both places.
                parameterTokens.Sort(delegate(SqlTokenInfo firstInfo, SqlTokenInfo secondInfo)
                                     {
                                         return secondInfo.Index.CompareTo(firstInfo.Index);
                                     }
                );
                StringBuilder textBuilder = new StringBuilder(commandInfo.Text);
                foreach (SqlTokenInfo parameterToken in parameterTokens)
                {
                    textBuilder.Remove(parameterToken.Index, parameterToken.Count);
                    textBuilder.Insert(parameterToken.Index, parameterToken.Text);
                }

                commandInfo.Text = textBuilder.ToString();
            }
        }

        #endregion
    }
    #endregion

    #region NamedParameterMapping

    internal class NamedParameterMapping : ISqlParameterMapping
    {
        #region Properties

        public SqlDataSourceParameterCollection Parameters { get; private set; }

        #endregion

        #region Constructors

        public NamedParameterMapping(SqlDataSourceParameterCollection parameters)
        {
            Parameters = parameters;
        }

        #endregion

        #region ISqlParameterMapping Members

        public SqlDataSourceParameter GetParameter(SqlParameterInfo parameterInfo)
        {
            if (Parameters.Contains(parameterInfo.Name))
            {
                return Parameters[parameterInfo.Name];
            }

            if (Parameters.Contains(parameterInfo.Text))
            {
                return Parameters[parameterInfo.Text];
            }

            return null;
        }

        #endregion
    }
    #endregion

    #region PositionalParameterMapping

    internal class PositionalParameterMapping : ISqlParameterMapping
    {
        #region Properties

        public SqlDataSourceParameterCollection Parameters { get; private set; }

        #endregion

        #region Constructors

        public PositionalParameterMapping(SqlDataSourceParameterCollection parameters)
        {
            Parameters = parameters;
        }

        #endregion

        #region ISqlParameterMapping Members

        /// <summary>
        /// Positions follow the first-appearance order of distinct markers; markers beyond the
        /// supplied parameters stay unmatched.
        /// </summary>
        public SqlDataSourceParameter GetParameter(SqlParameterInfo parameterInfo)
        {
            if (parameterInfo.Index < Parameters.Count)
            {
                return Parameters[parameterInfo.Index];
            }

            return null;
        }

        #endregion
    }
    #endregion

    #region FieldNameGenerator

    /// <summary>
    /// Hands out names that are unique among those this instance has issued before, appending 1, 2,
    /// ... to a name that is taken. Names are remembered only in this instance.
    /// </summary>
    internal class FieldNameGenerator
    {
        #region Fields

        private ICollection<string> fieldNames;

        #endregion

        #region Constructors

        public FieldNameGenerator()
        {
            this.fieldNames = new List<string>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// An empty name is never unique. A name is rejected only when the same string was already
        /// issued, so a name differing just in case counts as unique.
        /// </summary>
        public bool IsUniqueName(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }

            if (fieldNames.Contains(fieldName))
            {
                foreach (string existingName in fieldNames)
                {
                    if (string.Equals(fieldName, existingName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        public string GetUniqueName(string fieldName)
        {
            if (IsUniqueName(fieldName))
            {
                this.fieldNames.Add(fieldName);
                return fieldName;
            }

            for (int attempt = 1; attempt < int.MaxValue; attempt++)
            {
                string uniqueName = fieldName + attempt;

                if (IsUniqueName(uniqueName))
                {
                    this.fieldNames.Add(uniqueName);
                    return uniqueName;
                }
            }

            // Reached only if every numbered attempt up to int.MaxValue is taken.
            return fieldName;
        }

        #endregion
    }
    #endregion

    #region ParameterNameGenerator

    /// <summary>
    /// Unlike FieldNameGenerator, it stores nothing. Uniqueness is checked case-insensitively
    /// against the names and binding names currently in the command, so a returned name must be
    /// added to the command before the next call.
    /// </summary>
    internal class ParameterNameGenerator
    {
        #region Properties

        public SqlCommandInfo Command { get; private set; }

        #endregion

        #region Constructors

        public ParameterNameGenerator(SqlCommandInfo commandInfo)
        {
            Command = commandInfo;
        }

        #endregion

        #region Methods

        public bool IsUniqueName(string parameterName)
        {
            foreach (SqlParameterInfo parameterInfo in Command.Parameters)
            {
                if (string.Equals(parameterName, parameterInfo.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }

                foreach (SqlBindingInfo bindingInfo in parameterInfo.Bindings)
                {
                    if (string.Equals(parameterName, bindingInfo.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Always appends a number, starting at 1, even when the plain name is free, so "ids" gives
        /// "ids1" first.
        /// </summary>
        public string GetUniqueName(string parameterName)
        {
            for (int attempt = 1; attempt < int.MaxValue; attempt++)
            {
                string uniqueName = parameterName + attempt;

                if (IsUniqueName(uniqueName))
                {
                    return uniqueName;
                }
            }

            return parameterName;
        }

        #endregion
    }
    #endregion

    #region SqlCommandInfo

    internal class SqlCommandInfo
    {
        #region Properties

        public string Text { get; set; }
        public SqlParameterCollection Parameters { get; private set; }

        #endregion

        #region Constructors

        public SqlCommandInfo()
        {
            this.Parameters = new SqlParameterCollection();
        }

        #endregion
    }
    #endregion

    #region SqlParameterCollection

    internal class SqlParameterCollection : List<SqlParameterInfo>
    {
        #region Properties

        /// <summary>
        /// Linear, case-sensitive search by name; returns null when no entry matches.
        /// </summary>
        public SqlParameterInfo this[string parameterName]
        {
            get
            {
                foreach (SqlParameterInfo parameter in this)
                {
                    if (parameter.Name == parameterName)
                    {
                        return parameter;
                    }
                }
                return null;
            }
        }
        #endregion

        #region Methods

        public bool Contains(string parameterName)
        {
            foreach (SqlParameterInfo parameter in this)
            {
                if (parameter.Name == parameterName)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
    #endregion

    #region SqlParameterInfo

    /// <summary>
    /// Text is the marker as written and Index the first-appearance position. Tokens holds every
    /// occurrence in the text, and Bindings holds one entry per array element when the value was an
    /// array.
    /// </summary>
    internal class SqlParameterInfo
    {
        #region Properties

        public string Name { get; set; }
        public string Text { get; set; }
        public DbType DbType { get; set; }
        public object Value { get; set; }
        public int Index { get; set; }
        public SqlTokenCollection Tokens { get; private set; }
        public SqlBindingCollection Bindings { get; private set; }

        #endregion

        #region Constructors

        public SqlParameterInfo()
        {
            Tokens = new SqlTokenCollection();
            Bindings = new SqlBindingCollection();
        }

        #endregion
    }
    #endregion

    #region SqlBindingCollection

    internal class SqlBindingCollection : List<SqlBindingInfo>
    {
    }
    #endregion

    #region SqlBindingInfo

    internal class SqlBindingInfo
    {
        #region Properties

        public string Name { get; set; }
        public object Value { get; set; }

        #endregion
    }
    #endregion
}
