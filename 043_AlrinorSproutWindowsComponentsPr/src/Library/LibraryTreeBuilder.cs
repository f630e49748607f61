/*
 * Builds and keeps up to date the navigator's library tree: a root container wrapping a library
 * group node, plus fourteen category group nodes such as points, scans, surfaces and
 * infrastructure. The constructor creates every category node, registers each with
 * EntityVisibilityManager and gathers them in allNodes. CreateOrUpdateTrees and Clear both work on
 * allNodes under the same lock. On an update, a full build runs while every category node is
 * empty; otherwise an incremental update runs, and AddOrRemoveRootNodes follows either path.
 * Static helpers add item children under a surface, cut-fill map or comparison map node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.Components.Comparer;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
	#region Library
	internal sealed partial class LibraryTreeBuilder
	{
		public LibraryTreeBuilder()
		{
			// The lock object is created before anything else so that it exists before any tree
			// work can run.
			libraryRootSync = new object();

			// The library node sorts its children with NavigatorGroupViewModelComparer.Default.
			// The root container below wraps it and gets the same localized text.
			libraryNode = new NavigatorGroupNode((string)GetLibraryHeader(), (string)GetLocalizedString(588), false, (IComparer<IBaseViewModel>)NavigatorGroupViewModelComparer.Default);
			rootContainer = new RootContainerViewModel(libraryNode, (string)GetLocalizedString(588));

			// Each category node gets a distinct trailing integer, running from 1 to 14 across the
			// fourteen nodes. The points node is the only one given a ReviewVisibilityMarkerValue
			// delegate.
			pointsNode = new NavigatorGroupNode((string)GetPointsLabel(), Loader.NativeLoader.DecryptResourceText(1372), true, 1)
							 {
								 ReviewVisibilityMarkerValue = CachedDelegates.SharedInstance.ResolvePointLayerVisibility
							 };
			stakedPointsNode = new NavigatorGroupNode(Resources.StakedPoints, (string)GetLocalizedString(1432), true, 2);
			linesAreasNode = new NavigatorGroupNode(Resources.Lines_and_areas, (string)GetLocalizedString(1504), true, 3);
			scanGroupsNode = new NavigatorGroupNode((string)GetScanGroupsLabel(), Loader.NativeLoader.DecryptResourceText(1568), true, 4);
			scansNode = new NavigatorGroupNode((string)GetScansLabel(), (string)GetLocalizedString(1642), true, 5);
			surfacesNode = new NavigatorGroupNode((string)GetSurfacesLabel(), Loader.NativeLoader.DecryptResourceText(1706), true, 6);
			cutFillMapsNode = new NavigatorGroupNode((string)GetCutFillMapsLabel(), (string)GetLocalizedString(1746), true, 7);
			comparisonMapsNode = new NavigatorGroupNode((string)GetComparisonMapsLabel(), (string)GetLocalizedString(1792), true, 8);
			traverseApplicationsNode = new NavigatorGroupNode((string)GetTraverseApplicationsLabel(), (string)GetLocalizedString(1844), true, 9);
			imageGroupsNode = new NavigatorGroupNode((string)GetImageGroupsLabel(), (string)GetLocalizedString(1886), true, 10);
			georeferencedImagesNode = new NavigatorGroupNode((string)GetGeoreferencedLabel(), (string)GetLocalizedString(1956), true, 11);
			postProcessedGNSSbaselinesNode = new NavigatorGroupNode((string)GetPostProcessedBaselinesLabel(), (string)GetLocalizedString(2018), true, 12);
			gnssChainsNode = new NavigatorGroupNode((string)GetGnssChainsLabel(), (string)GetLocalizedString(2124), true, 13);
			// Unlike the other category nodes, infrastructure uses the overload with an extra flag
			// and its own child comparer.
			infrastructureNode = new NavigatorGroupNode((string)GetInfrastructureLabel(), (string)GetLocalizedString(2198), true, true, (IComparer<IBaseViewModel>)GetInfrastructureNodeComparer(), 14);

			// All fourteen category nodes are registered here. libraryNode is not registered.
			EntityVisibilityManager.Instance.RegisterRootNode(pointsNode);
			EntityVisibilityManager.Instance.RegisterRootNode(stakedPointsNode);
			EntityVisibilityManager.Instance.RegisterRootNode(linesAreasNode);
			EntityVisibilityManager.Instance.RegisterRootNode(surfacesNode);
			EntityVisibilityManager.Instance.RegisterRootNode(cutFillMapsNode);
			EntityVisibilityManager.Instance.RegisterRootNode(comparisonMapsNode);
			EntityVisibilityManager.Instance.RegisterRootNode(traverseApplicationsNode);
			EntityVisibilityManager.Instance.RegisterRootNode(scanGroupsNode);
			EntityVisibilityManager.Instance.RegisterRootNode(scansNode);
			EntityVisibilityManager.Instance.RegisterRootNode(georeferencedImagesNode);
			EntityVisibilityManager.Instance.RegisterRootNode(postProcessedGNSSbaselinesNode);
			EntityVisibilityManager.Instance.RegisterRootNode(gnssChainsNode);
			EntityVisibilityManager.Instance.RegisterRootNode(infrastructureNode);
			EntityVisibilityManager.Instance.RegisterRootNode(imageGroupsNode);

			// Fields are listed in alphabetical order. CreateOrUpdateTrees and Clear iterate this
			// array; libraryNode is not part of it.
			allNodes = new[]
						   {
							   comparisonMapsNode, cutFillMapsNode, georeferencedImagesNode, imageGroupsNode, infrastructureNode,
							   linesAreasNode, pointsNode, postProcessedGNSSbaselinesNode, gnssChainsNode, scanGroupsNode,
							   scansNode, stakedPointsNode, surfacesNode, traverseApplicationsNode
						   };
		}

		public RootContainerViewModel LibraryRoot
		{
			get { return rootContainer; }
		}

		public void CreateOrUpdateTrees(ModelChangedEventArgs modelChangedEventArgs, IDocumentContext documentContext)
		{
			lock (libraryRootSync)
			{
				// The view-model context is resolved again on every call from the current document
				// context, so nodes built here belong to that document.
				var context = (DomainItemViewModelContext)GetViewModelContextFor(GetContextProvider(), documentContext);

				// Empty category nodes are taken to mean no tree exists yet. This holds on first
				// use, and after Clear has removed their children.
				if (allNodes.All(CachedDelegates.SharedInstance.HasNoChildNodes))
				{
					CreateTrees(context);

					// Notifications are set up only on the full-build path, not on incremental
					// updates.
					UpdateNotifications(documentContext);
				}
				else
				{
					UpdateTrees(context, modelChangedEventArgs);
				}

				// Runs after both paths so that root membership follows the newly built or updated
				// children.
				AddOrRemoveRootNodes();
			}
		}

		public void Clear()
		{
			// Takes the same lock as CreateOrUpdateTrees, so a clear cannot interleave with a
			// build or update.
			lock (libraryRootSync)
			{
				var allNodes = this.allNodes;

				// Only the children are cleared. The group nodes and their visibility registration
				// stay in place for the next build.
				for (var index = 0; index < allNodes.Length; index++)
					ClearNodes(allNodes[index].Children, true, true);
			}
		}

		private static void AddChildrenNodes(object vmContext, object nodeViewModel, object surface)
		{
			// The surface is held in a factory object so that its CreateContourReference can be
			// passed as a method group to Select below.
			var contourFactory = new SurfaceContourFactory
									 {
										 surface = (Surface)surface
									 };

			((NodeViewModel)nodeViewModel).Children.Add(new NavigatorItemNode(
															(DomainItemViewModelContext)vmContext,
															(IDomainObject)contourFactory.surface.UnconstrainedMesh,
															ObjectReference.Create(contourFactory.surface, surv => surv.UnconstrainedMesh),
															(string)GetMeshLabel(),
															"Unconstrained_Mesh_16x",
															DateTime.MinValue,
															true,
															true,
															false));

			// The mesh node is added before this check, so a surface without contours still gets
			// its mesh child.
			if (!SurfaceHasContours(contourFactory.surface))
			{
				return;
			}

			((NodeViewModel)nodeViewModel).Children.Add(new NavigatorItemNode(
															(DomainItemViewModelContext)vmContext,
															(IDomainObject)contourFactory.surface.Contours[0],
															new CompositeObjectReference(contourFactory.surface.Contours
																							 .Select((contour, index) => index)
																							 .Select(contourFactory.CreateContourReference)),
															(string)GetContoursLabel(),
															"Contour",
															DateTime.MinValue,
															true,
															true,
															false));
		}

		private static void AddCutFillMapNodes(object vmContext, object nodeViewModel, object cutFillMap)
		{
			// Without contours the map node gets no children at all.
			if (!CutFillMapHasContours(cutFillMap))
			{ return; }

			// The representation provider is looked up once per call, from the document's
			// perspective, and reused for every contour.
			var repository = (EntityRepresentationProvider)GetRepresentationProvider(GetPerspective(((DomainItemViewModelContext)vmContext).DocumentContext));

			// One child node is added per contour. Its label and image key come from that
			// contour's representation, and its date from the contour as a feature.
			for (int index = 0; index < ((CutFillMap)cutFillMap).Contours.Count; index++)
			{
				IContour contour = ((CutFillMap)cutFillMap).Contours[index];

				var representation = (EntityRepresentation)GetEntityRepresentation(repository, contour);

				((NodeViewModel)nodeViewModel).Children.Add(
					new NavigatorItemNode(
						(DomainItemViewModelContext)vmContext,
						(IDomainObject)contour,
						((CutFillMap)cutFillMap).CreateObjectReference(index),
						(string)GetRepresentationLabel(representation),
						(string)GetRepresentationImageKey(representation),
						((IFeature)contour).DateTime,
						true,
						true,
						false));
			}
		}

		private static void AddComparisonMapNodes(object vmContext, object nodeViewModel, object comparisonMap)
		{
			// Works like AddCutFillMapNodes, but for a comparison map's contours.
			if (!ComparisonMapHasContours(comparisonMap))
			{ return; }

			var repository = (EntityRepresentationProvider)GetRepresentationProvider(GetPerspective(((DomainItemViewModelContext)vmContext).DocumentContext));

			for (int index = 0; index < ((ComparisonMap)comparisonMap).Contours.Count; index++)
			{
				IContour contour = ((ComparisonMap)comparisonMap).Contours[index];

				var representation = (EntityRepresentation)GetEntityRepresentation(repository, contour);

				((NodeViewModel)nodeViewModel).Children.Add(
					new NavigatorItemNode(
						(DomainItemViewModelContext)vmContext,
						(IDomainObject)contour,
						((ComparisonMap)comparisonMap).CreateObjectReference(index),
						(string)GetRepresentationLabel(representation),
						(string)GetRepresentationImageKey(representation),
						((IFeature)contour).DateTime,
						true,
						true,
						false));
			}
		}

		#region Library tree root nodes and node definitions

		/// <summary>
		/// Shared by CreateOrUpdateTrees and Clear to serialize changes to the tree.
		/// </summary>
		private readonly object libraryRootSync;

		/// <summary>
		/// A new GUID is generated once per process, so this id is not stable across runs.
		/// </summary>
		private static readonly string AlignmentsChildNodeId = Guid.NewGuid().ToString();

		/// <summary>
		/// Lazy creates the comparer on first access and reuses that single instance afterwards.
		/// </summary>
		private static readonly Lazy<TechnicalPointByRoleComparer> PointRoleComparerField =
			new Lazy<TechnicalPointByRoleComparer>(() => new TechnicalPointByRoleComparer());

		private static readonly Lazy<TechnicalPointViewModelByRoleComparer> PointVmRoleComparerField =
			new Lazy<TechnicalPointViewModelByRoleComparer>(() => new TechnicalPointViewModelByRoleComparer());

		private readonly NavigatorGroupNode[] allNodes;

		private readonly NavigatorGroupNode comparisonMapsNode;

		private readonly NavigatorGroupNode cutFillMapsNode;

		private readonly NavigatorGroupNode georeferencedImagesNode;
		
		private readonly NavigatorGroupNode gnssChainsNode;

		private readonly NavigatorGroupNode imageGroupsNode;

		private readonly NavigatorGroupNode infrastructureNode;

		/// <summary>
		/// Parent group for the library view. It is not in allNodes, so Clear and the emptiness
		/// check never touch it.
		/// </summary>
		private readonly NavigatorGroupNode libraryNode;

		private readonly NavigatorGroupNode linesAreasNode;

		private readonly NavigatorGroupNode pointsNode;

		private readonly NavigatorGroupNode postProcessedGNSSbaselinesNode;

		private readonly NavigatorGroupNode scanGroupsNode;

		private readonly NavigatorGroupNode scansNode;

		private readonly NavigatorGroupNode stakedPointsNode;

		private readonly NavigatorGroupNode surfacesNode;

		private readonly NavigatorGroupNode traverseApplicationsNode;

		/// <summary>
		/// Returned by LibraryRoot. It wraps libraryNode and is created once in the constructor.
		/// </summary>
		private readonly RootContainerViewModel rootContainer;

		#endregion
	}
	#endregion
}
