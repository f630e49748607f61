namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System.Collections.Generic;
    

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSMeasureForesightParameterMetadata : MetadataObject
    {
        private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override System.Type DomType { get { return typeof (TPSMeasureForesightParameter); } }
        public override System.Type InterfaceType { get { return typeof (ITPSMeasureForesightParameter); } }

        public static bool AreEqual(ITPSMeasureForesightParameter a, ITPSMeasureForesightParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSMeasureForesightParameter, b as ITPSMeasureForesightParameter);
        }

        private static EqualsBuilder<ITPSMeasureForesightParameter> EqualsBuilder = new EqualsBuilder<ITPSMeasureForesightParameter>()
               .Include(i => i.FaceKind)
               .Include(i => i.UseHorizontalAngleResidual)
               .Include(i => i.HorizontalAngleResidual)
               .Include(i => i.UseVerticalAngleResidual)
               .Include(i => i.VerticalAngleResidual)
               .Include(i => i.UseSlopeDistanceResidual)
               .Include(i => i.SlopeDistanceResidual)
               .Include(i => i.UseHorizontalAngleFaceDifference)
               .Include(i => i.HorizontalAngleFaceDifference)
               .Include(i => i.UseVerticalAngleFaceDifference)
               .Include(i => i.VerticalAngleFaceDifference)
               .Include(i => i.UseSlopeDistanceFaceDifference)
               .Include(i => i.SlopeDistanceFaceDifference)
               .Compile();

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "FaceKind",
                    new PropertyMetadata<ITPSMeasureForesightParameter, FaceKind>(
                        "FaceKind",
                        null,
                        CheckedConstraints<FaceKind>.Empty,
                        EnforcedConstraints<FaceKind>.Empty,
                        false)
                },
                {
                    "UseHorizontalAngleResidual",
                    new PropertyMetadata<ITPSMeasureForesightParameter, bool>(
                        "UseHorizontalAngleResidual",
                        null,
                        CheckedConstraints<bool>.Empty,
                        EnforcedConstraints<bool>.Empty,
                        false)
                },
                {
                    "HorizontalAngleResidual",
                    new PropertyMetadata<ITPSMeasureForesightParameter, double>(
                        "HorizontalAngleResidual",
                        new Angle(true),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
                {
                    "UseVerticalAngleResidual",
                    new PropertyMetadata<ITPSMeasureForesightParameter, bool>(
                        "UseVerticalAngleResidual",
                        null,
                        CheckedConstraints<bool>.Empty,
                        EnforcedConstraints<bool>.Empty,
                        false)
                },
                {
                    "VerticalAngleResidual",
                    new PropertyMetadata<ITPSMeasureForesightParameter, double>(
                        "VerticalAngleResidual",
                        new Angle(true),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
                {
                    "UseSlopeDistanceResidual",
                    new PropertyMetadata<ITPSMeasureForesightParameter, bool>(
                        "UseSlopeDistanceResidual",
                        null,
                        CheckedConstraints<bool>.Empty,
                        EnforcedConstraints<bool>.Empty,
                        false)
                },
                {
                    "SlopeDistanceResidual",
                    new PropertyMetadata<ITPSMeasureForesightParameter, double>(
                        "SlopeDistanceResidual",
                        new Distance(),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
                {
                    "UseHorizontalAngleFaceDifference",
                    new PropertyMetadata<ITPSMeasureForesightParameter, bool>(
                        "UseHorizontalAngleFaceDifference",
                        null,
                        CheckedConstraints<bool>.Empty,
                        EnforcedConstraints<bool>.Empty,
                        false)
                },
                {
                    "HorizontalAngleFaceDifference",
                    new PropertyMetadata<ITPSMeasureForesightParameter, double>(
                        "HorizontalAngleFaceDifference",
                        new Angle(true),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
                {
                    "UseVerticalAngleFaceDifference",
                    new PropertyMetadata<ITPSMeasureForesightParameter, bool>(
                        "UseVerticalAngleFaceDifference",
                        null,
                        CheckedConstraints<bool>.Empty,
                        EnforcedConstraints<bool>.Empty,
                        false)
                },
                {
                    "VerticalAngleFaceDifference",
                    new PropertyMetadata<ITPSMeasureForesightParameter, double>(
                        "VerticalAngleFaceDifference",
                        new Angle(true),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
                {
                    "UseSlopeDistanceFaceDifference",
                    new PropertyMetadata<ITPSMeasureForesightParameter, bool>(
                        "UseSlopeDistanceFaceDifference",
                        null,
                        CheckedConstraints<bool>.Empty,
                        EnforcedConstraints<bool>.Empty,
                        false)
                },
                {
                    "SlopeDistanceFaceDifference",
                    new PropertyMetadata<ITPSMeasureForesightParameter, double>(
                        "SlopeDistanceFaceDifference",
                        new Distance(),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
            };
        }
    }
}
