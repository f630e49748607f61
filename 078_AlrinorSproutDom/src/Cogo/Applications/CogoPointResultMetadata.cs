using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// Metadata for <see cref="ICogoPointResult"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class CogoPointResultMetadata : MetadataObject
    {
        static CogoPointResultMetadata()
        {
            var parameter = Expression.Parameter(typeof(ICogoPointResult));
            EqualsBuilder = new EqualsBuilder<ICogoPointResult>()
                .Include(Expression.Lambda<Func<ICogoPointResult, ITechnicalPoint>>(
                    Expression.Property(parameter, typeof(ICogoPointResult).GetMethod("get_TechnicalPoint")), parameter))
                .Compile();
        }

        readonly static Lazy<IDictionary<string, IPropertyMetadata>> properties
            = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(CogoPointResult); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ICogoPointResult); }
        }

        readonly static EqualsBuilder<ICogoPointResult> EqualsBuilder;

        public static bool AreEqual(ICogoPointResult a, ICogoPointResult b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
                return CogoResultMetadata.AreEqual(a, b);
            return false;
        }

        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as ICogoPointResult, b as ICogoPointResult);
        }
        
        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(ICogoResult) }))
            {
                { 
                    "TechnicalPoint",
                    new PropertyMetadata<ICogoPointResult, ITechnicalPoint>(
                        "TechnicalPoint",
                            null,
                            CheckedConstraints<ITechnicalPoint>.Empty,
                            EnforcedConstraints<ITechnicalPoint>.Empty,
                            false
                        )
                }
            };
        }
    }
}
