/*
 * Backs an antenna edit screen. It holds the antennas to choose from, the chosen antenna and a
 * carrier offset, and raises change notices so bound views refresh.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
	sealed class EditAntennaViewModel : ChangeScreen
	{
		#region Fields

		private IEnumerable<IGNSSAntennaInfo> availableAntennas;
		private IGNSSAntennaInfo selectedAntenna;
		private double carrierOffset;



		#endregion

		#region Ctor

		public EditAntennaViewModel()
		{
			DisplayName = Properties.Resources.ContextMenuItem_EditAntenna;
		}

		#endregion


		public IGNSSAntennaInfo SelectedAntenna
		{
			get { return this.selectedAntenna; }
			set
			{
				// Interface-typed operands compare by reference, so an equal but distinct instance
				// still counts as a change.
				if (value == this.selectedAntenna)
					return;

				this.selectedAntenna = value;
				NotifyOfPropertyChange("SelectedAntenna");
			}
		}

		public IEnumerable<IGNSSAntennaInfo> AvailableAntennas
		{
			get { return availableAntennas; }
			set
			{
				// No equality check is made, so every assignment notifies, even with the same
				// list.
				availableAntennas = value;
				NotifyOfPropertyChange(() => AvailableAntennas);
			}
		}

		public double CarrierOffset
		{
			// Reads NaN as zero; the field starts at 0.0.
			get { return (double.IsNaN(carrierOffset) ? 0.0 : carrierOffset); }
			set
			{
				if (MathPrecision.AlmostEqual(this.carrierOffset, value))
					return;

				this.carrierOffset = value;
				NotifyOfPropertyChange("CarrierOffset");
			}
		}
	}
}
