/*
 * Tests which instrument setups the update setups wizard takes on. Setup builds a setup at 1000,
 * 2000, 100 on the local grid, with a given setup method, a given orientation source and one empty
 * setup observation. Of two known-backsight setups, only the one whose orientation source is not
 * Calculated should become a view model. That view model must wrap the original setup and expose
 * its point, its application and its observations.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    public sealed class UpdateSetupsWizardTests : IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// Every setup made here has the same position and one observation, so only the method and
        /// the orientation source tell them apart.
        /// </summary>
        static TPSInstrumentSetup Setup(TPSSetupMethod method, OrientationAzimuthSource orientation) => new TPSInstrumentSetup
        {
            OrientationAzimuthSource = orientation,
            TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 1000, 2000, 100, DimensionKind.XYZ) },
            SetupApplication = new TPSSetupApplication
            {
                SetupMethod = method,
                SetupObservations = { new TPSSetupObservation() },
            },
        };

        /// <summary>
        /// The update setups wizard opens over the given setups it can update, each turned into its view model with its
        /// point, setup application and observations; a setup whose orientation was calculated is left out.
        /// </summary>
        [Fact]
        public void Wizard_TakesTheUpdatableSetups_AsViewModels()
        {
            TPSInstrumentSetup backsight = Setup(TPSSetupMethod.KnownBacksight, OrientationAzimuthSource.NotAvailable),
                calculated = Setup(TPSSetupMethod.KnownBacksight, OrientationAzimuthSource.Calculated);

            // The calculated setup is passed second; the wizard is only constructed here and never
            // activated.
            var wizard = new UpdateSetupsWizardViewModel(this.workspace.Document, new[] { backsight, calculated });

            // Single fails unless exactly one of the two setups was kept.
            var setup = wizard.UpdateSetupsWizardContext.TPSInstrumentSetupsViewModels.Single();
            Assert.Same(backsight, setup.BoxedObject);
            // 2000 is the second coordinate given in Setup.
            Assert.Equal(2000, setup.TechnicalPoint.Position.Y);
            Assert.Equal(TPSSetupMethod.KnownBacksight, setup.SetupApplication.SetupMethod);
            Assert.Single(setup.SetupApplication.SetupObservations);
        }
    }
}
