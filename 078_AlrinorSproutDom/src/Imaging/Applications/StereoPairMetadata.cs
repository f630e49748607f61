using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// Holds object metadata for <see cref="Alrinor.Sprout.Dom.Imaging.Applications.StereoPair"/> objects.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class StereoPairMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static readonly Alrinor.Sprout.Utility.EqualsBuilder<IStereoPair> EqualsBuilder;

        static StereoPairMetadata()
        {
            EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IStereoPair>()
                .Include(t => t.TechnicalPoint)
                .Include(t => t.IsActive)
                .Include(t => t.ControlPointError)
                .Include(t => t.MeanReprojectionError)
                .Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Return all properties of the object.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Returns the object type that metadata belongs to.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(StereoPair);
            }
        }

        /// <summary>
        /// Returns the object interface type that metadata belongs to.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IStereoPair);
            }
        }

        /// <summary>
        /// Checks if the objects "a" and "b" are equal.
        /// </summary>
        public static bool AreEqual(IStereoPair a, IStereoPair b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Checks if the objects "a" and "b" are equal.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IStereoPair, b as IStereoPair);
        }

        #region private methods
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {  "TechnicalPoint" , new PropertyMetadata<IStereoPair, ITechnicalPoint>("TechnicalPoint", checkedConstraints: CheckedConstraints<ITechnicalPoint>.Empty, enforcedConstraints: EnforcedConstraints<ITechnicalPoint>.Empty, measure: null) },
                {  "IsActive" , new PropertyMetadata<IStereoPair, bool>("IsActive", checkedConstraints: CheckedConstraints<bool>.Empty, enforcedConstraints: EnforcedConstraints<bool>.Empty, measure: null) },
                {  "ImageObservations" , new PropertyMetadata<IStereoPair, List<IImageObservation>>("ImageObservations", checkedConstraints: CheckedConstraints<List<IImageObservation>>.Empty, enforcedConstraints: EnforcedConstraints<List<IImageObservation>>.Empty, measure: null) },
                {  "ControlPointError" , new PropertyMetadata<IStereoPair, Vector3D>("ControlPointError", checkedConstraints: CheckedConstraints<Vector3D>.Empty, enforcedConstraints: EnforcedConstraints<Vector3D>.Empty, measure: null) },
                {  "MeanReprojectionError" , new PropertyMetadata<IStereoPair, double>("MeanReprojectionError", checkedConstraints: CheckedConstraints<double>.Empty, enforcedConstraints: EnforcedConstraints<double>.Empty, measure: null) },
            };
        }
        #endregion
    }
}
