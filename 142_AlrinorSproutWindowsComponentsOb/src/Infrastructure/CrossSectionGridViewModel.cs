/*
 * Presents one road cross-section as a grid row with summary values: its start station, an
 * adjusted start station, how many distinct road elements its components refer to, and its total
 * point count. The constructor stores a deferred object reference that reaches the cross-section
 * through the road's CrossSections list at the given index, then calls SetCrossSection to fill the
 * summary values. ERef reads that deferred reference through FastLazy.Value, so the reference is
 * only built when ERef is read.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    internal sealed class CrossSectionGridViewModel : DomainItemViewModel<CrossSection>
    {
        #region Fields
        private readonly FastLazy<IObjectReference> objectReference;
        private ICrossSection crossSection;
        private int materialSurfacesCount;
        private double modifiedStartStation;
        private int nodesCount;
        private double startStation;
        #endregion

        #region Constructor
        public CrossSectionGridViewModel(DomainItemViewModelContext context, IRoad road, ICrossSection crossSection, int index)
            : base(context, (CrossSection)crossSection)
        {
            // The delegate captures road and index, so the cast to Road and the
            // CrossSections[index] lookup run only when ERef is first read, not during
            // construction.
            this.objectReference = new FastLazy<IObjectReference>(delegate
            {
                return ObjectReference.Create((Road)road, (Func<Road, ICrossSection>)((Road p) => p.CrossSections[index]));
            });
            SetCrossSection(crossSection);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets a object reference descripting the relative path to its root object.
        /// </summary>
        public override IObjectReference ERef
        {
            get
            {
                return this.objectReference.Value;
            }
        }

        public int MaterialSurfacesCount
        {
            get { return materialSurfacesCount; }
            private set { materialSurfacesCount = value; }
        }

        public double ModifiedStartStation
        {
            get { return this.modifiedStartStation; }
            private set { this.modifiedStartStation = value; }
        }

        public int NodesCount
        {
            get { return nodesCount; }
            private set { nodesCount = value; }
        }

        public double StartStation
        {
            get { return this.startStation; }
            private set { this.startStation = value; }
        }
        #endregion

        #region Methods

        private void Reset()
        {
            this.StartStation = double.NaN;
            this.ModifiedStartStation = double.NaN;
            this.MaterialSurfacesCount = 0;
            this.NodesCount = 0;
        }

        private void SetCrossSection(ICrossSection newCrossSection)
        {
            // Reset runs first so that a null cross-section, or one with no components or no
            // LocatedAlong, leaves NaN stations and zero counts rather than values from an earlier
            // call.
            Reset();
            this.crossSection = newCrossSection;

            if (crossSection == null)
                return;

            this.StartStation = crossSection.DistanceAlong;
            // With an empty component list both counts keep the zero set by Reset.
            if (crossSection.Components.Count > 0)
            {
                // Components are grouped by their RoadElement using IdentityComparer, and the
                // group count becomes the count, e.g. components on elements A, A, B give 2.
                this.MaterialSurfacesCount = crossSection.Components
                    .GroupBy(g => g.RoadElement, IdentityComparer<IRoadElement>.Instance)
                    .Count();

                // Adds up the points of every component, e.g. components with 4 and 6 points give
                // 10.
                this.NodesCount = crossSection.Components.Sum(c => c.Points.Count);
            }

            if (crossSection.LocatedAlong != null)
            {
                // When LocatedAlong is null this stays NaN; otherwise it is the raw DistanceAlong
                // passed through AdjustedDistanceAlong.
                this.ModifiedStartStation =
                    crossSection.LocatedAlong.AdjustedDistanceAlong(crossSection.DistanceAlong);
            }
        }

        #endregion
    }
}
