/*
 * Rewrites the cross section view mode's active object providers: those whose reference roots at a
 * road type are swapped for a provider over the window's road field, and all others pass through
 * unchanged and in order.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model.Extensions;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
	/// <summary>
	/// Defines a view model for the cross section window.
	/// </summary>
	public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
	{
		private sealed partial class CrossSectionViewModeHandler : InfrastructureViewModeHandler
		{
			#region Overrides of ViewModeHandler

			public override IEnumerable<IObjectProvider> ActiveObjectProviders
			{
				get
				{
					// Lazy iteration: each base provider yields exactly one result, so the count
					// and order match the base sequence.
					foreach (var provider in base.ActiveObjectProviders)
					{
						IObjectReference objectReference = provider.GetObjectReference();

						if (typeof(IRoad).IsAssignableFrom(objectReference.RootType))
						{
							// The original reference is kept; only the provided object changes.
							yield return new ObjectProvider<IMetadataProvider>(
								this.crossSectionViewModel.road, 
								objectReference);
							continue;
						}

						yield return provider;
					}
				}
			}

			#endregion Overrides of ViewModeHandler
		}
	}
}
