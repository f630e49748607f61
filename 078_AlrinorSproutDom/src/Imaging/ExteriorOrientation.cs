using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
namespace Alrinor.Sprout.Dom.Imaging
{
    //<summary>
    //<para>Camera orientation, mapping the world to the image coordinate system.</para>
    //</summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ExteriorOrientationMetadata))]
    public sealed class ExteriorOrientation : DomainObject, IExteriorOrientation, IMetadataProvider, IEquatable<IExteriorOrientation>, IEquatable<ExteriorOrientation>
    {
        private static EqualsBuilder<ExteriorOrientation> EqualsBuilder = new EqualsBuilder<ExteriorOrientation>()
            .Include(dom => dom.PrincipalPoint)
            .Include(dom => dom.Phi)
            .Include(dom => dom.Theta)
            .Include(dom => dom.Kappa)
            .Compile();

        private static HashCodeBuilder<ExteriorOrientation> HashCodeBuilder = new HashCodeBuilder<ExteriorOrientation>()
            .Include(dom => dom.PrincipalPoint)
            .Include(dom => dom.Phi)
            .Include(dom => dom.Theta)
            .Include(dom => dom.Kappa)
            .Compile();


        //<summary>
        // Initializes a new instance of the <see cref="ExteriorOrientation" /> class.
        //</summary>
        public ExteriorOrientation()
        {

        }

        //<summary>
        // Initializes a new instance of the <see cref="ExteriorOrientation" /> class.
        //</summary>
        //<param name="other">
        // The <see cref="ExteriorOrientation" /> to content-wise copy into the new instance.
        //</param>
        public ExteriorOrientation(ExteriorOrientation other)
        {
            this.CloneFrom(other);
        }      


        [DataMember(Name = "pp")]
        private Vector3D principalPoint;


        //<summary>
        // Principal point of the image.
        //</summary>
        //<exception cref="System.InvalidOperationException">Thrown if set and instance is read-only.</exception>
        public Vector3D PrincipalPoint
        {
            get { return this.principalPoint; }
            set
            {
                this.ThrowIfReadOnly();
                this.principalPoint = value;
            }
        }

        [DataMember(Name = "p")]
        private double phi;


        //<summary>
        // Rotation around x-axis in radians.
        // Default value is <c>0.0</c>.
        //</summary>
        //<exception cref="System.InvalidOperationException">Thrown if set and instance is read-only.</exception>
        public double Phi
        {
            get { return this.phi; }
            set
            {
                this.ThrowIfReadOnly();
                this.phi = value;
            }
        }

        [DataMember(Name = "t")]
        private double theta;


        //<summary>
        // Rotation around y-axis in radians.
        // Default value is <c>0.0</c>.
        //</summary>
        //<exception cref="System.InvalidOperationException">Thrown if set and instance is read-only.</exception>
        public double Theta
        {
            get { return this.theta; }
            set
            {
                this.ThrowIfReadOnly();
                this.theta = value;
            }
        }

        [DataMember(Name = "k")]
        private double kappa;


        //<summary>
        // Rotation around z-axis in radians.
        // Default value is <c>0.0</c>.
        //</summary>
        //<exception cref="System.InvalidOperationException">Thrown if set and instance is read-only.</exception>
        public double Kappa
        {
            get { return this.kappa; }
            set
            {
                this.ThrowIfReadOnly();
                this.kappa = value;
            }
        }

        //<summary>
        //Check for equality with another object of the same type.
        //</summary>
        //<param name="other">The object to compare to.</param>
        //<returns><c>true</c> when equal, <c>false</c> otherwise.</returns>
        public Boolean Equals(ExteriorOrientation other)
        {
            if(other == null)
            {
                return false;
            }
            if (other.GetType() != this.GetType())
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj) { return this.Equals(obj as ExteriorOrientation); }
        
        //<summary>
        //Check for equality with another object that implements the same interface.
        //</summary>
        //<param name="other">The object to compare to.</param>
        //<returns><c>true</c> when equal, <c>false</c> otherwise.</returns>
        public Boolean Equals(IExteriorOrientation other)
        {
            return ExteriorOrientationMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode() { return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode()); }


        //<summary>
        // Makes instance read-only.
        // After the method has been called the instance cannot be modified anymore.
        //</summary>
        //<returns> The passed instance.</returns>
        public ExteriorOrientation AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        //<summary>
        // Makes instance constant.
        // After the method has been called the instance cannot be modified anymore and shows immutable semantics.
        //</summary>
        //<returns> The passed instance.</returns>
        public ExteriorOrientation AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        //<summary>
        // Creates a writable clone of this instance with all contents recursively copied.
        //</summary>
        //<returns>Clone that is writable.</returns>
        public ExteriorOrientation CreateWritableClone()
        {
            return new ExteriorOrientation(this);
        }
    }


    //<summary>
    //Metadata for <see cref="ExteriorOrientation" />.
    //</summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ExteriorOrientationMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IExteriorOrientation> EqualsBuilder;

        static ExteriorOrientationMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IExteriorOrientation>().Compile();
        }

        //<summary>
        //See <see cref="MetadataObject.Properties" />.
        //</summary>
        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return ExteriorOrientationMetadata.properties.Value; }
        }
        //<summary>
        //See <see cref="MetadataObject.DomType" />.
        //</summary>
        public override Type DomType { get { return typeof(ExteriorOrientation); } }
        //<summary>
        //See <see cref="MetadataObject.InterfaceType" />.
        //</summary>
        public override Type InterfaceType { get { return typeof(IExteriorOrientation); } }
        
        //<summary>
        //Check for equality with another object of the same type.
        //</summary>
        //<param name="a">The first object to compare.</param>
        //<param name="b">The other object to compare.</param>
        //<returns><c>true</c> when equal, <c>false</c> otherwise.</returns>
        public static Boolean AreEqual(IExteriorOrientation a, IExteriorOrientation b)
        {
            return ExteriorOrientationMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override Boolean AreInterfaceEqual(object a, object b)
        {
            return ExteriorOrientationMetadata.AreEqual(a as IExteriorOrientation, b as IExteriorOrientation);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();

            properties["PrincipalPoint"] = new PropertyMetadata<IExteriorOrientation, Vector3D>(
                name: "PrincipalPoint",
                measure: null as MeasureBase,
                checkedConstraints: CheckedConstraints<Vector3D>.Empty,
                enforcedConstraints: EnforcedConstraints<Vector3D>.Empty
                
            );
            
            properties["Phi"] = new PropertyMetadata<IExteriorOrientation, double>(
                name: "Phi",
                measure: new Angle(true),
                checkedConstraints: CheckedConstraints<double>.Empty,
                enforcedConstraints: EnforcedConstraints<double>.Empty
                
            );
            
            properties["Theta"] = new PropertyMetadata<IExteriorOrientation, double>(
                name: "Theta",
                measure: new Angle(true),
                checkedConstraints: CheckedConstraints<double>.Empty,
                enforcedConstraints: EnforcedConstraints<double>.Empty
                
            );
            
            properties["Kappa"] = new PropertyMetadata<IExteriorOrientation, double>(
                name: "Kappa",
                measure: new Angle(true),
                checkedConstraints: CheckedConstraints<double>.Empty,
                enforcedConstraints: EnforcedConstraints<double>.Empty
                
            );
            

            return properties;
        }
    }
}
