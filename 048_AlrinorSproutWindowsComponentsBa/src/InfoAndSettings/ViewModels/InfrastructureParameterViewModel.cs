/*
 * Edits the active project's infrastructure settings: abbreviations for horizontal and vertical
 * points of interest, and the station label kind, character, format, precision, major interval and
 * minor frequency. Two mediators find the settings governors of the active project. The
 * infrastructure and project settings are held as lazily created writable copies, which are
 * rebuilt on activation, after a reset to defaults, and after the label character or precision
 * changes. Each setter changes the writable copy, then SaveAndNotify passes the whole copy to the
 * governor and raises change notifications. OnActivate must run before any property that reads the
 * lazy fields is used, because those fields are null until then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
	public sealed class InfrastructureParameterViewModel: Screen
	{
		#region Fields

		/// <summary>
		/// Compares only the members registered in the static constructor. CanSetDefaultValues uses
		/// it to decide whether the current settings differ from the defaults.
		/// </summary>
		private static readonly EqualsBuilder<InfrastructureSettings> EqualsBuilder;

		/// <summary>
		/// The fixed base list for StationLabelCharacters. Any other character shown in that list
		/// has been added from the stored setting or by the user.
		/// </summary>
		private readonly IList<string> defaultStationLabelCharacters;

		/// <summary>
		/// Each mediator resolves a settings governor through a selector on the project
		/// perspective. Its Settings can be null; the code then falls back to DefaultSettings or
		/// skips saving.
		/// </summary>
		private readonly ActiveProjectSettingMediator<InfrastructureSettings> infrastructureSettingsMediator;
		private readonly ActiveProjectSettingMediator<ProjectSettings        > projectSettingsMediator              ;

		/// <summary>
		/// Replaced, not reset, by the Initialize methods, so the writable copy is fetched on first
		/// read. Any copy held by an older Lazy is dropped.
		/// </summary>
		private Lazy<InfrastructureSettings> infrastructureSettings;
		private Lazy<ProjectSettings        > projectSettings              ;

		/// <summary>
		/// While this is true, StationLabelFormatItem returns null, so the bound selection clears
		/// before the format list is rebuilt. InitializeStationLabelFormatKindViewModel sets it
		/// back to false.
		/// </summary>
		private          bool                   resetStationLabelFormatItem;
		private          BindableCollection<string>         stationLabelCharacters;
		/// <summary>
		/// Rebuilt on each infrastructure initialization, because its display names depend on the
		/// current label character and precision.
		/// </summary>
		private          EnumViewModel          stationLabelFormatKindViewModel;
		private readonly EnumViewModel          stationLabelKindEnumViewModel;
		private          BindableCollection<InfrastructureStationLabelKind> stationLabelKinds;
		/// <summary>
		/// Holds the choices for precisions 1 to 5, built once in the constructor.
		/// </summary>
		private readonly IList<EnumValue>       stationLabelPrecisions;

		#endregion

		#region Constructors and destructor

		static InfrastructureParameterViewModel()
		{
			EqualsBuilder = new EqualsBuilder<InfrastructureSettings>();

			// Only these members take part in the comparison. A settings member left out here does
			// not affect CanSetDefaultValues.
			EqualsBuilder.
				AddMembers(i => i.HorizontalPointsOfInterest).
				AddMembers(i => i.VerticalPointsOfInterest  ).
				AddMembers(i => i.StationLabelKind          ).
				AddMembers(i => i.StationLabelCharacter     ).
				AddMembers(i => i.StationLabelFormat        ).
				AddMembers(i => i.StationLabelPrecision     ).
				AddMembers(i =>  i.StationMajorInterval      ).
				AddMembers(i => i.StationMinorFrequency     ).
				AddMembers(i => i.RoadSettings              );
		}

		public InfrastructureParameterViewModel(): base()
		{
			// The default characters in display order. Two entries come from shared abbreviation
			// constants.
			this.defaultStationLabelCharacters = new List<string>
			{
				"D", "I", "J", "K", Workspace.Components.PointOfInterestAbbreviations.KileometrierungRefPoint , "M", Workspace.Components.PointOfInterestAbbreviations.KileometrierungMasstab
			};

			// Each selector picks one governor from the perspective, so the mediators stay generic
			// over the settings type.
			Func<ProjectPerspective, ISettingGovernor<InfrastructureSettings>> infrastructureSettingGovernorSelector = p => p.InfrastructureSettings;

			this.infrastructureSettingsMediator = new ActiveProjectSettingMediator<InfrastructureSettings>(infrastructureSettingGovernorSelector);

			Func<ProjectPerspective, ISettingGovernor<ProjectSettings        >> projectSettingGovernorSelector = p => p.ProjectSettings;

			this.projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings        >(projectSettingGovernorSelector);

			// The filter hides the default (zero) value and any kind above User. User is the
			// initial value.
			this.stationLabelKindEnumViewModel = new EnumViewModel(typeof(InfrastructureStationLabelKind), InfrastructureStationLabelKind.User, FilterInfrastructureStationLabelKind);
			// Each entry's display name is made by StationLabelPrecisiontNameSelector. For
			// example, 3 gives a rounding factor of 0.001.
			this.stationLabelPrecisions = new List<EnumValue>
			{
				new EnumValue(1, StationLabelPrecisiontNameSelector(1)),
				new EnumValue(2, StationLabelPrecisiontNameSelector(2)),
				new EnumValue(3, StationLabelPrecisiontNameSelector(3)),
				new EnumValue(4, StationLabelPrecisiontNameSelector(4)),
				new EnumValue(5, StationLabelPrecisiontNameSelector(5))
			};
		}

		#endregion

		#region Public properties

		/// <summary>
		/// True only when the UI culture's two-letter language is German, compared without regard
		/// to case.
		/// </summary>
		public bool AreMultipleTermsUsedForStationLabel
		{
			get
			{
				return string.Equals(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "de", StringComparison.InvariantCultureIgnoreCase);
			}
		}

		/// <summary>
		/// False when no governor exists. True when either abbreviation dictionary lacks its
		/// default entries. Otherwise true only if a compared member differs between Current and
		/// Default.
		/// </summary>
		public bool CanSetDefaultValues
		{
			get
			{
				ISettingGovernor<InfrastructureSettings> infrastructureSettings = this.infrastructureSettingsMediator.Settings;

				if (infrastructureSettings == null)
					return false;

				if (!infrastructureSettings.Current.ContainsDefaultAbbreviationsHorizontalPointsOfInterest())
					return true;

				if (!infrastructureSettings.Current.ContainsDefaultAbbreviationsVerticalPointsOfInterest())
					return true;

				return !EqualsBuilder.
					AreEqual(infrastructureSettings.Current, infrastructureSettings.Default);
			}
		}

		public InfrastructureSettings DefaultSettings
		{
			get { return this.infrastructureSettingsMediator.DefaultSettings; }
		}

		/// <summary>
		/// Every horizontal abbreviation property follows this pattern. The getter returns an empty
		/// string for a missing key. The setter passes the horizontal default selector, so a blank
		/// entry falls back to the default abbreviation.
		/// </summary>
		public string HorizontalCompoundCurve
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.CC, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.CC, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalCompoundCurve");
			}
		}

		public string HorizontalCurveToSpiral
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.CS, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.CS, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalCurveToSpiral");
			}
		}

		public string HorizontalPointOfBegining
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.POB, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.POB, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalPointOfBegining");
			}
		}

		public string HorizontalPointOfCurvature
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.PC, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.PC, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalPointOfCurvature");
			}
		}

		public string HorizontalPointOfEnding
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.POE, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.POE, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalPointOfEnding");
			}
		}

		public string HorizontalPointOfIntersection
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.PI, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.PI, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalPointOfIntersection");
			}
		}

		public string HorizontalPointOfTangency
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.PT, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.PT, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalPointOfTangency");
			}
		}

		public string HorizontalRadiusPoint
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.RP, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.RP, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalRadiusPoint");
			}
		}

		public string HorizontalReverseCurve
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.RC, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.RC, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalReverseCurve");
			}
		}

		public string HorizontalSpiralToCurve
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.SC, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.SC, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalSpiralToCurve");
			}
		}

		public string HorizontalSpiralToSpiral
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.SS, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.SS, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalSpiralToSpiral");
			}
		}

		public string HorizontalSpiralToTangent
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.ST, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.ST, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalSpiralToTangent");
			}
		}

		public string HorizontalTangentToSpiral
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.TS, this.infrastructureSettings.Value.HorizontalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.TS, value, this.infrastructureSettings.Value.HorizontalPointsOfInterest, InfrastructureSettings.GetDefaultHorizontalPointOfInterestAbbreviation, "HorizontalTangentToSpiral");
			}
		}

		/// <summary>
		/// Skips saving and notification when the kind is unchanged.
		/// </summary>
		public InfrastructureStationLabelKind SelectedStationLabelKind
		{
			get
			{
				return this.infrastructureSettings.Value.StationLabelKind;
			}

			set
			{
				if (this.infrastructureSettings.Value.StationLabelKind == value)
					return;

				this.infrastructureSettings.Value.StationLabelKind = value;

				this.
					SaveAndNotify(
						this.infrastructureSettingsMediator,
						this.infrastructureSettings,
						"SelectedStationLabelKind");
			}
		}

		/// <summary>
		/// The stored value "m" is shown as the shared constant, and the setter maps that constant
		/// back to "m". The list and the stored setting therefore use different forms of the same
		/// choice.
		/// </summary>
		public string StationLabelCharacter
		{
			get
			{
				if (this.infrastructureSettings.Value.StationLabelCharacter == "m")
					return Workspace.Components.PointOfInterestAbbreviations.KileometrierungMasstab;

				return this.infrastructureSettings.Value.StationLabelCharacter;
			}

			set
			{
				// Maps the displayed constant to the stored form, so the no-change check below
				// compares like with like.
				string stationLabelCharacter = string.Equals(Workspace.Components.PointOfInterestAbbreviations.KileometrierungMasstab, value) ? "m" : value;

				if (object.Equals(this.infrastructureSettings.Value.StationLabelCharacter, stationLabelCharacter))
					return;

				// A new character that is not the mapped constant is appended to the list, so the
				// combo box can show it as the selection.
				if (!string.Equals(Workspace.Components.PointOfInterestAbbreviations.KileometrierungMasstab, value) && !this.StationLabelCharacters.Contains(stationLabelCharacter))
				{
					if (!this.defaultStationLabelCharacters.Contains(stationLabelCharacter))
						this.StationLabelCharacters.Remove(stationLabelCharacter);

					this.StationLabelCharacters.Add(stationLabelCharacter);

					this.NotifyOfPropertyChange("StationLabelCharacters");
				}

				// Raises the flag and notifies first, so the format selection binds to null while
				// the format names are still built from the old character.
				this.resetStationLabelFormatItem = true;

				this.NotifyOfPropertyChange("StationLabelFormatItem");

				this.infrastructureSettings.Value.StationLabelCharacter = stationLabelCharacter;

				this.
					SaveAndNotify(
						this.infrastructureSettingsMediator,
						this.infrastructureSettings,
						"StationLabelCharacter");

				// Rebuilds the writable copy, the format list (its sample names now use the new
				// character) and the character list, and clears the reset flag.
				this.InitializeInfrastructureSettings();
			}
		}

		public BindableCollection<string> StationLabelCharacters
		{
			get { return this.stationLabelCharacters; }

			private set { this.stationLabelCharacters = value; }
		}

		public StationLabelFormatKind StationLabelFormat
		{
			get
			{
				return this.infrastructureSettings.Value.StationLabelFormat;
			}

			set
			{
				if (object.Equals(this.infrastructureSettings.Value.StationLabelFormat, value))
					return;

				this.infrastructureSettings.Value.StationLabelFormat = value;

				this.
					SaveAndNotify(
						this.infrastructureSettingsMediator,
						this.infrastructureSettings,
						"StationLabelFormat");
			}
		}

		/// <summary>
		/// Maps the stored enum to the matching entry in the format view model's values. While the
		/// reset flag is set, it returns null instead.
		/// </summary>
		public EnumValue StationLabelFormatItem
		{
			get
			{
				if (this.resetStationLabelFormatItem)
					return null;

				return this.StationLabelFormatKindViewModel.Values.FirstOrDefault(i => object.Equals((i != null) ? i.Value : null, this.StationLabelFormat));
			}

			set
			{
				if (object.Equals(this.StationLabelFormatKindViewModel.Values.FirstOrDefault(i => object.Equals((i != null) ? i.Value : null, this.StationLabelFormat)), (value != null) ? value.Value : null))
					return;

				// A null value comes from the view clearing its selection, for example during a
				// reset. It must not overwrite the stored format.
				if (value == null)
					return;

				// Goes through StationLabelFormat, so the value is saved and CanSetDefaultValues
				// is notified.
				this.StationLabelFormat = (StationLabelFormatKind)value.Value;

				this.NotifyOfPropertyChange("StationLabelFormatItem");
			}
		}

		public EnumViewModel StationLabelFormatKindViewModel
		{
			get { return this.stationLabelFormatKindViewModel; }

			private set { this.stationLabelFormatKindViewModel = value; }
		}

		public InfrastructureStationLabelKind StationLabelKind
		{
			get
			{
				return this.infrastructureSettings.Value.StationLabelKind;
			}

			set
			{
				object.Equals(this.infrastructureSettings.Value.StationLabelKind, value);
			}
		}

		public EnumViewModel StationLabelKindEnumViewModel
		{
			get { return this.stationLabelKindEnumViewModel; }
		}

		/// <summary>
		/// Rebuilt as an empty collection on each infrastructure initialization.
		/// </summary>
		public BindableCollection<InfrastructureStationLabelKind> StationLabelKinds
		{
			get { return this.stationLabelKinds; }

			private set { this.stationLabelKinds = value; }
		}

		/// <summary>
		/// Follows the same steps as StationLabelCharacter, because the format sample names also
		/// show the precision.
		/// </summary>
		public int StationLabelPrecision
		{
			get
			{
				return this.infrastructureSettings.Value.StationLabelPrecision;
			}

			set
			{
				if (object.Equals(this.infrastructureSettings.Value.StationLabelPrecision, value))
					return;

				this.resetStationLabelFormatItem = true;

				this.NotifyOfPropertyChange("StationLabelFormatItem");

				this.infrastructureSettings.Value.StationLabelPrecision = value;

				this.
					SaveAndNotify(
						this.infrastructureSettingsMediator,
						this.infrastructureSettings,
						"StationLabelPrecision");

				this.InitializeInfrastructureSettings();
			}
		}

		public IList<EnumValue> StationLabelPrecisions
		{
			get { return this.stationLabelPrecisions; }
		}

		/// <summary>
		/// Compared with object.Equals on the boxed doubles, so only exactly equal values skip the
		/// save.
		/// </summary>
		public double StationMajorInterval
		{
			get
			{
				return this.infrastructureSettings.Value.StationMajorInterval;
			}

			set
			{
				if (object.Equals(this.infrastructureSettings.Value.StationMajorInterval, value))
					return;

				this.infrastructureSettings.Value.StationMajorInterval = value;

				this.
					SaveAndNotify(
						this.infrastructureSettingsMediator,
						this.infrastructureSettings,
						"StationMajorInterval");
			}
		}

		public int StationMinorFrequency
		{
			get
			{
				return this.infrastructureSettings.Value.StationMinorFrequency;
			}

			set
			{
				if (object.Equals(this.infrastructureSettings.Value.StationMinorFrequency, value))
					return;

				this.infrastructureSettings.Value.StationMinorFrequency = value;

				this.
					SaveAndNotify(
						this.infrastructureSettingsMediator,
						this.infrastructureSettings,
						"StationMinorFrequency");
			}
		}

		/// <summary>
		/// Reads the project settings Lazy, which is null until InitializeProjectSettings has run.
		/// </summary>
		public IUnitSettings UnitSettings
		{
			get { return (IUnitSettings)this.projectSettings.Value.UnitSettings; }
		}

		/// <summary>
		/// Every vertical abbreviation property follows the horizontal pattern, but uses the
		/// vertical dictionary and vertical defaults.
		/// </summary>
		public string VerticalHighPoint
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.HP, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.HP, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalHighPoint");
			}
		}

		public string VerticalLowPoint
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.LP, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.LP, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalLowPoint");
			}
		}

		public string VerticalPointOfBeginning
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.POB, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.POB, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalPointOfBeginning");
			}
		}

		public string VerticalPointOfCompoundCurvature
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.CC, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.CC, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalPointOfCompoundCurvature");
			}
		}

		public string VerticalPointOfCurvature
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.PC, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.PC, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalPointOfCurvature");
			}
		}

		public string VerticalPointOfEnding
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.POE, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.POE, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalPointOfEnding");
			}
		}

		public string VerticalPointOfIntersection
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.PI, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.PI, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalPointOfIntersection");
			}
		}

		public string VerticalPointOfTangency
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.PT, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.PT, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalPointOfTangency");
			}
		}

		public string VerticalRadiusPoint
		{
			get
			{
				return this.GetAbbreviation(PointOfInterest.RP, this.infrastructureSettings.Value.VerticalPointsOfInterest);
			}

			set
			{
				this.SetAbbreviation(PointOfInterest.RP, value, this.infrastructureSettings.Value.VerticalPointsOfInterest, InfrastructureSettings.GetDefaultVerticalPointOfInterestAbbreviation, "VerticalRadiusPoint");
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Clears the format selection first. It then replaces the settings with a writable clone
		/// of the defaults that keeps the current road settings, and rebuilds both writable copies.
		/// Refresh then re-reads every bound property.
		/// </summary>
		public void SetDefaultValues()
		{
			this.resetStationLabelFormatItem = true;

			NotifyOfPropertyChange("StationLabelFormatItem");

			var settings = DomainObjectCloneExtensions.CreateWritableClone(this.infrastructureSettingsMediator.DefaultSettings);

			settings.RoadSettings = (IRoadSettings)this.infrastructureSettingsMediator.Settings.Current.RoadSettings;

			if (this.infrastructureSettingsMediator.Settings != null)
				this.infrastructureSettingsMediator.Settings.Update(settings);

			InitializeInfrastructureSettings();

			InitializeProjectSettings();

			this.Refresh();
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Both lazy copies are created here before Refresh, so bound getters find them set.
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();

			this.InitializeInfrastructureSettings();

			this.InitializeProjectSettings();

			this.Refresh();
		}

		#endregion


		/// <summary>
		/// Admits kinds above the zero value up to and including User. For example, the default
		/// value returns false and User returns true.
		/// </summary>
		private static bool FilterInfrastructureStationLabelKind(object o)
		{
			InfrastructureStationLabelKind k = (InfrastructureStationLabelKind)o;

			return k > default(InfrastructureStationLabelKind) && k <= InfrastructureStationLabelKind.User;
		}

		/// <summary>
		/// For precision 2, the rounding factor is 1/10^2 = 0.01. It is formatted with 2 decimals
		/// and placed between the fixed prefix and suffix. Any argument that is not an int gives an
		/// empty string.
		/// </summary>
		private static string StationLabelPrecisiontNameSelector(object arg)
		{
			if (arg is int)
			{
				int precision = (int)arg;

				double roundingFac = 1 / System.Math.Pow(10, precision);

				return string.Concat("DE", FastConvert.ToString(roundingFac, precision), "MDE");
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns an empty string, never null, when the point has no entry, so bound text boxes
		/// always get a string.
		/// </summary>
		private string GetAbbreviation(PointOfInterest pointOfInterest, Dictionary<PointOfInterest, string> abbreviations)
		{
			string abbreviation;

			if (abbreviations.TryGetValue(pointOfInterest, out abbreviation))
				return abbreviation;

			return string.Empty;
		}

		/// <summary>
		/// The Lazy is replaced first, so the format view model and character list read the fresh
		/// copy. Creating the format view model reads StationLabelFormat, which forces the copy to
		/// load.
		/// </summary>
		private void InitializeInfrastructureSettings()
		{
			this.infrastructureSettings =
				new Lazy<InfrastructureSettings>(() => this.infrastructureSettingsMediator.Settings != null ? this.infrastructureSettingsMediator.Settings.GetWritableSettings() : this.infrastructureSettingsMediator.DefaultSettings.CreateWritableClone());

			this.InitializeStationLabelFormatKindViewModel();

			this.InitializeStationLabelCharacters();

			this.InitializeStationLabels();
		}

		/// <summary>
		/// Falls back to a writable clone of the defaults when the active project has no governor.
		/// </summary>
		private void InitializeProjectSettings()
		{
			this.projectSettings =
				new Lazy<ProjectSettings>(() => this.projectSettingsMediator.Settings != null ? this.projectSettingsMediator.Settings.GetWritableSettings() : this.projectSettingsMediator.DefaultSettings.CreateWritableClone());
		}

		/// <summary>
		/// Starts again from the defaults and appends the stored character if it is not among them,
		/// so a custom character survives a reload.
		/// </summary>
		private void InitializeStationLabelCharacters()
		{
			this.StationLabelCharacters = new BindableCollection<string>(this.defaultStationLabelCharacters);

			if (!this.StationLabelCharacters.Contains(this.StationLabelCharacter))
				this.StationLabelCharacters.Add(this.StationLabelCharacter);
		}

		/// <summary>
		/// Every format kind is allowed. Names come from a sample station rendered in that format.
		/// Clearing the flag before the notifications lets StationLabelFormatItem resolve the
		/// selection again.
		/// </summary>
		private void InitializeStationLabelFormatKindViewModel()
		{
			this.StationLabelFormatKindViewModel =
				new EnumViewModel(typeof(StationLabelFormatKind), this.StationLabelFormat, _ => true, this.StationLabelFormatKindNameSelector);

			this.resetStationLabelFormatItem = false;

			this.NotifyOfPropertyChange("StationLabelFormatKindViewModel");

			this.NotifyOfPropertyChange("StationLabelFormatItem");

			this.NotifyOfPropertyChange("StationLabelFormat");
		}

		private void InitializeStationLabels()
		{
			this.StationLabelKinds = new BindableCollection<InfrastructureStationLabelKind>();
		}

		/// <summary>
		/// Without a governor the change stays only in the local copy. The property and
		/// CanSetDefaultValues are notified either way, so the reset command's state follows every
		/// edit.
		/// </summary>
		private void SaveAndNotify<T>(ActiveProjectSettingMediator<T> settingsMediator, Lazy<T> setting, string propertyName) 
			where T: PersistenceSettings, new()
		{
			if (settingsMediator.Settings != null)
				settingsMediator.Settings.Update(setting.Value);

			this.NotifyOfPropertyChange(propertyName);

			this.NotifyOfPropertyChange("CanSetDefaultValues");
		}

		/// <summary>
		/// Returns early when the stored abbreviation already equals the value. A value that is
		/// empty after trimming, such as "  ", is replaced by the default for that point when a
		/// selector is given. The result is written with AddOrUpdate and the whole settings object
		/// is saved.
		/// </summary>
		private void SetAbbreviation(PointOfInterest pointOfInterest, string value, Dictionary<PointOfInterest, string> abbreviations, Func<PointOfInterest, string> defaultAbbreviationSelector, string propertyName)
		{
			string oldValue;

			if (abbreviations.TryGetValue(pointOfInterest, out oldValue))
				if (object.Equals(oldValue, value))
					return;

			if (string.IsNullOrEmpty(value.Trim()))
				if (defaultAbbreviationSelector != null)
					value = defaultAbbreviationSelector(pointOfInterest);

			abbreviations.AddOrUpdate(pointOfInterest, value);

			this.
				SaveAndNotify(
					this.infrastructureSettingsMediator,
					this.infrastructureSettings,
					propertyName);
		}

		/// <summary>
		/// Renders the fixed sample 123456.789 with the given format kind, the stored label
		/// character and the current precision. Each format option's name therefore shows how a
		/// label will look.
		/// </summary>
		private string StationLabelFormatKindNameSelector(object arg)
		{
			return 123456.789.ToStationLabelString((StationLabelFormatKind)arg, this.infrastructureSettings.Value.StationLabelCharacter, this.StationLabelPrecision);
		}
	}
}
