using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
namespace Alrinor.Sprout.Dom.Adjustment
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
	[Serializable]
	public sealed class KernelResultMetadata : SproutMetadataObject
	{

		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IKernelResult> EqualsBuilder;


		static KernelResultMetadata()
		{
		    EqualsBuilder = new EqualsBuilder<IKernelResult>()
			.Include(p => p.AdjustedScaleFactorCorrection)
			.Include(p => p.AdjustedScaleFactorCorrectionResidual)
			.Include(p => p.StandardDeviationAdjustedScaleFactorCorrection)
			.Include(p => p.AdjustedRefractionCoefficientCorrection)
			.Include(p => p.AdjustedRefractionCoefficientCorrectionResidual)
			.Include(p => p.StandardDeviationRefractionCoefficientCorrection)
			.Include(p => p.AdjustedGNSSRotationXCorrection)
			.Include(p => p.AdjustedGNSSRotationXCorrectionResidual)
			.Include(p => p.StandardDeviationAdjustedGNSSRotationXCorrection)
			.Include(p => p.AdjustedGNSSRotationYCorrection)
			.Include(p => p.AdjustedGNSSRotationYCorrectionResidual)
			.Include(p => p.StandardDeviationAdjustedGNSSRotationYCorrection)
			.Include(p => p.AdjustedGNSSRotationZCorrection)
			.Include(p => p.AdjustedGNSSRotationZCorrectionResidual)
			.Include(p => p.StandardDeviationAdjustedGNSSRotationZCorrection)
			.Include(p => p.AdjustedGNSSScaleFactorCorrection)
			.Include(p => p.AdjustedGNSSScaleFactorCorrectionResidual)
			.Include(p => p.StandardDeviationAdjustedGNSSScaleFactorCorrection)
			.Compile();
            
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties { get; }=    null;

		public override Type DomType => null;

		public override Type InterfaceType =>null;

		public static bool AreEqual(IKernelResult a, IKernelResult b) => true;
		
	    public override bool AreInterfaceEqual(object a, object b) => true;

		private static Dictionary<string, IPropertyMetadata> CreateProperties() => null;

	}

}
