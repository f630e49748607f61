using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints
{
   /// <summary>
   /// Concrete implementation of IClipBoxConstraint that is marked as Serializable.
   /// </summary>
   [Serializable]
   [MetadataTypeAttribute(typeof(ClipBoxConstraintMetadata))]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class ClipBoxConstraint : Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipConstraint, IClipBoxConstraint, IEquatable<ClipBoxConstraint>
   {
       /// <summary>
       /// Initializes a new instance of <see cref="ClipBoxConstraint"/> type.
       /// </summary>
       public ClipBoxConstraint()
         : base()
       {
       }

       /// <summary>
       /// Initializes a new instance of <see cref="ClipBoxConstraint"/> type from other instance.
       /// </summary>
       /// <param name="other">The other instance from which to initialize with.</param>
       public ClipBoxConstraint(ClipBoxConstraint other)
       {
           CloneFrom(other);
       }

       /// <summary>
       /// Gets or sets the Height property value.
       /// </summary>
       public double Height
       {
           get
           {
               return height;
           }

           set
           {
               ThrowIfReadOnly();
               StrictlyPositiveConstraint<double>.ThrowIfNotSatisfied(value);
               height = value;
           }
       }
       /// <summary>
       /// Gets or sets the FirstPoint property value.
       /// </summary>
       public Alrinor.Sprout.Math.Vector3D FirstPoint
       {
           get
           {
               return firstPoint;
           }

           set
           {
               ThrowIfReadOnly();
               firstPoint = value;
           }
       }
       /// <summary>
       /// Gets or sets the SecondPoint property value.
       /// </summary>
       public Alrinor.Sprout.Math.Vector3D SecondPoint
       {
           get
           {
               return secondPoint;
           }

           set
           {
               ThrowIfReadOnly();
               secondPoint = value;
           }
       }
       /// <summary>
       /// Gets or sets the ThirdPoint property value.
       /// </summary>
       public Alrinor.Sprout.Math.Vector3D ThirdPoint
       {
           get
           {
               return thirdPoint;
           }

           set
           {
               ThrowIfReadOnly();
               thirdPoint = value;
           }
       }
       /// <summary>
       /// Implementation of the <see cref="IEquatable{ClipBoxConstraint}.Equals(ClipBoxConstraint)" /> method.
       /// </summary>
       /// <param name="other">The other instance to check against.</param>
       /// <returns><see langword="true" /> if the instances are equal, <see langword="false" /> otherwise.</returns>
       public bool Equals(ClipBoxConstraint other)
       {
           return base.Equals(other) && EqualsBuilder.AreEqual(this, other); 
       }
       /// <summary>
       /// Implementation of the <see cref="object.Equals(object)" /> method.
       /// </summary>
       /// <param name="obj">The other instance to check against.</param>
       /// <returns><see langword="true" /> if the instances are equal, <see langword="false" /> otherwise.</returns>
       public override bool Equals(Object obj)
       {
           return Equals(obj as ClipBoxConstraint);
       }
       /// <summary>
       /// Implementation of the <see cref="IEquatable{IClipBoxConstraint}.Equals(IClipBoxConstraint)" /> method.
       /// </summary>
       /// <param name="other">The other instance to check against.</param>
       /// <returns><see langword="true" /> if the instances are equal, <see langword="false" /> otherwise.</returns>
       public bool Equals(IClipBoxConstraint other)
       {
           return ClipBoxConstraintMetadata.AreEqual(this, other);
       }
       /// <inheritdoc />
       public override int GetHashCode()
       {
           return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
       }

       /// <inheritdoc />
       public new ClipBoxConstraint AsReadOnly()
       {
           MakeReadOnly();
           return this;
       }

       /// <inheritdoc />
       public new ClipBoxConstraint AsConstant()
       {
           MakeConstant();
           return this;
       }

       /// <inheritdoc />
       public new ClipBoxConstraint CreateWritableClone()
       {
           return new ClipBoxConstraint(this);
       }

       [DataMember(Name = "h")]
       private double height;
       [DataMember(Name = "f")]
       private Alrinor.Sprout.Math.Vector3D firstPoint;
       [DataMember(Name = "s")]
       private Alrinor.Sprout.Math.Vector3D secondPoint;
       [DataMember(Name = "t")]
       private Alrinor.Sprout.Math.Vector3D thirdPoint;
       private static EqualsBuilder<ClipBoxConstraint> EqualsBuilder = new EqualsBuilder<ClipBoxConstraint>().Include(x => x.Height).Include(x => x.FirstPoint).Include(x => x.SecondPoint).Include(x => x.ThirdPoint);
       private static HashCodeBuilder<ClipBoxConstraint> HashCodeBuilder = new HashCodeBuilder<ClipBoxConstraint>().Include(x => x.Height).Include(x => x.FirstPoint).Include(x => x.SecondPoint).Include(x => x.ThirdPoint);
   }

   [Serializable]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class ClipBoxConstraintMetadata : MetadataObject
   {
       /// <summary>
       /// Gets the collection of properties described by this metadata.
       /// </summary>
       public override IDictionary<string, IPropertyMetadata> Properties
       {
           get
           {
               return properties.Value;
           }
       }
       private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
       /// <summary>
       /// Collects all properties (including inherited and declared) and returns them.
       /// </summary>
       /// <returns>The collected properties.</returns>
       private static Dictionary<string, IPropertyMetadata> CreateProperties()
       {
           var p = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(ClipConstraintMetadata)));
           p.Add("Height", new PropertyMetadata<IClipBoxConstraint, double>("Height", null, new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new StrictlyPositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false));
           p.Add("FirstPoint", new PropertyMetadata<IClipBoxConstraint, Vector3D>("FirstPoint", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false));
           p.Add("SecondPoint", new PropertyMetadata<IClipBoxConstraint, Vector3D>("SecondPoint", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false));
           p.Add("ThirdPoint", new PropertyMetadata<IClipBoxConstraint, Vector3D>("ThirdPoint", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false));
           return p;
       }
       private static EqualsBuilder<IClipBoxConstraint> EqualsBuilder = new EqualsBuilder<IClipBoxConstraint>().Include(x => x.Height).Include(x => x.FirstPoint).Include(x => x.SecondPoint).Include(x => x.ThirdPoint).Compile();

       /// <summary>
       /// Initializes a new instance of <see cref="ClipBoxConstraintMetadata"/> type.
       /// </summary>
       public ClipBoxConstraintMetadata()
       {
       }

       /// <summary>
       /// Evaluates two instances of <see cref="IClipBoxConstraint"/> for equality based on all the properties metadata defined on this type.
       /// </summary>
       /// <param name="a">The first instance of <see cref="IClipBoxConstraint"/>.</param>
       /// <param name="b">The second instance of <see cref="IClipBoxConstraint"/>.</param>
       /// <returns><see langword="true"/> if the instances are equal, <see langword="false"/> otherwise.</returns>
       public static bool AreEqual(IClipBoxConstraint a, IClipBoxConstraint b)
       {
           return EqualsBuilder.AreInterfaceEqual(a, b) && ClipConstraintMetadata.AreEqual(a, b);
       }
       /// <inheritdoc />
       public override Boolean AreInterfaceEqual(object a, object b)
       {
           return AreEqual(a as IClipBoxConstraint, b as IClipBoxConstraint);
       }
       /// <summary>
       /// Gets the domain object type associated with this metadata.
       /// </summary>
       public override System.Type DomType
       {
           get
           {
               return typeof(ClipBoxConstraint);
           }
       }
       /// <summary>
       /// Gets the public interface that this object provides metadata for.
       /// </summary>
       public override System.Type InterfaceType
       {
           get
           {
               return typeof(IClipBoxConstraint);
           }
       }
   }
}
