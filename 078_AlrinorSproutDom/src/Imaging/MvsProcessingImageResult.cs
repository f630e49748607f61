using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Imaging;

[MetadataType(typeof(MvsProcessingImageResultMetadata))]
[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class MvsProcessingImageResult : DomainObject, IMvsProcessingImageResult, IMetadataProvider, IEquatable<IMvsProcessingImageResult>, IEquatable<MvsProcessingImageResult>
{
	private static EqualsBuilder<MvsProcessingImageResult> EqualsBuilder;

	private static HashCodeBuilder<MvsProcessingImageResult> HashCodeBuilder;

	[DataMember(Name = "r")]
	private string result;

	static MvsProcessingImageResult()
	{
		EqualsBuilder = new EqualsBuilder<MvsProcessingImageResult>().Include(a => a.Result).Compile();
		HashCodeBuilder = new HashCodeBuilder<MvsProcessingImageResult>().Compile();
	}

	public string Result
	{
		get
		{
			return result;
		}
		set
		{
			ThrowIfReadOnly();
			result = value;
		}
	}

	public MvsProcessingImageResult()
	{
	}

	public MvsProcessingImageResult(MvsProcessingImageResult other)
	{
		CloneFrom(other);
	}

	public bool Equals(MvsProcessingImageResult other)
	{
		if (other == null || other.GetType() != GetType())
		{
			return false;
		}
		return EqualsBuilder.AreEqual(this, other);
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as MvsProcessingImageResult);
	}

	public bool Equals(IMvsProcessingImageResult other)
	{
		return MvsProcessingImageResultMetadata.AreEqual(this, other);
	}

	public override int GetHashCode()
	{
		return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
	}

	public MvsProcessingImageResult AsReadOnly()
	{
		MakeReadOnly();
		return this;
	}

	public MvsProcessingImageResult AsConstant()
	{
		MakeConstant();
		return this;
	}

	public MvsProcessingImageResult CreateWritableClone()
	{
		return new MvsProcessingImageResult(this);
	}
}
