#pragma warning disable CS1591
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class StakeoutArcParameterMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IStakeoutArcParameter> EqualsBuilder;

        static StakeoutArcParameterMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            {
                var parameter = System.Linq.Expressions.Expression.Parameter(typeof(IStakeoutArcParameter), "i");
                var builder = new EqualsBuilder<IStakeoutArcParameter>()
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_FeatureId")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_StartPointId")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, IPosition>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_StartPosition")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_EndPointId")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, IPosition>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_EndPosition")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, string>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_MidPointId")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, IPosition>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_MidPosition")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, double>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_Length")), new[] { parameter }))
                        .Include(System.Linq.Expressions.Expression.Lambda<Func<IStakeoutArcParameter, double>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IStakeoutArcParameter).GetMethod("get_Radius")), new[] { parameter }));
                StakeoutArcParameterMetadata.EqualsBuilder = builder.Compile();
            }
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return StakeoutArcParameterMetadata.properties.Value;
            }
        }

        public override Type DomType
        {
            get
            {
                return typeof(StakeoutArcParameter);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IStakeoutArcParameter);
            }
        }

        public static new bool AreEqual(IStakeoutArcParameter a, IStakeoutArcParameter b)
        {
            if (StakeoutArcParameterMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return StakeoutPointParameterMetadata.AreEqual(a, b);
            }

            return false;
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return StakeoutArcParameterMetadata.AreEqual(a as IStakeoutArcParameter, b as IStakeoutArcParameter);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(Model.TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(IStakeoutPointParameter) }))
            {
                {
                    "FeatureId", new PropertyMetadata<IStakeoutArcParameter, string>(
                            "FeatureId",
                            null,
                            Model.Constraints.CheckedConstraints<string>.Empty,
                            Model.Constraints.EnforcedConstraints<string>.Empty,
                            false)
                },
                {
                    "StartPointId", new PropertyMetadata<IStakeoutArcParameter, string>(
                            "StartPointId",
                            null,
                            Model.Constraints.CheckedConstraints<string>.Empty,
                            Model.Constraints.EnforcedConstraints<string>.Empty,
                            false)
                },
                {
                    "StartPosition", new PropertyMetadata<IStakeoutArcParameter, IPosition>(
                            "StartPosition",
                            new Model.Measures.Ordinate(),
                            Model.Constraints.CheckedConstraints<IPosition>.Empty,
                            Model.Constraints.EnforcedConstraints<IPosition>.Empty,
                            false)
                },
                {
                    "EndPointId", new PropertyMetadata<IStakeoutArcParameter, string>(
                            "EndPointId",
                            null,
                            Model.Constraints.CheckedConstraints<string>.Empty,
                            Model.Constraints.EnforcedConstraints<string>.Empty,
                            false)
                },
                {
                    "EndPosition", new PropertyMetadata<IStakeoutArcParameter, IPosition>(
                            "EndPosition",
                            new Model.Measures.Ordinate(),
                            Model.Constraints.CheckedConstraints<IPosition>.Empty,
                            Model.Constraints.EnforcedConstraints<IPosition>.Empty,
                            false)
                },
                {
                    "MidPointId", new PropertyMetadata<IStakeoutArcParameter, string>(
                            "MidPointId",
                            null,
                            Model.Constraints.CheckedConstraints<string>.Empty,
                            Model.Constraints.EnforcedConstraints<string>.Empty,
                            false)
                },
                {
                    "MidPosition", new PropertyMetadata<IStakeoutArcParameter, IPosition>(
                            "MidPosition",
                            new Model.Measures.Ordinate(),
                            Model.Constraints.CheckedConstraints<IPosition>.Empty,
                            Model.Constraints.EnforcedConstraints<IPosition>.Empty,
                            false)
                },
                {
                    "Length", new PropertyMetadata<IStakeoutArcParameter, double>(
                            "Length",
                            new Model.Measures.Distance(),
                            Model.Constraints.CheckedConstraints<double>.Empty,
                            Model.Constraints.EnforcedConstraints<double>.Empty,
                            false)
                },
                {
                    "Radius", new PropertyMetadata<IStakeoutArcParameter, double>(
                            "Radius",
                            new Model.Measures.Distance(),
                            Model.Constraints.CheckedConstraints<double>.Empty,
                            Model.Constraints.EnforcedConstraints<double>.Empty,
                            false)
                },
            };
        }
    }
}
