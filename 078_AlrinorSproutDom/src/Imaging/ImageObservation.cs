namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImageObservationMetadata))]
    public sealed class ImageObservation : DomainObject, IImageObservation, IMetadataProvider,
        IEquatable<IImageObservation>, IEquatable<ImageObservation>
    {
        private static EqualsBuilder<ImageObservation> EqualsBuilder;
        private static HashCodeBuilder<ImageObservation> HashCodeBuilder;

        public ImageObservation()
        {
            this.position = Vector2D.NaN;
            this.reprojectionError = Vector2D.NaN;
            this.imageObservationKind = ImageObservationKind.UserEntered;
        }
        public ImageObservation(ImageObservation other)
        {
            this.position = Vector2D.NaN;
            this.reprojectionError = Vector2D.NaN;
            this.imageObservationKind = ImageObservationKind.UserEntered;
            CloneFrom(other);
        }

        [DataMember(Name = "I")]
        private IImage image;

        public IImage Image
        {
            get { return this.image; }
            set
            {
                ThrowIfReadOnly();
                this.image = value;
            }
        }

        [DataMember(Name = "P")]
        private IImage panorama;

        public IImage Panorama
        {
            get { return this.panorama; }
            set
            {
                ThrowIfReadOnly();
                this.panorama = value;
            }
        }

        [DataMember(Name = "a")]
        private bool isActive;

        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                ThrowIfReadOnly();
                this.isActive = value;
            }
        }

        [DataMember(Name = "po")]
        private Vector2D position;

        public Vector2D Position
        {
            get { return this.position; }
            set
            {
                ThrowIfReadOnly();
                this.position = value;
            }
        }

        [DataMember(Name = "re")]
        private Vector2D reprojectionError;

        public Vector2D ReprojectionError
        {
            get { return this.reprojectionError; }
            set
            {
                ThrowIfReadOnly();
                this.reprojectionError = value;
            }
        }

        [DataMember(Name = "iok")]
        private ImageObservationKind imageObservationKind;

        public ImageObservationKind ImageObservationKind
        {
            get { return this.imageObservationKind; }
            set
            {
                ThrowIfReadOnly();
                this.imageObservationKind = value;
            }
        }

        public bool Equals(ImageObservation other)
        {
            if (other != null && GetType() == other.GetType())
                return EqualsBuilder.AreEqual(this, other);
            return false;
        }
        public override bool Equals(Object obj)
        {
            return Equals(obj as ImageObservation);
        }
        public bool Equals(IImageObservation other)
        {
            return ImageObservationMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public ImageObservation AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public ImageObservation AsConstant()
        {
            MakeConstant();
            return this;
        }

        public ImageObservation CreateWritableClone()
        {
            return new ImageObservation(this);
        }

        static ImageObservation()
        {
            EqualsBuilder = new EqualsBuilder<ImageObservation>()
                .Include(p => p.Image)
                .Include(p => p.Panorama)
                .Include(p => p.IsActive)
                .Include(p => p.Position)
                .Include(p => p.ReprojectionError)
                .Include(p => p.ImageObservationKind).Compile();
            HashCodeBuilder = new HashCodeBuilder<ImageObservation>()
                .Include(p => p.Image)
                .Include(p => p.Panorama)
                .Include(p => p.IsActive)
                .Include(p => p.Position)
                .Include(p => p.ReprojectionError)
                .Include(p => p.ImageObservationKind).Compile();
        }
    }
}
