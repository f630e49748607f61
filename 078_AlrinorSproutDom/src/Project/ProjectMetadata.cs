using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Project
{

	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(ProjectMetadataMetadata))]
	public sealed class ProjectMetadata : DomainObject, IProjectMetadata, IMetadataProvider, IEquatable<IProjectMetadata>, IEquatable<ProjectMetadata>
	{

		private static readonly ProjectMetadata DefaultField = new ProjectMetadata().AsReadOnly();

		private static EqualsBuilder<ProjectMetadata> EqualsBuilder = new EqualsBuilder<ProjectMetadata>()
			.Include(x => x.Name)
			.Include(x => x.ApplicationVersion)
			.Include(x => x.Description)
			.Include(x => x.IsPinned)
			.Include(x => x.Bounds)
			.Include(x => x.Created)
			.Include(x => x.LastModified)
			.Include(x => x.ProjectOwner)
			.Include(x => x.SurveyorName)
			.Include(x => x.SurveyorNumber)
			.Include(x => x.SurveyorEmail)
			.Include(x => x.Comments)
			.Include(x => x.Tags)
			.Include(x => x.CustomerId)
			.Include(x => x.CustomerContactPerson)
			.Include(x => x.CustomerContactNumber)
			.Include(x => x.CustomerEmail)
			.Include(x => x.CustomerSkype)
			.Include(x => x.CustomerWebsite)
			.Compile();

		private static HashCodeBuilder<ProjectMetadata> HashCodeBuilder = new HashCodeBuilder<ProjectMetadata>()
			.Include(x => x.Name)
			.Include(x => x.ApplicationVersion)
			.Include(x => x.Description)
			.Include(x => x.IsPinned)
			.Include(x => x.Bounds)
			.Include(x => x.Created)
			.Include(x => x.LastModified)
			.Include(x => x.ProjectOwner)
			.Include(x => x.SurveyorName)
			.Include(x => x.SurveyorNumber)
			.Include(x => x.SurveyorEmail)
			.Include(x => x.Comments)
			.Include(x => x.Tags)
			.Include(x => x.CustomerId)
			.Include(x => x.CustomerContactPerson)
			.Include(x => x.CustomerContactNumber)
			.Include(x => x.CustomerEmail)
			.Include(x => x.CustomerSkype)
			.Include(x => x.CustomerWebsite)
			.Compile();

		#region public accessors

		[DataMember(Name = "n")] private string name;
		[DataMember(Name = "av")] private string applicationVersion;
		[DataMember(Name = "d")] private string description;
		[DataMember(Name = "pi")] private byte[] previewImage;
		[DataMember(Name = "ip")] private bool isPinned;
		[DataMember(Name = "b")] private AxisAlignedBox bounds;
		[DataMember(Name = "dt")] private DateTime created;
		[DataMember(Name = "lm")] private DateTime lastModified;
		[DataMember(Name = "po")] private string projectOwner;
		[DataMember(Name = "sna")] private string surveyorName;
		[DataMember(Name = "snu")] private string surveyorNumber;
		[DataMember(Name = "sem")] private string surveyorEmail;
		[DataMember(Name = "co")] private string comments;
		[DataMember(Name = "t")] private string tags;
		[DataMember(Name = "cid")] private string customerId;
		[DataMember(Name = "ccp")] private string customerContactPerson;
		[DataMember(Name = "ccn")] private string customerContactNumber;
		[DataMember(Name = "cem")] private string customerEmail;
		[DataMember(Name = "csk")] private string customerSkype;
		[DataMember(Name = "cwe")] private string customerWebsite;
		[DataMember(Name = "els")] private IDictionary<double, double> ephemeralLeapSeconds;

		public static ProjectMetadata Default { get { return DefaultField; } }

		public override string ToString()
		{
			return name;
		}

		#endregion

		#region object lifecycle

		public ProjectMetadata()
		{
			bounds = AxisAlignedBox.UndefinedBox;
		}

		public ProjectMetadata(ProjectMetadata other)
		{
			bounds = AxisAlignedBox.UndefinedBox;
			CloneFrom(other);
		}

		#endregion

		#region common property accessors

		public string Name { get { return name; } set { ThrowIfReadOnly(); name = value; } }

		public string ApplicationVersion { get { return applicationVersion; } set { ThrowIfReadOnly(); applicationVersion = value; } }

		public string Description { get { return description; } set { ThrowIfReadOnly(); description = value; } }

		public byte[] PreviewImage { get { return previewImage; } set { ThrowIfReadOnly(); previewImage = value; } }

		public bool IsPinned { get { return isPinned; } set { ThrowIfReadOnly(); isPinned = value; } }

		public AxisAlignedBox Bounds { get { return bounds; } set { ThrowIfReadOnly(); bounds = value; } }

		public DateTime Created { get { return created; } set { ThrowIfReadOnly(); created = value; } }

		public DateTime LastModified { get { return lastModified; } set { ThrowIfReadOnly(); lastModified = value; } }

		public string ProjectOwner { get { return projectOwner; } set { ThrowIfReadOnly(); projectOwner = value; } }

		public string SurveyorName { get { return surveyorName; } set { ThrowIfReadOnly(); surveyorName = value; } }

		public string SurveyorNumber { get { return surveyorNumber; } set { ThrowIfReadOnly(); surveyorNumber = value; } }

		public string SurveyorEmail { get { return surveyorEmail; } set { ThrowIfReadOnly(); surveyorEmail = value; } }

		public string Comments { get { return comments; } set { ThrowIfReadOnly(); comments = value; } }

		public string Tags { get { return tags; } set { ThrowIfReadOnly(); tags = value; } }

		public string CustomerId { get { return customerId; } set { ThrowIfReadOnly(); customerId = value; } }

		public string CustomerContactPerson { get { return customerContactPerson; } set { ThrowIfReadOnly(); customerContactPerson = value; } }

		public string CustomerContactNumber { get { return customerContactNumber; } set { ThrowIfReadOnly(); customerContactNumber = value; } }

		public string CustomerEmail { get { return customerEmail; } set { ThrowIfReadOnly(); customerEmail = value; } }

		public string CustomerSkype { get { return customerSkype; } set { ThrowIfReadOnly(); customerSkype = value; } }

		public string CustomerWebsite { get { return customerWebsite; } set { ThrowIfReadOnly(); customerWebsite = value; } }

		public IDictionary<double, double> EphemeralLeapSeconds { get { return ephemeralLeapSeconds; } set { ThrowIfReadOnly(); ephemeralLeapSeconds = value; } }

		#endregion

		#region equality

		public bool Equals(ProjectMetadata other)
		{
			if (other == null || other.GetType() != GetType()) return false;
			return EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ProjectMetadata);
		}

		public bool Equals(IProjectMetadata other)
		{
			return ProjectMetadataMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		#endregion



		#region immutability

		public ProjectMetadata AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public ProjectMetadata AsConstant()
		{
			MakeConstant();
			return this;
		}

		public ProjectMetadata CreateWritableClone()
		{
			return new ProjectMetadata(this);
		}

		#endregion

	}
}
