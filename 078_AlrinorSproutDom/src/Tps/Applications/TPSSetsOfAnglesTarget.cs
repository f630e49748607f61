#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Tps.Applications
{
   using System;
   using System.Linq;
   using System.Collections;
   using System.Collections.Generic;
   using System.CodeDom.Compiler;
   using System.Diagnostics.CodeAnalysis;
   using System.Runtime.Serialization;
   
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Dom.Tps;
   using Alrinor.Sprout.Utility;
   using Alrinor.Sprout.Geometry;
   
   /// <summary>
   /// Represents the Sets Of Angles Target.
   /// </summary>
   [Model.MetadataType(typeof(TPSSetsOfAnglesTargetMetadata))]
   [System.Serializable]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class TPSSetsOfAnglesTarget : Model.DomainObject, ITPSSetsOfAnglesTarget, Model.IMetadataProvider, System.IEquatable<ITPSSetsOfAnglesTarget>, System.IEquatable<TPSSetsOfAnglesTarget>
   {
      /// <summary>
      /// Initializes a new instance of the class.
      /// </summary>
      public TPSSetsOfAnglesTarget()
      {
         this.observations = new List<ITPSSetsOfAnglesObservation>();
      }
      
      /// <summary>
      /// Initializes a new instance of the and copies the properties from the other class.
      /// </summary>
      public TPSSetsOfAnglesTarget(TPSSetsOfAnglesTarget other)
      {
         this.observations = new List<ITPSSetsOfAnglesObservation>();
         this.CloneFrom(other);
      }
          
      /// <summary>
      /// Determines if the Sets Of Angles Target is active or not.
      /// </summary>
      [DataMember(Name="a")]        
      private bool isActive;
      public bool IsActive
      {
         get
         {
            return this.isActive;
         }
               
         set
         {
            this.ThrowIfReadOnly();
            this.isActive = value;
         }
      }
          
      /// <summary>
      /// A list of Sets Of Angles Observations.
      /// </summary>
      [DataMember(Name="O")]        
      private List<ITPSSetsOfAnglesObservation> observations;
      public List<ITPSSetsOfAnglesObservation> Observations
      {
         get
         {
            return this.observations;
         }
               
         private set
         {
            this.ThrowIfReadOnly();
            this.observations = value;
         }
      }
          
      /// <summary>
      /// The Reduced measurement.
      /// </summary>
      [DataMember(Name="R")]        
      private ITPSReducedMeasurement reduced;
      public ITPSReducedMeasurement Reduced
      {
         get
         {
            return this.reduced;
         }
               
         set
         {
            this.ThrowIfReadOnly();
            this.reduced = value;
         }
      }
      
      public bool Equals(TPSSetsOfAnglesTarget other)
      {
         if ((object)other != null && other.GetType() == this.GetType())
         {
            return EqualsBuilder.AreEqual(this, other);
         }
         
         return false;
      }
         
      public override bool Equals(object obj)
      {
         return this.Equals(obj as TPSSetsOfAnglesTarget);
      }
      
      public bool Equals(ITPSSetsOfAnglesTarget other)
      {
         return TPSSetsOfAnglesTargetMetadata.AreEqual(this, other);
      }
         
      public override int GetHashCode()
      {
         return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
      }
                  
      /// <summary>Returns the readonly instance of this.</summary>
      public TPSSetsOfAnglesTarget AsReadOnly()
      {
         this.MakeReadOnly();
         return this;
      }
      
      /// <summary>Returns the constant instance of this.</summary>
      public TPSSetsOfAnglesTarget AsConstant()
      {
         this.MakeConstant();
         return this;
      }
      
      /// <summary>Makes a read/write clone of the instance.</summary>
      public TPSSetsOfAnglesTarget CreateWritableClone()
      {
         return new TPSSetsOfAnglesTarget(this);
      }
      
      /// <summary>Equality builder.</summary>
      private static EqualsBuilder<TPSSetsOfAnglesTarget> EqualsBuilder = new EqualsBuilder<TPSSetsOfAnglesTarget>().
             Include(gen_o => gen_o.IsActive).
             Include(gen_o => gen_o.Reduced).
             Compile();

      /// <summary>Hash code builder.</summary>
      private static HashCodeBuilder<TPSSetsOfAnglesTarget> HashCodeBuilder = new HashCodeBuilder<TPSSetsOfAnglesTarget>().
             Include(gen_o => gen_o.IsActive).
             Include(gen_o => gen_o.Reduced).
             Compile();
   }
}

namespace Alrinor.Sprout.Dom.Tps.Applications
{
   using System;
   using System.Linq;
   using System.Collections.Generic;
   using System.CodeDom.Compiler;
   using System.Diagnostics.CodeAnalysis;

   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Constraints;
   using Alrinor.Sprout.Model.Measures;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Dom.Tps;
   using Alrinor.Sprout.Utility;
   using Alrinor.Sprout.Geometry;

   /// <summary>
   /// Provides access to metadata for the Sets Of Angles Target object.
   /// </summary>
   [System.Serializable]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class TPSSetsOfAnglesTargetMetadata : MetadataObject
   {
      /// <summary>
      /// Initializes the metadata for this object.
      /// </summary>
      static TPSSetsOfAnglesTargetMetadata()
      {
         TPSSetsOfAnglesTargetMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      }

      /// <summary>
      /// Gets an enumerator over the property metadata of this metadata object.
      /// </summary>
      public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties
      {
         get
         {
            return TPSSetsOfAnglesTargetMetadata.properties.Value;
         }
      }

      /// <summary>
      /// Gets the <see cref="Type" /> of the DOM object this metadata refers to.
      /// </summary>
      public override System.Type DomType
      {
         get
         {
            return typeof(TPSSetsOfAnglesTarget);
         }
      }

      /// <summary>
      /// Gets the <see cref="Type" /> of the interface of the DOM object this metadata refers to.
      /// </summary>
      public override System.Type InterfaceType
      {
         get
         {
            return typeof(ITPSSetsOfAnglesTarget);
         }
      }

      /// <summary>
      /// Compares the given objects.
      /// </summary>
      public static bool AreEqual(ITPSSetsOfAnglesTarget a, ITPSSetsOfAnglesTarget b)
      {
         return EqualsBuilder.AreInterfaceEqual(a, b);
      }

      /// <summary>
      /// Compares the interface of the given objects.
      /// </summary>
      public override bool AreInterfaceEqual(object a, object b)
      {
         return AreEqual(a as ITPSSetsOfAnglesTarget, b as ITPSSetsOfAnglesTarget);
      }

      /// <summary>
      /// Creates the 'name-to-property-metadata' mapping for the properties in this metadata object.
      /// </summary>
      private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
      {
         return new System.Collections.Generic.Dictionary<string, IPropertyMetadata>
         {
            { "IsActive", new PropertyMetadata<ITPSSetsOfAnglesTarget, bool>("IsActive", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
            { "Observations", new PropertyMetadata<ITPSSetsOfAnglesTarget, System.Collections.Generic.List<ITPSSetsOfAnglesObservation>>("Observations", null, CheckedConstraints<System.Collections.Generic.List<ITPSSetsOfAnglesObservation>>.Empty, EnforcedConstraints<System.Collections.Generic.List<ITPSSetsOfAnglesObservation>>.Empty, false) },
            { "Reduced", new PropertyMetadata<ITPSSetsOfAnglesTarget, ITPSReducedMeasurement>("Reduced", null, CheckedConstraints<ITPSReducedMeasurement>.Empty, EnforcedConstraints<ITPSReducedMeasurement>.Empty, false) },
         };
      }

      /// <summary>
      /// Backing property to expose a mapping from property name to property metadata for this metadata object.
      /// </summary>
      private static Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties;
      
      /// <summary>Equality builder.</summary>
      private static EqualsBuilder<ITPSSetsOfAnglesTarget> EqualsBuilder = new EqualsBuilder<ITPSSetsOfAnglesTarget>().
             Include(gen_o => gen_o.IsActive).
             Include(gen_o => gen_o.Reduced).
             Compile();

      /// <summary>Backing field for the singleton instance of the Metadata object.</summary>
      internal static TPSSetsOfAnglesTargetMetadata instance;
   }
}
#pragma warning restore 1591
