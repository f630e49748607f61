/*
 * Holds the values shown for a pre-analysis adjustment result: creation time, degree of freedom,
 * translated dimension and known-station stochastics type, and the w-test limit. Update resets
 * every value before copying from the result. A null result, or one without statistics or a
 * parameter, leaves those values at their defaults: MinValue, 0, empty lazies and NaN.
 */
#region Imports

using System;

using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Windows.Components.ViewModels;

using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed partial class PreAnalysisResultGridViewModel : DomainItemViewModel
    {
        #region Fields

        private FastLazy<string> dimension;
        private FastLazy<string> type;
        private AdjustmentResult result;
        private DateTime created;
        private long degreeOfFreedom;
        private double wTestLimit;

        #endregion

        #region Properties

        public AdjustmentResult AdjustmentResult
        {
            get => result;
            private set => this.result = value;
        }

        public DateTime Created
        {
            get => this.created;
            private set => this.created = value;
        }

        public long DegreeOfFreedom
        {
            get => this.degreeOfFreedom;
            private set => this.degreeOfFreedom = value;
        }

        public string Dimension => this.dimension.Value;

        public string Type => this.type.Value;

        public double WTestLimit
        {
            get => this.wTestLimit;
            private set => this.wTestLimit = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Zero degrees of freedom and a NaN limit mark "no statistics".
        /// </summary>
        private void Reset()
        {
            Created = DateTime.MinValue;
            DegreeOfFreedom = 0;

            this.dimension = FastLazy.Empty;
            this.type = FastLazy.Empty;
            WTestLimit = Double.NaN;
        }

        private void Update(AdjustmentResult result)
        {
            // The reset comes first so nothing from a previous result is left behind when the new
            // one is incomplete.
            Reset();

            AdjustmentResult = result;
            if (result == null)
            {
                return;
            }

            Created = result.Created;

            IAdjustmentStatistics statistics = result.Statistics;
            // Statistics are read once here and used again for the w-test limit below.
            DegreeOfFreedom = statistics?.DegreeOfFreedom ?? 0;

            IAdjustmentParameter parameter = result.Parameter;
            // Dimension and type both come from the parameter and stay empty together when it is
            // missing.
            if (parameter != null)
            {
                this.dimension = EnumTranslationProvider.GetLazyTranslation(parameter.DimensionKind);
                this.type = EnumTranslationProvider.GetLazyTranslation(parameter.KnownStationStochasticsKind);
            }

            // Missing statistics give NaN. This matches Reset, so "no statistics" looks the same
            // either way.
            WTestLimit = statistics?.WTestLimit ?? Double.NaN;
        }

        #endregion
    }
}
