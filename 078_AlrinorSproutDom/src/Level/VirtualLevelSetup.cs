using System;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Level {
	/// <summary>
	/// A level setup of a level survey
	/// </summary>
  [Serializable]
	[MetadataType(typeof(LevelSetupMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	
	public sealed partial class VirtualLevelSetup : Setup, ILevelSetup, IEquatable<VirtualLevelSetup> {

		private static readonly EqualsBuilder<VirtualLevelSetup> EqualsBuilder;
		private static readonly HashCodeBuilder<VirtualLevelSetup> HashCodeBuilder;

		#region Fields.

		[DataMember(Name = "sid")]
    private string stationId;

    [DataMember(Name = "ic")]
    private bool isCompleted;

		[DataMember(Name = "II")]
    private ILevelInstrumentInfo instrumentInfo;

		[DataMember(Name = "SO")]
    private List<ILevelMeasurement> measurements;

		[DataMember(Name = "R")]
    private ILevelSetupResult result;

  #endregion

		#region ctor.

		static VirtualLevelSetup() {
			EqualsBuilder = new EqualsBuilder<VirtualLevelSetup>()
				.Include(setup => setup.StationId)
				.Include(setup => setup.IsCompleted)
				.Include(setup => setup.InstrumentInfo)
				.Include(setup => setup.Result)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<VirtualLevelSetup>()
				.Include(setup => setup.StationId)
				.Include(setup => setup.IsCompleted)
				.Include(setup => setup.InstrumentInfo)
				.Include(setup => setup.Result)
				.Compile();
		}

		/// <summary>
		/// Creates a new VirtualLevelSetup instance.
		/// </summary>
		public VirtualLevelSetup() {

			// The slots for the collections are always created, even if they are never filled.
			Measurements = new List<ILevelMeasurement>();
		}

		#endregion

		#region Properties.


		/// <summary>
		/// Gets or sets the StationId
		/// </summary>
		public string StationId {
			get { return stationId; }
			set {
        ThrowIfReadOnly();
				stationId = value;
			}
		}

    /// <summary>
		/// Gets or sets the IsCompleted
		/// </summary>
		public bool IsCompleted {
			get { return isCompleted; }
			set {
        ThrowIfReadOnly();
				isCompleted = value;
			}
		}

		/// <summary>
		/// Gets or sets the InstrumentInfo
		/// </summary>
		public ILevelInstrumentInfo InstrumentInfo {
			get { return instrumentInfo; }
			set {
        ThrowIfReadOnly();
				instrumentInfo = value;
			}
		}

		/// <summary>
		/// Gets or sets the Measurements
		/// Not Default Equality Member
		/// </summary>
		public List<ILevelMeasurement> Measurements {
			get { return measurements; }
			private set {
				ThrowIfReadOnly();
				measurements = value;
			}
		}

		/// <summary>
		/// Gets or sets the Result
		/// </summary>
		public ILevelSetupResult Result {
			get { return result; }
			set {
        ThrowIfReadOnly();
				result = value;
			}
		}

		#endregion

		#region Public and Protected Methods.

		public override bool Equals(object obj) {

			return Equals(obj as VirtualLevelSetup);
			}

			/// <summary>
			/// Determines whether the specified object equals this instance.
			/// </summary>
			/// <param name="other">The object to compare.</param>
			/// <returns>true if they are equal; otherwise, false</returns>
			public bool Equals(VirtualLevelSetup other) {
        if(base.Equals(other)) {
          return EqualsBuilder.AreEqual(this, other);
        }
				return false;
			}

		/// <summary>
		/// Determines whether the specified <see cref="ILevelSetup"/> equals this instance.
		/// </summary>
		/// <param name="other">The setup to compare.</param>
		/// <returns>true if they are equal; otherwise, false</returns>
		public bool Equals(ILevelSetup other) {
			return LevelSetupMetadata.AreEqual(this, other);
		}

		public override int GetHashCode() {
		  return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Make this and all other objects that it references read-only
		/// </summary>
		public new VirtualLevelSetup AsReadOnly() {
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes this and all other objects that it references constant.
		/// </summary>
		public new VirtualLevelSetup AsConstant() {
			MakeConstant();
			return this;
		}

		public VirtualLevelSetup(VirtualLevelSetup other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		/// <summary>
		/// Creates a new, mutable clone.
		/// </summary>
		public VirtualLevelSetup CreateWritableClone() {
			return new VirtualLevelSetup(this);
		}
		#endregion

}
}
