using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Contracts.Tps;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    /// <summary>
    /// Grid row for one foresight point: keeps its measurements, counts them by face, and sets
    /// IsEnabled from the observation kind.
    /// </summary>
    public sealed partial class WizardForesightInfoGridViewModel : BaseViewModel
    {
        #region Private Data Members

        private readonly List<ITPSMeasurement> tpsMeasurements;

        private bool isEnabled;
        private bool isSelected;
        private ObservationKind observationKind;
        private int totalCompleteSets;
        private int totalFaceOneMeasurements;
        private int totalFaceTwoMeasurements;
        private int totalMeasurements;

        #endregion Private Data Members

        #region Constructor

        /// <summary>
        ///     Initialises a new instance of the <see cref="WizardForesightInfoGridViewModel" /> class.
        /// </summary>
        /// <param name="pointId">The unique identifier of this view.</param>
        /// <param name="tpsMeasurements">The TPS measurements.</param>
        /// <param name="observationKind">The type of observation.</param>
        public WizardForesightInfoGridViewModel(string pointId, IEnumerable<ITPSMeasurement> tpsMeasurements, ObservationKind observationKind) : base(pointId)
        {
            this.tpsMeasurements = new List<ITPSMeasurement>();
            // Starts enabled so the constructor's IsEnabled assignment raises a change notice
            // whenever it turns the row off.
            isEnabled = true;

            // The caller's sequence is copied into a list before use, so later changes to it are
            // not seen. A null sequence throws here before SetTPSMeasurements can check for it.
            this.SetTPSMeasurements(tpsMeasurements.ToList(), observationKind);
        }

        /// <summary>
        ///     Initialises a chosen-list row as a copy of an available row; <see cref="Parent" /> keeps
        ///     the row it was made from (the settings page compares chosen rows against it).
        /// </summary>
        public WizardForesightInfoGridViewModel(WizardForesightInfoGridViewModel parent)
            : this(parent.PointId, parent.TPSMeasurements, parent.ObservationKind)
        {
            this.Parent = parent;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>The available row this row was copied from; null for an original row.</summary>
        public WizardForesightInfoGridViewModel Parent { get; }

        /// <summary>The row's measurements (the same list as <see cref="TPSMeasurements" />).</summary>
        public IList<ITPSMeasurement> Measurements => this.TPSMeasurements;

        /// <summary>Observations in the direct face (face one).</summary>
        public int DirectObservationCount => this.TotalFaceOneMeasurements;

        /// <summary>Observations in the indirect face (face two).</summary>
        public int IndirectObservationCount => this.TotalFaceTwoMeasurements;

        /// <summary>The foresight point's id, which the constructor passes on as the view model's name.</summary>
        public string PointId => this.Name;

        public ObservationKind ObservationKind
        {
            get => this.observationKind;
            // Setting this does not notify the view; only IsSelected and IsEnabled raise change
            // notices.
            private set => this.observationKind = value;
        }

        /// <summary>
        ///     Gets the TPS measurements.
        /// </summary>
        /// <value>
        ///     The TPS measurements.
        /// </value>
        public IList<ITPSMeasurement> TPSMeasurements => tpsMeasurements;

        /// <summary>
        ///     Gets the total of complete sets.
        /// </summary>
        /// <value>
        ///     The total complete sets.
        /// </value>
        public int TotalCompleteSets
        {
            get => totalCompleteSets;
            private set => totalCompleteSets = value;
        }

        /// <summary>
        ///     Gets the total face one measurements.
        /// </summary>
        /// <value>
        ///     The total face one measurements.
        /// </value>
        public int TotalFaceOneMeasurements
        {
            get => totalFaceOneMeasurements;
            private set => totalFaceOneMeasurements = value;
        }

        /// <summary>
        ///     Gets the total face one sets.
        /// </summary>
        /// <value>
        ///     The total face one sets.
        /// </value>
        public int TotalFaceOneSets => this.TotalFaceOneMeasurements;

        /// <summary>
        ///     Gets the total face two measurements.
        /// </summary>
        /// <value>
        ///     The total face two measurements.
        /// </value>
        public int TotalFaceTwoMeasurements
        {
            get => totalFaceTwoMeasurements;
            private set => totalFaceTwoMeasurements = value;
        }

        /// <summary>
        ///     Gets the total measurements.
        /// </summary>
        /// <value>
        ///     The total measurements.
        /// </value>
        public int TotalMeasurements
        {
            get => totalMeasurements;
            private set => totalMeasurements = value;
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                // Raises a change notice for IsSelected whether it becomes true or false.
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the view model represents a viable
        ///     choice.  If the view model is disabled then the user interface
        ///     should make this clear to the user.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance represents a viable choice; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;

                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        ///     Updates the TPS observation type.
        /// </summary>
        public void UpdateObservationKind(ObservationKind newObservationKind)
        {
            this.ObservationKind = newObservationKind;
            // Any other kind leaves IsEnabled unchanged, and the counts are never recalculated
            // here.
            switch (this.ObservationKind)
            {
                case ObservationKind.DoubleCentre:
                    // Double-centre observation needs at least one complete face pair.
                    this.IsEnabled = this.TotalCompleteSets > 0;
                    break;

                case ObservationKind.Independent:
                    // Independent observation needs at least two face-one measurements; face-two
                    // readings and complete sets do not count here.
                    this.IsEnabled = this.TotalFaceOneMeasurements > 1;
                    break;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        ///     Updates the TPS measurements.
        /// </summary>
        private void SetTPSMeasurements(IList<ITPSMeasurement> newTPSMeasurements, ObservationKind newObservationKind)
        {
            tpsMeasurements.Clear();

            // A null or empty list, or an unassigned kind, resets all counts to zero and disables
            // the row.
            if (newTPSMeasurements != null && newTPSMeasurements.Any() && newObservationKind != ObservationKind.NotAssigned)
            {
                // Create a copy of the reference:
                tpsMeasurements.AddRange(newTPSMeasurements.ToList());

                this.TotalMeasurements = tpsMeasurements.Count();

                // Anything not reported as face two counts as face one, so the two face totals
                // always add up to TotalMeasurements.
                this.TotalFaceOneMeasurements = tpsMeasurements.Count(obs => !obs.IsFace2());
                this.TotalFaceTwoMeasurements = tpsMeasurements.Count(obs => obs.IsFace2());
                // A complete set pairs one face-one with one face-two measurement, so unmatched
                // extras are not counted. Example: 3 face-one and 2 face-two give 2 complete sets.
                this.TotalCompleteSets = System.Math.Min(this.TotalFaceOneMeasurements, this.TotalFaceTwoMeasurements);

                // ObservationKind is stored only when the guard passes; otherwise it keeps its
                // default from construction.
                this.ObservationKind = newObservationKind;
                // Independent breaks and double-centre returns, but both reach the same return, so
                // the reset below runs only when the guard fails.
                switch (this.ObservationKind)
                {
                    case ObservationKind.DoubleCentre:
                        this.IsEnabled = this.TotalCompleteSets > 0;
                        return;

                    case ObservationKind.Independent:
                        this.IsEnabled = this.TotalFaceOneMeasurements > 1;
                        break;
                }

                return;
            }
            this.TotalCompleteSets = 0;
            this.TotalFaceOneMeasurements = 0;
            this.TotalFaceTwoMeasurements = 0;
            this.TotalMeasurements = 0;

            this.IsEnabled = false;
        }
        #endregion Private Methods
    }
}
