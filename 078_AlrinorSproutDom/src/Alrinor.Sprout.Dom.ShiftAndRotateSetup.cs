namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ShiftAndRotateSetupMetadata : MetadataObject
    {
        static ShiftAndRotateSetupMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<IShiftAndRotateSetup>().
                Include(t => t.RotationOrigin).
                Include(t => t.Rotation).
                Include(t => t.Scale).
                Include(t => t.Shift).
                Include(t => t.StationDifference).
                Include(t => t.DeltaInstrumentHeight).Compile();
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "RotationOrigin", new PropertyMetadata<IShiftAndRotateSetup, ISetup>("RotationOrigin", null, CheckedConstraints<ISetup>.Empty, EnforcedConstraints<ISetup>.Empty, false) },
                { "Rotation", new PropertyMetadata<IShiftAndRotateSetup, double>("Rotation", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Scale", new PropertyMetadata<IShiftAndRotateSetup, double>("Scale", new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Shift", new PropertyMetadata<IShiftAndRotateSetup, IPositionDifference>("Shift", null, CheckedConstraints<IPositionDifference>.Empty, EnforcedConstraints<IPositionDifference>.Empty, false) },
                { "StationDifference", new PropertyMetadata<IShiftAndRotateSetup, IPositionDifference>("StationDifference", null, CheckedConstraints<IPositionDifference>.Empty, EnforcedConstraints<IPositionDifference>.Empty, false) },
                { "DeltaInstrumentHeight", new PropertyMetadata<IShiftAndRotateSetup, double>("DeltaInstrumentHeight", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            };
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType
        {
            get
            {
                return typeof(ShiftAndRotateSetup);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IShiftAndRotateSetup);
            }
        }

        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<IShiftAndRotateSetup> EqualsBuilder;

        public static bool AreEqual(IShiftAndRotateSetup a, IShiftAndRotateSetup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IShiftAndRotateSetup, b as IShiftAndRotateSetup);
        }
    }
}
