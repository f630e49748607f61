using System;
using System.Linq;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.Features
{
	public sealed partial class ExtendedSurface
	{
		/// <param name="surface">The surface.</param>
		/// <param name="perspective">The perspective; its query cache finds the surface's images and MVS result.</param>
		/// <param name="forceComputation">Whether the area, perimeter and edge count are computed now rather than on a worker thread at first read.</param>
		public ExtendedSurface(ISurface surface, IPerspective perspective, bool forceComputation) : base(surface, perspective)
		{
			this.surface = surface ?? throw new ArgumentNullException(nameof(surface));
			var queryCache = perspective == null || perspective.IsDisposed ? null : perspective.QueryCache;
			this.image = new FastLazy<IImage>(() => FindImage(surface, queryCache));
			this.mvsProcessingResult = new FastLazy<IMvsProcessingResult>(() => FindMvsProcessingResult(surface, queryCache));
			Initialize(forceComputation);
		}

		/// <param name="surface">The surface.</param>
		/// <param name="transformationSetProvider">The transformation set provider.</param>
		/// <param name="queryCache">The query cache that finds the surface's images and MVS result.</param>
		/// <param name="forceComputation">Whether the area, perimeter and edge count are computed now rather than on a worker thread at first read.</param>
		public ExtendedSurface(ISurface surface, ITransformationSetProvider transformationSetProvider, IQueryCache queryCache, bool forceComputation) : base(surface, transformationSetProvider)
		{
			this.surface = surface ?? throw new ArgumentNullException(nameof(surface));
			this.image = new FastLazy<IImage>(() => FindImage(surface, queryCache));
			this.mvsProcessingResult = new FastLazy<IMvsProcessingResult>(() => FindMvsProcessingResult(surface, queryCache));
			Initialize(forceComputation);
		}

		// The first image of the image group the surface was made from; null when it has none.
		private static IImage FindImage(ISurface surface, IQueryCache queryCache)
		{
			if (queryCache == null || !queryCache.SurfaceToImageGroup.TryGetValue(surface, out var imageGroup) || imageGroup == null)
			{
				return null;
			}

			return ((IImageGroup)imageGroup).ImageStations.Where(s => s?.Images != null).SelectMany(s => s.Images).FirstOrDefault(i => i != null);
		}

		// The MVS processing result the surface names; null when it names none or the cache does not hold it.
		private static IMvsProcessingResult FindMvsProcessingResult(ISurface surface, IQueryCache queryCache)
		{
			var id = surface.MvsProcessingResult?.Result;
			return queryCache == null || string.IsNullOrEmpty(id) ? null : queryCache.MvsProcessingResults.Find(id);
		}

		private void Initialize(bool forceComputation)
		{
			InitialMesh();
			if (forceComputation)
			{
				ComputeArea();
				ComputeArea2D();
				ComputePerimeter();
				ComputePerimeter2D();
				ComputeEdgeCount();
			}
		}
	}
}
