/*
 * Wraps a coordinate reference system together with a display name so it can be shown and picked
 * in the adjustment views. Both values are fixed once the constructor has run. Equality and
 * hashing look only at the reference system, so two entries with different names but equal systems
 * count as the same item.
 */
using System;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    public sealed class AdjustmentCoordinateSystemViewModel
    {
        private ICoordinateReferenceSystem crs;
        private string name;

        public AdjustmentCoordinateSystemViewModel(string name, ICoordinateReferenceSystem crs)
        {
            // An empty name is also rejected, with ArgumentNullException rather than
            // ArgumentException.
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
            if (crs == null) throw new ArgumentNullException(nameof(crs));

            this.Name = name;
            this.CRS = crs;
        }

        public ICoordinateReferenceSystem CRS
        {
            get => this.crs;

            private set
            {
                this.crs = value;
            }
        }

        public string Name
        {
            get => this.name;

            private set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gives false for null or any other type, and the name plays no part in the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            AdjustmentCoordinateSystemViewModel viewModel = obj as AdjustmentCoordinateSystemViewModel;
            return viewModel != null ? this.CRS.Equals(viewModel.CRS) : false;
        }

        public override int GetHashCode()
        {
            // Uses the same reference system as Equals, so equal instances always hash alike.
            return this.CRS.GetHashCode();
        }
    }
}
