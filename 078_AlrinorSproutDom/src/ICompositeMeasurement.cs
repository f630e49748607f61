using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(CompositeMeasurementMetadata))]
	public interface ICompositeMeasurement : IMeasurement, IMetadataProvider, IEquatable<IMeasurement>, IEquatable<ICompositeMeasurement>
	{
		List<IMeasurement> Measurements
		{
			get;
		}
	}
}
