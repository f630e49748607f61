using System;
using System.ComponentModel;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    /// <summary>
    /// Abstraction for a CentringAndHeightError object.
    /// </summary>
    [MetadataType(typeof(CentringAndHeightErrorMetadata)), global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CentringAndHeightErrorViewModel : SproutDomainViewModel, ICentringAndHeightError
    {
        #region Constructors

        /// <summary>
        /// Creates a <see cref="T:CentringAndHeightErrorViewModel"/> given a boxed object.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public CentringAndHeightErrorViewModel(CentringAndHeightError boxedObject) : this()
        {
            // The null check runs after the parameterless constructor has already set the
            // defaults. A null argument therefore fails only after that setup has run.
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Creates a <see cref="T:CentringAndHeightErrorViewModel"/> with default values.
        /// </summary>
        protected CentringAndHeightErrorViewModel()
        {
            // Both usages start as AlwaysUse. Each usage's EnumViewModel copies the usage field at
            // the moment it is first built, so it reflects whatever value the field holds then.
            tPSCentringAndHeightErrorUsage = CentringAndHeightErrorUsage.AlwaysUse;
            gNSSCentringAndHeightErrorUsage = CentringAndHeightErrorUsage.AlwaysUse;
            // The EnumViewModels are built lazily, only when a view first reads them. Until then,
            // the usage setters only store the value and raise the event.
            tPSCentringAndHeightErrorUsageViewModel = new Lazy<EnumViewModel>(CreateTPSCentringAndHeightErrorUsageViewModel);
            gNSSCentringAndHeightErrorUsageViewModel = new Lazy<EnumViewModel>(CreateGNSSCentringAndHeightErrorUsageViewModel);
        }

        #endregion Constructors

        #region Properties

        private double tPSInstrumentSetupCentringError;
        /// <summary>
        /// Gets or sets 'TPS Instrument Setup Centring Error'.
        /// </summary>
        /// <value>The 'TPS Instrument Setup Centring Error' property.</value>
        public double TPSInstrumentSetupCentringError
        {
            get
            {
                return tPSInstrumentSetupCentringError;
            }
            set
            {
                // Object.Equals boxes both doubles and compares them with Double.Equals. Setting
                // NaN over NaN raises no event, and neither does setting -0.0 over 0.0. The same
                // rule holds for every double setter here.
                if (!Object.Equals(value, tPSInstrumentSetupCentringError))
                {
                    tPSInstrumentSetupCentringError = value;
                    RaisePropertyChangedEvent("TPSInstrumentSetupCentringError");
                }
            }
        }
        private double tPSInstrumentSetupHeightError;
        /// <summary>
        /// Gets or sets 'TPS Instrument Setup Height Error'.
        /// </summary>
        /// <value>The 'TPS Instrument Setup Height Error' property.</value>
        public double TPSInstrumentSetupHeightError
        {
            get
            {
                return tPSInstrumentSetupHeightError;
            }
            set
            {
                if (!Object.Equals(value, tPSInstrumentSetupHeightError))
                {
                    tPSInstrumentSetupHeightError = value;
                    RaisePropertyChangedEvent("TPSInstrumentSetupHeightError");
                }
            }
        }
        private double tPSTargetCentringError;
        /// <summary>
        /// Gets or sets 'TPS Target Centring Error'.
        /// </summary>
        /// <value>The 'TPS Target Centring Error' property.</value>
        public double TPSTargetCentringError
        {
            get
            {
                return tPSTargetCentringError;
            }
            set
            {
                if (!Object.Equals(value, tPSTargetCentringError))
                {
                    tPSTargetCentringError = value;
                    RaisePropertyChangedEvent("TPSTargetCentringError");
                }
            }
        }
        private double tPSTargetHeightError;
        /// <summary>
        /// Gets or sets 'TPS Target Height Error'.
        /// </summary>
        /// <value>The 'TPS Target Height Error' property.</value>
        public double TPSTargetHeightError
        {
            get
            {
                return tPSTargetHeightError;
            }
            set
            {
                if (!Object.Equals(value, tPSTargetHeightError))
                {
                    tPSTargetHeightError = value;
                    RaisePropertyChangedEvent("TPSTargetHeightError");
                }
            }
        }

        private readonly Lazy<EnumViewModel> tPSCentringAndHeightErrorUsageViewModel;
        /// <summary>
        /// Gets 'TPS Centring And Height Error Usage'.
        /// </summary>
        /// <value>The 'TPS Centring And Height Error Usage' property.</value>
        public EnumViewModel TPSCentringAndHeightErrorUsageViewModel
        {
            get
            {
                // The first read builds the EnumViewModel, seeded from the current usage field. It
                // also hooks the change handler that copies the user's choices back.
                return tPSCentringAndHeightErrorUsageViewModel.Value;
            }
        }

        private CentringAndHeightErrorUsage tPSCentringAndHeightErrorUsage;
        /// <summary>
        /// Gets or sets 'TPS Centring And Height Error Usage'.
        /// </summary>
        /// <value>The 'TPS Centring And Height Error Usage' property.</value>
        public CentringAndHeightErrorUsage TPSCentringAndHeightErrorUsage
        {
            get
            {
                return tPSCentringAndHeightErrorUsage;
            }
            set
            {
                // This setter has no equality check, so every assignment raises the event, even
                // when the value is unchanged.
                tPSCentringAndHeightErrorUsage = value;
                RaisePropertyChangedEvent("TPSCentringAndHeightErrorUsage");
                // The value is pushed to the EnumViewModel only once it exists. A view model built
                // later is seeded from the field instead, so the two stay in step either way.
                if (tPSCentringAndHeightErrorUsageViewModel.IsValueCreated)
                {
                    // This assignment can raise PropertyChanged on the EnumViewModel, which runs
                    // UpdateTPSCentringAndHeightErrorUsage. One set can therefore raise
                    // "TPSCentringAndHeightErrorUsage" twice.
                    tPSCentringAndHeightErrorUsageViewModel.Value.Value = tPSCentringAndHeightErrorUsage;
                }
            }
        }

        /// <summary>
        /// This handler runs for every PropertyChanged raised by the EnumViewModel, whatever the
        /// property name. Each time, it re-reads the selected value.
        /// </summary>
        private void UpdateTPSCentringAndHeightErrorUsage(Object sender, PropertyChangedEventArgs e)
        {
            // It writes the backing field rather than the property. Going through the setter would
            // push the value back into the EnumViewModel, and that would raise this handler again.
            tPSCentringAndHeightErrorUsage = (CentringAndHeightErrorUsage) tPSCentringAndHeightErrorUsageViewModel.Value.Value;
            RaisePropertyChangedEvent("TPSCentringAndHeightErrorUsage");
        }

        private EnumViewModel CreateTPSCentringAndHeightErrorUsageViewModel()
        {
            // The EnumViewModel is seeded with the current field value, not the default. A value
            // assigned before the first read is therefore kept.
            var createViewModel = new EnumViewModel(typeof(CentringAndHeightErrorUsage), tPSCentringAndHeightErrorUsage);
            // This subscription lasts as long as the view model. Changes made in the bound view
            // flow back into tPSCentringAndHeightErrorUsage through it.
            createViewModel.PropertyChanged += UpdateTPSCentringAndHeightErrorUsage;
            return createViewModel;
        }

        private double gNSSReferenceCentringError;
        /// <summary>
        /// Gets or sets 'GNSS Reference Centring Error'.
        /// </summary>
        /// <value>The 'GNSS Reference Centring Error' property.</value>
        public double GNSSReferenceCentringError
        {
            get
            {
                return gNSSReferenceCentringError;
            }
            set
            {
                if (!Object.Equals(value, gNSSReferenceCentringError))
                {
                    gNSSReferenceCentringError = value;
                    RaisePropertyChangedEvent("GNSSReferenceCentringError");
                }
            }
        }
        private double gNSSReferenceHeightError;
        /// <summary>
        /// Gets or sets 'GNSS Reference Height Error'.
        /// </summary>
        /// <value>The 'GNSS Reference Height Error' property.</value>
        public double GNSSReferenceHeightError
        {
            get
            {
                return gNSSReferenceHeightError;
            }
            set
            {
                if (!Object.Equals(value, gNSSReferenceHeightError))
                {
                    gNSSReferenceHeightError = value;
                    RaisePropertyChangedEvent("GNSSReferenceHeightError");
                }
            }
        }
        private double gNSSRoverCentringError;
        /// <summary>
        /// Gets or sets 'GNSS Rover Centring Error'.
        /// </summary>
        /// <value>The 'GNSS Rover Centring Error' property.</value>
        public double GNSSRoverCentringError
        {
            get
            {
                return gNSSRoverCentringError;
            }
            set
            {
                if (!Object.Equals(value, gNSSRoverCentringError))
                {
                    gNSSRoverCentringError = value;
                    RaisePropertyChangedEvent("GNSSRoverCentringError");
                }
            }
        }
        private double gNSSRoverHeightError;
        /// <summary>
        /// Gets or sets 'GNSS Rover Height Error'.
        /// </summary>
        /// <value>The 'GNSS Rover Height Error' property.</value>
        public double GNSSRoverHeightError
        {
            get
            {
                return gNSSRoverHeightError;
            }
            set
            {
                if (!Object.Equals(value, gNSSRoverHeightError))
                {
                    gNSSRoverHeightError = value;
                    RaisePropertyChangedEvent("GNSSRoverHeightError");
                }
            }
        }

        private readonly Lazy<EnumViewModel> gNSSCentringAndHeightErrorUsageViewModel;
        /// <summary>
        /// Gets 'GNSS Centring And Height Error Usage'.
        /// </summary>
        /// <value>The 'GNSS Centring And Height Error Usage' property.</value>
        public EnumViewModel GNSSCentringAndHeightErrorUsageViewModel
        {
            get
            {
                // The first read builds the EnumViewModel and hooks the handler that copies the
                // user's choices back into gNSSCentringAndHeightErrorUsage.
                return gNSSCentringAndHeightErrorUsageViewModel.Value;
            }
        }

        private CentringAndHeightErrorUsage gNSSCentringAndHeightErrorUsage;
        /// <summary>
        /// Gets or sets 'GNSS Centring And Height Error Usage'.
        /// </summary>
        /// <value>The 'GNSS Centring And Height Error Usage' property.</value>
        public CentringAndHeightErrorUsage GNSSCentringAndHeightErrorUsage
        {
            get
            {
                return gNSSCentringAndHeightErrorUsage;
            }
            set
            {
                // As with the TPS usage, there is no equality check, so the event is raised on
                // every assignment.
                gNSSCentringAndHeightErrorUsage = value;
                RaisePropertyChangedEvent("GNSSCentringAndHeightErrorUsage");
                // The value is pushed only to an EnumViewModel that already exists. One created
                // later picks up the field value when it is built.
                if (gNSSCentringAndHeightErrorUsageViewModel.IsValueCreated)
                {
                    // This assignment can trigger UpdateGNSSCentringAndHeightErrorUsage, so the
                    // change event may be raised a second time.
                    gNSSCentringAndHeightErrorUsageViewModel.Value.Value = gNSSCentringAndHeightErrorUsage;
                }
            }
        }

        private void UpdateGNSSCentringAndHeightErrorUsage(Object sender, PropertyChangedEventArgs e)
        {
            // This handler writes the field directly so that the update does not feed back into
            // the EnumViewModel. It reacts to every property change, whatever its name.
            gNSSCentringAndHeightErrorUsage = (CentringAndHeightErrorUsage) gNSSCentringAndHeightErrorUsageViewModel.Value.Value;
            RaisePropertyChangedEvent("GNSSCentringAndHeightErrorUsage");
        }

        private EnumViewModel CreateGNSSCentringAndHeightErrorUsageViewModel()
        {
            // The EnumViewModel is seeded from the current field, so a value set before the first
            // read is shown.
            var createViewModel = new EnumViewModel(typeof(CentringAndHeightErrorUsage), gNSSCentringAndHeightErrorUsage);
            createViewModel.PropertyChanged += UpdateGNSSCentringAndHeightErrorUsage;
            return createViewModel;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="other">A <see cref="T:ICentringAndHeightError"/> to compare with this <see cref="T:ICentringAndHeightError"/>.</param>
        /// <returns>Returns an <see cref="T:System.Boolean"/> which is true if they are both equal, otherwise false.</returns>
        public Boolean Equals(ICentringAndHeightError other)
        {
            // Equality is decided by CentringAndHeightErrorMetadata.AreEqual. Any change to which
            // fields count toward equality belongs there, not in this class.
            return CentringAndHeightErrorMetadata.AreEqual(this, other);
        }

        #endregion Methods
    }
}
