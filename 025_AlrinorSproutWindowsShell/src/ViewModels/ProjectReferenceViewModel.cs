/*
 * Presents one stored project reference to the UI. It combines the reference record with project
 * details and with a file path built from the base model's Path and Name. Properties backed by the
 * reference guard against a missing reference and fall back to false, empty text or an unset
 * value, while the project detail properties read Project directly. The file checks query the disk
 * on every read, so the deleted-project flag always reflects the current state of the file.
 */
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
	/// <summary>
	/// project reference information model
	/// </summary>
	public sealed class ProjectReferenceViewModel: BaseViewModel
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		private IProjectReference reference;
		
		#region properties
		/// <summary>
		/// Writes through to the reference; a set is ignored when no reference exists or when the
		/// value already matches.
		/// </summary>
		public bool IsProjectActive {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Reference != null && Reference.Active;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (Reference == null) {
					return;
				}
				if (Reference.Active == value) {
					return;
				}
				Reference.Active = value;
			}
		}

		public bool IsDeletedLocalProject {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Checks the path built by FileName rather than Reference.FilePath, so the two
				// paths can disagree.
				bool hasFile = IsProjectFileAvailable; // file available in local disk
				bool hasReference = Reference != null && !string.IsNullOrWhiteSpace(Reference.FilePath); //has reference in database
				// project file has been deleted from local computer but still exist project reference, so we think it a deleted item
				return !hasFile && hasReference;
			}
		}

		public bool IsProjectFileAvailable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return File.Exists(FileName);
			}
		}

		internal IProjectReference Reference {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return reference;
			}
		}

		public string FileName {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Concatenates with no separator, so Path "C:\p\" and Name "A" give "C:\p\A"
				// followed by the extension; Path must carry its own trailing separator.
				return Path + string.Empty + Name + string.Empty + Alrinor.Sprout.Windows.Shell.Resources.Resources.ProjectExtension;
			}
		}

		public string LastAccessed {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Invariant culture keeps digits and separators the same in every locale, and the
				// pattern places four spaces between date and time.
				return Reference != null ? this.Reference.LastAccessed.ToString("yyyy-MM-dd    HH:mm:ss", CultureInfo.InvariantCulture) : string.Empty;
			}
		}

		public ProjectInventoryReference ProjectInventoryReference {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Creates a new object on each read; guid and name are set only when a reference
				// exists, while the path is always filled.
				ProjectInventoryReference result = new ProjectInventoryReference();
				if (this.Reference != null) {
					result.ProjectGuid = this.Reference.ProjectGuid;
					result.ProjectName = this.ProjectName;
				}
				result.ProjectPath = FileName;
				return result;
			}
		}

		public string ProjectName {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Name;
			}
		}
		
		public string ProjectOwner {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Unlike the reference-backed properties, the project detail getters from here on
				// read Project with no null check.
				return Project.Owner;
			}
        }

		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Project.Description;
			}
		}

		public string Comments {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Project.Comments;
			}
		}
		
		public string Location {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Project.Location;
			}
        }
        
        public string CustomerContactPerson {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Project.CustomerContactPerson;
			}
		}
		public string CustomerContactNumber {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.CustomerContactNumber;
			}
		}
		public string CustomerEmail {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.CustomerEmail;
			}
		}
		public string CustomerSkype {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.CustomerSkype;
			}
		}
		public string CustomerWebsite {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.CustomerWebsite;
			}
		}
		public string SurveyorName {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.SurveyorName;
			}
		}
		public string SurveyorNumber {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.SurveyorNumber;
			}
		}
		public string SurveyorEmail {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.SurveyorEmail;
			}
		}
		public string CustomerId {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return Project.CustomerId;
			}
		}
		
		public string Tags {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Project.Tags;
			}
		}

		public string Storage {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Gives the text form of ProjectStorage, or empty text when there is no reference.
				return Reference != null ? Reference.ProjectStorage.ToString() : string.Empty;
			}
		}
        #endregion
    }
}
