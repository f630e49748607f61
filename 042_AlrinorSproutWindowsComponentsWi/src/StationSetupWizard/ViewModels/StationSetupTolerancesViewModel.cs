using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
	/// <summary>
	/// Stores the tolerances of the station setup.
	/// </summary>
	internal sealed class StationSetupTolerancesViewModel : PropertyChangedBase
	{
		#region Fields

		/// <summary>
		/// The parent wizard.
		/// </summary>
		private readonly StationSetupWizardViewModel parent;

		/// <summary>
		/// True, if the orientation tolerance is visible.
		/// </summary>
		private bool isToleranceOrientationVisible;

		/// <summary>
		/// The height for custom tolerance.
		/// </summary>
		private double toleranceHeight;

		/// <summary>
		/// The orientation for custom tolerance.
		/// </summary>
		private double toleranceOrientation;

		/// <summary>
		/// The position for custom tolerance.
		/// </summary>
		private double tolerancePosition;

		/// <summary>
		/// Use custom tolerance height when true.
		/// </summary>
		private bool useToleranceHeight;

		/// <summary>
		/// Use custom tolerance orientation from the control if true.
		/// </summary>
		private bool useToleranceOrientation;

		/// <summary>
		/// Use custom tolerance position from the control if true.
		/// </summary>
		private bool useTolerancePosition;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="StationSetupTolerancesViewModel" /> class.
		/// </summary>
		/// <param name="stationSetupWizardViewModel">The parent.</param>
		public StationSetupTolerancesViewModel(StationSetupWizardViewModel stationSetupWizardViewModel)
		{
			parent = stationSetupWizardViewModel;
			// Defaults are read once from the parent's settings; later changes to those settings
			// do not reach this instance.
			toleranceOrientation = parent.TPSSettings.ErrorPerAngleValue;
			// Only the northing difference is used as the position tolerance; no easting value is
			// read here.
			tolerancePosition = parent.TPSSettings.MaxStationDifferenceNorthing;
			toleranceHeight = parent.TPSSettings.MaxStationDifferenceHeight;

            // Called here so the orientation tolerance visibility matches the setup method already
            // chosen on the parent before the view binds.
            OnSetupMethodChanged();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the default tps settings.
		/// </summary>
		public TPSSettings DefaultTpsSettings
		{
			get
			{
				// This returns the shared default settings, not the parent's settings used to fill
				// the tolerances.
				return TPSSettings.Default;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the orientation tolerance
		/// is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsToleranceOrientationVisible
		{
			get
			{
				return isToleranceOrientationVisible;
			}

			set
			{
				isToleranceOrientationVisible = value;
				// Notifies even when the value is unchanged, because OnSetupMethodChanged always
				// assigns it.
				NotifyOfPropertyChange(() => IsToleranceOrientationVisible);
			}
		}

		/// <summary>
		/// Gets or sets the height tolerance.
		/// </summary>
		public double ToleranceHeight
		{
			get
			{
				return toleranceHeight;
			}

			set
			{
				toleranceHeight = value;
				// The computation is told before the change notification is raised, so it
				// re-evaluates even if no view listens. It is told on every assignment, including
				// one that does not change the value.
				parent.StationSetupComputation.OnToleranceChanged();
				NotifyOfPropertyChange(() => ToleranceHeight);
			}
		}

		/// <summary>
		/// Gets or sets the orientation tolerance.
		/// </summary>
		public double ToleranceOrientation
		{
			get
			{
				return toleranceOrientation;
			}

			set
			{
				toleranceOrientation = value;
				parent.StationSetupComputation.OnToleranceChanged();
				NotifyOfPropertyChange(() => ToleranceOrientation);
			}
		}

		/// <summary>
		/// Gets or sets the position tolerance.
		/// </summary>
		public double TolerancePosition
		{
			get
			{
				return tolerancePosition;
			}

			set
			{
				tolerancePosition = value;
				parent.StationSetupComputation.OnToleranceChanged();
				NotifyOfPropertyChange(() => TolerancePosition);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether indicates that the height
		/// tolerance validation should be done from the control.
		/// </summary>
		/// <value>
		/// <c>true</c> if use; otherwise, <c>false</c>.
		/// </value>
		public bool UseToleranceHeight
		{
			get
			{
				return useToleranceHeight;
			}

			set
			{
				useToleranceHeight = value;
				// Turning a tolerance on or off changes the result as much as its value does, so
				// the computation is told here as well.
				parent.StationSetupComputation.OnToleranceChanged();
				NotifyOfPropertyChange(() => UseToleranceHeight);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether indicates that the orientation
		/// tolerance validation should be done from the control.
		/// </summary>
		/// <value>
		/// <c>true</c> if use; otherwise, <c>false</c>.
		/// </value>
		public bool UseToleranceOrientation
		{
			get
			{
				return useToleranceOrientation;
			}

			set
			{
				useToleranceOrientation = value;
                parent.StationSetupComputation.OnToleranceChanged();
                NotifyOfPropertyChange(() => UseToleranceOrientation);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether indicates that the position
		/// tolerance validation should be done from the control.
		/// </summary>
		/// <value>
		/// <c>true</c> if use; otherwise, <c>false</c>.
		/// </value>
		public bool UseTolerancePosition
		{
			get
			{
				return useTolerancePosition;
			}

			set
			{
				useTolerancePosition = value;
				parent.StationSetupComputation.OnToleranceChanged();
				NotifyOfPropertyChange(() => UseTolerancePosition);
			}
		}
		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Will be called if the setup method changed.
		/// </summary>
		public void OnSetupMethodChanged()
		{
			// Only the double sided, standard and network methods show the orientation tolerance.
			// Any setup method not listed here hides it, so a new method must be added to this
			// switch to show it.
			switch (parent.TPSSetupMethod)
			{
				case TPSSetupMethod.InstrumentHeightChange:
					// The instrument height change method hides the orientation tolerance. The
					// orientation value and its use flag keep their last values while hidden.
					IsToleranceOrientationVisible = false;
					break;

				case TPSSetupMethod.DoubleSided:
				case TPSSetupMethod.StandardSetup:
                case TPSSetupMethod.Network:
                    IsToleranceOrientationVisible = true;
					break;

				default:
					IsToleranceOrientationVisible = false;
					break;
			}
		}

		#endregion Public Methods
	}
}
