/*
 * Wraps an aerial trajectory for one perspective and exposes one GNSS chain per track of the
 * trajectory, built lazily on first access and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Extended.Imaging
{
  using Sprout.Dom.Gnss;
  using Sprout.Dom.Imaging;
  using Sprout.Extensions;
  using Utility;
  using Workspace;

  public class ExtendedMvsAerialTrajectory : ExtendedDomainObject
  {
    public ExtendedMvsAerialTrajectory( IMvsAerialTrajectory mvsAerialTrajectory, IPerspective perspective ) : base( perspective )
    {
      this.mvsAerialTrajectory = mvsAerialTrajectory ?? throw new ArgumentNullException( nameof(mvsAerialTrajectory) );

      // The perspective is checked here too because the lazy builder reads its query cache.
      if (perspective == null)
      {
        throw new ArgumentNullException( nameof(perspective) );
      }

      gnsschains = new Lazy <IList <IGNSSChain>>( () => {
                                                              var result = new List <IGNSSChain>();

                                                              foreach (var t in MvsAerialTrajectory.Tracks)
                                                              {
                                                                // The query cache maps each track to its chains,
                                                                // which are sorted descending with
                                                                // GNSSChainKindComparer before the first is taken. A
                                                                // track with no chains yields null, which
                                                                // AddIfNotNull drops, so the list can be shorter
                                                                // than Tracks but keeps track order.
                                                                result.AddIfNotNull( Perspective.QueryCache.GNSSTrackToGNSSChains[ t ].OrderByDescending<GNSSChain, IGNSSChain>( c => c, GNSSChainKindComparer.Instance ).FirstOrDefault() );
                                                              }

                                                              return result;
                                                            } );
    }

    public IList <IGNSSChain> GNSSChains => gnsschains.Value;

    public IMvsAerialTrajectory MvsAerialTrajectory => mvsAerialTrajectory;

    private readonly Lazy <IList <IGNSSChain>> gnsschains;
    private readonly IMvsAerialTrajectory      mvsAerialTrajectory;
  }
}
