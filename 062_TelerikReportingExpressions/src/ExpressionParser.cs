/*
 * Builds an expression tree by recursive descent with one token of lookahead. Next reads the token
 * at position into kind, token and tokenStart, and each Parse method inspects that lookahead
 * before consuming it. Each precedence level calls the next tighter level and loops over its own
 * operators, so binary operators group to the left. Parse strips the optional "=", reads the first
 * token, parses a full Or expression and demands that the text ends there. Every syntax error
 * reports tokenStart, the start of the offending token. Each instance is private to one Parse
 * call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Parses the text of an expression (with or without the leading "=") into a tree of
    /// ExpressionNode objects, then hands the tree to the post processor, if one is given.
    /// Precedence, loosest first: Or; And; Not; comparisons (= == &lt;&gt; != &lt; &lt;= &gt; &gt;= Like In);
    /// + -; * / % Mod; unary - +; names, calls, member access, literals and parentheses.
    /// </summary>
    internal sealed class ExpressionParser
    {
        private enum TokenKind
        {
            End,
            Name,
            Number,
            String,
            Date,
            Symbol,
        }

        /// <summary>
        /// The text after the leading "=" has been stripped, so error positions are measured in
        /// this text.
        /// </summary>
        private readonly string text;
        /// <summary>
        /// The index of the next unread character.
        /// </summary>
        private int position;
        private TokenKind kind;
        private string token;
        /// <summary>
        /// Where the current token begins, kept for error positions.
        /// </summary>
        private int tokenStart;

        private ExpressionParser(string text)
        {
            this.text = text;
        }

        public static ExpressionNode Parse(string expression)
        {
            return Parse(expression, null);
        }

        public static ExpressionNode Parse(string expression, IExpressionTreePostProcessorFactory postProcessorFactory)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            // Only leading whitespace is trimmed and only one "=" is removed. "==1" therefore
            // becomes "=1", whose "=" token is then rejected by ParsePrimary.
            string body = expression.TrimStart();
            if (body.StartsWith("="))
            {
                body = body.Substring(1);
            }

            ExpressionParser parser = new ExpressionParser(body);
            // Primes the lookahead, because every Parse method reads kind and token before
            // consuming them.
            parser.Next();
            ExpressionNode node = parser.ParseOr();
            // Leftover tokens are an error: in "1 2" parsing stops before "2", which is reported
            // at its position.
            if (parser.kind != TokenKind.End)
            {
                throw parser.Error();
            }

            if (postProcessorFactory != null)
            {
                // The post processor may return a different tree, and that tree is what the caller
                // gets.
                node = postProcessorFactory.CreatePostProcessor().Process(node);
            }

            return node;
        }

        private ExpressionNode ParseOr()
        {
            ExpressionNode left = this.ParseAnd();
            // The loop groups to the left: "a Or b Or c" becomes Or(Or(a, b), c).
            while (this.IsKeyword("Or") || this.IsSymbol("||"))
            {
                this.Next();
                left = new BinaryOpNode(Operator.Or, left, this.ParseAnd());
            }

            return left;
        }

        private ExpressionNode ParseAnd()
        {
            ExpressionNode left = this.ParseNot();
            while (this.IsKeyword("And") || this.IsSymbol("&&"))
            {
                this.Next();
                left = new BinaryOpNode(Operator.And, left, this.ParseNot());
            }

            return left;
        }

        private ExpressionNode ParseNot()
        {
            if (this.IsKeyword("Not") || this.IsSymbol("!"))
            {
                this.Next();
                // Recursion lets "Not Not a" nest. Not sits above comparisons, so "Not a = b"
                // becomes Not(a = b).
                return new UnaryOpNode(Operator.Not, this.ParseNot());
            }

            return this.ParseComparison();
        }

        private ExpressionNode ParseComparison()
        {
            ExpressionNode left = this.ParseAdditive();
            while (true)
            {
                if (this.IsKeyword("Like"))
                {
                    this.Next();
                    left = new LikeNode(left, this.ParseAdditive());
                    continue;
                }

                // After an operand, Not is accepted only as "Not Like"; "a Not In (1)" fails in
                // ExpectKeyword.
                if (this.IsKeyword("Not"))
                {
                    this.Next();
                    this.ExpectKeyword("Like");
                    left = new UnaryOpNode(Operator.Not, new LikeNode(left, this.ParseAdditive()));
                    continue;
                }

                Operator op = null;
                if (this.IsKeyword("In"))
                {
                    op = Operator.In;
                }
                else if (this.kind == TokenKind.Symbol)
                {
                    // "=" means equality here, since the grammar has no assignment.
                    switch (this.token)
                    {
                        case "=":
                        case "==":
                            op = Operator.EqualTo;
                            break;
                        case "<>":
                        case "!=":
                            op = Operator.NotEqual;
                            break;
                        case "<":
                            op = Operator.LessThen;
                            break;
                        case "<=":
                            op = Operator.LessOrEqual;
                            break;
                        case ">":
                            op = Operator.GreaterThen;
                            break;
                        case ">=":
                            op = Operator.GreaterOrEqual;
                            break;
                    }
                }

                if (op == null)
                {
                    return left;
                }

                this.Next();
                // Comparisons chain to the left, so "a < b < c" compares the result of a < b with
                // c.
                ExpressionNode right = op == Operator.In ? this.ParseList() : this.ParseAdditive();
                left = new BinaryOpNode(op, left, right);
            }
        }

        /// <summary>
        /// The right side of In: a parenthesized list of constant values, kept as one constant
        /// array, or any other operand that yields a list.
        /// </summary>
        private ExpressionNode ParseList()
        {
            if (!this.IsSymbol("("))
            {
                return this.ParseAdditive();
            }

            this.Next();
            // The "(" was consumed above, and ParseArguments also consumes the closing ")".
            List<ExpressionNode> items = this.ParseArguments();
            List<object> values = new List<object>();
            foreach (ExpressionNode item in items)
            {
                if (!item.IsConst)
                {
                    throw new InvalidExpressionException("The values of an In list must be constants.");
                }

                // Each item is evaluated once here with no data, so the list node holds values,
                // not nodes; "()" gives an empty array.
                values.Add(item.Eval(null, null));
            }

            return new ConstNode(values.ToArray());
        }

        private ExpressionNode ParseAdditive()
        {
            ExpressionNode left = this.ParseMultiplicative();
            while (this.IsSymbol("+") || this.IsSymbol("-"))
            {
                // The token is still the operator at this point; Next moves past it afterwards.
                Operator op = this.token == "+" ? Operator.Plus : Operator.Minus;
                this.Next();
                left = new BinaryOpNode(op, left, this.ParseMultiplicative());
            }

            return left;
        }

        private ExpressionNode ParseMultiplicative()
        {
            ExpressionNode left = this.ParseUnary();
            while (this.IsSymbol("*") || this.IsSymbol("/") || this.IsSymbol("%") || this.IsKeyword("Mod"))
            {
                // Anything other than "*" or "/" means Modulo, so both "%" and the keyword Mod, in
                // any case, land here.
                Operator op = this.token == "*" ? Operator.Multiply : this.token == "/" ? Operator.Divide : Operator.Modulo;
                this.Next();
                left = new BinaryOpNode(op, left, this.ParseUnary());
            }

            return left;
        }

        private ExpressionNode ParseUnary()
        {
            if (this.IsSymbol("-"))
            {
                this.Next();
                // Unary minus binds tighter than "*", so "-a * b" means (-a) * b. Unary plus adds
                // no node.
                return new UnaryOpNode(Operator.Negative, this.ParseUnary());
            }

            if (this.IsSymbol("+"))
            {
                this.Next();
                return this.ParseUnary();
            }

            // Member access binds tighter than a sign, so "-a.b" negates a.b.
            return this.ParsePostfix(this.ParsePrimary());
        }

        private ExpressionNode ParsePrimary()
        {
            string value = this.token;
            switch (this.kind)
            {
                case TokenKind.Number:
                    this.Next();
                    // The token's text decides the kind: "3" gives Numeric, while "3.0" and "1e5"
                    // give Float; the value stays text for ConstNode.
                    bool isFloat = value.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0;
                    return new ConstNode(isFloat ? ValueType.Float : ValueType.Numeric, value);
                case TokenKind.String:
                    this.Next();
                    // The token still holds its quotes, and any doubled quote inside, as Take
                    // copied them.
                    return new ConstNode(ValueType.String, value);
                case TokenKind.Date:
                    this.Next();
                    // Drops the first and last character, which are the # delimiters.
                    return new ConstNode(ValueType.Date, value.Substring(1, value.Length - 2));
                case TokenKind.Name:
                    this.Next();
                    // These words are checked case-insensitively, and before the call check, so
                    // they always become constants.
                    if (string.Equals(value, "True", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "False", StringComparison.OrdinalIgnoreCase))
                    {
                        return new ConstNode(ValueType.Bool, value);
                    }

                    if (string.Equals(value, "Null", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "Nothing", StringComparison.OrdinalIgnoreCase))
                    {
                        return new ConstNode(ValueType.Null, value);
                    }

                    if (this.IsSymbol("("))
                    {
                        this.Next();
                        List<ExpressionNode> args = this.ParseArguments();
                        // Aggregates are told apart from plain functions by name alone, at parse
                        // time.
                        if (AggregateNode.IsAggregate(value))
                        {
                            return new AggregateNode(value, args);
                        }

                        // A null target marks a function not called on any value.
                        return new FunctionNode(null, value, args);
                    }

                    return new NameNode(value);
                case TokenKind.Symbol:
                    if (value == "(")
                    {
                        this.Next();
                        ExpressionNode inner = this.ParseOr();
                        this.ExpectSymbol(")");
                        // The parentheses are kept as a Noop node around the inner expression.
                        return new UnaryOpNode(Operator.Noop, inner);
                    }

                    break;
            }

            // Reached at the end of the text or on a symbol that cannot start an operand; "1 +" is
            // reported at the end of the text.
            throw this.Error();
        }

        /// <summary>
        /// Member access and method calls on the value before them: a.b, a.b(c).
        /// </summary>
        private ExpressionNode ParsePostfix(ExpressionNode node)
        {
            while (this.IsSymbol("."))
            {
                this.Next();
                // Keywords are Name tokens too, so a member such as "a.And" is accepted.
                if (this.kind != TokenKind.Name)
                {
                    throw this.Error();
                }

                string name = this.token;
                this.Next();
                if (this.IsSymbol("("))
                {
                    this.Next();
                    node = new FunctionNode(node, name, this.ParseArguments());
                }
                else
                {
                    node = new NameNode(node, name);
                }
            }

            return node;
        }

        /// <summary>
        /// Reads a comma separated list up to and including the closing parenthesis.
        /// </summary>
        private List<ExpressionNode> ParseArguments()
        {
            List<ExpressionNode> args = new List<ExpressionNode>();
            // An empty call such as "f()" gives an empty list.
            if (this.IsSymbol(")"))
            {
                this.Next();
                return args;
            }

            while (true)
            {
                // Each argument is a full expression, so Or, And and comparisons are allowed
                // inside it.
                args.Add(this.ParseOr());
                if (this.IsSymbol(","))
                {
                    this.Next();
                    continue;
                }

                this.ExpectSymbol(")");
                return args;
            }
        }

        private bool IsSymbol(string symbol)
        {
            return this.kind == TokenKind.Symbol && this.token == symbol;
        }

        private bool IsKeyword(string keyword)
        {
            // Keywords are Name tokens compared case-insensitively. A bracketed name keeps its
            // brackets in the token, so "[And]" is never taken as a keyword.
            return this.kind == TokenKind.Name && string.Equals(this.token, keyword, StringComparison.OrdinalIgnoreCase);
        }

        private void ExpectSymbol(string symbol)
        {
            if (!this.IsSymbol(symbol))
            {
                throw this.Error();
            }

            this.Next();
        }

        private void ExpectKeyword(string keyword)
        {
            if (!this.IsKeyword(keyword))
            {
                throw this.Error();
            }

            this.Next();
        }

        private InvalidExpressionException Error()
        {
            return InvalidExpressionException.SyntaxError(this.text, this.tokenStart);
        }

        /// <summary>
        /// Reads the next token. Names may be written [with spaces] or `quoted`; strings take
        /// single or double quotes, a doubled quote standing for one; dates are written #...#.
        /// </summary>
        private void Next()
        {
            // Whitespace between tokens is skipped, and tokenStart is set after it, so errors
            // point at the token itself.
            while (this.position < this.text.Length && char.IsWhiteSpace(this.text[this.position]))
            {
                this.position++;
            }

            this.tokenStart = this.position;
            if (this.position >= this.text.Length)
            {
                this.kind = TokenKind.End;
                this.token = string.Empty;
                return;
            }

            char c = this.text[this.position];
            // A name starts with a letter or "_" and goes on with letters, digits and "_".
            if (char.IsLetter(c) || c == '_')
            {
                while (this.position < this.text.Length && (char.IsLetterOrDigit(this.text[this.position]) || this.text[this.position] == '_'))
                {
                    this.position++;
                }

                this.Take(TokenKind.Name);
            }
            else if (char.IsDigit(c) || (c == '.' && this.position + 1 < this.text.Length && char.IsDigit(this.text[this.position + 1])))
            {
                while (this.position < this.text.Length && (char.IsDigit(this.text[this.position]) || this.text[this.position] == '.'))
                {
                    this.position++;
                }

                // An optional exponent with an optional sign follows, as in "1e-3".
                if (this.position < this.text.Length && (this.text[this.position] == 'e' || this.text[this.position] == 'E'))
                {
                    this.position++;
                    if (this.position < this.text.Length && (this.text[this.position] == '+' || this.text[this.position] == '-'))
                    {
                        this.position++;
                    }

                    while (this.position < this.text.Length && char.IsDigit(this.text[this.position]))
                    {
                        this.position++;
                    }
                }

                this.Take(TokenKind.Number);
            }
            else if (c == '\'' || c == '"')
            {
                this.position++;
                while (true)
                {
                    // A string that is not closed is reported at its opening quote.
                    if (this.position >= this.text.Length)
                    {
                        throw this.Error();
                    }

                    if (this.text[this.position] == c)
                    {
                        // A doubled quote, as in 'it''s', stands for one quote and does not end
                        // the string.
                        if (this.position + 1 < this.text.Length && this.text[this.position + 1] == c)
                        {
                            this.position += 2;
                            continue;
                        }

                        this.position++;
                        break;
                    }

                    this.position++;
                }

                this.Take(TokenKind.String);
            }
            else if (c == '[' || c == '`' || c == '#')
            {
                // "]" closes "[", while a backquote or "#" closes itself.
                char close = c == '[' ? ']' : c;
                this.position++;
                while (this.position < this.text.Length && this.text[this.position] != close)
                {
                    // A backslash escapes the next character inside a bracketed name.
                    if (this.text[this.position] == '\\' && c != '#')
                    {
                        this.position++;
                    }

                    this.position++;
                }

                // A name or date that is not closed is reported at its opening character.
                if (this.position >= this.text.Length)
                {
                    throw this.Error();
                }

                this.position++;
                this.Take(c == '#' ? TokenKind.Date : TokenKind.Name);
            }
            else
            {
                // Two-character symbols are tried first, so "<=" is not split into "<" and "=". A
                // single "&" or "|" matches neither test and is an error.
                string two = this.position + 1 < this.text.Length ? this.text.Substring(this.position, 2) : null;
                if (two == "<>" || two == "<=" || two == ">=" || two == "==" || two == "!=" || two == "&&" || two == "||")
                {
                    this.position += 2;
                }
                else if ("+-*/%=<>(),.!".IndexOf(c) >= 0)
                {
                    this.position++;
                }
                else
                {
                    throw this.Error();
                }

                this.Take(TokenKind.Symbol);
            }
        }

        private void Take(TokenKind tokenKind)
        {
            this.kind = tokenKind;
            // The token is the raw slice of text, delimiters included, from tokenStart to
            // position.
            this.token = this.text.Substring(this.tokenStart, this.position - this.tokenStart);
        }
    }
}
