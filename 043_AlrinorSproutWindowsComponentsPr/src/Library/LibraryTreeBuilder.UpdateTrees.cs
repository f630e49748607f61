/*
 * Rebuilds the library navigator trees when a model change touches any of the domain types they
 * show, and merges the rebuilt nodes into the existing ones. It also decides whether an image
 * counts as having a camera pose.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
	internal sealed partial class LibraryTreeBuilder
	{
		private void UpdateTrees(DomainItemViewModelContext vmContext, ModelChangedEventArgs modelChangedEventArgs)
		{
			// Skips the rebuild unless the change is a full reload, affects one of these types, or
			// modifies a representation dependency.
			if (!modelChangedEventArgs.Reload
				&& !modelChangedEventArgs.AnyChangesOfType<AbstractPoint>()
				&& !modelChangedEventArgs.AnyChangesOfType<TechnicalPoint>()
				&& !modelChangedEventArgs.AnyChangesOfType<Line>()
				&& !modelChangedEventArgs.AnyChangesOfType<Area>()
				&& !modelChangedEventArgs.AnyChangesOfType<Surface>()
				&& !modelChangedEventArgs.AnyChangesOfType<CutFillMap>()
				&& !modelChangedEventArgs.AnyChangesOfType<ComparisonMap>()
				&& !modelChangedEventArgs.AnyChangesOfType<ScanGroup>()
				&& !modelChangedEventArgs.AnyChangesOfType<Scan>()
				&& !modelChangedEventArgs.AnyChangesOfType<TPSTraverseApplication>()
				&& !modelChangedEventArgs.AnyChangesOfType<TPSInstrumentSetup>()
				&& !modelChangedEventArgs.AnyChangesOfType<ImageGroup>()
				&& !modelChangedEventArgs.AnyChangesOfType<Image>()
				&& !modelChangedEventArgs.AnyChangesOfType<GNSSInstrumentSetupEntity>()
				&& !modelChangedEventArgs.AnyChangesOfType<GNSSBaseline>()
				&& !modelChangedEventArgs.AnyChangesOfType<GNSSChain>()
				&& !modelChangedEventArgs.AnyChangesOfType<GNSSTrack>()
				&& !modelChangedEventArgs.AnyChangesOfType<Alignment>()
				&& !modelChangedEventArgs.AnyChangesOfType<Road>()
				&& !modelChangedEventArgs.AnyModifiedRepresentationDependencies)
			{
				return;
			}
			// A separate builder produces a complete fresh set of trees; the existing node objects
			// are kept, because allNodes is never reassigned.
			LibraryTreeBuilder libraryTreeBuilder = new LibraryTreeBuilder();
			libraryTreeBuilder.CreateTrees(new DomainItemViewModelContext(vmContext, Array.Empty<string>()));
			// Nodes are paired by index, so both builders must fill allNodes in the same order,
			// and the fresh builder must have at least as many.
			for (int i = 0; i < allNodes.Length; i++)
			{
				NavigatorTreeMerger.UpdateFrom(allNodes[i], libraryTreeBuilder.allNodes[i]);
			}
			// Notifications are refreshed only after every tree has been merged.
			UpdateNotifications(vmContext.DocumentContext);
		}

		internal static bool HasCameraPose(IImage image)
		{
			// A video counts if it has any instrument setup. Other images need a setup that
			// implements ICameraPose, so a null setup gives false.
			if (image.ImageKind == ImageKind.Video && image.InstrumentSetup != null)
			{
				return true;
			}
			return image.InstrumentSetup is ICameraPose;
		}

		private sealed partial class ComparisonMapContourNodeComparer : IComparer<IBaseViewModel>
		{
			private static readonly ComparisonMapContourNodeComparer instance;

			/// <summary>
			/// Because the constructor is private, only this class can create instances.
			/// </summary>
			private ComparisonMapContourNodeComparer()
			{
			}
		}
	}
}
