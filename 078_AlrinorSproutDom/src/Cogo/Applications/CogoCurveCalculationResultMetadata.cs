using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    [Serializable]
    
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoCurveCalculationResultMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<ICogoCurveCalculationResult> EqualsBuilder;

        static CogoCurveCalculationResultMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ICogoCurveCalculationResult>()
                                                        .Include((ICogoCurveCalculationResult 
            item) => item.DistanceAlong)
            .Include((ICogoCurveCalculationResult 
            item) => item.Offset)
            .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Returns a dictionary of all property metadata defined by the type.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the type of the underlying class.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public override Type DomType
        {
            get { return typeof(CogoCurveCalculationResult); }
        }        

        /// <summary>
        /// Gets the type of the underlying interface if present.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public override Type InterfaceType
        {
            get { return typeof(ICogoCurveCalculationResult); }
        }        

        /// <summary>
        /// Determines if two instances of <see cref="ICogoCurveCalculationResult"/> are equal.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public static bool AreEqual(ICogoCurveCalculationResult a, ICogoCurveCalculationResult b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }
            return CogoPointResultMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Determines if two instances of this type are equal.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoCurveCalculationResult , b as ICogoCurveCalculationResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            
            var result =
                new Dictionary<string, IPropertyMetadata>(
                    TypeMetadataProvider.Instance.GetMergedProperties(typeof(ICogoPointResult)))
                    {
                        {
                            "DistanceAlong", new PropertyMetadata<ICogoCurveCalculationResult, double>(
                                                           "DistanceAlong",
                                                           new Angle(true),
                                                           CheckedConstraints<double>.Empty,
                                                           EnforcedConstraints<double>.Empty,
                                                           false)},
                        {
                            "Offset", new PropertyMetadata<ICogoCurveCalculationResult, double>(
                                                           "Offset",
                                                           new Angle(true),
                                                           CheckedConstraints<double>.Empty,
                                                           EnforcedConstraints<double>.Empty,
                                                           false)},
                    };
            return result;
        }
    }
}
