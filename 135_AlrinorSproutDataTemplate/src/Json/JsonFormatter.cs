/*
 * Re-indents compact JSON by scanning it one character at a time. Brackets and braces open and
 * close indented lines, commas start new lines, colons get a space on each side, and whitespace
 * outside strings is dropped. Everything inside a quoted string is copied unchanged.
 */
using System.Text;

namespace Alrinor.Sprout.Data.Template.Json
{
    internal static class JsonFormatter
    {
        private const string Indent = "  ";

        public static string PrettyPrint(string input)
        {
            var sb = new StringBuilder(input.Length*2);
            // Holds the quote character that opened the current string, or null outside strings;
            // the layout rules apply only while it is null.
            char? quote = null;
            int depth = 0;
            for (var i = 0; i < input.Length; i++)
            {
                var ch = input[i];
                switch (ch)
                {
                    case '[':
                    case '{':
                        sb.Append(ch);
                        if (!quote.HasValue)
                        {
                            sb.AppendLine();
                            AppendIndent(sb, ++depth);
                        }
                        break;
                    case ']':
                    case '}':
                        if (quote.HasValue)
                            sb.Append(ch);
                        else
                        {
                            sb.AppendLine();
                            // Unbalanced input can push depth below zero, and AppendIndent then
                            // writes nothing. An empty {} comes out as the opening brace, an
                            // indented blank line and the closing brace.
                            AppendIndent(sb, --depth);
                            sb.Append(ch);
                        }
                        break;
                    case '"':
                    case '\'':
                        sb.Append(ch);
                        if (quote.HasValue)
                        {
                            // While inside a string, a quote character ends it only when it is not
                            // escaped, judged by the backslashes in front of it.
                            if (!IsEscaped(input, i))
                                quote = null;
                        }
                        else
                            quote = ch;
                        break;
                    case ',':
                        sb.Append(ch);
                        if (!quote.HasValue)
                        {
                            sb.AppendLine();
                            AppendIndent(sb, depth);
                        }
                        break;
                    case ':':
                        if (quote.HasValue)
                            sb.Append(ch);
                        else
                            sb.Append(" : ");
                        break;
                    default:
                        if (quote.HasValue || !char.IsWhiteSpace(ch))
                            sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        private static void AppendIndent(StringBuilder sb, int count)
        {
            for (; count > 0; count--)
                sb.Append(Indent);
        }

        private static bool IsEscaped(string s, int index)
        {
            var escaped = false;
            // Counts the run of backslashes just before the index, and an odd run means escaped:
            // one backslash before a quote escapes it, while two cancel out and let the quote
            // close the string.
            while (index > 0 && s[--index] == '\\')
                escaped = !escaped;
            return escaped;
        }
    }
}
