namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
 using System.CodeDom.Compiler;
 using System;
 [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
 public sealed class TransverseMercatorSRSMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override IDictionary<string, IPropertyMetadata> Properties
        { 
          get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(TransverseMercatorSRS); }
        }
    
        public override Type InterfaceType
        {
            get { return typeof(ITransverseMercatorSRS); }
        }        
        private readonly static EqualsBuilder<ITransverseMercatorSRS> EqualsBuilder;

        public static bool AreEqual(ITransverseMercatorSRS a, ITransverseMercatorSRS b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
    
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITransverseMercatorSRS, b as ITransverseMercatorSRS);
        }   

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
                {
                    {"FalseE", new PropertyMetadata<ITransverseMercatorSRS, Double>("FalseE", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)},
                    {"FalseN", new PropertyMetadata<ITransverseMercatorSRS, Double>("FalseN", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)},
                    {"Phi0", new PropertyMetadata<ITransverseMercatorSRS, Double>("Phi0", new Latitude(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)},
                    {"Lambda0", new PropertyMetadata<ITransverseMercatorSRS, Double>("Lambda0", new Longitude(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)},
                    {"Scale", new PropertyMetadata<ITransverseMercatorSRS, Double>("Scale", new Scale(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)},
                    {"ZoneWidth", new PropertyMetadata<ITransverseMercatorSRS, Double>("ZoneWidth", new Angle(true), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)},
                    {"ShiftRotateScale", new PropertyMetadata<ITransverseMercatorSRS, IHelmert2D>("ShiftRotateScale", null, CheckedConstraints<IHelmert2D>.Empty, EnforcedConstraints<IHelmert2D>.Empty, false)}
                    
                };
        }    
        static TransverseMercatorSRSMetadata()
        {
            var eb = new EqualsBuilder<ITransverseMercatorSRS>(); 
            ParameterExpression aExp;
            aExp = Expression.Parameter(typeof (ITransverseMercatorSRS));
            eb = eb.IncludeWithPrecision(Expression.Lambda<Func<ITransverseMercatorSRS, Double>>(Expression.Property(aExp, typeof (ITransverseMercatorSRS).GetMethod("get_FalseE", new Type[]{})), new ParameterExpression[]{aExp}), 12);  
            aExp = Expression.Parameter(typeof (ITransverseMercatorSRS));
            eb = eb.IncludeWithPrecision(Expression.Lambda<Func<ITransverseMercatorSRS, Double>>(Expression.Property(aExp, typeof (ITransverseMercatorSRS).GetMethod("get_FalseN", new Type[]{})), new ParameterExpression[]{aExp}), 12);  
            aExp = Expression.Parameter(typeof (ITransverseMercatorSRS));
            eb = eb.Include(Expression.Lambda<Func<ITransverseMercatorSRS, Double>>(Expression.Property(aExp, typeof (ITransverseMercatorSRS).GetMethod("get_Phi0", new Type[]{})), new ParameterExpression[]{aExp}));  
            aExp = Expression.Parameter(typeof (ITransverseMercatorSRS));
            eb = eb.Include(Expression.Lambda<Func<ITransverseMercatorSRS, Double>>(Expression.Property(aExp, typeof (ITransverseMercatorSRS).GetMethod("get_Lambda0", new Type[]{})), new ParameterExpression[]{aExp}));  
            aExp = Expression.Parameter(typeof (ITransverseMercatorSRS));
            eb = eb.IncludeWithPrecision(Expression.Lambda<Func<ITransverseMercatorSRS, Double>>(Expression.Property(aExp, typeof (ITransverseMercatorSRS).GetMethod("get_Scale", new Type[]{})), new ParameterExpression[]{aExp}), 12);  
            aExp = Expression.Parameter(typeof (ITransverseMercatorSRS));
            eb = eb.Include(Expression.Lambda<Func<ITransverseMercatorSRS, Double>>(Expression.Property(aExp, typeof (ITransverseMercatorSRS).GetMethod("get_ZoneWidth", new Type[]{})), new ParameterExpression[]{aExp}));  
            aExp = Expression.Parameter(typeof (ITransverseMercatorSRS));
            eb = eb.Include(Expression.Lambda<Func<ITransverseMercatorSRS, IHelmert2D>>(Expression.Property(aExp, typeof (ITransverseMercatorSRS).GetMethod("get_ShiftRotateScale", new Type[]{})), new ParameterExpression[]{aExp}));  
            EqualsBuilder = eb.Compile();    
        }
    }
}
