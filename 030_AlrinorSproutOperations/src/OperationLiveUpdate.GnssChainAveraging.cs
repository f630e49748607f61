/*
 * Builds or refreshes the averaged GNSS chain for a track from two or more contributing chains.
 * Each contributor's measurements are shifted by its reference setup's WGS84 cartesian position,
 * and contributors that yield no such position are dropped from the caller's list. The shifted
 * measurements are sorted and grouped with the date/time and position-kind comparer. Groups with
 * more than one member are averaged through PointAveraging. The first measurement of each group
 * goes into an averaged chain, which is either reused from pending or cached entities or created
 * new, and is then put into the operation unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Operations
{
  public sealed partial class OperationLiveUpdate
  {
    /// <summary>
    ///   Try to re-calculate any averaged chain built from the current chain.
    /// </summary>
    /// <returns>
    ///   <b>True</b> if the recalculation was possible, eg, there are at least two enabled subtracks,
    ///   <b>False</b> otherwise.
    /// </returns>
    private bool ReCalculateAveragedGNSSChains( PointAveraging pointAveraging, List<GNSSChain> averagingContributors,
      out GNSSChain gnssAveragedChain )
    {
      bool result;
      gnssAveragedChain = null;
      if ( averagingContributors.Count < 2 )
      {
        result = false;
      }
      else
      {
        // Capacity is the total of all contributors' positions, an upper bound since dropped
        // contributors add nothing.
        List<IGNSSMeasurement> list =
          new List<IGNSSMeasurement>(averagingContributors.Sum( ( GNSSChain chain ) => chain.Positions.Count ));
        for ( int i = 0; i < averagingContributors.Count; i++ )
        {
          GNSSChain gnssChain = averagingContributors[i];
          IGNSSInstrumentSetup ignssinstrumentSetup = gnssChain.Reference;
          IPosition position = ignssinstrumentSetup.Position();
          // Measurements are relative to the reference setup, so an absolute cartesian origin is
          // needed to add them.
          if ( !position.IsWGS84Cartesian() )
          {
            position = null;
            if ( TransformationSetProvider is not null )
            {
              position = TransformationSetProvider.Value.Convert( ignssinstrumentSetup.TechnicalPoint )
                .WGS84CartesianPosition;
            }

            if ( position is null )
            {
              // Removes from the caller's list, and the post-decrement keeps the next contributor
              // from being skipped.
              averagingContributors.RemoveAt( i-- );
              continue;
            }
          }

          // Resets the processing result because the coordinates are being rewritten as absolute
          // values.
          foreach ( IGNSSMeasurement ignssMeasurement in gnssChain.Positions.Clone() )
          {
            ignssMeasurement.DX += position.X;
            ignssMeasurement.DY += position.Y;
            ignssMeasurement.DZ += position.Z;
            ( ignssMeasurement as IMeasurement ).GNSSProcessingResult = null;
            list.Add( ignssMeasurement );
          }
        }

        // Dropped contributors may have left fewer than two, so the count is checked again.
        if ( averagingContributors.Count < 2 )
        {
          result = false;
        }
        else
        {
          IGNSSTrack track = averagingContributors[0].Track;
          // Pending averaged chains for this track in the operation unit take precedence over
          // cached ones; entities removed in this unit are excluded from both.
          GNSSChain gnssChain2 = GetWritableClone(operationUnit.ModifiedEntities.OfType<GNSSChain>().Where(
            ( GNSSChain chain ) =>
              chain.Track == track && chain.ChainKind == GNSSChainKind.Averaged &&
              !operationUnit.IsRemovedEntity(chain) ).Concat( QueryCache.GNSSTrackToGNSSChains[track] )
            .FirstOrDefault( ( GNSSChain chain ) =>
              chain.ChainKind == GNSSChainKind.Averaged &&
              !operationUnit.IsRemovedEntity(chain) ) );
          if ( gnssChain2 == null )
          {
            gnssChain2 = new GNSSChain();
            gnssChain2.Track = track;
            gnssChain2.ChainKind = GNSSChainKind.Averaged;
          }

          gnssAveragedChain = gnssChain2;
          // Cleared so the recalculated groups replace any previous averaged positions.
          gnssAveragedChain.Positions.Clear();
          GNSSMeasurementDateTimePositionKindComparer comparer = new GNSSMeasurementDateTimePositionKindComparer();
          list.Sort( comparer );
          List<IGNSSMeasurement> list2 = new List<IGNSSMeasurement>();
          IGNSSMeasurement b = null;
          int j = 0;
          // b is the last measurement added to the current group; the second condition makes sure
          // the final group is flushed after the list is exhausted.
          while ( j < list.Count || list2.Count > 0 )
          {
            if ( j < list.Count && ( list2.Count == 0 || comparer.Compare( list[j], b ) == 0 ) )
            {
              list2.Add( b = list[j++] );
            }
            else
            {
              // A group of one is added unchanged. Otherwise the averaged position overwrites the
              // first member's coordinates, which are converted to cartesian when needed.
              if ( list2.Count > 1 && pointAveraging.CalculateAveragePosition(
                    list2.Select<IGNSSMeasurement, ITechnicalPoint>( ( IGNSSMeasurement measurement ) =>
                      measurement.TargetTechnicalPoint() ).ToList(),
                    out IPosition position2, out DateTime dateTime, out IDataSource dataSource, out TechnicalPointFlags _,
                    out _ ) )
              {
                IGNSSMeasurement ignssmeasurement = list2[0];
                if ( !position2.IsWGS84Cartesian() )
                {
                  position2.ConvertWGS84EllipsoidalToCartesian();
                }

                ignssmeasurement.DX = position2.X;
                ignssmeasurement.DY = position2.Y;
                ignssmeasurement.DZ = position2.Z;
              }

              gnssAveragedChain.Positions.Add( list2[0] );
              // Skips later entries that share b's DateTime but compared unequal. For example,
              // with sorted A(t1), B(t1), C(t1, other kind), D(t2): A and B are averaged into A, C
              // is discarded, and D starts the next group.
              while ( j < list.Count && ( ( IMeasurement )list[j] ).DateTime == ( ( IMeasurement )b ).DateTime )
              {
                j++;
              }

              list2.Clear();
            }
          }

          operationUnit.Put( gnssAveragedChain, true );
          result = true;
        }
      }

      return result;
    }
  }
}
