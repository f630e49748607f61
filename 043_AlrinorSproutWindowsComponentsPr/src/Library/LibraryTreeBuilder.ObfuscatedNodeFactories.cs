/*
 * Nested factories build tree node view models by passing their stored context and lookup maps to
 * LibraryTreeBuilder's static node builders.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
	internal sealed partial class LibraryTreeBuilder
	{
		private sealed partial class AbstractPointNodeFactory
		{
			internal NodeViewModel CreateTechnicalPointsNode(IAbstractPoint a)
			{
				return LibraryTreeBuilder.CreateAbstractPointNode(vmContext, (IDictionary<IAbstractPoint, ISet<TechnicalPoint>>)abstractPointToTechnicalPoints, a);
			}

			/// <summary>
			/// Differs from CreateTechnicalPointsNode only in passing the staked technical points
			/// map instead of the technical points map.
			/// </summary>
			internal NodeViewModel CreateStakedTechnicalPointsNode(IAbstractPoint a)
			{
				return LibraryTreeBuilder.CreateAbstractPointNode(vmContext, (IDictionary<IAbstractPoint, ISet<TechnicalPoint>>)abstractPointToStakedTechnicalPoints, a);
			}
		}

		private sealed class InstrumentSetupNodeFactory
		{
			public DomainItemViewModelContext vmContext;

			internal NodeViewModel CreateGnssSetupNode(ISetup s)
			{
				// vmContext must be assigned before this call; a setup that is not a
				// GNSSInstrumentSetupEntity is passed to the builder as null.
				return LibraryTreeBuilder.CreateGNSSInstrumentSetupNode(vmContext, vmContext.DocumentContext.QueryCache.SetupToGNSSBaseline, s as GNSSInstrumentSetupEntity);
			}
		}
	}
}
