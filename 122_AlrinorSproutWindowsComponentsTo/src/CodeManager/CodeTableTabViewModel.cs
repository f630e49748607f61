using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.ClassificationRules;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
	/// <summary>
	/// Class CodeTableTabViewModel.
	/// </summary>
	public sealed class CodeTableTabViewModel : CodeManagerTabViewModel, ICopyPastOperationBehaviorTarget
	{
		/// <summary>
		/// The classification filter.
		/// </summary>
		private CodeClassification classificationFilter;

		/// <summary>
		/// The selected row view model.
		/// </summary>
		private object selectedRowViewModel;

		/// <summary>
		/// Initializes a new instance of the <see cref="CodeTableTabViewModel" /> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="codeTable">The code table.</param>
		public CodeTableTabViewModel(CodeManagerContext context, ICodeTable codeTable)
			: base(context)
		{
			CodeTables = new List<CodeTableViewModel> { new CodeTableViewModel(context, (CodeTable)codeTable) };

			DisplayName = Properties.Resources.CodeManagerView_TabHeader_CodeTable;
			ImageKey = "/Alrinor.Sprout.Windows.Components.Tools;component/Resources/Code-16.png";

			SelectedCodeAttributes = new List<CodeAttributeGridViewModel>();
			SelectedCodes = new List<CodeGridViewModel>();

			// The initial selection is set before subscribing, so OnSelectedItemChanged does not
			// run for it.
			Context.SelectedItem = CodeTables.First();
			Context.SelectedItemChanged += this.OnSelectedItemChanged;
			Context.CodeClassificationChanged += this.OnCodeClassificationChanged;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="CodeManagerToolViewModel" /> can convert line
		/// area code to point code.
		/// </summary>
		/// <value><c>true</c> if this instance can convert line area code to to point code; <c>false</c> if not.</value>
		public override bool CanConvertLineAreaCodeToPointCode
		{
			get
			{
				// A field code table is read-only, so no kind conversion is offered there.
				if (Context.CurrentCodeTable.IsFieldCodeTable)
				{
					return false;
				}

				var row = this.selectedRowViewModel;
				// Only code and group rows are checked. For a group row, CodeManagerContext
				// decides based on the group.
				if (row is CodeGridViewModel)
				{
					return CodeManagerContext.CanConvertLineAreaCodeToPointCode((CodeGridViewModel)row);
				}
				if (row is CodeGroupGridViewModel)
				{
					return CodeManagerContext.CanConvertLineAreaCodeToPointCode((CodeGroupGridViewModel)row);
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="CodeManagerToolViewModel" /> can convert point
		/// code to line area code.
		/// </summary>
		/// <value><c>true</c> if this instance can convert point code to line area code; <c>false</c> if not.</value>
		public override bool CanConvertPointCodeToLineAreaCode
		{
			get
			{
				if (Context.CurrentCodeTable.IsFieldCodeTable)
				{
					return false;
				}
				var row = this.selectedRowViewModel;
				if (row is CodeGridViewModel)
				{
					return CodeManagerContext.CanConvertPointCodeToLineAreaCode((CodeGridViewModel)row);
				}
				if (row is CodeGroupGridViewModel)
				{
					return CodeManagerContext.CanConvertPointCodeToLineAreaCode((CodeGroupGridViewModel)row);
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the selected rows can be deleted.
		/// </summary>
		/// <value><c>true</c> if this instance can delete; otherwise, <c>false</c>.</value>
		public override bool CanDelete
		{
			get
			{
				// Deleting needs an editable table and a selected row of any kind.
				if (Context.CurrentCodeTable.IsFieldCodeTable)
				{
					return false;
				}

				return this.selectedRowViewModel != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [can new code].
		/// </summary>
		/// <value><c>true</c> if [can new code]; otherwise, <c>false</c>.</value>
		public bool CanNewCode
		{
			get
			{
				if (Context.CurrentCodeTable.IsFieldCodeTable)
				{
					return false;
				}

				// A new code needs a selected group, and a new attribute needs a selected code.
				// Each level's parent must be the selected item.
				return CurrentCodeGroup != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [can new code attribute].
		/// </summary>
		/// <value><c>true</c> if [can new code attribute]; otherwise, <c>false</c>.</value>
		public bool CanNewCodeAttribute
		{
			get
			{
				if (Context.CurrentCodeTable.IsFieldCodeTable)
				{
					return false;
				}

				return CurrentCode != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [can new code group].
		/// </summary>
		/// <value><c>true</c> if [can new code group]; otherwise, <c>false</c>.</value>
		public bool CanNewCodeGroup
		{
			get
			{
				if (Context.CurrentCodeTable.IsFieldCodeTable)
				{
					return false;
				}

				return CurrentCodeTable != null;
			}
		}

		/// <summary>
		/// Gets or sets the classification filter.
		/// </summary>
		/// <value>The classification filter.</value>
		public CodeClassification ClassificationFilter
		{
			get
			{
				return this.classificationFilter;
			}

			set
			{
				// The property-change notification is raised only when the value actually changes.
				if (this.classificationFilter == value)
				{
					return;
				}

				this.classificationFilter = value;

				this.NotifyOfPropertyChange(() => this.ClassificationFilter);
			}
		}

		/// <summary>
		/// Gets the code attribute name max length.
		/// </summary>
		/// <value>The code attribute name max length.</value>
		public int CodeAttributeNameMaxLength
		{
			get
			{
				var classification = Context.CodeClassification;
				if (classification != null && classification.HasRules)
				{
					var attributeNameLengthLimit = classification.Rules.OfType<AttributeNameLengthLimit>().FirstOrDefault();
					if (attributeNameLengthLimit != null)
					{
						// The rule can only lower the limit. A rule of 40 still yields 27, and a
						// rule of 10 yields 10.
						return System.Math.Min(27, attributeNameLengthLimit.MaximumLength);
					}
				}

				return 27;
			}
		}

		/// <summary>
		/// Gets the maximum length of the name of the code.
		/// </summary>
		public int CodeNameMaxLength
		{
			get
			{
				var classification = this.Context.CodeClassification;
				var rule = classification != null && classification.HasRules
					? classification.Rules.OfType<CodeNameLengthLimit>().FirstOrDefault()
					: null;

				// Unlike the other two limits, a code name rule is used as it is, even above 48.
				// Without a rule the limit is 48.
				return rule?.MaximumLength ?? 48;
			}
		}

		/// <summary>
		/// Gets the code tables.
		/// </summary>
		/// <value>The code tables.</value>
		public List<CodeTableViewModel> CodeTables { get; }

		/// <summary>
		/// Gets the current code.
		/// </summary>
		/// <value>The current code.</value>
		public CodeGridViewModel CurrentCode
		{
			get
			{
				return Context.SelectedItem as CodeGridViewModel;
			}
		}

		/// <summary>
		/// Gets the current code group.
		/// </summary>
		/// <value>The current code group.</value>
		public CodeGroupGridViewModel CurrentCodeGroup
		{
			get
			{
				return Context.SelectedItem as CodeGroupGridViewModel;
			}
		}

		/// <summary>
		/// Gets the current code table.
		/// </summary>
		/// <value>The current code table.</value>
		public CodeTableViewModel CurrentCodeTable
		{
			get
			{
				return Context.SelectedItem as CodeTableViewModel;
			}
		}

		/// <summary>
		/// Gets the maximum length of the description.
		/// </summary>
		/// <value>The maximum length of the description.</value>
		public int DescriptionMaxLength
		{
			get
			{
				var classification = Context.CodeClassification;
				if (classification != null && classification.HasRules)
				{
					var rule = classification.Rules.OfType<DescriptionLengthLimit>().FirstOrDefault();
					if (rule != null)
					{
						// The description limit works the same way: it is capped at 48, so a rule
						// of 60 yields 48.
						return System.Math.Min(48, rule.MaximumLength);
					}
				}

				return 48;
			}
		}

		/// <summary>
		/// Gets the selected <see cref="CodeAttributeGridViewModel"/>.
		/// </summary>
		public List<CodeAttributeGridViewModel> SelectedCodeAttributes { get; }

		/// <summary>
		/// Gets the selected <see cref="CodeGridViewModel"/>.
		/// </summary>
		public List<CodeGridViewModel> SelectedCodes { get; }

		/// <summary>
		/// Gets or sets the selected row view model.
		/// </summary>
		/// <value>The selected row view model.</value>
		public object SelectedRowViewModel
		{
			get
			{
				return this.selectedRowViewModel;
			}

			set
			{
				// Context.RaiseSelectedRowChanged fires only on a real change. Setting the same
				// row again has no effect.
				if (this.selectedRowViewModel == value)
				{
					return;
				}

				this.selectedRowViewModel = value;
				Context.RaiseSelectedRowChanged();
			}
		}

		/// <summary>
		/// Gets a value indicating whether [show code and block attribute grid].
		/// </summary>
		/// <value><c>true</c> if [show code and block attribute grid]; otherwise, <c>false</c>.</value>
		public bool ShowCodeAndBlockAttributeGrid
		{
			get
			{
				// This is true only for a selected code that has at least one block attribute. A
				// null BlockAttributes list counts as none.
				return (this.Context.SelectedItem as CodeGridViewModel)?.BlockAttributes?.Any() == true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [show code attribute grid].
		/// </summary>
		/// <value><c>true</c> if [show code attribute grid]; otherwise, <c>false</c>.</value>
		public bool ShowCodeAttributeGrid
		{
			get
			{
				// The plain attribute grid and the block attribute grid are mutually exclusive for
				// a selected code.
				return this.Context.SelectedItem is CodeGridViewModel && !this.ShowCodeAndBlockAttributeGrid;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [show code grid].
		/// </summary>
		/// <value><c>true</c> if [show code grid]; otherwise, <c>false</c>.</value>
		public bool ShowCodeGrid
		{
			get
			{
				return this.Context.SelectedItem is CodeGroupGridViewModel;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [show code group grid].
		/// </summary>
		/// <value><c>true</c> if [show code group grid]; otherwise, <c>false</c>.</value>
		public bool ShowCodeGroupGrid
		{
			get
			{
				return this.Context.SelectedItem is CodeTableViewModel;
			}
		}

		/// <summary>
		/// Convert line/area code to point code.
		/// </summary>
		public override void ConvertLineAreaCodeToPointCode()
		{
			// When the table is selected, every code in every selected group is converted. When a
			// group is selected, only the selected codes are converted. Any other selection does
			// nothing and raises no row change.
			var item = this.Context.SelectedItem;
			if (item is CodeTableViewModel)
			{
				ConvertLineAreaCodeToPointCode(this.Context.SelectedCodeGroups.SelectMany(cg => cg.Codes));
			}
			else if (item is CodeGroupGridViewModel)
			{
				ConvertLineAreaCodeToPointCode(this.SelectedCodes);
			}
			else
			{
				return;
			}

			// The row is re-raised so that the CanConvert properties and the grids re-read the
			// changed kinds.
			this.Context.RaiseSelectedRowChanged();
		}

		/// <summary>
		/// Convert point code to line/area code.
		/// </summary>
		public override void ConvertPointCodeToLineAreaCode()
		{
			var item = this.Context.SelectedItem;
			if (item is CodeTableViewModel)
			{
				ConvertPointCodeToLineAreaCode(this.Context.SelectedCodeGroups.SelectMany(cg => cg.Codes));
			}
			else if (item is CodeGroupGridViewModel)
			{
				ConvertPointCodeToLineAreaCode(this.SelectedCodes);
			}
			else
			{
				return;
			}

			this.Context.RaiseSelectedRowChanged();
		}

		/// <summary>
		/// Convert line/area code to point code.
		/// </summary>
		/// <param name="codeGridViewModels">The code grid view models.</param>
		internal static void ConvertLineAreaCodeToPointCode(IEnumerable<CodeGridViewModel> codeGridViewModels)
		{
			// The sequence is copied with ToList first, because changing CodeKind below alters the
			// CanConvert filter result while the loop is still running.
			foreach (var codeGridVM in codeGridViewModels.Where(CodeManagerContext.CanConvertLineAreaCodeToPointCode).ToList())
			{
				// The mapping keeps the former kind in StringableCode: Area becomes Point+Line,
				// and Line becomes Point+Arc. ConvertPointCodeToLineAreaCode reverses this
				// exactly, so a round trip restores the original kind. Kinds other than Area and
				// Line pass through unchanged.
				switch (codeGridVM.CodeKind)
				{
					case CodeKind.Area:
						codeGridVM.CodeKind = CodeKind.Point;
						codeGridVM.StringableCode = StringableCode.Line;
						break;
					case CodeKind.Line:
						codeGridVM.CodeKind = CodeKind.Point;
						codeGridVM.StringableCode = StringableCode.Arc;
						break;
				}
			}
		}

		/// <summary>
		/// Convert point code to line/area code.
		/// </summary>
		/// <param name="codeGridViewModels">The code grid view models.</param>
		internal static void ConvertPointCodeToLineAreaCode(IEnumerable<CodeGridViewModel> codeGridViewModels)
		{
			// The candidates are snapshotted before their kind changes, for the same reason as in
			// the opposite conversion.
			foreach (var codeGridVM in codeGridViewModels.Where(CodeManagerContext.CanConvertPointCodeToLineAreaCode).ToList())
			{
				// Only Line and Arc point codes map back, to Area and Line. StringableCode is
				// reset to Undefined because a line or area code no longer carries a stringing
				// mode.
				switch (codeGridVM.StringableCode)
				{
					case StringableCode.Line:
						codeGridVM.CodeKind = CodeKind.Area;
						codeGridVM.StringableCode = StringableCode.Unspecified;
						break;
					case StringableCode.Arc:
						codeGridVM.CodeKind = CodeKind.Line;
						codeGridVM.StringableCode = StringableCode.Unspecified;
						break;
				}
			}
		}

		/// <summary>
		/// Copies the selected rows to clipboard.
		/// </summary>
		/// <param name="deleteInSource">If set to <c>true</c> the item is deleted in the original element.</param>
		public override void CopyRowsToClipboard(bool deleteInSource)
		{
			if (this.Context.CurrentCodeTable != null && this.Context.SelectedCodeGroups.Count > 0)
			{
				var codeGroupsToCopy = new List<IMetadataProvider>();
				// The selection is snapshotted because removing groups during a cut may also
				// change SelectedCodeGroups.
				foreach (var codeGroup in this.Context.SelectedCodeGroups.ToList())
				{
					// A selected group that no longer belongs to the current table is neither
					// copied nor removed.
					if (!this.Context.CurrentCodeTable.CodeGroups.Contains(codeGroup))
					{
						continue;
					}

					// Commit runs before BoxedObject is read, so pending grid edits go onto the
					// clipboard with the group.
					codeGroup.DomainViewModel.Commit();
					codeGroupsToCopy.Add((IMetadataProvider)codeGroup.DomainViewModel.BoxedObject);
					// In a field code table a cut still copies but never removes anything.
					if (deleteInSource && !this.Context.CurrentCodeTable.IsFieldCodeTable)
					{
						// The view-model list and the domain list are both updated so that they
						// stay in step. The second removal uses the wrapped domain group, not the
						// grid row.
						this.Context.CurrentCodeTable.CodeGroups.Remove(codeGroup);
						this.Context.CurrentCodeTable.CodeTableDomainViewModel.CodeGroups.Remove(codeGroup.CodeGroup);
						// Validation results tied to the removed row are dropped so that no errors
						// stay behind for a row that no longer exists.
						this.Context.ValidationContext.ClearValidationsOnTarget(codeGroup);
					}
				}

				ClipboardDomObjectHelper.CopyToClipboard(codeGroupsToCopy);
			}

			// Groups, codes and attributes are handled independently. If several levels have a
			// selection, each level writes its own clipboard content in turn, so the last one
			// written wins.
			if (this.Context.CurrentCodeGroup != null && this.SelectedCodes.Count > 0)
			{
				var objectsToCopy = new List<IMetadataProvider>();

				foreach (var codeGridVm in this.SelectedCodes.ToList())
				{
					if (!this.Context.CurrentCodeGroup.Codes.Contains(codeGridVm))
					{
						continue;
					}

					codeGridVm.DomainViewModel.Commit();
					objectsToCopy.Add((IMetadataProvider)codeGridVm.DomainViewModel.BoxedObject);
					if (deleteInSource && !this.Context.CurrentCodeTable.IsFieldCodeTable)
					{
#if OTHER_DOMAIN_VERSION
						this.Context.CurrentCodeGroup.RemoveCode(codeGridVm);
#endif
						this.Context.ValidationContext.ClearValidationsOnTarget(codeGridVm);
					}
				}

				ClipboardDomObjectHelper.CopyToClipboard(objectsToCopy);
			}

			if (this.Context.CurrentCode != null && this.SelectedCodeAttributes.Count > 0)
			{
				// The cast relies on Context.CurrentCode being a CodeGridViewModel whenever it is
				// non-null.
				var currentCode = (CodeGridViewModel)this.Context.CurrentCode;
				var objectsToCopy = new List<IMetadataProvider>();
				foreach (var codeAttribute in this.SelectedCodeAttributes.ToList())
				{
					if (!currentCode.Attributes.Contains(codeAttribute))
					{
						continue;
					}

					codeAttribute.DomainViewModel.Commit();
					objectsToCopy.Add((IMetadataProvider)codeAttribute.DomainViewModel.BoxedObject);
					// An attribute cut in a field code table is copied but kept. The continue only
					// skips the removal.
					if (deleteInSource)
					{
						if (this.Context.CurrentCodeTable.IsFieldCodeTable)
						{
							continue;
						}

						currentCode.Attributes.Remove(codeAttribute);
						currentCode.CodeViewModel.Attributes.Remove(codeAttribute.CodeAttribute);
						this.Context.ValidationContext.ClearValidationsOnTarget(codeAttribute);
					}
				}

				ClipboardDomObjectHelper.CopyToClipboard(objectsToCopy);
			}
		}

		/// <summary>
		/// Copies the rows to clipboard.
		/// </summary>
		public void CopyRowsToClipboard()
		{
			this.CopyRowsToClipboardInternal(deleteInSource: false);
		}

		/// <summary>
		/// Cuts the rows and copy to clipboard.
		/// </summary>
		public void CutRowsAndCopyToClipboard()
		{
			this.CopyRowsToClipboardInternal(deleteInSource: true);
		}

		/// <summary>
		/// Deletes the selected items.
		/// </summary>
		public override void DeleteSelectedItems()
		{
			// Each level is deleted only when its parent is the selected item. For example, codes
			// are removed only when a group is selected.
			var tableModel = this.CurrentCodeTable;

			if (tableModel != null)
			{
				// ToArray takes a snapshot because removing a group can change the live selection
				// collection.
				foreach (var group in this.Context.SelectedCodeGroups.ToArray())
				{
					tableModel.CodeGroups.Remove(group);
					tableModel.CodeTableDomainViewModel.CodeGroups.Remove(group.CodeGroup);
					this.Context.ValidationContext.ClearValidationsOnTarget(group);
				}
			}

			var codeGroupModel = this.CurrentCodeGroup;
			if (codeGroupModel != null)
			{
				foreach (var code in this.SelectedCodes.ToArray())
				{
#if OTHER_DOMAIN_VERSION
					codeGroupModel.RemoveCode(code);
#endif
				}
			}

			var codeModel = this.CurrentCode;
			if (codeModel != null)
			{
				foreach (var attr in this.SelectedCodeAttributes.ToArray())
				{
					codeModel.Attributes.Remove(attr);
					codeModel.CodeViewModel.Attributes.Remove(attr.CodeAttribute);

					// ensure no block scaling refers to the deleted attribute
					if (string.Equals(codeModel.BlockScalingAttribute, attr.Name,
						System.StringComparison.OrdinalIgnoreCase))
					{
						codeModel.BlockScalingAttribute = null;

						// Only the first block reference has its X/Y/Z scaling attributes cleared.
						// A code without a block reference skips this step.
						var blockReference = codeModel.CodeViewModel.BlockReferences.FirstOrDefault();
						var transformationsModel = (IBlockAttributeTransformations)blockReference?.AttributeTransformations;
						if (transformationsModel != null)
						{
							transformationsModel.ScalingAttributeX = null;
							transformationsModel.ScalingAttributeY = null;
							transformationsModel.ScalingAttributeZ = null;
						}
					}

					this.Context.ValidationContext.ClearValidationsOnTarget(attr);
				}
			}
		}

		/// <summary>
		/// Inserts the row from clipboard.
		/// </summary>
		public override void InsertRowFromClipboard()
		{
			var currentCodeTable = this.Context.CurrentCodeTable;

			// Pasting is refused when no table is current, and also when the current table is a
			// field code table.
			if (currentCodeTable?.IsFieldCodeTable == false)
			{
				IList<IMetadataProvider> relevantMetadata;
				if (ClipboardDomObjectHelper.TryGetData(out relevantMetadata))
				{
					if (relevantMetadata != null && relevantMetadata.Count > 0)
					{
						// The type of the first clipboard item picks the target level: groups go
						// into the table, codes into the current group, attributes into the
						// current code. Items of any other type in the same list are ignored.
						if (relevantMetadata.First() is CodeGroup)
						{
							// Pasted groups are not checked for duplicates. Each one is added to
							// both the view-model list and the domain list.
							foreach (var codeGroup in relevantMetadata.OfType<CodeGroup>())
							{
								var codeGroupGridViewModel = new CodeGroupGridViewModel(this.Context, codeGroup, this.Context.CurrentCodeTable);
								this.Context.CurrentCodeTable.CodeGroups.Add(codeGroupGridViewModel);
								this.Context.CurrentCodeTable.CodeTableDomainViewModel.CodeGroups.Add(codeGroupGridViewModel.CodeGroup);
							}
						}
						else if (this.Context.CurrentCodeGroup != null && relevantMetadata.First() is Code)
						{
							foreach (var code in relevantMetadata.OfType<Code>())
							{
								// A code is skipped when the group already holds one with the same
								// name (ordinal, case-sensitive) and the same kind. So "A" as a
								// Point and "A" as a Line can both exist, while a second Point "A"
								// is dropped.
								if (!this.Context.CurrentCodeGroup.Codes.Any(c =>
									string.Equals(c.Name, code.Name) && c.CodeKind == code.CodeKind))
								{
#if OTHER_DOMAIN_VERSION
									var codeGridViewModel = new CodeGridViewModel(this.Context, code, this.Context.CurrentCodeGroup);
#endif
#if OTHER_DOMAIN_VERSION
									this.Context.CurrentCodeGroup.AddCode(codeGridViewModel);
#endif
								}
							}
						}
						else if (this.Context.CurrentCode != null && relevantMetadata.First() is CodeAttribute)
						{
							foreach (var codeAttribute in relevantMetadata.OfType<CodeAttribute>())
							{
								// Attributes are deduplicated by name alone, with an ordinal and
								// case-sensitive comparison.
								if (!((CodeGridViewModel)this.Context.CurrentCode).Attributes.Any(ca => string.Equals(ca.Name, codeAttribute.Name)))
								{
									var codeAttributeGridViewModel = new CodeAttributeGridViewModel(this.Context, (CodeGridViewModel)this.Context.CurrentCode, codeAttribute);
									((CodeGridViewModel)this.Context.CurrentCode).AddAttribute(codeAttributeGridViewModel);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when [code classification changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
		private void OnCodeClassificationChanged(object sender, System.EventArgs e)
		{
			this.NotifyOfPropertyChange(() => this.CodeNameMaxLength);
		}

		/// <summary>
		/// Copies the rows to clipboard.
		/// </summary>
		/// <param name="deleteInSource">if set to <c>true</c> [delete in source].</param>
		private void CopyRowsToClipboardInternal(bool deleteInSource)
		{
			// Copy and cut share a single path. The flag is the only difference between them.
			CopyRowsToClipboard(deleteInSource);
		}

		/// <summary>
		/// Called when [selected item changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
		private void OnSelectedItemChanged(object sender, System.EventArgs e)
		{
			// These notifications cover only the properties derived from Context.SelectedItem, so
			// the bound view can re-evaluate them.
			this.NotifyOfPropertyChange(() => this.CanNewCode);
			this.NotifyOfPropertyChange(() => this.CanNewCodeGroup);
			this.NotifyOfPropertyChange(() => this.CanNewCodeAttribute);
			this.NotifyOfPropertyChange(() => this.ShowCodeAttributeGrid);
			this.NotifyOfPropertyChange(() => this.ShowCodeAndBlockAttributeGrid);
			this.NotifyOfPropertyChange(() => this.ShowCodeGrid);
			this.NotifyOfPropertyChange(() => this.ShowCodeGroupGrid);
		}
	}
}
