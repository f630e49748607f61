namespace Alrinor.Sprout.Dom.Gnss
{
   using System;
   using System.CodeDom.Compiler;
   using System.Collections;
   using System.Collections.Generic;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Constraints;
   using Alrinor.Sprout.Model.Measures;
   using Alrinor.Sprout.Utility;

   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   [Serializable]
   public sealed class GpsEphemerisMetadata : MetadataObject
   {
      private static Lazy<IDictionary<string,IPropertyMetadata>> properties = new Lazy<IDictionary<string,IPropertyMetadata>>(new Func<IDictionary<string,IPropertyMetadata>>(CreateProperties));
      private static EqualsBuilder<IGpsEphemeris> EqualsBuilder = (EqualsBuilder<IGpsEphemeris>) new EqualsBuilder<IGpsEphemeris>().Include<ushort>((x => x.Health)).Include<ushort>((x => x.IODC)).Include<ushort>((x => x.AsFlag)).Include<ushort>((x => x.AlertFlag)).Include<ushort>((x => x.SvConfig)).Include<ushort>((x => x.L2Code)).Include<ushort>((x => x.L2PCode)).Include<ushort>((x => x.Urai)).Include<double>((x => x.Tgd)).Include<uint>((x => x.Toc)).Compile();

      public override IDictionary<string,IPropertyMetadata> Properties
      {
         get
         {
            return GpsEphemerisMetadata.properties.Value;
         }
      }

      public override Type DomType
      {
         get
         {
            return typeof (GpsEphemeris);
         }
      }

      public override Type InterfaceType
      {
         get
         {
            return typeof (IGpsEphemeris);
         }
      }

      public static bool AreEqual(IGpsEphemeris a, IGpsEphemeris b)
      {
         if (GpsEphemerisMetadata.EqualsBuilder.AreInterfaceEqual((object) a, (object) b))
            return GNSSEphemerisMetadata.AreEqual(a, b);
         else
            return false;
      }

      public override bool AreInterfaceEqual(object a, object b)
      {
         return GpsEphemerisMetadata.AreEqual(a as IGpsEphemeris, b as IGpsEphemeris);
      }

      private static Dictionary<string,IPropertyMetadata> CreateProperties()
      {
         return new Dictionary<string,IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof (IGNSSEphemeris)))
         {
            {
               "Health",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("Health", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "IODC",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("IODC", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "AsFlag",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("AsFlag", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "AlertFlag",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("AlertFlag", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "SvConfig",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("SvConfig", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "L2Code",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("L2Code", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "L2PCode",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("L2PCode", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "Urai",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, ushort>("Urai", (MeasureBase) null, (ICheckedConstraints<ushort>) CheckedConstraints<ushort>.Empty, (IEnforcedConstraints<ushort>) EnforcedConstraints<ushort>.Empty, false)
            },
            {
               "Tgd",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, double>("Tgd", (MeasureBase) null, (ICheckedConstraints<double>) CheckedConstraints<double>.Empty, (IEnforcedConstraints<double>) EnforcedConstraints<double>.Empty, false)
            },
            {
               "Toc",
               (IPropertyMetadata) new PropertyMetadata<IGpsEphemeris, uint>("Toc", (MeasureBase) null, (ICheckedConstraints<uint>) CheckedConstraints<uint>.Empty, (IEnforcedConstraints<uint>) EnforcedConstraints<uint>.Empty, false)
            }
         };
      }
   }
}
