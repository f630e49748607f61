using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Scanning
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class ScanDefinitionPointMetadata : MetadataObject
	{
	    public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        static ScanDefinitionPointMetadata()
        {
			var equalsBuilder = new EqualsBuilder<IScanDefinitionPoint>()
				.Include(x => x.HorizontalAngle)
				.Include(x => x.VerticalAngle)
				.Include(x => x.Distance);
			EqualsBuilder = equalsBuilder.Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IScanDefinitionPoint> EqualsBuilder;
		
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add(
                nameof(IScanDefinitionPoint.HorizontalAngle),
                new PropertyMetadata<IScanDefinitionPoint, double>(
                    nameof(IScanDefinitionPoint.HorizontalAngle),
                    new Direction(),
                    CheckedConstraints<double>.Empty,
                    new EnforcedConstraints<double>(
                        new IEnforcableConstraint<double>[]{
    								new DoubleWrapConstraint(0.0, 2.0 * System.Math.PI)
    							}),
                    false));
            properties.Add(
                nameof(IScanDefinitionPoint.VerticalAngle),
                new PropertyMetadata<IScanDefinitionPoint, double>(
                    nameof(IScanDefinitionPoint.VerticalAngle),
                    new Angle(true),
                    CheckedConstraints<double>.Empty,
                    new EnforcedConstraints<double>(
                        new IEnforcableConstraint<double>[]{
                            new DoubleWrapConstraint(0.0, 2.0 * System.Math.PI)
                        }),
                    false));
            properties.Add(
                nameof(IScanDefinitionPoint.Distance),
                new PropertyMetadata<IScanDefinitionPoint, double>(
                    nameof(IScanDefinitionPoint.Distance),
                    new Distance(),
                    new CheckedConstraints<double>(
                        new ICheckableConstraint<double>[]{
                            new PositiveConstraint<double>()
                        }),
                    EnforcedConstraints<double>.Empty,
                    false));
    
            return properties;
        }
        
        public override Type DomType
        {
            get { return typeof(ScanDefinitionPoint); }
        }
		public override Type InterfaceType
        {
            get { return typeof(IScanDefinitionPoint); }
        }
		
		/// <summary>
        /// Default equality comparison operator using simple definition equality.
        /// </summary>
        /// <param name="a">An object.</param>
        /// <param name="b">Another object.</param>
        /// <returns>True if both objects are defined equal.</returns>
        public static bool AreEqual(IScanDefinitionPoint a, IScanDefinitionPoint b)
        {
			return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IScanDefinitionPoint, b as IScanDefinitionPoint);
        }

        public ScanDefinitionPointMetadata()
        {
        }
    }
}
