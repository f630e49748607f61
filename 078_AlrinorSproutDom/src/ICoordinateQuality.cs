#pragma warning disable 0219
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[MetadataType(typeof(CoordinateQualityMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
	public interface ICoordinateQuality : System.Collections.Generic.IEnumerable<double>, IMetadataProvider, IEquatable<ICoordinateQuality> 	{		double MeanError { get; set; }		double Q11 { get; set; }		double Q12 { get; set; }		double Q13 { get; set; }		double Q22 { get; set; }		double Q23 { get; set; }		double Q33 { get; set; }		double StandardDeviationX { get; set; }		double StandardDeviationY { get; set; }		double StandardDeviationZ { get; set; }	}
}
#pragma warning restore 1591
