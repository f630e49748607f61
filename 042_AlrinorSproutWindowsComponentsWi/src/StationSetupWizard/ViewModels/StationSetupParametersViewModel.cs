/*
 * Backs the parameters page of the station setup wizard. The page keeps a set of calculation
 * flags, four Compute switches and a preset index in step, all derived from the parent wizard's
 * setup method. The index and the flags convert both ways through GetSetupCalculationOptions and
 * GetSetupCalculationOptionsIndex, which use the same three positions as the option list the page
 * shows. The Compute setters and the index setter all route through the
 * SelectedSetupCalculationOptions setter. Changes to scale, the preset or the free station kinds
 * call parent.StationSetupComputation.OnSet() so the setup is recomputed.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
	using System;
	using System.Collections.Generic;
	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Dom.Windows.Tps;
	using Caliburn.Micro;
	using Alrinor.Sprout.Windows.Components.Wizards.Properties;

	internal sealed class StationSetupParametersViewModel : PropertyChangedBase
	{
		/// <summary>
		/// Both lists are built once in the constructor, and their order matters: position 0, 1 and
		/// 2 of each list must match the same index in GetSetupCalculationOptions and
		/// GetSetupCalculationOptionsIndex.
		/// </summary>
		private readonly List<string> calculationOptionsSourceMultipleBacksights;
		private readonly List<string> calculationOptionsSourceResection;
		private readonly StationSetupWizardViewModel parent;
		private bool computeHeight;
		private bool computeOrientation;
		private bool computePosition;
		private bool computeScale;
		private bool isSelectedFreeStationHeightWeightingKind;
		private bool isSelectedFreeStationSolutionKind;
		private bool isSelectedFreeStationSolutionKindEnabled = true;
		/// <summary>
		/// Calculation flags the page works with. Unlike the presets, this field can also hold
		/// Scale.
		/// </summary>
		private SetupCalculationOptions selectedSetupCalculationOptions;
		/// <summary>
		/// Index into SetupCalculationOptionsSource. It is -1 when the flags match no preset, and
		/// the property getter turns -1 into 0.
		/// </summary>
		private int selectedSetupCalculationOptionsIndex;

		/// <summary>
		/// The parent must not be null. OnSetupMethodChanged reads parent.TPSSetupMethod straight
		/// away, and the null checks in the other properties do not cover this path.
		/// </summary>
		public StationSetupParametersViewModel(StationSetupWizardViewModel stationSetupWizardViewModel)
		{
			this.calculationOptionsSourceMultipleBacksights =
				new List<string>
					{
						Resources.StationSetup_SetupComputation_ParametersComputeOriAndHgt,
						Resources.StationSetup_SetupComputation_ParametersComputeOri, Resources.StationSetup_SetupComputation_ParametersComputeHgt
					};
			this.calculationOptionsSourceResection =
				new List<string>
					{
						Resources.StationSetup_SetupComputation_ParametersComputeENHeightOri,
						Resources.StationSetup_SetupComputation_ParametersComputeENOri,
						Resources.StationSetup_SetupComputation_ParametersComputeENHeight
					};
			this.parent = stationSetupWizardViewModel;

			// Runs only after parent is assigned, because it reads the setup method to set the
			// free station flags.
			this.OnSetupMethodChanged();
		}

		/// <summary>
		/// The setter writes the field, then changes the flag through the
		/// SelectedSetupCalculationOptions property. For example, with MultipleBacksights and flags
		/// Height|Orientation, setting false leaves Orientation, so computeOrientation stays true
		/// and the index becomes 1. If no setup application is present, the property ignores the
		/// change and only this field moves.
		/// </summary>
		public bool ComputeHeight
		{
			get => this.computeHeight;

			set
			{
				this.computeHeight = value;

				if (value)
				{
					// Going through the property setter also brings the other Compute fields in
					// line with the flags, and it recalculates the index.
					this.SelectedSetupCalculationOptions |= SetupCalculationOptions.Height;
				}
				else
				{
					this.SelectedSetupCalculationOptions &= ~SetupCalculationOptions.Height;
				}

				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptions);
			}
		} //// ComputeHeight

		public bool ComputeOrientation
		{
			get => this.computeOrientation;

			set
			{
				this.computeOrientation = value;

				if (value)
				{
					this.SelectedSetupCalculationOptions |= SetupCalculationOptions.Orientation;
				}
				else
				{
					this.SelectedSetupCalculationOptions &= ~SetupCalculationOptions.Orientation;
				}

				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptions);
			}
		} //// ComputeOrientation

		public bool ComputePosition
		{
			get => this.computePosition;

			set
			{
				this.computePosition = value;

				if (value)
				{
					this.SelectedSetupCalculationOptions |= SetupCalculationOptions.Position;
				}
				else
				{
					this.SelectedSetupCalculationOptions &= ~SetupCalculationOptions.Position;
				}

				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptions);
			}
		} //// ComputePosition

		/// <summary>
		/// Scale sits outside the preset index, so this setter writes the backing flag field
		/// directly instead of going through the property. This leaves the other Compute fields and
		/// the index as they were.
		/// </summary>
		public bool ComputeScale
		{
			get => this.computeScale;

			set
			{
				// Returning early on an unchanged value avoids a recomputation through OnSet when
				// the value is the same.
				if (this.computeScale == value)
				{
					return;
				}

				this.computeScale = value;

				if (value)
				{
					this.selectedSetupCalculationOptions |= SetupCalculationOptions.Scale;
				}
				else
				{
					this.selectedSetupCalculationOptions &= ~SetupCalculationOptions.Scale;
				}

				// Enables or disables the scale input on the station view model to match the flag.
				this.parent.StationSetupComputation.StationViewModel.IsScaleEnabled = value;

				this.NotifyOfPropertyChange(() => this.ComputeScale);
				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptions);

				// Recomputes only after the flag and the station view model have both been
				// updated.
				this.parent.StationSetupComputation.OnSet();
			}
		} //// ComputeScale

		public bool IsSelectedFreeStationHeightWeightingKind
		{
			get => this.isSelectedFreeStationHeightWeightingKind;

			set
			{
				this.isSelectedFreeStationHeightWeightingKind = value;
				this.NotifyOfPropertyChange(() => this.IsSelectedFreeStationHeightWeightingKind);
			}
		} //// IsSelectedFreeStationHeightWeightingKind

		public bool IsSelectedFreeStationSolutionKind
		{
			get => this.isSelectedFreeStationSolutionKind;

			set
			{
				this.isSelectedFreeStationSolutionKind = value;
				this.NotifyOfPropertyChange(() => this.IsSelectedFreeStationSolutionKind);
			}
		} //// IsSelectedFreeStationSolutionKind

		/// <summary>
		/// Starts true. Nothing in this class changes it except its own setter.
		/// </summary>
		public bool IsSelectedFreeStationSolutionKindEnabled
		{
			get => this.isSelectedFreeStationSolutionKindEnabled;

			set
			{
				this.isSelectedFreeStationSolutionKindEnabled = value;
				this.NotifyOfPropertyChange(() => this.IsSelectedFreeStationSolutionKindEnabled);
			}
		} //// IsSelectedFreeStationSolutionKindEnabled

		/// <summary>
		/// Scale is hidden only for MeasuredStationCoordinates. This check reads the method from
		/// parent.StationAndMethod, not from parent.TPSSetupMethod.
		/// </summary>
		public bool IsUseScaleVisible => this.parent.StationAndMethod.TPSSetupMethod != TPSSetupMethod.MeasuredStationCoordinates;

		/// <summary>
		/// The value is stored on the parent's setup application, not in this view model. With any
		/// null along parent, TPSInstrumentSetup or SetupApplication, the getter returns the enum
		/// default and the setter does nothing.
		/// </summary>
		public FreeStationHeightWeightingKind SelectedFreeStationHeightWeightingKind
		{
			get
			{
				if (this.parent == null)
				{
					return default(FreeStationHeightWeightingKind);
				}

				if (this.parent.TPSInstrumentSetup == null)
				{
					return default(FreeStationHeightWeightingKind);
				}

				if (this.parent.TPSInstrumentSetup.SetupApplication == null)
				{
					return default(FreeStationHeightWeightingKind);
				}

				return this.parent.TPSInstrumentSetup.SetupApplication.FreeStationHeightWeightingKind;
			}

			set
			{
				if (this.parent == null)
				{
					return;
				}

				if (this.parent.TPSInstrumentSetup == null)
				{
					return;
				}

				if (this.parent.TPSInstrumentSetup.SetupApplication == null)
				{
					return;
				}

				this.parent.TPSInstrumentSetup.SetupApplication.FreeStationHeightWeightingKind = value;

				// The stored value is updated before OnSet, so the recomputation sees the new
				// kind.
				this.parent.StationSetupComputation.OnSet();
				this.NotifyOfPropertyChange(() => this.SelectedFreeStationHeightWeightingKind);
			}
		} //// SelectedFreeStationHeightWeightingKind

		/// <summary>
		/// Same storage and null handling as SelectedFreeStationHeightWeightingKind.
		/// </summary>
		public FreeStationSolutionKind SelectedFreeStationSolutionKind
		{
			get
			{
				if (this.parent == null)
				{
					return default(FreeStationSolutionKind);
				}

				if (this.parent.TPSInstrumentSetup == null)
				{
					return default(FreeStationSolutionKind);
				}

				if (this.parent.TPSInstrumentSetup.SetupApplication == null)
				{
					return default(FreeStationSolutionKind);
				}

				return this.parent.TPSInstrumentSetup.SetupApplication.FreeStationSolutionKind;
			}

			set
			{
				if (this.parent == null)
				{
					return;
				}

				if (this.parent.TPSInstrumentSetup == null)
				{
					return;
				}

				if (this.parent.TPSInstrumentSetup.SetupApplication == null)
				{
					return;
				}

				this.parent.TPSInstrumentSetup.SetupApplication.FreeStationSolutionKind = value;

				this.parent.StationSetupComputation.OnSet();
				this.NotifyOfPropertyChange(() => this.SelectedFreeStationSolutionKind);
			}
		} //// SelectedFreeStationSolutionKind

		/// <summary>
		/// The getter returns Default whenever there is no setup application, even if the field
		/// holds other flags.
		/// </summary>
		public SetupCalculationOptions SelectedSetupCalculationOptions
		{
			get
			{
				if (this.parent == null)
				{
					return SetupCalculationOptions.Default;
				}

				if (this.parent.TPSInstrumentSetup == null)
				{
					return SetupCalculationOptions.Default;
				}

				if (this.parent.TPSInstrumentSetup.SetupApplication == null)
				{
					return SetupCalculationOptions.Default;
				}

				return this.selectedSetupCalculationOptions;
			}

			set
			{
				if (this.parent == null)
				{
					return;
				}

				if (this.parent.TPSInstrumentSetup == null)
				{
					return;
				}

				if (this.parent.TPSInstrumentSetup.SetupApplication == null)
				{
					return;
				}

				this.selectedSetupCalculationOptions = value;

				// The Compute fields follow the new value without going through their property
				// setters. This avoids setter recursion, and for scale it skips the early return and
				// the extra recomputation. Scale is only turned on here, because the preset lists
				// never include it and the index setter adds the user's scale choice back.
				if (this.selectedSetupCalculationOptions.HasFlag(SetupCalculationOptions.Scale))
				{
					this.computeScale = true;
					this.parent.StationSetupComputation.StationViewModel.IsScaleEnabled = true;
					this.NotifyOfPropertyChange(() => this.ComputeScale);
				}

				this.computePosition = this.selectedSetupCalculationOptions.HasFlag(SetupCalculationOptions.Position);
				this.NotifyOfPropertyChange(() => this.ComputePosition);

				this.computeHeight = this.selectedSetupCalculationOptions.HasFlag(SetupCalculationOptions.Height);
				this.NotifyOfPropertyChange(() => this.ComputeHeight);

				this.computeOrientation = this.selectedSetupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation);
				this.NotifyOfPropertyChange(() => this.ComputeOrientation);

				// Can yield -1 for combinations with no preset, for example Orientation alone
				// under a resection method.
				this.selectedSetupCalculationOptionsIndex = this.GetSetupCalculationOptionsIndex(
					this.selectedSetupCalculationOptions);

				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptions);
				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptionsIndex);
			}
		} //// SelectedSetupCalculationOptions

		/// <summary>
		/// Setting the index writes the field, and then the options setter replaces it with the
		/// index recomputed from the preset. For example, any value under KnownBacksight maps to
		/// Orientation and then back to 1.
		/// </summary>
		public int SelectedSetupCalculationOptionsIndex
		{
			get
			{
				// The fallback is written back to the field, so the first list entry is shown and
				// stays selected.
				if (this.selectedSetupCalculationOptionsIndex == -1)
				{
					this.selectedSetupCalculationOptionsIndex = 0;
				}

				return this.selectedSetupCalculationOptionsIndex;
			}

			set
			{
				this.selectedSetupCalculationOptionsIndex = value;

				// Sets the options through the property, which also brings the matching Compute
				// fields in line with the preset and recomputes the index.
				this.SelectedSetupCalculationOptions = this.GetSetupCalculationOptions(value);

				// The presets never include Scale, so the user's current scale choice is reapplied
				// to the field after the preset is set. This runs even when the options setter
				// returned early.
				if (this.computeScale)
				{
					this.selectedSetupCalculationOptions |= SetupCalculationOptions.Scale;
				}
				else
				{
					this.selectedSetupCalculationOptions &= ~SetupCalculationOptions.Scale;
				}

				// Recomputes once, after both the preset and the scale flag are in place.
				this.parent.StationSetupComputation.OnSet();

				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptionsIndex);
				this.NotifyOfPropertyChange(() => this.SelectedSetupCalculationOptions);
			}
		} //// SelectedSetupCalculationOptionsIndex

		/// <summary>
		/// Returns null for methods that have no choice of preset, such as KnownBacksight,
		/// HeightTransfer or LocalResection.
		/// </summary>
		public List<string> SetupCalculationOptionsSource
		{
			get
			{
				switch (this.parent.TPSSetupMethod)
				{
					case TPSSetupMethod.ResectionConstraint:
					case TPSSetupMethod.ResectionUnconstrained:
					case TPSSetupMethod.MeasuredStationCoordinates:
						return this.calculationOptionsSourceResection;
					case TPSSetupMethod.MultipleBacksights:
						return this.calculationOptionsSourceMultipleBacksights;
					default:
						return null;
				}
			}
		}

		/// <summary>
		/// Sets only the two free station flags and refreshes the option list. The calculation
		/// flags and the index are not touched here.
		/// </summary>
		public void OnSetupMethodChanged()
		{
			switch (this.parent.TPSSetupMethod)
			{
				// Unknown leaves both flags as they were.
				case TPSSetupMethod.Unknown:
					break;

				case TPSSetupMethod.ResectionUnconstrained:
					this.IsSelectedFreeStationHeightWeightingKind = true;
					this.IsSelectedFreeStationSolutionKind = false;
					break;

				case TPSSetupMethod.KnownBacksight:
				case TPSSetupMethod.SetOrientation:
				case TPSSetupMethod.HeightTransfer:
				case TPSSetupMethod.MeasuredStationCoordinates:
				case TPSSetupMethod.LocalResection:
					this.IsSelectedFreeStationHeightWeightingKind = false;
					this.IsSelectedFreeStationSolutionKind = false;
					break;

				case TPSSetupMethod.ResectionConstraint:
				case TPSSetupMethod.MultipleBacksights:
					// Reset FreeStationHeightWeightingKind
					this.IsSelectedFreeStationHeightWeightingKind = false;
					this.IsSelectedFreeStationSolutionKind = true;
					break;

				// Any enum value not listed above throws, so a newly added setup method must be
				// added to this switch.
				default:
					throw new InvalidOperationException();
			}

			this.NotifyOfPropertyChange(() => this.SetupCalculationOptionsSource);
		}

		/// <summary>
		/// Methods with a fixed calculation ignore the index. For indexed methods, an index outside
		/// 0 to 2 gives Default.
		/// </summary>
		private SetupCalculationOptions GetSetupCalculationOptions(int index)
		{
			switch (this.parent.TPSSetupMethod)
			{
				case TPSSetupMethod.Unknown:
					return SetupCalculationOptions.Default;

				case TPSSetupMethod.KnownBacksight:
				case TPSSetupMethod.SetOrientation:
					return SetupCalculationOptions.Orientation;

				case TPSSetupMethod.MultipleBacksights:
					switch (index)
					{
						case 0:
							return SetupCalculationOptions.Height | SetupCalculationOptions.Orientation;
						case 1:
							return SetupCalculationOptions.Orientation;
						case 2:
							return SetupCalculationOptions.Height;
					}

					// Reached for an index outside 0 to 2, for example -1.
					return SetupCalculationOptions.Default;

				case TPSSetupMethod.HeightTransfer:
					return SetupCalculationOptions.Height;

				case TPSSetupMethod.ResectionConstraint:
				case TPSSetupMethod.ResectionUnconstrained:
				case TPSSetupMethod.MeasuredStationCoordinates:
				case TPSSetupMethod.LocalResection:
					switch (index)
					{
						case 0:
							return SetupCalculationOptions.Position | SetupCalculationOptions.Height |
							       SetupCalculationOptions.Orientation;
						case 1:
							return SetupCalculationOptions.Position | SetupCalculationOptions.Orientation;
						case 2:
							return SetupCalculationOptions.Position | SetupCalculationOptions.Height;
					}

					return SetupCalculationOptions.Default;

				default:
					return SetupCalculationOptions.Default;
			}
		}

		/// <summary>
		/// Inverse of GetSetupCalculationOptions. It checks only the flags relevant to the method
		/// and ignores Scale, so Position|Orientation|Scale gives 1 under a resection method.
		/// </summary>
		private int GetSetupCalculationOptionsIndex(SetupCalculationOptions setupCalculationOptions)
		{
			switch (this.parent.TPSSetupMethod)
			{
				case TPSSetupMethod.Unknown:
					return -1;

				case TPSSetupMethod.KnownBacksight:
				case TPSSetupMethod.SetOrientation:
					// Fixed-method cases return a constant whatever flags are passed: 1 here, and
					// 2 for HeightTransfer.
					return 1;

				case TPSSetupMethod.MultipleBacksights:
					if (setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation) &&
					    setupCalculationOptions.HasFlag(SetupCalculationOptions.Height))
					{
						return 0;
					}

					if (setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation) &&
					    !setupCalculationOptions.HasFlag(SetupCalculationOptions.Height))
					{
						return 1;
					}

					if (!setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation) &&
					    setupCalculationOptions.HasFlag(SetupCalculationOptions.Height))
					{
						return 2;
					}

					return -1;

				case TPSSetupMethod.HeightTransfer:
					return 2;

				case TPSSetupMethod.ResectionConstraint:
				case TPSSetupMethod.ResectionUnconstrained:
				case TPSSetupMethod.MeasuredStationCoordinates:
					// The three checks match the resection presets in GetSetupCalculationOptions
					// and return their positions.
					if (setupCalculationOptions.HasFlag(SetupCalculationOptions.Position) &&
					    setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation) &&
					    setupCalculationOptions.HasFlag(SetupCalculationOptions.Height))
					{
						return 0;
					}

					if (setupCalculationOptions.HasFlag(SetupCalculationOptions.Position) &&
					    setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation) &&
					    !setupCalculationOptions.HasFlag(SetupCalculationOptions.Height))
					{
						return 1;
					}

					if (setupCalculationOptions.HasFlag(SetupCalculationOptions.Position) &&
					    !setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation) &&
					    setupCalculationOptions.HasFlag(SetupCalculationOptions.Height))
					{
						return 2;
					}

					return -1;
			}

			// Reached for LocalResection and for any method not listed, so those methods always
			// get -1 here, which the index getter turns into 0.
			return -1;
		}
	} //// StationSetupParametersViewModel
}
