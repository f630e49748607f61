using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Windows.Adjustment;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// The AdjustmentResult presenter presenting our AdjustmentResultViewModel
    /// Note that this is the base class for specialized result presenters of other derived Result viewmodels
    /// like LoopsResultPresenter or PreAnalysisResultPresenter
    /// </summary>
    internal class AdjustmentResultPresenter : EntityPresenter<IAdjustmentResult>
    {
        /// *********************
        /// Constructor       *
        /// *********************
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyViewModel">parent propertyGridViewModel</param>
        public AdjustmentResultPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        #endregion Constructor

        /// **************
        /// Public Methods
        /// **************
        #region Public Methods

        /// <summary>
        /// Provide the property definitions for viewing adjustment results.
        /// Use specialized or derived presenters for derived results like Loop, PreAnalysis results, This one is the base
        /// property presenter for specialized perspectives of more specialized result types.
        /// </summary>
        /// <returns>see above</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            if (ViewModel is AdjustmentResultViewModel adjustmentResultViewModel)
            {
                // Validations on a virtual local ellipsoid are cleared before any definitions are
                // chosen, and this runs on every call, including when none of the three result
                // kinds match.
                var validationContext = adjustmentResultViewModel.BoxingContext.ValidationContext;
                if (adjustmentResultViewModel.Parameter?.CoordinateSystemParameter?.LocalEllipsoid is VirtualEllipsoidViewModel virtualEllipsoid)
                    validationContext.ClearValidationsOnTarget(virtualEllipsoid);
                // The checks run in this order and the first match wins, so a result that answers
                // true to more than one check gets the network definitions first, then loops, then
                // pre-analysis.
                if (adjustmentResultViewModel.IsNetworkAdjustment())
                {
                    return GetPropertyDefinitions("AdjustmentResultNetwork");
                }
                if (adjustmentResultViewModel.IsLoopsResult())
                {
                    return GetPropertyDefinitions("AdjustmentResultLoops");
                }
                if (adjustmentResultViewModel.IsPreAnalysisResult())
                {
                    return GetPropertyDefinitions("AdjustmentResultPreAnalysis");
                }
            }
            // Any other view model, or a result of none of the three kinds, yields an empty list
            // rather than null, so callers can always enumerate the result.
            return new List<PropertyDefinition>();
        }

        #endregion Public Methods
    }
}
