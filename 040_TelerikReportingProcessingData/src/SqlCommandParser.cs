/*
 * Scans SQL command text for parameter markers, using regex patterns that describe a marker and a
 * parameter name, and turns names back into markers. SqlCommandReader walks the text one character
 * at a time. Quoted strings and bracketed identifiers are skipped whole, so markers inside them
 * are ignored, and every other position is tested as the start of a marker. Each marker found is
 * recorded as a SqlTokenInfo with its text, start offset and length.
 */
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data
{
    #region SqlCommandParser
    internal class SqlCommandParser : ISqlCommandParser
    {
        #region Properties

        public string ParameterMarkerPattern { get; set; }
        public string ParameterMarkerFormat { get; set; }
        public string ParameterNamePattern { get; set; }
        /// <summary>
        /// Named parameters are supported only when a name pattern has been supplied; otherwise
        /// callers treat markers by position.
        /// </summary>
        public bool IsParameterNameSupported
        {
            get
            {
                return !string.IsNullOrEmpty(this.ParameterNamePattern);
            }
        }

        #endregion

        #region ISqlCommandParser Members

        public SqlTokenCollection ParseParameterMarkers(string commandText)
        {
            SqlTokenCollection parameterTokens = new SqlTokenCollection();

            SqlCommandReader commandReader = new SqlCommandReader(commandText);

            ParseParameterMarkers(commandReader, parameterTokens);

            return parameterTokens;
        }

        /// <summary>
        /// Every branch consumes at least one character, so the loop always advances. An
        /// unterminated quote or bracket skips to the end of the text.
        /// </summary>
        private void ParseParameterMarkers(SqlCommandReader commandReader, SqlTokenCollection tokenCollection)
        {
            while (commandReader.CanRead)
            {
                char nextChar = commandReader.PeekChar();
                switch (nextChar)
                {
                    // A doubled quote inside a literal closes it and opens a new one, which still
                    // leaves the reader outside any literal afterwards.
                    case '\'':
                        commandReader.ReadChar();
                        commandReader.SkipChars('\'');
                        break;

                    case '\"':
                        commandReader.ReadChar();
                        commandReader.SkipChars('\"');
                        break;

                    case '[':
                        commandReader.ReadChar();
                        commandReader.SkipChars(']');
                        break;

                    default:
                        ParseParameterMarker(commandReader, tokenCollection);
                        continue;
                }
            }
        }

        private void ParseParameterMarker(SqlCommandReader commandReader, SqlTokenCollection tokenCollection)
        {
            int parameterIndex = commandReader.CurrentIndex;
            char firstChar = commandReader.ReadChar();
            string parameterText = firstChar.ToString();
            while (commandReader.CanRead)
            {
                char nextChar = commandReader.PeekChar();
                string lookupText = parameterText + nextChar;
                if (!IsParameterMarker(lookupText))
                {
                    break;
                }
                parameterText = lookupText;
                commandReader.ReadChar();
            }

            if (IsParameterMarker(parameterText))
            {
                SqlTokenInfo parameterToken = new SqlTokenInfo();
                parameterToken.Text = parameterText;
                parameterToken.Index = parameterIndex;
                parameterToken.Count = parameterText.Length;
                tokenCollection.Add(parameterToken);
            }
        }

        private bool IsParameterMarker(string parameterText)
        {
            if (string.IsNullOrEmpty(parameterText))
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.ParameterMarkerPattern))
            {
                return false;
            }

            // Regex.Match returns the leftmost match, so comparing its value with the whole text
            // makes this a full-string match test.
            Match match = Regex.Match(parameterText, ParameterMarkerPattern);
            if (match.Value != parameterText)
            {
                return false;
            }
            return true;
        }
        private bool IsParameterName(string parameterText)
        {
            if (string.IsNullOrEmpty(parameterText))
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.ParameterNamePattern))
            {
                return false;
            }

            Match match = Regex.Match(parameterText, ParameterNamePattern);
            if (match.Value != parameterText)
            {
                return false;
            }
            return true;
        }
        public string ExtractParameterName(string parameterText)
        {
            if (string.IsNullOrEmpty(parameterText))
            {
                return string.Empty;
            }

            if (IsParameterName(parameterText))
            {
                return parameterText;
            }

            if (IsParameterMarker(parameterText))
            {
                return parameterText.Substring(1);
            }

            return string.Empty;
        }

        public string FormatParameterMarker(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                return string.Empty;
            }

            if (IsParameterMarker(parameterName))
            {
                return parameterName;
            }

            if (string.IsNullOrEmpty(ParameterMarkerFormat))
            {
                return string.Empty;
            }

            return string.Format(ParameterMarkerFormat, parameterName);
        }

        #endregion
    }
    #endregion

    #region SqlCommandReader
    /// <summary>
    /// Forward-only cursor over the command text; a null text is read as empty.
    /// </summary>
    internal class SqlCommandReader
    {
        #region Properties
        public string CommandText { get; private set; }
        public int CurrentIndex { get; private set; }
        public bool CanRead
        {
            get
            {
                return this.CurrentIndex < this.CommandText.Length;
            }
        }

        #endregion

        #region Constructors

        public SqlCommandReader(string commandText)
        {
            if (commandText != null)
            {
                CommandText = commandText;
            }
            else
            {
                CommandText = string.Empty;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Both PeekChar and ReadChar return '\0' once the end is reached; ReadChar advances only
        /// when it actually read a character.
        /// </summary>
        public char PeekChar()
        {
            if (CurrentIndex < CommandText.Length)
            {
                return CommandText[CurrentIndex];
            }

            return '\0';
        }

        public char ReadChar()
        {
            if (CurrentIndex < CommandText.Length)
            {
                return CommandText[CurrentIndex++];
            }

            return '\0';
        }

        /// <summary>
        /// Consumes characters up to and including the first escapeChar, leaving the cursor just
        /// past it.
        /// </summary>
        public void SkipChars(char escapeChar)
        {
            while (CurrentIndex < CommandText.Length)
            {
                char nextChar = CommandText[CurrentIndex++];
                if (nextChar == escapeChar)
                {
                    return;
                }
            }
        }

        #endregion
    }
    #endregion

    #region SqlTokenCollection

    internal class SqlTokenCollection : List<SqlTokenInfo>
    {
    }
    #endregion

    #region SqlTokenInfo

    /// <summary>
    /// Index and Count give the character span of the marker in the original text, and later
    /// replacement relies on that span.
    /// </summary>
    internal class SqlTokenInfo
    {
        #region Properties

        public string Text { get; set; }
        public int Index { get; set; }
        public int Count { get; set; }

        #endregion
    }
    #endregion
}
