using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(MeasurementMetadata))]
	public interface IMeasurement : IMetadataProvider, IEquatable<IMeasurement>
	{
		DateTime DateTime
		{
			get;
			set;
		}

		MeasurementFlags MeasurementFlags
		{
			get;
			set;
		}

		ISetup Source
		{
			get;
			set;
		}

		ISetup Target
		{
			get;
			set;
		}

		IAdjustedMeasurementResult AdjustedResult
		{
			get;
			set;
		}

		IGNSSProcessingMeasurementResult GNSSProcessingResult
		{
			get;
			set;
		}
	}
}
