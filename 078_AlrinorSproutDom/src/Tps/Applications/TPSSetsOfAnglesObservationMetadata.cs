using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSetsOfAnglesObservationMetadata : MetadataObject
    {
        static TPSSetsOfAnglesObservationMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<ITPSSetsOfAnglesObservation>()
                .Include(x => x.IsActive)
                .Include(x => x.HorizontalAngleFaceDifference)
                .Include(x => x.VerticalAngleFaceDifference)
                .Include(x => x.SlopeDistanceFaceDifference)
                .Include(x => x.HorizontalDistanceFaceDifference)
                .Include(x => x.VerticalDistanceFaceDifference)
                .Include(x => x.HorizontalAngleResidual)
                .Include(x => x.VerticalAngleResidual)
                .Include(x => x.SlopeDistanceResidual)
                .Include(x => x.HorizontalDistanceResidual)
                .Include(x => x.VerticalDistanceResidual)
                .Include(x => x.FaceOne)
                .Include(x => x.FaceTwo)
                .Compile();
        }

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<ITPSSetsOfAnglesObservation> EqualsBuilder;

        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        public override Type DomType { get { return typeof(TPSSetsOfAnglesObservation); } }

        public override Type InterfaceType { get { return typeof(ITPSSetsOfAnglesObservation); } }

        public static bool AreEqual(ITPSSetsOfAnglesObservation a, ITPSSetsOfAnglesObservation b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSSetsOfAnglesObservation, b as ITPSSetsOfAnglesObservation);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var _list = new Dictionary<string, IPropertyMetadata>();
            _list.Add("IsActive", new PropertyMetadata<ITPSSetsOfAnglesObservation, bool>(
                "IsActive", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            _list.Add("HorizontalAngleFaceDifference", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "HorizontalAngleFaceDifference", new Alrinor.Sprout.Model.Measures.Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("VerticalAngleFaceDifference", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "VerticalAngleFaceDifference", new Alrinor.Sprout.Model.Measures.Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("SlopeDistanceFaceDifference", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "SlopeDistanceFaceDifference", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("HorizontalDistanceFaceDifference", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "HorizontalDistanceFaceDifference", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("VerticalDistanceFaceDifference", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "VerticalDistanceFaceDifference", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("HorizontalAngleResidual", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "HorizontalAngleResidual", new Alrinor.Sprout.Model.Measures.Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("VerticalAngleResidual", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "VerticalAngleResidual", new Alrinor.Sprout.Model.Measures.Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("SlopeDistanceResidual", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "SlopeDistanceResidual", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("HorizontalDistanceResidual", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "HorizontalDistanceResidual", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("VerticalDistanceResidual", new PropertyMetadata<ITPSSetsOfAnglesObservation, System.Double>(
                "VerticalDistanceResidual", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false));
            _list.Add("FaceOne", new PropertyMetadata<ITPSSetsOfAnglesObservation, ITPSMeasurement>(
                "FaceOne", null, CheckedConstraints<ITPSMeasurement>.Empty, EnforcedConstraints<ITPSMeasurement>.Empty, false));
            _list.Add("FaceTwo", new PropertyMetadata<ITPSSetsOfAnglesObservation, ITPSMeasurement>(
                "FaceTwo", null, CheckedConstraints<ITPSMeasurement>.Empty, EnforcedConstraints<ITPSMeasurement>.Empty, false));
            return _list;
        }
    }
}
