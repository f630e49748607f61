/*
 * Holds the station range of one horizontal or vertical alignment component for grid display, plus
 * the same range adjusted by the alignment's station equations. SetHorizontalAlignment and
 * SetVerticalAlignment each clear all state with Reset, record the component as the container's
 * domain object, install lazy start and end station computations, then call SetAlignment.
 * SetAlignment sets Root, the station-equation flag and the modified-station lazies, which read
 * the start and end lazies only when first evaluated. Every station property returns NaN while its
 * lazy is unset, and ComponentId becomes the component's name.
 */
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    internal sealed partial class AlignmentComponentGridViewModel : BaseViewModel, IDomainObjectContainer
    {
        private readonly FastLazy<IObjectReference> objectReference;
        private IDomainObject domainObject;
        private FastLazy<double> endStation;
        private bool hasStationEquations;
        private FastLazy<double> modifiedEndStation;
        private FastLazy<double> modifiedStartStation;
        private FastLazy<double> startStation;
        private string componentId;
        private readonly DomainItemViewModelContext context;
        private IEntity root;

        public string ComponentId
        {
            get => componentId;
            private set => componentId = value;
        }

        public DomainItemViewModelContext Context => context;

        public double EndStation
        {
            get
            {
                // The field is copied to a local so that the null check and the Value read use the
                // same instance.
                var lazy = endStation;
                return lazy == null ? double.NaN : lazy.Value;
            }
        }

        public IObjectReference ERef
        {
            get
            {
                // Returns null rather than throwing when no lazy reference has been set.
                var lazy = objectReference;
                return lazy == null ? null : lazy.Value;
            }
        }

        /// <summary>
        /// Before SetAlignment runs, or when the alignment is null, this stays false because Reset
        /// sets the flag to true.
        /// </summary>
        public bool HasNoStationEquations => !hasStationEquations;

        public double ModifiedEndStation
        {
            get
            {
                var lazy = modifiedEndStation;
                return lazy == null ? double.NaN : lazy.Value;
            }
        }

        public double ModifiedStartStation
        {
            get
            {
                var lazy = modifiedStartStation;
                return lazy == null ? double.NaN : lazy.Value;
            }
        }

        public IEntity Root
        {
            get => root;
            private set => root = value;
        }

        public double StartStation
        {
            get
            {
                var lazy = startStation;
                return lazy == null ? double.NaN : lazy.Value;
            }
        }

        IDomainObject IDomainObjectContainer.DomainObject => domainObject;
        IEntity IDomainObjectContainer.Entity => null;

        /// <summary>
        /// The end is the alignment offset plus the start distance and horizontal length of the
        /// last segment's geometry, e.g. offset 100 with a last segment at 250 of length 50 gives
        /// 400. With no segments, or a last segment without geometry, only the offset is returned.
        /// </summary>
        private static double GetEndStation(object verticalAlignment)
        {
            if (verticalAlignment == null)
                return double.NaN;
            var segment = ((IVerticalAlignment)verticalAlignment).Segments.LastOrDefault();
            object geometry = segment == null ? null : segment.Geometry;
            return geometry == null
                ? ((IVerticalAlignment)verticalAlignment).AlignmentOffset
                : ((IVerticalAlignment)verticalAlignment).AlignmentOffset +
                  ((IVerticalCurveSegment)geometry).StartDistanceAlong +
                  ((IVerticalCurveSegment)geometry).HorizontalLength;
        }

        /// <summary>
        /// Uses the last entry of the partition, whose First is that piece's distance along and
        /// whose Second holds its shape. For example, start 1000 with a last piece at 300 of 2D
        /// length 120 gives 1420. An empty partition falls back to the whole shape's 2D length, and
        /// a missing shape yields NaN.
        /// </summary>
        private static double GetEndStation(object alignment, object horizontalAlignment)
        {
            if (alignment == null)
                return double.NaN;
            if (horizontalAlignment == null)
                return double.NaN;
            var pair = ((IHorizontalAlignment)horizontalAlignment).Partition().LastOrDefault();
            if (pair == null)
            {
                if (((IHorizontalAlignment)horizontalAlignment).Shape == null)
                    return double.NaN;
                return ((IAlignment)alignment).StartDistanceAlong +
                       ((ICurve)((IHorizontalAlignment)horizontalAlignment).Shape).GetLength(DimensionKind.TwoD);
            }
            return ((IAlignment)alignment).StartDistanceAlong + pair.First +
                   ((ICurve)pair.Second.Shape).GetLength(DimensionKind.TwoD);
        }

        /// <summary>
        /// Mirrors the vertical end-station rule but uses the first segment and adds no length, so
        /// the result is the offset plus where that segment starts.
        /// </summary>
        private static double GetStartStation(object verticalAlignment)
        {
            if (verticalAlignment == null)
                return double.NaN;
            var segment = ((IVerticalAlignment)verticalAlignment).Segments.FirstOrDefault();
            object geometry = segment == null ? null : segment.Geometry;
            return geometry == null
                ? ((IVerticalAlignment)verticalAlignment).AlignmentOffset
                : ((IVerticalAlignment)verticalAlignment).AlignmentOffset +
                  ((IVerticalCurveSegment)geometry).StartDistanceAlong;
        }

        private void Reset()
        {
            modifiedStartStation = null;
            modifiedEndStation = null;
            Root = null;
            ComponentId = string.Empty;
            domainObject = null;
            startStation = null;
            endStation = null;
            // Defaults to true, so HasNoStationEquations reads false until SetAlignment sees a
            // non-null alignment and decides.
            hasStationEquations = true;
        }

        private void SetAlignment(IAlignment alignment)
        {
            Root = alignment as IEntity;
            if (alignment == null)
                return;
            // A null equation collection is treated the same as an empty one.
            if (alignment.StationEquations != null)
            {
                hasStationEquations = alignment.StationEquations.Count > 0;
            }
            else
                hasStationEquations = false;
            // The lambda reads the startStation field when Value is first requested, not when the
            // lazy is created. It therefore depends on the caller having assigned the start lazy
            // first.
            modifiedStartStation = new FastLazy<double>(() =>
            {
                if (startStation == null)
                    return double.NaN;
                return alignment.AdjustedDistanceAlong(startStation.Value);
            });
            modifiedEndStation = new FastLazy<double>(() =>
            {
                if (endStation == null)
                    return double.NaN;
                return alignment.AdjustedDistanceAlong(endStation.Value);
            });
        }

        private void SetHorizontalAlignment(IAlignment alignment, IHorizontalAlignment horizontalAlignment)
        {
            Reset();
            // Assigned before the null check so that a null component also clears the container's
            // domain object.
            domainObject = horizontalAlignment as IDomainObject;
            if (horizontalAlignment == null)
                return;
            startStation = new FastLazy<double>(() =>
            {
                if (alignment == null)
                    return double.NaN;
                return alignment.StartDistanceAlong;
            });
            // Unlike the other stations, this value is computed immediately, because the argument
            // is a double evaluated before the lazy is built.
            endStation = new FastLazy<double>(GetEndStation(alignment, horizontalAlignment));
            // Must follow the start and end assignments, because the modified-station lazies read
            // those fields.
            SetAlignment(alignment);
            ComponentId = horizontalAlignment.Name;
        }

        private void SetVerticalAlignment(IAlignment alignment, IVerticalAlignment verticalAlignment)
        {
            Reset();
            domainObject = verticalAlignment as IDomainObject;
            if (verticalAlignment == null)
                return;
            // Both lazies defer the segment walk until the property is first read.
            startStation = new FastLazy<double>(() => GetStartStation(verticalAlignment));
            endStation = new FastLazy<double>(() => GetEndStation(verticalAlignment));
            SetAlignment(alignment);
            ComponentId = verticalAlignment.Name;
        }
    }
}
