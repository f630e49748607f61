namespace Alrinor.Sprout.Dom.Windows.Project
{
	using Alrinor.Sprout.Dom.Project;
	using Alrinor.Sprout.Model;
	using System;
	using System.CodeDom.Compiler;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(ProjectReferenceMetadata))]
	public class ProjectReferenceViewModel : EntityViewModel, IProjectReference, IEquatable<IProjectReference>
	{
		public ProjectReferenceViewModel(ProjectReference boxedObject) : this()
		{
			if (boxedObject == null) throw new ArgumentNullException("boxedObject");
			BoxedObject = boxedObject;
		}

		protected ProjectReferenceViewModel() 
		{
		}

		#region IProjectReference ---------------------------------------------

		private IProjectMetadata projectMetadata;
		public IProjectMetadata ProjectMetadata
		{
			get { return projectMetadata; }
			set
			{
				if (value == projectMetadata) return;
				projectMetadata = value;
				RaisePropertyChangedEvent("ProjectMetadata");
			}
		}

		private IStorageReference storage;
		public IStorageReference Storage
		{
			get { return storage; }
			set
			{
				if (value == storage) return;
				storage = value;
				RaisePropertyChangedEvent("Storage");
			}
		}

		private string location;
		public string Location
		{
			get { return location; }
			set
			{
				if (Object.Equals(value, location)) return;
				location = value;
				RaisePropertyChangedEvent("Location");
			}
		}

		#endregion

		#region IEquatable<IProjectReference> -----------------------------------

		public bool Equals(IProjectReference other)
		{
			return ProjectReferenceMetadata.AreEqual(this, other);
		}

		#endregion
	}
}
