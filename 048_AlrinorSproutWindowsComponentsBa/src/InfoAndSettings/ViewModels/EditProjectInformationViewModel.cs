/*
 * Edits a project's descriptive information on a settings page and applies it to the active
 * project. A snapshot copy of the edited view model is taken on activation, when editing starts,
 * and after each apply. CanApply compares the live fields with that snapshot, and CancelEdit
 * restores them from it. Applying commits the edited model, writes its metadata into the catalog's
 * project reference, and may queue one undoable composite operation that replaces the project's
 * code tables. Catalog change events for the same global catalog refresh code tables in both the
 * live model and the snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
	public sealed class EditProjectInformationViewModel : Conductor<Screen>.Collection.AllActive, IEditableObject, ISettingGroup, IHandle<GlobalCatalogChangedEventArgs>
	{
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Snapshot of the field values at the start of the current edit. Null means no edit is
		/// open, and the next named property change opens one.
		/// </summary>
		private ProjectInformationViewModel originProjectInformationViewModel;

		private readonly ProjectInformationViewModel projectInformationViewModel;

		private ProjectPerspective projectPerspective;

		/// <summary>
		/// Validation errors always disable apply. Otherwise apply is enabled when any of the
		/// twelve text fields differs from the snapshot. If the text is unchanged, a selected code
		/// table that is not from the project still enables it, so choosing an inventory table
		/// alone can be applied.
		/// </summary>
		public bool CanApply
		{
			get
			{
				bool result;
				if (this.ProjectInformationViewModel != null && this.originProjectInformationViewModel != null)
				{
					if (this.ProjectInformationViewModel.ValidationContext.HasAnyErrors)
					{
						result = false;
					}
					else if (!EditProjectInformationViewModel.AreEqual(this.originProjectInformationViewModel, this.ProjectInformationViewModel))
					{
						result = true;
					}
					else if (this.ProjectInformationViewModel.SelectedCodeTable != null)
					{
						result = !this.ProjectInformationViewModel.SelectedCodeTable.IsFromProject;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public ProjectInformationViewModel ProjectInformationViewModel
		{
			get
			{
				return this.projectInformationViewModel;
			}
		}

		internal ProjectPerspective ProjectPerspective
		{
			get
			{
				return this.projectPerspective;
			}
			set
			{
				this.projectPerspective = value;
			}
		}

		/// <summary>
		/// Adding the model to Items lets this AllActive conductor activate it together with the
		/// page. Subscribing to the event aggregator is what routes GlobalCatalogChangedEventArgs
		/// to Handle.
		/// </summary>
		internal EditProjectInformationViewModel(ProjectInformationViewModel projectInformationViewModel)
		{
			base.DisplayName = Resources.Backstage_ProjectInformation_Header;
			base.DisplayImageKey = "_cog";
			base.Items.Add(projectInformationViewModel);
			this.projectInformationViewModel = projectInformationViewModel;
			ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
		}

		/// <summary>
		/// Applying and ending an edit are the same action.
		/// </summary>
		public void Apply()
		{
			this.EndEdit();
		}

		/// <summary>
		/// Keeps an existing snapshot, so repeated calls do not move the baseline used by CanApply.
		/// </summary>
		public void BeginEdit()
		{
			if (this.originProjectInformationViewModel == null)
			{
				this.InitializeCache();
			}
		}

		/// <summary>
		/// Copies the snapshot values back into the live model, then drops the snapshot so the next
		/// named change starts a fresh edit.
		/// </summary>
		public void CancelEdit()
		{
			if (this.ProjectInformationViewModel != null)
			{
				if (this.originProjectInformationViewModel != null)
				{
					EditProjectInformationViewModel.CopyProjectInformations(this.ProjectInformationViewModel, this.originProjectInformationViewModel);
					this.originProjectInformationViewModel = null;
				}
			}
			this.NotifyOfPropertyChange(() => this.CanApply);
		}

		public void EndEdit()
		{
			// Without a live, undisposed perspective there is no catalog to write to, so nothing
			// is applied and the snapshot is kept.
			if (this.ProjectPerspective == null || this.ProjectPerspective.IsDisposed)
			{
				return;
			}
			// Invalid input is never committed, and the snapshot stays as it is.
			if (this.ProjectInformationViewModel == null || this.ProjectInformationViewModel.ValidationContext.HasAnyErrors)
			{
				return;
			}
			this.ProjectInformationViewModel.Commit();
			// The view model's metadata is copied into the catalog's project reference before the
			// project manager is told to update it.
			IProjectReference projectReference = this.ProjectPerspective.Catalog.ProjectReference;
			EditProjectInformationViewModel.CopyProjectMetadata(projectReference.ProjectMetadata, this.ProjectInformationViewModel.ProjectMetaData);
			((ProjectManager)SessionManager.Instance.ActiveSession.ProjectManager).Update(projectReference);

			CodeTableViewModel selectedCodeTable = this.ProjectInformationViewModel.SelectedCodeTable;
			// Inventory table selected: the lookup table is cloned, its tables are replaced by the
			// selected one (cloned if read-only), and a modify operation swaps the clone in.
			if (selectedCodeTable != null && selectedCodeTable.IsFromInventory)
			{
				ICodeTable codeTable4 = selectedCodeTable.CodeTable;
				CodeLookupTable codeLookupTable2 = this.ProjectPerspective.CodeLookupTable;
				CodeLookupTable codeLookupTable = codeLookupTable2.Clone();
				CodeTable codeTable5 = codeLookupTable2.CodeTables.OfType<CodeTable>().FirstOrDefault<CodeTable>();
				codeLookupTable.CodeTables.Clear();
				codeLookupTable.CodeTables.Add(codeTable4.CloneIfReadOnly<ICodeTable>());
				// Uses a comparer that matches layers by Name.
				DomainObject.FixDuplicates<ILayer>(codeLookupTable, new GenericComparer<ILayer>(x => x.Name));
				List<Operation> list = new List<Operation>();
				Operation operation = Operation.Factory.NewModifyOperation(codeLookupTable2, codeLookupTable);
				// A null modify operation is logged and ends the method early. The metadata has
				// already been written, but the snapshot and CanApply are not refreshed.
				if (operation == null)
				{
					EditProjectInformationViewModel.Logger.Warn("Project units changed");
					return;
				}
				list.Add(operation);
				// The previous first code table and all its layers are deleted only when the new
				// table is not identical to it.
				if (codeTable5 != null && !codeTable4.IsIdentical(codeTable5))
				{
					List<Entity> list3 = new List<Entity>
					{
						codeTable5
					};
					list3.AddRange(codeTable5.Layers.OfType<Layer>());
					list.Add(Operation.Factory.NewDeleteOperation(list3));
				}
				// The composite operation goes through the catalog history so it can be undone,
				// and the view refreshes when it completes.
				this.ProjectPerspective.Catalog.History.Do(Operation.Factory.NewCompositeOperation(list), this.OnInventoryCodeTableApplied, OperationNotificationOptions.Always);
			}
			else if (selectedCodeTable == CodeTableViewModel.Empty)
			{
				// Empty selection: nothing happens unless the project has a code table. Otherwise
				// the tables are replaced by one new table named after the project, and the old
				// first table and its layers are deleted.
				if (this.ProjectPerspective.CodeLookupTable.CodeTables.Count > 0)
				{
					List<Operation> list2 = new List<Operation>();
					CodeLookupTable o = this.ProjectPerspective.CodeLookupTable;
					CodeLookupTable codeLookupTable = o.Clone();
					CodeTable codeTable = (CodeTable)this.ProjectPerspective.CodeLookupTable.CodeTables.First<ICodeTable>();
					codeLookupTable.CodeTables.Clear();
					CodeTable codeTable2 = new CodeTable();
					codeTable2.Name = this.ProjectInformationViewModel.ProjectName;
					CodeTable codeTable3 = codeTable2;
					codeLookupTable.CodeTables.Add(codeTable3);
					list2.Add(Operation.Factory.NewModifyOperation(o, codeLookupTable));
					list2.Add(Operation.Factory.NewDeleteOperation(codeTable));
					list2.Add(Operation.Factory.NewDeleteOperation(codeTable.Layers.OfType<Layer>()));
					this.ProjectPerspective.Catalog.History.Do(Operation.Factory.NewCompositeOperation(list2), this.OnEmptyCodeTableApplied, OperationNotificationOptions.Always);
				}
			}
			// Taking a new snapshot makes the applied values the baseline, so CanApply turns false
			// until the next edit.
			this.InitializeCache();
			this.NotifyOfPropertyChange(() => this.CanApply);
		}

		public void Handle(GlobalCatalogChangedEventArgs message)
		{
		    if (message == null)
		        throw new ArgumentNullException(nameof(message));

		    // Events for other global catalogs are ignored.
		    if (message.GlobalCatalogId != this.projectInformationViewModel.GlobalCatalogId)
				return;
		    if (this.ProjectInformationViewModel != null)
		    {
		        this.ProjectInformationViewModel.UpdateCodeTables(message);
		    }
		    // The snapshot gets the same code table update, so a catalog change alone does not
		    // look like a user edit.
		    if (this.originProjectInformationViewModel != null)
		    {
		        this.originProjectInformationViewModel.UpdateCodeTables(message);
		    }
		}

		/// <summary>
		/// Listens for edits, loads the current project metadata into the model, then snapshots
		/// that state as the baseline.
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();
			this.ProjectInformationViewModel.PropertyChanged += this.OnProjectInformationViewModelPropertyChanged;
			this.ProjectInformationViewModel.UpdateProjectMetaData();
			this.InitializeCache();
		}

		protected override void OnDeactivate(bool close)
		{
			// The handler is detached before rolling back, so changes made while the page is
			// inactive are no longer tracked.
			this.ProjectInformationViewModel.PropertyChanged -= this.OnProjectInformationViewModelPropertyChanged;
			this.CancelEdit();
			base.OnDeactivate(close);
		}

		/// <summary>
		/// Compares only the twelve text fields, and the code table selection is left to CanApply.
		/// For example, "Site A " and "Site A" compare equal.
		/// </summary>
		private static bool AreEqual(object first, object second)
		{
			if (first == second)
			{
				return true;
			}
			if (first == null || second == null)
			{
				return false;
			}
			ProjectInformationViewModel left = (ProjectInformationViewModel)first;
			ProjectInformationViewModel right = (ProjectInformationViewModel)second;
			return EditProjectInformationViewModel.AreTextsEqual(left.ProjectName, right.ProjectName)
				&& EditProjectInformationViewModel.AreTextsEqual(left.ProjectOwner, right.ProjectOwner)
				&& EditProjectInformationViewModel.AreTextsEqual(left.SurveyorName, right.SurveyorName)
				&& EditProjectInformationViewModel.AreTextsEqual(left.SurveyorNumber, right.SurveyorNumber)
				&& EditProjectInformationViewModel.AreTextsEqual(left.SurveyorEmail, right.SurveyorEmail)
				&& EditProjectInformationViewModel.AreTextsEqual(left.Comments, right.Comments)
				&& EditProjectInformationViewModel.AreTextsEqual(left.CustomerId, right.CustomerId)
				&& EditProjectInformationViewModel.AreTextsEqual(left.CustomerContactPerson, right.CustomerContactPerson)
				&& EditProjectInformationViewModel.AreTextsEqual(left.CustomerContactNumber, right.CustomerContactNumber)
				&& EditProjectInformationViewModel.AreTextsEqual(left.CustomerEmail, right.CustomerEmail)
				&& EditProjectInformationViewModel.AreTextsEqual(left.CustomerSkype, right.CustomerSkype)
				&& EditProjectInformationViewModel.AreTextsEqual(left.CustomerWebsite, right.CustomerWebsite);
		}

		private static bool AreTextsEqual(object first, object second)
		{
			// Values are trimmed, and null, empty and whitespace-only strings all count as equal.
			// For example, "  " equals null. Other text is compared ordinally, so "abc" differs
			// from "ABC".
			string first2 = first == null ? null : ((string)first).Trim();
			string second2 = second == null ? null : ((string)second).Trim();
			if (string.IsNullOrEmpty(first2))
			{
				return string.IsNullOrEmpty(second2);
			}
			return string.Equals(first2, second2);
		}

		/// <summary>
		/// Copies the same twelve fields that AreEqual compares. A new field must be added to both
		/// methods, or CanApply and CancelEdit will ignore it.
		/// </summary>
		private static void CopyProjectInformations(object destination, object source)
		{
			ProjectInformationViewModel target = (ProjectInformationViewModel)destination;
			ProjectInformationViewModel origin = (ProjectInformationViewModel)source;
			target.ProjectName = origin.ProjectName;
			target.ProjectOwner = origin.ProjectOwner;
			target.SurveyorName = origin.SurveyorName;
			target.SurveyorNumber = origin.SurveyorNumber;
			target.SurveyorEmail = origin.SurveyorEmail;
			target.Comments = origin.Comments;
			target.CustomerId = origin.CustomerId;
			target.CustomerContactPerson = origin.CustomerContactPerson;
			target.CustomerContactNumber = origin.CustomerContactNumber;
			target.CustomerEmail = origin.CustomerEmail;
			target.CustomerSkype = origin.CustomerSkype;
			target.CustomerWebsite = origin.CustomerWebsite;
		}

		/// <summary>
		/// ProjectName maps to Name, and LastModified is stamped with the local time of the apply.
		/// </summary>
		private static void CopyProjectMetadata(object destination, object source)
		{
			IProjectMetadata target = (IProjectMetadata)destination;
			IProjectMetadata origin = (IProjectMetadata)source;
			target.Name = origin.Name;
			target.ProjectOwner = origin.ProjectOwner;
			target.SurveyorName = origin.SurveyorName;
			target.SurveyorNumber = origin.SurveyorNumber;
			target.SurveyorEmail = origin.SurveyorEmail;
			target.Comments = origin.Comments;
			target.CustomerId = origin.CustomerId;
			target.CustomerContactPerson = origin.CustomerContactPerson;
			target.CustomerContactNumber = origin.CustomerContactNumber;
			target.CustomerEmail = origin.CustomerEmail;
			target.CustomerSkype = origin.CustomerSkype;
			target.CustomerWebsite = origin.CustomerWebsite;
			target.LastModified = DateTime.Now;
		}

		private void InitializeCache()
		{
			// A separate model instance holds the snapshot, so later edits to the live model do
			// not change it.
			this.originProjectInformationViewModel = new ProjectInformationViewModel(false, false);
			EditProjectInformationViewModel.CopyProjectInformations(this.originProjectInformationViewModel, this.ProjectInformationViewModel);
			this.NotifyOfPropertyChange(() => this.CanApply);
		}

		/// <summary>
		/// An edit opens on the first change with a property name. An empty name, which signals
		/// that all properties changed, does not open one. CanApply is re-evaluated on every
		/// change.
		/// </summary>
		private void OnProjectInformationViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.originProjectInformationViewModel == null)
			{
				if (!string.IsNullOrEmpty(e.PropertyName))
				{
					this.BeginEdit();
				}
			}
			this.NotifyOfPropertyChange(() => this.CanApply);
		}

		/// <summary>
		/// Refreshes all bindings once the inventory table swap has run.
		/// </summary>
		private void OnInventoryCodeTableApplied(IOperation notification)
		{
			base.Refresh();
		}

		/// <summary>
		/// Refreshes all bindings once the empty table replacement has run.
		/// </summary>
		private void OnEmptyCodeTableApplied(IOperation notification)
		{
			base.Refresh();
		}
	}
}
