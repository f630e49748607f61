using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (EllipsoidMetadata))]
    public class VirtualEllipsoidViewModel : SproutDomainViewModel, IEllipsoid, IMetadataProvider, IEquatable<IEllipsoid>
    {
        private string name;
        private double semiMajorAxis;
        private double flattening;

        /// <summary>Initialises a new instance.</summary>
        /// <param name="boxedObject">BoxedObject</param>
        public VirtualEllipsoidViewModel(VirtualEllipsoid boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        /// <summary>Initialises a new instance.</summary>
        protected VirtualEllipsoidViewModel()
        {
        }

        /// <inheritdoc />
        public string Name
        {
            get { return name; }
            set
            {
                if (!Equals(value, name))
                {
                    this.name = value;
                    RaisePropertyChangedEvent(nameof(Name));
                }
            }
        }

        /// <inheritdoc />
        public double SemiMajorAxis
        {
            get { return semiMajorAxis; }
            set
            {
                if (!Equals(value, semiMajorAxis))
                {
                    this.semiMajorAxis = value;
                    RaisePropertyChangedEvent(nameof(SemiMajorAxis));
                }
            }
        }

        /// <inheritdoc />
        public double Flattening
        {
            get { return flattening; }
            set
            {
                if (!Equals(value, flattening))
                {
                    this.flattening = value;
                    RaisePropertyChangedEvent(nameof(Flattening));
                }
            }
        }

        /// <inheritdoc cref="Equals(IEllipsoid)" />
        public bool Equals(IEllipsoid other)
        {
            return EllipsoidMetadata.AreEqual(this, other);
        }
    }
}
