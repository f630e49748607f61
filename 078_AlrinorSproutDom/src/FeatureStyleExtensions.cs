/*
 * Converts a feature style's stroke thickness to and from a 7200 dpi integer by passing it through
 * static helpers on FeatureStyle, and throws ArgumentNullException for a null style. The setter
 * does not throw when IsReadOnlyNoThrow reports the style as read-only. Instead it logs an error
 * through the class logger and returns, leaving StrokeThickness unchanged.
 */
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using NLog;

namespace Alrinor.Sprout.Dom
{
    public static class FeatureStyleExtensions
    {
        #region Static Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Public Methods and Operators

        public static int GetStrokeThickness7200Dpi(this IFeatureStyle featureStyle)
        {
            if (featureStyle == null)
            {
                throw new System.ArgumentNullException(nameof(featureStyle));
            }

            // The scaling itself is done by FeatureStyle.GetStrokeThickness7200Dpi; this method
            // only reads StrokeThickness and hands it over.
            return FeatureStyle.GetStrokeThickness7200Dpi(featureStyle.StrokeThickness);
        }

        public static void SetStrokeThickness7200Dpi(this IFeatureStyle featureStyle, int lineThickness)
        {
            if (featureStyle == null)
            {
                throw new System.ArgumentNullException(nameof(featureStyle));
            }

            // The caller gets no signal that the write was skipped apart from the logged error,
            // because the method returns void.
            if (featureStyle.IsReadOnlyNoThrow())
            {
                Logger.Error("featureStyle is readonly, unable to change lineThickness property: {0}", featureStyle);
                return;
            }

            featureStyle.StrokeThickness = FeatureStyle.ToStrokeThickness7200Dpi(lineThickness);
        }

        #endregion
    }
}
