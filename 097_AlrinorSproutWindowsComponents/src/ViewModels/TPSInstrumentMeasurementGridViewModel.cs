using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Grid view model for the tps instrument measurements.
    /// </summary>
    public sealed class TPSInstrumentMeasurementGridViewModel : TPSMeasurementGridViewModel
    {
        #region Fields

        /// <summary>
        /// The face kind text.
        /// </summary>
        private readonly FastLazy<string> faceKindText;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSInstrumentMeasurementGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="tpsInstrumentMeasurement">The tps instrument measurement.</param>
        public TPSInstrumentMeasurementGridViewModel(
            DomainItemViewModelContext context,
            ITPSInstrumentMeasurement tpsInstrumentMeasurement)
            : base(context, tpsInstrumentMeasurement)
        {
            // FaceKind is read once, here, and only its lazy translation is kept, so a later
            // change to the measurement's face kind does not change this row's text.
            this.faceKindText = EnumTranslationProvider.GetLazyTranslation(tpsInstrumentMeasurement.FaceKind);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the face kind text.
        /// </summary>
        public string FaceKindText
        {
            // The translation is produced on first read rather than when the row is built, so rows
            // whose face column is never shown never pay for it.
            get { return this.faceKindText.Value; }
        }

        #endregion
    }
}
