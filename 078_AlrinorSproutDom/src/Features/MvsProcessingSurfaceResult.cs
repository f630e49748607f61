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
	 * Mvs processing surface result
	 */
		[Serializable]
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		[MetadataType(typeof(MvsProcessingSurfaceResultMetadata))]
		public sealed class MvsProcessingSurfaceResult : DomainObject, IMvsProcessingSurfaceResult, IMetadataProvider, IEquatable<IMvsProcessingSurfaceResult>, IEquatable<MvsProcessingSurfaceResult>
		{
			private static readonly EqualsBuilder<MvsProcessingSurfaceResult> EqualsBuilder = new EqualsBuilder<MvsProcessingSurfaceResult>().Compile();
			private static readonly HashCodeBuilder<MvsProcessingSurfaceResult> HashCodeBuilder = new HashCodeBuilder<MvsProcessingSurfaceResult>().Compile();
			[DataMember(Name = "r")]
			private string result;

			public MvsProcessingSurfaceResult()
			{
			}

			/**
			 * Initializes a new instance by cloning <paramref name="other"/>.
			 * @param other
			 *    Instance to clone.
			 */
			public MvsProcessingSurfaceResult(MvsProcessingSurfaceResult other)
			{
				CloneFrom (other);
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

			public bool Equals(MvsProcessingSurfaceResult other)
			{
				return other != null
					&& GetType() == other.GetType()
					&& EqualsBuilder.AreEqual(this, other);
			}
			
			public override bool Equals(object obj) => Equals(obj as MvsProcessingSurfaceResult);

			public bool Equals(IMvsProcessingSurfaceResult other) => MvsProcessingSurfaceResultMetadata.AreEqual(this, other);

			public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());

			#endregion Equality
			#region Cloneable

			public MvsProcessingSurfaceResult AsReadOnly()
			{
				MakeReadOnly();
				return this;
			}

			public MvsProcessingSurfaceResult AsConstant()
			{
				MakeConstant();
				return this;
			}

			public MvsProcessingSurfaceResult CreateWritableClone()
			{
				return new MvsProcessingSurfaceResult(this);
			}

			#endregion Cloneable
		}
}
