using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Imaging.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
	/// <summary>
	/// Represents an assembly.
	/// </summary>
	public abstract partial class Assembly
	{
		private static void RemoveItemsFromImageGroup(object obj)
		{
			if (!CanRemoveItemsFromImageGroup(obj))
			{
				return;
			}

			var imageGroupOperationsParameters = obj as ImageGroupParameters;
			if (imageGroupOperationsParameters?.DocumentContext?.Perspective == null)
			{
				return;
			}

			var documentContext = (IDocumentContext)imageGroupOperationsParameters.DocumentContext;

			if (imageGroupOperationsParameters.ImageGroup == null)
			{
				return;
			}
			var current = imageGroupOperationsParameters.ImageGroup.GetObject(documentContext.Resolver);
			if (current == null)
			{
				return;
			}

			var setups = new List<TPSInstrumentSetup>();
			if (imageGroupOperationsParameters.TPSInstrumentSetups != null)
			{
				// Null parameter entries are skipped, but a provider whose GetObject returns null
				// still adds a null setup to the list.
				setups.AddRange(imageGroupOperationsParameters.TPSInstrumentSetups.WhereNotNull().Select(d => d.GetObject(documentContext.Resolver)));
			}

			var images = new List<Image>();
			if (imageGroupOperationsParameters.Images != null)
			{
				images.AddRange(imageGroupOperationsParameters.Images.WhereNotNull().Select(d => d.GetObject(documentContext.Resolver)));
			}

#if OTHER_DOMAIN_VERSION
			var result = false;
			//change on the cloned(new) one
			var clone = current.Clone();
			foreach (var setup in setups)
			{
				// Removal is done on a clone so the history operation can hold both the untouched
				// original and the edited copy as its before and after states.
				if (clone.RemoveTPSInstrumentSetup(setup))
				{
					result = true;
				}
			}

			foreach (var image in images)
			{
				if (clone.RemoveImage(image))
				{
					result = true;
				}
			}

			// The operation is recorded only if at least one setup or image was actually removed,
			// so a selection that matches nothing adds no empty step to the history.
			if (result)
			{
				documentContext.Catalog.History.Do(new UpdateImageGroupWithTpsInstrumentSetupOperation(current, clone));
			}
#endif
		}

		/// <summary>
		/// Width and MaxWidth are set to the same value, so the window can only shrink below the
		/// given width, never grow past it.
		/// </summary>
		private static void ShowFixedSizeWindow(object viewModel, int width = 500)
		{
			ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(viewModel, settings: new Dictionary<string, object>
				{
					{ "Width", width },
					{ "MaxWidth", width },
					{"ResizeMode", System.Windows.ResizeMode.CanResize},
					{"ShowInTaskbar",true},
				});
		}

		private static void ShowImageViewer(object obj)
		{
			// Every tool window is closed first, so only the images in this request remain open as
			// viewer windows.
#if OTHER_DOMAIN_VERSION
			DockPaneManagerProvider.Instance.CloseAllToolWindows();
#endif
			var imagesParameters = obj as ImagesParameters;
			if (imagesParameters?.DocumentContext == null)
				return;

			var dockPaneIsVisible = DockPaneManagerProvider.Instance.IsVisible(DockPaneKeys.ImageViewerPaneKey);
			// A null result from IsVisible is treated as the viewer pane not existing yet, so it
			// is created; a known but hidden pane is only made visible again.
			if (dockPaneIsVisible.HasValue)
			{
				if (!dockPaneIsVisible.Value)
				{
					DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ImageViewerPaneKey, true, true);
				}
			}
			else
			{
				DockPaneManagerProvider.Instance.ShowToolWindow(ImageViewerDockingViewModel.Value, DockingKeys.ImageViewerDocking, DockPaneKeys.ImageViewerPaneKey, true, true, true);
			}
			DockPaneManagerProvider.Instance.SetActivePane(DockingKeys.ImageViewerDocking, DockPaneKeys.ImageViewerPaneKey);

			// Each image gets its own view model, registered with the docking view model before
			// its tool window is shown and titled with the image name.
			foreach (var image in imagesParameters.Images.ToList())
			{
				var model = new ImageViewerViewModel(imagesParameters.DocumentContext as IDocumentContext, image);
				ImageViewerDockingViewModel.Value.Add(model);
				DockPaneManagerProvider.Instance.ShowToolWindow(model, DockingKeys.ImageViewerDocking, model.Image.Name, true, true, true);
			}
		}

		private static void StoreMvsProcessingResult(object obj)
		{
			var mvsProcessingResultParameters = obj as MvsProcessingResultParameters;
			if (mvsProcessingResultParameters?.DocumentContext?.Perspective == null)
			{
				return;
			}
			if (mvsProcessingResultParameters.MvsProcessingResults == null)
			{
				return;
			}
			var documentContext = (IDocumentContext)mvsProcessingResultParameters.DocumentContext;

			var operations = new List<Operation>();
			using (var resultsEnumerator = mvsProcessingResultParameters.MvsProcessingResults.GetEnumerator())
			{
				while (resultsEnumerator.MoveNext())
				{
					var provider = resultsEnumerator.Current;
					var current = provider?.GetObject(documentContext.Resolver) as MvsProcessingResult;
					if (current == null)
					{
						continue;
					}

					// Results with no images or a job state other than Success are skipped, so
					// only finished reconstructions are stored.
#if OTHER_DOMAIN_VERSION
					if (current.ImageCount < 1)
					{
						continue;
					}
#endif

					if (current.State != JobResultState.Completed)
					{
						continue;
					}

					operations.Add(new StoreMvsProcessingResultOperation(current));
				}
			}

			documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
		}

		/// <summary>
		/// The parameters are cast without a type check, so any object other than
		/// ImageGroupParameters throws instead of returning false.
		/// </summary>
		private static bool TryGetInstrumentSetupsAndImages(object imageGroupOperationsParameters, out List<TPSInstrumentSetup> setups, out List<Image> images)
		{
			var documentContext = (IDocumentContext)((ImageGroupParameters)imageGroupOperationsParameters).DocumentContext;

			setups = new List<TPSInstrumentSetup>();
			if (((ImageGroupParameters)imageGroupOperationsParameters).TPSInstrumentSetups != null)
			{
				setups.AddRange(((ImageGroupParameters)imageGroupOperationsParameters).TPSInstrumentSetups.WhereNotNull().Select(d => d.GetObject(documentContext.Resolver)));
			}

			images = new List<Image>();
			if (((ImageGroupParameters)imageGroupOperationsParameters).Images != null)
			{
				using (var imagesEnumerator = ((ImageGroupParameters)imageGroupOperationsParameters).Images.WhereNotNull().Select(d => d.GetObject(documentContext.Resolver)).Where(d => d.IsValidForImageGroup()).GetEnumerator())
				{
					while (imagesEnumerator.MoveNext())
					{
						var image = imagesEnumerator.Current;

						// An image with a camera pose that the query cache already maps to an
						// image group is left out.
						if (image.InstrumentSetup is ICameraPose && ((IQueryCache)documentContext.QueryCache).ImageToImageGroup[image].Count > 0)
						{
							continue;
						}

						images.Add(image);
					}
				}
			}

			// Returns true when at least one setup or one image qualifies.
			return setups.Count > 0 || images.Count > 0;
		}
	}
}
