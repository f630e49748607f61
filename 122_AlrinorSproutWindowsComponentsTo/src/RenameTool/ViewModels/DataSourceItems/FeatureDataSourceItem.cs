/*
 * Supplies rename-tool behaviour for feature entities. The type label shown to the user comes from
 * the runtime type of the wrapped view model. Commit writes the new name into the feature's
 * identifier and commits it. Compatibility requires every item to wrap the same domain type as the
 * first item already selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels.DataSourceItems
{
	internal class FeatureDataSourceItem : RenameToolDataSourceItem
	{
		public FeatureDataSourceItem(DomainItemViewModelContext context, Alrinor.Sprout.Model.Entity item)
			: base(context, item)
		{
		}

		public override string DisplayTypeName
		{
			get
			{
				if (DomainViewModel is ScanViewModel)
				{
					return Properties.Resources.RenameTool_ScanType;
				}

				if (DomainViewModel is LineViewModel)
				{
					return Properties.Resources.RenameTool_LineType;
				}

				if (DomainViewModel is AreaViewModel)
				{
					return Properties.Resources.RenameTool_AreaType;
				}

				if (DomainViewModel is CutFillMapViewModel)
				{
					return Properties.Resources.RenameTool_CutFillMapType;
				}

				// Any other view model type gets an empty label rather than an exception.
				return string.Empty;
			}
		}

		public override IEnumerable<ISproutDomainViewModel> Commit()
		{
			var stageResult = new List<ISproutDomainViewModel>();
			// If the view model is not a FeatureEntityViewModel, nothing is changed and the
			// returned list is empty.
			if (DomainViewModel is FeatureEntityViewModel viewModel)
			{
				viewModel.FeatureId = RenamedValue;

				base.DomainViewModel.Commit();
				stageResult.Add(viewModel);
			}

			return stageResult;
		}

		public override bool IsCompatible(OrderedDictionary sourceItems)
		{
			if (sourceItems != null && sourceItems.Count > 0)
			{
				// Types must match exactly, so a subclass counts as a different type. For example,
				// if a scan is already selected, a line is rejected.
				return ((RenameToolDataSourceItem)sourceItems[0]).DomainObject.GetType().Equals(DomainObject.GetType());
			}

			// When nothing is selected yet, any feature can start the selection.
			return true;
		}
	}
}
