using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    /// <summary>
    /// Represents a sets of angles target item view model.
    /// </summary>
    internal class GridViewSoaTargetItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Gets or sets FaceOne.
        /// </summary>
        public int FaceOne
        {
            // Always reads 0, so face-one counts shown in the grid are zero whatever was last
            // assigned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            // Assignments are discarded; a later read of FaceOne still gives 0.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets FaceTwo.
        /// </summary>
        public int FaceTwo
        {
            // Always reads 0, matching FaceOne, so any face difference computed from the pair is
            // zero.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is flag ignored.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is flag ignored; otherwise, <c>false</c>.
        /// </value>
        public bool IsFlagIgnored
        {
            // Always true, so code that skips flagged targets only while flags are honoured will
            // treat the flag as ignored.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
            // Writes are dropped; IsFlagIgnored stays true.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is flagged.
        /// </summary>
        public bool? IsFlagged
        {
            // Always null, the indeterminate state of the nullable, so a three-state checkbox
            // bound here shows neither checked nor unchecked.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            // Setting true or false does not stick; the next read is still null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is target valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is target valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsTargetValid
        {
            // Always true, so this row never marks its target invalid, even when
            // MeasurementCollection is null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets the measurements in soa collection.
        /// </summary>
        /// <value>
        /// The measurement collection.
        /// </value>
        public BindableCollection<TPSMeasurementInSoaViewModel> MeasurementCollection
        {
            // Always null, not an empty collection, so enumerating it or binding it as an items
            // source must allow for null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            // The setter is private and discards its value. SetBindableMeasurementCollection is
            // the public way in, but it does not change this getter either.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set { }
        }

        /// <summary>
        /// Gets or sets the reduced horizontal angle.
        /// </summary>
        /// <value>
        /// The reduced horizontal angle.
        /// </value>
        public double ReducedHorizontalAngle
        {
            // Always 0, so the reduced horizontal angle shown for every target is the same zero
            // value, whatever the sets hold.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets the reduced slope distance.
        /// </summary>
        /// <value>
        /// The reduced slope distance.
        /// </value>
        public double ReducedSlopeDistance
        {
            // Always 0, so any horizontal distance derived from this slope distance is also 0.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets the reduced vertical angle.
        /// </summary>
        /// <value>
        /// The reduced vertical angle.
        /// </value>
        public double ReducedVerticalAngle
        {
            // Always 0. Writes to ReducedVerticalAngle are discarded.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets the set count.
        /// </summary>
        /// <value>
        /// The set count.
        /// </value>
        public int SetCount
        {
            // Always 0, even when TotalSets is assigned, so a ratio of SetCount to TotalSets has a
            // zero numerator and a zero denominator.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        public ITPSSetsOfAnglesTarget Target
        {
            // Get-only and always null, so TargetId cannot be derived from it and any member
            // access on Target throws.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Gets the target id.
        /// </summary>
        /// <value>
        /// The target id.
        /// </value>
        public string TargetId
        {
            // Always null rather than an empty string, so sorting or grouping rows by target id
            // must handle null keys.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Gets the total observations.
        /// </summary>
        public int TotalObservations
        {
            // Always 0 and get-only, independent of FaceOne, FaceTwo and MeasurementCollection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// Gets or sets the total sets.
        /// </summary>
        public int TotalSets
        {
            // Always 0, so dividing by TotalSets to average per set would divide by zero.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            // Assignments are ignored; the next read still returns 0.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Refresh()
        { }

        /// <summary>
        /// Sets the collection.
        /// </summary>
        /// <param name="collection">The collection.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetBindableMeasurementCollection(BindableCollection<TPSMeasurementInSoaViewModel> collection)
        { }
    }
}
