/*
 * Builds a display-only flyout for a TPS setup application whose setup method is OrientToObject,
 * exposing its transformation parameters together with the unit settings used to format them. The
 * constructor validates every input before storing anything, so a constructed instance always
 * holds a non-null setup of the right method. Unit settings are read once at construction, while
 * TransformationParam is read from the setup application on every access. Closing the flyout
 * performs no work.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Flyout-ViewModel for the TransformationParam of an TPSOrientToObjectApplication.
    /// </summary>
    public sealed class OrientToObjectTransformationParamFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Fields

        /// <summary>
        /// The <see cref="ITPSSetupApplication"/>.
        /// </summary>
        private readonly ITPSSetupApplication tpsSetupApplication;

        /// <summary>
        /// Captured once in the constructor, so later changes to the document context's current
        /// unit settings are not picked up by this flyout.
        /// </summary>
        private readonly IUnitSettings unitSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="OrientToObjectTransformationParamFlyoutViewModel"/>.
        /// </summary>
        public OrientToObjectTransformationParamFlyoutViewModel(
            IDocumentContext documentContext,
            ITPSSetupApplication tpsSetupApplication)
        {
            if(documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            if (tpsSetupApplication == null)
            {
                throw new ArgumentNullException("tpsSetupApplication");
            }

            // Any other setup method throws an ArgumentException that names the method received,
            // so this flyout cannot be built for setups of other kinds.
            if (tpsSetupApplication.SetupMethod != TPSSetupMethod.OrientToObject)
            { 
                throw new ArgumentException($"Wrong SetupMethod for ITPSSetupApplication provided '{tpsSetupApplication.SetupMethod}'");
            }
            this.tpsSetupApplication = tpsSetupApplication;
            // When the context reports no current settings, a new default UnitSettings is used
            // instead, so the UnitSettings property never returns null.
            this.unitSettings = documentContext.UnitSettings.Current ?? new UnitSettings();
        }
        #endregion

        #region Bindable Properties
        /// <summary>
        /// Gets the <see cref="ITransformationParam"/>
        /// </summary>
        public ITransformationParam TransformationParam => this.tpsSetupApplication.TransformationParam;

        /// <summary>
        /// Gets the database or application UnitSettings
        /// </summary>
        public IUnitSettings UnitSettings => this.unitSettings;
        #endregion

        #region Explicit Interface Implementation

        /// <summary>
        /// Not used
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
        }

        #endregion
    }
}
