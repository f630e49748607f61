/*
 * Drives the final page of the level line processing wizard. On activation it turns off validation
 * on the shared application's boxing context, recomputes four tolerance flags from the
 * application's parameter and result, and rebuilds the grid of per-point result rows. All data
 * comes through the LevelLineProcessingWizardContext given to the constructor, which this page
 * shares with the rest of the wizard. Each flag raises a property change only when its value
 * actually changes.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using Math = System.Math;
    /// <summary>
    /// ViewModel, which represents the result page of the <see cref="LevelLineProcessingWizardViewModel"/>.
    /// </summary>
    public sealed class WizardPageResultViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Owned by this page and created once, so bindings keep the same instance while OnActivate
        /// clears and refills it on every activation.
        /// </summary>
        readonly BindableCollection<WizardLevelPointResultGridViewModel> items;
        readonly LevelLineProcessingWizardContext levelLineProcessingWizardContext;
        /// <summary>
        /// The four tolerance flags stay false until the first activation runs
        /// UpdateToleranceChecks. They are written only through their properties, so bound views
        /// are notified.
        /// </summary>
        bool levelLineDistanceBalanceInTolerance;
        bool levelLineHeightErrorInTolerance;
        bool levelLineMisclosureInTolerance;
        bool levelLineTotalStationDifferenceInTolerance;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageResultViewModel" /> class.
        /// </summary>
        /// <param name="levelLineProcessingWizardContext">The levelLineProcessingWizardContext.</param>
        /// <exception cref="ArgumentNullException">One of the params is null.</exception>
        public WizardPageResultViewModel(LevelLineProcessingWizardContext levelLineProcessingWizardContext)
        {
            // The context is the only source of the application, perspective and unit settings, so
            // construction fails early instead of failing later on page activation.
            if (levelLineProcessingWizardContext is null)
            {
                throw new ArgumentNullException(nameof(levelLineProcessingWizardContext));
            }

            this.DisplayName = Resources.Wizard_LevelLineProcessing_Results_PageName;
            this.items = new BindableCollection<WizardLevelPointResultGridViewModel>();
            this.levelLineProcessingWizardContext = levelLineProcessingWizardContext;
        }

        /// <inheritdoc />
        public override bool IsLastPage
        {
            get
            {
                // This page is always reported as the last wizard page.
                return true;
            }
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        public BindableCollection<WizardLevelPointResultGridViewModel> Items => this.items;

        /// <summary>
        /// Gets the level line application.
        /// </summary>
        public LevelLineApplicationViewModel LevelLineApplicationViewModel => this.levelLineProcessingWizardContext.LevelLineApplicationViewModel;

        /// <summary>
        /// Gets or sets a value indicating whether the level line distance balance is in tolerance.
        /// </summary>
        public bool LevelLineDistanceBalanceInTolerance
        {
            get => this.levelLineDistanceBalanceInTolerance;
            set
            {
                // object.Equals on two booleans gives the same result as ==, so this guard matches
                // the other setters and suppresses redundant notifications.
                if (object.Equals(this.levelLineDistanceBalanceInTolerance, value))
                {
                    return;
                }

                this.levelLineDistanceBalanceInTolerance = value;
                this.NotifyOfPropertyChange(nameof(this.LevelLineDistanceBalanceInTolerance));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the level line height error is in tolerance.
        /// </summary>
        public bool LevelLineHeightErrorInTolerance
        {
            get => this.levelLineHeightErrorInTolerance;
            set
            {
                if (this.levelLineHeightErrorInTolerance == value)
                {
                    return;
                }

                this.levelLineHeightErrorInTolerance = value;
                this.NotifyOfPropertyChange(nameof(this.LevelLineHeightErrorInTolerance));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the level line misclosure is in tolerance.
        /// </summary>
        public bool LevelLineMisclosureInTolerance
        {
            get => this.levelLineMisclosureInTolerance;
            set
            {
                if (this.levelLineMisclosureInTolerance == value)
                {
                    return;
                }

                this.levelLineMisclosureInTolerance = value;
                this.NotifyOfPropertyChange(nameof(this.LevelLineMisclosureInTolerance));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the total station difference is in tolerance.
        /// </summary>
        public bool LevelLineTotalStationDifferenceInTolerance
        {
            get => this.levelLineTotalStationDifferenceInTolerance;
            set
            {
                if (object.Equals(this.levelLineTotalStationDifferenceInTolerance, value))
                {
                    return;
                }

                this.levelLineTotalStationDifferenceInTolerance = value;
                this.NotifyOfPropertyChange(nameof(this.LevelLineTotalStationDifferenceInTolerance));
            }
        }

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>
        /// The unit settings.
        /// </value>
        public Sprout.Dom.Persistence.Settings.IUnitSettings UnitSettings => this.levelLineProcessingWizardContext.UnitSettings.Current;

        /// <inheritdoc/>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Validation is disabled on the shared validation context before the tolerance checks
            // and grid are built from the application. Nothing in this class turns it back on.
            this.levelLineProcessingWizardContext.LevelLineApplicationViewModel.BoxingContext.ValidationContext.DisableValidation();
            this.UpdateToleranceChecks();

            // All clearing and adding goes through the appender inside this using block, so the
            // appender is disposed only after the list has been fully rebuilt.
            using (var items = new BindableCollectionAppender<WizardLevelPointResultGridViewModel>(this.items))
            {
                items.Clear();
                // Returns the points together with a matching list of delta heights through the
                // out parameter. The two lists are paired by index, and the delta heights list may
                // be shorter.
                var devValues = this.LevelLineApplicationViewModel.GetTechnicalPoints(
                    this.levelLineProcessingWizardContext.Perspective,
                    out var deltaHeights);
                for (int i = 0; i < devValues.Count; i++)
                {
                    var value = devValues[i];
                    // A point without an id is shown with the localized Unknown text rather than a
                    // null name.
                    var name = value.PointId() ?? Resources.Unknown;
                    var entityRepresentation = new EntityRepresentation(
                        name,
                        this.levelLineProcessingWizardContext.Perspective.RepresentationProvider.GetRepresentation(value).ImageKey);

                    // A row gets the delta height at its own index, or NaN when the list runs out.
                    // For example, with 5 points and 4 delta heights, rows 0 to 3 get values and
                    // row 4 gets NaN.
                    items.Add(new WizardLevelPointResultGridViewModel(
                            value,
                            entityRepresentation,
                            EnumTranslationProvider.GetTranslation(value.PointRole),
                            this.levelLineProcessingWizardContext.Perspective)
                        {
                            DeltaHeight = i < deltaHeights.Count
                                ? deltaHeights[i]
                                : double.NaN
                        });
                }
            }
        }

        /// <summary>
        /// Sets each of the four flags independently. A check passes when there is no parameter or
        /// result, when that check is switched off, or when either its limit or its measured value
        /// is NaN. Otherwise it passes only if the absolute measured value is at or below the
        /// limit.
        /// </summary>
        void UpdateToleranceChecks()
        {
            // These are direct casts: a null Parameter or Result stays null and is handled below,
            // but a non-null object of another type throws InvalidCastException.
            var parameter = (ILevelLineParameter)this.LevelLineApplicationViewModel.Parameter;
            var result = (ILevelLineResult)this.LevelLineApplicationViewModel.Result;
            if (parameter == null || result == null)
            {
                this.LevelLineMisclosureInTolerance = true;
                this.LevelLineHeightErrorInTolerance = true;
                this.LevelLineDistanceBalanceInTolerance = true;
                this.LevelLineTotalStationDifferenceInTolerance = true;
                return;
            }

            // A NaN limit or NaN error counts as in tolerance, because a comparison involving NaN
            // would otherwise always yield false.
            if (!parameter.UseLevelLineTolerance || double.IsNaN(parameter.MaxLevelLineTolerance) || double.IsNaN(result.LevelLineError))
            {
                this.LevelLineMisclosureInTolerance = true;
            }
            else
            {
                // The bound is inclusive and sign-independent. With an error of -0.004 and a limit
                // of 0.003, the result is 0.004 <= 0.003, which is false; with an error of -0.003
                // it is true.
                this.LevelLineMisclosureInTolerance = Math.Abs(result.LevelLineError) <= parameter.MaxLevelLineTolerance;
            }

            if (!parameter.UseHeightError || double.IsNaN(parameter.MaxHeightError) || double.IsNaN(result.HeightError))
            {
                this.LevelLineHeightErrorInTolerance = true;
            }
            else
            {
                // Same rule as the misclosure check, applied to the height error and its maximum.
                this.LevelLineHeightErrorInTolerance = Math.Abs(result.HeightError) <= parameter.MaxHeightError;
            }

            if (!parameter.UseDistanceBalance || double.IsNaN(parameter.MaxDistanceBalance) || double.IsNaN(result.DistanceBalance))
            {
                this.LevelLineDistanceBalanceInTolerance = true;
            }
            else
            {
                // Only the size of the distance balance matters, so an imbalance toward either
                // side is checked against the same limit.
                this.LevelLineDistanceBalanceInTolerance = Math.Abs(result.DistanceBalance) <= parameter.MaxDistanceBalance;
            }

            if (!parameter.UseStationDifference || double.IsNaN(parameter.MaxStationDifference) || double.IsNaN(result.StationDifference))
            {
                this.LevelLineTotalStationDifferenceInTolerance = true;
            }
            else
            {
                // Same inclusive absolute-value test, using the station difference and its
                // maximum.
                this.LevelLineTotalStationDifferenceInTolerance = Math.Abs(result.StationDifference) <= parameter.MaxStationDifference;
            }
        }
    }
}
