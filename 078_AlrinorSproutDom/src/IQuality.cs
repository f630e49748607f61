using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(QualityMetadata))]
	public interface IQuality : IEnumerable<double>, global::System.Collections.IEnumerable, IMetadataProvider, IEquatable<IQuality>
	{
		double MeanError
		{
			get;
			set;
		}

		double Q11
		{
			get;
			set;
		}

		double Q12
		{
			get;
			set;
		}

		double Q13
		{
			get;
			set;
		}

		double Q22
		{
			get;
			set;
		}

		double Q23
		{
			get;
			set;
		}

		double Q33
		{
			get;
			set;
		}
	}
}
