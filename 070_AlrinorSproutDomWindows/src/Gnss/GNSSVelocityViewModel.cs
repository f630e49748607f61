using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    /// <summary>
    /// Represents a VM to manage GNSSVelocity domain objects.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSVelocityMetadata))]
    public class GNSSVelocityViewModel : SproutDomainViewModel, IGNSSVelocity, IMetadataProvider, IEquatable<IGNSSVelocity>
    {
        private double velocityNorthing;

        private double velocityEasting;

        private double velocityUp;

        private IQuality quality;

        /// <summary>
        /// Instantiates the object by providing the boxed object the VM has to manage.
        /// </summary>
        /// <param name="boxedObject">The boxed object the VM has to manage.</param>
        public GNSSVelocityViewModel(GNSSVelocity boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(nameof(boxedObject));
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Instantiates the object, when derived, the boxed object must be set with concrete implementation.
        /// </summary>
        protected GNSSVelocityViewModel()
        {
            this.velocityNorthing = double.NaN;
            this.velocityEasting = double.NaN;
            this.velocityUp = double.NaN;
        }

        public double VelocityNorthing
        {
            get
            {
                return this.velocityNorthing;
            }

            set
            {
                if (value.Equals(this.velocityNorthing))
                {
                    return;
                }

                this.velocityNorthing = value;
                this.RaisePropertyChangedEvent(nameof(this.VelocityNorthing));
            }
        }

        public double VelocityEasting
        {
            get
            {
                return this.velocityEasting;
            }

            set
            {
                if (value.Equals(this.velocityEasting))
                {
                    return;
                }

                this.velocityEasting = value;
                this.RaisePropertyChangedEvent(nameof(this.VelocityEasting));
            }
        }

        public double VelocityUp
        {
            get
            {
                return this.velocityUp;
            }

            set
            {
                if (value.Equals(this.velocityUp))
                {
                    return;
                }

                this.velocityUp = value;
                this.RaisePropertyChangedEvent(nameof(this.VelocityUp));
            }
        }

        public IQuality Quality
        {
            get
            {
                return this.quality;
            }

            set
            {
                if (value == this.quality)
                {
                    return;
                }

                this.quality = value;
                this.RaisePropertyChangedEvent(nameof(this.Quality));
            }
        }

        public bool Equals(IGNSSVelocity other)
        {
            return GNSSVelocityMetadata.AreEqual(this, other);
        }
    }
}
