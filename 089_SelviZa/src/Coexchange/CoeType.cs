/*
 * Holds the integer type codes that PrintParam switches on to decide how a parameter is read and
 * printed. Scalar types use 1 to 13 and array forms use 14 to 24, following the same order from
 * bool through double; string and object have no array code here.
 */
namespace SelviZa.Coexchange
{
    /// <summary>
    /// Enumeration of CoE data types
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CoeType
    {
        /// <summary>
        /// Codes start at 1, so a type of 0 matches no constant and falls to PrintParam's default
        /// case.
        /// </summary>
        public const int COE_BOOL = 1;
        public const int COE_CHAR = 2;
        public const int COE_UCHAR = 3;
        public const int COE_SHORT = 4;
        public const int COE_USHORT = 5;
        public const int COE_INT = 6;
        public const int COE_UINT = 7;
        public const int COE_LONG = 8;
        public const int COE_ULONG = 9;
        public const int COE_FLOAT = 10;
        public const int COE_DOUBLE = 11;
        public const int COE_STRING = 12;
        public const int COE_OBJECT = 13;
        public const int COE_BOOL_ARRAY = 14;
        public const int COE_CHAR_ARRAY = 15;
        public const int COE_UCHAR_ARRAY = 16;
        public const int COE_SHORT_ARRAY = 17;
        public const int COE_USHORT_ARRAY = 18;
        public const int COE_INT_ARRAY = 19;
        public const int COE_UINT_ARRAY = 20;
        public const int COE_LONG_ARRAY = 21;
        public const int COE_ULONG_ARRAY = 22;
        public const int COE_FLOAT_ARRAY = 23;
        public const int COE_DOUBLE_ARRAY = 24;
    }
}
