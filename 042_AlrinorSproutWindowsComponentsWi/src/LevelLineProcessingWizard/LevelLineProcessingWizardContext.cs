/*
 * Holds the level line wizard's document state. Setting governors for coordinate systems, levels
 * and units are created lazily on first property access, and the level line application view model
 * and its parameters are exposed to the wizard. UpadateLevelLineApplication swaps the
 * application's start and end points: it commits the parameters, reverts the application view
 * model, reassigns the points, then restores the line id.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard
{
    /// <summary>
    /// Holds the data for the whole process model
    /// </summary>
    public partial class LevelLineProcessingWizardContext : DocumentContext.DocumentContext
    {
        #region Fields
        /// <summary>
        /// Lazy wrappers: each governor is created the first time its property is read and is
        /// cached after that.
        /// </summary>
        private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
        private readonly Lazy<ISettingGovernor<LevelSettings>> levelSettings;
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;
        private readonly LevelLineApplicationViewModel levelLineApplicationViewModel;
        private readonly PredefinedLayers predefinedLayers;
        #endregion

        #region Properties
        /// <inheritdoc/>
        public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings
        {
            get { return this.coordinateSystemSettings.Value; }
        }

        /// <summary>
        /// The LevelLineApplication
        /// </summary>
        public LevelLineApplicationViewModel LevelLineApplicationViewModel
        {
            get { return this.levelLineApplicationViewModel; }
        }

        /// <summary>
        /// Gets the parameters of the level line application.
        /// </summary>
        public LevelLineParameterViewModel LevelLineParameterViewModel
        {
            // Casts the application's Parameter, which throws InvalidCastException if the
            // parameter is of another type.
            get { return (LevelLineParameterViewModel)this.LevelLineApplicationViewModel.Parameter; }
        }

        /// <inheritdoc/>
        public ISettingGovernor<LevelSettings> LevelSettings
        {
            get { return this.levelSettings.Value; }
        }

        /// <summary>
        /// Gets the predefined layers of the project
        /// </summary>
        public PredefinedLayers PredefinedLayers
        {
            get { return this.predefinedLayers; }
        }

        /// <inheritdoc/>
        public override ISettingGovernor<UnitSettings> UnitSettings
        {
            get { return this.unitSettings.Value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// A null argument keeps the current point, or in a loop takes the other argument. No point
        /// changes when both arguments are null or when a current point is not an ITechnicalPoint.
        /// </summary>
        internal void UpadateLevelLineApplication(ITechnicalPoint startPoint, ITechnicalPoint endPoint)
        {
            if (startPoint == null && endPoint == null)
            {
                return;
            }

            // Read before Commit and Revert, and used for every later choice.
            bool isLoop           = LevelLineApplicationViewModel.IsLoop();
            this.LevelLineParameterViewModel.Commit();

            ITechnicalPoint sPointFromVm =
                ((ISproutDomainViewModel)LevelLineApplicationViewModel.StartPoint).BoxedObject as ITechnicalPoint;
            // Returning here keeps the parameter commit but leaves the points untouched.
            if (null == sPointFromVm)
            {
                return;
            }

            ITechnicalPoint ePointFromVm =
                ((ISproutDomainViewModel)LevelLineApplicationViewModel.EndPoint).BoxedObject as ITechnicalPoint;
            if (null == ePointFromVm)
            {
                return;
            }

            // The line id is saved across Revert and written back at the end.
            string lineId = this.LevelLineApplicationViewModel.LineId;
            ((ISproutDomainViewModel)this.LevelLineApplicationViewModel).Revert();

            // Example: in a loop with startPoint null and endPoint P, startPoint becomes P;
            // outside a loop it stays the current start point.
            if (startPoint == null)
            {
                startPoint = isLoop ? endPoint : sPointFromVm;
            }

            if (endPoint == null)
            {
                endPoint = isLoop ? startPoint : ePointFromVm;
            }

            LevelLineApplicationViewModel.StartPoint = LevelLineApplicationViewModel.TryBoxAdditional<ITechnicalPoint>(startPoint);
            // In a loop the end reuses the start's boxed object, so any given endPoint is ignored
            // and both ends are one instance.
            LevelLineApplicationViewModel.EndPoint = isLoop
                ? LevelLineApplicationViewModel.StartPoint
                : LevelLineApplicationViewModel.TryBoxAdditional<ITechnicalPoint>(endPoint);

            this.LevelLineApplicationViewModel.LineId = lineId;
        }

        #endregion
    }
}
