using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(FeatureStyleMetadata))]
    public sealed class FeatureStyle : DomainObject, IFeatureStyle, IEquatable<FeatureStyle>
    {
        #region Value semantics
        static FeatureStyle()
        {
            EqualsBuilder = new EqualsBuilder<FeatureStyle>()
                .Include(x => x.LineStyleName)
                .Include(x => x.StrokeColor)
                .Include(x => x.StrokeThickness)
                .Include(x => x.StrokePattern)
                .Include(x => x.ShadingColor)
                .Include(x => x.ShadingPattern)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<FeatureStyle>()
                .Include(x => x.LineStyleName)
                .Include(x => x.StrokeColor)
                .Include(x => x.StrokeThickness)
                .Include(x => x.StrokePattern)
                .Include(x => x.ShadingColor)
                .Include(x => x.ShadingPattern)
                .Compile();
        }

        private static EqualsBuilder<FeatureStyle> EqualsBuilder;
        private static HashCodeBuilder<FeatureStyle> HashCodeBuilder;

        public bool Equals(FeatureStyle other)
        {
            if (other == null) return false;
            if (other.GetType() != GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FeatureStyle);
        }

        public bool Equals(IFeatureStyle other)
        {
            return FeatureStyleMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Convenience method allowing functional-style code to constrain its parameter to <see cref="FeatureStyle"/>,
        /// to perform an operation, and then return the same instance back to the caller.
        /// </summary>
        public FeatureStyle AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Convenience method allowing functional-style code to constrain its parameter to <see cref="FeatureStyle"/>,
        /// to perform an operation, and then return the same instance back to the caller.
        /// Unlike <see cref="AsReadOnly"/>, the returned instance will additionally reject field assignment.
        /// </summary>
        public FeatureStyle AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Convenience method allowing functional-style code to constrain its result type to <see cref="FeatureStyle"/>.
        /// </summary>
        public FeatureStyle CreateWritableClone()
        {
            return new FeatureStyle(this);
        }
        #endregion

        public FeatureStyle()
        {
            strokeThickness = DefaultStrokeThickness;
        }

        public FeatureStyle(FeatureStyle other)
        {
            strokeThickness = DefaultStrokeThickness;
            CloneFrom(other);
        }

        public FeatureStyle(IShapeStyle other) : this()
        {
            if (other == null) throw new ArgumentNullException(nameof(other));

            strokeColor = other.StrokeColor;
            strokePattern = other.StrokePattern;
            strokeThickness = other.StrokeThickness;
            shadingColor = other.ShadingColor;

            texture = other.Texture;

            IFeatureStyle featureStyleOther = other as IFeatureStyle;

            if (featureStyleOther != null)
            {
                lineStyleName = featureStyleOther.LineStyleName;
            }
        }

        #region IFeatureStyle members

        [DataMember(Name = "lsn")]
        private string lineStyleName;
        [DataMember(Name = "c")]
        private Color strokeColor;
        [DataMember(Name = "t")]
        private int strokeThickness;
        [DataMember(Name = "p")]
        private int strokePattern;
        [DataMember(Name = "sc")]
        private Color shadingColor;
        [DataMember(Name = "sp")]
        private ShadingPattern shadingPattern;
        public const int DefaultStrokeThickness = 1;

        /// <summary>
        /// Gets or sets the name of the line style this figure uses, or null for default style.
        /// </summary>
        public string LineStyleName
        {
            get { return lineStyleName; }
            set
            {
                ThrowIfReadOnly();
                lineStyleName = value;
            }
        }

        /// <summary>
        /// Gets or sets the colour of stroked lines.
        /// </summary>
        public Color StrokeColor
        {
            get { return strokeColor; }
            set
            {
                ThrowIfReadOnly();
                strokeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the thickness of stroked lines, in <see cref="Page.ResolutionInDpi"/>.
        /// Zero = hairline. Default = <see cref="DefaultStrokeThickness"/>.
        /// </summary>
        public int StrokeThickness
        {
            get { return strokeThickness; }
            set
            {
                ThrowIfReadOnly();
                strokeThickness = value;
            }
        }

        /// <summary>
        /// Gets or sets the pattern of stroked lines.
        /// </summary>
        public int StrokePattern
        {
            get { return strokePattern; }
            set
            {
                ThrowIfReadOnly();
                strokePattern = value;
            }
        }

        /// <summary>
        /// Gets or sets the colour for shading the figure, if <see cref="ShadingPattern"/> is not <see cref="Media.ShadingPattern.None"/>.
        /// </summary>
        public Color ShadingColor
        {
            get { return shadingColor; }
            set
            {
                ThrowIfReadOnly();
                shadingColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the pattern for shading the figure.
        /// </summary>
        public ShadingPattern ShadingPattern
        {
            get { return shadingPattern; }
            set
            {
                ThrowIfReadOnly();
                shadingPattern = value;
            }
        }

        public bool Equals(IShapeStyle other)
        {
            if (other == null)
                return false;
            if (strokePattern != other.StrokePattern)
                return false;
            if (strokeThickness != other.StrokeThickness)
                return false;
            if (strokeColor != other.StrokeColor)
                return false;
            if (shadingColor != other.ShadingColor)
                return false;
            if (!Equals(texture, other.Texture))
                return false;
            // LineStyleName is intentionally not considered.
            return true;
        }

        [NonSerialized]
        private object texture;

        /// <summary>
        /// Gets or sets the tiling used to fill the region.
        /// </summary>
        public object Texture
        {
            get { return texture; }
            set { texture = value; }
        }
        #endregion

        #region Public/internal methods
        /// <summary>
        /// Gets the stroke thickness of the line in the 7200dpi coordinate space. This is a convenience 
        /// method, as the internal values are in 288 dpi coordinate space.
        /// </summary>
        public static int GetStrokeThickness7200Dpi(int strokeThickness)
        {
            return (100 * 72 * strokeThickness) / 288;
        }

        /// <summary>
        /// Gets the stroke pattern length, in 288dpi.
        /// </summary>
        public static int StrokePatternLength(int strokePattern)
        {
            return strokePattern >> 27;
        }

        /// <summary>
        /// Gets the stroke thickness of the line, in 288 dpi, from int value in 7200 dpi coordinate space. This is a convenience 
        /// method, as the internal values are in 288 dpi coordinate space.
        /// </summary>
        public static int ToStrokeThickness7200Dpi(int strokeThickness)
        {
            return (288 * strokeThickness) / (100 * 72);
        }

        #endregion
    }
}
