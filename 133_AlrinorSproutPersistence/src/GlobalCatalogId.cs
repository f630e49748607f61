/*
 * Four fixed string identifiers for catalogs; as const fields, their values are compiled into
 * every calling assembly.
 */
namespace Alrinor.Sprout.Persistence
{
    public static class GlobalCatalogId
    {
        public const string CodeTables = "codes";

        public const string Templates = "templates";

        public const string Predefined = "predefined";

        public const string CoordinateSystems = "coordinateSystems";
    }
}
