/*
 * Lets the user pick the balance method and switch staff corrections and tolerances for a level
 * line. Each choice is written straight into the parameter view model held by the shared wizard
 * context. The constructor seeds the page's flags from that parameter model and fills NaN
 * tolerance parameters from the current or default level settings. While the page is active, it
 * turns every property change on the application view model into a "SettingsValid" notification.
 * On deactivation it unsubscribes and stores the allowable misclosure as the maximum tolerance.
 */
using System;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
	public sealed class WizardPageSettingViewModel : WizardPageViewModelBase
	{
		private readonly EnumViewModel levelLineBalanceMethodViewModel;

		private readonly LevelLineProcessingWizardContext levelLineProcessingWizardContext;

		private bool useStaffCorrections;

		private bool useTolerances;

		/// <summary>
		/// Falls back to LevelSettings.Default when the context holds no level settings, so callers
		/// always receive a settings object.
		/// </summary>
		public ILevelSettings DefaultSettings
		{
			get
			{
				if (DocumentContext.LevelSettings != null)
				{
					return DocumentContext.LevelSettings.Current;
				}
				return LevelSettings.Default;
			}
		}

		public LevelLineProcessingWizardContext DocumentContext => levelLineProcessingWizardContext;

		public LevelLineApplicationViewModel LevelLineApplicationViewModel => DocumentContext.LevelLineApplicationViewModel;

		public EnumViewModel LevelLineBalanceMethodViewModel
		{
			get
			{
				return levelLineBalanceMethodViewModel;
			}
		}

		public LevelLineParameterViewModel LevelLineParameterViewModel => DocumentContext.LevelLineParameterViewModel;

		public PredefinedLayers PredefinedLayers => DocumentContext.PredefinedLayers;

		public LevelLineBalanceMethod SelectedLevelLineBalanceMethod
		{
			get
			{
				return LevelLineParameterViewModel.BalanceMethod;
			}
			set
			{
				// Only a real change does any work, so picking the same method again neither
				// reverts a measured end point nor raises a notification.
				if (!LevelLineParameterViewModel.BalanceMethod.Equals(value))
				{
					LevelLineParameterViewModel.BalanceMethod = value;
					// Result may be null; when present, its used balance method is kept in step
					// with the selection.
					ILevelLineResult result = LevelLineApplicationViewModel.Result;
					if (result != null)
					{
						result.UsedBalanceMethod = value;
					}
					if (LevelLineApplicationViewModel.EndPoint.IsMeasured())
					{
						((ISproutDomainViewModel)LevelLineApplicationViewModel.EndPoint).Revert();
					}
					NotifyOfPropertyChange("SelectedLevelLineBalanceMethod");
				}
			}
		}

		public IUnitSettings UnitSettings => DocumentContext.UnitSettings.Current;

		public bool UseStaffCorrections
		{
			get
			{
				return useStaffCorrections;
			}
			set
			{
				if (useStaffCorrections != value)
				{
					useStaffCorrections = value;
					if (LevelLineParameterViewModel != null)
					{
						LevelLineParameterViewModel.UseLevelStaffCorrection = value;
					}
					NotifyOfPropertyChange("UseStaffCorrections");
				}
			}
		}

		public bool UseTolerances
		{
			get
			{
				return useTolerances;
			}
			set
			{
				// object.Equals boxes both bools but gives the same answer as a plain !=
				// comparison here.
				if (!object.Equals(useTolerances, value))
				{
					useTolerances = value;
					// One switch drives all ten tolerance flags together. The getter returns only
					// the page's own field, which the constructor seeds from UseLevelLineTolerance
					// alone.
					if (LevelLineParameterViewModel != null)
					{
						LevelLineParameterViewModel.UseDistanceBalance = value;
						LevelLineParameterViewModel.UseDoubleObservationDifference = value;
						LevelLineParameterViewModel.UseFixedHeightDifference = value;
						LevelLineParameterViewModel.UseGroundClearance = value;
						LevelLineParameterViewModel.UseHeightError = value;
						LevelLineParameterViewModel.UseHeightSpread = value;
						LevelLineParameterViewModel.UseLevelLineTolerance = value;
						LevelLineParameterViewModel.UseSightDistance = value;
						LevelLineParameterViewModel.UseStakeoutDifference = value;
						LevelLineParameterViewModel.UseStationDifference = value;
					}
					NotifyOfPropertyChange("UseTolerances");
				}
			}
		}

		public WizardPageSettingViewModel(LevelLineProcessingWizardContext levelLineProcessingWizardContext)
		{
			DisplayName = Resources.Wizard_LevelLineProcessing_Settings_PageName;
			if (levelLineProcessingWizardContext == null)
			{
				throw new ArgumentNullException("levelLineProcessingWizardContext");
			}
			this.levelLineProcessingWizardContext = levelLineProcessingWizardContext;
			Alrinor.Sprout.Dom.Windows.Level.Applications.LevelLineParameterViewModel levelLineParameterViewModel = DocumentContext.LevelLineParameterViewModel;
			if (levelLineParameterViewModel != null)
			{
				useStaffCorrections = levelLineParameterViewModel.UseLevelStaffCorrection;
				useTolerances = levelLineParameterViewModel.UseLevelLineTolerance;
				// A NaN parameter is replaced by the matching error parameter from
				// DefaultSettings; for example, a NaN parameter A becomes
				// MaxLevelLineErrorParameterA.
				if (double.IsNaN(levelLineParameterViewModel.MaxLevelLineToleranceParameterA))
				{
					levelLineParameterViewModel.MaxLevelLineToleranceParameterA = DefaultSettings.MaxLevelLineErrorParameterA;
				}
				if (double.IsNaN(levelLineParameterViewModel.MaxLevelLineToleranceParameterB))
				{
					levelLineParameterViewModel.MaxLevelLineToleranceParameterB = DefaultSettings.MaxLevelLineErrorParameterB;
				}
			}
			// Without a parameter model the selector starts on SightsEqual, and the filter limits
			// the values it offers.
			levelLineBalanceMethodViewModel = new EnumViewModel(typeof(LevelLineBalanceMethod), levelLineParameterViewModel?.BalanceMethod ?? LevelLineBalanceMethod.SightsEqual, DisplayFilterLevelLineBalanceMethod);
		}

		public override bool CanGoNext()
		{
			// Validation is switched on in both contexts before their errors are read. If either
			// context reports errors, the method returns false and validation stays enabled. It is
			// switched off again only when both contexts are clean.
			base.ValidationContext.EnableValidation();
			((DomainViewModelBase)LevelLineApplicationViewModel).BoxingContext.ValidationContext.EnableValidation();
			if (base.ValidationContext.HasAnyErrors)
			{
				return false;
			}
			if (((DomainViewModelBase)LevelLineApplicationViewModel).BoxingContext.ValidationContext.HasAnyErrors)
			{
				return false;
			}
			base.ValidationContext.DisableValidation();
			((DomainViewModelBase)LevelLineApplicationViewModel).BoxingContext.ValidationContext.DisableValidation();
			return true;
		}

		protected override void OnActivate()
		{
			base.OnActivate();
			ILevelLineResult result = LevelLineApplicationViewModel.Result;
			if (result != null)
			{
				// Brings the result in line with the current method each time the page is shown,
				// since it may have been changed elsewhere.
				result.UsedBalanceMethod = LevelLineParameterViewModel.BalanceMethod;
			}
			// Subscribed here and removed in OnDeactivate, so handlers do not pile up as long as
			// activations and deactivations are paired.
			LevelLineApplicationViewModel.PropertyChanged += LevelLineApplicationViewModelPropertiesChanged;
			((DomainViewModelBase)LevelLineApplicationViewModel).BoxingContext.ValidationContext.DisableValidation();
		}

		protected override void OnDeactivate(bool close)
		{
			LevelLineApplicationViewModel.PropertyChanged -= LevelLineApplicationViewModelPropertiesChanged;
			// Copies the misclosure computed by the application model into MaxLevelLineTolerance
			// whenever the page is left, in either direction.
			LevelLineParameterViewModel.MaxLevelLineTolerance = LevelLineApplicationViewModel.AllowableMisclosure();
			base.OnDeactivate(close);
		}

		/// <summary>
		/// Only SightsEqual, SectionsEqual and ProportionalToDistance are shown; every other enum
		/// value is hidden from the selector.
		/// </summary>
		private bool DisplayFilterLevelLineBalanceMethod(object o)
		{
			switch ((LevelLineBalanceMethod)o)
			{
			case LevelLineBalanceMethod.SightsEqual:
			case LevelLineBalanceMethod.SectionsEqual:
			case LevelLineBalanceMethod.ProportionalToDistance:
				return true;
			default:
				return false;
			}
		}

		private void LevelLineApplicationViewModelPropertiesChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Raised for any property change, whichever property changed, so bindings to
			// SettingsValid are re-read each time.
			NotifyOfPropertyChange("SettingsValid");
		}
	}
}
