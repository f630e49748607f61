using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class VerticalAlignmentMetadata : MetadataObject
    {
        #region Inner Fields
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<IVerticalAlignment> EqualsBuilder;
        #endregion

        static VerticalAlignmentMetadata()
        {
            var builder = new EqualsBuilder<IVerticalAlignment>();
            ParameterExpression paramItem = Expression.Parameter(typeof(IVerticalAlignment), "item");
            EqualsBuilder = builder
                    .Include(Expression.Lambda<Func<IVerticalAlignment, String>>(Expression.Property(paramItem, typeof(IVerticalAlignment).GetMethod("get_Name", new Type[] { })), paramItem))
                    .Include(Expression.Lambda<Func<IVerticalAlignment, String>>(Expression.Property(paramItem, typeof(IVerticalAlignment).GetMethod("get_Description", new Type[] { })), paramItem))
                    .Include(Expression.Lambda<Func<IVerticalAlignment, System.DateTime>>(Expression.Property(paramItem, typeof(IVerticalAlignment).GetMethod("get_DateTime", new Type[] { })), paramItem))
                    .Include(Expression.Lambda<Func<IVerticalAlignment, Alrinor.Sprout.Dom.Infrastructure.AlignmentState>>(Expression.Property(paramItem, typeof(IVerticalAlignment).GetMethod("get_State", new Type[] { })), paramItem))
                    .Include(Expression.Lambda<Func<IVerticalAlignment, double>>(Expression.Property(paramItem, typeof(IVerticalAlignment).GetMethod("get_AlignmentOffset", new Type[] { })), paramItem))
                    .Include(Expression.Lambda<Func<IVerticalAlignment, Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment>>(Expression.Property(paramItem, typeof(IVerticalAlignment).GetMethod("get_MeasuredAlong", new Type[] { })), paramItem))
                    .Include(Expression.Lambda<Func<IVerticalAlignment, System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IVerticalAlignmentSegment>>>(Expression.Property(paramItem, typeof(IVerticalAlignment).GetMethod("get_Segments", new Type[] { })), paramItem))
                .Compile();
        }
#region Properties
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
#endregion
#region Type
        public override Type DomType => typeof(VerticalAlignment);
        public override Type InterfaceType => typeof(IVerticalAlignment);
        public static bool AreEqual(IVerticalAlignment a, IVerticalAlignment b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IVerticalAlignment, b as IVerticalAlignment);
        }
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>
                 {
                        { "Name", new PropertyMetadata<IVerticalAlignment, System.String>("Name", null, CheckedConstraints<System.String>.Empty, EnforcedConstraints<System.String>.Empty, false) },
                        { "Description", new PropertyMetadata<IVerticalAlignment, System.String>("Description", null, CheckedConstraints<System.String>.Empty, EnforcedConstraints<System.String>.Empty, false) },
                        { "DateTime", new PropertyMetadata<IVerticalAlignment, System.DateTime>("DateTime", new Alrinor.Sprout.Model.Measures.DateTime(Alrinor.Sprout.Model.Measures.DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
                        { "State", new PropertyMetadata<IVerticalAlignment, Alrinor.Sprout.Dom.Infrastructure.AlignmentState>("State", null, CheckedConstraints<Alrinor.Sprout.Dom.Infrastructure.AlignmentState>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Infrastructure.AlignmentState>.Empty, false) },
                        { "AlignmentOffset", new PropertyMetadata<IVerticalAlignment, double>("AlignmentOffset", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                        { "MeasuredAlong", new PropertyMetadata<IVerticalAlignment, Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment>("MeasuredAlong", null, CheckedConstraints<Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment>.Empty, false) },
                        { "OriginalCurve", new PropertyMetadata<IVerticalAlignment, Alrinor.Sprout.Geometry.Contracts.ICurve>("OriginalCurve", null, CheckedConstraints<Alrinor.Sprout.Geometry.Contracts.ICurve>.Empty, EnforcedConstraints<Alrinor.Sprout.Geometry.Contracts.ICurve>.Empty, false) },
                        { "Segments", new PropertyMetadata<IVerticalAlignment, System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IVerticalAlignmentSegment>>("Segments", null, CheckedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IVerticalAlignmentSegment>>.Empty, EnforcedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IVerticalAlignmentSegment>>.Empty, false) },
                };

            return result;
        }
#endregion
    }
}
