// Stands in for dotless.Core.Less of the dotless LESS compiler. It handles the part of LESS that
// the theme stylesheets use: "@name: value;" variables (which may refer to earlier variables),
// "//" line comments and one level of nested rules; everything else passes through as CSS.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using dotless.Core.configuration;

namespace dotless.Core
{
	public static class Less
	{
		private static readonly Regex Variable = new Regex(@"@([A-Za-z_][\w-]*)\s*:\s*([^;{}]*);");
		private static readonly Regex Reference = new Regex(@"@([A-Za-z_][\w-]*)");
		private static readonly Regex LineComment = new Regex(@"(?<![:""'])//[^\r\n]*");

		public static string Parse(string less, DotlessConfiguration config)
		{
			if (less == null) throw new ArgumentNullException(nameof(less));
			var source = LineComment.Replace(less, "");
			var variables = new Dictionary<string, string>(StringComparer.Ordinal);
			// Declarations at the top level are read in order, so a value may use a variable
			// declared before it.
			source = Variable.Replace(source, m =>
			{
				variables[m.Groups[1].Value] = Substitute(m.Groups[2].Value.Trim(), variables);
				return "";
			});
			return Flatten(Substitute(source, variables)).Trim();
		}

		private static string Substitute(string text, IDictionary<string, string> variables) =>
			Reference.Replace(text, m => variables.TryGetValue(m.Groups[1].Value, out var value) ? value : m.Value);

		/// <summary>
		/// Writes "a { x: 1; b { y: 2; } }" as "a { x: 1; }" and "a b { y: 2; }".
		/// </summary>
		private static string Flatten(string css)
		{
			var output = new StringBuilder();
			int pos = 0;
			while (pos < css.Length)
			{
				int open = css.IndexOf('{', pos);
				if (open < 0)
				{
					output.Append(css, pos, css.Length - pos);
					break;
				}
				string selector = css.Substring(pos, open - pos).Trim();
				int depth = 1, i = open + 1;
				var own = new StringBuilder();
				var nested = new StringBuilder();
				int segment = i;
				while (i < css.Length && depth > 0)
				{
					if (css[i] == '{')
					{
						if (depth == 1)
						{
							int start = Math.Max(css.LastIndexOfAny(new[] { ';', '}' }, i - 1, i - segment) + 1, segment);
							own.Append(css, segment, start - segment);
							segment = start;
						}
						depth++;
					}
					else if (css[i] == '}')
					{
						depth--;
						if (depth == 1)
						{
							string inner = css.Substring(segment, i + 1 - segment).Trim();
							int brace = inner.IndexOf('{');
							string child = inner.Substring(0, brace).Trim();
							string combined = child.StartsWith("&") ? selector + child.Substring(1) : selector + " " + child;
							nested.Append(Flatten(combined + " " + inner.Substring(brace)));
							segment = i + 1;
						}
					}
					i++;
				}
				if (depth > 0) throw new FormatException("Missing closing brace after '" + selector + "'");
				own.Append(css, segment, i - 1 - segment);
				string body = own.ToString().Trim();
				if (selector.StartsWith("@media"))
				{
					output.Append(selector).Append(" {\n").Append(Flatten(css.Substring(open + 1, i - open - 2))).Append("\n}\n");
				}
				else
				{
					if (body.Length > 0) output.Append(selector).Append(" { ").Append(body).Append(" }\n");
					output.Append(nested);
				}
				pos = i;
			}
			return output.ToString();
		}
	}
}
