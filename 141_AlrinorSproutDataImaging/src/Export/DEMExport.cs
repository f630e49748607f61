/*
 * Writes every surface that the data context's filter lets through to a DEM TIFF or GeoTIFF file.
 * Export checks its arguments, maps the configured format to a data-format label and picks the
 * file names. One surface gives one file result; two or more give a folder result that collects
 * one result per surface. CreateDEM does the per-surface work: it accepts only non-empty indexed
 * meshes, and it brings surfaces that are not on a local grid into place by transforming a clone
 * before handing the faces to Tiff.SaveAsDEM.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Data.Imaging.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Persistence.Contracts;

using Exception = System.Exception;

#endregion

namespace Alrinor.Sprout.Data.Imaging.Export
{
  internal sealed class DEMExport
  {
    #region fields

    private readonly DataContext dataContext;

    private readonly DEMExportOptions demExportOptions;

    #endregion

    public DEMExport(DataContext context)
    {
      // Both the context and its catalog are required, and the exception names "context" even when
      // only the catalog is missing.
      if ((context == null) || (context.Catalog == null))
      {
        throw new ArgumentNullException("context");
      }

      dataContext = context;

      // Options that are null or of another type fall back to the defaults, and this choice holds
      // for the whole lifetime of the instance.
      demExportOptions = context.Options as DEMExportOptions ?? DEMExportOptions.Default;
    }

    public ExportResult Export(string fileName, string folder, bool useSurfaceName = false)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }

      if (string.IsNullOrEmpty(folder))
      {
        throw new ArgumentNullException("folder");
      }

      IQueryCache cache = dataContext.QueryCache;
      if (cache == null)
      {
        throw new InvalidOperationException("No query cache found.");
      }

      // The list is built once, so Count, Single and the loop below do not run the filter again.
      var surfaces = dataContext.GetFiltered(cache.Surfaces).ToList();
      if (surfaces.Count == 0)
      {
        return ExportResult.Empty;
      }

      string dataFormat;
      // Only TIFF and GeoTIFF are accepted. Because this check comes after the empty check, an
      // empty selection still returns Empty for an unsupported format.
      switch (demExportOptions.Format)
      {
        case ImageExportOptions.ImageFormat.TIFF:
          dataFormat = "DEMTIFF";
          break;
        case ImageExportOptions.ImageFormat.GeoTIFF:
          dataFormat = "DEMGeoTIFF";
          break;
        default:
          throw new NotSupportedException();
      }

      if (surfaces.Count == 1)
      {
        var surface = surfaces.Single();
        // The caller's file name is used as given, without changing its extension. With
        // useSurfaceName or CreateSubdirectory set, a surface with FeatureId "S1" goes to
        // folder/S1.tif instead.
        var surfaceFile = useSurfaceName || demExportOptions.CreateSubdirectory
                          ? Path.Combine(folder, surface.FeatureId + ".tif")
                          : Path.Combine(folder, fileName);
        var singleResult = new ExportResult(new FileInfo(surfaceFile))
                           {
                             DataFormat = dataFormat,
                             HasDataExported = CreateDEM(surfaceFile, surface)
                           };
        return singleResult;
      }
      // With several surfaces the caller's file name is ignored, and each surface is written as
      // its own FeatureId file in the folder.
      var exportResult = new ExportResult(folder, Resources.FileType_DEM)
                   {
                     DataFormat = dataFormat
                   };
      foreach (var surface in surfaces)
      {
        // There are at least two surfaces here, so the list always exists by the time the
        // aggregate flag is computed below.
        if (exportResult.AggregatedExportResults == null)
        {
          exportResult.AggregatedExportResults = new List<ExportResult>();
        }
        var surfaceFile = Path.Combine(folder, surface.FeatureId + ".tif");
        var result = new ExportResult(new FileInfo(surfaceFile))
        {
          DataFormat = dataFormat,
          HasDataExported = CreateDEM(surfaceFile, surface)
        };
        exportResult.AggregatedExportResults.Add(result);
      }
      // The aggregate counts as exported when at least one surface file was written.
      exportResult.HasDataExported = exportResult.AggregatedExportResults.Any(r => r.HasDataExported);
      return exportResult;
    }

    /// <summary>
    /// Unusable input returns false instead of throwing, but exceptions from the transform or from
    /// SaveAsDEM propagate to Export.
    /// </summary>
    private bool CreateDEM(string filename, ISurface surface)
    {
      if (surface == null)
      {
        return false;
      }
      var shape = surface.Shape as IMesh;
      if (shape == null)
      {
        return false;
      }
      var containsIndexedFaces = surface.Shape as IContainsIndexedFaces;
      // The shape must be both an IMesh and an IContainsIndexedFaces, with at least one vertex and
      // one face.
      if (containsIndexedFaces != null && shape.GetVertexCount() > 0 && shape.GetFaceCount() > 0)
      {
        if (!surface.IsLocalGrid())
        {
          surface = surface.Clone<ISurface>();
          var transform = new ShapeTransform(surface, dataContext.TransformationSetProvider);
          if (!surface.Shape.Transform(transform))
          {
            return false;
          }
          // The indexed-faces view is read again because surface now refers to the transformed
          // clone.
          containsIndexedFaces = surface.Shape as IContainsIndexedFaces;
        }
        Tiff.SaveAsDEM(
          filename,
          TiffCompressionKind.Deflate,
          dataContext.TransformationSetProvider,
          surface.DataSource,
          containsIndexedFaces,
          demExportOptions.Format,
          demExportOptions.CRS?.GeodeticDatum ?? GeodeticDatumKind.WGS84,
          demExportOptions.DEMSampling,
          demExportOptions.LinearUnit);
        return true;
      }
      return false;
    }
  }
}
