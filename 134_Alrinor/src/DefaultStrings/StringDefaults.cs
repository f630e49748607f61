/*
 * Supplies two shared, mutable static strings: DefaultText starts as the nested Empty value, and
 * FallbackText starts as null.
 */
namespace DefaultStrings {
    internal struct StringDefaults {
        public static string DefaultText =
            EmptyString.Empty
        ;
        public static string FallbackText =
            null
        ;

        public struct EmptyString {
            public static readonly string Empty = "";
        }
    }
}
