using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(PointInfoMetadata))]
	public interface IPointInfo : IMetadataProvider, IEquatable<IPointInfo>
	{
		string Note
		{
			get;
			set;
		}

		string Annotation1
		{
			get;
			set;
		}

		string Annotation2
		{
			get;
			set;
		}

		string Annotation3
		{
			get;
			set;
		}

		string Annotation4
		{
			get;
			set;
		}
	}
}
