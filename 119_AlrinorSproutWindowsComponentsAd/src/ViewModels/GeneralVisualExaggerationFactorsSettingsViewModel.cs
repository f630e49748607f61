/*
 * Lets users edit adjustment visualisation settings. The three scale factors are stored squared in
 * AdjustmentSettings and shown as their integer square root, while the threshold passes through
 * unchanged. Each setter writes only when the value differs, swaps a zero for the matching
 * DefaultAdjustmentSettings value, and then raises a notification for IsSettingsChanged.
 */
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;

using System;


namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    public sealed class GeneralVisualExaggerationFactorsSettingsViewModel : AdjustmentSettingsBase
    {

		public GeneralVisualExaggerationFactorsSettingsViewModel()
		{
			Initialize();
		}

		public GeneralVisualExaggerationFactorsSettingsViewModel(ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
			: base(projectSettingMediator, adjustmentSettingMediator)
		{
			Initialize();
		}

		#region Properties

		public int AbsoluteErrorEllipseVisualisationScaleFactor
		{
			// The root is truncated by the cast: a stored 10 gives about 3.16 and shows as 3,
			// while a stored 9 shows as 3 exactly.
			get { return (int)System.Math.Sqrt(this.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor); }
			set
			{
				// The entered value is squared, so entering 4 stores 16; entering -4 also stores
				// 16.
				var val = value * value;

				// The squared entry is compared with the stored factor truncated to an int, so
				// entering the value already shown changes nothing when the stored factor is a
				// perfect square.
				if (val != (int)this.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor)
				{
					// An entry of 0 squares to 0 and stores the default factor instead of zero.
					this.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor = val == 0 ? this.DefaultAdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor : val;
					this.NotifyOfPropertyChange(nameof(IsSettingsChanged));
				}
			}
		}

		public int AbsoluteErrorEllipseVisualisationScaleFactorDefault
		{
			// The default is shown in the same square-root units as the editable value, so the two
			// can be compared directly.
			get { return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor); }
		}

		public int RelativeErrorEllipseVisualisationScaleFactor
		{
			get { return (int)System.Math.Sqrt(this.AdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor); }
			set
			{			
				var val = value * value;

				if (val != (int)this.AdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor)
				{
					this.AdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor = val == 0 ? this.DefaultAdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor : val;
					this.NotifyOfPropertyChange(nameof(IsSettingsChanged));
				}
			}
		}

		public int RelativeErrorEllipseVisualisationScaleFactorDefault
		{
			get { return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor); }
		}

		public int ReliabilityBoxVisualisationScaleFactor
		{
			get { return (int)System.Math.Sqrt(this.AdjustmentSettings.ReliabilityBoxVisualisationScaleFactor); }
			set
			{
				var val = value * value;

				if (val != (int)this.AdjustmentSettings.ReliabilityBoxVisualisationScaleFactor)
				{
					this.AdjustmentSettings.ReliabilityBoxVisualisationScaleFactor = val == 0 ? this.DefaultAdjustmentSettings.ReliabilityBoxVisualisationScaleFactor : val;
					this.NotifyOfPropertyChange(nameof(IsSettingsChanged));
				}
			}
		}

		public int ReliabilityBoxVisualisationScaleFactorDefault
		{
			get { return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.ReliabilityBoxVisualisationScaleFactor); }
		}

		public double VisualisationThreshold
		{
			get { return this.AdjustmentSettings.VisualisationThreshold; }
			set
			{
				if (!value.Equals(this.AdjustmentSettings.VisualisationThreshold))
				{
					// A threshold of zero is replaced by the default threshold, in the same way as
					// the scale factors.
					this.AdjustmentSettings.VisualisationThreshold = value.Equals(0) ? this.DefaultAdjustmentSettings.VisualisationThreshold : value;
					this.NotifyOfPropertyChange(nameof(IsSettingsChanged));
				}
			}
		}

		#endregion Properties

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Refresh runs after base.OnInitialize, so it acts on whatever state the base
			// initialization leaves.
			Refresh();
		}

		/// <summary>
		/// Both constructors call this, so the display name and image key are set however the view
		/// model is created.
		/// </summary>
		private void Initialize()
		{
			DisplayName = Properties.Resources.Adjustment_General;			
			DisplayImageKey = "Adjust32";
		}
	}
}
