/*
 * Exposes one station equation of an alignment as a grid row. It reads back and ahead distances
 * from the equation and builds an object reference to the equation's slot in the alignment only
 * when ERef is first read.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    using System.Diagnostics.CodeAnalysis;
    using Dom;
    using Dom.Infrastructure;
    using Dom.Windows;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Model;
    using Telerik.Windows.Controls.GridView;
    using Utility;

    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "ToDo")]
    internal sealed class StationEquationsGridViewModel : DomainItemViewModel<StationEquation>
    {
        private readonly FastLazy<IObjectReference> objectReference;
        private readonly IStationEquation stationEquation;

        public StationEquationsGridViewModel(DomainItemViewModelContext context, IAlignment alignment, IStationEquation stationEquation, int index)
            : base(context, (StationEquation)stationEquation)
        {
            // The closure captures alignment and index, so the reference points at
            // StationEquations[index] by position; the cast throws InvalidCastException if
            // alignment is a non-null IAlignment that is not an Alignment.
            this.objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((Alignment)alignment, item => item.StationEquations[index]));
            this.stationEquation = stationEquation;
        }

        public double Ahead
        {
            // A null equation yields NaN rather than throwing, so the grid cell shows no number.
            get { return this.stationEquation?.DistanceAhead ?? double.NaN; }
        }

        public double Back
        {
            // Back comes from the equation's Distance property, while Ahead comes from
            // DistanceAhead.
            get { return this.stationEquation?.Distance ?? double.NaN; }
        }

        public override IObjectReference ERef
        {
            get { return this.objectReference.Value; }
        }
    }
}
