/*
 * Converts a 1-based column number into worksheet column letters, and strips tab characters from
 * strings.
 */
namespace Telerik.Reporting.ExcelRendering
{
	using System;

    internal static class ExcelUtility
	{
        private const string LetterSet = "#ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		public static string ResolveColumnName(int columnNumber)
		{
			string result = String.Empty;
			int remainder;
			string prefix = string.Empty;
			// Uses bijective base 26. For 28, the remainder 2 gives "B" and the quotient 1 gives
			// "A", making "AB". For 52, the remainder is 0, so "Z" is used and the quotient drops
			// to 1, giving "AZ". An input of 0 yields "#".
			while (columnNumber > 0x1A)
			{
				remainder = columnNumber % 0x1A;
				columnNumber = (int)(columnNumber / 0x1A);
				if (remainder == 0)
				{
					prefix = "Z";
					columnNumber--;
				}
				else
				{
					prefix = LetterSet[remainder] + String.Empty;
				}
				result = prefix + result;
			}
			result = LetterSet[columnNumber] + result;
			return result;
		}

        public static string StripTabs(string s)
        {
            if (!string.IsNullOrEmpty(s) && s.Contains("\t"))
            {
                return s.Replace("\t", string.Empty);
            }
            return s;
        }
	}
}
