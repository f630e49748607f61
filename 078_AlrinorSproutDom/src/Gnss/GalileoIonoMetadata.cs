namespace Alrinor.Sprout.Dom.Gnss
{
   using System;
   using System.Collections.Generic;
   using System.Linq.Expressions;
   using System.Reflection;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Constraints;
   using Alrinor.Sprout.Utility;
   [System.Serializable]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class GalileoIonoMetadata : Alrinor.Sprout.Model.MetadataObject
   {
      private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
      private static Alrinor.Sprout.Utility.EqualsBuilder<IGalileoIono> EqualsBuilder;
      static GalileoIonoMetadata()
      {
         Alrinor.Sprout.Utility.EqualsBuilder<IGalileoIono> builder;
         ParameterExpression parameter;
         properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
         builder = new Alrinor.Sprout.Utility.EqualsBuilder<IGalileoIono>();
         parameter = Expression.Parameter(typeof(IGalileoIono), "a");
         builder = builder.Include(Expression.Lambda<System.Func<IGalileoIono, ushort>>(Expression.Property(parameter, typeof(IGalileoIono).GetMethod("get_WN", new System.Type[] { })), new ParameterExpression[] { parameter }));
         parameter = Expression.Parameter(typeof(IGalileoIono), "a");
         builder = builder.Include(Expression.Lambda<System.Func<IGalileoIono, uint>>(Expression.Property(parameter, typeof(IGalileoIono).GetMethod("get_Tow", new System.Type[] { })), new ParameterExpression[] { parameter }));
         parameter = Expression.Parameter(typeof(IGalileoIono), "a");
         builder = builder.Include(Expression.Lambda<System.Func<IGalileoIono, double>>(Expression.Property(parameter, typeof(IGalileoIono).GetMethod("get_Ai0", new System.Type[] { })), new ParameterExpression[] { parameter }));
         parameter = Expression.Parameter(typeof(IGalileoIono), "a");
         builder = builder.Include(Expression.Lambda<System.Func<IGalileoIono, double>>(Expression.Property(parameter, typeof(IGalileoIono).GetMethod("get_Ai1", new System.Type[] { })), new ParameterExpression[] { parameter }));
         parameter = Expression.Parameter(typeof(IGalileoIono), "a");
         builder = builder.Include(Expression.Lambda<System.Func<IGalileoIono, double>>(Expression.Property(parameter, typeof(IGalileoIono).GetMethod("get_Ai2", new System.Type[] { })), new ParameterExpression[] { parameter }));
         parameter = Expression.Parameter(typeof(IGalileoIono), "a");
         EqualsBuilder = builder.Include(Expression.Lambda<System.Func<IGalileoIono, byte>>(Expression.Property(parameter, typeof(IGalileoIono).GetMethod("get_SF", new System.Type[] { })), new ParameterExpression[] { parameter })).Compile();
      }
      public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
      {
         get
         {
            return properties.Value;
         }
      }
      public override System.Type DomType
      {
         get
         {
            return typeof(Alrinor.Sprout.Dom.Gnss.GalileoIono);
         }
      }
      public override System.Type InterfaceType
      {
         get
         {
            return typeof(Alrinor.Sprout.Dom.Gnss.IGalileoIono);
         }
      }
      public static bool AreEqual(IGalileoIono a, IGalileoIono b)
      {
         return EqualsBuilder.AreInterfaceEqual(a, b);
      }
      public override bool AreInterfaceEqual(object a, object b)
      {
         return AreEqual(a as IGalileoIono, b as IGalileoIono);
      }
      private static System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
      {
         return new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>()
         {
            {
               "WN", 
               new PropertyMetadata<IGalileoIono, ushort>
               (
                  "WN",
                  null,
                  CheckedConstraints<ushort>.Empty,
                  EnforcedConstraints<ushort>.Empty,
                  false
               )
            }, 
            {
               "Tow", 
               new PropertyMetadata<IGalileoIono, uint>
               (
                  "Tow",
                  null,
                  CheckedConstraints<uint>.Empty,
                  EnforcedConstraints<uint>.Empty,
                  false
               )
            }, 
            {
               "Ai0", 
               new PropertyMetadata<IGalileoIono, double>
               (
                  "Ai0",
                  null,
                  CheckedConstraints<double>.Empty,
                  EnforcedConstraints<double>.Empty,
                  false
               )
            }, 
            {
               "Ai1", 
               new PropertyMetadata<IGalileoIono, double>
               (
                  "Ai1",
                  null,
                  CheckedConstraints<double>.Empty,
                  EnforcedConstraints<double>.Empty,
                  false
               )
            }, 
            {
               "Ai2", 
               new PropertyMetadata<IGalileoIono, double>
               (
                  "Ai2",
                  null,
                  CheckedConstraints<double>.Empty,
                  EnforcedConstraints<double>.Empty,
                  false
               )
            }, 
            {
               "SF", 
               new PropertyMetadata<IGalileoIono, byte>
               (
                  "SF",
                  null,
                  CheckedConstraints<byte>.Empty,
                  EnforcedConstraints<byte>.Empty,
                  false
               )
            }, 
         };
      }
   }
}
