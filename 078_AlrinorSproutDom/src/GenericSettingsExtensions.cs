/*
 * Checks whether settings are named exactly PREDEFINED_LAYERS, using a case-sensitive comparison;
 * null settings or a null name count as no match.
 */
namespace Alrinor.Sprout.Dom
{
    public static class GenericSettingsExtensions
    {
        public static bool IsPredefinedLayers(this IGenericSettings genericSettings)
        {
            return string.Equals(genericSettings?.Name, "PREDEFINED_LAYERS");
        }
    }
}
