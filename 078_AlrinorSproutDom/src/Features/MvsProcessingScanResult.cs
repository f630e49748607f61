using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
	/**
	 * Mvs processign scan result
	 */
		[Serializable]
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		[MetadataType(typeof(MvsProcessingScanResultMetadata))]
		public sealed partial class MvsProcessingScanResult : DomainObject, IMvsProcessingScanResult, IMetadataProvider, IEquatable<IMvsProcessingScanResult>, IEquatable<MvsProcessingScanResult>
		{
			private static readonly EqualsBuilder<MvsProcessingScanResult> EqualsBuilder = new EqualsBuilder<MvsProcessingScanResult>().Compile();
			private static readonly HashCodeBuilder<MvsProcessingScanResult> HashCodeBuilder = new HashCodeBuilder<MvsProcessingScanResult>().Compile();
			[DataMember(Name = "s")]
			private bool isSparse;
			[DataMember(Name = "r")]
			private string result;
									
						public MvsProcessingScanResult()
						{
						}
			
			/**
			 * Is Sparse
			 */
				public bool IsSparse
				{
					get { return isSparse; }
					set
					{
						ThrowIfReadOnly();
						isSparse = value;
					}
				}
				
			/**
			 * The result of the job. This will be \"aborted\" if the job is aborted or \"failed\" if the job fails.
			 */
				public string Result
				{
					get { return result; }
					set
					{
						ThrowIfReadOnly();
						result = value;
					}
				}
				
			#region Equality

			public bool Equals(MvsProcessingScanResult other)
			{
				return other != null
					&& GetType() == other.GetType()
					&& EqualsBuilder.AreEqual(this, other);
			}
			
			public override bool Equals(object obj) => Equals(obj as MvsProcessingScanResult);

			public bool Equals(IMvsProcessingScanResult other) => MvsProcessingScanResultMetadata.AreEqual(this, other);

			public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());

			#endregion Equality
			#region Cloneable

			public MvsProcessingScanResult AsReadOnly()
			{
				MakeReadOnly();
				return this;
			}

			public MvsProcessingScanResult AsConstant()
			{
				MakeConstant();
				return this;
			}

			public MvsProcessingScanResult(MvsProcessingScanResult other)
			    : this()
			{
			    this.CloneFrom(other);
			}

			public MvsProcessingScanResult CreateWritableClone()
			{
				return new MvsProcessingScanResult(this);
			}

			#endregion Cloneable
		}
}
