using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
    public sealed class ContourSettingsMetadata : MetadataObject {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        static EqualsBuilder<IContourSettings> EqualsBuilder;

        static ContourSettingsMetadata() {
            EqualsBuilder = new EqualsBuilder<IContourSettings>().Include(px => px.MinorInterval).Include(px => px.MajorFrequency).Include(px => px.MinEdgeLength).Include(px => px.ApplyMinEdgeLength).Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties { 
            get {
                return properties.Value;
            }
        }

        public override Type DomType { 
            get {
                return typeof(ContourSettings);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(IContourSettings);
            }
        }

        public static bool AreEqual(IContourSettings a, IContourSettings b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as IContourSettings, b as IContourSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>{{
                    "MinorInterval",
                    new PropertyMetadata<IContourSettings, double>("MinorInterval",
                        null,
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false
                    )
                },
                {
                    "MajorFrequency",
                    new PropertyMetadata<IContourSettings, int>("MajorFrequency",
                        null,
                        CheckedConstraints<int>.Empty,
                        EnforcedConstraints<int>.Empty,
                        false
                    )
                },
                {
                    "SmoothingKind",
                    new PropertyMetadata<IContourSettings, ContourSmoothingKind>("SmoothingKind",
                        null,
                        CheckedConstraints<ContourSmoothingKind>.Empty,
                        EnforcedConstraints<ContourSmoothingKind>.Empty,
                        false
                    )
                },
                {
                    "MinNumberOfPoints",
                    new PropertyMetadata<IContourSettings, int>("MinNumberOfPoints",
                        null,
                        new CheckedConstraints<int>(new PositiveConstraint<int>()),
                        EnforcedConstraints<int>.Empty,
                        false
                    )
                },
                {
                    "MinEdgeLength",
                    new PropertyMetadata<IContourSettings, double>("MinEdgeLength",
                        null,
                        new CheckedConstraints<double>(new PositiveConstraint<double>()),
                        EnforcedConstraints<double>.Empty,
                        false
                    )
                },
                {
                    "MaxEdgeLength",
                    new PropertyMetadata<IContourSettings, double>("MaxEdgeLength",
                        null,
                        new CheckedConstraints<double>(new PositiveConstraint<double>()),
                        EnforcedConstraints<double>.Empty,
                        false
                    )
                },
                {
                    "ApplyMinEdgeLength",
                    new PropertyMetadata<IContourSettings, bool>("ApplyMinEdgeLength",
                        null,
                        CheckedConstraints<bool>.Empty,
                        EnforcedConstraints<bool>.Empty,
                        false
                    )
                },
                {
                    "SmoothingIntensity",
                    new PropertyMetadata<IContourSettings, int>("SmoothingIntensity",
                        null,
                        CheckedConstraints<int>.Empty,
                        new EnforcedConstraints<int>(new IntegerWrapConstraint(0, 20)),
                        false
                    )
                }
            };
        }
    }
}
