/*
 * Computes solid volumes and reads the volume-calculation options from configuration.
 * CalculateVolume treats the solid pointer as a pointer to a polyhedron pointer. It fills holes in
 * that polyhedron in place, dumping the polyhedron before and after, and returns the volume as a
 * non-negative number. GetOptions starts from the given defaults and lets each of three settings
 * override its own flag.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl.Contracts;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.CompilerServices;
using RshKernel;
using RshKernel.Mesh;
using static NativeMethods;



namespace Alrinor.Sprout.Pcl.Reshaper
{
  partial class VolumeCalculation
  {
    internal static unsafe double CalculateVolume(Dumper dumper, std.NativeSolid* polyhedron)
    {
      dumper.Save("calculateVolume-input", *(GPolyhedron**)polyhedron);
      // The holes are filled in place before the volume is measured, so the caller's polyhedron is
      // changed.
      plc_reshaper_polyhedron_fill_holes(*(GPolyhedron**)polyhedron, 0, 0, 0, 0, 0.0f, 0);
      dumper.Save("calculateVolume-holesfilled", *(GPolyhedron**)polyhedron);
      // Abs makes the result non-negative whatever sign the native volume comes back with.
      return System.Math.Abs(plc_polyhedron_volume(*(GPolyhedron**)polyhedron, 0, false));
    }

    [Flags]
    internal enum VolumeCalculationOptions
    {
      None = 0
    , RefineReferenceMesh = 0x01
    , RefineTargetMesh = 0x02
    , RefineProjectContour = 0x04
    , Default = RefineReferenceMesh | RefineTargetMesh | RefineProjectContour
    }


    /// <summary>
    /// A setting that is missing or not a valid bool keeps the default for its flag. For example,
    /// with Default and RefineTargetMesh set to "false", the result is RefineReferenceMesh |
    /// RefineProjectContour.
    /// </summary>
    internal static VolumeCalculationOptions GetOptions(VolumeCalculationOptions defaultOptions)
    {
      var options = defaultOptions;

      if(bool.TryParse(ConfigurationManager.AppSettings["Sprout.Pcl.Reshaper.VolumeCalculation.RefineReferenceMesh"], out var v1))
      {
        if(v1)
        {
          options |= VolumeCalculationOptions.RefineReferenceMesh;
        }
        else
        {
          options &= ~VolumeCalculationOptions.RefineReferenceMesh;
        }
      }

      if(bool.TryParse(ConfigurationManager.AppSettings["Sprout.Pcl.Reshaper.VolumeCalculation.RefineTargetMesh"], out var v2))
      {
        if(v2)
        {
          options |= VolumeCalculationOptions.RefineTargetMesh;
        }
        else
        {
          options &= ~VolumeCalculationOptions.RefineTargetMesh;
        }
      }

      if(bool.TryParse(ConfigurationManager.AppSettings["Sprout.Pcl.Reshaper.VolumeCalculation.RefineProjectContour"], out var v3))
      {
        if(v3)
        {
          options |= VolumeCalculationOptions.RefineProjectContour;
        }
        else
        {
          options &= ~VolumeCalculationOptions.RefineProjectContour;
        }
      }

      // The list of names is built only when Info logging is on.
      if(Logger.IsInfoEnabled)
      {
        var enabledOptions = new List<string>();

        if(options.HasFlag(VolumeCalculationOptions.RefineReferenceMesh))
        {
          enabledOptions.Add(nameof(VolumeCalculationOptions.RefineReferenceMesh));
        }
        if(options.HasFlag(VolumeCalculationOptions.RefineTargetMesh))
        {
          enabledOptions.Add(nameof(VolumeCalculationOptions.RefineTargetMesh));
        }
        if(options.HasFlag(VolumeCalculationOptions.RefineProjectContour))
        {
          enabledOptions.Add(nameof(VolumeCalculationOptions.RefineProjectContour));
        }
        Logger.Info("Enabled options {0}", string.Join(", ", enabledOptions));
      }
      return options;
    }
  }
} // namespace
