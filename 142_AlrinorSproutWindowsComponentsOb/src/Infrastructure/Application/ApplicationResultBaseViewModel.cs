/*
 * Holds read-only flags that a view can bind to for a stake-out application result, and maps each
 * CheckStakeOutMethod value to the localized category name for that method. The flags are get-only
 * auto-properties, so they can only be given values while the instance is being constructed.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    using System;
    using ComponentModel.ViewModels;
    using Properties;

    internal partial class ApplicationResultBaseViewModel : BaseViewModel
    {
        /// <summary>
        /// Get-only, so the value is fixed once the instance exists; bindings can read it but never
        /// change it.
        /// </summary>
        public bool IsCrown { get; }

        public bool IsLayer { get; }

        public bool IsNotCrown { get; }

        public bool IsNotLayer { get; }

        public bool IsNotLineOrLocalLine { get; }

        public bool IsNotLineOrLocalLineOrManualSlopeOrLocalManualSlope { get; }

        public bool IsNotLineOrLocalLineOrSurfaceGradeOrCrown { get; }

        public bool IsNotLineOrSurfaceGradeOrManualSlopeOrSlopeOrCrown { get; }

        public bool IsNotLocalManualSlope { get; }

        public bool IsNotManualSlopeOrLocalManualSlope { get; }

        public bool IsNotManualSlopeOrLocalManualSlopeOrSlope { get; }

        public bool IsNotManualSlopeOrLocalManualSlopeOrSlopeOrLayer { get; }

        public bool IsNotSlope { get; }

        public bool IsNotSurfaceGrade { get; }

        public bool IsNotSurfaceGradeOrCrownOrLayer { get; }

        public bool IsNotSurfaceGradeOrLayer { get; }

        public bool IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlope { get; }

        public bool IsNotSurfaceGradeOrManualSlopeOrLocalManualSlopeOrSlopeOrLayer { get; }

        public bool IsNotSurfaceGradeOrSlopeOrCrown { get; }

        /// <summary>
        /// Switches over the stake-out method and returns the matching string from Resources, for
        /// example CheckStakeOutMethod.Slope gives Resources.Category_Slope.
        /// </summary>
        private static string GetCategoryName(CheckStakeOutMethod method)
        {
            switch (method)
            {
                case CheckStakeOutMethod.Line:
                    return Resources.Category_Line;
                case CheckStakeOutMethod.SurfaceGrade:
                    return Resources.Category_SurfaceGrade;
                case CheckStakeOutMethod.ManualSlope:
                    return Resources.Category_ManualSlope;
                case CheckStakeOutMethod.LocalManualSlope:
                    return Resources.Category_LocalManualSlope;
                case CheckStakeOutMethod.Slope:
                    return Resources.Category_Slope;
                case CheckStakeOutMethod.Crown:
                    return Resources.Category_Crown;
                // Layer and Dtm read Resources.Layer and Resources.DTM rather than the Category_
                // entries used by the other methods.
                case CheckStakeOutMethod.Layer:
                    return Resources.Layer;
                case CheckStakeOutMethod.Dtm:
                    return Resources.DTM;
                // Any value outside the eight listed members, such as an undefined integer cast to
                // the enum, ends here and throws instead of returning a name.
                default:
                    throw new ArgumentException();
            }
        }
    }
}
