/*
 * Declares a contract of five read-write FeatureStyleSource properties: stroke color, thickness
 * and pattern, and shading color and pattern, each independently settable.
 */
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    [GenerateClass]
    public interface IFeatureStylePicker
    {
        #region Properties

        FeatureStyleSource StrokeColorSource { get; set; }
        FeatureStyleSource StrokeThicknessSource { get; set; }
        FeatureStyleSource StrokePatternSource { get; set; }
        FeatureStyleSource ShadingColorSource { get; set; }
        FeatureStyleSource ShadingPatternSource { get; set; }
        #endregion
    }
}
