namespace Alrinor.Sprout.Dom.Persistence.Settings
{
   using System;
   using System.Collections.Generic;
   using System.CodeDom.Compiler;
   using System.Linq.Expressions;
   using System.Windows.Markup;
   using System.Xml.Serialization;

   using System.Diagnostics.CodeAnalysis;
   
   using Alrinor.Sprout.Model.Constraints;
   using Alrinor.Sprout.Model.Factories;
   using Alrinor.Sprout.Model.Measures;
   using Alrinor.Sprout.Model.Structures;
   using Alrinor.Sprout.Utility;
   using Alrinor.Sprout.Utility.Structures;
   using Alrinor.Sprout.Dom.Persistence.Settings.Events;
   
   /// <summary>
   /// This is the metadata information for the associated class.
   /// </summary>
   [SerializableAttribute]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class GNSSAntennaManagerSettingsMetadata : Alrinor.Sprout.Model.MetadataObject
   {
      private static Lazy<IDictionary<String, Alrinor.Sprout.Model.IPropertyMetadata>> properties = new Lazy<IDictionary<String, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
      
      private static EqualsBuilder<IGNSSAntennaManagerSettings> EqualsBuilder { get; set; }
      
      /// <summary>
      /// This gets the dictionary of property metadata information.
      /// </summary>
      /// <remarks>This value will never be null.  If empty, there are no properties available.</remarks>
      public override IDictionary<String, Alrinor.Sprout.Model.IPropertyMetadata> Properties
      {
         get
         {
            return properties.Value;
         }
      }
      /// <summary>
      /// This gets the type of the default DOM associated with this metadata class.
      /// </summary>
      /// <remarks>This only applies to SingleRelationship or MultiRelationship property metadata.</remarks>
      public override Type DomType
      {
         get
         {
            return typeof(GNSSAntennaManagerSettings);
         }
      }
      /// <summary>
      /// This gets the type of the associated interface for this metadata class.
      /// </summary>
      /// <remarks>This only applies to SingleRelationship or MultiRelationship property metadata.</remarks>
      public override Type InterfaceType
      {
         get
         {
            return typeof(IGNSSAntennaManagerSettings);
         }
      }
      
       /// <summary>
      /// This is the operator for IsValueEqual for the fields and child objects.
      /// </summary>
      /// <param name="a">The IGNSSAntennaManagerSettings to test.</param>
      /// <param name="b">The IGNSSAntennaManagerSettings to test.</param>
      /// <returns>This returns true when IGNSSAntennaManagerSettings a is value equal to IGNSSAntennaManagerSettings b.</returns>
      public static bool AreEqual(IGNSSAntennaManagerSettings a, IGNSSAntennaManagerSettings b)
      {
         return EqualsBuilder.AreInterfaceEqual(a, b);
      }
      
      /// <summary>
      /// This method tests if interfaces a and b are value equal.
      /// </summary>
      /// <param name="a">The interfaces to test, can be null.</param>
      /// <param name="b">The interfaces to test, can be null.</param>
      /// <returns>This returns true if the underlying values are equal.</returns>
      public override Boolean AreInterfaceEqual(Object a, Object b)
      {
         return GNSSAntennaManagerSettingsMetadata.AreEqual(a as IGNSSAntennaManagerSettings, b as IGNSSAntennaManagerSettings);
      }
      
      private static Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
      {
         var result = new Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>();
         result.Add("UnitSettings", new Alrinor.Sprout.Model.PropertyMetadata<IGNSSAntennaManagerSettings,IUnitSettings>("UnitSettings", (MeasureBase)null, new CheckedConstraints<IUnitSettings>(new ICheckableConstraint<IUnitSettings>[] {new NotNullConstraint()}), EnforcedConstraints<IUnitSettings>.Empty, false));
         return result;
      }
   }
}
