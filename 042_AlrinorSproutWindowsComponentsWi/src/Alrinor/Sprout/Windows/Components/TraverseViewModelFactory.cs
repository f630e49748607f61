using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Creates the view models of traverse applications, setups and measurements.
    /// </summary>
    internal class TraverseViewModelFactory
    {
        /// <summary>
        /// Creates the TPS instrument measurement view model.
        /// </summary>
        /// <param name="tpsInstrumentMeasurement">The TPS instrument measurement.</param>
        /// <returns>The TPS instrument measurement view model.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TPSInstrumentMeasurementGridViewModel CreateTPSInstrumentMeasurementViewModel(
            ITPSInstrumentMeasurement tpsInstrumentMeasurement)
        {
            // This body returns null for every input, so callers must check the result before
            // binding it to a grid row.
            return null;
        }

        /// <summary>
        /// Creates the TPS reduced measurement view model.
        /// </summary>
        /// <param name="tpsReducedMeasurement">The TPS reduced measurement.</param>
        /// <returns>The TPS reduced measurement view model.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TPSReducedMeasurementGridViewModel CreateTPSReducedMeasurementViewModel(ITPSReducedMeasurement tpsReducedMeasurement)
        {
            // The result is always null here, whatever reduced measurement is passed, so a caller
            // that adds it to a grid must handle null.
            return null;
        }

        /// <summary>
        /// Creates the TPS traverse application view model.
        /// </summary>
        /// <param name="tpsTraverseApplication">
        /// The TPS traverse application.
        /// </param>
        /// <param name="canOpenWizard">Whether the wizard can be opened.</param>
        /// <returns>
        /// The TPS traverse application view model.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TPSTraverseApplicationGridViewModel CreateTPSTraverseApplicationViewModel(
            ITPSTraverseApplication tpsTraverseApplication, bool canOpenWizard)
        {
            // canOpenWizard has no effect on the result here; every call returns null, regardless
            // of the application or the flag.
            return null;
        }

        /// <summary>
        /// Creates the TPS traverse setup reduced measurement view model.
        /// </summary>
        /// <param name="tpsMeasurement">
        /// The TPS measurement.
        /// </param>
        /// <returns>
        /// The TPS traverse setup reduced measurement view model.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TPSMeasurementGridViewModel CreateTPSTraverseSetupReducedMeasurementViewModel(
            TPSMeasurement tpsMeasurement)
        {
            // Returns null even for a non-null measurement. The setup overload below takes such
            // results as its backsight and foresight arguments, so it can receive null for both.
            return null;
        }

        /// <summary>
        /// Creates the TPS traverse setup view model.
        /// </summary>
        /// <param name="tpsTraverseSetup">
        /// The TPS traverse setup.
        /// </param>
        /// <returns>
        /// The TPS traverse setup view model.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static NodeViewModel<TPSTraverseSetupGridViewModel> CreateTPSTraverseSetupViewModel(
            ITPSTraverseSetup tpsTraverseSetup)
        {
            // This overload returns a null node, not a node that wraps a null setup view model, so
            // callers cannot reach a Value on it.
            return null;
        }

        /// <summary>
        /// Creates the TPS traverse setup view model.
        /// </summary>
        /// <param name="tpsTraverseSetup">
        /// The TPS traverse setup.
        /// </param>
        /// <param name="backsightMeasurementViewModel">
        /// The backsight measurement view model.
        /// </param>
        /// <param name="foresightMeasurementViewModel">
        /// The foresight measurement view model.
        /// </param>
        /// <returns>
        /// The TPS traverse setup view model.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TPSTraverseSetupGridViewModel CreateTPSTraverseSetupViewModel(
            ITPSTraverseSetup tpsTraverseSetup, TPSMeasurementGridViewModel backsightMeasurementViewModel,
            TPSMeasurementGridViewModel foresightMeasurementViewModel)
        {
            // The backsight and foresight view models are not read, and the result is always null,
            // so building them first has no effect on what comes back.
            return null;
        }
    }
}
