/*
 * Represents one contour as a domain object that holds its kind, time, level, curves, style
 * picker, style, layer and layer source. Every public setter calls ThrowIfReadOnly first, so
 * AsReadOnly and AsConstant freeze the instance, and CreateWritableClone copies it through
 * CloneFrom. Equality and hashing use builders compiled once in the static constructor, and both
 * compare only kind, date, level and layer source. A static Douglas-Peucker routine simplifies the
 * curves of any IContour in place and drops those that become degenerate or too short. The
 * explicit IFeature and IGroupable members return fixed values and discard assignments.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using global::Alrinor.Sprout.Dom.Coding;
    using global::Alrinor.Sprout.Geometry.Contracts;
    using global::Alrinor.Sprout.Geometry.Shapes;
    using global::Alrinor.Sprout.Math;
    using global::Alrinor.Sprout.Model;
    using global::Alrinor.Sprout.Model.Constraints;
    using global::Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [MetadataType(typeof(ContourMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.Serializable]
	public sealed class Contour : DomainObject, IContour, IEquatable<Contour>
    {
        /// <summary>
        /// The short DataMember names are the serialized keys, so renaming one changes the
        /// serialized form.
        /// </summary>
        [DataMember(Name = "x")]
		private string xid;

        public string Id
        {
            get
            {
				return xid;
            }
            private set
            {
                xid = value;
            }
        }

        [DataMember(Name = "ck")]
		private ContourKind contourKind;

        [DataMember(Name = "dt")]
		private DateTime dateTime;

        [DataMember(Name = "v")]
		private double level;

        [DataMember(Name = "CL")]
		private List<ICurve> contourLines;

        [DataMember(Name = "SP")]
		private IFeatureStylePicker stylePicker;

        [DataMember(Name = "Y")]
		private IFeatureStyle style;

        [DataMember(Name = "L")]
		private ILayer layer;

        [DataMember(Name = "ls")]
		private LayerSource layerSource;

        /// <summary>
        /// The getter returns null and the setter discards its value, so anything assigned through
        /// the IFeature interface is lost.
        /// </summary>
        List<ICodeInstance> IFeature.CodeInstances
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Every contour reports the local grid here, whatever is assigned.
        /// </summary>
        ICoordinateReferenceSystem IFeature.CRS
        {
            get
            {
                return CoordinateReferenceSystem.LocalGrid;
            }
            set
            {
            }
        }
        string IFeature.FeatureId
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        IShape IFeature.Shape
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        IDataSource IGroupable.DataSource
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

		/// <summary>
		/// Both builders are assigned once in the static constructor and must include the same
		/// properties, so that contours that are equal also hash equal.
		/// </summary>
		private static EqualsBuilder<Contour> EqualsBuilder;

		private static HashCodeBuilder<Contour> HashCodeBuilder;

		/// <summary>
		/// Replaces each curve of the given contour with its reduced strip, or removes the curve
		/// when the reduced result is degenerate or shorter than the minimum, mutating the
		/// ContourLines list directly.
		/// </summary>
		public static void DouglasPeuckerReduction(IContour contour, double maximalTolerance, double minimalContourLength)
		{
            if (contour == null) { throw new ArgumentNullException("contour"); }
            // A tolerance that is zero, negative or NaN fails this test, so the contour is
            // returned unchanged.
            if (!(maximalTolerance > Double.Epsilon)) { return; }

			// Count is read again on each pass because removals shrink the list.
			for (int i = 0; i < contour.ContourLines.Count; ++i)
			{
				LineSegmentStrip contourLine = LineSegmentStrip.CreateDouglasPeuckerReduction2D(contour.ContourLines[i].GetVertices(), maximalTolerance);
				// A reduced strip is dropped when its Count is two or less, when it is closed with
				// a Count of three, or when a positive minimum length is given and the strip is
				// shorter than it.
				if (contourLine.Count <= 2								||
					(contourLine.Count == 3 && contourLine.IsClosed) ||
					(minimalContourLength > Double.Epsilon && contourLine.GetLength() < minimalContourLength))
				{
					// Decrementing after RemoveAt makes the loop's ++i revisit the same index,
					// which now holds the next curve; removing at index 2 sets i to 1, and the
					// next pass checks index 2 again.
					contour.ContourLines.RemoveAt(i--);
				}
				else
				{
					contour.ContourLines[i] = contourLine;
				}
			}
		}

        bool IEquatable<IGroupable>.Equals(IGroupable other)
        {
            // Uses the == operator on interface types, which compares references, unlike
            // Equals(Contour), which compares property values.
            return this == other;
        }

        internal void CreateNewId()
        {
            // Gives this instance a fresh GUID-based identifier; Id has a private setter, so this
            // is the internal way to renew it.
            xid = FastConvert.ToString(Guid.NewGuid());
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public Contour()
        {
            // A new contour starts with its own identifier, DateTime.MinValue and a NaN level
            // instead of zero values.
            xid                 = FastConvert.ToString(Guid.NewGuid());
            dateTime            = DateTime.MinValue;
            level               = Double.NaN;
            // The list starts empty, so ContourLines is not null after default construction.
            contourLines        = new List<ICurve>();
        }
        /// <summary>
        /// Initializes a new instance of this class by copying an existing one.
        /// </summary>
        public Contour(Contour other)
            :
            this()
        {
            // this() runs first, so the defaults are set before CloneFrom copies the other
            // contour's state over them.
            this.CloneFrom(other);
        }

                /// <summary>
        /// Gets the value of the ContourKind property.
        /// </summary>
        /// <remarks>Gets or sets the kind of this contour.</remarks>
        public ContourKind ContourKind
        {
            get
            {
                return contourKind;
            }
            set
            {
                // The check comes before the assignment, so a frozen instance keeps its old value
                // when this throws.
                this.ThrowIfReadOnly();
                contourKind = value;
            }
        }
        /// <summary>
        /// Gets the value of the DateTime property.
        /// </summary>
        /// <remarks>Gets or sets the time of this contour's creation/calculation.</remarks>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }
            set
            {
                this.ThrowIfReadOnly();
                dateTime = value;
            }
        }
        /// <summary>
        /// Gets the value of the Level property.
        /// </summary>
        /// <remarks>Gets or sets the level of this contour.</remarks>
        public double Level
        {
            get
            {
                return level;
            }
            set
            {
                this.ThrowIfReadOnly();
                level = value;
            }
        }
        /// <summary>
        /// Gets the value of the ContourLines property.
        /// </summary>
        /// <remarks>Gets the curves that form this contour.</remarks>
        public List<ICurve> ContourLines
        {
            get
            {
                return contourLines;
            }
            // Even the private setter honours the read-only state.
            private set
            {
                this.ThrowIfReadOnly();
                contourLines = value;
            }
        }
        /// <summary>
        /// Gets the value of the StylePicker property.
        /// </summary>
        /// <remarks>Gets or sets the style picker.</remarks>
        public IFeatureStylePicker StylePicker
        {
            get
            {
                return stylePicker;
            }
            set
            {
                this.ThrowIfReadOnly();
                stylePicker = value;
            }
        }
        /// <summary>
        /// Gets the value of the Style property.
        /// </summary>
        /// <remarks>Gets or sets the style.</remarks>
        public IFeatureStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                this.ThrowIfReadOnly();
                style = value;
            }
        }
        /// <summary>
        /// Gets the value of the Layer property.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                return layer;
            }
            set
            {
                this.ThrowIfReadOnly();
                // preconditions
                IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(Layer));

                layer = value;
            }
        }
        /// <summary>
        /// Gets the value of the LayerSource property.
        /// </summary>
        public LayerSource LayerSource
        {
            get
            {
                return layerSource;
            }
            set
            {
                this.ThrowIfReadOnly();
                layerSource = value;
            }

        }

        public bool Equals(Contour other)
        {
            // The class is sealed, so the type test accepts any non-null Contour; Id, curves,
            // style and layer do not take part, so two contours with different curves can compare
            // equal.
            return other != null && typeof (Contour) == other.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Contour);
        }

        public bool Equals(IFeature other)
        {
            // The comparison rules for IFeature live in FeatureMetadata, not in the builders
            // below.
            return FeatureMetadata.AreEqual(this, other);
        }

        public bool Equals(IContour other)
        {
            // The comparison rules for IContour live in ContourMetadata.
            return ContourMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            // The hash is seeded with the type's hash and then mixes in the same four properties
            // that Equals compares.
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Makes this instance immutable and returns it.
        /// </summary>
        public Contour AsReadOnly()
        {
            // Freezes and returns this same instance, not a copy, so every other reference to it
            // sees the read-only state.
            MakeReadOnly();
            return this;
        }

        public Contour AsConstant()
        {
            // Like AsReadOnly, this changes the state of this instance and returns it.
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Returns a mutable clone of this instance.
        /// </summary>
        public Contour CreateWritableClone()
        {
            // Builds a new instance through the copy constructor instead of unfreezing this one.
            return new Contour(this);
        }

		/// <summary>
		/// The runtime runs this before the type is first used, so the builders are set before any
		/// Equals or GetHashCode call.
		/// </summary>
		static Contour()
        {
			EqualsBuilder =
					new EqualsBuilder<Contour>()
						.Include(x => x.ContourKind)
						.Include(x => x.DateTime)
						.Include(x => x.Level)
						.Include(x => x.LayerSource)
						.Compile();

			HashCodeBuilder =
					new HashCodeBuilder<Contour>()
						.Include(x => x.ContourKind)
						.Include(x => x.DateTime)
						.Include(x => x.Level)
						.Include(x => x.LayerSource)
						.Compile();
        }
    }
}
