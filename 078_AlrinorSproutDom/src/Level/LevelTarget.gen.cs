using System;
using System.Linq.Expressions;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Level;

namespace Alrinor.Sprout.Dom.Level
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LevelTargetMetadata))]
	[Serializable]
	public sealed class LevelTarget: Setup, ILevelTarget, IEquatable<LevelTarget>
	{
		private static EqualsBuilder<LevelTarget> EqualsBuilder;
		private static HashCodeBuilder<LevelTarget> HashCodeBuilder;
		static LevelTarget()
		{
			EqualsBuilder = new EqualsBuilder<LevelTarget>().Compile();
			HashCodeBuilder = new HashCodeBuilder<LevelTarget>().Compile();
		}
		public LevelTarget()
		{
		}
		public LevelTarget(LevelTarget other)
		{
			CloneFrom(other);
		}
		/// <summary>
		/// Check, if the current object has the same content as the passed object
		/// </summary>
		/// <param name="other">The object to compare to</param>
		/// <returns>True, if the other object has the same state as the current object</returns>
		public bool Equals(LevelTarget other)
		{
			if (base.Equals(other))
				return EqualsBuilder.AreEqual(this, other);
			return false;
		}
		public override bool Equals(Object obj)
		{
			return Equals(obj as LevelTarget);
		}
		public bool Equals(ILevelTarget other)
		{
			return LevelTargetMetadata.AreEqual(this, other);
		}
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
		/// <summary>Make the item read-only</summary>
		/// <returns>The current item</returns>
		public LevelTarget AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
		/// <summary>Make the item constant</summary>
		/// <returns>The current item</returns>
		public LevelTarget AsConstant()
		{
			MakeConstant();
			return this;
		}
		public LevelTarget CreateWritableClone()
		{
			return new LevelTarget(this);
		}
	}
}
