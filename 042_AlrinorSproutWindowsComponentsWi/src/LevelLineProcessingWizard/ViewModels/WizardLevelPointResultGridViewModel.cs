/*
 * Holds the result values shown for one levelling point: a time stamp, an orthometric height, a
 * standard deviation and a height difference. SetTechnicalPoint first clears all of them, then
 * fills them in order and stops at the first missing piece, so the later values keep their cleared
 * state. DeltaHeight is not touched by that path; its setter is internal.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace;
using System;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    public sealed partial class WizardLevelPointResultGridViewModel : BaseViewModel
    {
        private DateTime dateTime;
        public override DateTime DateTime => dateTime;

        private double deltaHeight;
        public double DeltaHeight
        {
            get => deltaHeight;
            internal set
            {
                if (!Equals(deltaHeight, value))
                {
                    deltaHeight = value;
                }
            }
        }

        private double height;//current height
        public double Height
        {
            get => height;
            private set
            {
                height = value;
            }
        }

        private double standardDeviation;//Standard deviation
        public double StandardDeviation
        {
            get => standardDeviation;
            private set
            {
                standardDeviation = value;
            }
        }

        /// <summary>
        /// Clears to DateTime.MinValue and NaN, so an absent height is not mistaken for a real
        /// height of zero.
        /// </summary>
        private void Reset()
        {
            dateTime = DateTime.MinValue;
            Height = double.NaN;
            StandardDeviation = double.NaN;
            deltaHeight = double.NaN;
        }

        /// <summary>
        /// With a null point the cleared state stays. A point with a height but no quality ends
        /// with Height set and StandardDeviation still NaN.
        /// </summary>
        private void SetTechnicalPoint(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            Reset();

            if (technicalPoint is null)
            {
                return;
            }

            dateTime = technicalPoint.DateTime;

            var height = technicalPoint.GetOrthometricHeight(perspective);

            // With a NaN height the quality is never read, so both Height and StandardDeviation
            // stay NaN.
            if (double.IsNaN(height))
            {
                return;
            }

            Height = height;

            var quality = technicalPoint.Quality();

            if (quality is null)
            {
                return;
            }

            // The out value is used only when the computation returns true; otherwise
            // StandardDeviation stays NaN.
            if (quality.ComputeStandardDeviations(out var verticalStandardDeviation, out var horizontalPlanarStandardDeviation, out var horizontalPositionStandardDeviation))
            {
                StandardDeviation = horizontalPositionStandardDeviation;
            }
        }
    }
}
