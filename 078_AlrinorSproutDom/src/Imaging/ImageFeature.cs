namespace Alrinor.Sprout.Dom.Imaging
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// A feature in an source space relative to an image coordinate space.
    /// </summary>
    [System.Serializable]
    [MetadataType(typeof(ImageFeatureMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ImageFeature : DomainObject, IImageFeature, IMetadataProvider, IEquatable<IImageFeature>, IEquatable<ImageFeature>
    {
        private static EqualsBuilder<ImageFeature> EqualsBuilder =  new EqualsBuilder<ImageFeature>()
                .Include(x => x.KeyPointId)
                .Include(x => x.Position)
                .Compile();

        private static HashCodeBuilder<ImageFeature> HashCodeBuilder = new HashCodeBuilder<ImageFeature>()
                .Include(x => x.KeyPointId)
                .Include(x => x.Position)
                .Compile();

        /// <summary>
        /// ID of the key point associated with the feature.
        /// </summary>
        [DataMember(Name = "kpid")]
        private int keyPointId;

        /// <summary>
        /// Position of the feature in the image coordinate space.
        /// </summary>
        [DataMember(Name = "po")]
        private Vector2D position;

        public ImageFeature(int keyPointId, double x, double y)
        {
            position = Vector2D.NaN;
            this.keyPointId = keyPointId;
            position = new Vector2D(x, y);
        }

        public ImageFeature()
        {
            position = Vector2D.NaN;
        }

        /// <summary>
        /// Create a new instance initialized with another instance.
        /// </summary>
        public ImageFeature(ImageFeature other)
        {
            position = Vector2D.NaN;
            CloneFrom(other);
        }

        public int KeyPointId
        {
            get { return keyPointId; }
            set
            {
                ThrowIfReadOnly();
                keyPointId = value;
            }
        }

        public Vector2D Position
        {
            get { return position; }
            set
            {
                ThrowIfReadOnly();
                position = value;
            }
        }

        public bool Equals(ImageFeature other)
        {
            if (other == null) return false;
            if (other.GetType() != GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ImageFeature);
        }

        public bool Equals(IImageFeature other)
        {
            return ImageFeatureMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
        }

        /// <summary>
        /// Make value read only and return reference to itself.
        /// </summary>
        /// <returns>Reference to itself.</returns>
        public ImageFeature AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Make data container constant and return self reference.
        /// </summary>
        /// <returns>This instance after it is set constant.</returns>
        public ImageFeature AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Create a writable deep copy of this instance.
        /// </summary>
        /// <returns>Writable clone of this instance.</returns>
        public ImageFeature CreateWritableClone()
        {
            return new ImageFeature(this);
        }
    }
}
