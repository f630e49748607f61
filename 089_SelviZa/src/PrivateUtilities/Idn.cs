using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Class for encoding and decoding IDN strings
    /// </summary>
    public static class Idn
    {
        /// <summary>
        /// dictionary of all cirillyc symbol substitutions
        /// </summary>
        private static readonly Dictionary<char, string> BG_Substitutions;

        /// <summary>
        /// IDN Prohibited data
        /// </summary>
        private static readonly UnicodeTable Prohibited;

        /// <summary>
        /// IDN label's first or last character range
        /// </summary>
        private static readonly UnicodeTable RAndALTable;

        /// <summary>
        /// IDN label's base range
        /// </summary>
        private static readonly UnicodeTable LTable;

        /// <summary>
        /// IDN Unassigned data
        /// </summary>
        private static readonly UnicodeTable Unassigned;

        /// <summary>
        /// Structure for storing an Unicode character range
        /// </summary>
        private struct UnicodeRange
        {
            /// <summary>
            /// The first character in the range
            /// </summary>
            public readonly char FirstCharacter;

            /// <summary>
            /// The last character in the range
            /// </summary>
            public readonly char LastCharacter;

            /// <summary>
            /// Creates a new range with a single character
            /// </summary>
            /// <param name="character">The character to be included in range</param>
            public UnicodeRange(char character)
                : this(character, character)
            {
            }

            /// <summary>
            /// Creates a new character range
            /// </summary>
            /// <param name="firstCharacter">The first character in the range</param>
            /// <param name="lastCharacter">The last character in the range</param>
            public UnicodeRange(char firstCharacter, char lastCharacter)
            {
                this.FirstCharacter = firstCharacter;
                this.LastCharacter = lastCharacter;
            }
        }

        /// <summary>
        /// Class for comparing two unicode ranges
        /// </summary>
        private class UnicodeRangeComparer : IComparer<UnicodeRange>
        {
            /// <summary>
            /// Compares two ranges
            /// </summary>
            /// <param name="first">The first range to compare</param>
            /// <param name="second">The second range to compare</param>
            /// <returns>Greater than zero if first is greater than second, less than zero if first is less than second and zero if they are equal</returns>
            public int Compare(UnicodeRange first, UnicodeRange second)
            {
                // Subtraction cannot overflow because both operands are chars widened to int, so
                // the result always lies between -65535 and 65535. Only the first character is
                // compared, which is enough for sorting and searching by range start.
                return first.FirstCharacter - second.FirstCharacter;
            }
        }

        /// <summary>
        /// Class for storing ranges of Unicode characters
        /// </summary>
        private class UnicodeTable
        {
            /// <summary>
            /// The list with all ranges
            /// </summary>
            private readonly List<UnicodeRange> Ranges;

            /// <summary>
            /// Comparer class for sorting the ranges in the list
            /// </summary>
            private readonly IComparer<UnicodeRange> comparer;

            /// <summary>
            /// Creates a new table with the given ranges sorting them and merging overlapping ranges
            /// </summary>
            /// <param name="ranges">The ranges to be stored</param>
            public UnicodeTable(List<UnicodeRange> ranges)
            {
                this.comparer = new UnicodeRangeComparer();
                // The merge loop below relies on the list being sorted by first character, so
                // sorting must come before merging.
                ranges.Sort(comparer);
                for (int i = 0; i < ranges.Count - 1; i++)
                {
                    // Touching or overlapping neighbours are merged, so 0041-0050 and 0045-0060
                    // become 0041-0060. Max keeps the wider end when one range lies inside the
                    // other.
                    if (ranges[i].LastCharacter >= ranges[i + 1].FirstCharacter)
                    {
                        char last = (char)Math.Max(ranges[i].LastCharacter, ranges[i + 1].LastCharacter);
                        ranges[i] = new UnicodeRange(ranges[i].FirstCharacter, last);
                        ranges.RemoveAt(i + 1);
                        // The index steps back so the merged range is compared again with its new
                        // neighbour, which lets a single range absorb several following ones.
                        i--;
                    }
                }
                // The caller's list is sorted and merged in place and then kept as the table's
                // storage.
                this.Ranges = ranges;
            }

            /// <summary>
            /// Checks if the given symbol is in any of the internal ranges.
            /// </summary>
            /// <param name="symbol">The symbol to be tested for being in the table</param>
            /// <returns>True if the symbol is in the table, otherwise false</returns>
            public bool Contains(char symbol)
            {
                // The probe range has the symbol as its first character, so an exact hit means
                // some range starts at the symbol. A miss gives the complement of the insertion
                // point, and only the range just before that point can still cover the symbol.
                int position = Ranges.BinarySearch(new UnicodeRange(symbol), comparer);
                if (position < 0)
                {
                    position = ~position;
                    // Insertion point zero means the symbol is below every range start, which
                    // includes the case of an empty table.
                    if (position == 0)
                    {
                        return false;
                    }
                    // For example, with ranges 0041-005A and 0061-007A, searching for 0045 yields
                    // insertion point 1, so range 0 is checked and 005A >= 0045 gives true.
                    return Ranges[position - 1].LastCharacter >= symbol;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Tables load once from embedded resources. A missing resource or a malformed line makes
        /// the type initializer fail, and every later use of Idn then throws
        /// TypeInitializationException.
        /// </summary>
        static Idn()
        {
            BG_Substitutions = Substitutions();
            Prohibited = ConstructTable("IdnProhibited.txt");
            RAndALTable = ConstructTable("IdnRAndALTable.txt");
            LTable = ConstructTable("IdnLTable.txt");
            Unassigned = ConstructTable("IdnUnassigned.txt");
        }

        /// <summary>
        /// Constructs a new symbol table from the given information
        /// </summary>
        /// <returns>The constructed symbol table</returns>
        private static Dictionary<char, string> Substitutions()
        {
            char[] SplitChars = new char[] { ';' };
            char[] SubSplit = new char[] { ' ' };
            Dictionary<char, string> table = new Dictionary<char, string>();
            using (TextReader reader = new StreamReader(typeof(Idn).Assembly.GetManifestResourceStream("SelviZa.PrivateUtilities.IdnMapping.txt"), Encoding.ASCII))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Split(SplitChars);
                    // Each mapping line is "code; hex hex ...". Code points above char.MaxValue
                    // are skipped because they cannot be a single UTF-16 key.
                    uint symbol = uint.Parse(parts[0], System.Globalization.NumberStyles.HexNumber);
                    if (symbol <= char.MaxValue)
                    {
                        string substitution = "";
                        // An empty second field maps the character to the empty string, so that
                        // character is removed from the label.
                        if (parts[1].Trim().Length > 0)
                        {
                            string[] subParts = parts[1].Trim().Split(SubSplit);
                            for (int i = 0; i < subParts.Length; i++)
                            {
                                // Each hex value is cast to one char, so a value above FFFF would
                                // be truncated.
                                substitution += (char)int.Parse(subParts[i], System.Globalization.NumberStyles.HexNumber);
                            }
                        }
                        // Dictionary.Add throws on a duplicate code, so the mapping file must list
                        // each character at most once.
                        table.Add((char)symbol, substitution);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Parses a string in the format "{hex-number}|{hex-number}-{hex_number}", constructs a Unicode range
        /// from it and adds it to the list.
        /// </summary>
        /// <param name="list">The list to add the range to</param>
        /// <param name="original">The string from which to parse the range</param>
        private static void AddRange(List<UnicodeRange> list, string original)
        {
            // Only lines of exactly four hex digits ("0041") or "XXXX-XXXX" ("0041-005A") produce
            // a range. Any other length, such as an empty line or a five-digit code, is silently
            // ignored.
            if (original.Length == 4)
            {
                UnicodeRange file = new UnicodeRange((char)uint.Parse(original, System.Globalization.NumberStyles.HexNumber));
                list.Add(file);
            }
            else if (original.Length == 9)
            {
                char firstCharacter = (char)uint.Parse(original.Substring(0, 4), System.Globalization.NumberStyles.HexNumber);
                char lastCharacter = (char)uint.Parse(original.Substring(5, 4), System.Globalization.NumberStyles.HexNumber);
                UnicodeRange range = new UnicodeRange(firstCharacter, lastCharacter);
                list.Add(range);
            }
        }

        /// <summary>
        /// Loads the specified data file and constructs a new table out of it
        /// </summary>
        /// <param name="name">The name of the data file to be loaded</param>
        /// <returns>The newly created table</returns>
        private static UnicodeTable ConstructTable(string name)
        {
            int position;
            List<UnicodeRange> list = new List<UnicodeRange>();
            using (TextReader reader = new StreamReader(typeof(Idn).Assembly.GetManifestResourceStream("SelviZa.PrivateUtilities." + name), Encoding.ASCII))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Anything from the first semicolon onward is dropped before parsing the range
                    // text.
                    position = line.IndexOf(';');
                    if (position >= 0)
                    {
                        line = line.Substring(0, position);
                    }
                    AddRange(list, line);
                }
            }
            return new UnicodeTable(list);
        }

        /// <summary>
        /// Substitutes any cirillyc symbols in the given string
        /// </summary>
        /// <param name="original">The string to be processed</param>
        /// <returns>The processed string</returns>
        private static string SubstituteCirillyc(string original)
        {
            string s;
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < original.Length; i++)
            {
                if (BG_Substitutions.TryGetValue(original[i], out s))
                    builder.Append(s);
                else
                    builder.Append(original[i]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Checks if the given string contains prohibited symbols according to IDN and
        /// throws an exception if any such symbols are found
        /// </summary>
        /// <param name="original">The string to be checked for prohibited symbols</param>
        /// <exception cref="IllegalArgumentException">Thrown if the string contains prohibited symbols</exception>
        private static void CheckProhibited(string original)
        {
            for (int i = 0; i < original.Length; i++)
            {
                if (Prohibited.Contains(original[i]))
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("original");
                }
            }
        }

        /// <summary>
        /// Checks if the given string contains unassigned symbols according to IDN and
        /// throws an exception if any such symbols are found
        /// </summary>
        /// <param name="original">The string to be checked for unassigned symbols</param>
        /// <exception cref="IllegalArgumentException">Thrown if the string contains unassigned symbols</exception>
        private static void CheckUnassigned(string original)
        {
            for (int i = 0; i < original.Length; i++)
            {
                if (Unassigned.Contains(original[i]))
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("original");
                }
            }
        }

        /// <summary>
        /// Checks if the given string follows IDN's strict requirements for directional labels.
        /// If any strict requirements are broken, an exception is thrown.
        /// </summary>
        /// <param name="original">The string to be checked</param>
        /// <exception cref="IllegalArgumentException">Thrown if the required rules are broken</exception>
        private static void CheckDirectional(string original)
        {
            // An empty label passes the directional check.
            if (original.Length == 0)
            {
                return;
            }
            // A label that starts with a right-to-left character must also end with one and may
            // contain no left-to-right character in between. A label starting any other way must
            // contain no right-to-left character at all.
            if (RAndALTable.Contains(original[0]))
            {
                if (!RAndALTable.Contains(original[original.Length - 1]))
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("original");
                }
                for (int i = 1; i < original.Length - 1; i++)
                {
                    if (LTable.Contains(original[i]))
                    {
                        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("original");
                    }
                }
                return;
            }
            else
            {
                for (int i = 0; i < original.Length; i++)
                {
                    if (RAndALTable.Contains(original[i]))
                    {
                        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("original");
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Takes the given string and checks if it abides by basic IDN requirements.
        /// If any rules are broken, an exception is thrown.
        /// </summary>
        /// <param name="original">The string to be checked for basic IDN requirements</param>
        /// <exception cref="IllegalArgumentException">Thrown if the string breaks any IDN rules</exception>
        private static void CheckBasic(string original)
        {
            for (int i = 0; i < original.Length; i++)
            {
                // Only ASCII letters, digits, hyphen and underscore are accepted below 128, so
                // spaces, dots and other ASCII punctuation are rejected. Every character at 128 or
                // above passes here.
                if (!((original[i] >= 'A' && original[i] <= 'Z') || (original[i] >= 'a' && original[i] <= 'z') || (original[i] >= '0' && original[i] <= '9') || original[i] == '-' || original[i] == '_' || original[i] >= 128))
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("original");
                }
            }
        }

        /// <summary>
        /// Encodes the given domain label according to IDN
        /// </summary>
        /// <param name="original">The domain label to be encoded</param>
        /// <returns>The IDN encoded string</returns>
        /// <exception cref="NullArgumentException">Thrown if the given string is null</exception>
        public static string Encode(string original)
        {
            string result;
            if (original == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("original");
            }
            // Substitution runs first so the unassigned check sees the substituted text rather
            // than the raw input.
            result = SubstituteCirillyc(original);
            CheckUnassigned(result);
            // The prohibited, directional and basic checks run on the NFKC-normalized form, so
            // compatibility characters are judged after folding. For example, fullwidth letters
            // become ASCII letters and then pass the basic check.
            result = result.Normalize(NormalizationForm.FormKC);
            CheckProhibited(result);
            CheckDirectional(result);
            CheckBasic(result);
            IdnMapping mapping = new IdnMapping();
            // Both relaxations keep IdnMapping from rejecting what the table checks above have
            // already judged, including the underscore allowed by CheckBasic.
            mapping.AllowUnassigned = true;
            mapping.UseStd3AsciiRules = false;
            // IdnMapping.GetAscii throws on an empty string, so an empty label is returned as is.
            if (result.Length == 0)
            {
                return result;
            }
            return mapping.GetAscii(result);
        }

        /// <summary>
        /// Performs IDN encoding on the given internet resource's domains including subdomains
        /// and returns the encoded resource
        /// </summary>
        /// <param name="original">The string containing the domains to be encoded</param>
        /// <returns>The IDN encoded string</returns>
        /// <exception cref="NullArgumentException">Thrown if the given string is null</exception>
        public static string EncodeFullName(string original)
        {
            if (original == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("original");
            }
            StringBuilder result = new StringBuilder();
            // Splitting on '.' keeps empty labels, so "a..b" or a trailing dot reach Encode as
            // empty strings and come back as empty segments. Every label runs through substitution
            // and all checks independently.
            string[] domains = original.Split('.');
            for (int i = 0; i < domains.Length; i++)
            {
                if (i != 0)
                {
                    result.Append('.');
                }
                result.Append(Encode(domains[i]));
            }
            return result.ToString();
        }

        /// <summary>
        /// Performs IDN decoding on the given internet resource's domains including subdomains
        /// and returns the decoded resource
        /// </summary>
        /// <param name="original">The string containing the encoded domains</param>
        /// <returns>The string with decoded domains</returns>
        /// <exception cref="NullArgumentException">Thrown if the given string is null</exception>
        public static string DecodeFullName(string original)
        {
            if (original == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("original");
            }
            // Decoding does no substitution or table checks. Labels without the ACE prefix come
            // back from GetUnicode essentially unchanged, while an empty label makes GetUnicode
            // throw ArgumentException.
            IdnMapping decoder = new IdnMapping();
            decoder.AllowUnassigned = true;
            decoder.UseStd3AsciiRules = false;
            string[] domains = original.Split('.');
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < domains.Length; i++)
            {
                if (i != 0)
                {
                    result.Append('.');
                }
                result.Append(decoder.GetUnicode(domains[i]));
            }
            return result.ToString();
        }
    }
}
