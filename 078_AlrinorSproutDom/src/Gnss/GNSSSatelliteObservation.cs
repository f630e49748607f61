#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Gnss
{
   using System;

   /// <summary>
   /// GNSSSatelliteObservation
   /// </summary>
   [Serializable]
   [Alrinor.Sprout.Model.MetadataType(typeof(GNSSSatelliteObservationMetadata))]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class GNSSSatelliteObservation : Alrinor.Sprout.Model.DomainObject, IGNSSSatelliteObservation, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<IGNSSSatelliteObservation>, IEquatable<GNSSSatelliteObservation>
   {
      private static readonly Alrinor.Sprout.Utility.EqualsBuilder<GNSSSatelliteObservation> EqualsBuilder;
      private static readonly Alrinor.Sprout.Utility.HashCodeBuilder<GNSSSatelliteObservation> HashCodeBuilder;

      [System.Runtime.Serialization.DataMember(Name = "i")]
      private GNSSSatelliteId satelliteId;
      [System.Runtime.Serialization.DataMember(Name = "iod")]
      private uint iOD;
      [System.Runtime.Serialization.DataMember(Name = "O")]
      private System.Collections.Generic.List<IGNSSFrequencyObservation> frequencyObservation;

      /// <summary>
      /// Creates a new initialized instance of <see cref="GNSSSatelliteObservation"/>.
      /// </summary>
      public GNSSSatelliteObservation()
      {
      }

      /// <summary>
      /// Copy constructor.
      /// </summary>
      /// <param name="other">
      /// The instance to clone.
      /// </param>
      public GNSSSatelliteObservation(GNSSSatelliteObservation other)
      {
         // manual code section: copy-ctor
this.CloneFrom(other);

         // manual code end
      }

      /// <summary>
      /// Indicates the satellite ID.
      /// </summary>
      /// <remarks>
      /// CO_5310025, 3.28
      /// </remarks>
      public GNSSSatelliteId SatelliteId
      {
         get { return this.satelliteId; }
         set
         {
            this.ThrowIfReadOnly();
            this.satelliteId = value;
         }
      }

      /// <summary>
      /// IOD (Issue Of Data)
      /// </summary>
      public uint IOD
      {
         get { return this.iOD; }
         set
         {
            this.ThrowIfReadOnly();
            this.iOD = value;
         }
      }

      /// <summary>
      /// Frequency Observations for satellite
      /// </summary>
      public System.Collections.Generic.List<IGNSSFrequencyObservation> FrequencyObservation
      {
         get { return this.frequencyObservation; }
         set
         {
            this.ThrowIfReadOnly();
            this.frequencyObservation = value;
         }
      }

      /// <summary>
      /// Tests this object for equality with another, whereas the other's type might be more derived form this object's type.
      /// </summary>
      /// <param name="other">
      /// The instance to test.
      /// </param>
      /// <returns>
      /// <c>true</c>, if all properties in the objects are equal.
      /// </returns>
      public bool Equals(GNSSSatelliteObservation other)
      {
         return 
           other != null &&
           other.GetType() == this.GetType() &&
           
            EqualsBuilder.AreEqual(this, other);
      }

      /// <summary>
      /// Tests this object for equality with another, whereas the other's type might be more derived form this object's type.
      /// </summary>
      /// <param name="obj">
      /// The instance to test.
      /// </param>
      /// <returns>
      /// <c>true</c>, if all properties in the objects are equal.
      /// </returns>
      public override bool Equals(object obj)
      {
         return this.Equals(obj as GNSSSatelliteObservation);
      }

      /// <summary>
      /// Tests this object for equality with another, whereas the other's type might be more derived form this object's type.
      /// </summary>
      /// <param name="other">
      /// The instance to test.
      /// </param>
      /// <returns>
      /// <c>true</c>, if all properties in the objects are equal.
      /// </returns>
      public bool Equals(IGNSSSatelliteObservation other)
      {
         return GNSSSatelliteObservationMetadata.AreEqual(this, other);
      }

      /// <summary>
      /// Computes a hash code for this instance based on its current property values.
      /// </summary>
      /// <returns>
      /// A hash code for this instance.
      /// </returns>
      public override int GetHashCode()
      {
         return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
      }

      /// <summary>
      /// Makes this instance read-only and returns it.
      /// </summary>
      /// <returns>
      /// This instance.
      /// </returns>
      public GNSSSatelliteObservation AsReadOnly()
      {
         this.MakeReadOnly();
         return this;
      }

      public GNSSSatelliteObservation AsConstant()
      {
         this.MakeConstant();
         return this;
      }

      public GNSSSatelliteObservation CreateWritableClone()
      {
         return new GNSSSatelliteObservation(this);
      }

      static GNSSSatelliteObservation()
      {
         EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<GNSSSatelliteObservation>()
                           .Include(o => o.SatelliteId)
                           .Include(o => o.IOD)
                           .Include(o => o.FrequencyObservation)
                           .Compile();

         HashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<GNSSSatelliteObservation>()
                             .Include(o => o.SatelliteId)
                             .Include(o => o.IOD)
                             .Include(o => o.FrequencyObservation)
                             .Compile();
      }
   }

   [Serializable]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class GNSSSatelliteObservationMetadata : Alrinor.Sprout.Model.MetadataObject
   {
      private static readonly System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
      private static readonly Alrinor.Sprout.Utility.EqualsBuilder<IGNSSSatelliteObservation> EqualsBuilder;

      static GNSSSatelliteObservationMetadata()
      {
         properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
         EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IGNSSSatelliteObservation>()
                           .Include(o => o.SatelliteId)
                           .Include(o => o.IOD)
                           .Include(o => o.FrequencyObservation)
                           .Compile();
      }

      /// <summary>
      /// The metadata table of the features of the type indexed by the property name.
      /// </summary>
      public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
      {
         get { return properties.Value; }
      }

      public override Type DomType
      {
         get { return typeof(GNSSSatelliteObservation); }
      }

      public override Type InterfaceType
      {
         get { return typeof(IGNSSSatelliteObservation); }
      }

      /// <summary>
      /// Compares two <see cref="IGNSSSatelliteObservation"/> instances for equality.
      /// </summary>
      /// <param name="a">
      /// The left instance.
      /// </param>
      /// <param name="b">
      /// The right instance.
      /// </param>
      /// <returns>
      /// True if all properties of <paramref name="a"/> and <paramref name="b"/> have same values.
      /// </returns>
      public static bool AreEqual(IGNSSSatelliteObservation a, IGNSSSatelliteObservation b)
      {
         return EqualsBuilder.AreInterfaceEqual(a, b);
      }

      /// <summary>
      /// Compares two <see cref="IGNSSSatelliteObservation"/> instances for equality.
      /// </summary>
      /// <param name="a">
      /// The left instance.
      /// </param>
      /// <param name="b">
      /// The right instance.
      /// </param>
      /// <returns>
      /// True if all properties of <paramref name="a"/> and <paramref name="b"/> have same values.
      /// </returns>
      public override bool AreInterfaceEqual(object a, object b)
      {
         return GNSSSatelliteObservationMetadata.AreEqual(a as IGNSSSatelliteObservation, b as IGNSSSatelliteObservation);
      }

      /// <summary>
      /// Creates initialized dictionary associating property names with their respective metadata.
      /// </summary>
      /// <returns>
      /// The dictionary.
      /// </returns>
      private static System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
      {
         return new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>()
         {
            { "SatelliteId", new Alrinor.Sprout.Model.PropertyMetadata<IGNSSSatelliteObservation, GNSSSatelliteId>("SatelliteId", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<GNSSSatelliteId>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<GNSSSatelliteId>.Empty, false) },
            { "IOD", new Alrinor.Sprout.Model.PropertyMetadata<IGNSSSatelliteObservation, uint>("IOD", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<uint>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<uint>.Empty, false) },
            { "FrequencyObservation", new Alrinor.Sprout.Model.PropertyMetadata<IGNSSSatelliteObservation, System.Collections.Generic.List<IGNSSFrequencyObservation>>("FrequencyObservation", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.List<IGNSSFrequencyObservation>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.List<IGNSSFrequencyObservation>>.Empty, false) },
         };
      }
   }
}

#pragma warning restore 1591
