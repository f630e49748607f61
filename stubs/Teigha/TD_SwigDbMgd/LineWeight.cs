// Stand-in for LineWeight from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public enum LineWeight
    {
        kLnWtByLwDefault,
        kLnWt000,
        kLnWtByBlock,
        kLnWtByLayer,
        kLnWt005,
        kLnWt009,
        kLnWt013,
        kLnWt015,
        kLnWt018,
        kLnWt020,
        kLnWt025,
        kLnWt030,
        kLnWt035,
        kLnWt040,
        kLnWt050,
        kLnWt053,
        kLnWt060,
        kLnWt070,
        kLnWt080,
        kLnWt090,
        kLnWt100,
        kLnWt120,
        kLnWt140,
        kLnWt158,
        kLnWt200,
        kLnWt211,
        kLnWt106,
    }
}
