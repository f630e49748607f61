#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System; 
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    
        [Serializable]
        [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public sealed class RoadReferenceLinmiviLorResultMetadata : MetadataObject
        {
            private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            private static EqualsBuilder<IRoadReferenceLinmiviLorResult> EqualsBuilder;

            static RoadReferenceLinmiviLorResultMetadata()
            {
                EqualsBuilder = new EqualsBuilder<IRoadReferenceLinmiviLorResult>()
                                    .Include(roadReferenceLinmiviLorResult => roadReferenceLinmiviLorResult.Name)
                                    .Include(roadReferenceLinmiviLorResult => roadReferenceLinmiviLorResult.Chainage)
                                    .Include(roadReferenceLinmiviLorResult => roadReferenceLinmiviLorResult.ActualHorizontalOffset)
                                    .Include(roadReferenceLinmiviLorResult => roadReferenceLinmiviLorResult.ActualVerticalOffset)
                                    .Include(roadReferenceLinmiviLorResult => roadReferenceLinmiviLorResult.DefinedHorizontalOffset)
                                    .Include(roadReferenceLinmiviLorResult => roadReferenceLinmiviLorResult.DefinedVerticalOffset)
                                    .Compile();
            }

            public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

            public override Type DomType => typeof(RoadReferenceLinmiviLorResult);

            public override Type InterfaceType => typeof(IRoadReferenceLinmiviLorResult);

            public static bool AreEqual(IRoadReferenceLinmiviLorResult a, IRoadReferenceLinmiviLorResult b)
            {
                return EqualsBuilder.AreInterfaceEqual(a, b);
            }

            public override bool AreInterfaceEqual(object a, object b)
            {
                return AreEqual(a as IRoadReferenceLinmiviLorResult, b as IRoadReferenceLinmiviLorResult);
            }

            private static Dictionary<string, IPropertyMetadata> CreateProperties()
            {
                var result = new Dictionary<string, IPropertyMetadata>
                {
                    { @"Name", new PropertyMetadata<IRoadReferenceLinmiviLorResult, string>("Name", null, CheckedConstraints<System.String>.Empty, EnforcedConstraints<System.String>.Empty, false) },
                    { @"Chainage", new PropertyMetadata<IRoadReferenceLinmiviLorResult, double>("Chainage", new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false) },
                    { @"ActualHorizontalOffset", new PropertyMetadata<IRoadReferenceLinmiviLorResult, double>("ActualHorizontalOffset", new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false) },
                    { @"ActualVerticalOffset", new PropertyMetadata<IRoadReferenceLinmiviLorResult, double>("ActualVerticalOffset", new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false) },
                    { @"DefinedHorizontalOffset", new PropertyMetadata<IRoadReferenceLinmiviLorResult, double>("DefinedHorizontalOffset", new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false) },
                    { @"DefinedVerticalOffset", new PropertyMetadata<IRoadReferenceLinmiviLorResult, double>("DefinedVerticalOffset", new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false) }
                };

                return result;
            }
        }
    }
    #pragma warning restore 1591
