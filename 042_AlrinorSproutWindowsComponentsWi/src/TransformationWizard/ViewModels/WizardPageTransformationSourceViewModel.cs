/*
 * Backs a wizard page where the user picks matching points from two coordinate systems and
 * collects them as control point pairs in a grid. Side A is a WGS84 ellipsoidal picker and side B
 * a local grid picker, and both are built from the shared wizard context passed to the
 * constructor. CanAdd and CanAddAuto read the pickers' selection state and the grid to decide
 * whether a manual or an automatic pair may be added. Add passes clones of the two selected
 * technical points to AddControlPointPair, then stores the result of TryDetermineTransformation.
 * Add does nothing while transformationViewModel is null.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Input;
	using Caliburn.Micro;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
	using Alrinor.Sprout.Dom.Extended;
	using Alrinor.Sprout.Dom.Windows;
	using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geomatics.CoordinateSystems;
	using Alrinor.Sprout.Geomatics.Math;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.ViewModels;
	using Alrinor.Sprout.Windows.Components.Wizards.Properties;
	using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
	using Alrinor.Sprout.Windows.Controls;
	using Alrinor.Sprout.Windows.UserControls.Wizard;
	using Alrinor.Sprout.Windows.ViewModels;
	using NLog;
	using LogManager = NLog.LogManager;
	public partial class WizardPageTransformationSourceViewModel : WizardPageViewModelBase
	{
		#region Fields

		private static readonly Logger Logger = LogManager.GetLogger("WizardPageTransformationSourceViewModel");

		private readonly object taskSync = new object();

		/// <summary>
		/// Readonly, so the grid binding and CanAdd always see the same instance that the
		/// ControlPointPairGridViewModels property exposes.
		/// </summary>
		private readonly BindableCollection<ControlPointPairGridViewModel>
			controlPointPairGridViewModels = new BindableCollection<ControlPointPairGridViewModel>();

		/// <summary>
		/// Unlike the pair collection, this one can be replaced through SelectedControlPointPairs,
		/// which raises a change notification.
		/// </summary>
		private BindableCollection<ControlPointPairGridViewModel> selectedControlPointPairs =
			new BindableCollection<ControlPointPairGridViewModel>();

		private IList<IControlPointPair> controlPointPairs;
		private bool hasCartesianShiftsCscsModel;
		private bool hasTriedToCreateTransformationSetEvaluator;
		/// <summary>
		/// Overwritten by Add with the outcome of TryDetermineTransformation after each pair is
		/// added.
		/// </summary>
		private bool isValidTransformationDetermination;

		private string
			destinationResidualFirstHeader;

		private string
			destinationResidualSecondHeader;

		private ICommand removeCommand;

		private ControlPointPairGridViewModel selectedControlPointPair;
		private HeightKind selectedHeightKind;
		private TransformationMethod selectedTransformationMethod;

		private TransformationSetEvaluator transformationSetEvaluator;

		private TransformationViewModel transformationViewModel;

		#endregion

		#region Constructors and Destructors

		public WizardPageTransformationSourceViewModel(TransformationWizardContext transformationWizardContext)
		{
			// Checked first because every later statement here, including both picker
			// constructors, dereferences the context.
			this.TransformationWizardContext = transformationWizardContext ?? throw new ArgumentNullException(nameof(transformationWizardContext));

			// The header and CoordinateSystemType are set in the initializer, so they are in place
			// before the picker is assigned to the property.
			this.ProjectPointPickerViewModelSourceA = new WizardTechnicalPointSelectorViewModel(this.TransformationWizardContext)
			{
				Header = Resources.Wizard_Transformation_Source_SystemA,
				CoordinateSystemType = CoordinateSystemType.WGS84Ellipsoidal
			};

			this.ProjectPointPickerViewModelSourceB = new WizardTechnicalPointSelectorViewModel(this.TransformationWizardContext)
			{
				Header = Resources.Wizard_Transformation_Source_SystemB,
				CoordinateSystemType = CoordinateSystemType.LocalGrid
			};

			this.DisplayName = Resources.Wizard_Transformation_SourcesPageName;

			// The context holds a reference to this view model through the handler for as long as
			// the subscription exists.
			this.TransformationWizardContext.TransformationCalculationOptionsChanged += this.OnTransformationCalculationOptionsChanged;

			this.ViewModelContext = this.TransformationWizardContext.ToViewModelContext();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gates the manual add, which needs exactly one selected point on each side. For example,
		/// with a one-point localization, OnePoint selected and one pair already in the grid, it
		/// returns false before the pickers are checked.
		/// </summary>
		public bool CanAdd
		{
			get
			{
				// When one-point localization is on, the method limits the pairs: OnePoint allows
				// only an empty grid, Helmert and IndividualHelmert allow no pair whose usage is
				// anything but None, and any other method blocks adding.
				if (this.TransformationWizardContext.UseOnePointLocalizationMethod)
				{
					switch (this.selectedTransformationMethod)
					{
						case TransformationMethod.OnePoint:
							if (this.ControlPointPairGridViewModels.Count > 0)
							{
								return false;
							}

							break;
						case TransformationMethod.Helmert:
						case TransformationMethod.IndividualHelmert:
							// Counting and comparing with zero means "any pair in use". A grid
							// holding only pairs with usage None still allows adding.
							if (this.ControlPointPairGridViewModels.Count(o => o.ControlPointUsage != Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.None) > 0)
							{
								return false;
							}

							break;
						default:
							return false;
					}
				}

				if (this.ProjectPointPickerViewModelSourceA == null)
				{
					return false;
				}

				if (this.ProjectPointPickerViewModelSourceB == null)
				{
					return false;
				}

				// A count of at most one, together with a non-null SelectedPointViewModel, means
				// exactly one point is chosen on each side. A multi-selection of two or more
				// points is left to the automatic path.
				return this.ProjectPointPickerViewModelSourceA.SelectedPointViewModels.Count <= 1
				       && this.ProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count <= 1
				       && this.ProjectPointPickerViewModelSourceA.SelectedPointViewModel != null
				       && this.ProjectPointPickerViewModelSourceB.SelectedPointViewModel != null;
			}
		}

		/// <summary>
		/// Gates the automatic add. Selections on both sides block it. A selection on one side
		/// needs at least one corresponding point on the other side. No selection on either side
		/// needs both points nodes to exist and have items.
		/// </summary>
		public bool CanAddAuto
		{
			get
			{
				if (this.ProjectPointPickerViewModelSourceA == null)
				{
					return false;
				}

				if (this.ProjectPointPickerViewModelSourceB == null)
				{
					return false;
				}

				// For example, 3 points selected in A and 1 in B returns false here, even though
				// the manual add would also refuse that state.
				if (this.ProjectPointPickerViewModelSourceA.SelectedPointViewModels.Count > 0
				    && this.ProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count > 0)
				{
					return false;
				}

				if (this.ProjectPointPickerViewModelSourceA.SelectedPointViewModels.Count > 0)
				{
					// Side A's selected technical points are looked up in picker B, and a null or
					// empty result blocks the automatic add.
					var projectPointsA = this.ProjectPointPickerViewModelSourceA.SelectedPointViewModels
						.Select(o => o.Value.TechnicalPoint).ToList();

					var correspondingPointsB =
						this.ProjectPointPickerViewModelSourceB.GetTechnicalPoints(projectPointsA);

					if (correspondingPointsB == null)
					{
						return false;
					}

					return correspondingPointsB.Count > 0;
				}

				if (this.ProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count > 0)
				{
					var projectPointsB = this.ProjectPointPickerViewModelSourceB.SelectedPointViewModels
						.Select(o => o.Value.TechnicalPoint).ToList();

					var correspondingPointsA =
						this.ProjectPointPickerViewModelSourceA.GetTechnicalPoints(projectPointsB);

					if (correspondingPointsA == null)
					{
						return false;
					}

					return correspondingPointsA.Count > 0;
				}

				// Reached only when neither side has a selection, so the whole point sets of both
				// pickers are considered.
				if (this.ProjectPointPickerViewModelSourceA.PointsNode == null)
				{
					return false;
				}

				if (!this.ProjectPointPickerViewModelSourceA.PointsNode.HasItems)
				{
					return false;
				}

				if (this.ProjectPointPickerViewModelSourceB.PointsNode == null)
				{
					return false;
				}

				return this.ProjectPointPickerViewModelSourceB.PointsNode.HasItems;
			}
		}

		public BindableCollection<ControlPointPairGridViewModel> ControlPointPairGridViewModels =>
			this.controlPointPairGridViewModels;

		/// <summary>
		/// The setter is private and raises no change notification, so a binding picks up a new
		/// value only when it reads the property again.
		/// </summary>
		public string DestinationResidualFirstHeader
		{
			get => this.destinationResidualFirstHeader;

			private set => this.destinationResidualFirstHeader = value;
		}

		public string DestinationResidualSecondHeader
		{
			get => this.destinationResidualSecondHeader;

			private set => this.destinationResidualSecondHeader = value;
		}

		public WizardTechnicalPointSelectorViewModel ProjectPointPickerViewModelSourceA { get; }

		public WizardTechnicalPointSelectorViewModel ProjectPointPickerViewModelSourceB { get; }

		/// <summary>
		/// Created on first access and cached, so every binding shares one command that calls
		/// Remove.
		/// </summary>
		public ICommand RemoveCommand =>
			this.removeCommand ?? (this.removeCommand = new DelegateCommand(this.Remove));

		public ControlPointPairGridViewModel SelectedControlPointPair
		{
			get => this.selectedControlPointPair;
			set
			{
				// The equality guard skips the notification when the same pair is assigned again.
				if (Equals(value, this.selectedControlPointPair))
				{
					return;
				}

				this.selectedControlPointPair = value;
				this.NotifyOfPropertyChange(() => this.SelectedControlPointPair);
			}
		}

		public BindableCollection<ControlPointPairGridViewModel> SelectedControlPointPairs
		{
			get => this.selectedControlPointPairs;

			set
			{
				// Equals here compares the collection references, so assigning a different
				// collection with the same items still notifies.
				if (Equals(value, this.selectedControlPointPairs))
				{
					return;
				}

				this.selectedControlPointPairs = value;
				this.NotifyOfPropertyChange(() => this.SelectedControlPointPairs);
			}
		}

		public HeightKind SelectedHeightKind
		{
			get => this.selectedHeightKind;
			set
			{
				if (Equals(this.selectedHeightKind, value))
				{
					return;
				}

				this.selectedHeightKind = value;
				this.NotifyOfPropertyChange(() => this.SelectedHeightKind);
			}
		}

		public TransformationMethod SelectedTransformationMethod
		{
			get => this.selectedTransformationMethod;
			set
			{
				if (Equals(this.selectedTransformationMethod, value))
				{
					return;
				}

				this.selectedTransformationMethod = value;
				this.NotifyOfPropertyChange(() => this.SelectedTransformationMethod);
			}
		}

		public TransformationWizardContext TransformationWizardContext { get; }

		private DomainItemViewModelContext ViewModelContext { get; }

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Each guard returns without a message, so a click while no transformation view model is
		/// set, or with a side unselected, does nothing.
		/// </summary>
		public void Add()
		{
			if (this.transformationViewModel == null)
			{
				return;
			}

			if (this.ProjectPointPickerViewModelSourceA.SelectedPointViewModel == null)
			{
				return;
			}

			if (this.ProjectPointPickerViewModelSourceB.SelectedPointViewModel == null)
			{
				return;
			}

			// Clones of the picker's technical points are passed rather than the picker's own
			// instances.
			this.AddControlPointPair(
				this.ProjectPointPickerViewModelSourceA.SelectedPointViewModel.Value.TechnicalPoint.Clone(),
				this.ProjectPointPickerViewModelSourceB.SelectedPointViewModel.Value.TechnicalPoint.Clone());

			this.isValidTransformationDetermination = this.TryDetermineTransformation();
		}

		#endregion
	}
}
