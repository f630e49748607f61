/*
 * Ranks technical points and chooses one preferred point per point id. Compare puts a point first
 * when its raw data is not deleted, then when its role category is higher, then when its DateTime
 * is later, then when its PointRoleComparer value is higher. A negative result therefore means x
 * is preferred. Both selection methods skip points whose AbstractPoint is not an IEntity. The
 * second one also uses the query cache to favour points whose setups have measurements.
 */
using System.Linq;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
  using System;

  public sealed class TechnicalPointByRoleComparer : IComparer<ITechnicalPoint>
  {
    [NonSerialized]
    private static readonly Lazy<TechnicalPointByRoleComparer> InstanceFactory = new Lazy<TechnicalPointByRoleComparer>(() => new TechnicalPointByRoleComparer());

    private static readonly int MaxPointCategory;

    public static TechnicalPointByRoleComparer Instance
    {
      get { return TechnicalPointByRoleComparer.InstanceFactory.Value; }
    }

    public static IEnumerable<ITechnicalPoint> OrderByHighestPointRole(IEnumerable<ITechnicalPoint> technicalPoints)
    {
      if (technicalPoints == null)
        throw new ArgumentNullException("technicalPoints");

      // The first element of the result is the most preferred point, and OrderBy keeps input order
      // for ties.
      return technicalPoints.OrderBy(t => t, Instance);
    }

    public int Compare(ITechnicalPoint x, ITechnicalPoint y)
    {
      bool isDeletedX = x.IsRawDataDeleted();
      bool isDeletedY = y.IsRawDataDeleted();

      // false sorts before true, so points with deleted raw data go last.
      int result = isDeletedX.CompareTo(isDeletedY);
      if (result != 0)
        return result;

      // y is compared with x, so a higher category sorts first.
      result = y.PointRole.Category().CompareTo((x.PointRole.Category()));
      if (result != 0)
        return result;

      result = y.DateTime.CompareTo(x.DateTime);
      if (result != 0)
        return result;

      result = PointRoleComparer.Instance.Compare(y.PointRole, x.PointRole);
      return result;
    }

    public IEnumerable<ITechnicalPoint> GetHighestPointRoles(IEnumerable<ITechnicalPoint> technicalPoints)
    {
      if (technicalPoints == null)
      {
        return null;
      }

      var dictionary = new Dictionary<string, ITechnicalPoint>();

      foreach (var point in technicalPoints)
      {
        if(!(point.AbstractPoint is IEntity))
        {
          continue;
        }

        // Points with no id share the empty-string slot, so only one of them survives.
        var pointId = point.PointId() ?? string.Empty;

        ITechnicalPoint current;
        if (dictionary.TryGetValue(pointId, out current))
        {
          // On a tie the point seen first is kept.
          if (Compare(point, current) < 0)
          {
            dictionary[pointId] = point;
          }
        }
        else
        {
          dictionary.Add(pointId, point);
        }
      }

      return dictionary.Values;

    }

    public IEnumerable<ITechnicalPoint> GetHighestPointRolesPreservingSetupSources(IEnumerable<ITechnicalPoint> technicalPoints, IQueryCache queryCache)
    {
      if (technicalPoints != null)
      {
        var dictionary = new Dictionary<string, ITechnicalPoint>();
        var containsMeasurementsByPoint = new Dictionary<ITechnicalPoint, bool>();
        foreach (var point in technicalPoints)
        {
          if (!(point.AbstractPoint is IEntity))
          {
            continue;
          }

          var pointId = point.PointId() ?? string.Empty;

          ITechnicalPoint current;
          if (dictionary.TryGetValue(pointId, out current))
          {
            // Whether a point's setups have any measurements is stored per point, so repeated
            // comparisons reuse it.
            bool pcontainsMeasurements = containsMeasurementsByPoint.GetOrAdd(point, p => queryCache.TechnicalPointToSetup[p].SelectMany(s => queryCache.SetupToMeasurement[s]).Any());
            bool ccontainsMeasurements = containsMeasurementsByPoint.GetOrAdd(current, p => queryCache.TechnicalPointToSetup[p].SelectMany(s => queryCache.SetupToMeasurement[s]).Any());


            // A current point with measurements is replaced only by a point that Compare prefers
            // and that is a control or has measurements. A current point without measurements that
            // is not a control gives way to any point with measurements, even one Compare ranks
            // lower.
            if ((point.IsControl() && Compare(point, current) < 0) ||
                (pcontainsMeasurements && !ccontainsMeasurements && !current.IsControl()) ||
                (!ccontainsMeasurements && Compare(point, current) < 0) ||
                pcontainsMeasurements && Compare(point, current) < 0)
            {
              dictionary[pointId] = point;
            }
          }
          else
          {
            dictionary.Add(pointId, point);
          }
        }
        return dictionary.Values;
      }

      // Null input yields null here, as in GetHighestPointRoles, while OrderByHighestPointRole
      // throws.
      return null;
    }

    public TechnicalPointByRoleComparer()
    {
    }


  }
}
