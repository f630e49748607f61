using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Bim
{
    /// <summary>
    /// Metadata for <see cref="IIfcRoot"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class IfcRootMetadata : MetadataObject
    {
        static IfcRootMetadata()
        {
            var parameter = Expression.Parameter(typeof(IIfcRoot));
            EqualsBuilder = new EqualsBuilder<IIfcRoot>()
                .Include(Expression.Lambda<Func<IIfcRoot, String>>(
                    Expression.Property(parameter, typeof(IIfcRoot).GetMethod("get_Name")), parameter))
                .Include(Expression.Lambda<Func<IIfcRoot, String>>(
                    Expression.Property(parameter, typeof(IIfcRoot).GetMethod("get_Description")), parameter))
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
            get { return typeof(IfcRoot); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IIfcRoot); }
        }

        readonly static EqualsBuilder<IIfcRoot> EqualsBuilder;

        public static bool AreEqual(IIfcRoot a, IIfcRoot b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IIfcRoot, b as IIfcRoot);
        }
        
        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { 
                    "Name",
                    new PropertyMetadata<IIfcRoot, String>(
                        "Name",
                            null,
                            CheckedConstraints<String>.Empty,
                            EnforcedConstraints<String>.Empty,
                            false
                        )
                },
                { 
                    "Description",
                    new PropertyMetadata<IIfcRoot, String>(
                        "Description",
                            null,
                            CheckedConstraints<String>.Empty,
                            EnforcedConstraints<String>.Empty,
                            false
                        )
                }
            };
        }
    }
}
