/*
 * Holds the values shown for a loops adjustment result: the result itself, its creation time, a
 * translated dimension and the w-test limit. Update first resets everything to "no value" defaults
 * and then copies from the result. A null result keeps the defaults.
 */
#region Imports

using System;

using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

#endregion

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed partial class LoopsResultGridViewModel : DomainItemViewModel
    {
        #region Fields

        private FastLazy<string> dimension;
        private AdjustmentResult result;
        private DateTime created;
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

        public string Dimension => this.dimension.Value;

        public double WTestLimit
        {
            get => this.wTestLimit;
            private set => this.wTestLimit = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The defaults stand for "no value": DateTime.MinValue for the time, an empty lazy for the
        /// dimension and NaN for the limit.
        /// </summary>
        private void Reset()
        {
            Created = DateTime.MinValue;
            this.dimension = FastLazy.Empty;
            WTestLimit = Double.NaN;
        }

        private void Update(AdjustmentResult result)
        {
            // The reset runs first so values from an earlier result cannot survive when the new
            // result is null or lacks a parameter or statistics.
            Reset();

            AdjustmentResult = result;
            if (result == null)
            {
                return;
            }

            Created = result.Created;
            // Without a parameter, the dimension stays FastLazy.Empty.
            if (result.Parameter != null)
            {
                this.dimension = EnumTranslationProvider.GetLazyTranslation(result.Parameter.DimensionKind);
            }
            {
                IAdjustmentStatistics statistics = result.Statistics;
                // Missing statistics give NaN, the same value Reset uses.
                WTestLimit = statistics?.WTestLimit ?? Double.NaN;
            }
        }

        #endregion
    }
}
