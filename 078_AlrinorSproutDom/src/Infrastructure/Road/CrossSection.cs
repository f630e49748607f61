using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Runtime.Serialization;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

// $codecov suppress DebuggerNonUserCodeAttribute
namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
	#region Model : CrossSection

	/// <summary>
	/// CrossSection model class.
	/// </summary>
	/// <remarks>This class is fully generated via the \Model/_Tools/CodeGen templates.</remarks>
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(CrossSectionMetadata))]
	[SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", Justification = "Model code generated")]
	[SuppressMessage("Microsoft.Design", "CA1601:DoNotUseTimersThatPreventPowerStateChanges", Justification = "Model code generated")]
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Model code generated")]
	[SuppressMessage("Microsoft.Performance", "CA1821:RemoveEmptyFinalizers", Justification = "Model code generated")]
	[SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", Justification = "Model code generated")]
	[SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Model code generated")]
	public sealed partial class CrossSection
			: DomainObject, ICrossSection, IEquatable<CrossSection>
	{
		#region Fields

		[DataMember(Name = "x")]
		private string xid;

		/// <summary>
		/// CrossSection builder for Equals evaluation.
		/// </summary>
		private static EqualsBuilder<CrossSection>  EqualsBuilder; //NOSONAR

		/// <summary>
		/// CrossSection builder for GetHashCode evaluation.
		/// </summary>
        private static HashCodeBuilder<CrossSection>  HashCodeBuilder; //NOSONAR

		/// <summary>
		/// Name.
		/// </summary>
		[DataMember(Name = "n")]
		private string name;

		/// <summary>
		/// Description.
		/// </summary>
		[DataMember(Name = "d")]
		private string description;

		/// <summary>
		/// DateTime.
		/// </summary>
		[DataMember(Name = "dt")]
		private System.DateTime dateTime;

		/// <summary>
		/// DistanceAlong.
		/// </summary>
		[DataMember(Name = "di")]
		private double distanceAlong;

		/// <summary>
		/// LocatedAlong.
		/// </summary>
		[DataMember(Name = "L")]
		private IAlignment locatedAlong;

		/// <summary>
		/// PointAlong.
		/// </summary>
		[DataMember(Name = "p")]
		private Alrinor.Sprout.Math.Vector3D pointAlong;

		/// <summary>
		/// Components.
		/// </summary>
		[DataMember(Name = "C")]
		private List<ICrossSectionComponent> components;

		/// <summary>
		/// StringlineContinuity.
		/// </summary>
		[DataMember(Name = "sc")]
		private bool stringlineContinuity;

		#endregion // Fields

		#region Properties

		/// <summary>
		/// Id of the CrossSection.
		/// </summary>
		/// <value>Id of the CrossSection.</value>
		public string Id
		{
			get { return this.xid; }
			private set { this.xid = value; }
		}

		internal void CreateNewId()
		{
			this.xid = FastConvert.ToString(Guid.NewGuid());
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CrossSection"/>.
		/// </summary>
		public CrossSection()
		{
			this.xid = FastConvert.ToString(Guid.NewGuid());
			this.distanceAlong = Double.NaN;
			this.pointAlong = Alrinor.Sprout.Math.Vector3D.NaN;
			this.components = new List<ICrossSectionComponent>();
			this.stringlineContinuity = true;
		}

		/// <summary>
		/// Name.
		/// </summary>
		/// <value>Name.</value>
		public string Name
		{
			get
			{
				return name;
			}
			
			set
			{
				ThrowIfReadOnly();
				{
					name = value;
				}
			}
		}

		/// <summary>
		/// Description.
		/// </summary>
		/// <value>Description.</value>
		public string Description
		{
			get
			{
				return description;
			}
			
			set
			{
				ThrowIfReadOnly();
				{
					description = value;
				}
			}
		}

		/// <summary>
		/// DateTime.
		/// </summary>
		/// <value>DateTime.</value>
		public System.DateTime DateTime
		{
			get
			{
				return dateTime;
			}
			
			set
			{
				ThrowIfReadOnly();
				{
					dateTime = value;
				}
			}
		}

		/// <summary>
		/// DistanceAlong.
		/// </summary>
		/// <value>DistanceAlong.</value>
		public double DistanceAlong
		{
			get
			{
				return distanceAlong;
			}
			
			set
			{
				ThrowIfReadOnly();
				{
					distanceAlong = value;
				}
			}
		}

		/// <summary>
		/// LocatedAlong.
		/// </summary>
		/// <value>LocatedAlong.</value>
		public IAlignment LocatedAlong
		{
			get
			{
				return locatedAlong;
			}
			
			set
			{
				ThrowIfReadOnly();
				{
					locatedAlong = value;
				}
			}
		}

		/// <summary>
		/// PointAlong.
		/// </summary>
		/// <value>PointAlong.</value>
		public Alrinor.Sprout.Math.Vector3D PointAlong
		{
			get
			{
				return pointAlong;
			}
			
			set
			{
				ThrowIfReadOnly();
				{
					pointAlong = value;
				}
			}
		}

		/// <summary>
		/// Components.
		/// </summary>
		/// <value>Components.</value>
		public List<ICrossSectionComponent> Components
		{
			get
			{
				return components;
			}
			
			private set
			{
				ThrowIfReadOnly();
				{
					components = value;
				}
			}
		}

		/// <summary>
		/// StringlineContinuity.
		/// </summary>
		/// <value>StringlineContinuity.</value>
		public bool StringlineContinuity
		{
			get
			{
				return stringlineContinuity;
			}
			
			set
			{
				ThrowIfReadOnly();
				{
					stringlineContinuity = value;
				}
			}
		}

		#endregion // Properties

		#region Operators

		/// <summary>
		/// Compares this instance against the specified instance of CrossSection.
		/// </summary>
		/// <param name="other">The instance to compare to.</param>
		/// <returns><c>true</c> if the argument's and this instance's values are equal, <c>false</c>otherwise.</returns>
		public bool Equals(CrossSection other)
		{
			if (other != null)
			{
				return other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
			}
	
			return false;
		}

		/// <summary>
		/// Determines whether the specified <see><cref>Object</cref></see> is equal to the current <see><cref>Object</cref></see>.
		/// </summary>
		/// <param name="obj">The <see><cref>Object</cref></see> to compare with the current <see><cref>Object</cref></see>.</param>
		/// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as CrossSection);
		}

		/// <summary>
		/// Determines whether the specified ICrossSection is equal to the current object.
		/// </summary>
		/// <param name="other">The instance to compare to</param>
		/// <returns><c>true</c> if the argument's and this instance's values are equal, <c>false</c>otherwise.</returns>
		public bool Equals(ICrossSection other)
		{
			return CrossSectionMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Serves as a <see><cref>Hash</cref></see> function for a particular type. 
		/// </summary>
		/// <returns>A <see><cref>Hash</cref></see> code for the current <see cref="CrossSection"/>.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>
		/// Get read only version of this instance.
		/// </summary>
		/// <returns>Read only version of this instance.</returns>
		public CrossSection AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Get const version of this instance.
		/// </summary>
		/// <returns>Const version of this instance.</returns>
		public CrossSection AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		public CrossSection(CrossSection other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		/// <summary>
		/// Create a clone of this instance that is writable.
		/// </summary>
		/// <returns>writable clone of this instance.</returns>
		public CrossSection CreateWritableClone()
		{
			return new CrossSection(this);
		}

		#endregion // Operators

		#region Static Initializer
		/// <summary>
		/// [Internal] Static constructor that initialize the <see cref="CrossSection"/> class.
		/// </summary>
		static CrossSection()
		{
			// equals builder
			var equalsBuilder = new EqualsBuilder<CrossSection>();
			var hashCodeBuilder = new HashCodeBuilder<CrossSection>();
			equalsBuilder = equalsBuilder.Include(x => x.Name);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.Name);
			equalsBuilder = equalsBuilder.Include(x => x.Description);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.Description);
			equalsBuilder = equalsBuilder.Include(x => x.DateTime);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.DateTime);
			equalsBuilder = equalsBuilder.Include(x => x.DistanceAlong);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.DistanceAlong);
			equalsBuilder = equalsBuilder.Include(x => x.LocatedAlong);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.LocatedAlong);
			equalsBuilder = equalsBuilder.Include(x => x.PointAlong);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.PointAlong);
			equalsBuilder = equalsBuilder.Include(x => x.Components);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.Components);
			equalsBuilder = equalsBuilder.Include(x => x.StringlineContinuity);
			hashCodeBuilder = hashCodeBuilder.Include(x => x.StringlineContinuity);

			EqualsBuilder = equalsBuilder.Compile();
			HashCodeBuilder = hashCodeBuilder.Compile();
		}
		#endregion // Static Initializer
	}
	#endregion // Model : CrossSection
}
