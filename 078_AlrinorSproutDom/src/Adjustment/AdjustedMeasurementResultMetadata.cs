#pragma warning disable 108
#pragma warning disable 3008
#pragma warning disable 3009
#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Adjustment
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom;

    using Alrinor.Sprout.Utility;

    using Sys=System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class AdjustedMeasurementResultMetadata : Alrinor.Sprout.Model.MetadataObject
    {
        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult> EqualsBuilder;

        static AdjustedMeasurementResultMetadata()
        {
            properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(() => CreateProperties());
            EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult>().Compile();
        }

        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties => properties.Value;

        public override System.Type DomType => typeof(Alrinor.Sprout.Dom.Adjustment.AdjustedMeasurementResult);

        public override System.Type InterfaceType => typeof(Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult);

        public static bool AreEqual(Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult a, Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult b) => Alrinor.Sprout.Dom.Adjustment.AdjustedMeasurementResultMetadata.EqualsBuilder.AreInterfaceEqual(a, b);

        public override bool AreInterfaceEqual(System.Object a, System.Object b) => Alrinor.Sprout.Dom.Adjustment.AdjustedMeasurementResultMetadata.EqualsBuilder.AreInterfaceEqual(a as Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, b as Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult);

        private static System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties() => new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>()
        {
            { "TemplateId", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.String>
                ("TemplateId", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.String>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.String>.Empty,
                 setProtected: false)
            },
            { "Residuals", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Adjustment.ObservationKind, Alrinor.Sprout.Dom.Adjustment.IResidual>>
                ("Residuals", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Adjustment.ObservationKind, Alrinor.Sprout.Dom.Adjustment.IResidual>>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Adjustment.ObservationKind, Alrinor.Sprout.Dom.Adjustment.IResidual>>.Empty,
                 setProtected: false)
            },
            { "GlobalTest", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, Alrinor.Sprout.Dom.Adjustment.ITTest>
                ("GlobalTest", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Adjustment.ITTest>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Adjustment.ITTest>.Empty,
                 setProtected: false)
            },
            { "WTests", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Adjustment.ObservationKind, Alrinor.Sprout.Dom.Adjustment.IWTest>>
                ("WTests", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Adjustment.ObservationKind, Alrinor.Sprout.Dom.Adjustment.IWTest>>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Adjustment.ObservationKind, Alrinor.Sprout.Dom.Adjustment.IWTest>>.Empty,
                 setProtected: false)
            },
            { "A_Posterior", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("A_Posterior", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "A_Prior", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("A_Prior", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "A_Fisher", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("A_Fisher", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "DegreesOfFreedom", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("DegreesOfFreedom", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "Redundancy", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("Redundancy", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "SquaredSumOfResiduals", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("SquaredSumOfResiduals", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "SquaredSumOfResidualsIteration1", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("SquaredSumOfResidualsIteration1", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "SquaredSumOfResidualsIteration2", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("SquaredSumOfResidualsIteration2", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "x_MaximumClearanceCorner", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("x_MaximumClearanceCorner", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "y_MaximumClearanceCorner", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("y_MaximumClearanceCorner", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "Width_MaximumClearanceCorner", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("Width_MaximumClearanceCorner", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "Height_MaximumClearanceCorner", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("Height_MaximumClearanceCorner", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "x_MaximumClearanceCenter", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("x_MaximumClearanceCenter", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
            { "y_MaximumClearanceCenter", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult, System.Double>
                ("y_MaximumClearanceCenter", default(Alrinor.Sprout.Model.Measures.MeasureBase), 
                 Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, 
                 Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty,
                 setProtected: false)
            },
        };

        public AdjustedMeasurementResultMetadata()
        : base()
        {
        }
    }
}
