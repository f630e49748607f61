/*
 * Turns a string into Open, Close, String and EOF tokens for the embedded-expression parser, one
 * token per Read call. A doubled brace comes back as a String token holding one literal brace, any
 * other brace is a delimiter, and a run of non-brace text is one String token. TokenString is the
 * text of the last token read and is empty for Open, Close and EOF.
 */
using System;

namespace Telerik.Reporting.Processing.Expressions
{
    internal class EmbeddedExpressionsLexer
    {
        const char open = '{';
        const char close = '}';
        readonly char[] text;
        readonly int length;

        /// <summary>
        /// index is the next unread character, and start marks where the last token's text begins,
        /// so TokenString spans start to index.
        /// </summary>
        int index;
        int start;

        public EmbeddedExpressionsLexer(String text)
        {
            if (String.IsNullOrEmpty(text))
            {
                this.text = new char[0];
            }
            else
            {
                this.text = text.ToCharArray();
            }
            this.length = this.text.Length;
        }

        public String TokenString
        {
            get
            {
                return new String(this.text, this.start, this.index - this.start);
            }
        }

        public int Index
        {
            get
            {
                return this.index;
            }
        }

        public EmbeddedExpressionsParser.Token Read()
        {
            if (this.index >= this.length)
            {
                this.start = this.index;
                return EmbeddedExpressionsParser.Token.EOF;
            }

            if (ReadToken(open))
            {
                if (this.index < this.length && ReadToken(open))
                {
                    // Both braces are consumed but start points at the second one, so TokenString
                    // is the single "{"; for "{{a" the tokens are String "{" and then String "a".
                    this.start = index - 1;
                    return EmbeddedExpressionsParser.Token.String;
                }
                this.start = this.index;
                return EmbeddedExpressionsParser.Token.Open;
            }
            if (ReadToken(close))
            {
                if (this.index < this.length && ReadToken(close))
                {
                    this.start = index - 1;
                    return EmbeddedExpressionsParser.Token.String;
                }
                this.start = this.index;
                return EmbeddedExpressionsParser.Token.Close;
            }

            this.start = this.index;
            ReadString();
            return EmbeddedExpressionsParser.Token.String;
        }

        void ReadString()
        {
            while (index < this.length)
            {
                char value = text[index];
                if (open == value) // "{"
                {
                    break;
                }
                if (close == value) // "}"
                {
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Callers check index against length first, and a character that does not match leaves
        /// index unchanged.
        /// </summary>
        bool ReadToken(char token)
        {
            if (token == this.text[index])
            {
                index++;
                return true;
            }
            return false;
        }
    }
}
