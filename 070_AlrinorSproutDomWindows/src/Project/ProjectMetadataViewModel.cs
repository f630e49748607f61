namespace Alrinor.Sprout.Dom.Windows.Project
{
	using Alrinor.Sprout.Dom.Project;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(ProjectMetadataMetadata))]
	public class ProjectMetadataViewModel : SproutDomainViewModel, IProjectMetadata, IEquatable<IProjectMetadata>
	{
		public ProjectMetadataViewModel(ProjectMetadata boxedObject) : this()
		{
			if (boxedObject == null) throw new ArgumentNullException("boxedObject");
			BoxedObject = boxedObject;
		}

		protected ProjectMetadataViewModel() 
		{
			bounds = AxisAlignedBox.UndefinedBox;
		}

		#region IProjectMetadata ----------------------------------------------

		private string name;
		public string Name
		{
			get { return name; }
			set
			{
				if (value == name) return;
				name = value;
				RaisePropertyChangedEvent("Name");
			}
		}

		private string applicationVersion;
		public string ApplicationVersion
		{
			get { return applicationVersion; }
			set
			{
				if (Object.Equals(value, applicationVersion)) return;
				applicationVersion = value;
				RaisePropertyChangedEvent("ApplicationVersion");
			}
		}

		private string description;
		public string Description
		{
			get { return description; }
			set
			{
				if (value == description) return;
				description = value;
				RaisePropertyChangedEvent("Description");
			}
		}

		private byte[] previewImage;
		public byte[] PreviewImage
		{
			get { return previewImage; }
			set
			{
				if (Object.Equals(value, previewImage)) return;
				previewImage = value;
				RaisePropertyChangedEvent("PreviewImage");
			}
		}

		private bool isPinned;
		public bool IsPinned
		{
			get { return isPinned; }
			set
			{
				if (Object.Equals(value, isPinned)) return;
				isPinned = value;
				RaisePropertyChangedEvent("IsPinned");
			}
		}

		private AxisAlignedBox bounds;
		public AxisAlignedBox Bounds
		{
			get { return bounds; }
			set
			{
				if (Object.Equals(value, bounds)) return;
				bounds = value;
				RaisePropertyChangedEvent("Bounds");
			}
		}

		private DateTime created;
		public DateTime Created
		{
			get { return created; }
			set
			{
				if (Object.Equals(value, created)) return;
				created = value;
				RaisePropertyChangedEvent("Created");
			}
		}

		private DateTime lastModified;
		public DateTime LastModified
		{
			get { return lastModified; }
			set
			{
				if (Object.Equals(value, lastModified)) return;
				lastModified = value;
				RaisePropertyChangedEvent("LastModified");
			}
		}

		private string projectOwner;
		public string ProjectOwner
		{
			get { return projectOwner; }
			set
			{
				if (Object.Equals(value, projectOwner)) return;
				projectOwner = value;
				RaisePropertyChangedEvent("ProjectOwner");
			}
		}

		private string surveyorName;
		public string SurveyorName
		{
			get { return surveyorName; }
			set
			{
				if (Object.Equals(value, surveyorName)) return;
				surveyorName = value;
				RaisePropertyChangedEvent("SurveyorName");
			}
		}

		private string surveyorNumber;
		public string SurveyorNumber
		{
			get { return surveyorNumber; }
			set
			{
				if (Object.Equals(value, surveyorNumber)) return;
				surveyorNumber = value;
				RaisePropertyChangedEvent("SurveyorNumber");
			}
		}

		private string surveyorEmail;
		public string SurveyorEmail
		{
			get { return surveyorEmail; }
			set
			{
				if (Object.Equals(value, surveyorEmail)) return;
				surveyorEmail = value;
				RaisePropertyChangedEvent("SurveyorEmail");
			}
		}
		private string comments;
		public string Comments
		{
			get { return comments; }
			set
			{
				if (Object.Equals(value, comments)) return;
				comments = value;
				RaisePropertyChangedEvent("Comments");
			}
		}

		private string tags;
		public string Tags
		{
			get { return tags; }
			set
			{
				if (Object.Equals(value, tags)) return;
				tags = value;
				RaisePropertyChangedEvent("Tags");
			}
		}

		private string customerId;
		public string CustomerId
		{
			get { return customerId; }
			set
			{
				if (Object.Equals(value, customerId)) return;
				customerId = value;
				RaisePropertyChangedEvent("CustomerId");
			}
		}

		private string customerContactPerson;
		public string CustomerContactPerson
		{
			get { return customerContactPerson; }
			set
			{
				if (Object.Equals(value, customerContactPerson)) return;
				customerContactPerson = value;
				RaisePropertyChangedEvent("CustomerContactPerson");
			}
		}

		private string customerContactNumber;
		public string CustomerContactNumber
		{
			get { return customerContactNumber; }
			set
			{
				if (Object.Equals(value, customerContactNumber)) return;
				customerContactNumber = value;
				RaisePropertyChangedEvent("CustomerContactNumber");
			}
		}

		private string customerEmail;
		public string CustomerEmail
		{
			get { return customerEmail; }
			set
			{
				if (Object.Equals(value, customerEmail)) return;
				customerEmail = value;
				RaisePropertyChangedEvent("CustomerEmail");
			}
		}

		private string customerSkype;
		public string CustomerSkype
		{
			get { return customerSkype; }
			set
			{
				if (Object.Equals(value, customerSkype)) return;
				customerSkype = value;
				RaisePropertyChangedEvent("CustomerSkype");
			}
		}

		private string customerWebsite;
		public string CustomerWebsite
		{
			get { return customerWebsite; }
			set
			{
				if (Object.Equals(value, customerWebsite)) return;
				customerWebsite = value;
				RaisePropertyChangedEvent("CustomerWebsite");
			}
		}

		private IDictionary<double, double> ephemeralLeapSeconds;
		public IDictionary<double, double> EphemeralLeapSeconds
		{
			get { return ephemeralLeapSeconds; }
			set
			{
				if (Object.Equals(value, ephemeralLeapSeconds)) return;
				ephemeralLeapSeconds = value;
				RaisePropertyChangedEvent("EphemeralLeapSeconds");
			}
		}

		#endregion

		#region IEquatable<IProjectMetadata> ------------------------------------

		public bool Equals(IProjectMetadata other)
		{
			return ProjectMetadataMetadata.AreEqual(this, other);
		}

		#endregion
	}
}
