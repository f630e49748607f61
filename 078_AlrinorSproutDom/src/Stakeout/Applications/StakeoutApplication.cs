using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;
using System.Runtime.Serialization;
using System.Xml.Schema;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	/// <summary>
	/// Default implementation of <see cref="IStakeoutApplication"/>.
	/// Objects of this type can be serialized.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Serialization", "CA2229:ImplementSerializationConstructors", Justification = "Use the parameterless default ctor.")]
	[SuppressMessage("sprout/header-rule", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "DTO naming convention.")]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(StakeoutApplicationMetadata))]
	public sealed class StakeoutApplication : ApplicationEntity, IStakeoutApplication, IEquatable<StakeoutApplication>
	{
		private static readonly EqualsBuilder<StakeoutApplication> EqualsBuilder;

		private static readonly HashCodeBuilder<StakeoutApplication> HashCodeBuilder;

		[DataMember(Name = "P")]
		private IStakeoutParameter parameter;

		[DataMember(Name = "R")]
		private List<IStakeoutResult> results;

		/// <summary>
		/// Initializes a new instance of the <see cref="StakeoutApplication"/> class.
		/// </summary>
		public StakeoutApplication()
		{
			this.results = new List<IStakeoutResult>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StakeoutApplication"/> class,
		/// copying all data from the specified instance.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Called from elsewhere.")]
		public StakeoutApplication(StakeoutApplication other)
		{
			this.results = new List<IStakeoutResult>();
			this.CloneFrom(other);
		}

		/// <inheritdoc />
		public IStakeoutParameter Parameter
		{
			get
			{
				return this.parameter;
			}

			set
			{
				ThrowIfReadOnly();
				this.parameter = value;
			}
		}

		/// <inheritdoc />
		public List<IStakeoutResult> Results
		{
			get
			{
				return this.results;
			}

			private set
			{
				ThrowIfReadOnly();
				this.results = value;
			}
		}

		/// <inheritdoc />
		public bool Equals(StakeoutApplication other)
		{
			return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return this.Equals(obj as StakeoutApplication);
		}

		/// <inheritdoc />
		public bool Equals(IStakeoutApplication other)
		{
			return StakeoutApplicationMetadata.AreEqual(this, other);
		}

		/// <inheritdoc />
		[SuppressMessage("ReSharper", "BaseObjectGetHashCodeCallInGetHashCode", Justification = "As designed.")]
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <inheritdoc />
		public StakeoutApplication AsReadOnly()
		{
			this.MakeReadOnly();

			return this;
		}

		/// <inheritdoc />
		public StakeoutApplication AsConstant()
		{
			this.MakeConstant();

			return this;
		}

		/// <inheritdoc />
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Parameters come from properties.")]
		public StakeoutApplication CreateWritableClone()
		{
			return new StakeoutApplication(this);
		}

		static StakeoutApplication()
		{
			var parameterExpr = Expression.Parameter(typeof(StakeoutApplication), "arg");

			EqualsBuilder = new EqualsBuilder<StakeoutApplication>()
				.Include(Expression.Lambda<Func<StakeoutApplication, IStakeoutParameter>>(
				  Expression.Property(parameterExpr, typeof(StakeoutApplication).GetMethod("get_Parameter", new Type[] { })),
				  parameterExpr))
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<StakeoutApplication>()
				.Include(Expression.Lambda<Func<StakeoutApplication, IStakeoutParameter>>(
				  Expression.Property(parameterExpr, typeof(StakeoutApplication).GetMethod("get_Parameter", new Type[] { })),
				  parameterExpr))
				.Compile();
		}
	}
}
