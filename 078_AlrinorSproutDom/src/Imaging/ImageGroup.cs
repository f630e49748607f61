namespace Alrinor.Sprout.Dom.Imaging
{
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ImageGroupMetadata))]
    public sealed class ImageGroup : Groupable, IImageGroup, System.IEquatable<ImageGroup>
    {
        private static Alrinor.Sprout.Utility.EqualsBuilder<ImageGroup> EqualsBuilder;

        private static Alrinor.Sprout.Utility.HashCodeBuilder<ImageGroup> HashCodeBuilder;

        [System.Runtime.Serialization.DataMember(Name = "n")]
        private string name;

        [System.Runtime.Serialization.DataMember(Name = "d")]
        private string description;

        [System.Runtime.Serialization.DataMember(Name = "dt")]
        private System.DateTime dateTime;

        [System.Runtime.Serialization.DataMember(Name = "IS")]
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImageStation> imageStations;

        [System.Runtime.Serialization.DataMember(Name = "SPA")]
        private Alrinor.Sprout.Dom.Imaging.Applications.IStereoPairApplication stereoPairApplication;

        [System.Runtime.Serialization.DataMember(Name = "MVSA")]
        private Alrinor.Sprout.Dom.Imaging.Applications.IMvsApplication mvsApplication;

        [System.Runtime.Serialization.DataMember(Name = "oq")]
        private double orientationQuality;

        static ImageGroup()
        {
            EqualsBuilder =
                new Alrinor.Sprout.Utility.EqualsBuilder<ImageGroup>()
                    .Include((self) => (self.Name))
                    .Include((self) => (self.Description))
                    .Include((self) => (self.DateTime))
                    .Include((self) => (self.StereoPairApplication))
                    .Include((self) => (self.MvsApplication)).Compile();

            HashCodeBuilder =
                new Alrinor.Sprout.Utility.HashCodeBuilder<ImageGroup>()
                    .Include((self) => (self.Name))
                    .Include((self) => (self.Description))
                    .Include((self) => (self.DateTime))
                    .Include((self) => (self.StereoPairApplication))
                    .Include((self) => (self.MvsApplication)).Compile();
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ImageGroup()
        {
            this.imageStations = new System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImageStation>();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other"></param>
        public ImageGroup(ImageGroup other)
        {
            this.imageStations = new System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImageStation>();
            CloneFrom(other);
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.ThrowIfReadOnly();
                name = value;
            }
        }

        /// <inheritdoc />
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.ThrowIfReadOnly();
                description = value;
            }
        }

        /// <inheritdoc />
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                this.ThrowIfReadOnly();
                dateTime = value;
            }
        }

        /// <inheritdoc />
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImageStation> ImageStations
        {
            get
            {
                return this.imageStations;
            }
            private set
            {
                this.ThrowIfReadOnly();
                this.imageStations = value;
            }
        }

        /// <inheritdoc />
        public Alrinor.Sprout.Dom.Imaging.Applications.IStereoPairApplication StereoPairApplication
        {
            get
            {
                return this.stereoPairApplication;
            }
            set
            {
                this.ThrowIfReadOnly();
                stereoPairApplication = value;
            }
        }

        /// <inheritdoc />
        public Alrinor.Sprout.Dom.Imaging.Applications.IMvsApplication MvsApplication
        {
            get
            {
                return this.mvsApplication;
            }
            set
            {
                this.ThrowIfReadOnly();
                mvsApplication = value;
            }
        }

        /// <inheritdoc />
        public double OrientationQuality
        {
            get
            {
                return this.orientationQuality;
            }
            set
            {
                this.ThrowIfReadOnly();
                orientationQuality = value;
            }
        }

        /// <inheritdoc />
        public bool Equals(ImageGroup other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as ImageGroup);
        }

        /// <inheritdoc />
        public bool Equals(Alrinor.Sprout.Dom.Imaging.IImageGroup other)
        {
            return ImageGroupMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <inheritdoc />
        public ImageGroup AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <inheritdoc />
        public ImageGroup AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <inheritdoc />
        public ImageGroup CreateWritableClone()
        {
            return new ImageGroup(this);
        }
        /// <summary>
        ///Adds an image station to the image group.
        /// </summary>
        /// <param name="imageStation"></param>
        public void Add(Alrinor.Sprout.Dom.Imaging.IImageStation imageStation)
        {
            if (imageStation == null)
            {
                throw new System.ArgumentNullException("imageStation");
            }

            this.ThrowIfReadOnly();
            imageStations.Add(imageStation);
        }
    }
}
