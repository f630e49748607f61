/*
 * Constructors for the road stakeout and survey category view models. The base constructor sets
 * one visibility flag per method grouping. The road survey and stakeout nodes wrap a category view
 * model built from the same method, and the survey node also keeps two groupings of its own.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    /// <summary>
    /// The constructors the road survey and stakeout categories call: a category is named after its stakeout method, and its
    /// flags tell the grid which columns the method has (the enum has no local line, so "LineOrLocalLine" means Line).
    /// </summary>
    internal partial class ApplicationResultBaseViewModel
    {
        internal ApplicationResultBaseViewModel(CheckStakeOutMethod method)
            : base(GetCategoryName(method))
        {
            // Exactly one of these is true for each of the seven methods listed; any other method
            // leaves all seven false, so every IsNot flag becomes true and IsCrown and IsLayer
            // false.
            bool line = method == CheckStakeOutMethod.Line;
            bool grade = method == CheckStakeOutMethod.SurfaceGrade;
            bool manual = method == CheckStakeOutMethod.ManualSlope;
            bool local = method == CheckStakeOutMethod.LocalManualSlope;
            bool slope = method == CheckStakeOutMethod.Slope;
            bool crown = method == CheckStakeOutMethod.Crown;
            bool layer = method == CheckStakeOutMethod.Layer;
            // Each IsNot flag is true unless the method is one named in it. For Slope, IsNotSlope,
            // IsNotManualSlopeOrLocalManualSlopeOrSlope and IsNotSurfaceGradeOrSlopeOrCrown are
            // false, while IsNotLineOrLocalLine and IsNotCrown stay true.
            this.IsCrown = crown;
            this.IsLayer = layer;
            this.IsNotCrown = !crown;
            this.IsNotLayer = !layer;
            this.IsNotLineOrLocalLine = !line;
            this.IsNotLineOrLocalLineOrManualSlopeOrLocalManualSlope = !(line || manual || local);
            this.IsNotLineOrLocalLineOrSurfaceGradeOrCrown = !(line || grade || crown);
            this.IsNotLineOrSurfaceGradeOrManualSlopeOrSlopeOrCrown = !(line || grade || manual || slope || crown);
            this.IsNotLocalManualSlope = !local;
            this.IsNotManualSlopeOrLocalManualSlope = !(manual || local);
            this.IsNotManualSlopeOrLocalManualSlopeOrSlope = !(manual || local || slope);
            // For Layer, this flag, IsNotLayer, IsNotSurfaceGradeOrLayer,
            // IsNotSurfaceGradeOrCrownOrLayer and
            // IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlopeOrLayer are false, and
            // IsLayer is true.
            this.IsNotManualSlopeOrLocalManualSlopeOrSlopeOrLayer = !(manual || local || slope || layer);
            this.IsNotSlope = !slope;
            this.IsNotSurfaceGrade = !grade;
            this.IsNotSurfaceGradeOrCrownOrLayer = !(grade || crown || layer);
            this.IsNotSurfaceGradeOrLayer = !(grade || layer);
            this.IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlope = !(grade || manual || local || slope);
            this.IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlopeOrLayer = !(grade || manual || local || slope || layer);
            this.IsNotSurfaceGradeOrSlopeOrCrown = !(grade || slope || crown);
        }
    }

    internal partial class RoadSurveyResultCategoryNodeViewModel
    {
        internal RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod method, params string[] dataTemplateKeys)
            : base(new RoadSurveyResultCategoryViewModel(method), dataTemplateKeys)
        {
            // True for the three slope methods: ManualSlope, LocalManualSlope and Slope.
            this._isAnySlopeMethod = method == CheckStakeOutMethod.ManualSlope
                || method == CheckStakeOutMethod.LocalManualSlope
                || method == CheckStakeOutMethod.Slope;
            // True only for Line, the method that stands for LineOrLocalLine.
            this._isLineOrLocalLine = method == CheckStakeOutMethod.Line;
        }
    }

    internal sealed partial class RoadStakeoutResultCategoryNodeViewModel
    {
        /// <summary>
        /// Keeps nothing of the method beyond the category view model built from it.
        /// </summary>
        internal RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod method, params string[] dataTemplateKeys)
            : base(new RoadStakeoutResultCategoryViewModel(method), dataTemplateKeys)
        {
        }
    }
}
