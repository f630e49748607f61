/*
 * Undefined is 0; the last member names both preceding analyses together.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public enum GNSSProcessingAnalyseKind
    {
        Undefined = 0,
        CalculateStaticAsKinematic,
        CalculateResiduals,
        CalculateResidualsAndStaticAsKinematic
    }
}
