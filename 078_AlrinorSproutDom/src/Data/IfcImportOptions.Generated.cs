using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.Data
{
	/// <summary>
	/// Options to control data import.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable()]
	[MetadataType(typeof(IfcImportOptionsMetadata))]
	public sealed class IfcImportOptions : DomainObject, IIfcImportOptions, IEquatable<IfcImportOptions>
	{
		private static EqualsBuilder<IfcImportOptions> EqualsBuilder = new EqualsBuilder<IfcImportOptions>()
			.Include(d => d.ImportIfcSharedBldgServiceElements)
			.Include(c => c.ImportIfcSharedComponentElements)
			.Include(b => b.ImportIfcSharedBldgElements)
			.Include(d => d.ImportIfcSharedMgmtElements)
			.Include(d => d.ImportIfcSharedFacilitiesElements)
			.Include(d => d.ImportIfcHvacDomain)
			.Include(d => d.ImportIfcElectricalDomain)
			.Include(d => d.ImportIfcArchitectureDomain)
			.Include(d => d.ImportIfcConstructionMgmtDomain)
			.Include(d => d.ImportIfcBuildingControlsDomain)
			.Include(d => d.ImportIfcPlumbingFireProtectionDomain)
			.Include(d => d.ImportIfcStructuralElementsDomain)
			.Include(d => d.ImportIfcStructuralAnalysisDomain)
			.Compile();

		private static HashCodeBuilder<IfcImportOptions> HashCodeBuilder = new HashCodeBuilder<IfcImportOptions>()
			.Include(d => d.ImportIfcSharedBldgServiceElements)
			.Include(c => c.ImportIfcSharedComponentElements)
			.Include(b => b.ImportIfcSharedBldgElements)
			.Include(d => d.ImportIfcSharedMgmtElements)
			.Include(d => d.ImportIfcSharedFacilitiesElements)
			.Include(d => d.ImportIfcHvacDomain)
			.Include(d => d.ImportIfcElectricalDomain)
			.Include(d => d.ImportIfcArchitectureDomain)
			.Include(d => d.ImportIfcConstructionMgmtDomain)
			.Include(d => d.ImportIfcBuildingControlsDomain)
			.Include(d => d.ImportIfcPlumbingFireProtectionDomain)
			.Include(d => d.ImportIfcStructuralElementsDomain)
			.Include(d => d.ImportIfcStructuralAnalysisDomain)
			.Compile();

		[DataMember(Name = "sbse")]
		private bool importIfcSharedBldgServiceElements = false;
		[DataMember(Name = "sce")]
		private bool importIfcSharedComponentElements = true;
		[DataMember(Name = "sbe")]
		private bool importIfcSharedBldgElements = true;
		[DataMember(Name = "sme")]
		private bool importIfcSharedMgmtElements = false;
		[DataMember(Name = "sfe")]
		private bool importIfcSharedFacilitiesElements = false;
		[DataMember(Name = "hd")]
		private bool importIfcHvacDomain = false;
		[DataMember(Name = "ed")]
		private bool importIfcElectricalDomain = false;
		[DataMember(Name = "ad")]
		private bool importIfcArchitectureDomain = true;
		[DataMember(Name = "cmd")]
		private bool importIfcConstructionMgmtDomain = false;
		[DataMember(Name = "bcd")]
		private bool importIfcBuildingControlsDomain = false;
		[DataMember(Name = "pfpd")]
		private bool importIfcPlumbingFireProtectionDomain = false;
		[DataMember(Name = "sed")]
		private bool importIfcStructuralElementsDomain = true;
		[DataMember(Name = "sad")]
		private bool importIfcStructuralAnalysisDomain = false;

		/// <summary>
		/// Initializes an instance of the IfcImportOptions class
		/// </summary>
		public IfcImportOptions()
		{
		}

		/// <summary>
		/// Initializes an instance of the IfcImportOptions class that is
		/// a copy of the specified instance.
		/// </summary>
		/// <param name="other">Another IfcImportOptions instance from which to copy all properties.</param>
		public IfcImportOptions(IfcImportOptions other)
		{
			this.CloneFrom(other);
		}

		/// <summary>
		/// Gets or sets whether IfcSharedBldgServiceElements should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcSharedBldgServiceElements
		{
			get { return this.importIfcSharedBldgServiceElements; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcSharedBldgServiceElements = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcSharedComponentElements should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcSharedComponentElements
		{
			get { return this.importIfcSharedComponentElements; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcSharedComponentElements = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcSharedBldgElements should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcSharedBldgElements
		{
			get { return this.importIfcSharedBldgElements; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcSharedBldgElements = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcSharedMgmtElements should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcSharedMgmtElements
		{
			get { return this.importIfcSharedMgmtElements; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcSharedMgmtElements = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcSharedFacilitiesElements should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcSharedFacilitiesElements
		{
			get { return this.importIfcSharedFacilitiesElements; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcSharedFacilitiesElements = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcHvacDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcHvacDomain
		{
			get { return this.importIfcHvacDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcHvacDomain = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcElectricalDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcElectricalDomain
		{
			get { return this.importIfcElectricalDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcElectricalDomain = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcArchitectureDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcArchitectureDomain
		{
			get { return this.importIfcArchitectureDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcArchitectureDomain = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcConstructionMgmtDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcConstructionMgmtDomain
		{
			get { return this.importIfcConstructionMgmtDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcConstructionMgmtDomain = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcBuildingControlsDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcBuildingControlsDomain
		{
			get { return this.importIfcBuildingControlsDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcBuildingControlsDomain = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcPlumbingFireProtectionDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcPlumbingFireProtectionDomain
		{
			get { return this.importIfcPlumbingFireProtectionDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcPlumbingFireProtectionDomain = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcStructuralElementsDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcStructuralElementsDomain
		{
			get { return this.importIfcStructuralElementsDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcStructuralElementsDomain = value;
			}
		}
		/// <summary>
		/// Gets or sets whether IfcStructuralAnalysisDomain should
		/// be imported during IMPORT_DATA
		/// </summary>
		public bool ImportIfcStructuralAnalysisDomain
		{
			get { return this.importIfcStructuralAnalysisDomain; }
			set
			{
				ThrowIfReadOnly();
				this.importIfcStructuralAnalysisDomain = value;
			}
		}

		public bool Equals(IfcImportOptions other)
		{
			if (other == null)
			{
				return false;
			}

			if (!other.GetType().Equals(this.GetType()))
			{
				return false;
			}

			return EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as IfcImportOptions);
		}

		public bool Equals(IIfcImportOptions other)
		{
			return IfcImportOptionsMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		public IfcImportOptions AsReadOnly()
		{
			if (IsReadOnly)
			{
				return this;
			}
			else
			{
				MakeReadOnly();
				return this;
			}
		}

		public IfcImportOptions AsConstant()
		{
			if (!IsConstant)
			{
				MakeConstant();
			}
			return this;
		}

		public IfcImportOptions CreateWritableClone()
		{
			return new IfcImportOptions(this);
		}
	}
}
