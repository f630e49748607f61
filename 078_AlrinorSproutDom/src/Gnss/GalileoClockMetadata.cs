#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Gnss
{
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Constraints;
   using Alrinor.Sprout.Model.Measures;
   using Alrinor.Sprout.Utility;
   using System;
   using System.Collections.Generic;

   /// <summary>
   /// Metadata of Galileo Clock Products Information
   /// </summary>
   [Serializable]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
   public sealed class GalileoClockMetadata : MetadataObject
   {
      public override IDictionary<string,IPropertyMetadata> Properties { get { return properties.Value; } }
      private static readonly Lazy<IDictionary<string,IPropertyMetadata>> properties = new Lazy<IDictionary<string,IPropertyMetadata>>( CreateProperties );
      
      public override Type DomType { get { return typeof(GalileoClock); } }
      
      public override Type InterfaceType { get { return typeof(IGalileoClock); } }
      
      private static readonly EqualsBuilder<Dom.Gnss.IGalileoClock> EqualsBuilder = new EqualsBuilder<Dom.Gnss.IGalileoClock>()
         .Include( a => a.WN )
         .Include( a => a.Tow )
         .Include( a => a.A0 )
         .Include( a => a.A1 )
         .Include( a => a.DeltaTls )
         .Include( a => a.WNt )
         .Include( a => a.Tot )
         .Include( a => a.WNlsf )
         .Include( a => a.DN )
         .Include( a => a.DeltaTlsf )
         .Include( a => a.A0G )
         .Include( a => a.A1G )
         .Include( a => a.WN0G )
         .Include( a => a.T0G )
         .Compile();
      
      public static bool AreEqual( Dom.Gnss.IGalileoClock a, Dom.Gnss.IGalileoClock b )
      {
         return EqualsBuilder.AreInterfaceEqual(a, b);
      }
      
      public override bool AreInterfaceEqual( object a, object b )
      {
         return AreEqual(a as Dom.Gnss.IGalileoClock, b as Dom.Gnss.IGalileoClock);
      }
      
      private static Dictionary<string,IPropertyMetadata> CreateProperties()
      {
         return new Dictionary<string,IPropertyMetadata>()
         {
            { nameof(IGalileoClock.WN), new PropertyMetadata<Dom.Gnss.IGalileoClock,ushort>(nameof(IGalileoClock.WN), null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
            { nameof(IGalileoClock.Tow), new PropertyMetadata<Dom.Gnss.IGalileoClock,uint>(nameof(IGalileoClock.Tow), null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGalileoClock.A0), new PropertyMetadata<Dom.Gnss.IGalileoClock,double>(nameof(IGalileoClock.A0), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGalileoClock.A1), new PropertyMetadata<Dom.Gnss.IGalileoClock,double>(nameof(IGalileoClock.A1), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGalileoClock.DeltaTls), new PropertyMetadata<Dom.Gnss.IGalileoClock,sbyte>(nameof(IGalileoClock.DeltaTls), null, CheckedConstraints<sbyte>.Empty, EnforcedConstraints<sbyte>.Empty, false) },
            { nameof(IGalileoClock.WNt), new PropertyMetadata<Dom.Gnss.IGalileoClock,ushort>(nameof(IGalileoClock.WNt), null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
            { nameof(IGalileoClock.Tot), new PropertyMetadata<Dom.Gnss.IGalileoClock,uint>(nameof(IGalileoClock.Tot), null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGalileoClock.WNlsf), new PropertyMetadata<Dom.Gnss.IGalileoClock,ushort>(nameof(IGalileoClock.WNlsf), null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
            { nameof(IGalileoClock.DN), new PropertyMetadata<Dom.Gnss.IGalileoClock,uint>(nameof(IGalileoClock.DN), null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGalileoClock.DeltaTlsf), new PropertyMetadata<Dom.Gnss.IGalileoClock,sbyte>(nameof(IGalileoClock.DeltaTlsf), null, CheckedConstraints<sbyte>.Empty, EnforcedConstraints<sbyte>.Empty, false) },
            { nameof(IGalileoClock.A0G), new PropertyMetadata<Dom.Gnss.IGalileoClock,double>(nameof(IGalileoClock.A0G), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGalileoClock.A1G), new PropertyMetadata<Dom.Gnss.IGalileoClock,double>(nameof(IGalileoClock.A1G), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGalileoClock.WN0G), new PropertyMetadata<Dom.Gnss.IGalileoClock,ushort>(nameof(IGalileoClock.WN0G), null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
            { nameof(IGalileoClock.T0G), new PropertyMetadata<Dom.Gnss.IGalileoClock,uint>(nameof(IGalileoClock.T0G), null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) }
         };
      }
   }
}
#pragma warning restore 1591
