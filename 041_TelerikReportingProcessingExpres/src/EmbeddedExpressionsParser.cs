/*
 * Splits text with brace-delimited expressions into constant and expression terms using a
 * table-driven state machine, then builds an expression tree from them. The lexer feeds tokens,
 * and each token looks up an action and then the next state in two tables indexed by current state
 * and token. The static Parse turns the terms into a format string with numbered placeholders plus
 * one parsed node per placeholder, or into a ConstNode when there are none. Validate walks the
 * same transitions without building terms.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal class EmbeddedExpressionsParser
    {
        internal enum Token
        {
            Open = 0,
            Close = 1,
            String = 2,
            EOF = 3
        }

        enum Action
        {
            Empty,
            AddExpression,
            AddConstant,
            Write,
            Error
        }

        enum State
        {
            OutOfToken,
            Constant,
            Expression,
            ExpressionBegin,
            Success,
            Fail
        }

        State state;
        readonly EmbeddedExpressionsLexer lexer;
        readonly List<EmbeddedExpressionTerm> items;

        /// <summary>
        /// Rows are the first four State values and columns are the Token values, so both enums
        /// must keep their order; Success and Fail end the loops and never index a table.
        /// </summary>
        static readonly State[,] transition = {
            //open,                 close,         string,      eof
        /*OOT*/{  State.ExpressionBegin,State.Fail,    State.Constant,State.Success}, //outside a token
        /*CON*/{  State.ExpressionBegin,State.Fail,    State.Constant,State.Success},//constant outside expression
        /*EXP*/{  State.Fail,State.OutOfToken,         State.Expression,State.Fail},//inside an expression
        /*EXB*/{  State.Fail,State.Fail,               State.Expression,State.Fail}//beginning of an expression
        };

        /// <summary>
        /// Every Error cell sits where the transition table gives Fail, so Validate returns false
        /// for exactly the input that Parse would throw on.
        /// </summary>
        static readonly Action[,] actions =
        {
            //open,                     close,      string,         eof
        /*OOT*/{ Action.AddExpression,Action.Error,     Action.AddConstant,Action.Empty},
        /*CON*/{ Action.AddExpression,Action.Error,     Action.Write,Action.Empty},
        /*EXP*/{ Action.Error,Action.Empty,             Action.Write,Action.Error},
        /*EXB*/{ Action.Error,Action.Error,             Action.Write,Action.Error},
        };

        public static List<EmbeddedExpressionTerm> Split(string text)
        {
            EmbeddedExpressionsParser parser = new EmbeddedExpressionsParser(text);
            return parser.Parse();
        }

        public static ExpressionNode Parse(string text)
        {
            if (text == null)
            {
                return null;
            }

            // Text beginning with "=" is parsed as one whole expression, and brace splitting is
            // skipped.
            if (IsExpression(text))
            {
                return ReportingExpressionParser.Parse(text);
            }

            EmbeddedExpressionsParser parser = new EmbeddedExpressionsParser(text);
            List<EmbeddedExpressionTerm> items = parser.Parse();

            StringBuilder builder = new StringBuilder();
            List<ExpressionNode> embeddedExpressions = new List<ExpressionNode>();

            int i = 0;
            foreach (EmbeddedExpressionTerm item in items)
            {
                if (item is ConstantTerm)
                {
                    // Constant text is appended with its braces doubled, so a literal "{" or "}"
                    // stays literal in the format string.
                    builder.Append(item.Value.Replace("{", "{{").Replace("}", "}}"));
                    continue;
                }
                // The n-th expression becomes placeholder {n}, so "a{b}c" gives the format "a{0}c"
                // with one node parsed from "=b".
                builder.Append(String.Format("{{{0}}}", i));
                ExpressionNode node = ReportingExpressionParser.Parse(item.Value);
                embeddedExpressions.Add(node);
                i++;
            }

            string format = builder.ToString();
            // With no expressions the escaping is undone, so "x{{y" yields the constant "x{y" and
            // empty text yields an empty constant.
            if (i == 0)
            {
                return new ConstNode(format.Replace("{{", "{").Replace("}}", "}"));
            }
            return new EmbeddedExpressionsNode(format, embeddedExpressions);
        }

        static bool IsExpression(string s)
        {
            return !String.IsNullOrEmpty(s) && s.StartsWith("=");
        }

        public static bool Validate(string text)
        {
            EmbeddedExpressionsParser parser = new EmbeddedExpressionsParser(text);
            return parser.Validate();
        }

        private EmbeddedExpressionsParser(string text)
        {
            this.lexer = new EmbeddedExpressionsLexer(text);
            this.items = new List<EmbeddedExpressionTerm>();
            this.state = State.OutOfToken;
        }

        List<EmbeddedExpressionTerm> Parse()
        {
            do
            {
                Token token = this.lexer.Read();

                // The action uses the state from before this token; for "a{b}c" the steps are
                // AddConstant "a", AddExpression, Write "b", Empty on Close, AddConstant "c" and
                // Empty on EOF.
                switch (actions[(int)state, (int)token])
                {
                    case Action.AddExpression:
                        items.Add(new ExpressionTerm());
                        break;
                    case Action.AddConstant:
                        items.Add(new ConstantTerm());
                        Write();
                        break;
                    case Action.Write:
                        Write();
                        break;
                    case Action.Error:
                        // The error is thrown before the state moves, so GenerateError reports the
                        // state in which the bad token arrived.
                        throw new EmbeddedExpressionsException(this.GenerateError());
                }

                state = transition[(int)state, (int)token];
            } while (State.Success != state);

            return this.items;
        }

        bool Validate()
        {
            do
            {
                Token token = this.lexer.Read();

                state = transition[(int)state, (int) token];
                if (State.Fail == state)
                {
                    return false;
                }
            } while (State.Success != state);
            return true;
        }

        /// <summary>
        /// Appends the current token's text to the newest term. The tables only reach Write after
        /// an AddConstant or AddExpression, so the list is never empty here.
        /// </summary>
        void Write()
        {
            this.items[items.Count - 1].Append(lexer.TokenString);
        }

        string GenerateError()
        {
            string error = "Unexpected token";
            switch (state)
            {
                case State.OutOfToken:
                case State.Constant:
                    error = "Close token outside an expression";
                    break;
                case State.ExpressionBegin:
                    error = "Unexpected token in the beginning of an expression";
                    break;
                case State.Expression:
                    error = "Unexpected token inside an expression";
                    break;
            }
            // The index is the lexer position after the offending token, for example 2 for "{}".
            return String.Format("{0} at index {1}", error, lexer.Index);
        }
    }
}
