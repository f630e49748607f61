/*
 * Exports the volume calculation as an IVolumeCalculation part and holds the class-wide logger
 * that GetOptions uses to report the enabled options.
 */
using System.ComponentModel.Composition;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Contracts;
using NLog;
using RshKernel;
using RshKernel.Mesh;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  [SproutExport(typeof(IVolumeCalculation))]
  internal sealed partial class VolumeCalculation : IVolumeCalculation
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
  }
} // namespace
