using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Level;

namespace Alrinor.Sprout.Dom.Level.Applications
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LevelMeasureApplicationMetadata))]
	[Serializable]
	public sealed partial class LevelMeasureApplication: ApplicationEntity, ILevelMeasureApplication, IEquatable<LevelMeasureApplication>
	{
		private static EqualsBuilder<LevelMeasureApplication> EqualsBuilder;
		private static HashCodeBuilder<LevelMeasureApplication> HashCodeBuilder;
		static LevelMeasureApplication()
		{
			EqualsBuilder = new EqualsBuilder<LevelMeasureApplication>().Compile();
			HashCodeBuilder = new HashCodeBuilder<LevelMeasureApplication>().Compile();
		}
		[DataMember(Name = "n")]
		private string name;
		[DataMember(Name = "M")]
		private List<ILevelMeasurement> measurements;
		public LevelMeasureApplication()
		{
			measurements = new List<ILevelMeasurement>();
		}
		public string Name
		{
			get { return name; }
			set
			{
				ThrowIfReadOnly();
				name = value;
			}
		}
		public List<ILevelMeasurement> Measurements
		{
			get { return measurements; }
			private set
			{
				ThrowIfReadOnly();
				measurements = value;
			}
		}
		/// <summary>
		/// Check, if the current object has the same content as the passed object
		/// </summary>
		/// <param name="other">The object to compare to</param>
		/// <returns>True, if the other object has the same state as the current object</returns>
		public bool Equals(LevelMeasureApplication other)
		{
			if (base.Equals(other))
				return EqualsBuilder.AreEqual(this, other);
			return false;
		}
		public override bool Equals(Object obj)
		{
			return Equals(obj as LevelMeasureApplication);
		}
		public bool Equals(ILevelMeasureApplication other)
		{
			return LevelMeasureApplicationMetadata.AreEqual(this, other);
		}
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
		/// <summary>Make the item read-only</summary>
		/// <returns>The current item</returns>
		public LevelMeasureApplication AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
		/// <summary>Make the item constant</summary>
		/// <returns>The current item</returns>
		public LevelMeasureApplication AsConstant()
		{
			MakeConstant();
			return this;
		}
		public LevelMeasureApplication(LevelMeasureApplication other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		public LevelMeasureApplication CreateWritableClone()
		{
			return new LevelMeasureApplication(this);
		}
	}
}
