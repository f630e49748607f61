using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	/// <summary>
	/// Implementation of <see cref="IRoadReferenceDTMSurveyResult" />.
	/// </summary>
	[Serializable]
	[MetadataType(typeof( RoadReferenceDTMSurveyResultMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class RoadReferenceDTMSurveyResult : DomainObject, IRoadReferenceDTMSurveyResult, IMetadataProvider, System.IEquatable<IRoadReferenceDTMSurveyResult>, System.IEquatable<RoadReferenceDTMSurveyResult>
	{
		private static EqualsBuilder<RoadReferenceDTMSurveyResult> EqualsBuilder;
		private static HashCodeBuilder<RoadReferenceDTMSurveyResult> HashCodeBuilder;

		#region backing fields

		/// <summary>
		/// The name of the quantity.
		/// </summary>
		[DataMember(Name = "n")]
		private string name;

		[DataMember(Name = "dtmh")]
		private double dTMHeight;

		[DataMember(Name = "dhdtm")]
		private double deltaHeightDTM;

		[DataMember(Name = "fr")]
		private double flowRatio;

		[DataMember(Name = "fd")]
		private double flowDirection;

		#endregion backing fields



		/// <summary>
		/// Initializes a new instance with all measured values unset.
		/// </summary>
		public RoadReferenceDTMSurveyResult()
		{
			this.dTMHeight = double.NaN;
			this.deltaHeightDTM = double.NaN;
			this.flowRatio = double.NaN;
			this.flowDirection = double.NaN;
		}



		#region public properties

		/// <summary>
		/// The name of the quantity.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set
			{
				this.ThrowIfReadOnly();
				this.name = value;
			}
		}

		public double DTMHeight
		{
			get { return this.dTMHeight; }
			set
			{
				this.ThrowIfReadOnly();
				dTMHeight = value;
			}
		}

		public double DeltaHeightDTM
		{
			get { return this.deltaHeightDTM; }
			set
			{
				this.ThrowIfReadOnly();
				deltaHeightDTM = value;
			}
		}

		public double FlowRatio
		{
			get { return this.flowRatio; }
			set
			{
				this.ThrowIfReadOnly();
				flowRatio = value;
			}
		}

		public double FlowDirection
		{
			get { return this.flowDirection; }
			set
			{
				this.ThrowIfReadOnly();
				flowDirection = value;
			}
		}

		#endregion public properties



		/// <summary>Indicates whether the specified <see cref="RoadReferenceDTMSurveyResult"/> objects are equal.</summary>
		/// <param name="other">The <see cref="RoadReferenceDTMSurveyResult"/> instance to compare to the current instance.</param>
		/// <returns>True if the specified object is equal to the current instance, false otherwise.</returns>
		public bool Equals(RoadReferenceDTMSurveyResult other)
		{
			if (other == null)
				return false;
			else if (other.GetType() != this.GetType())
				return false;
			else
				return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>Indicates whether the specified objects are equal.</summary>
		/// <param name="obj">The <see cref="object"/> instance to compare to the current instance.</param>
		/// <returns>True if the specified object is equal to the current instance, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as RoadReferenceDTMSurveyResult);
		}

		/// <summary>Indicates whether the specified <see cref="IRoadReferenceDTMSurveyResult" /> is equal to the current instance.</summary>
		/// <param name="other">The <see cref="IRoadReferenceDTMSurveyResult" /> instance to compare to the current instance.</param>
		/// <returns>True if the specified object is equal to the current instance, false otherwise.</returns>
		public bool Equals(IRoadReferenceDTMSurveyResult other)
		{
			return RoadReferenceDTMSurveyResultMetadata.AreEqual(this, other);
		}

		/// <summary>Returns the hash code of the current instance.</summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>
		/// Makes this instance read-only and returns it as a typed value.
		/// </summary>
		/// <returns>A read-only <see cref="RoadReferenceDTMSurveyResult" /> instance.</returns>
		public new RoadReferenceDTMSurveyResult AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes this instance a constant instance and returns it as a typed value.
		/// </summary>
		/// <returns>A constant <see cref="RoadReferenceDTMSurveyResult" />.</returns>
		public new RoadReferenceDTMSurveyResult AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		public RoadReferenceDTMSurveyResult(RoadReferenceDTMSurveyResult other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		/// <summary>
		/// Creates a writable clone.
		/// </summary>
		/// <returns>A writable <see cref="RoadReferenceDTMSurveyResult" /> instance.</returns>
		public new RoadReferenceDTMSurveyResult CreateWritableClone()
		{
			return new RoadReferenceDTMSurveyResult(this);
		}

		/// <summary>
		/// Statically initializes this class.
		/// </summary>
		static RoadReferenceDTMSurveyResult()
		{
			{
				EqualsBuilder = new EqualsBuilder<RoadReferenceDTMSurveyResult>().Include(x => x.Name).Include(x => x.DTMHeight).Include(x => x.DeltaHeightDTM).Include(x => x.FlowRatio).Include(x => x.FlowDirection).Compile();
				HashCodeBuilder = new HashCodeBuilder<RoadReferenceDTMSurveyResult>().Include(x => x.Name).Include(x => x.DTMHeight).Include(x => x.DeltaHeightDTM).Include(x => x.FlowRatio).Include(x => x.FlowDirection).Compile();
			}
		}
	}
}
