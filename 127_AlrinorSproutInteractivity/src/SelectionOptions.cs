using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Specifies optional properties to narrow a selection search.
    /// </summary>
    public sealed partial class SelectionOptions
    {
        /// <summary>
        /// Only used when a hit test has x and y screen coordinates but no depth.
        /// </summary>
        private double _defaultZ;
        /// <summary>
        /// A null predicate is the field default and is also what a copy from a null source gets.
        /// </summary>
        private Func<string, bool> _graphicLayerPredicate = null;
        private bool _includeImageTileFaces;
        private bool _includeMeshFaces;
        private bool _includeScanPoints;
        /// <summary>
        /// Explicitly false, matching the default every other flag gets implicitly.
        /// </summary>
        private bool _includeScans = false;
        private bool _includeSolidFaces;
        private bool _invertSelection;
        private Func<IObjectReference, bool> _objectReferencePredicate = null;
        private bool _onlyUnlocked;
        private bool _onlyVertices;
        private bool _onlyVisible;
        private bool _partiallyContained;
        /// <summary>
        /// False unless set, so mixed vertex and shape ranges are off unless a caller turns them
        /// on.
        /// </summary>
        private bool m_allowMixedVerticesAndShapes;
        /// <summary>
        /// Receives the results gathered so far as plain objects, so a check can stop a long search
        /// early.
        /// </summary>
        private Func<IEnumerable<object>, bool> _searchCancellationPredicate = null;
        private Func<StyledShape, bool> _styledShapePredicate = null;
        /// <summary>
        /// Zero unless set; the unit it is measured in comes from whatever search reads it.
        /// </summary>
        private double _tolerance;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionOptions"/> class.
        /// </summary>
        /// <param name="other">The options to copy.</param>
        public SelectionOptions( SelectionOptions other )
        {
            // A null source leaves every option at its default: false flags, zero depth and
            // tolerance, and null predicates.
            if ( other != null )
            {
                // Fields and properties are assigned directly with no side effects, so the copy
                // order does not matter.
                _defaultZ = other.DefaultZ;
                _invertSelection = other.InvertSelection;
                _graphicLayerPredicate = other.GraphicalLayerPredicate;
                m_allowMixedVerticesAndShapes = other.AllowMixedVerticesAndShapes;
                // Predicate delegates are shared by reference, so both instances call the same
                // captured state.
                _objectReferencePredicate = other.ObjectReferencePredicate;
                _onlyUnlocked = other.OnlyUnlocked;
                _onlyVertices = other.OnlyVertices;
                _onlyVisible = other.OnlyVisible;
                _partiallyContained = other.PartiallyContained;
                _searchCancellationPredicate = other.SearchCancellationPredicate;
                _styledShapePredicate = other.StyledShapePredicate;
                _tolerance = other.Tolerance;
                // The include flags go through their public setters, which here only store the
                // value.
                IncludeImageTileFaces = other.IncludeImageTileFaces;
                IncludeMeshFaces = other.IncludeMeshFaces;
                IncludeScanPoints = other.IncludeScanPoints;
                IncludeScans = other.IncludeScans;
                IncludeSolidFaces = other.IncludeSolidFaces;
            }
        }

        /// <summary>
        ///   Gets or sets the default depth to use when hit testing is given only x and y screen coordinates.
        /// </summary>
        /// <value> The default depth. </value>
        public double DefaultZ
        {
            get
            {
                return _defaultZ;
            }
            set
            {
                _defaultZ = value;
            }
        }

        /// <summary>
        ///   Gets or sets the graph layer predicate.
        /// </summary>
        /// <value> The graph layer predicate. </value>
        public Func<string, bool> GraphicalLayerPredicate
        {
            get
            {
                return _graphicLayerPredicate;
            }
            set
            {
                _graphicLayerPredicate = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to include image tile faces when searching; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to include image tile faces when searching; otherwise, <see langword="false" />. </value>
        public bool IncludeImageTileFaces
        {
            get
            {
                return _includeImageTileFaces;
            }
            set
            {
                _includeImageTileFaces = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to include mesh faces when searching; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to include mesh faces when searching; otherwise, <see langword="false" />. </value>
        public bool IncludeMeshFaces
        {
            get
            {
                return _includeMeshFaces;
            }
            set
            {
                _includeMeshFaces = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to include scan points when searching; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to include scan points when searching; otherwise, <see langword="false" />. </value>
        public bool IncludeScanPoints
        {
            get
            {
                return _includeScanPoints;
            }
            set
            {
                _includeScanPoints = value;
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether or not to include IScans in the search results.
        /// </summary>
        /// <value> <c>true</c> to include scans; otherwise <c>false</c>. </value>
        public bool IncludeScans
        {
            get
            {
                return _includeScans;
            }
            set
            {
                _includeScans = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to include solid faces when searching; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to include solid faces when searching; otherwise, <see langword="false" />. </value>
        public bool IncludeSolidFaces
        {
            get
            {
                return _includeSolidFaces;
            }
            set
            {
                _includeSolidFaces = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to invert the selection; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to invert the selection; otherwise, <see langword="false" />. </value>
        public bool InvertSelection
        {
            get
            {
                return _invertSelection;
            }
            set
            {
                _invertSelection = value;
            }
        }

        /// <summary>
        ///   Gets or sets the object reference predicate.
        /// </summary>
        /// <value> The object reference predicate. </value>
        public Func<IObjectReference, bool> ObjectReferencePredicate
        {
            get
            {
                return _objectReferencePredicate;
            }
            set
            {
                _objectReferencePredicate = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to only search unlocked shapes; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to only search unlocked shapes; otherwise, <see langword="false" />. </value>
        public bool OnlyUnlocked
        {
            get
            {
                return _onlyUnlocked;
            }
            set
            {
                _onlyUnlocked = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to only search shapes that have Vertices; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to only search shapes that have Vertices; otherwise, <see langword="false" />. </value>
        public bool OnlyVertices
        {
            get
            {
                return _onlyVertices;
            }
            set
            {
                _onlyVertices = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to only search visible shapes; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to only search visible shapes; otherwise, <see langword="false" />. </value>
        public bool OnlyVisible
        {
            get
            {
                return _onlyVisible;
            }
            set
            {
                _onlyVisible = value;
            }
        }

        /// <summary>
        ///   Gets or sets <see langword="true" /> to select against partially contained; otherwise, <see langword="false" />.
        /// </summary>
        /// <value> <see langword="true" /> to select against partially contained; otherwise, <see langword="false" />. </value>
        public bool PartiallyContained
        {
            get
            {
                return _partiallyContained;
            }
            set
            {
                _partiallyContained = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to allow searching a range of shapes that contains both vertices and other shapes.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Searching mixed arrays of shapes is a relatively expensive operation and should be avoided if possible because it must search
        /// full shapes instead of decomposing the shapes into vertices and then searching the vertices.
        /// </para>
        /// <para>
        /// Default value = <c>false</c> which indicates that support for mixing vertices and shapes should
        /// not be automatically supported.
        /// </para>
        /// </remarks>
        public bool AllowMixedVerticesAndShapes
        {
            get
            {
                return m_allowMixedVerticesAndShapes;
            }
            set
            {
                m_allowMixedVerticesAndShapes = value;
            }
        }

        /// <summary>
        /// Gets or sets the search cancellation.
        /// </summary>
        /// <value>The search cancellation.</value>
        public Func<IEnumerable<object>, bool> SearchCancellationPredicate
        {
            get
            {
                return _searchCancellationPredicate;
            }
            set
            {
                _searchCancellationPredicate = value;
            }
        }

        /// <summary>
        ///   Gets or sets the styled shape predicate.
        /// </summary>
        /// <value> The styled shape predicate. </value>
        public Func<StyledShape, bool> StyledShapePredicate
        {
            get
            {
                return _styledShapePredicate;
            }
            set
            {
                _styledShapePredicate = value;
            }
        }

        /// <summary>
        ///   Gets or sets the tolerance for the search.
        /// </summary>
        /// <value> The tolerance. </value>
        public double Tolerance
        {
            get
            {
                return _tolerance;
            }
            set
            {
                _tolerance = value;
            }
        }
    }
}
