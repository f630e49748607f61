using System.Text;

using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Maintains utility methods for manipulating URLs, particularly escaping and unescaping.
	/// </summary>
	/// <remarks>
	/// We define two forms of URL, the "string" form and the "escaped" form. A URL string in STRING FORM
	/// cannot contain characters that need escaping. A URL in ESCAPED  FORM must contain escapes
	/// anywhere that they would be required to be used in string form. Note that the converse is not true;
	/// it's fine to have additional escapes in escaped form.
	///
	/// The methods here handle just the translation between the two, assuming that the remainder of the
	/// parsing of the URL is not unusual.
	/// </remarks>
	public static class UriEscape
	{
		/// <summary>
		/// This is the result of a scan of a URL string.
		/// </summary>
		public struct ScanResult
		{
			/// <summary>
			/// True if the scan found any escaped characters.
			/// </summary>
			public readonly bool HasEscapes;

			/// <summary>
			/// True if the scan found any characters that would have to remain escaped in ESCAPED form.
			/// </summary>
			public readonly bool NeedsEscapes;

			/// <summary>
			/// Creates a <see cref="ScanResult"/> object with the given status.
			/// </summary>
			/// <param name="hasEscapes">true if the string had any escapes present</param>
			/// <param name="needsEscapes">true if the string contained any unescaped characters that should be escaped.</param>
			public ScanResult(bool hasEscapes, bool needsEscapes)
			{
				this.HasEscapes = hasEscapes;
				this.NeedsEscapes = needsEscapes;
			}
		}

		/// <summary>
		/// Perform a scan of the provided URI, noting whether it's in ESCAPED  FORM or STRING form.
		/// </summary>
		public static ScanResult Scan(string id)
		{
			bool escaped = false;
			bool notString = false;

			int position = 0;
			// Stops two short of the end so the two characters after a '%' can be read without
			// going past the string; the last characters are checked below.
			while (position < id.Length - 2)
			{
				if (id[position] == '%')
				{
					if (IsHex(id[position + 1]) && IsHex(id[position + 2]))
						escaped = true;
					else
						notString = true;
					// Skips the two hex digits; the increment below steps past the '%' itself.
					position += 2;
				}
				else if (!IsAllowedAscii(id[position]))
				{
					notString = true;
					// The first disallowed character settles NeedsEscapes, so the rest is only
					// stepped past by the tail loop.
					break;
				}

				position++;
			}

			while (position < id.Length)
			{
				if (!IsAllowedAscii(id[position]))
					notString = true;

				position++;
			}

			return new ScanResult(escaped, notString);
		}

		/// <summary>
		/// If required, ensure that a Uri is in escaped form. If it isn't than additional escapes
		/// may be performed, but if it is in escaped form, then this function is a no-op.
		/// </summary>
		/// <param name="toEscape">string to scan for escapes and/or ASCII characters that should be escaped.</param>
		/// <returns>the escaped form of the string</returns>
		public static string EscapedForm(string toEscape) =>
			Scan(toEscape).NeedsEscapes
				? ConstructEscapedForm(toEscape)
				: toEscape;

		/// <summary>
		/// If required, ensure that a string URI is in string form. If it is, than additional
		/// escapes may be removed, but, if it isn't in string form, then this function is a no-op.
		/// </summary>
		/// <param name="toUnescape">the string to unescape</param>
		/// <returns>the string in string form</returns>
		public static string StringForm(string toUnescape) =>
			Scan(toUnescape).HasEscapes
				? ConstructStringForm(toUnescape)
				: toUnescape;

		/// <summary>
		/// Characters at or above 128 are never hex or allowed, so non-ASCII text always counts as
		/// needing escapes.
		/// </summary>
		private static bool IsHex(char c) => c < 128 && IsHex((byte)c);

		private static bool IsAllowedAscii(char c) => c < 128 && IsAllowedAscii((byte)c);

		private static bool IsExcludedRange(byte c, string range)
		{
			// Letters and digits are always allowed; any other byte must appear in the given list.
			if (((c < 'a') || (c > 'z')) && ((c < 'A') || (c > 'Z')) && ((c < '0') || (c > '9')))
			{
				return (range.IndexOf((char)c) != -1);
			}
			return true;
		}

		private static bool IsAllowedAscii(byte c) => IsExcludedRange(c, "_-!.~\'()*,;:$&+=?/#[]@");

		private static bool IsAllowedInPath(byte c) => IsExcludedRange(c, "!$&\'()+,;=*:@-_~.");

		private static bool IsHex(byte c) => ((((c >= '0') && (c <= '9')) || ((c >= 'A') && (c <= 'F'))) || ((c >= 'a') && (c <= 'f')));

		private static byte FromHexDigit(byte hexByte) =>
			(hexByte >= 48) && (hexByte <= '9')
				? (byte)(hexByte - 48)
				: (hexByte >= 65) && (hexByte <= 'F')
					? (byte)((hexByte - 65) + 10)
					: (hexByte >= 97) && (hexByte <= 102)
						? (byte)((hexByte - 97) + 10)
						: (byte)0;

		public static string ConstructEscapedForm(string id)
		{
			var checkBytes = new StringBuilder();
			var values = Encoding.UTF8.GetBytes(id);

			for (var i = 0; i < values.GetLength(0); i++)
			{
				var ch = values[i];

				if (!IsAllowedAscii(ch))
				{
					checkBytes.Append('%');
					// Writes each UTF-8 byte as two lowercase hex digits, so a multi-byte
					// character becomes several escapes.
					checkBytes.Append(ch.ToString("x2"));
					continue;
				}
				checkBytes.Append((char)ch);
			}

			return checkBytes.ToString();
		}

		/// <summary>
		/// Escape a string path component from string form.
		/// </summary>
		/// <param name="id">identifier to be escaped for use as a path component</param>
		/// <returns>the correctly escaped form of the component</returns>
		public static string ConstructPathForm(string id)
		{
			var checkBytes = new StringBuilder();
			var values = Encoding.UTF8.GetBytes(id);

			for (var i = 0; i < values.GetLength(0); ++i)
			{
				var ch = values[i];

				// Both slash forms become '/', so a backslash path comes out as a forward-slash
				// path.
				if ((ch == '/') || (ch == '\\'))
				{
					checkBytes.Append('/');
					continue;
				}

				if (!IsAllowedInPath(ch))
				{
					checkBytes.Append('%');
					checkBytes.Append(ch.ToString("x2"));
					continue;
				}

				checkBytes.Append((char)ch);
			}
			return checkBytes.ToString();
		}


		/// <summary>
		/// Take a string in escaped form, and return it in STRING FORM.
		/// </summary>
		/// <param name="id">the URI unique identifier in escaped form</param>
		/// <returns>decoded string in string form</returns>
		public static string ConstructStringForm(string id)
		{
			var rawBytes = Encoding.UTF8.GetBytes(id);
			// Decoding only shrinks the data, so a buffer as long as the input always suffices; d
			// counts the bytes used.
			var asciiBytes = new byte[rawBytes.GetLength(0)];
			var i = 0;
			var d = 0;

			while (i < rawBytes.GetLength(0))
			{
				var ch = rawBytes[i];
				if (!IsAllowedAscii(ch))
				{
					// A '%' must be followed by two hex digits inside the string; any other
					// disallowed byte, including non-ASCII, makes the input invalid.
					if ((ch != '%') || (i >= rawBytes.GetLength(0) - 2) || !IsHex(rawBytes[i + 1]) || !IsHex(rawBytes[i + 2]))
						throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.NotAnEscapedString, id);

					// Two hex digits make one byte, e.g. "%2F" gives 0x2F; bytes are joined before
					// UTF-8 decoding so multi-byte escapes rebuild one character.
					ch = (byte)((FromHexDigit(rawBytes[i + 1]) << 4) | FromHexDigit(rawBytes[i + 2]));
					asciiBytes[d] = ch;
					d++;
					i += 2; // #2 and #3 will be bumped when we get to the end of the --loop--
				}
				else
				{
					asciiBytes[d] = ch;
					d++;
				}
				i++;
			}
			return Encoding.UTF8.GetString(asciiBytes, 0, d);
		}
	}
}
