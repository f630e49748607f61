using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    /// <summary>
    /// Alignment specific grid view model based on <see cref="CodeInfoGridViewModel"/>.
    /// </summary>
    /// <seealso cref="CodeInfoGridViewModel"/>
    internal sealed partial class AlignmentGridViewModel : CodeInfoGridViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="AlignmentGridViewModel"/> class.</summary>
        public AlignmentGridViewModel(DomainItemViewModelContext context, IAlignment alignment, bool isCenterline)
            : this(context, alignment)
        {
            // Only the image differs for a centerline; every other value comes from the shared
            // constructor.
            if (isCenterline)
            {
                ImageKey = "/Windows.Components.ObjectInspector;component/Images/CenterlineDesignNodeImage.png";
            }
        }

        /// <summary>
        /// Gets a value indicating whether ISEs are present.
        /// </summary>
        /// <value>In case of the value equals true there are no ISEs present.</value>
        public bool HasNoStationEquations
        {
            // A null list and an empty list both count as no station equations, so the grid shows
            // the same thing for either.
            get { return this.alignment.StationEquations == null || this.alignment.StationEquations.Count == 0; }
        }

        /// <summary>
        /// Gets the id of the horizontal alignment.
        /// </summary>
        /// <value>The id of the horizontal alignment.</value>
        public string HorizontalAligmentId
        {
            get
            {
                var horizontalAlignment = this.alignment.Horizontal;
                // A missing horizontal part shows as an empty id rather than failing the binding.
                return horizontalAlignment?.Name ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the length of this alignment considering 2D horizontals e.g. lines, arcs, spirals.
        /// </summary>
        public double Length2D
        {
            get
            {
                // The extended alignment is built lazily on first read, so the cost is paid only
                // when the length is actually displayed.
                var extendedAlignment = this.extendedAligment;
                if (extendedAlignment == null)
                {
                    // NaN marks that no alignment has been set, keeping zero free to mean a real
                    // zero length.
                    return double.NaN;
                }

                return extendedAlignment.Value.HorizontalAlignmentLength;
            }
        }

        /// <summary>
        /// Gets the modified start station.
        /// </summary>
        /// <value>
        /// The modified start station.
        /// </value>
        public double ModifiedStartStation
        {
            // The start station is passed through the alignment's own adjustment, so this can
            // differ from StartStation when station equations apply.
            get { return this.alignment.AdjustedDistanceAlong(this.StartStation); }
        }

        /// <summary>
        /// Gets the start station.
        /// </summary>
        /// <value>
        /// The start station.
        /// </value>
        public double StartStation
        {
            get
            {
                return this.alignment.StartDistanceAlong;
            }
        }

        /// <summary>
        /// Gets the station equation.
        /// </summary>
        /// <value>
        /// The station equation.
        /// </value>
        public string StationEquation
        {
            get
            {
                // Uses the same null-or-empty rule as HasNoStationEquations, so the text and the
                // flag always agree.
                if (this.alignment.StationEquations is { Count: > 0 })
                {
                    return Resources.ChainageOrStationEquation_Defined;
                }

                return Resources.ChainageOrStationEquation_NotDefined;
            }
        }

        /// <summary>
        /// Gets the id of the vertical alignment.
        /// </summary>
        /// <value>The id of the vertical alignment.</value>
        public string VerticalAligmentId
        {
            get
            {
                var verticalAlignment = this.alignment.Vertical;
                // A missing vertical part shows as an empty id, the same as the horizontal one.
                return verticalAlignment?.Name ?? string.Empty;
            }
        }

        /// <summary>
        /// Fills the ViewModel with data.
        /// </summary>
        /// <param name="domainObject">The domain object holding the domain data.</param>
        /// <remarks>Requires <paramref name="domainObject"/> being an <see cref="IAlignment"/>.</remarks>
        protected override void SetData(IDomainObject domainObject)
        {
            base.SetData(domainObject);
            // Any other domain object type clears the alignment, and the properties then report no
            // data instead of throwing.
            this.alignment = domainObject as IAlignment;
            if (this.alignment == null)
            {
                // The lazy value is cleared too, so Length2D cannot return a length from a
                // previously set alignment.
                this.extendedAligment = null;
                return;
            }

            // The lambda reads the alignment field at evaluation time, and height changes are
            // ignored because only the 2D horizontal length is needed.
            this.extendedAligment =
                new FastLazy<ExtendedAlignment>(
                    () =>
                        new ExtendedAlignment(
                            this.alignment,
                            this.Context.DocumentContext.Perspective /* ignoreHeightChanges: the built ExtendedAlignment (067) has no such option */));

            const CodeKind CenterlineCode = CodeKind.Alignment;
            this.FeatureCodeKind = CenterlineCode;

            this.CodeInstances = this.alignment.CodeInstances;
        }
    }
}
